/*
 * Static helpers for checking and formatting strings, looking up values in a DataTable or
 * DataView, parsing with fallback values, reading registry paths and loading a fixed-length record
 * file into a one-column DataTable. The class keeps no state. The three FileRead overloads all end
 * in the five-argument one. That overload first checks the file's byte layout and returns null for
 * any layout it rejects, then splits the Shift_JIS text into rows. CheckHizuke builds on ToLong
 * and SetSlash. SetSlash and FileRead rely on AppUtility.CntByByte, and FileRead also uses
 * AppUtility.CutByteToByte.
 */
using System;
using System.Data;
using System.Globalization;
using System.Data.Odbc;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using Core.Dao;
using Core.Dto;


namespace Core.Common
{
    /// <summary>
    /// GSCアップロード汎用ユーティリティ
    /// </summary>
    public class EltaTixUtility
    {
        /// <summary>
        /// 引数の値が数値であるかチェック
        /// <para>引数：検査対象文字列</para>
        /// <para>戻値：数値であるか</para>
        /// </summary>
        /// <param name="stTarget"></param>
        /// <returns></returns>
        public static bool IsNumeric(string stTarget)
        {
            // long.TryParse with its default integer style accepts surrounding whitespace and a
            // leading sign, but not a decimal point or a group separator. So "-42" is true, while
            // "4.2" and "1,000" are false. Null, empty text and values beyond the long range are
            // also false.
            long iCodeBack;
            return (long.TryParse(stTarget, out iCodeBack));
        }

        /// <summary>
        /// 引数の値が数値である場合、3KETA区切りの値を返却
        /// <para>引数：変換(検査)対象文字列</para>
        /// <para>戻値：変換前が数値の場合は変換値、非数値場合は空文字("")</para>
        /// </summary>
        /// <param name="stTarget"></param>
        /// <returns></returns>
        public static string SetComma(string stTarget)
        {
            double dCodeBack;
            // double.TryParse follows the current culture, so a decimal part and group separators
            // are accepted on input.
            if (!double.TryParse(stTarget, out dCodeBack))
            {
                return "";
            }
            else
            {
                // Only 0 through 999999999999 (twelve digits) is formatted. Negatives and larger
                // numbers return the same empty string as unparsable text.
                if (dCodeBack < 0 || dCodeBack > 999999999999)
                {
                    return "";
                }
                // "#,##0" rounds to a whole number and groups the digits, e.g. "1234567.6" becomes
                // "1,234,568".
                return dCodeBack.ToString("#,##0");
            }
        }
        
        /// <summary>
        /// 引数の値が数値である場合、3KETA区切りの値を返却
        /// <para>引数：変換(検査)対象文字列</para>
        /// <para>戻値：変換前が数値の場合は変換値、非数値場合は空文字("")</para>
        /// </summary>
        /// <param name="stTarget"></param>
        /// <returns></returns>
        public static string SetCommaNoLimit(string stTarget)
        {
            double dCodeBack;
            if (!double.TryParse(stTarget, out dCodeBack))
            {
                return "";
            }
            else
            {
                // Works like SetComma but without the range limit, so negatives keep their sign,
                // e.g. "-1234" becomes "-1,234".
                return dCodeBack.ToString("#,##0");
            }
        }


        /// <summary>
        /// 引数の値が日付である場合、スラッシュ区切りの値を返却
        /// <para>引数：変換(検査)対象文字列</para>
        /// <para>戻値：変換前が日付の場合は変換値、それ以外の場合は空文字("")</para>
        /// </summary>
        /// <param name="stTarget"></param>
        /// <returns></returns>
        public static string SetSlash(string stTarget)
        {
            DateTime dtCodeBack;
            // When AppUtility.CntByByte reports 8 and there is no slash, the value is taken as
            // YYYYMMDD. Inserting at 6 before inserting at 4 keeps the second position valid:
            // YYYYMMDD becomes YYYYMM/DD, then YYYY/MM/DD.
            if (AppUtility.CntByByte(stTarget) == 8 && stTarget.IndexOf("/") == -1)
            {
                stTarget = stTarget.Insert(6, "/").Insert(4, "/");
            }
            CultureInfo culInfo =
                CultureInfo.CreateSpecificCulture("ja-JP");
            // The calendar is fixed to Gregorian, so parsing and the yyyy/MM/dd output use western
            // years whatever calendar the culture would otherwise carry.
            culInfo.DateTimeFormat.Calendar = new GregorianCalendar();
            DateTimeStyles style = DateTimeStyles.None;
            // Text that does not parse as a date, such as one with month 13, gives an empty
            // string.
            if (!DateTime.TryParse(stTarget, culInfo, style, out dtCodeBack))
            {
                return "";
            }
            return dtCodeBack.ToString("yyyy/MM/dd",culInfo);
        }


