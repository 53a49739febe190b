using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;

using DRAREREX.Misc;

namespace Drarerex.FaceRecognition.DataBase
{
	/// <summary>
	/// Singleton holding the one Entity Framework connection string used by the data layer; it must
	/// be assigned before any reader asks for it.
	/// </summary>
	public class FaceRecognitionConnectionString : Singleton<FaceRecognitionConnectionString>
	{
		private const int CONNECT_TIMEOUT = 120;
		private const string METADATA = "res://*/EF.FaceModel.csdl|res://*/EF.FaceModel.ssdl|res://*/EF.FaceModel.msl";
		private const string PROVIDER = "System.Data.SqlClient";

		private static readonly string[] REPLACE_PROVIDERS = new[] { "Provider=SQLOLEDB.1", "Provider=SQLOLEDB" };

		private string _connectionString;

		public string ConnectionString
		{
			get
			{
				// An unset or empty value throws here, so a missing configuration fails at first
				// use rather than producing a context with no connection.
				if (string.IsNullOrEmpty(_connectionString))
				{
					throw new System.ArgumentNullException("ConnectionString must be set before using!");
				}

				return _connectionString;
			}

			// The setter stores the converted entity string, not the value passed in, so reading
			// back never returns the original text.
			set { _connectionString = GetCustomConnectionString(value, METADATA); }
		}

		/// <summary>
		/// Turns a plain or OLE DB style SQL Server string into an entity connection string
		/// carrying the given metadata and the SqlClient provider.
		/// </summary>
		public string GetCustomConnectionString(string sourceConnectionString, string metadata)
		{
			string connectionString = sourceConnectionString;

			// OLE DB provider keywords are stripped first because SqlConnectionStringBuilder
			// rejects the "Provider" keyword; the longer form is listed first so no ".1" is left
			// behind.
			System.Array.ForEach(
				REPLACE_PROVIDERS,
				t => connectionString = connectionString.Replace(t, string.Empty));

			// MARS is forced on so lazy loading can open a second reader while another is still
			// open, and the timeout is fixed at 120 seconds whatever the source said.
			var sqlConnectionStringBuilder = new SqlConnectionStringBuilder(connectionString)
											 {
													 MultipleActiveResultSets = true,
													 ConnectTimeout = CONNECT_TIMEOUT
											 };

			var result = new EntityConnectionStringBuilder
						 {
								 Metadata = metadata,
								 ProviderConnectionString = sqlConnectionStringBuilder.ToString(),
								 Provider = PROVIDER
						 };

			return result.ToString();
		}
	}
}
