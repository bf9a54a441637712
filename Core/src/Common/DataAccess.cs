/*
 * Holds one lazily opened connection and at most one transaction, and hands out commands bound to
 * them. The order the code supports is BeginTrans, then commands from CreateDataCommand or
 * CreateDbCommand, then Commit or Rollback, and finally Close. Every command created while a
 * transaction is open is attached to it. CreateDataCommand picks the SQL Server or OLE DB wrapper
 * from the DbSetting's Dbms value and passes ClientInfo on to each command.
 */
using System.Data;
using System.Data.Common;
using Core.Dto;

namespace Core.Common {

    /// <summary>
    /// DAOの基底クラス
    /// </summary>
    public class DataAccess {
        protected DbConnection con = null;
        /// <summary>
        /// Set by BeginTrans and cleared by Commit or Rollback; while it is non-null,
        /// CreateDbCommand enlists each new command in it.
        /// </summary>
        protected DbTransaction trn = null;
        protected DbSetting dbSetting = null;
        protected ClientInfo clientInfo = null;

        /// <summary>
        /// Leaves dbSetting null, so CreateDataCommand falls back to the OLE DB wrapper.
        /// </summary>
        public DataAccess() : this(null, null) { }
    
        public DataAccess(DbSetting dbSetting, ClientInfo clientInfo) {
            InitDataAccess(dbSetting, clientInfo);
        }

        private void InitDataAccess(DbSetting dbSetting, ClientInfo clientInfo) {
            this.dbSetting = dbSetting;
            this.clientInfo = clientInfo;
        }
    
        /// <summary>
        /// The connection is opened lazily on first use and then reused while it stays open; after
        /// Close, or an Open that failed, the next use opens a new one.
        /// </summary>
        protected void Realize() {
            if (con == null || con.State == ConnectionState.Closed) {
                con = ConnectionFactory.GetInstace().GetConnection(dbSetting);
                con.Open();
            }
        }
    
        /// <summary>
        /// Opens the connection first if needed, because BeginTransaction needs an open connection.
        /// </summary>
        public void BeginTrans() {
            Realize();
            trn = con.BeginTransaction();
        }
    
        /// <summary>
        /// Does nothing when no transaction is open; clearing trn afterwards means later commands
        /// run outside any transaction.
        /// </summary>
        public void Commit() {
            if (trn != null) {
                trn.Commit();
                trn.Dispose();
                trn = null;
            }
        }
    
        public void Rollback() {
            if (trn != null) {
                trn.Rollback();
                trn.Dispose();
                trn = null;
            }
        }

        /// <summary>
        /// Close leaves con set; a later Realize sees it closed and opens a new connection.
        /// </summary>
        public void Close() {
            if (con != null) {
                if( con.State != ConnectionState.Closed) {
                    con.Close();
                }
            }
        }
    
        /// <summary>
        /// All commands share the one connection; the transaction link matters because providers
        /// such as SqlClient reject a command on a connection with an open transaction unless it is
        /// enlisted in it.
        /// </summary>
        public DbCommand CreateDbCommand() {
            Realize();
            DbCommand dbCmd = con.CreateCommand();
            if(trn != null) {
                dbCmd.Transaction = trn;
            }
            return dbCmd;
        }
    
        public DataCommand CreateDataCommand() {
            DataCommand query = null;
            DbmsType dt = DbmsType.OleDb;
            if (dbSetting != null) {
                dt = dbSetting.Dbms;
            }
            // Default and SqlServer both get the SQL Server wrapper, OleDb and Access the OLE DB
            // one; a Dbms value not named here returns null.
            switch (dt) {
                case DbmsType.Default:
                    query = new SqlDataCommand(CreateDbCommand(), clientInfo);
                    break;
                case DbmsType.SqlServer:
                    query = new SqlDataCommand(CreateDbCommand(), clientInfo);
                    break;
                case DbmsType.OleDb:
                case DbmsType.Access:
                    query = new OleDbDataCommand(CreateDbCommand(), clientInfo);
                    break;
            }
            return query;
        }
    }
}
