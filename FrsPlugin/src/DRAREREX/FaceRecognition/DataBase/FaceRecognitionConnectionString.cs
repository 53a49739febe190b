/*
 * Turns a plain database connection string into an Entity Framework connection string and keeps it
 * on a process-wide singleton. Assigning ConnectionString rewrites the value: OLE DB provider
 * tokens are stripped, multiple active result sets and a 120-second timeout are set, and the
 * result is wrapped with the model metadata and the SqlClient provider. Reading the property
 * throws until a non-empty value has been assigned.
 */
using System;
using System.Data.SqlClient;
using System.Data.EntityClient;
using DRAREREX.Misc;

namespace Drarerex.FaceRecognition.DataBase
{
    public class FaceRecognitionConnectionString : Singleton<FaceRecognitionConnectionString>
    {
        /// <summary>
        /// The longer token is listed first. Removing the shorter one first would leave a stray
        /// ".1" in the string.
        /// </summary>
        private static readonly string[] REPLACE_PROVIDERS = new[] {"Provider=SQLOLEDB.1", "Provider=SQLOLEDB"};
        const int CONNECT_TIMEOUT = 120;
        const string METADATA = "res://*/EF.FaceModel.csdl|res://*/EF.FaceModel.ssdl|res://*/EF.FaceModel.msl";
        const string PROVIDER = "System.Data.SqlClient";

        private  string _connectionString;

        public string ConnectionString
        {
            get
            {
                if (String.IsNullOrEmpty(_connectionString))
                    throw new ArgumentNullException("ConnectionString must be set before using!");
                return _connectionString;
            }
            set { _connectionString = GetCustomConnectionString(value, METADATA); }
        }

        public string GetCustomConnectionString(string sourceConnectionString, string metadata)
        {
            string connectionString = sourceConnectionString;
            // SqlConnectionStringBuilder rejects the OLE DB Provider keyword, so it is removed
            // before parsing. Matching is case-sensitive, so only these exact spellings are
            // removed.
            Array.ForEach(REPLACE_PROVIDERS, t => connectionString = connectionString.Replace(t, String.Empty));
            var s = new SqlConnectionStringBuilder(connectionString)
                    {
                        MultipleActiveResultSets = true,
                        ConnectTimeout = CONNECT_TIMEOUT
                    };

            // The provider string is the rebuilt SQL string, so any keywords set above are
            // included in the final string.
            var e = new EntityConnectionStringBuilder
                    {
                        Metadata = metadata,
                        ProviderConnectionString = s.ToString(),
                        Provider = PROVIDER
                    };

            return e.ToString();
        }
    }
}
