/*
 * Runs the EltaTix entry point through reflection, with each start-up condition set up by Tool,
 * the registry or a held mutex. It then reads what Dialogs saw: the message texts and the forms it
 * closed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Core.Common;
using EltaTix.Form;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The start-up checks of Program.Main.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// Main must return 0 on every path tested here, failures included. Dispose sits in finally
        /// so that the dialog hooks are released even if that assertion fails.
        /// </summary>
        private static Dialogs Start(bool closeForms)
        {
            Dialogs dialogs = new Dialogs(closeForms);
            try
            {
                Assert.Equal(0, typeof(EltaTixFrm).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }));
            }
            finally
            {
                dialogs.Dispose();
            }
            return dialogs;
        }

        [Fact]
        public void OpensTheUpdateFormWhenTheSupportToolIsInstalled()
        {
            Tool.NewDatabase();
            Tool.PutFile("GSCN3", Tool.Record("1", "0001", "", "ﾐﾎﾝ", "見本銀行", "20241001"));

            Dialogs dialogs = Start(true);

            Assert.Empty(dialogs.Texts);
            // A normal start shows no message and opens exactly one form, an EltaTixFrm.
            Assert.IsType<EltaTixFrm>(Assert.Single(dialogs.Closed));
        }

        [Fact]
        public void StopsWhenTheSupportToolIsNotInstalled()
        {
            // Without the registry entries, Main stops with the not-installed message, and the
            // database path lookup gives an empty string.
            Tool.RemoveRegistration();

            Assert.Equal(new[] { "EBサポートツールがインストールされていません。" }, Start(true).Texts);
            Assert.Equal("", EltaTixUtility.GetEBSupportToolDbPath());
        }

        [Fact]
        public void StopsWhenFuriwakeOrItsDatabaseIsMissing()
        {
            Tool.NewDatabase();
            string other = Path.Combine(Tool.Settings, "other");
            Directory.CreateDirectory(other);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(CodeConst.SYSTEM.REG_PATH))
            {
                // The INI path points at a folder that has no FURIWAKE.ini, written with
                // backslashes as in Windows paths.
                key.SetValue(CodeConst.SYSTEM.REGKEY_INI_PATH, (other + "/FURIWAKE.ini").Replace('/', '\\'));
                Assert.Equal(new[] { "EBサポートツールが見つかりません。" }, Start(true).Texts);

                key.SetValue(CodeConst.SYSTEM.REGKEY_INI_PATH, Path.Combine(Tool.Folder, "FURIWAKE.ini").Replace('/', '\\'));
                // Once the INI is found, a database path in that other folder is rejected as
                // unrecognised.
                key.SetValue(CodeConst.SYSTEM.REGKEY_DB_PATH, (other + "/FURIWAKE.mdb").Replace('/', '\\'));
                Assert.Equal(new[] { "データベースファイルを認識できません。" }, Start(true).Texts);
            }
        }

        [Fact]
        public void RefusesASecondLaunch()
        {
            Tool.NewDatabase();
            Dialogs dialogs = null;

            // Holding EB_ELTATIX makes this launch the second one, so it shows one message and
            // opens no form.
            Tool.HoldMutex("EB_ELTATIX", () => dialogs = Start(true));

            Assert.Equal(new[] { "更新プログラムは既に起動しています。" }, dialogs.Texts);
            Assert.Empty(dialogs.Closed);
        }

        [Fact]
        public void WritesAnUnhandledErrorToTheErrorLog()
        {
            Tool.RemoveRegistration();
            File.Delete("TestError.log");
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(CodeConst.SYSTEM.REG_PATH))
            {
                // A database path of none leads to a NullReferenceException. Main logs its type to
                // TestError.log without showing a dialog and still returns 0.
                key.SetValue(CodeConst.SYSTEM.REGKEY_DB_PATH, "none");
            }

            Dialogs dialogs = Start(true);

            Assert.Empty(dialogs.Texts);
            Assert.Contains("Type: System.NullReferenceException", File.ReadAllText("TestError.log", System.Text.Encoding.Default));
        }
    }
}
