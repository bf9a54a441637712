/*
 * Builds SQL text for the T_Code table and runs it through a DataCommand from
 * DaoBase.CreateDataCommand, covering filtered select, locking select, insert, partial update and
 * delete. The filtered select and the update add a clause only for DTO fields that are not null,
 * and add the matching parameter at the same point. This keeps the parameter order aligned with
 * the placeholders in the text. Columns are bracketed, and parameters use colon-prefixed names.
 */
using System.Data;
using System.Text;
using Core.Common;
using Core.Dto;

namespace Core.Dao
{
    /// <summary>
    /// コードのデータアクセスオブジェクトクラスです。
    /// </summary>
    public class CodeDao : DaoBase
    {
        /// <summary>
        /// Filters only on fields that are not null; with all of them null there is no WHERE clause
        /// and every row is returned in key order. Example: with CODE_KBN and CODE_NO set and
        /// CODE_NAME null, the condition is " WHERE ((CODE_KBN) = :PI_CODE_KBN)   AND ((CODE_NO) =
        /// :PI_CODE_NO)" and two parameters are added, in that order.
        /// </summary>
        public DataTable SelectCode(CodeDto.SelectCode coDto)
        {

            DataCommand cmd = CreateDataCommand();
            cmd.SetCommandType(CommandType.Text);

            StringBuilder sql = new StringBuilder();

            if (coDto.CODE_KBN != null)
            {
                // An empty builder means this is the first condition, so it starts with WHERE;
                // each later condition starts with AND.
                if (sql.ToString().Length == 0)
                {
                    sql.Append(" WHERE (([CODE_KBN]) = :PI_CODE_KBN)");
                }
                else
                {
                    sql.Append("   AND (([CODE_KBN]) = :PI_CODE_KBN)");
                }

                cmd.AddParameter(":PI_CODE_KBN", coDto.CODE_KBN);
            }
            if (coDto.CODE_NO != null)
            {
                if (sql.ToString().Length == 0)
                {
                    sql.Append(" WHERE (([CODE_NO]) = :PI_CODE_NO)");
                }
                else
                {
                    sql.Append("   AND (([CODE_NO]) = :PI_CODE_NO)");
                }

                cmd.AddParameter(":PI_CODE_NO", coDto.CODE_NO);
            }
            if (coDto.CODE_NAME != null)
            {
                if (sql.ToString().Length == 0)
                {
                    sql.Append(" WHERE (([CODE_NAME]) = :PI_CODE_NAME)");
                }
                else
                {
                    sql.Append("   AND (([CODE_NAME]) = :PI_CODE_NAME)");
                }

                cmd.AddParameter(":PI_CODE_NAME", coDto.CODE_NAME);
            }

            // The built conditions are placed between FROM and ORDER BY.
            string sqlStr = " SELECT" +
                            "     [CODE_KBN]," +
                            "    [CODE_NO]," +
                            "    [CODE_NAME]" +
                            " FROM" +
                            "     T_Code" + sql.ToString() + " ORDER BY" +
                            "     [CODE_KBN]," +
                            "    [CODE_NO]";
            
            cmd.SetCommandText(sqlStr);

            return cmd.GetDataTable();
        }

        public DataTable SelectLockCode(CodeDto.SelectLockCode coDto)
        {

            // Selects one code row by key and update count, with FOR UPDATE NOWAIT appended to
            // request a row lock without waiting.
            string sqlStr = " SELECT" +
                            "     [CODE_KBN]," +
                            "    [CODE_NO]," +
                            "    [CODE_NAME]" +
                            " FROM" +
                            "     T_Code" +
                            " WHERE" +
                            "     (([CODE_KBN]) = :PI_CODE_KBN) AND (([CODE_NO]) = :PI_CODE_NO) AND ([UPD_CNT] = :PI_UPD_CNT)" +
                            " ORDER BY" +
                            "     [CODE_KBN]," +
                            "    [CODE_NO] FOR UPDATE NOWAIT";


            DataCommand cmd = CreateDataCommand();
            cmd.SetCommandType(CommandType.Text);
            cmd.SetCommandText(sqlStr);

            cmd.AddParameter(":PI_CODE_KBN", coDto.CODE_KBN);
            cmd.AddParameter(":PI_CODE_NO", coDto.CODE_NO);
            
            return cmd.GetDataTable();
        }

