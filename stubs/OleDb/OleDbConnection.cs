// Stand-in for System.Data.OleDb on a machine without the Jet engine (Mono throws
// NotImplementedException from its OleDbConnection). Only the members this project calls are here;
// the work is handed to SQLite through Mono.Data.Sqlite, on the file named by Data Source
// (backslashes read as '/'). As with Jet, a missing file fails to open. The Jet database password in
// the connection string is not checked.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection
    {
        private readonly string connectionString;
        internal readonly SqliteConnection Engine;

        static OleDbConnection()
        {
            SqliteFunction.RegisterFunction(typeof(JetLeft));
        }

        public OleDbConnection(string connectionString)
        {
            this.connectionString = connectionString;
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            string file = ((string)builder["Data Source"]).Replace('\\', '/');
            Engine = new SqliteConnection("Data Source=" + file + ";FailIfMissing=True");
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { throw new NotSupportedException(); }
        }

        public override string Database { get { return ""; } }

        public override string DataSource { get { return Engine.DataSource; } }

        public override string ServerVersion { get { return Engine.ServerVersion; } }

        public override ConnectionState State { get { return Engine.State; } }

        public override void Open()
        {
            try
            {
                Engine.Open();
            }
            catch (SqliteException e)
            {
                throw new OleDbException(e);
            }
        }

        public override void Close()
        {
            Engine.Close();
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return Engine.BeginTransaction();
        }

        protected override DbCommand CreateDbCommand()
        {
            return new OleDbCommand(this);
        }
    }

    /// <summary>
    /// Jet's LEFT(text, n), which SQLite does not have; the command names it JET_LEFT.
    /// </summary>
    [SqliteFunction(Name = "JET_LEFT", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal sealed class JetLeft : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull)
            {
                return DBNull.Value;
            }
            string text = Convert.ToString(args[0]);
            return text.Substring(0, Math.Min(Convert.ToInt32(args[1]), text.Length));
        }
    }

    public sealed class OleDbException : DbException
    {
        internal OleDbException(SqliteException e) : this(e.Message, ((int)e.ErrorCode).ToString())
        {
        }

        internal OleDbException(string message, string sqlState) : base(message)
        {
            Errors = new OleDbError[] { new OleDbError(sqlState) };
        }

        public OleDbError[] Errors { get; private set; }
    }

    public sealed class OleDbError
    {
        internal OleDbError(string sqlState)
        {
            SQLState = sqlState;
        }

        public string SQLState { get; private set; }
    }
}
