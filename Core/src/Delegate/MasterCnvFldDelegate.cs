/*
 * Reads the conversion fields table inside one transaction: begin, build the service from the
 * proxy's factory, query, commit, return. If the query throws, Commit is skipped and the using
 * block still disposes the proxy.
 */
using System;
using System.Data;
using System.Data.Common;

namespace Core.Delegate
{
	using Core.Common;		// CodeConst
	using Core.Service;
	using Core.Dto;
	using Core.Dao;
	

	public class MasterCnvFldDelegate : Core.Delegate.DelegateBase
	{
		public MasterCnvFldDelegate(Core.Dto.ClientInfo ci) : base(ci)
		{}

		public DataTable GetCnvFld(Core.Dto.CnvFldDto dto)
		{
			using (TransactionProxy prx = CreateTransactionProxy())
			{
				// トランザクション開始
				prx.BeginTrans();

				MasterCnvFldService svc = prx.GetServiceFactory().CreateMasterCnvFldService();

				DataTable cnvTable = svc.GetCnvFld(dto);

				// 正常終了したのでトランザクション確定
				prx.Commit();

				return cnvTable;
			}
		}
	}
}
