/*
 * Returns every TIRAI row with its codes, account, address and update columns, with no filter or
 * ordering.
 */
using System.Data;
using Core.Common;

namespace Core.Dao {
    /// <summary>
    /// Dao クラス
    /// </summary>
    public class MasterTIRAIDao : DaoBase {
        public DataTable SelectTIRAI() {
            DataCommand query = CreateDataCommand();
            query.SetCommandType(CommandType.Text);
        		string strSql =  " SELECT BANKCODE,IRAICODE,IRAIKANA,BRANCODE,YOKINTYPE,KOZANO,UPDATEKBN,UPDATEYMD,JYUSYO" +
		                           " FROM TIRAI"; 
            query.SetCommandText(strSql);
            return query.GetDataTable();
        }
        
    }
}
