/*
 * Returns TBRAN rows by running the TBRAN service inside one transaction on a new proxy.
 */
using System;
using System.Data;
using Core.Common;
using Core.Dto;
using Core.Service;

namespace Core.Delegate {

    /// <summary>
    /// Delegate クラス
    /// </summary>
    public class MasterTBRANDelegate : DelegateBase {

        public MasterTBRANDelegate(ClientInfo ci) : base(ci) {}

        public DataTable GetTBRAN() {
	        // using disposes the proxy on every path; if the service call throws, Commit is
	        // skipped.
	        using (TransactionProxy prx = CreateTransactionProxy()) {
		        prx.BeginTrans();
		        MasterTBRANService srv = prx.GetServiceFactory().CreateMasterTBRANService();
                DataTable tbBRAN = srv.GetTBRAN();
		        prx.Commit();
		        return tbBRAN;
	        }
        }

    }
}
