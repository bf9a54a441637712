/*
 * Reads, adds and removes rows of T_OpeLog through one DataCommand per call from the inherited
 * CreateDataCommand. SelectOpelog builds its WHERE clause from whichever of LogNo, SyoriDate,
 * RiyousyaName and SyoriNaiyou are non-null, and sorts by LogNo. InsertOpelog leaves LogNo out and
 * stamps the creator and updater from ClientInfo.ClientLogonId and Now. DeleteOpelog removes rows
 * by a SyoriDate cutoff.
 */
using System.Text;
using System.Data;

using Core.Common;
/// <summary>
/// T_Opelog の Dao クラスです
/// </summary>
namespace Core.Dao
{
    public class OpelogDao : DaoBase
    {
        /// <summary>
        /// オペログデータの検索を行います
        /// </summary>
        /// <param name="opDto"></param>
        /// <returns></returns>
        public DataTable SelectOpelog(Dto.OpelogDto opDto)
        {
            DataCommand cmd = CreateDataCommand();
            cmd.SetCommandType(CommandType.Text);


            // The first non-null field opens the clause with WHERE, and later ones add AND. With
            // all four null, the whole log is returned.
            StringBuilder sb = new StringBuilder();

            if (opDto.LogNo != null)
            {
                //条件追加
                if (sb.ToString().Length == 0)
                {
                    sb.Append(" WHERE ([LogNo] = :PI_LogNo)");
                }
                else
                {
                    sb.Append("   AND ([LogNo] = :PI_LogNo)");
                }
                cmd.AddParameter(":PI_LogNo", opDto.LogNo);
            }
            if (opDto.SyoriDate != null)
            {
                //条件追加
                if (sb.ToString().Length == 0)
                {
                    sb.Append(" WHERE ([SyoriDate] = :PI_SyoriDate)");
                }
                else
                {
                    sb.Append("   AND ([SyoriDate] = :PI_SyoriDate)");
                }
                cmd.AddParameter(":PI_SyoriDate", opDto.SyoriDate);
            }
            if (opDto.RiyousyaName != null)
            {
                //条件追加
                if (sb.ToString().Length == 0)
                {
                    sb.Append(" WHERE ([RiyousyaName] = :PI_RiyousyaName)");
                }
                else
                {
                    sb.Append("   AND ([RiyousyaName] = :PI_RiyousyaName)");
                }
                cmd.AddParameter(":PI_RiyousyaName", opDto.RiyousyaName);
            }
            if (opDto.SyoriNaiyou != null)
            {
                //条件追加
                if (sb.ToString().Length == 0)
                {
                    sb.Append(" WHERE ([SyoriNaiyou] = :PI_SyoriNaiyou)");
                }
                else
                {
                    sb.Append("   AND ([SyoriNaiyou] = :PI_SyoriNaiyou)");
                }
                cmd.AddParameter(":PI_SyoriNaiyou", opDto.SyoriNaiyou);
            }
            // All conditions are exact equality, and rows are ordered by LogNo.
            string strSQL = 
                " SELECT" +
                "     [LogNo]," +
                "    [SyoriDate]," +
                "    [RiyousyaName]," +
                "    [SyoriNaiyou]" +
                " FROM" +
                "     T_OpeLog" + sb.ToString() +
                " ORDER BY" +
                "     [LogNo]";

            cmd.SetCommandText(strSQL);

            return cmd.GetDataTable();

        }

        /// <summary>
        /// オペログデータの挿入を行います
        /// </summary>
        /// <param name="opDto"></param>
        public void InsertOpelog(Dto.OpelogDto opDto)
        {

            // LogNo is not in the column list, so the row gets whatever LogNo the table gives it
            // on insert.
            string strSQL =
                " INSERT INTO" +
                "     T_OpeLog (" +
                "     SyoriDate," +
                "    RiyousyaName," +
                "    SyoriNaiyou," +
                "    TID," +
                "    TDATE," +
                "    KID," +
                "    KDATE" +
                " ) VALUES (" +
                "     :PI_SyoriDate," +
                "    :PI_RiyousyaName," +
                "    :PI_SyoriNaiyou," +
                "    :PI_TID," +
                "    Now," +
                "    :PI_KID," +
                "    Now" +
                " )";

            DataCommand cmd = CreateDataCommand();
            cmd.SetCommandType(CommandType.Text);
            cmd.SetCommandText(strSQL);

            cmd.AddParameter(":PI_SyoriDate", opDto.SyoriDate);
            cmd.AddParameter(":PI_RiyousyaName", opDto.RiyousyaName);
            cmd.AddParameter(":PI_SyoriNaiyou", opDto.SyoriNaiyou);
            // TID and KID are both the logged-on user, while TDATE and KDATE come from the
            // database's Now.
            cmd.AddParameter(":PI_TID", cmd.ClientInfo.ClientLogonId);
            cmd.AddParameter(":PI_KID", cmd.ClientInfo.ClientLogonId);

            cmd.DoUpdate();

        }

        /// <summary>
        /// オペログデータの削除を行います
        /// </summary>
        /// <param name="opDto"></param>
        public void DeleteOpelog(Dto.OpelogDto opDto)
        {
            DataCommand cmd = CreateDataCommand();
            cmd.SetCommandType(CommandType.Text);


            // The comparison is inclusive: every row dated on or before the cutoff is deleted,
            // whatever its other fields hold.
            string strSQL = 
                " DELETE" +
                " FROM T_OpeLog" +
                " WHERE" +
                "     [SyoriDate] <= :PI_DelDate";

            cmd.SetCommandText(strSQL);
            // The cutoff is taken from the DTO's SyoriDate field. No other DTO field is used.
            cmd.AddParameter(":PI_DelDate", opDto.SyoriDate);

            cmd.DoUpdate();

        }


    }
}
