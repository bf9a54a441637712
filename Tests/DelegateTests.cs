/*
 * Runs the Core.Delegate classes against a fresh database from Tool.NewDatabase, passing the
 * ClientInfo it returns to each delegate. Rows are seeded with raw SQL and read back through the
 * master delegates to check the joins, key columns, filters and ordering of their queries.
 * MasterCommonDelegate covers codes, saved display values, messages, operation logs and raw SQL.
 * Its TransactionProxy shows that services from one proxy share the open transaction. The last
 * test reads the default connection and the database users from the settings file.
 */
using System;
using System.Data;
using System.Data.Common;
using Core.Common;
using Core.Dao;
using Core.Delegate;
using Core.Dto;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The library's delegates on the support tool's database, with the ClientInfo
    /// that FormBase builds, and the default connection.
    /// </summary>
    public class DelegateTests
    {
        [Fact]
        public void MasterReadsGiveBanksBranchesAndPayers()
        {
            // Each test starts from a new database, so the counts below include only the rows
            // inserted here.
            ClientInfo ci = Tool.NewDatabase();
            // The values follow the column order of each table. The dates are given as text and
            // are read back as DateTime.
            Tool.Sql(ci, "INSERT INTO TBANK VALUES ('0001', 'ﾐﾎﾝ', '見本銀行', 0, '2024/10/01')",
                "INSERT INTO TBANK VALUES ('0002', 'ﾎｶ', '他銀行', 1, '2024/10/01')",
                "INSERT INTO TBRAN VALUES ('0001', '001', 'ﾎﾝﾃﾝ', '本店', 0, '2024/10/01')",
                "INSERT INTO TIRAI VALUES ('0001', '1234', 'ｲﾗｲﾆﾝ', '001', '1', '1234567', 0, '2024/10/01', '東京都')");

            Assert.Equal(new DateTime(2024, 10, 1), new MasterTBANKDelegate(ci).GetTBANK().Select("BANKCODE = '0002'")[0]["UPDATEYMD"]);
            Assert.Equal("本店", new MasterTBRANDelegate(ci).GetTBRAN().Rows[0]["BRANKNJI"]);
            Assert.Equal("東京都", new MasterTIRAIDelegate(ci).GetTIRAI().Rows[0]["JYUSYO"]);

            // QBRAN keeps a bank that has no branch. 0001 pairs with branch 001 and 0002 has no
            // branch, so there are 2 rows and 0002 has a DBNull BRANCODE.
            DataTable banks = new MasterQBRANDelegate(ci).GetQBRAN();
            Assert.Equal(2, banks.Rows.Count);
            Assert.Equal(DBNull.Value, banks.Select("BANKCODE = '0002'")[0]["BRANCODE"]);

            DataRow payer = new MasterQIRAIDelegate(ci).GetQIRAI().Rows[0];
            // IRAI_KEY joins the bank code and the payer code: 0001 + 1234 = 00011234.
            Assert.Equal("00011234", payer["IRAI_KEY"]);
            // The display text is the payer code, the kana name padded to 40, then the bank code
            // and the bank kana, separated by spaces. BRANKANA comes from branch 001, the branch
            // the payer row names.
            Assert.Equal("1234 " + "ｲﾗｲﾆﾝ".PadRight(40) + " 0001 ﾐﾎﾝ", payer["IRAI_DISPLAY"]);
            Assert.Equal("ﾎﾝﾃﾝ", payer["BRANKANA"]);
        }

        [Fact]
        public void ConversionDefinitionsAreReadWholeOrByNumber()
        {
            ClientInfo ci = Tool.NewDatabase();
            Tool.Sql(ci, "INSERT INTO Cnv VALUES (1, '総合振込', 0, 1, 120)", "INSERT INTO Cnv VALUES (2, '口座振替', 1, 2, 120)",
                "INSERT INTO CnvFld (CNVNO, FLDNO, FLDNAM) VALUES (1, 1, '銀行コード')",
                "INSERT INTO CnvFld (CNVNO, FLDNO, FLDNAM) VALUES (2, 1, '依頼人コード')");

            // An empty CnvDto returns every row. Setting menuNo filters by it, and the name comes
            // back in the column menuName.
            Assert.Equal(2, new MasterCnvDelegate(ci).GetCnv(new CnvDto()).Rows.Count);
            Assert.Equal("口座振替", new MasterCnvDelegate(ci).GetCnv(new CnvDto { menuNo = 2 }).Rows[0]["menuName"]);
            Assert.Equal(2, new MasterCnvFldDelegate(ci).GetCnvFld(new CnvFldDto()).Rows.Count);
            // CNVNO = 1 keeps only the fields of conversion 1.
            DataTable fields = new MasterCnvFldDelegate(ci).GetCnvFld(new CnvFldDto { CNVNO = 1 });
            Assert.Equal(1, fields.Rows.Count);
            Assert.Equal("銀行コード", fields.Rows[0]["FLDNAM"]);
        }

        [Fact]
        public void CodesAreAddedFoundChangedAndDeleted()
        {
            MasterCommonDelegate del = new MasterCommonDelegate(Tool.NewDatabase());
            // CODE_NO 2 is inserted before CODE_NO 1, yet the read returns 当座 first, so the result
            // is ordered rather than in insertion order.
            del.AddCode(new CodeDto.InsertCode { CODE_KBN = 1, CODE_NO = 2, CODE_NAME = "普通" });
            del.AddCode(new CodeDto.InsertCode { CODE_KBN = 1, CODE_NO = 1, CODE_NAME = "当座" });
            del.AddCode(new CodeDto.InsertCode { CODE_KBN = 2, CODE_NO = 1, CODE_NAME = "振込" });

            DataTable kind1 = del.GetCode(new CodeDto.SelectCode { CODE_KBN = 1 });
            Assert.Equal(new object[] { "当座", "普通" }, new[] { kind1.Rows[0]["CODE_NAME"], kind1.Rows[1]["CODE_NAME"] });

            // The _KEY fields find the row and the other fields hold the new values, so even
            // CODE_NO can move from 2 to 4.
            del.ChangeCode(new CodeDto.UpdateCode { CODE_KBN_KEY = 1, CODE_NO_KEY = 2, CODE_NO = 4, CODE_NAME = "貯蓄" });
            // DelCode uses only the _KEY fields.
            del.DelCode(new CodeDto.UpdateCode { CODE_KBN_KEY = 2, CODE_NO_KEY = 1 });

            Assert.Equal("貯蓄", del.GetCode(new CodeDto.SelectCode { CODE_KBN = 1, CODE_NO = 4 }).Rows[0]["CODE_NAME"]);
            // CODE_NAME works as a filter too. After the delete, kinds 1 and 2 together leave 2
            // rows.
            Assert.Equal(0, del.GetCode(new CodeDto.SelectCode { CODE_NAME = "振込" }).Rows.Count);
            Assert.Equal(2, del.GetCode(new CodeDto.SelectCode()).Rows.Count);
        }

        [Fact]
        public void SavedDisplayValuesAreKeptChangedAndDeletedByNameOrLike()
        {
            ClientInfo ci = Tool.NewDatabase();
            MasterCommonDelegate del = new MasterCommonDelegate(ci);
            // Display values are keyed by SYORIID and KEYNAME. BANK exists for both process 1 and
            // process 2.
            del.AddDisplay(new DisplayDto { SYORIID = 1, KEYNAME = "BANK", SAVEVALUE = "0001" });
            del.AddDisplay(new DisplayDto { SYORIID = 1, KEYNAME = "SORT", SAVEVALUE = "1" });
            del.AddDisplay(new DisplayDto { SYORIID = 1, KEYNAME = "COL1", SAVEVALUE = "A" });
            del.AddDisplay(new DisplayDto { SYORIID = 2, KEYNAME = "BANK", SAVEVALUE = "0005" });

            // ChangeDisplay finds the row by SYORIID and KEYNAME and replaces its SAVEVALUE.
            del.ChangeDisplay(new DisplayDto { SYORIID = 1, KEYNAME = "BANK", SAVEVALUE = "0009" });
            Assert.Equal("0009", del.GetDisplay(new DisplayDto { SYORIID = 1, KEYNAME = "BANK" }).Rows[0]["SAVEVALUE"]);
            // SelectSql bypasses the DTOs to check the audit columns that the write fills: TID
            // gets the client's logon id and KDATE gets a DateTime.
            DataRow saved = del.SelectSql("SELECT TID, TDATE, KDATE FROM T_Display WHERE SYORIID = 1 AND KEYNAME = 'BANK'").Rows[0];
            Assert.Equal(ci.ClientLogonId, saved["TID"]);
            Assert.IsType<DateTime>(saved["KDATE"]);

            // One delete uses an exact KEYNAME and the next uses LIKE_KEYNAME with a SQL %
            // pattern, which leaves only BANK for process 1.
            del.DelDisplay(new DisplayDto { SYORIID = 1, KEYNAME = "SORT" });
            del.DelDisplay(new DisplayDto { SYORIID = 1, LIKE_KEYNAME = "COL%" });
            Assert.Equal("BANK", del.GetDisplay(new DisplayDto { SYORIID = 1 }).Rows[0]["KEYNAME"]);
            Assert.Equal(1, del.GetDisplay(new DisplayDto { SYORIID = 1 }).Rows.Count);
            // With only SYORIID set, every key of process 2 is deleted. An empty DisplayDto then
            // returns all rows, which is just process 1's BANK.
            del.DelDisplay(new DisplayDto { SYORIID = 2 });
            Assert.Equal(1, del.GetDisplay(new DisplayDto()).Rows.Count);
        }

        [Fact]
        public void MessagesAreLookedUpByCode()
        {
            MasterCommonDelegate del = new MasterCommonDelegate(Tool.NewDatabase());
            // The fourth value, 4 in the W001 row, is read back as BUTTON, typed long.
            del.EditSql("INSERT INTO T_Msg VALUES ('I001', '更新しました。', 64, 0)");
            del.EditSql("INSERT INTO T_Msg VALUES ('W001', '更新しますか？', 48, 4)");

            DataTable msg = del.GetMsg(new MsgDto { MSGCD = "W001" });
            Assert.Equal("更新しますか？", msg.Rows[0]["MSG"]);
            Assert.Equal(4L, msg.Rows[0]["BUTTON"]);
            // An empty MsgDto returns every message.
            Assert.Equal(2, del.GetMsg(new MsgDto()).Rows.Count);
        }

        [Fact]
        public void OperationLogsAreNumberedAndDeletedOnOrBeforeADate()
        {
            MasterCommonDelegate del = new MasterCommonDelegate(Tool.NewDatabase());
            // Three logs are added a month apart. LogNo is assigned in insert order, so the second
            // log gets 2.
            foreach (int month in new[] { 1, 2, 3 })
            {
                del.AddOpelog(new OpelogDto { SyoriDate = new DateTime(2024, month, 1, 9, 30, 0), RiyousyaName = "user", SyoriNaiyou = "更新" + month });
            }

            Assert.Equal("更新2", del.GetOpelog(new OpelogDto { LogNo = 2 }).Rows[0]["SyoriNaiyou"]);
            Assert.Equal(3, del.GetOpelog(new OpelogDto { RiyousyaName = "user" }).Rows.Count);

            // DelOpelog removes logs dated on or before the given time. The 1 January log goes,
            // and so does the 1 February log, which matches the time exactly.
            del.DelOpelog(new OpelogDto { SyoriDate = new DateTime(2024, 2, 1, 9, 30, 0) });

            DataTable left = del.GetOpelog(new OpelogDto());
            Assert.Equal(1, left.Rows.Count);
            // The remaining log keeps LogNo 3, so numbers are not reassigned after a delete.
            Assert.Equal(3L, left.Rows[0]["LogNo"]);
            Assert.Equal(new DateTime(2024, 3, 1, 9, 30, 0), left.Rows[0]["SyoriDate"]);
        }

        [Fact]
        public void RawSqlRunsAndATransactionCommitsOrRollsBack()
        {
            MasterCommonDelegate del = new MasterCommonDelegate(Tool.NewDatabase());
            del.EditSql("INSERT INTO TBANK (BANKCODE, BANKKANA) VALUES ('0001', 'ﾐﾎﾝ')");

            // Services from this proxy's factory run inside its transaction. The delete is
            // therefore visible to the TBANK read before the rollback undoes it.
            TransactionProxy proxy = del.GetTransactionProxy();
            proxy.BeginTrans();
            proxy.GetServiceFactory().CreateSqlService().EditSql("DELETE FROM TBANK");
            Assert.Equal(0, proxy.GetServiceFactory().CreateMasterTBANKService().GetTBANK().Rows.Count);
            proxy.Rollback();
            // After Rollback the same proxy can begin again, and after Commit and Close it can
            // begin a further transaction.
            proxy.BeginTrans();
            proxy.GetServiceFactory().CreateSqlService().EditSql("INSERT INTO TBANK (BANKCODE) VALUES ('0005')");
            proxy.Commit();
            proxy.Close();
            proxy.BeginTrans();
            proxy.GetServiceFactory().CreateSqlService().EditSql("INSERT INTO TBANK (BANKCODE) VALUES ('0009')");
            proxy.Commit();
            proxy.Close();

            // Disposed without Commit, the proxy rolls back and lets the next writer in.
            using (TransactionProxy dropped = del.GetTransactionProxy())
            {
                dropped.BeginTrans();
                dropped.GetServiceFactory().CreateSqlService().EditSql("DELETE FROM TBANK");
            }
            del.EditSql("INSERT INTO TBANK (BANKCODE) VALUES ('0010')");

            // 0001 survives both the rollback and the dropped delete, and 0005, 0009 and 0010 are
            // added, so the count is 4.
            Assert.Equal(4L, del.SelectSql("SELECT COUNT(*) AS N FROM TBANK").Rows[0]["N"]);
        }

        [Fact]
        public void TheDefaultConnectionAndDbUsersComeFromTheSettingsFile()
        {
            Tool.NewDatabase();

            // GetInstace gives a connection built from the settings file's connection string,
            // which names the Jet provider and the test database.
            DbConnection con = ConnectionFactory.GetInstace().GetConnection();
            con.Open();
            Assert.Equal(ConnectionState.Open, con.State);
            Assert.Equal("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Tool.Database, con.ConnectionString);
            con.Close();

            SqlDao dao = new DaoFactory(new DataAccess()).CreateSqlDao();
            // Business and Certification map to users in the settings. File has no user and throws
            // exactly System.Exception, as Assert.Throws requires.
            Assert.Equal("BIZ_USER", dao.GetDbUser(DbSrcType.Business));
            Assert.Equal("CERT_USER", dao.GetDbUser(DbSrcType.Certification));
            Assert.Throws<Exception>(() => dao.GetDbUser(DbSrcType.File));
        }
    }
}