        /// <summary>
        /// データテーブルから指定の行の値を取得します
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="filter"></param>
        /// <param name="ColIdx"></param>
        /// <returns></returns>
        public static string DataTableSel(System.Data.DataTable dt, string filter, int ColIdx)
        {
            // filter uses DataTable expression syntax. With several matches only the first row in
            // Select's order is read, and ColIdx is a zero-based column position.
            System.Data.DataRow[] dr = dt.Select(filter);

            if (dr.Length == 0)
            {
                return "";
            }

            // A DBNull cell comes back as an empty string, the same result as no match.
            return dr[0].ItemArray[ColIdx].ToString();

        }

        /// <summary>
        /// ビューから値を取得します
        /// </summary>
        /// <param name="dv"></param>
        /// <param name="filter"></param>
        /// <param name="field"></param>
        /// <returns></returns>
        public static string DataViewSel(System.Data.DataView dv, string filter, string field)
        {
            // Setting RowFilter changes the caller's view, and the filter is still set when this
            // method returns. ToTable copies only the rows that pass the filter.
            dv.RowFilter = filter;
            System.Data.DataTable dt = dv.ToTable();

            if (dt.Rows.Count == 0)
            {
                return "";
            }

            // Only the first filtered row is read, by column name. No match gives an empty string.
            return dt.Rows[0][field].ToString();
        }

        /// <summary>
        /// 値をLong型に変換します
        /// </summary>
        /// <param name="Val"></param>
        /// <returns></returns>
        public static long ToLong(string Val)
        {
            double conVal = 0;

            // Parsing as double first lets decimal text through, and the cast then truncates
            // toward zero, e.g. "12.9" gives 12 and "-12.9" gives -12. Unparsable text gives 0,
            // which cannot be told apart from a real 0.
            if (!double.TryParse(Val, out  conVal))
            {
                return 0;
            }

            return (long)conVal;

        }

        /// <summary>
        /// 値をDateTime型に変換します
        /// </summary>
        /// <param name="Val"></param>
        /// <returns></returns>
        public static DateTime ToDateTime(string Val)
        {
            DateTime conVal;

            // Parsing uses the current culture. On failure the method returns DateTime.MinValue,
            // which callers compare against to spot a non-date.
            if (!DateTime.TryParse(Val, out conVal))
            {
                return DateTime.MinValue;
            }

            return conVal;

        }

        /// <summary>
        /// ファイルを開いて返します。
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="reclen"></param>
        /// <returns></returns>
        public static DataTable FileRead(string filepath, int reclen)
        {
            string crlf;
            // Discards the detected terminator. The row table and the null-on-reject behaviour are
            // those of the full overload.
            return FileRead(filepath, reclen, out crlf);
        }

        /// <summary>
        /// ファイルを開いて返します。
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="reclen"></param>
        /// <param name="crlf"></param>
        /// <returns></returns>
        public static DataTable FileRead(string filepath, int reclen, out string crlf)
        {
            bool addeof;
            bool lstkai;
            // Discards the trailing-EOF flag and the missing-last-terminator flag.
            return FileRead(filepath, reclen, out crlf, out addeof, out lstkai);
        }

