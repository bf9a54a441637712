/*
 * Updates the bank master table TBANK and the branch master table TBRAN from a fixed-length
 * transaction file that sits next to the executable. On load the form finds the first GSCN file
 * present, picks the bank-code range that goes with it, parses every line into dtTrn and shows the
 * file's date. When the update button is clicked, BtnUpd_Click checks the named mutex, asks for
 * confirmation, writes a Shift_JIS backup of the current master rows and then calls EltaTixMain.
 * EltaTixMain merges dtTrn into the master tables inside one transaction. The fields filled at
 * load time (range filters, file date and parsed rows) are what the click handlers read, so load
 * has to run first.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Windows.Forms;
using Core.Common;
using Core.Delegate;
using System.Threading;
using System.Globalization;

namespace EltaTix.Form
{
    public partial class EltaTixFrm : FormBase
    {
        /// <summary>
        /// Path of the last file probed at load; when no GSCN file exists it still holds the GSCN8
        /// path.
        /// </summary>
        string filePath = "";
        /// <summary>
        /// Row filter for the selected bank-code range. The same text serves as a DataView
        /// RowFilter and as an SQL WHERE clause, since it uses only comparisons, AND and quoted
        /// literals.
        /// </summary>
        string dtFilter = "";
        /// <summary>
        /// Stays empty unless the selected range contains code 9900 (the GSCN0 and GSCN8 ranges);
        /// ChkDelete_CheckedChanged uses the empty value to keep ChkDelete2 disabled.
        /// </summary>
        string dtFilterExcluding9900 = "";
        /// <summary>
        /// File date taken from the first parsed record; the update step compares it as a yyyyMMdd
        /// string against the master's oldest UPDATEYMD.
        /// </summary>
        string updYmd = "";
        /// <summary>
        /// Parsed transaction records. Its columns are only created in EltaTixFrm_Load, so readLine
        /// cannot add rows before load has run.
        /// </summary>
        DataTable dtTrn = new DataTable();

        #region  コンストラクタ

        /// <summary>
        /// コンストラクター処理
        /// </summary>
        public EltaTixFrm()
        {
            // If building the controls fails, the error is reported through ErrTrapTran and the
            // form closes itself.
            try
            {
                this.InitializeComponent();
            }
            catch ( Exception err )
            {
                this.ErrTrapTran( this.Name + ".EltaTixFrm", err );
                this.Close();
            }
        } 
        #endregion

        /// <summary>
        /// ロード処理
        /// </summary>
        private void EltaTixFrm_Load(object sender, EventArgs e)
        {
            try
            {
                // Every column is a string, including Date, so the file's yyyyMMdd text is kept as
                // it is and cut up later by position.
                dtTrn.Columns.Add("Type", System.Type.GetType("System.String"));
                dtTrn.Columns.Add("BCode", System.Type.GetType("System.String"));
                dtTrn.Columns.Add("SCode", System.Type.GetType("System.String"));
                dtTrn.Columns.Add("Kana", System.Type.GetType("System.String"));
                dtTrn.Columns.Add("Name", System.Type.GetType("System.String"));
                dtTrn.Columns.Add("Date", System.Type.GetType("System.String"));

                // EXEパスの取得
                string exePath = System.Windows.Forms.Application.ExecutablePath;
                // Keeps the directory part including its trailing backslash; with no backslash the
                // prefix is empty, and the GSCN names resolve against the current directory.
                int pos = exePath.LastIndexOf('\\');
                if (pos >= 0)
                {
                    exePath = exePath.Substring(0, pos + 1);
                }
                else
                    exePath = "";

                // Stays empty unless one of the files is found, and is used below as the "file
                // found" flag.
                string fileMsg = "";
                filePath = exePath + "GSCN0";
                // 00 ＧＳＣＮ０Ｘファイル (0000-9999)
                if (XFile.IsFile(filePath))
                {
                    // The all-codes file GSCN0 is checked first and wins over the range files;
                    // after it the files are tried in the order GSCN3 to GSCN8, and the first one
                    // present decides both the label and the filter.
                    fileMsg = "一括 (0000～9999)";
                    dtFilter = "BANKCODE >= '0000' AND BANKCODE <= '9999'";
                    dtFilterExcluding9900 = "(BANKCODE >= '0000' AND BANKCODE <= '9999') AND (NOT (BANKCODE = '9900'))";
                }
                else
                {
                    // 01 ＧＳＣＮ３Ｘファイル (0000-0099)
                    filePath = exePath + "GSCN3";
                    // The ranges for GSCN3 to GSCN7 do not contain 9900, so dtFilterExcluding9900
                    // stays empty for them and the "keep 9900" option cannot be switched on.
                    if (XFile.IsFile(filePath))
                    {
                        fileMsg = "都市銀行 (0000～0099)";
                        dtFilter = "BANKCODE >= '0000' AND BANKCODE <= '0099'";
                    }
                    else
                    {
                        // 02 ＧＳＣＮ４Ｘファイル (0100-0999)
                        filePath = exePath + "GSCN4";
                        if (XFile.IsFile(filePath))
                        {
                            fileMsg = "地方銀行・信託銀行 (0100～0999)";
                            dtFilter = "BANKCODE >= '0100' AND BANKCODE <= '0999'";
                        }
                        else
                        {
                            // 03 ＧＳＣＮ５Ｘファイル (1000-1999)
                            filePath = exePath + "GSCN5";
                            if (XFile.IsFile(filePath))
                            {
                                fileMsg = "信用金庫 (1000～1999)";
                                dtFilter = "BANKCODE >= '1000' AND BANKCODE <= '1999'";
                            }
                            else
                            {
                                // 04 ＧＳＣＮ６Ｘファイル (2000-2999)
                                filePath = exePath + "GSCN6";
                                if (XFile.IsFile(filePath))
                                {
                                    fileMsg = "信用組合 (2000～2999)";
                                    dtFilter = "BANKCODE >= '2000' AND BANKCODE <= '2999'";
                                }
                                else
                                {
                                    // 05 ＧＳＣＮ７Ｘファイル (3000-6499)
                                    filePath = exePath + "GSCN7";
                                    if (XFile.IsFile(filePath))
                                    {
                                        fileMsg = "農協・その他1 (3000～6499)";
                                        dtFilter = "BANKCODE >= '3000' AND BANKCODE <= '6499'";
                                    }
                                    else
                                    {
                                        // 06 ＧＳＣＮ８Ｘファイル (6500-9999)
                                        filePath = exePath + "GSCN8";
                                        if (XFile.IsFile(filePath))
                                        {
                                            fileMsg = "農協・その他2 (6500～9999)";
                                            dtFilter = "BANKCODE >= '6500' AND BANKCODE <= '9999'";
                                            dtFilterExcluding9900 = "(BANKCODE >= '6500' AND BANKCODE <= '9999') AND (NOT (BANKCODE = '9900'))";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // At this point filePath names the file that was found, because each probe
                // overwrites it before testing.
                if (fileMsg != "")
                {
                    // ＧＳＣＮＯＸファイルの読み込みを行う
                    if (readLine(filePath) == false)
                    {
                        MessageBox.Show("ファイルの読込に失敗しました。", "銀行・支店情報の更新", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // A file that was not read whole must not be merged, so update stays off.
                        BtnUpd.Enabled = false;
                        return;
                    }

                    // Uses the date of the first record as the date for the whole file. Characters
                    // 0–3, 4–5 and 6–7 are shown as year, month and day.
                    updYmd = dtTrn.Rows[0]["Date"].ToString();
                    LblMsg.Text = fileMsg + "    " + updYmd.Substring(0, 4) + "年" + updYmd.Substring(4, 2) + "月" + updYmd.Substring(6, 2) + "日版";
                    LblSubMsg.Text = "(カッコ内は対象となる銀行コードの範囲です)";
                }
                else
                {
                    // With no transaction file, the update button stays disabled, so BtnUpd_Click
                    // never runs with an empty dtFilter.
                    LblMsg.Text = "更新用のトランザクションが見つかりません。";
                    LblSubMsg.Text = "";
                    BtnUpd.Enabled = false;
                }

                // 2015/01/06 郵便局(9900)を残すオプションを追加
                ChkDelete.Checked = false;
                // Both options start cleared, and ChkDelete2 stays disabled until ChkDelete is
                // checked and the range includes 9900.
                ChkDelete2.Checked = false;
                ChkDelete2.Enabled = false;

            }
            catch (Exception err)
            {
                this.ErrTrapTran(this.Name + ".GSCNUpFrm_Load", err);
            }
        }

        /// <summary>
        /// 更新ボタン処理
        /// </summary>
        private void BtnUpd_Click(object sender, EventArgs e)
        {
            // Declared outside the try so that the finally block can close the handle on every
            // return path.
            Mutex mutex = null;
            try
            {
                // The same named mutex is tested here. When another process holds it, WaitOne(0)
                // returns false at once instead of blocking.
                string mutexName = "FURIWAKE";
                mutex = new Mutex(false, mutexName);

                // The ownership is released right after the test; this check only detects the
                // other tool and does not keep it locked out.
                if (mutex.WaitOne(0, false) == false) // 一応排他
                {
                    MessageBox.Show("ＥＢサポートツールを終了させてください。", "銀行・支店情報の更新", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                mutex.ReleaseMutex();

                string msg;
                // Only the delete-then-update setting gets this confirmation; a plain update goes
                // straight on.
                if (ChkDelete.Checked == true && ChkDelete2.Checked == false)
                {
                    msg = "「範囲内の銀行・支店を削除した後に更新する」が指定されています。";
                    msg += "\n";
                    msg += "この設定で更新を行うと、対象となる銀行コードに該当する、";
                    msg += "銀行・支店情報は一度全て削除されます。";
                    msg += "この範囲内にお客様が任意に追加した銀行コードが存在する場合には、";
                    msg += "そのコードも削除されるため注意が必要です(例として郵便貯金など)。";
                    msg += "\n";
                    msg += "\n";
                    msg += "実行してよろしいですか？";
                    if (MessageBox.Show(msg, "銀行・支店情報の更新", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        // Answering No clears ChkDelete, which through its CheckedChanged handler
                        // also disables ChkDelete2, so the user has to opt in again.
                        ChkDelete.Checked = false;
                        return;
                    }
                }

                // Same confirmation, but it tells the user that 9900 is kept; ChkDelete2 can only
                // be checked when dtFilterExcluding9900 is set.
                if (ChkDelete.Checked == true && ChkDelete2.Checked == true)
                {
                    msg = "「範囲内の銀行・支店を削除した後に更新する」が指定されています。";
                    msg += "\n";
                    msg += "この設定で更新を行うと、対象となる銀行コードに該当する、";
                    msg += "銀行・支店情報は一度全て削除されます。";
                    msg += "この範囲内にお客様が任意に追加した銀行コードが存在する場合には、";
                    msg += "そのコードも削除されるため注意が必要です。";
                    msg += "\n";
                    msg += "\n";
                    msg += "※但し、郵便局(9900)は削除されません。";
                    msg += "\n";
                    msg += "\n";
                    msg += "実行してよろしいですか？";
                    if (MessageBox.Show(msg, "銀行・支店情報の更新", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        ChkDelete.Checked = false;
                        ChkDelete2.Checked = false;
                        return;
                    }
                }

                // The mutex is tested again after each dialog, because the other tool may have
                // been started while the user was answering.
                if (mutex.WaitOne(0, false) == false) // 一応排他
                {
                    MessageBox.Show("ＥＢサポートツールを終了させてください。", "銀行・支店情報の更新", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                mutex.ReleaseMutex();

                MasterTBANKDelegate del = new MasterTBANKDelegate(this.ci);
                // Loads all of TBANK through the delegate. This read is outside the transaction
                // that EltaTixMain opens later.
                DataTable dt = del.GetTBANK();
                DataView dv = new DataView(dt);

                DateTime dtRead;
                CultureInfo cl = CultureInfo.CreateSpecificCulture( "ja-JP" );

                // 一番最初のレコードの日付を見る
                dv.RowFilter = dtFilter;
                // Sorting ascending by UPDATEYMD puts the oldest row in the range first. If even
                // that row is not older than the file, the whole range is already as new as the
                // file.
                dv.Sort = "UPDATEYMD";
                dt = dv.ToTable();
                if (dt.Rows.Count > 0)
                {
                    // When the range has no rows in the master, this check is skipped and the
                    // update goes ahead without asking.
                    dtRead = (DateTime)dt.Rows[0]["UPDATEYMD"];
                    // Forces the Gregorian calendar on the culture so that yyyy gives a four-digit
                    // Western year that can be compared with updYmd character by character.
                    cl.DateTimeFormat.Calendar = new GregorianCalendar();
                    string dtMst = dtRead.ToString("yyyyMMdd", cl);
                    // TBANKの最初のレコードの更新年月日がこれから更新する年月日以降なら更新するか確認する。
                    if (String.Compare(dtMst, updYmd) >= 0)
                    {
                        if (MessageBox.Show("銀行支店マスターの内容は既に最新です。更新処理を行いますか？", "銀行・支店情報の更新", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                        {
                            return;
                        }
                    }
                }

                if (mutex.WaitOne(0, false) == false) // 一応排他
                {
                    MessageBox.Show("ＥＢサポートツールを終了させてください。", "銀行・支店情報の更新", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                mutex.ReleaseMutex();

                // Both buttons are disabled during the update so the user cannot click them again
                // or close the form while the database is being changed.
                this.BtnUpd.Enabled = false;
                this.BtnCancel.Enabled = false;

                PrgBarInit(this, 0, false, "処理中・・・", "更新の準備を行っています。");

                // The filter is cleared here, so the bank part of the backup covers every TBANK
                // row, while the branch part below is limited to dtFilter.
                dv.RowFilter = "";
                dv.Sort = "BANKCODE";
                dt = dv.ToTable();

                MasterTBRANDelegate delB = new MasterTBRANDelegate(this.ci);
                DataTable dtB = delB.GetTBRAN();
                DataView dvB = new DataView(dtB);
                dvB.RowFilter = dtFilter;
                dvB.Sort = "BANKCODE, BRANCODE";
                dtB = dvB.ToTable();

                // This maximum covers the backup rows. EltaTixMain resets it for the update phase.
                int max = dt.Rows.Count + dtB.Rows.Count;
                this.prgDlg.PgrBar.Maximum = max;

                StringBuilder sb = new StringBuilder();

                // Holds the current field text while each fixed-width record is built.
                string tset = "";

                // Bank records use type "1", a zero-padded bank code, a blank branch field, padded
                // kana and name, a yyyyMMdd date, blank filler and CRLF. This is the layout whose
                // total width readLine checks.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // レコード区分
                    sb.Append("1");

                    // 金融機関コード
                    tset = dt.Rows[i]["BANKCODE"].ToString();
                    // Codes are padded on the left with '0' and text on the right with spaces, to
                    // byte widths from CodeConst.FLD, so every record has the same byte length.
                    tset = AppUtility.PadLbyte(tset, CodeConst.FLD.BCODE, '0');
                    sb.Append(tset);

                    // 空白
                    tset = AppUtility.PadLbyte(" ", CodeConst.FLD.SCODE, ' ');
                    sb.Append(tset);

                    // 金融機関カナ名
                    tset = dt.Rows[i]["BANKKANA"].ToString();
                    tset = AppUtility.PadRbyte(tset, CodeConst.FLD.KANA, ' ');
                    sb.Append(tset);

                    // 金融機関漢字名
                    tset = dt.Rows[i]["BANKKNJI"].ToString();
                    tset = AppUtility.PadRbyte(tset, CodeConst.FLD.NAME, ' ');
                    sb.Append(tset);

                    // 更新年月日
                    dtRead = (DateTime)dt.Rows[i]["UPDATEYMD"];
                    tset = dtRead.ToString("yyyyMMdd", cl);
                    sb.Append(tset);

                    // 空白
                    tset = AppUtility.PadLbyte(" ", CodeConst.FLD.DUMMY, ' ');
                    sb.Append(tset);

                    // ＣＲＬＦ
                    tset = "\r\n";
                    sb.Append(tset);
                }

                // Branch records follow the same layout with type "2" and a zero-padded branch
                // code where bank records have blanks.
                for (int i = 0; i < dtB.Rows.Count; i++)
                {
                    // レコード区分
                    sb.Append("2");

                    // 金融機関コード
                    tset = dtB.Rows[i]["BANKCODE"].ToString();
                    tset = AppUtility.PadLbyte(tset, CodeConst.FLD.BCODE, '0');
                    sb.Append(tset);

                    // 店舗コード
                    tset = dtB.Rows[i]["BRANCODE"].ToString();
                    tset = AppUtility.PadLbyte(tset, CodeConst.FLD.SCODE, '0');
                    sb.Append(tset);

                    // 店舗カナ名
                    tset = dtB.Rows[i]["BRANKANA"].ToString();
                    tset = AppUtility.PadRbyte(tset, CodeConst.FLD.KANA, ' ');
                    sb.Append(tset);

                    // 店舗漢字名
                    tset = dtB.Rows[i]["BRANKNJI"].ToString();
                    tset = AppUtility.PadRbyte(tset, CodeConst.FLD.NAME, ' ');
                    sb.Append(tset);

                    // 更新年月日
                    dtRead = (DateTime)dtB.Rows[i]["UPDATEYMD"];
                    tset = dtRead.ToString("yyyyMMdd", cl);
                    sb.Append(tset);

                    // 空白
                    tset = AppUtility.PadLbyte(" ", CodeConst.FLD.DUMMY, ' ');
                    sb.Append(tset);

                    // ＣＲＬＦ
                    tset = "\r\n";
                    sb.Append(tset);
                }

                // バックアップファイルを作成する
                string backup = EltaTixUtility.GetEBSupportToolDbPath();
                int pos = backup.LastIndexOf('\\');
                if (pos >= 0)
                {
                    backup = backup.Substring(0, pos + 1);
                }
                else
                    backup = "";
                // Each update run writes the backup under this fixed name.
                backup += "GSCN0.BAK";

                // If the backup cannot be written, fAbend stays true and EltaTixMain is never
                // called, so the database is left untouched.
                bool fAbend = false;
                try
                {
                    // WriteAllText replaces any existing file of that name, and Shift_JIS matches
                    // the encoding readLine uses for the input files.
                    File.WriteAllText(backup, sb.ToString(), Encoding.GetEncoding("Shift_JIS"));
                }
                catch (Exception)
                {
                    fAbend = true;
                    MessageBox.Show("バックアップファイル(GSCN0.BAK)が作成できません。", "銀行・支店情報の更新", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                
                // 本体処理へ
                if (fAbend == false)
                {
                    // EltaTixMain reports its own errors and returns false, which here only turns
                    // into the failure message.
                    if (EltaTixMain() == false) // 本体
                    {
                        fAbend = true;
                    }
                }

                // The progress dialog is closed before the result box is shown, whether the update
                // worked or failed.
                PrgBarClose(this);

                if (fAbend == false)
                {
                    msg = "更新が完了しました。";
                }
                else
                {
                    msg = "更新処理は失敗しました。";
                }

                MessageBox.Show(msg, "銀行・支店情報の更新", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The form closes after the result message in both the success and the failure
                // case.
                Close();

            }
            catch (Exception err)
            {
                // On an unexpected error only Cancel is re-enabled, so the user can leave but
                // cannot run the update again from this form.
                PrgBarClose(this);
                this.BtnCancel.Enabled = true;
                this.ErrTrapTran(this.Name + ".BtnUpd_Click", err);
            }
            finally
            {
                // Every successful WaitOne above is followed by ReleaseMutex, so closing the
                // handle here does not abandon an owned mutex.
                if (mutex != null)
                    mutex.Close();
            }
        }

        /// <summary>
        /// キャンセルボタン処理
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // BtnCancel also has DialogResult.Cancel set and is the form's CancelButton, so
                // Esc reaches the same close.
                Close();
            }
            catch ( Exception err )
            {
                this.ErrTrapTran(this.Name + ".BtnCancel_Click", err );
            }
        }

        /// <summary>
        /// 取引日付の取得
        /// </summary>
        private string GetTrnDate(string filePath)
        {
            string dt = "";

            return dt;
        }

        /// <summary>
        /// SQL文字列リテラル用のエスケープ
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles every single quote so that a name containing an apostrophe stays inside its
            // SQL string literal. A null value would throw here.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 本体処理
        /// </summary>
        private bool EltaTixMain()
        {
            // Kept outside the try so that the catch block can roll back and close the
            // transaction.
            Core.Common.TransactionProxy proxy = null;
            try
            {
                proxy = (new MasterCommonDelegate(this.ci)).GetTransactionProxy();

                // The deletes, the master reads and every UPDATE or INSERT below run in this one
                // transaction, so a failure leaves the tables as they were.
                proxy.BeginTrans();

                // 範囲内のレコードを削除する
                if (ChkDelete.Checked == true)
                {
                    string strWhere;
                    // ChkDelete2 can only be checked when dtFilterExcluding9900 is set, so the
                    // excluding filter is never empty when it is chosen here.
                    if (ChkDelete2.Checked == false)
                    {
                        strWhere = dtFilter;
                    }
                    else
                    {
                        strWhere = dtFilterExcluding9900;
                    }
                    // Both tables are cleared with the same range. The master reads below happen
                    // after these deletes, so the deleted rows are not found and their records
                    // become INSERTs.
                    proxy.GetServiceFactory().CreateSqlService().EditSql("DELETE FROM TBANK WHERE " + strWhere);
                    proxy.GetServiceFactory().CreateSqlService().EditSql("DELETE FROM TBRAN WHERE " + strWhere);
                }

                this.prgDlg.LvlMsg.Text = "更新処理を行っています。";
                // From here the progress bar counts transaction records instead of backup rows.
                this.prgDlg.PgrBar.Maximum = dtTrn.Rows.Count;
                this.prgDlg.PgrBar.Visible = true;
                this.prgDlg.LvlVal.Visible = true;

                // 比較用に一度にマスターのデータを取得する
                int bLastCnt = 0;
                int sLastCnt = 0;

                // The masters are read through the transaction's own service factory, so the rows
                // removed by the deletes above are already gone.
                DataTable dtMB = proxy.GetServiceFactory().CreateMasterTBANKService().GetTBANK();
                DataView dvMB = new DataView(dtMB);
                dvMB.Sort = "BANKCODE";
                dtMB = dvMB.ToTable();

                DataTable dtMS = proxy.GetServiceFactory().CreateMasterTBRANService().GetTBRAN();
                DataView dvMS = new DataView(dtMS);
                dvMS.Sort = "BANKCODE, BRANCODE";
                dtMS = dvMS.ToTable();

                for (int i = 0; i < dtTrn.Rows.Count; i++)
                {
                    this.PrgBarSetVal(i + 1);
                    // If SetSlash returns an empty string, the fixed fallback date below is stored
                    // instead.
                    string setDt = EltaTixUtility.SetSlash(dtTrn.Rows[i]["Date"].ToString());
                    if (setDt == "")
                        setDt = "1900/01/01";

                    // Records whose type is neither "1" nor "2" are skipped, but the progress bar
                    // still advances for them.
                    if (dtTrn.Rows[i]["Type"].ToString() == "1")
                    {
                        // 銀行
                        string srcBCode = dtTrn.Rows[i]["BCode"].ToString();
                        string chkBCode = "";
                        // This is a merge step. The cursor moves forward to the first master code
                        // that is at least the source code. For masters 0001, 0005, 0009, source
                        // 0005 stops at 0005 (UPDATE), then source 0007 moves on to 0009 (INSERT).
                        // This only matches correctly if the file's bank records are in ascending
                        // code order.
                        for (; bLastCnt < dtMB.Rows.Count; bLastCnt++)
                        {
                            chkBCode = dtMB.Rows[bLastCnt]["BANKCODE"].ToString();
                            if (String.Compare(chkBCode, srcBCode) >= 0)
                                break;
                        }

                        string sql;
                        // If the cursor runs past the end, chkBCode still holds the last, smaller
                        // master code, and with an empty master it stays "", so both cases lead to
                        // INSERT.
                        if (chkBCode == srcBCode)
                        {
                            // UpDate
                            sql = "UPDATE TBANK SET";
                            sql += " BANKKANA = '" + EscapeSql(dtTrn.Rows[i]["Kana"].ToString()) + "'";
                            sql += " ,BANKKNJI = '" + EscapeSql(dtTrn.Rows[i]["Name"].ToString()) + "'";
                            // UPDATEKBN is set to 1 for rows that are updated and 0 for rows that
                            // are inserted.
                            sql += " ,UPDATEKBN = 1";
                            sql += " ,UPDATEYMD = '" + EscapeSql(setDt) + "'";
                            sql += " WHERE";
                            sql += " BANKCODE = '" + EscapeSql(dtTrn.Rows[i]["BCode"].ToString()) + "'";
                        }
                        else
                        {
                            // Insert
                            sql = "INSERT INTO TBANK (";
                            sql += " BANKCODE";
                            sql += " , BANKKANA";
                            sql += " , BANKKNJI";
                            sql += " , UPDATEKBN";
                            sql += " , UPDATEYMD";
                            sql += " ) VALUES (";
                            sql += " '" + EscapeSql(dtTrn.Rows[i]["BCode"].ToString()) + "'";
                            sql += " ,'" + EscapeSql(dtTrn.Rows[i]["Kana"].ToString()) + "'";
                            sql += " ,'" + EscapeSql(dtTrn.Rows[i]["Name"].ToString()) + "'";
                            sql += " ,0";
                            sql += " ,'" + EscapeSql(setDt) + "'";
                            sql += " )";
                        }
                        proxy.GetServiceFactory().CreateSqlService().EditSql(sql);
                    }
                    else if (dtTrn.Rows[i]["Type"].ToString() == "2")
                    {
                        // 支店
                        string srcBCode = dtTrn.Rows[i]["BCode"].ToString() + dtTrn.Rows[i]["SCode"].ToString();
                        string chkBCode = "";
                        // This cursor works like the bank cursor, but it moves separately over the
                        // branch table.
                        for (; sLastCnt < dtMS.Rows.Count; sLastCnt++)
                        {
                            chkBCode = dtMS.Rows[sLastCnt]["BANKCODE"].ToString() + dtMS.Rows[sLastCnt]["BRANCODE"].ToString();
                            if (String.Compare(chkBCode, srcBCode) >= 0)
                                break;
                        }

                        string sql;
                        if (chkBCode == srcBCode)
                        {
                            // UpDate
                            sql = "UPDATE TBRAN SET";
                            sql += " BRANKANA = '" + EscapeSql(dtTrn.Rows[i]["Kana"].ToString()) + "'";
                            sql += " ,BRANKNJI = '" + EscapeSql(dtTrn.Rows[i]["Name"].ToString()) + "'";
                            sql += " ,UPDATEKBN = 1";
                            sql += " ,UPDATEYMD = '" + EscapeSql(setDt) + "'";
                            sql += " WHERE";
                            sql += " BANKCODE = '" + EscapeSql(dtTrn.Rows[i]["BCode"].ToString()) + "'";
                            sql += " AND BRANCODE = '" + EscapeSql(dtTrn.Rows[i]["SCode"].ToString()) + "'";
                        }
                        else
                        {
                            sql = "INSERT INTO TBRAN (";
                            sql += " BANKCODE";
                            sql += " , BRANCODE";
                            sql += " , BRANKANA";
                            sql += " , BRANKNJI";
                            sql += " , UPDATEKBN";
                            sql += " , UPDATEYMD";
                            sql += " ) VALUES (";
                            sql += " '" + EscapeSql(dtTrn.Rows[i]["BCode"].ToString()) + "'";
                            sql += " ,'" + EscapeSql(dtTrn.Rows[i]["SCode"].ToString()) + "'";
                            sql += " ,'" + EscapeSql(dtTrn.Rows[i]["Kana"].ToString()) + "'";
                            sql += " ,'" + EscapeSql(dtTrn.Rows[i]["Name"].ToString()) + "'";
                            sql += " ,0";
                            sql += " ,'" + EscapeSql(setDt) + "'";
                            sql += " )";
                        }
                        proxy.GetServiceFactory().CreateSqlService().EditSql(sql);
                    }
                }

                // Commit is inside the try, so a failure while committing also goes to the
                // rollback below.
                proxy.Commit();
                proxy.Close();
            }
            catch (Exception err)
            {
                // Closes the progress dialog before the error is reported; the caller closes it
                // again afterwards.
                if (prgDlg != null)
                    PrgBarClose(this);
                // ロールバック
                if (proxy != null)
                {
                    // Undoes the deletes and any changes already sent, then releases the proxy.
                    proxy.Rollback();
                    proxy.Close();
                }
                this.ErrTrapTran(this.Name + ".SeikyuReadMain", err);
                // Returning false makes BtnUpd_Click show the failure message after the error
                // report.
                return false;
            }
            return true;
        }

        private void ChkDelete_CheckedChanged(object sender, EventArgs e)
        {
            // For ranges that do not contain 9900 this returns at once, so ChkDelete2 stays
            // disabled whatever ChkDelete is set to.
            if (dtFilterExcluding9900 == "")
                return;

            if (ChkDelete.Checked == true)
            {
                // ChkDelete2 is enabled only while ChkDelete is checked; it is not cleared when
                // ChkDelete is unchecked, but EltaTixMain ignores it unless ChkDelete is checked.
                ChkDelete2.Enabled = true;
            }
            else
            {
                ChkDelete2.Enabled = false;
            }
        }

        /// <summary>
        ///  ファイル読み込み処理
        /// </summary>
        private bool readLine(string filePath)
        {
            string strWork = "";

            // 1行のバイト数
            int cntCheck = 0;
            // The expected record width is the sum of all field widths, including the filler that
            // is never stored.
            cntCheck += CodeConst.FLD.TYPE;   // レコード区分
            cntCheck += CodeConst.FLD.BCODE;  // 金融機関コード
            cntCheck += CodeConst.FLD.SCODE;  // 店舗コード
            cntCheck += CodeConst.FLD.KANA;   // 金融機関カナ名
            cntCheck += CodeConst.FLD.NAME;   // 金融機関漢字名
            cntCheck += CodeConst.FLD.DATE;   // 更新年月日
            cntCheck += CodeConst.FLD.DUMMY;  // 空白

            try
            {
                using (StreamReader sr = new StreamReader(filePath, Encoding.GetEncoding("Shift_JIS")))
                {
                    // The file is read to the end line by line; the first line whose byte count
                    // differs from cntCheck rejects the whole file.
                    while (sr.Peek() >= 0)
                    {
                        strWork = sr.ReadLine();
                        // The length is counted in bytes with AppUtility.CntByByte rather than
                        // characters, so double-byte name text is counted correctly against the
                        // fixed widths.
                        if (AppUtility.CntByByte(strWork) != cntCheck)
                        {
                            return false;
                        }

                        // データをいれる
                        DataRow dr = this.dtTrn.NewRow();

                        // i is a 1-based byte position, and each cut runs from i to i plus the
                        // field width minus one. It is moved past each field in the same order as
                        // the record layout.
                        int i = 1;
                        dr["Type"] = AppUtility.CutByteToByte(strWork, i, i + CodeConst.FLD.TYPE - 1);
                        i++;
                        dr["BCode"] = AppUtility.CutByteToByte(strWork, i, i + CodeConst.FLD.BCODE - 1);
                        i += CodeConst.FLD.BCODE;
                        dr["SCode"] = AppUtility.CutByteToByte(strWork, i, i + CodeConst.FLD.SCODE - 1);
                        i += CodeConst.FLD.SCODE;
                        dr["Kana"] = AppUtility.CutByteToByte(strWork, i, i + CodeConst.FLD.KANA - 1);
                        i += CodeConst.FLD.KANA;
                        dr["Name"] = AppUtility.CutByteToByte(strWork, i, i + CodeConst.FLD.NAME - 1);
                        i += CodeConst.FLD.NAME;
                        // The trailing filler after the date is counted in cntCheck but not kept
                        // in dtTrn.
                        dr["Date"] = AppUtility.CutByteToByte(strWork, i, i + CodeConst.FLD.DATE - 1);
                        i += CodeConst.FLD.DATE;

                        dtTrn.Rows.Add(dr);
                    }
                }
                // A file with no lines also counts as a failed read, so EltaTixFrm_Load can always
                // read dtTrn.Rows[0] after a successful return.
                if (dtTrn.Rows.Count == 0)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                // Any read or decode error is reported to the caller only as false, and the caller
                // then disables the update.
                return false;
            }
            return true;
        }
    }
}
