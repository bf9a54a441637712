/*
 * Reads rows from the Cnv table as a DataTable, optionally filtered by menu number.
 */
using System;
using System.Data;
using Core.Common;
using Core.Dto;

namespace Core.Dao {

    /// <summary>
    /// Dao クラス
    /// </summary>
    public class MasterCnvDao : DaoBase {
    
        /// <summary>
        /// 変換マスタから取得
        /// チェック時の初期値
        /// </summary>
        public DataTable SelectCnv(CnvDto dto) {
            DataCommand query = CreateDataCommand();
            query.SetCommandType(CommandType.Text);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The WHERE clause is added only when menuNo has a value; with null, every row is
            // returned. This is the only condition, so sb is always empty here and the WHERE
            // branch is taken.
            if(dto.menuNo != null) {
                if(sb.ToString().Length == 0) {
                    sb.Append(" WHERE MENUNO = :PI_MENUNO");
                } else {
                    sb.Append("   AND MENUNO = :PI_MENUNO");
                }
                query.AddParameter(":PI_MENUNO", dto.menuNo);
            }
            String whereStr = sb.ToString();
            String strSql =  " SELECT menuNo,menuName,cnvMode,cnvPattern,recLen" +
                             " FROM Cnv" + whereStr + "";
            query.SetCommandText(strSql);
            query.AddParameter(":PI_MENUNO", dto.menuNo);
            return query.GetDataTable();
        }
    }
}
