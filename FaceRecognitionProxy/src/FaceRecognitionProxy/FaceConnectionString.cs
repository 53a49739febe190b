/*
 * Reads the connection string for the fixed registry key name from a native helper library and
 * exposes it, plus the database name parsed out of it. Each property read calls into the native
 * library again, so DbName repeats both native calls.
 */
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Text;

namespace FaceRecognitionProxy {
    public static class FaceConnectionString {
        private const string DB_REG_KEY = "FaceRecognition";
        private const string INITIAL_CATALOG = "Initial Catalog";

        [DllImport("ConnectionStringHelper.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int GetConnectionString(string name,
                                                               StringBuilder connectionString,
                                                               int size);


        public static string ConnectionString {
            get {
                // The first call passes no buffer and a size of zero, and its return value is used
                // as the capacity for the second call, which fills the buffer.
                int neededLength = GetConnectionString(DB_REG_KEY, null, 0);

                var sb = new StringBuilder(neededLength);
                GetConnectionString(DB_REG_KEY, sb, sb.Capacity);

                return sb.ToString();
            }
        }

        public static string DbName {
            get {
                // The string is parsed into key/value pairs, and only the "Initial Catalog" value
                // is returned; a string without that key makes the indexer throw.
                var connectionStringBuilder = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
                return connectionStringBuilder[INITIAL_CATALOG].ToString();
            }
        }
    }
}
