/*
 * Reads and writes the T_Display table through a DataCommand from the inherited CreateDataCommand,
 * with one command per call. Every value goes in as a named :PI_ parameter, added in the same
 * order as its placeholder appears in the SQL text. SelectDisplay and the optional filters of
 * DeleteDisplay are built from whichever DTO fields are non-null. UpdateDisplay changes only
 * SAVEVALUE. Inserts and updates stamp the creator and updater columns with the command's
 * ClientInfo.ClientLogonId and the database's Now.
 */
using System.Text;
using System.Data;

using Core.Common;
/// <summary>
/// T_Display の Dao クラスです
/// </summary>
namespace Core.Dao
{
    public class DisplayDao : DaoBase
    {
        /// <summary>
        /// DISPLAYデータの検索を行います
        /// </summary>
        /// <param name="disDto"></param>
        /// <returns></returns>
        public DataTable SelectDisplay(Dto.DisplayDto disDto)
        {
            DataCommand cmd = CreateDataCommand();
            cmd.SetCommandType(CommandType.Text);


            // Holds the WHERE clause. The first non-null field opens it with WHERE and a later one
            // adds AND. With SYORIID and KEYNAME both null, the query returns every row.
            StringBuilder sb = new StringBuilder();

            if (disDto.SYORIID != null)
            {
                //条件追加
                if (sb.ToString().Length == 0)
                {
                    sb.Append(" WHERE (([SYORIID]) = :PI_SYORIID)");
                }
                else
                {
                    sb.Append("   AND (([SYORIID]) = :PI_SYORIID)");
                }
                cmd.AddParameter(":PI_SYORIID", disDto.SYORIID);
            }
            if (disDto.KEYNAME != null)
            {
                //条件追加
                if (sb.ToString().Length == 0)
                {
                    sb.Append(" WHERE (([KEYNAME]) = :PI_KEYNAME)");
                }
                else
                {
                    sb.Append("   AND (([KEYNAME]) = :PI_KEYNAME)");
                }
                cmd.AddParameter(":PI_KEYNAME", disDto.KEYNAME);
            }
            // The filter is placed between the table name and ORDER BY, so rows come back sorted
            // by SYORIID, then KEYNAME.
            string strSQL = 
                " SELECT" +
                "     [SYORIID]," +
                "    [KEYNAME]," +
                "    [SAVEVALUE]" +
                " FROM " +
                "     T_DISPLAY" + sb.ToString() +
                " ORDER BY" +
                "    [SYORIID]," +
                "    [KEYNAME]";

            cmd.SetCommandText(strSQL);

            return cmd.GetDataTable();

        }

        /// <summary>
        /// DISPLAYデータの挿入を行います
        /// </summary>
        /// <param name="disDto"></param>
        public void InsertDisplay(Dto.DisplayDto disDto)
        {

            // TDATE and KDATE are filled by the database's Now function, not by parameters, so
            // both dates come from the database clock rather than the client's.
            string strSQL =
                " INSERT INTO" +
                "     T_Display (" +
                "     SYORIID," +
                "    KEYNAME," +
                "    SAVEVALUE," +
                "    TID," +
                "    TDATE," +
                "    KID," +
                "    KDATE" +
                " ) VALUES (" +
                "     :PI_SYORIID," +
                "    :PI_KEYNAME," +
                "    :PI_SAVEVALUE," +
                "    :PI_TID," +
                "    Now," +
                "    :PI_KID," +
                "    Now" +
                " )";
            DataCommand cmd = CreateDataCommand();
            cmd.SetCommandType(CommandType.Text);
            cmd.SetCommandText(strSQL);

            cmd.AddParameter(":PI_SYORIID", disDto.SYORIID);
            cmd.AddParameter(":PI_KEYNAME", disDto.KEYNAME);
            cmd.AddParameter(":PI_SAVEVALUE", disDto.SAVEVALUE);
            // The creator and the last updater are both the logged-on user from the command's
            // ClientInfo.
            cmd.AddParameter(":PI_TID", cmd.ClientInfo.ClientLogonId);
            cmd.AddParameter(":PI_KID", cmd.ClientInfo.ClientLogonId);

            cmd.DoUpdate();

        }

        /// <summary>
        /// DISPLAYデータの更新を行います
        /// </summary>
        /// <param name="disDto"></param>
        public void UpdateDisplay(Dto.DisplayDto disDto)
        {
            DataCommand cmd = CreateDataCommand();
            cmd.SetCommandType(CommandType.Text);

            //更新対象の項目を追加
            StringBuilder sb = new StringBuilder();

            // Only SAVEVALUE can be updated. A null SAVEVALUE leaves nothing to update.
            if (disDto.SAVEVALUE != null)
            {
                if (sb.ToString().Length != 0) sb.Append(",");
                sb.Append("    [SAVEVALUE] = :PI_SAVEVALUE");
                cmd.AddParameter(":PI_SAVEVALUE", disDto.SAVEVALUE);
            }
            // KID and KDATE are refreshed only when at least one column is being updated; with
            // none, no statement is run.
            if (sb.ToString().Length != 0)
            {
                sb.Append(",    [KID] = :PI_KID");
                sb.Append(",    [KDATE] = Now");
                cmd.AddParameter(":PI_KID", cmd.ClientInfo.ClientLogonId);
            }
            else
            {
                return;
            }

            // SYORIID and KEYNAME together pick the row. Their parameters are added after the SET
            // parameters, which matches the placeholder order.
            string strSQL = 
                " UPDATE" +
                "     T_Display SET" + sb.ToString() +
                " WHERE" +
                "     (([SYORIID]) = :PI_SYORIID) AND (([KEYNAME]) = :PI_KEYNAME)";

            cmd.SetCommandText(strSQL);

            //PK条件
            cmd.AddParameter(":PI_SYORIID", disDto.SYORIID);
            cmd.AddParameter(":PI_KEYNAME", disDto.KEYNAME);

            cmd.DoUpdate();

        }

        /// <summary>
        /// DISPLAYデータの削除を行います
        /// </summary>
        /// <param name="disDto"></param>
        public void DeleteDisplay(Dto.DisplayDto disDto)
        {
            DataCommand cmd = CreateDataCommand();
            cmd.SetCommandType(CommandType.Text);


            // SYORIID is always a condition. KEYNAME and LIKE_KEYNAME are optional and can both
            // apply. With neither, every row for that SYORIID is deleted.
            string strSQL = 
                " DELETE" +
                " FROM T_Display" +
                " WHERE" +
                "     (([SYORIID]) = :PI_SYORIID)";
            cmd.AddParameter(":PI_SYORIID", disDto.SYORIID);

            if (disDto.KEYNAME != null)
            {
                strSQL = strSQL +
                " AND (([KEYNAME]) = :PI_KEYNAME)";
                cmd.AddParameter(":PI_KEYNAME", disDto.KEYNAME);
            }
            if (disDto.LIKE_KEYNAME != null)
            {
                strSQL = strSQL + " AND [KEYNAME] LIKE :PI_LIKE_KEYNAME";
                // The LIKE pattern is used as given, so any wildcards must already be in
                // LIKE_KEYNAME.
                cmd.AddParameter(":PI_LIKE_KEYNAME", disDto.LIKE_KEYNAME);
            }

            cmd.SetCommandText(strSQL);

            cmd.DoUpdate();

        }

        

    }
}
