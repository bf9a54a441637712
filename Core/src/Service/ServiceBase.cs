/*
 * Holds a ServiceFactory, a DaoFactory and ClientInfo, each injected by its setter after
 * construction. Each stays null until its setter runs, so a subclass calling mFac or xFac before
 * injection throws NullReferenceException.
 */
using Core.Common;
using Core.Dao;
using Core.Dto;

namespace Core.Service {
    /// <summary>
    /// Serviceのフレームワーク標準クラス。
    /// </summary>
    public abstract class ServiceBase {

        protected ServiceFactory xFac = null;
        protected DaoFactory mFac = null;
        protected ClientInfo ci = null;

        protected ServiceBase() { }
    
        public void SetServiceFactory(ServiceFactory xFac) {
            this.xFac = xFac;
        }

        public void SetDaoFactory(DaoFactory mFac) {
            this.mFac = mFac;
        }

        public void SetClientInfo(ClientInfo ci) {
            this.ci = ci;
        }
    }
}
