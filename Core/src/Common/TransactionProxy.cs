using System;
using System.Security.Cryptography;

using Core.Common;
using Core.Dto;
using Core.Service;
using Core.Dao;

namespace Core.Common
{
    /// <summary>
    /// initializes the whole data access layer using a transaction
    /// </summary>
    public class TransactionProxy : IDisposable
    {
        ///all func will use this var to accses the DataBase
        private DaoFactory mFac = null;
        private DataAccess da = null;
        private ServiceFactory xFac = null;
        private bool disposed = false;

        /// <summary>
        /// intialize objects
        /// </summary>
        public TransactionProxy()
        {
            InitTransactionProxy(null, null);
        }

        public TransactionProxy(DbSetting dbSetting, ClientInfo clientInfo)
        {
            // Arguments are swapped here because InitTransactionProxy takes clientInfo first.
            InitTransactionProxy(clientInfo, dbSetting);
        }

        private void InitTransactionProxy(ClientInfo clientInfo, DbSetting dbSetting)
        {
            // Order matters: the DaoFactory is built on this DataAccess and the ServiceFactory on
            // that DaoFactory, so every service shares one connection and transaction.
            da = new DataAccess(dbSetting, clientInfo);
            mFac = new DaoFactory(da);
            xFac = new ServiceFactory(mFac, clientInfo);
        }

        /// <summary>
        /// get all service methods, that uses nTier pattern using transaction
        /// </summary>
        /// <returns>Current ServiceFactory instance</returns>
        public ServiceFactory GetServiceFactory()
        {
            return this.xFac;
        }

        public void BeginTrans()
        {
            da.BeginTrans();
        }

        public void Commit()
        {
            da.Commit();
        }

        public void Rollback()
        {
            da.Rollback();
        }

        public void Close()
        {
            da.Close();
        }
        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Repeated Dispose calls do nothing after the first.
            if (!disposed)
            {
                if (disposing)
                {
                    // Rollback comes before Close so anything uncommitted is discarded while the
                    // connection is still open.
                    Rollback();
                    Close();
                }
            }
            disposed = true;
        }
        #endregion
    }
}
