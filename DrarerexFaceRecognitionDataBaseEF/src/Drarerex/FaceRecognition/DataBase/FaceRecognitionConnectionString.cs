using System.Data.Entity.Core.EntityClient;
using System;
using System.Collections.Generic;
using System.Data.Common;
using Npgsql;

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
		private const string PROVIDER = "Npgsql";

		private static readonly string[] REPLACE_PROVIDERS = new[] { "Provider=SQLOLEDB.1", "Provider=SQLOLEDB" };

		// OLE DB keywords of the host's string and their Npgsql names.
		private static readonly Dictionary<string, string> KEYWORDS = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			{ "Data Source", "Host" }, { "Initial Catalog", "Database" }, { "User ID", "Username" }
		};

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
		/// Turns a plain or OLE DB style string (Data Source may be "host,port") into an entity
		/// connection string carrying the given metadata and the Npgsql provider.
		/// </summary>
		public string GetCustomConnectionString(string sourceConnectionString, string metadata)
		{
			string connectionString = sourceConnectionString;

			// OLE DB provider keywords are stripped first because NpgsqlConnectionStringBuilder
			// rejects the "Provider" keyword; the longer form is listed first so no ".1" is left
			// behind.
			System.Array.ForEach(
				REPLACE_PROVIDERS,
				t => connectionString = connectionString.Replace(t, string.Empty));

			// Connections join the ambient transaction, and the timeout is fixed at 120 seconds
			// whatever the source said.
			var source = new DbConnectionStringBuilder { ConnectionString = connectionString };
			var npgsqlConnectionStringBuilder = new NpgsqlConnectionStringBuilder { Enlist = true };
			foreach (string key in source.Keys)
			{
				string name;
				npgsqlConnectionStringBuilder[KEYWORDS.TryGetValue(key, out name) ? name : key] = source[key];
			}
			var host = npgsqlConnectionStringBuilder.Host.Split(',');
			npgsqlConnectionStringBuilder.Host = host[0];
			if (host.Length > 1)
			{
				npgsqlConnectionStringBuilder.Port = int.Parse(host[1]);
			}
			npgsqlConnectionStringBuilder.Timeout = CONNECT_TIMEOUT;

			var result = new EntityConnectionStringBuilder
						 {
								 Metadata = metadata,
								 ProviderConnectionString = npgsqlConnectionStringBuilder.ToString(),
								 Provider = PROVIDER
						 };

			return result.ToString();
		}
	}
}
