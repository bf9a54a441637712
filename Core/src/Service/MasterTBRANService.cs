/*
 * Returns the TBRAN table from the DAO obtained from mFac, adding no logic of its own.
 */
using System.Data;
using Core.Dao;
using Core.Common;
using Core.Dto;

namespace Core.Service
{
    /// <summary>TBRANマスタのサービスクラスです。</summary>
    public class MasterTBRANService : ServiceBase
    {
        public DataTable GetTBRAN()
        {
            return this.mFac.CreateTBRANDao().SelectTBRAN();
        }
    }
}
