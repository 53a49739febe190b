/*
 * Reads a connection string stored under a fixed name through a native helper library. It exposes
 * that string and the database name taken from its Initial Catalog entry. Each property read calls
 * the native function again.
 */
using System.Data.OleDb;
using System.Runtime.InteropServices;
using System.Text;

namespace FaceRecognitionProxy
{
    public static class FaceConnectionString
    {
        private const string DB_REG_KEY = "FaceRecognition";
        private const string INITIAL_CATALOG = "Initial Catalog";

        [DllImport("ConnectionStringHelper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int GetConnectionString(string name, StringBuilder connectionString, int size);

        public static string ConnectionString
        {
            get
            {
                // The first call passes no buffer and zero size, and its return value becomes the
                // capacity of the buffer that the second call fills.
                int size = GetConnectionString(DB_REG_KEY, null, 0);
                var connectionString = new StringBuilder(size);
                GetConnectionString(DB_REG_KEY, connectionString, (int)connectionString.Capacity);
                return connectionString.ToString();
            }
        }

        public static string DbName
        {
            get
            {
                var builder = new OleDbConnectionStringBuilder(ConnectionString);
                // The string is parsed into keyword/value pairs, and the builder looks up keywords
                // without regard to case.
                return builder[INITIAL_CATALOG].ToString();
            }
        }
    }
}
