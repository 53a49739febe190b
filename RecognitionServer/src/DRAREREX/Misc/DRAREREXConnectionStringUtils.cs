using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace DRAREREX.Misc
{
	public static class DRAREREXConnectionStringUtils
	{
		/// <summary>
		/// Разрешает асинхронность
		/// </summary>
		public static string Async(string connectionString)
		{
			// Needed on .NET Framework 4.0 before asynchronous SqlCommand calls are allowed on the
			// connection.
			return SetValue(connectionString, "Asynchronous Processing", true);
		}

		public static string MARS(string connectionString)
		{
			return SetValue(connectionString, "MultipleActiveResultSets", true);
		}

		/// <summary>
		///  Получает значение ключевого слова из строки соединения.
		/// </summary>
		/// <param name="connectionString">Строка соединения</param>
		/// <param name="keyword">Ключевое слово</param>
		/// <returns>Значение</returns>
		public static object GetValue(string connectionString, string keyword)
		{
			// The generic builder accepts any keyword without validation; an absent keyword makes
			// the indexer throw rather than return null.
			DbConnectionStringBuilder sb = new DbConnectionStringBuilder();
			sb.ConnectionString = connectionString;
			return sb[keyword];
		}
		/// <summary>
		///  Устанавливает значение ключевого слова в строке соединения.
		/// </summary>
		/// <param name="connectionString">Строка соединения</param>
		/// <param name="keyword">Ключевое слово</param>
		/// <param name="value">Значение</param>
		/// <returns> Строка соединения</returns>
		public static string SetValue(string connectionString, string keyword, object value)
		{
			DbConnectionStringBuilder sb = new DbConnectionStringBuilder();
			sb.ConnectionString = connectionString;
			// Assigning replaces any existing value for the keyword instead of adding a duplicate.
			sb[keyword] = value;
			return sb.ToString();

		}
		/// <summary>
		/// Удаляет значение keyword из строки соединения.
		/// </summary>
		/// <param name="connectionString">   Строка соединения</param>
		/// <param name="keyword">  Ключевое слово</param>
		/// <returns>Строка соединения</returns>
		public static string RemoveValue(string connectionString, string keyword)
		{
			DbConnectionStringBuilder sb = new DbConnectionStringBuilder();
			sb.ConnectionString = connectionString;
			// An empty keyword leaves the string unchanged apart from the builder's normalisation.
			if (!string.IsNullOrEmpty(keyword))
			{
				sb.Remove(keyword);
			}
			return sb.ToString();
		}
		#region Sql2OleDb
		/// <summary>
		/// Конвертация строки подключения из формат OLEDB формат SQL
		/// </summary>
		public static string Oledb2Sql(string oledbConnectionString)
		{
			OleDbConnectionStringBuilder oledb = new OleDbConnectionStringBuilder(oledbConnectionString);
			// Only the Provider keyword is stripped; the remaining OLE DB keywords must be ones
			// SqlConnectionStringBuilder accepts, or this constructor throws.
			SqlConnectionStringBuilder sql = new SqlConnectionStringBuilder(RemoveProvider(oledb.ConnectionString));
			return sql.ConnectionString;
		}

		/// <summary>
		/// Конвертация строки подключения из формат SQL формат OLEDB 
		/// </summary>
		public static string Sql2Oledb(string sqlConnectionString)
		{
			SqlConnectionStringBuilder sql = new SqlConnectionStringBuilder(sqlConnectionString);
			// The SQL builder normalises the string first, then Provider is added, so the result
			// always names SQLOLEDB.1 whatever provider was asked for.
			OleDbConnectionStringBuilder oledb = new OleDbConnectionStringBuilder(SetValue(sql.ConnectionString, "Provider", "SQLOLEDB.1"));
			return oledb.ConnectionString;
		}


		/// <summary>
		/// Удаляет Provider
		/// </summary>
		public static string RemoveProvider(string connectionString)
		{
			return RemoveValue(connectionString, "Provider");
		}
		#endregion
	}
}
