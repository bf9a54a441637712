/*
 * Runs the bank-master lookup inside a transaction opened on a proxy, using a service from the
 * proxy's factory, and commits before returning the table.
 */
using System;
using System.Data;
using Core.Service;
using Core.Common;
using Core.Dto;
using Core.Dao;

namespace Core.Delegate
{
    /// <summary>
    /// 銀行マスタのデリゲートクラスです。
    /// </summary>
    public class MasterTBANKDelegate : DelegateBase 
    {

        public MasterTBANKDelegate(ClientInfo ci) : base(ci) { }

        public DataTable GetTBANK()
        {
            // Commit is reached only if the service call returns. The using block disposes the
            // proxy on every path.
            using (TransactionProxy proxy = CreateTransactionProxy())
            {
                proxy.BeginTrans();

                MasterTBANKService svc = proxy.GetServiceFactory().CreateMasterTBANKService();
                DataTable retDataTable = svc.GetTBANK();

                proxy.Commit();
                return retDataTable;
            }
        }
    }

}
