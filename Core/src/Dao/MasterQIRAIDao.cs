/*
 * Lists TIRAI rows with their bank and branch names, plus a key column and a fixed-width display
 * column built in SQL.
 */
using System.Data;
using Core.Common;

namespace Core.Dao {
    /// <summary>
    /// Dao クラス
    /// </summary>
    public class MasterQIRAIDao : DaoBase {
    
        // 依頼人一覧を取得
        public DataTable SelectQIRAI() {
            DataCommand query = CreateDataCommand();
            query.SetCommandType(CommandType.Text);
        		// IRAI_DISPLAY pads IRAIKANA with 40 spaces and keeps the left 40 characters, so
        		// ABC becomes ABC plus 37 spaces. The first join is parenthesized because Jet SQL
        		// needs nested parentheses for more than one join.
        		string strSql =  " SELECT IR.BANKCODE + IR.IRAICODE AS IRAI_KEY," +
			                                 "IR.IRAICODE + ' ' + LEFT(IR.IRAIKANA + '                                        ', 40) + ' ' + BA.BANKCODE + ' ' + BA.BANKKANA AS IRAI_DISPLAY," +
			                                 "IR.BANKCODE,BA.BANKKANA,IR.IRAICODE,IR.IRAIKANA,IR.BRANCODE,BR.BRANKANA,IR.YOKINTYPE,IR.KOZANO,IR.JYUSYO" +
		                           " FROM (TIRAI IR "+
		                              " LEFT OUTER JOIN TBANK BA "+
		                                   " ON IR.BANKCODE = BA.BANKCODE)"+
		                              " LEFT OUTER JOIN TBRAN BR"+
		                                 " ON IR.BANKCODE = BR.BANKCODE"+
		                                " AND IR.BRANCODE = BR.BRANCODE";
            query.SetCommandText(strSql);
            return query.GetDataTable();
        }
    }
}
