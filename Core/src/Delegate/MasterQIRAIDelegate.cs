/*
 * Gives read access to the QIRAI master. GetQIRAI opens its own TransactionProxy, begins a
 * transaction, fetches the table through MasterQIRAIService from the proxy's factory and commits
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
    /// QIRAIマスタを管理するDelegateクラスです
    /// </summary>
    public class MasterQIRAIDelegate : DelegateBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ci"></param>
        public MasterQIRAIDelegate(ClientInfo ci)
            : base(ci)
        {
        }

        /// <summary>
        /// QIRAIマスタを検索
        /// </summary>
        /// <returns></returns>
        public DataTable GetQIRAI()
        {
            using (TransactionProxy proxy = CreateTransactionProxy())
            {
                // No filter is passed, so MasterQIRAIService decides the rows returned. An
                // exception skips Commit, while the using block still disposes the proxy.
                proxy.BeginTrans();

                MasterQIRAIService service = proxy.GetServiceFactory().CreateMasterQIRAIService();
                DataTable dt = service.GetQIRAI();

                proxy.Commit();

                return dt;
            }
        }
    }
}
