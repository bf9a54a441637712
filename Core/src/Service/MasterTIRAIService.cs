/*
 * Returns the TIRAI table from the DAO obtained from mFac, adding no logic of its own.
 */
using System.Data;
using Core.Dao;
using Core.Common;
using Core.Dto;

namespace Core.Service
{
    /// <summary>TIRAIマスタのサービスクラスです。</summary>
    public class MasterTIRAIService : ServiceBase
    {
        public DataTable GetTIRAI()
        {
            return this.mFac.CreateTIRAIDao().SelectTIRAI();
        }
    }
}