        /// <summary>
        /// ファイルを開いて返します。
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="reclen"></param>
        /// <param name="crlf"></param>
        /// <param name="addeof"></param>
        /// <param name="lstkai"></param>
        /// <returns></returns>
        public static DataTable FileRead(string filepath, int reclen, out string crlf, out bool addeof, out bool lstkai)
        {
            // The outs start at their no-terminator, no-EOF values so they are defined even on an
            // early null return. crlf ends as "", "\n" or "\r\n". addeof is set when the last byte
            // is 0x1a. lstkai is set when the final record has no terminator.
            crlf = "";
            addeof = false;
            lstkai = false;

            //一つ前に読み取ったbyte値の確保（EOFを判定するため・必要な場合のみ）
            int priVal = 0;

            //ファイルを開く
            FileStream InFile =
                new FileStream(filepath, System.IO.FileMode.Open,
                    System.IO.FileAccess.Read);

            //ファイル終わりまで 改行を確認
            int Val;
            int fetch = 0;
            // First pass over the raw bytes. A CR or LF inside the first reclen bytes means the
            // first record is short, so the file is rejected. Only the byte at offset reclen and
            // the one after it set the terminator, so the first record decides it for the whole
            // file; later records are checked in the second pass. priVal ends as the file's last
            // byte.
            while ((Val = InFile.ReadByte()) != -1)
            {
                //改行を確認
                if (fetch < reclen)
                {
                    if (Val == -1 || Val == 13 || Val == 10)
                    {
                        InFile.Close();
                        return null;
                    }
                }
                else
                {
                    if (fetch == reclen)
                    {
                        if (Val == 13)
                        {
                            crlf = "\r";
                        }
                        else if (Val == 10)
                        {
                            crlf = "\n";
                        }
                    }
                    else
                    {
                        if (fetch == reclen + 1)
                        {
                            if (crlf == "\r" && Val == 10)
                            {
                                // CR followed by LF becomes "\r\n". A CR followed by anything else
                                // stays "\r" and is cleared below.
                                crlf = crlf + "\n";
                            }
                        }
                    }
                }

                fetch++;
                priVal = Val;
            }

            //ファイルを閉じる
            InFile.Close();

            //改行を確認
            if (crlf != "\r\n" && crlf != "\n")
            {
                // A lone CR is not accepted as a terminator, so the file is then handled as
                // records of exactly reclen with no terminators.
                crlf = "";
            }

            //１件の最大のバイト数をかくにん
            int maxlen = 0;
            // Length of one full record with its terminator, e.g. reclen 120 with "\r\n" gives
            // 122.
            maxlen = reclen + crlf.Length;

            //改行の数を確認
            FileInfo fi = new FileInfo(filepath);
            // Total file length, used to count records without reading them.
            int cntmax = int.Parse(fi.Length.ToString());

            //EOFがあった場合
            if (priVal == 0x1a)
            {
                // A trailing 0x1a is left out of the size so it is not counted as part of a
                // record.
                cntmax = cntmax -1;
                addeof = true;
            }

            //最後のデータの改行がある場合は必ず１件あまり出る
            int cnt = cntmax / maxlen;

            int modOrg;
            // The size must split into whole records, or leave exactly reclen for a last record
            // without a terminator; any other remainder rejects the file. E.g. with reclen 120 and
            // "\r\n", 366 bytes gives 3 records. 364 bytes gives 2 plus a remainder of 120, so 3
            // records with lstkai set. 365 bytes is rejected.
            if ((modOrg = cntmax % maxlen) != 0)
            {
                if (modOrg != reclen)
                {
                    //エラー
                    return null;
                }
                cnt++;
                lstkai = true;
            }

            // Reached only when the counted size is 0, e.g. an empty file or one that holds just
            // the 0x1a byte.
            if (cnt < 1)
            {
                return null;
            }

            // Second pass: the whole file is read as Shift_JIS text and cut using the sizes found
            // above.
            StreamReader InFile2 = new StreamReader(filepath, System.Text.Encoding.GetEncoding("Shift_JIS"));
            string res = InFile2.ReadToEnd();
            InFile2.Close();

            DataTable rec = new DataTable();

            rec.Columns.Add("VALUE");

            // Rows are cut in blocks of bunkatu records. bunkatu is the square root of the count,
            // but at least 10, and outerloop rounds the number of blocks up. 3 records give
            // bunkatu 10 and one block; 400 give 20 and 20 blocks; 1000 give 31 and 33 blocks.
            int bunkatu = (int)System.Math.Floor(System.Math.Sqrt(cnt));

            if(bunkatu < 10){
                bunkatu = 10;
            }

            int outerloop = cnt / bunkatu;

            if(cnt % bunkatu != 0){
                outerloop ++;
            }

            for (int iy = 0; iy < outerloop; iy++)
            {
                // Block iy runs from maxlen*iy*bunkatu+1 to maxlen*(iy*bunkatu+bunkatu), so
                // consecutive blocks meet without overlap. With maxlen 122 and bunkatu 10, block 1
                // runs from 1221 to 2440.
                string outeractval = AppUtility.CutByteToByte(res, maxlen * iy * bunkatu + 1, (maxlen * (iy * bunkatu + bunkatu)));

                // Counts the records in the block, rounded up so that a last record without a
                // terminator, or a leftover 0x1a, still gets its own slice.
                int filerecmax = AppUtility.CntByByte(outeractval) / maxlen;
                if (AppUtility.CntByByte(outeractval) % maxlen != 0)
                {
                    //切り捨てでは１件足らないのでここで一つ増やす
                    filerecmax++;
                }

                for (int ix = 0; ix < filerecmax; ix++)
                {
                    //一行分
                    string actval = "";
                    // Cuts record ix inside the block in the same way, e.g. with maxlen 122,
                    // record 2 runs from 245 to 366.
                    actval = AppUtility.CutByteToByte(outeractval, maxlen * ix + 1, (maxlen * (ix + 1)));
                    // The EOF byte is dropped from the text. After this, a slice that held only
                    // 0x1a is blank.
                    actval = actval.Replace("\x1a", "");

                    //空の行であれば表示しない。
                    if (iy == outerloop - 1 && actval.Trim() == "")
                    {
                        // Blank slices are skipped only in the last block, which is where the
                        // leftover 0x1a slice lands. A blank record earlier in the file is kept.
                        continue;
                    }
                    //改行が変な箇所に入っていればはじく
                    if (crlf != "")
                    {
                        // When the remainder was reclen, the very last record has no terminator,
                        // so any terminator inside it rejects the file.
                        if (ix == filerecmax - 1 && modOrg == reclen && iy == outerloop - 1)
                        {
                            if (actval.IndexOf(crlf) != -1)
                            {
                                return null;
                            }
                        }
                        else
                        {
                            // Every other record must contain the terminator exactly at its end. A
                            // missing, early or extra terminator rejects the whole file with null.
                            if (actval.IndexOf(crlf) != actval.Length - crlf.Length)
                            {
                                return null;
                            }
                        }
                    }
                    else
                    {
                        // With no terminator detected, any LF inside a record rejects the file.
                        if (actval.IndexOf("\n") != -1)
                        {
                            return null;
                        }
                    }

                    DataRow newrow = rec.NewRow();
                    //表等用改行の追加（改行数分抜く）
                    if (crlf != "")
                    {
                        // The terminator is removed so VALUE holds only the record text.
                        actval = actval.Replace(crlf, "");
                    }
                    newrow["VALUE"] = actval;
                    rec.Rows.Add(newrow);
                }

            }

            // Rows are in file order, without the skipped blank slices.
            return rec;


        }


