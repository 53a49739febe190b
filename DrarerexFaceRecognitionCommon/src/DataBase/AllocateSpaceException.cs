/*
 * Exception for a database whose space could not be allocated; it keeps the connection string and
 * wraps the underlying failure.
 */
using System;

namespace Drarerex.FaceRecognition.Common.DataBase
{
    public class AllocateSpaceException : Exception
    {
        private const string EXCEPTION_FORMAT="Can't allocate space for database with connection string: {0} {1}";

        public string ConnectionString { get; private set; }

        /// <summary>
        /// The newline fills {0} and the connection string fills {1}, so the connection string ends
        /// the message on its own line.
        /// </summary>
        public AllocateSpaceException(string connectionString, Exception innerException) : base(string.Format(EXCEPTION_FORMAT,Environment.NewLine,connectionString),innerException)
        {
            ConnectionString = connectionString;
        }
    }
}
