/*
 * Returns TIRAI rows by running the TIRAI service inside one transaction on a new proxy.
 */
using System;
using System.Data;
using Core.Common;
using Core.Dto;

namespace Core.Delegate {
	
    /// <summary>
    /// Delegate クラス
    /// </summary>
    public class MasterTIRAIDelegate : DelegateBase {

        public MasterTIRAIDelegate(ClientInfo ci) : base(ci) {}

        public DataTable GetTIRAI() {
	        // using disposes the proxy on every path; if the service call throws, Commit is
	        // skipped.
	        using (TransactionProxy prx = CreateTransactionProxy()) {
		        prx.BeginTrans();
		        Core.Service.MasterTIRAIService srv = prx.GetServiceFactory().CreateMasterTIRAIService();
                DataTable tbIRAI = srv.GetTIRAI();
		        prx.Commit();
		        return tbIRAI;
	        }
        }

    }
}
