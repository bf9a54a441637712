/*
 * Runs the conversion-type lookup inside a transaction: it begins the transaction on a proxy, gets
 * the service from the proxy's factory, calls it and commits.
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
    /// 変換種別テーブルのデリゲートクラスです。
    /// </summary>
    public class MasterCnvDelegate : DelegateBase 
    {
        public MasterCnvDelegate(ClientInfo ci) : base(ci) { }

        public DataTable GetCnv(CnvDto dto)
        {
            // Commit is reached only if the service call returns. If it throws, the using block
            // still disposes the proxy.
            using (TransactionProxy proxy = CreateTransactionProxy())
            {
                proxy.BeginTrans();

                MasterCnvService svc = proxy.GetServiceFactory().CreateMasterCnvService();
                DataTable retDataTable = svc.GetCnv(dto);

                proxy.Commit();
                return retDataTable;
            }
        }
    }

}
