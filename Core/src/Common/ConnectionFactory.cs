using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;

using Core.Dao;

namespace Core.Common
{
	public class ConnectionFactory
	{
		private static ConnectionFactory instance				= null;
		private static string defaultConnectionString			= null;

		private ConnectionFactory()
		{}

		/// <summary>
		/// The default connection string is read once, on first call, and cached for the process
		/// lifetime. The null check has no lock, so two threads racing here can each build an
		/// instance; the string is set before the instance, so neither sees it unset.
		/// </summary>
		public static ConnectionFactory GetInstace()
		{
			if (instance == null)
			{
				defaultConnectionString = PrivateGetConnectionString();
				instance = new ConnectionFactory();
			}
			return instance;
		}

		private static string PrivateGetConnectionString()
		{
			string path	= null;
			string res	= null;

			// An empty or missing setting leaves the default connection string null.
			path = Config.GetAppSetting("UserXmlPath");
			if ((path != null) && (path != ""))
			{
				res = Config.GetFileSetting(path, "DBConnection");
			}
			return res;
		}

		/// <summary>
		/// default接続情報からのコネクション取得
		/// </summary>
		public DbConnection GetConnection()
		{
			return GetConnection(null);
		}
		/// <summary>
		/// 指定接続情報からのコネクション取得
		/// </summary>
		public DbConnection GetConnection(DbSetting dbSetting)
		{
			DbConnection conn				    = null;
			DbProviderFactory factory		    = null;
			// Starting value used only when no setting is passed, so GetConnection() always builds
			// an OleDb connection from the default string.
			DbmsType dbms					    = DbmsType.OleDb;
			string connectionString			    = defaultConnectionString;

			if (dbSetting != null)
			{
				dbms				= dbSetting.Dbms;
				connectionString	= dbSetting.DbSrc;
			}
			switch(dbms)
			{
				case DbmsType.Default:
				case DbmsType.SqlServer:
					conn = new SqlConnection(connectionString);
					break;
				case DbmsType.OleDb:
				case DbmsType.Access:
					conn = new OleDbConnection(connectionString);
					break;
				case DbmsType.Oracle:
					// The Oracle provider must be registered with DbProviderFactories, or
					// GetFactory throws.
					factory = DbProviderFactories.GetFactory("Oracle.DataAccess.Client");
					conn	= factory.CreateConnection();
					conn.ConnectionString = connectionString;
					break;
			}
			// Returns null for any DbmsType not listed above. The connection is returned unopened,
			// and the caller owns and disposes it.
			return conn;
		}
	}
}
