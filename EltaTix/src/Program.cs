/*
 * Starts the bank and branch update tool as a single instance, checks that the support tool and
 * its database file exist, and then runs the main form. A named system mutex is taken without
 * waiting, and a second launch shows a message and exits. The support tool's ini path is cut back
 * to its folder so that FURIWAKE.exe can be looked for beside it. Every exit returns 0, and
 * exceptions are written to the error log through XLog.WriteErrorEx.
 */
using System;
using System.Windows.Forms;
using Core.Common;
using EltaTix.Form;

namespace EltaTix
{
    static class Program
    {
        private static System.Threading.Mutex mutexObject;

        /// <summary>
        /// Machine-wide mutex name that every copy of this program shares.
        /// </summary>
        private static string strMutexName = "EB_ELTATIX";

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            int intReturn = 0;

            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                mutexObject = new System.Threading.Mutex(false, strMutexName);
                // A timeout of 0 tests ownership at once, so false means another running instance
                // already owns the mutex.
                if (!mutexObject.WaitOne(0, false))
                {
                    MessageBox.Show("更新プログラムは既に起動しています。", "銀行・支店情報の更新", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return intReturn;
                }

                string strEBToolIni = EltaTixUtility.GetEBSupportToolIniPath();
                if (strEBToolIni == "")
                {
                    MessageBox.Show("EBサポートツールがインストールされていません。", "銀行・支店情報の更新", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return intReturn;
                }

                // This keeps the trailing backslash, so "dir\x.ini" becomes "dir\". With no
                // backslash the folder is empty and the exe name is left relative.
                int intIdx = strEBToolIni.LastIndexOf('\\');
                if (intIdx >= 0)
                    strEBToolIni = strEBToolIni.Substring(0, intIdx + 1);
                else
                    strEBToolIni = "";

                string strEBToolExe = strEBToolIni + "FURIWAKE.exe";
                if (!XFile.IsFile(strEBToolExe))
                {
                    MessageBox.Show("EBサポートツールが見つかりません。", "銀行・支店情報の更新", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return intReturn;
                }

                string strEBToolDb = EltaTixUtility.GetEBSupportToolDbPath();
                if (!XFile.IsFile(strEBToolDb))
                {
                    MessageBox.Show("データベースファイルを認識できません。", "銀行・支店情報の更新", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return intReturn;
                }

                EltaTixFrm frm = new EltaTixFrm();
                Application.Run(frm);
            }
            catch (Exception exp)
            {
                XLog.WriteErrorEx(exp);
            }
            finally
            {
                // This keeps the mutex object reachable until Application.Run returns, so
                // collection cannot release it while the form is open.
                GC.KeepAlive(mutexObject);
                mutexObject.Close();
            }

            return intReturn;

        }


    }
}
