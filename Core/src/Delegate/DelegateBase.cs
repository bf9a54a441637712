/*
 * Keeps the caller's ClientInfo and builds TransactionProxy objects from a DbSetting. The shorter
 * CreateTransactionProxy overloads fill a missing source or DBMS type from ClientInfo, and all of
 * them end in the two-argument form. That form points the setting at a Jet OLE DB connection
 * string built from a database path returned by a utility call, and sets Dbms from its argument.
 */
using System;
using Core.Common;
using Core.Dto;

namespace Core.Delegate {
    /// <summary>
    /// Delegateのフレームワーク標準クラス。
    /// </summary>
    public abstract class DelegateBase {

        protected ClientInfo ci;

        /// <summary>
        /// Hidden so every delegate receives a ClientInfo.
        /// </summary>
        private DelegateBase() { }

        public DelegateBase(ClientInfo ci) {
            this.ci = ci;
        }

        /// <summary>
        /// トランザクションに必要なDataAccess、DaoFactory、ServiceFactoryを作成し、
        /// それらをプロパティとして保持したTransactionProxy(DI)を作成して返します。
        /// </summary>
        /// <returns></returns>
        protected TransactionProxy CreateTransactionProxy() {
            // ci must be non-null; its source and DBMS type are used as given.
            return this.CreateTransactionProxy(
                                    this.ci.ClientDbSrcType,
                                    this.ci.ClientDbmsType );
        }

        /// <summary>
        /// データベースのソースを指定して、トランザクションに必要な、TransactionProxy(DI)を作成し、返します。
        /// </summary>
        /// <param name="dbSrc">データベースのソース</param>
        /// <returns></returns>
        protected TransactionProxy CreateTransactionProxy(DbSrcType dbSrc) {
            return this.CreateTransactionProxy(
                                    dbSrc,
                                    ci.ClientDbmsType );
        }

        /// <summary>
        /// データベースのタイプを指定して、トランザクションに必要な、TransactionProxy(DI)を作成し、返します。
        /// </summary>
        /// <param name="dbms">データベースのタイプ</param>
        /// <returns></returns>
        protected TransactionProxy CreateTransactionProxy(DbmsType dbms) {
            return this.CreateTransactionProxy(
                                    ci.ClientDbSrcType,
                                    dbms );
        }

        /// <summary>
        /// データベースのソースとタイプを指定して、トランザクションに必要な、TransactionProxy(DI)を構築し、返します。
        /// </summary>
        /// <param name="dbSrc">データベースのソース</param>
        /// <param name="dbms">データベースのタイプ</param>
        /// <returns></returns>
        protected TransactionProxy CreateTransactionProxy(DbSrcType dbSrc, DbmsType dbms) {
            string dbName = "";
		    // DB設定を取得して格納
		    DbSetting gyomDbSetting = new DbSetting();
            // The returned path becomes the Data Source part of the connection string.
            dbName = EltaTixUtility.GetEBSupportToolDbPath();
            dbName = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbName + ";Jet OLEDB:Database Password=YOUR_DB_PASSWORD";
            gyomDbSetting.DbSrc = dbName;
            // DataAccess.CreateDataCommand switches on this value to choose the SQL Server or OLE
            // DB wrapper.
            gyomDbSetting.Dbms = dbms;

            //TransactionProxy生成
            TransactionProxy transactionProxy = new TransactionProxy(gyomDbSetting, this.ci);    //業務

            return transactionProxy;
        }
    }
}
