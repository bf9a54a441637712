/*
 * Reads message rows (code, text, mark and button) from T_Msg in code order, optionally limited to
 * one message code.
 */
using System.Data;
using System.Text;
using Core.Common;
using Core.Dto;

namespace Core.Dao
{
    /// <summary>
    /// メッセージのデータアクセスオブジェクトクラスです。
    /// </summary>
    public class MsgDao: DaoBase 
    {
        public DataTable SelectMsg(MsgDto msDto)
        {

            DataCommand cmd = CreateDataCommand();
            cmd.SetCommandType(CommandType.Text);

            StringBuilder sql = new StringBuilder();

            // A null MSGCD leaves out the WHERE clause, so all messages are returned.
            if (msDto.MSGCD != null)
            {
                if (sql.ToString().Length == 0)
                {
                    sql.Append(" WHERE (([MSGCD]) = :PI_MSGCD)");
                }
                else
                {
                    sql.Append("   AND (([MSGCD]) = :PI_MSGCD)");
                }

                cmd.AddParameter(":PI_MSGCD", msDto.MSGCD);
            }

            // The optional condition sits between FROM and ORDER BY.
            string sqlStr = " SELECT" +
                            "     [MSGCD]," +
                            "    [MSG]," +
                            "    [MARK]," +
                            "    [BUTTON]" +
                            " FROM" +
                            "     T_Msg" + sql.ToString() + " ORDER BY" +
                            "     [MSGCD]";
            
            cmd.SetCommandText(sqlStr);

            return cmd.GetDataTable();
        }
    }
}
