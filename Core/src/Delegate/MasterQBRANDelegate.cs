/*
 * Gives read access to the QBRAN master. GetQBRAN opens its own TransactionProxy, begins a
 * transaction, fetches the table through MasterQBRANService from the proxy's factory and commits
 * before returning it.
 */
using System;
using System.Data;
using System.Data.Odbc;
using Core.Dao;
using Core.Dto;
using Core.Common;
using Core.Service;

namespace Core.Delegate
{
    /// <summary>
    /// QBRANマスタを管理するDelegateクラスです
    /// </summary>
    public class MasterQBRANDelegate : DelegateBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ci"></param>
        public MasterQBRANDelegate(ClientInfo ci)
            : base(ci)
        {
        }
        /// <summary>
        /// QBRANマスタを検索
        /// </summary>
        /// <returns></returns>
        public DataTable GetQBRAN()
        {
            using (TransactionProxy proxy = CreateTransactionProxy())
            {
                // The read takes no filter, so the service decides which rows come back. A throw
                // skips Commit, but the proxy is still disposed.
                proxy.BeginTrans();

                MasterQBRANService service = proxy.GetServiceFactory().CreateMasterQBRANService();
                DataTable dt = service.GetQBRAN();

                proxy.Commit();

                return dt;
            }
        }
    }
}
