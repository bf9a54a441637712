/*
 * Runs caller-supplied SQL text unchanged, with no parameters. SelectSql returns the result table,
 * and EditSql executes a statement and discards the affected-row count.
 */
using System.Data;

namespace Core.Dao {
    /// <summary>
    /// 単純なSQL文を実行するDAO
    /// </summary>
    public class SqlDao : DaoBase {
        public DataTable SelectSql(string sql) {
            Core.Common.DataCommand cmd = CreateDataCommand();
            cmd.SetCommandType(CommandType.Text);
            cmd.SetCommandText(sql);
            return cmd.GetDataTable();
        }
        public void EditSql(string sql) {
            Core.Common.DataCommand cmd = CreateDataCommand();
            cmd.SetCommandType(CommandType.Text);
            cmd.SetCommandText(sql);
            cmd.DoUpdate();
        }
    }
}
