using System;
using System.Data.SqlClient;

namespace FrsPlugin
{
    internal interface IFrsDatabaseHelper
    {
        // GUID персональной базы данных FRS 
        Guid Id { get; set; }

        // Имя базы данных текущей персональной базы данных
        string CurrentDatabaseName { get; }

        /// <summary>
        /// Issues a new FRS key for a person id and time.
        /// </summary>
        uint GetNew(Guid id, DateTime datetime);
        bool GetKey(uint frsKey, out Guid guid);
        /// <summary>
        /// Removes the oldest record and returns its FRS key.
        /// </summary>
        uint RemoveFirst();
        void Clear();
        bool IsEmpty();
    }

}