        public void InsertCode(CodeDto.InsertCode coDto)
        {

            // The VALUES list has no column list, so the values bind to T_Code's columns in table
            // order: KBN, then NO, then NAME.
            string sqlStr = " INSERT INTO" +
                            "     T_Code" +
                            " VALUES (" +
                            "     :PI_CODE_KBN," +
                            "    :PI_CODE_NO," +
                            "    :PI_CODE_NAME" +
                            " )";


            DataCommand cmd = CreateDataCommand();
            cmd.SetCommandType(CommandType.Text);
            cmd.SetCommandText(sqlStr);

            cmd.AddParameter(":PI_CODE_KBN", coDto.CODE_KBN);
            cmd.AddParameter(":PI_CODE_NO", coDto.CODE_NO);
            cmd.AddParameter(":PI_CODE_NAME", coDto.CODE_NAME);
            
            // The affected-row count is not used.
            cmd.DoUpdate();
        }

        /// <summary>
        /// The SET list contains only the fields that are not null, joined by commas, so at least
        /// one of the three must be set or the SET list is empty. The key values come from separate
        /// _KEY fields, which lets an update change the key columns themselves. Example: with only
        /// CODE_NAME set, the text becomes " UPDATE T_Code SET    [CODE_NAME] = :PI_CODE_NAME WHERE
        /// …".
        /// </summary>
        public void UpdateCode(CodeDto.UpdateCode coDto)
        {

            DataCommand cmd = CreateDataCommand();
            cmd.SetCommandType(CommandType.Text);

            StringBuilder sql = new StringBuilder();

            if (coDto.CODE_KBN != null)
            {
                if (sql.ToString().Length != 0)
                {
                    sql.Append(",");
                }

                sql.Append("    [CODE_KBN] = :PI_CODE_KBN");
                cmd.AddParameter(":PI_CODE_KBN", coDto.CODE_KBN);
            }
            if (coDto.CODE_NO != null)
            {
                if (sql.ToString().Length != 0)
                {
                    sql.Append(",");
                }

                sql.Append("    [CODE_NO] = :PI_CODE_NO");
                cmd.AddParameter(":PI_CODE_NO", coDto.CODE_NO);
            }
            if (coDto.CODE_NAME != null)
            {
                if (sql.ToString().Length != 0)
                {
                    sql.Append(",");
                }

                sql.Append("    [CODE_NAME] = :PI_CODE_NAME");
                cmd.AddParameter(":PI_CODE_NAME", coDto.CODE_NAME);
            }

            string sqlStr = " UPDATE" +
                            "     T_Code" +
                            " SET" + sql.ToString() +
                            " WHERE" +
                            "     (([CODE_KBN]) = :PI_CODE_KBN_KEY) AND (([CODE_NO]) = :PI_CODE_NO_KEY)";
            
            cmd.SetCommandText(sqlStr);

            // The key parameters are added after the SET parameters, matching where their
            // placeholders appear in the text.
            cmd.AddParameter(":PI_CODE_KBN_KEY", coDto.CODE_KBN_KEY);
            cmd.AddParameter(":PI_CODE_NO_KEY", coDto.CODE_NO_KEY);
            
            cmd.DoUpdate();
        }

        /// <summary>
        /// Reuses the update DTO and reads only its two key fields.
        /// </summary>
        public void DeleteCode(CodeDto.UpdateCode coDto)
        {            
            DataCommand cmd = CreateDataCommand();
            cmd.SetCommandType(CommandType.Text);

            string sqlStr = " DELETE FROM T_Code";
            sqlStr += " WHERE";
            sqlStr += "     (([CODE_KBN]) = :PI_CODE_KBN_KEY) AND (([CODE_NO]) = :PI_CODE_NO_KEY)";

            cmd.SetCommandText(sqlStr);

            cmd.AddParameter(":PI_CODE_KBN_KEY", coDto.CODE_KBN_KEY);
            cmd.AddParameter(":PI_CODE_NO_KEY", coDto.CODE_NO_KEY);

            cmd.DoUpdate();
        }

    }
}
