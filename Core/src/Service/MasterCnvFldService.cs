/*
 * Passes the DTO straight to the CnvFld DAO made by the inherited mFac factory and returns its
 * DataTable unchanged.
 */
using System.Data;
using System.Data.Odbc;
using Core.Dao;
using Core.Dto;
using Core.Common;

namespace Core.Service
{
    /// <summary>
    /// CnvFldに関するビジネスロジックを取り扱うサービスクラスです
    /// </summary>
    public class MasterCnvFldService : ServiceBase
    {
        /// <summary>
        /// CnvFldテーブルの情報を取得します
        /// </summary>
        public DataTable GetCnvFld(CnvFldDto dto)
        {
            return mFac.CreateCnvFldDao().SelectCnvFld(dto);
        }

    }
}
