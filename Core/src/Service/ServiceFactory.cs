/*
 * Builds services that all share one DaoFactory and one ClientInfo, fixed when this factory is
 * constructed. Each Create method makes a new service, then InitService gives it the client info,
 * the DAO factory and this factory itself. Services can therefore create further services that use
 * the same DAO factory.
 */
using Core.Dao;
using Core.Dto;

namespace Core.Service
{
	public class ServiceFactory
	{
		protected DaoFactory mFac = null;
		protected ClientInfo ci = null;

		/// <summary>
		/// Private, so callers must use the two-argument constructor.
		/// </summary>
		private ServiceFactory()
		{}

		/// <summary>
		/// Neither argument is checked for null; both are handed unchanged to every service
		/// created.
		/// </summary>
		public ServiceFactory(DaoFactory mFac, ClientInfo ci)
		{
			this.mFac	= mFac;
			this.ci		= ci;
		}

		/// <summary>
		/// サービスの初期化を行う共通メソッド。
		/// </summary>
		/// <returns>サービスの初期化が終ったインスタンス</returns>
		private ServiceBase InitService(ServiceBase service)
		{
            service.SetClientInfo(ci);
            service.SetDaoFactory(mFac);
            service.SetServiceFactory(this);
			return service;
		}

		public MasterCommonService CreateMasterCommonService()
		{
			// The cast cannot fail, since InitService returns the same object it was given.
			return (MasterCommonService) InitService(new MasterCommonService());
		}
		public MasterCnvService CreateMasterCnvService()
		{
			return (MasterCnvService) InitService(new MasterCnvService());
		}
		public MasterCnvFldService CreateMasterCnvFldService()
		{
			return (MasterCnvFldService) InitService(new MasterCnvFldService());
		}
		public MasterTIRAIService CreateMasterTIRAIService()
		{
			return (MasterTIRAIService) InitService(new MasterTIRAIService());
		}
		public MasterTBANKService CreateMasterTBANKService()
		{
			return (MasterTBANKService) InitService(new MasterTBANKService());
		}
		public MasterTBRANService CreateMasterTBRANService()
		{
			return (MasterTBRANService) InitService(new MasterTBRANService());
		}
		public MasterQIRAIService CreateMasterQIRAIService()
		{
			return (MasterQIRAIService) InitService(new MasterQIRAIService());
		}
		public MasterQBRANService CreateMasterQBRANService()
		{
			return (MasterQBRANService) InitService(new MasterQBRANService());
		}
		public SqlService CreateSqlService()
		{
			return (SqlService) InitService(new SqlService());
		}
	}
}
