/*
 * Returns every TBRAN row with its codes, names and update columns, with no filter or ordering.
 */
using System.Data;
using Core.Common;

namespace Core.Dao { 
    /// <summary>
    /// Dao クラス
    /// </summary>
    public class MasterTBRANDao : DaoBase {
    
        public DataTable SelectTBRAN() {
            DataCommand query = CreateDataCommand();
            query.SetCommandType(CommandType.Text);
	        string strSql =  " SELECT BANKCODE,BRANCODE,BRANKANA,BRANKNJI,UPDATEKBN,UPDATEYMD" +
			                   " FROM TBRAN";
            query.SetCommandText(strSql);
            return query.GetDataTable();
        }
    }
}