        /// <summary>
        /// 文字列が完全にアラビア数字のみかどうかをチェックします。
        /// </summary>
        /// <param name="stTarget"></param>
        /// <returns></returns>
        public static bool IsAllNumeric(string stTarget)
        {
            string single;
            // Each character must parse on its own as an int, so a sign, a space or a decimal
            // point fails. An empty string returns true because the loop never runs, and null
            // throws on Length.
            for (int i = 0; i < stTarget.Length; i++)
            {
                single = stTarget.Substring(i, 1);
                int outval;
                if (!int.TryParse(single, out outval))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// EBSupportToolのデータパスをチェックして返します
        /// </summary>
        /// <returns></returns>
        public static string GetEBSupportToolDbPath()
        {
            string ret = "";

            //BFC-PBに記録されているデータパス
            RegistryKey regSet = Registry.CurrentUser.OpenSubKey(@"Software\りそなEB\SetUp");

            // As for the ini path, a missing key leaves the result an empty string.
            if (regSet != null)
            {
                // A key that exists without a DBPath value gives null rather than the empty
                // string, and a value that is not a string makes the cast throw.
                ret = (string)regSet.GetValue("DBPath");

                regSet.Close();
            }

            return ret;
        }
        /// <summary>
        /// パッケージインストーラのiniファイルパスを返します
        /// </summary>
        /// <returns></returns>
        public static string GetEBSupportToolIniPath()
        {
            string ret = "";

            //BFC-PBに記録されているiniファイルパス
            RegistryKey regSet = Registry.CurrentUser.OpenSubKey(@"Software\りそなEB\SetUp");

            if (regSet != null)
            {
                // Reads the same registry key as GetEBSupportToolDbPath, but the INIPath value. A
                // missing key gives "", and a missing value gives null.
                ret = (string)regSet.GetValue("INIPath");

                regSet.Close();
            }
            

            return ret;
        }


        /// <summary>
        /// YYYYMMDD YYMMDD YYMM を YYYY/MM/DD へ変換  指定形式「0229」の場合はスラッシュを入れて返します。
        /// </summary>
        /// <param name="val"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public static string CheckHizuke(string val, int len)
        {
            // val must have exactly len characters. len picks the form: 8 for YYYYMMDD, 6 for
            // YYMMDD and 4 for YYMM.
            if (val.Length != len)
            {
                return "";
            }
            if (len == 6)
            {
                // A six-character value gets 20 as its century, so YYMMDD is handled as 20YYMMDD
                // and shortened again at the end.
                val = "20" + val;
            }
            else if (len == 4)
            {
                // YYMM returns early as YY/MM, each part rewritten as two digits. Only the month
                // is range checked. ToLong turns non-numeric parts into 0, so a non-numeric month
                // fails and a non-numeric year comes out as 00.
                long lYY = ToLong(val.Substring(0, 2));
                long lMM = ToLong(val.Substring(2, 2));
                if (lMM < 1 || lMM > 12)
                {
                    return "";
                }
                val = lYY.ToString("00") + "/" + lMM.ToString("00");
                return val;
            }

            //ここでは閏年への対応はできない。利用する場合は「0229」の場合スラッシュ入りに変換を追加
            if (val.Substring(4, 4) == "0229")
            {
                // An MMDD of 0229 gets slashes without any date parsing, so any year passes here.
                // Other values go through SetSlash, which returns "" for an impossible date.
                val = val.Substring(0, 4) + "/" + val.Substring(4, 2) + "/" + val.Substring(6, 2);
            }
            else
            {
                val = EltaTixUtility.SetSlash(val);
            }
            // SetSlash's empty result is passed on as the failure value.
            if (val == "")
            {
                return "";
            }

            if (len == 6)
            {
                // Drops the added 20, so a six-character input comes back as YY/MM/DD, e.g.
                // 20YY/MM/DD becomes YY/MM/DD.
                val = val.Substring(2, 8);
            }
            return val;
        }


        /// <summary>
        /// 引数の文字列に全銀の文字以外の文字が混じっているかどうかをチェックします。
        /// </summary>
        /// <param name="val ">ターゲットの文字列</param>
        /// <returns>true:全銀文字のみか、false：それ以外の文字が混じっている</returns>
        public static bool CheckZenginMoji(string val)
        {
            System.Text.Encoding sjisEnc = System.Text.Encoding.GetEncoding("Shift_JIS");

            //ターゲットの文字列をバイト型に変化
            byte[] targetval = sjisEnc.GetBytes(val);
            int maxval = targetval.Length;
            // The string is checked as its Shift_JIS bytes, not as characters. Each byte must fall
            // in one of the ranges listed below, so a character that encodes to two bytes passes
            // only if both bytes do. An empty string returns true.
            for (int ix = 0; ix < maxval; ix++)
            {
                byte confirmbyte = targetval[ix];
                //32
                //34
                //35
                //37～93
                //95
                //96
                //124
                //162
                //163
                //166
                //177～223

                if (confirmbyte != 32 &&
                    (confirmbyte < 34 || confirmbyte > 35) &&
                    (confirmbyte < 37 || confirmbyte > 93) &&
                    (confirmbyte < 95 || confirmbyte > 96) &&
                    confirmbyte != 124 &&
                    (confirmbyte < 162 || confirmbyte > 163) &&
                    confirmbyte != 166 &&
                    (confirmbyte < 177 || confirmbyte > 223))
                {
                    return false;
                }
            }
            return true;
        }

    }

}
