/*
 * Passes the conversion-type query straight to the DAO obtained from mFac, adding no logic of its
 * own.
 */
using System.Data;
using Core.Dao;
using Core.Common;
using Core.Dto;

namespace Core.Service
{
    /// <summary>変換種別テーブルのサービスクラスです。</summary>
    public class MasterCnvService : ServiceBase
    {
        public DataTable GetCnv(CnvDto dto)
        {
            return this.mFac.CreateCnvDao().SelectCnv(dto);
        }
    }
}
