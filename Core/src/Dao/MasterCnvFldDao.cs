/*
 * Reads the 16 listed columns from CnvFld through a DataCommand from DaoBase, optionally filtered
 * by conversion number.
 */
using System.Text;
using System.Data;
using Core.Common;
using Core.Dto;

namespace Core.Dao
{
    /// <summary>
    /// 変換フィールドテーブルのデータアクセスオブジェクトクラスです。
    /// </summary>
    public class MasterCnvFldDao : DaoBase
    {
        /// <summary>
        /// 変換フィールドテーブルを検索するのに用います。
        /// </summary>
        public DataTable SelectCnvFld(CnvFldDto dto)
        {
            DataCommand cmd = CreateDataCommand();
            cmd.SetCommandType(CommandType.Text);

            StringBuilder sql = new StringBuilder();

            //画面項目より条件を作成
            if (dto.CNVNO != null)
            {
                if (sql.ToString().Length == 0)
                {
                    sql.Append(" WHERE CNVNO = :PI_CNVNO");
                }
                else
                {
                    sql.Append("   AND CNVNO = :PI_CNVNO");
                }

                cmd.AddParameter(":PI_CNVNO", dto.CNVNO);
            }
            
            //SQL文作成
            string sqlStr = " SELECT" +
                            " CNVNO     "+
                            ",FLDNO     "+
                            ",FLDNAM    "+
                            ",FLDSEL    "+
                            ",FLDTYPE   "+
                            ",FLDLENG   "+
                            ",FLDOFF    "+
                            ",FLDDEF    "+
                            ",FLDSCRT   "+
                            ",UPDFLDTB  "+
                            ",UPDFLDNM  "+
                            ",SELFLDFLG "+
                            ",SELFLDTB  "+
                            ",SELFLDNM  "+
                            ",FLDHIDE   "+
                            ",FLDSPACE  "+
                            " FROM" +
                            " CnvFld" + sql.ToString() + "";

            // The condition built above is appended directly after FROM CnvFld.
            cmd.SetCommandText(sqlStr);

            //パラメータ追加
            cmd.AddParameter(":PI_CNVNO", dto.CNVNO);
            
            return cmd.GetDataTable();
        }

    }
}
