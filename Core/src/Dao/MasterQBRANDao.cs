/*
 * Lists every TBANK row joined with its TBRAN rows; the left outer join keeps banks with no
 * branch, leaving their branch columns null.
 */
using System.Data;
using Core.Common;

namespace Core.Dao {
    /// <summary>
    /// Dao クラス
    /// </summary>
    public class MasterQBRANDao : DaoBase {
    
        // 銀行支店一覧を取得
        public DataTable SelectQBRAN() {
            DataCommand query = CreateDataCommand();
            query.SetCommandType(CommandType.Text);
        		string strSql =  " SELECT BA.BANKCODE,BA.BANKKANA,BR.BRANCODE,BR.BRANKANA" +
		                            " FROM TBANK BA LEFT OUTER JOIN TBRAN BR" +	
		                              " ON BA.BANKCODE = BR.BANKCODE";
            query.SetCommandText(strSql);
            return query.GetDataTable();
        }
    }
}
