/*
 * Drives EltaTixFrm from start to finish. Tool writes GSCN update files and a fresh database, and
 * Dialogs answers each message box in turn while recording its text. Tests check the label and
 * button state after loading, then click BtnUpd. They read TBANK and TBRAN through the master
 * delegates to see what the update merged, backed up, deleted or rolled back. When a finished
 * update or Cancel closes a form, the form ends up disposed, and the tests assert this rather than
 * disposing it themselves.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Core.Delegate;
using Core.Dto;
using EltaTix.Form;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Loading the update file, the update itself, its delete options and Cancel,
    /// through EltaTixFrm with its dialogs answered.
    /// </summary>
    public class EltaTixFrmTests
    {
        /// <summary>
        /// The closing message shown after a successful update.
        /// </summary>
        private const string Done = "更新が完了しました。";

        /// <summary>
        /// Kind 1 rows carry a bank with an empty branch code, and kind 2 rows carry a branch. All
        /// of them share the edition date 20241001 that the load label shows.
        /// </summary>
        private static readonly string[] File3 =
        {
            Tool.Record("1", "0001", "", "ﾐﾎﾝｷﾞﾝｺｳ", "見本銀行", "20241001"),
            Tool.Record("2", "0001", "001", "ﾎﾝﾃﾝ", "本店", "20241001"),
            Tool.Record("2", "0001", "002", "ﾄｳｷﾖｳ", "東京支店", "20241001"),
            Tool.Record("1", "0005", "", "ｼｹﾝｷﾞﾝｺｳ", "試験銀行", "20241001"),
        };

        /// <summary>
        /// The answers go in order to the message boxes that the click opens. Texts is read after
        /// the using block ends, so it must stay readable once disposed.
        /// </summary>
        private static Dialogs Update(EltaTixFrm form, params DialogResult[] answers)
        {
            using (Dialogs dialogs = new Dialogs(answers))
            {
                Tool.Click(form, "BtnUpd");
                return dialogs;
            }
        }

        private static DataRow Bank(ClientInfo ci, string code)
        {
            // Reads the whole master and filters it in memory; null means the row is absent.
            DataRow[] rows = new MasterTBANKDelegate(ci).GetTBANK().Select("BANKCODE = '" + code + "'");
            return rows.Length == 0 ? null : rows[0];
        }

        private static DataRow Branch(ClientInfo ci, string bank, string branch)
        {
            DataRow[] rows = new MasterTBRANDelegate(ci).GetTBRAN().Select("BANKCODE = '" + bank + "' AND BRANCODE = '" + branch + "'");
            return rows.Length == 0 ? null : rows[0];
        }

        private static void SeedBank(ClientInfo ci, string code, string date)
        {
            // Seeds a bank and its branch 001 with old names, UPDATEKBN 0 and the given date. This
            // date decides whether the file counts as newer.
            Tool.Sql(ci, "INSERT INTO TBANK VALUES ('" + code + "', 'ｷｭｳ', '旧銀行', 0, '" + date + "')",
                "INSERT INTO TBRAN VALUES ('" + code + "', '001', 'ｷｭｳ', '旧支店', 0, '" + date + "')");
        }

        [Fact]
        public void LoadShowsTheRangeAndEditionDateOfTheFile()
        {
            Tool.NewDatabase();
            Tool.PutFile("GSCN3", File3);

            using (EltaTixFrm form = Tool.OpenForm())
            {
                // GSCN3 is labelled with its group and bank-code range, followed by the date from
                // its records.
                Assert.Equal("都市銀行 (0000～0099)    2024年10月01日版", Tool.Part<Label>(form, "LblMsg").Text);
                Assert.True(Tool.Part<Button>(form, "BtnUpd").Enabled);
            }
        }

        [Fact]
        public void LoadTakesTheFirstFileAndWithoutOneDisablesUpdate()
        {
            Tool.NewDatabase();
            Tool.PutFile("GSCN8", Tool.Record("1", "6501", "", "ﾉｳｷﾖｳ", "農協", "20250101"));
            // With GSCN0 and GSCN8 both present, the label shows GSCN0's 0000～9999 range, so GSCN0
            // is the file that is loaded.
            File.Copy("GSCN8", "GSCN0");
            using (EltaTixFrm form = Tool.OpenForm())
            {
                Assert.Equal("一括 (0000～9999)    2025年01月01日版", Tool.Part<Label>(form, "LblMsg").Text);
            }

            // With no GSCN file left, the label says none was found and the update button is
            // disabled.
            Tool.RemoveFiles();
            using (EltaTixFrm form = Tool.OpenForm())
            {
                Assert.Equal("更新用のトランザクションが見つかりません。", Tool.Part<Label>(form, "LblMsg").Text);
                Assert.False(Tool.Part<Button>(form, "BtnUpd").Enabled);
            }
        }

        [Fact]
        public void LoadRefusesAFileWithAWrongRecordLength()
        {
            Tool.NewDatabase();
            // The second record loses one character, so its length no longer matches and loading
            // shows a single read-failure dialog.
            Tool.PutFile("GSCN3", File3[0], File3[1].Substring(1));

            using (Dialogs dialogs = new Dialogs())
            using (EltaTixFrm form = Tool.OpenForm())
            {
                Assert.Equal(new[] { "ファイルの読込に失敗しました。" }, dialogs.Texts);
                Assert.False(Tool.Part<Button>(form, "BtnUpd").Enabled);
            }
        }

        [Fact]
        public void UpdateMergesTheFileBacksUpTheMasterAndCloses()
        {
            ClientInfo ci = Tool.NewDatabase();
            SeedBank(ci, "0001", "2020/01/01");
            Tool.PutFile("GSCN3", File3);
            EltaTixFrm form = Tool.OpenForm();

            // No question is asked because the file's date is newer than the master's, so the only
            // dialog is the completion message.
            Assert.Equal(new[] { Done }, Update(form).Texts);

            Assert.True(form.IsDisposed);
            DataRow updated = Bank(ci, "0001");
            // Names are stored padded, hence the Trim.
            Assert.Equal("見本銀行", updated["BANKKNJI"].ToString().Trim());
            // The existing bank that was overwritten gets UPDATEKBN 1. Bank 0005, which was
            // inserted new, gets 0, and the branches follow the same rule.
            Assert.Equal(1L, updated["UPDATEKBN"]);
            Assert.Equal(new DateTime(2024, 10, 1), updated["UPDATEYMD"]);
            Assert.Equal(0L, Bank(ci, "0005")["UPDATEKBN"]);
            Assert.Equal("本店", Branch(ci, "0001", "001")["BRANKNJI"].ToString().Trim());
            Assert.Equal(1L, Branch(ci, "0001", "001")["UPDATEKBN"]);
            Assert.Equal(0L, Branch(ci, "0001", "002")["UPDATEKBN"]);
            // Before merging, the old master rows are written to GSCN0.BAK in record format, each
            // line ending with CRLF.
            Assert.Equal(Tool.Record("1", "0001", "", "ｷｭｳ", "旧銀行", "20200101") + "\r\n"
                + Tool.Record("2", "0001", "001", "ｷｭｳ", "旧支店", "20200101") + "\r\n",
                File.ReadAllText(Path.Combine(Tool.Folder, "GSCN0.BAK"), Tool.ShiftJis));
        }

        [Fact]
        public void UpdateAsksBeforeUpdatingAMasterAlreadyAsNew()
        {
            ClientInfo ci = Tool.NewDatabase();
            SeedBank(ci, "0001", "2024/10/01");
            Tool.PutFile("GSCN3", File3);
            EltaTixFrm form = Tool.OpenForm();

            // The master and the file have the same date, so the update asks first. No leaves the
            // form open and the master unchanged.
            Assert.Equal(new[] { "銀行支店マスターの内容は既に最新です。更新処理を行いますか？" }, Update(form, DialogResult.No).Texts);
            Assert.False(form.IsDisposed);
            Assert.Equal("旧銀行", Bank(ci, "0001")["BANKKNJI"]);

            // Yes continues, and OK answers the completion message, which is the second text.
            Assert.Equal(Done, Update(form, DialogResult.Yes, DialogResult.OK).Texts[1]);
            Assert.Equal("見本銀行", Bank(ci, "0001")["BANKKNJI"].ToString().Trim());
        }

        [Fact]
        public void UpdateIsRefusedWhileTheSupportToolRuns()
        {
            ClientInfo ci = Tool.NewDatabase();
            Tool.PutFile("GSCN3", File3);
            using (EltaTixFrm form = Tool.OpenForm())
            {
                Dialogs dialogs = null;

                // While another process holds the FURIWAKE mutex, the update stops with one
                // message and writes nothing.
                Tool.HoldMutex("FURIWAKE", () => dialogs = Update(form));

                Assert.Equal(new[] { "ＥＢサポートツールを終了させてください。" }, dialogs.Texts);
                Assert.Null(Bank(ci, "0001"));
            }
        }

        [Fact]
        public void AFailingStatementRollsTheWholeUpdateBack()
        {
            ClientInfo ci = Tool.NewDatabase();
            SeedBank(ci, "0001", "2020/01/01");
            SeedBank(ci, "0002", "2020/01/01");
            // Bank 0005 appears twice, so its second insert fails after the range delete and the
            // 0001 update have already run.
            Tool.PutFile("GSCN3", File3[0], File3[3], File3[3]);
            EltaTixFrm form = Tool.OpenForm();
            Tool.Part<CheckBox>(form, "ChkDelete").Checked = true;

            // Yes confirms the delete, and the error and failure messages follow.
            Dialogs dialogs = Update(form, DialogResult.Yes);

            Assert.StartsWith("エラーが発生しました。", dialogs.Texts[1]);
            Assert.Equal("更新処理は失敗しました。", dialogs.Texts[2]);
            // Everything is rolled back: 0001 keeps its old name, 0002 survives the range delete,
            // and 0005 is not added.
            Assert.Equal("旧銀行", Bank(ci, "0001")["BANKKNJI"]);
            Assert.NotNull(Bank(ci, "0002"));
            Assert.Null(Bank(ci, "0005"));
        }

        [Fact]
        public void DeleteOptionsClearTheRangeFirstAndCanKeepThePostOffice()
        {
            foreach (bool keep9900 in new[] { false, true })
            {
                ClientInfo ci = Tool.NewDatabase();
                SeedBank(ci, "0001", "2020/01/01");
                SeedBank(ci, "6500", "2020/01/01");
                SeedBank(ci, "9900", "2020/01/01");
                // GSCN8's range covers 6500 and 9900 but not 0001, and for this file the
                // ChkDelete2 option is enabled.
                Tool.PutFile("GSCN8", Tool.Record("1", "6501", "", "ﾉｳｷﾖｳ", "農協", "20250101"));
                EltaTixFrm form = Tool.OpenForm();
                CheckBox delete = Tool.Part<CheckBox>(form, "ChkDelete");
                CheckBox delete2 = Tool.Part<CheckBox>(form, "ChkDelete2");
                delete.Checked = true;
                Assert.True(delete2.Enabled);
                // ChkDelete2 spares 9900, and when it is set the delete confirmation says so.
                delete2.Checked = keep9900;

                Dialogs dialogs = Update(form, DialogResult.Yes, DialogResult.OK);

                Assert.Equal(keep9900, dialogs.Texts[0].Contains("※但し、郵便局(9900)は削除されません。"));
                Assert.Equal(Done, dialogs.Texts[1]);
                Assert.NotNull(Bank(ci, "0001"));
                // The range delete removes a bank together with its branches.
                Assert.Null(Bank(ci, "6500"));
                Assert.Null(Branch(ci, "6500", "001"));
                Assert.Equal(keep9900, Bank(ci, "9900") != null);
                Assert.Equal(keep9900, Branch(ci, "9900", "001") != null);
                // The file's own bank, 6501, is inserted after the range is cleared.
                Assert.NotNull(Bank(ci, "6501"));
            }
        }

        [Fact]
        public void DeclinedDeleteUpdatesNothingAndKeep9900StaysOffOutsideItsRanges()
        {
            ClientInfo ci = Tool.NewDatabase();
            Tool.PutFile("GSCN3", File3);
            using (EltaTixFrm form = Tool.OpenForm())
            {
                CheckBox delete = Tool.Part<CheckBox>(form, "ChkDelete");
                delete.Checked = true;
                // For GSCN3's range, ChkDelete2 stays disabled even when ChkDelete is checked.
                Assert.False(Tool.Part<CheckBox>(form, "ChkDelete2").Enabled);

                // Answering No to the delete confirmation ends the update after that one dialog.
                // It also unchecks ChkDelete and writes nothing.
                Assert.Single(Update(form, DialogResult.No).Texts);

                Assert.False(delete.Checked);
                Assert.Null(Bank(ci, "0001"));
            }
        }

        [Fact]
        public void CancelClosesTheForm()
        {
            Tool.NewDatabase();
            Tool.PutFile("GSCN3", File3);
            EltaTixFrm form = Tool.OpenForm();

            // Cancel closes the form without updating, and the form ends up disposed.
            Tool.Click(form, "BtnCancel");

            Assert.True(form.IsDisposed);
        }
    }
}
