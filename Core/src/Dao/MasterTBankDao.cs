/*
 * Returns every TBANK row with its code, name and update columns, with no filter or ordering.
 */
using System.Data;
using Core.Common;

namespace Core.Dao {
    /// <summary>
    /// Dao クラス
    /// </summary>
    public class MasterTBANKDao : DaoBase {
        public DataTable SelectTBANK() {
            DataCommand query = CreateDataCommand();
            query.SetCommandType(CommandType.Text);
        		string strSql =  " SELECT BANKCODE,BANKKANA,BANKKNJI,UPDATEKBN,UPDATEYMD" +
		                            " FROM TBANK";  
            query.SetCommandText(strSql);
            return query.GetDataTable();
        }
    }
}
