/*
 * Returns the bank-master table from the DAO obtained from mFac, adding no logic of its own.
 */
using System.Data;
using Core.Dao;
using Core.Common;
using Core.Dto;

namespace Core.Service
{
    /// <summary>銀行マスタのサービスクラスです。</summary>
    public class MasterTBANKService : ServiceBase
    {
        public DataTable GetTBANK()
        {
            return this.mFac.CreateTBANKDao().SelectTBANK();
        }
    }
}
