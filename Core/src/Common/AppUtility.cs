/*
 * Static helpers that export DataTables as delimited text, Shift_JIS byte arrays or SpreadsheetML
 * workbooks. Other helpers measure, cut and pad strings by their Shift_JIS byte length, check and
 * split dates held as yyyyMMdd integers or strings, round and truncate decimals, and serialize
 * objects to XML files. The byte helpers build on each other: CntByByte counts bytes,
 * CutByteToByte slices by 1-based byte positions, Mid slices by a 0-based start and a length, and
 * each of those two hands work to the other depending on its space-fill flag. PadRbyte, PadLbyte,
 * GetExSign and GetFile are built from these. GetExSign treats the first byte as a sign position,
 * matching the layout PadZF writes. The class has no fields, so each call works only on its
 * arguments and, for files, on XFile.
 */
using System;
using System.Data;
using System.Security;
using System.Text;
using System.Xml.Serialization;

namespace Core.Common
{
    /// <summary>
    /// 機能名称：システム共通関数クラス
    /// ファイル名：AppUtility.cs
    /// 概  要：各業務共通で必要で、個所が決まらない汎用関数のクラス
    /// </summary>
    public class AppUtility
    {
        /// <summary>
        /// ファイル作成処理
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="header">ヘッダー使用フラグ(BIT)</param>
        /// <param name="textType">区切り文字指定</param>
        public static void CreateFile(string filePath, DataTable dt, bool header, CsvTypeKbn textType)
        {
            // Writes the table to filePath one row at a time: i walks rows and j walks columns.
            // The first finished row goes through XFile.SaveFile and each later row through
            // XFile.WriteFile with its append argument set to true.
            int j;
            int i;                      // データ件数
            string spw = "";            // 区切り文字列
            StringBuilder rText = new StringBuilder();

            j = 0;

            // With header set, i = -1 adds one extra outer pass that emits quoted column captions
            // instead of data; with two data rows the loop then runs for i = -1, 0 and 1.
            if (header) i = -1;
            else i = 0;

            // Text, and any value outside the three named kinds, gives an empty separator, so
            // fields are then written side by side with nothing between them.
            if (textType == CsvTypeKbn.Text)
                spw = "";
            else if (textType == CsvTypeKbn.Comma)
                spw = ",";
            else if (textType == CsvTypeKbn.Tab)
                spw = "\t";
            else
                spw = "";

            // データテーブルの内容をテキストファイルに出力する
            int kaburi = 0;
            // kaburi counts rows already handed to XFile, and only its zero check matters, because
            // it picks SaveFile for the first row. With no data rows and header false the loop
            // body never runs and no XFile call is made at all.
            while (i < dt.Rows.Count)
            {
                while (j < dt.Columns.Count)
                {
                    if (i != -1)
                    {
                        // Data values are written with ToString as they are, so a DBNull cell
                        // becomes an empty field.
                        rText.Append(dt.Rows[i][j].ToString());
                    }
                    else
                    {
                        rText.Append("\"" + dt.Columns[j].Caption + "\"");
                    }

                    // The separator goes only between columns. On the last column the row text is
                    // flushed to the file and the builder is emptied with Length = 0, so the next
                    // row starts from nothing.
                    if (j != dt.Columns.Count - 1)
                        rText.Append(spw);
                    else
                    {
                        if (kaburi == 0)
                        {
                            XFile.SaveFile(filePath, rText.ToString());
                            rText.Length = 0;
                            kaburi++;
                        }
                        else
                        {
                            XFile.WriteFile(filePath, rText.ToString(), true);
                            rText.Length = 0;
                            kaburi++;
                        }
                    }
                    j++;
                }
                i++;
                // j is reset here rather than in a for header, because the inner while relies on
                // it starting at zero for every row.
                j = 0;
            }
        }

        /// <summary>
        /// バイナリデータの作成
        /// </summary>
        /// <param name="header">ヘッダー使用フラグ(BIT)</param>
        /// <param name="textType">区切り文字指定</param>
        public static byte[] CreateBinary(DataTable dt, bool header, CsvTypeKbn textType)
        {
            // Uses the same row layout as CreateFile, but keeps the whole text in memory, ends
            // each row with Environment.NewLine and returns it encoded as Shift_JIS bytes instead
            // of writing a file.
            byte[] buffer;
            int j;
            int i;                      // データ件数
            string spw = "";            // 区切り文字列
            StringBuilder rText = new StringBuilder();

            j = 0;

            // As in CreateFile, i starts at -1 for one header row of quoted captions; data cells
            // are appended with ToString and no quotes.
            if (header) i = -1;
            else i = 0;

            if (textType == CsvTypeKbn.Text)
                spw = "";
            else if (textType == CsvTypeKbn.Comma)
                spw = ",";
            else if (textType == CsvTypeKbn.Tab)
                spw = "\t";
            else
                spw = "";

            // データテーブルの内容をテキストファイルに出力する
            while (i < dt.Rows.Count)
            {
                while (j < dt.Columns.Count)
                {
                    if (i != -1)
                    {
                        rText.Append(dt.Rows[i][j].ToString());
                    }
                    else
                    {
                        rText.Append("\"" + dt.Columns[j].Caption + "\"");
                    }

                    // The separator goes between columns and a newline after the last one. With
                    // one column and Comma, rows holding 5 and 7 give the lines "5" and "7".
                    if (j != dt.Columns.Count - 1)
                        rText.Append(spw);
                    else
                        rText.Append(Environment.NewLine);
                    j++;
                }
                i++;
                j = 0;
            }
            // The encoder replaces characters Shift_JIS cannot represent instead of throwing. An
            // empty table with header false yields an empty array.
            buffer = Encoding.GetEncoding("shift-jis").GetBytes(rText.ToString().ToCharArray());

            return buffer;
        }

        /// <summary>
        /// エクセルファイル用のバイナリデータの作成
        /// ※複数シートに対応
        /// </summary>
        /// <param name="list">データテーブルのリスト</param>
        /// <param name="header">ヘッダー使用フラグ(BIT)</param>
        public static byte[] CreateExcelBinary(System.Collections.ArrayList list, bool header)
        {
            // Assembles one SpreadsheetML (XML Spreadsheet 2003) workbook. A fixed XML prolog and
            // Styles block come first, then one Worksheet per DataTable in list from GetExcelXml,
            // then the closing Workbook tag, and the text is returned as UTF-8 bytes.
            byte[] buffer;
            StringBuilder rText = new StringBuilder();

            try
            {
                string tmp;
                int i;
                DataTable dt;

                // GetExcelXml refers to these four style IDs. s01 is header captions with borders
                // and a fill, s02 is text cells with borders and text format, s03 is numeric cells
                // with borders and a thousands-separated integer format, and s04 is the table-name
                // cell in a coloured font. Renaming an ID here needs the same change there.
                tmp = "<?xml version=\"1.0\"?>"
                    + Environment.NewLine
                    + "<?mso-application progid=\"Excel.Sheet\"?>"
                    + Environment.NewLine
                    + "<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:x=\"urn:schemas-microsoft-com:office:excel\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:html=\"http://www.w3.org/TR/REC-html40\">"
                    + Environment.NewLine
                    + "<Styles>"
                    + Environment.NewLine
                    + "<Style ss:ID=\"Default\" ss:Name=\"Normal\">"
                    + Environment.NewLine
                    + "<Alignment ss:Vertical=\"Center\"/>"
                    + Environment.NewLine
                    + "<Borders/>"
                    + Environment.NewLine
                    + "<Font ss:FontName=\"ＭＳ Ｐゴシック\" x:CharSet=\"128\" x:Family=\"Modern\" ss:Size=\"9\"/>"
                    + Environment.NewLine
                    + "<Interior/>"
                    + Environment.NewLine
                    + "<NumberFormat/>"
                    + Environment.NewLine
                    + "<Protection/>"
                    + Environment.NewLine
                    + "</Style>"
                    + Environment.NewLine
                    + "<Style ss:ID=\"s01\">"
                    + Environment.NewLine
                    + "<Borders>"
                    + Environment.NewLine
                    + "<Border ss:Position=\"Bottom\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>"
                    + Environment.NewLine
                    + "<Border ss:Position=\"Left\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>"
                    + Environment.NewLine
                    + "<Border ss:Position=\"Right\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>"
                    + Environment.NewLine
                    + "<Border ss:Position=\"Top\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>"
                    + Environment.NewLine
                    + "</Borders>"
                    + Environment.NewLine
                    + "<Interior ss:Color=\"#CCFFCC\" ss:Pattern=\"Solid\"/>"
                    + Environment.NewLine
                    + "</Style>"
                    + Environment.NewLine
                    + "<Style ss:ID=\"s02\">"
                    + Environment.NewLine
                    + "<Borders>"
                    + Environment.NewLine
                    + "<Border ss:Position=\"Bottom\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>"
                    + Environment.NewLine
                    + "<Border ss:Position=\"Left\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>"
                    + Environment.NewLine
                    + "<Border ss:Position=\"Right\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>"
                    + Environment.NewLine
                    + "<Border ss:Position=\"Top\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>"
                    + Environment.NewLine
                    + "</Borders>"
                    + Environment.NewLine
                    + "<NumberFormat ss:Format=\"@\"/>"
                    + Environment.NewLine
                    + "</Style>"
                    + Environment.NewLine
                    + "<Style ss:ID=\"s03\">"
                    + Environment.NewLine
                    + "<Borders>"
                    + Environment.NewLine
                    + "<Border ss:Position=\"Bottom\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>"
                    + Environment.NewLine
                    + "<Border ss:Position=\"Left\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>"
                    + Environment.NewLine
                    + "<Border ss:Position=\"Right\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>"
                    + Environment.NewLine
                    + "<Border ss:Position=\"Top\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>"
                    + Environment.NewLine
                    + "</Borders>"
                    + Environment.NewLine
                    + "<NumberFormat ss:Format=\"#,##0\"/>"
                    + Environment.NewLine
                    + "</Style>"
                    + Environment.NewLine
                    + "<Style ss:ID=\"s04\">"
                    + Environment.NewLine
                    + "<NumberFormat ss:Format=\"@\"/>"
                    + Environment.NewLine
                    + "<Font ss:FontName=\"ＭＳ Ｐゴシック\" x:CharSet=\"128\" x:Family=\"Modern\" ss:Size=\"9\" ss:Color=\"#0000FF\"/>"
                    + Environment.NewLine
                    + "</Style>"
                    + Environment.NewLine
                    + "</Styles>";

                rText.Append(tmp);
                rText.Append(Environment.NewLine);

                // 複数のシートを作成する
                for (i = 0; i < list.Count; i++)
                {
                    // Each element must be a DataTable; any other type makes this cast throw
                    // InvalidCastException, which the catches below do not convert. Sheets are
                    // named by position from one, so a list of three tables gives sheets No1, No2
                    // and No3.
                    dt = (DataTable)list[i];
                    // エクセル形式のファイルを作成する
                    rText.Append(GetExcelXml(dt, header, "No" + (i + 1).ToString()));
                }

                rText.Append(Environment.NewLine);
                rText.Append("</Workbook>");
                rText.Append(Environment.NewLine);
            }
            catch (System.ArgumentOutOfRangeException)
            {
                // ArgumentOutOfRangeException and OutOfMemoryException while the builder grows are
                // both reported as one AppException asking the user to narrow the data. In the
                // message, the source text \\n yields the two characters backslash and n, not a
                // line break.
                throw new AppException("データ件数が多いため、出力できません。\\n条件を絞ってから、再度、出力をしてください。");
            }
            catch (System.OutOfMemoryException)
            {
                throw new AppException("データ件数が多いため、出力できません。\\n条件を絞ってから、再度、出力をしてください。");
            }

            // GetBytes adds no byte order mark, so the array begins directly with the XML
            // declaration. An empty list still yields a workbook that has styles but no worksheet.
            buffer = Encoding.GetEncoding("utf-8").GetBytes(rText.ToString().ToCharArray());

            return buffer;
        }

        /// <summary>
        /// データテーブルに格納されているデータからExcelXmlを作り出します
        /// </summary>
        /// <param name="dt">データを出力するデータテーブル</param>
        /// <param name="header">列名を出力するかフラグ指定</param>
        /// <returns>作成したExcelXmlデータ</returns>
        private static string GetExcelXml(DataTable dt, bool header, string sheetName)
        {
            // Produces one Worksheet element: a first row holding only the table name, then an
            // optional caption row, then one row per DataRow. The cell style and Data type are
            // chosen per column from DataType, and they match the style IDs declared by
            // CreateExcelBinary.
            int j;
            int i;                      // データ件数
            string spw = "";            // 区切り文字列
            StringBuilder rText = new StringBuilder();

            j = 0;

            // i = -1 again marks the caption row; with header false the loop starts directly at
            // the first data row.
            if (header) i = -1;
            else i = 0;
            try
            {
                // Excelファイル作成
                // ヘッダー作成
                rText.Append("<Worksheet ss:Name=\"" + sheetName + "\">");
                rText.Append(Environment.NewLine);
                rText.Append("<Table ss:DefaultColumnWidth=\"75.75\">");
                rText.Append(Environment.NewLine);
                rText.Append("<Row>");
                rText.Append(Environment.NewLine);
                // The table name, the captions and the string values pass through
                // SecurityElement.Escape, so characters such as < and & become XML entities and do
                // not break the markup.
                rText.Append("<Cell ss:StyleID=\"s04\"><Data ss:Type=\"String\">" + SecurityElement.Escape(dt.TableName) + "</Data></Cell>");
                rText.Append(Environment.NewLine);
                rText.Append("</Row>");
                rText.Append(Environment.NewLine);
                // 以下明細
                while (i < dt.Rows.Count)
                {
                    rText.Append("<Row>");
                    rText.Append(Environment.NewLine);
                    while (j < dt.Columns.Count)
                    {
                        if (i != -1)
                        {
                            // Columns typed byte, short, int, long, double, float or decimal
                            // become Number cells in style s03. Every other type, including
                            // DateTime and bool, becomes a String cell in style s02 built from
                            // ToString.
                            if (dt.Columns[j].DataType == typeof(byte) || dt.Columns[j].DataType == typeof(short) ||
                                dt.Columns[j].DataType == typeof(int) || dt.Columns[j].DataType == typeof(long) ||
                                dt.Columns[j].DataType == typeof(double) || dt.Columns[j].DataType == typeof(float) ||
                                dt.Columns[j].DataType == typeof(decimal))
                            {
                                rText.Append("<Cell ss:StyleID=\"s03\"><Data ss:Type=\"Number\">"
                                + dt.Rows[i][j].ToString() + "</Data></Cell>");
                                rText.Append(Environment.NewLine);
                            }
                            else
                            {
                                rText.Append("<Cell ss:StyleID=\"s02\"><Data ss:Type=\"String\">"
                                + SecurityElement.Escape(dt.Rows[i][j].ToString()) + "</Data></Cell>");
                                rText.Append(Environment.NewLine);
                            }
                        }
                        else
                        {
                            rText.Append("<Cell ss:StyleID=\"s01\"><Data ss:Type=\"String\">"
                                + SecurityElement.Escape(dt.Columns[j].Caption) + "</Data></Cell>");
                            rText.Append(Environment.NewLine);
                        }

                        // spw stays empty in this method, so the between-column branch appends
                        // nothing and only the last column closes the Row element.
                        if (j != dt.Columns.Count - 1)
                            rText.Append(spw);
                        else
                        {
                            rText.Append("</Row>");
                            rText.Append(Environment.NewLine);
                        }
                        j++;
                    }

                    i++;
                    j = 0;
                }

                rText.Append("</Table>");
                rText.Append(Environment.NewLine);
                // The Worksheet text ends without a newline, so several sheets are joined directly
                // one after another; CreateExcelBinary adds a newline only after the last one.
                rText.Append("</Worksheet>");
                // Excelファイル作成終了
            }
            catch (System.ArgumentOutOfRangeException)
            {
                // Turns the same two exceptions into the same AppException text as
                // CreateExcelBinary, so the user sees one message whichever level failed.
                throw new AppException("データ件数が多いため、出力できません。\\n条件を絞ってから、再度、出力をしてください。");
            }
            catch (System.OutOfMemoryException)
            {
                throw new AppException("データ件数が多いため、出力できません。\\n条件を絞ってから、再度、出力をしてください。");
            }

            return rText.ToString();
        }

        /// <summary>
        /// 文字列が日付として扱える文字列かどうか判断
        /// </summary>
        /// <param name="date">判定する日付</param>
        /// <returns></returns>
        public static bool CheckDate(string date)
        {
            // Accepts anything DateTime.Parse understands under the current culture, including
            // forms with times and various separators. Null or unparsable input is caught and
            // gives false.
            try
            {
                DateTime.Parse(date);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 文字列で渡された日付が文字列に変換できるかどうか調べます
        /// </summary>
        /// <param name="date">チェックする日付</param>
        /// <returns>日付形式かどうかを表す値</returns>
        public static bool CheckDateTime(string date)
        {
            // The string's length picks the expected shape: 4 characters as yyyy, 6 as yyyyMM, 8
            // as yyyyMMdd. Any other length returns false. The parsed value must also lie between
            // the two bound literals for that shape, inclusive. Text such as "202413" makes
            // ParseExact throw, and the catch turns that, and a null string, into false.
            try
            {
                switch (date.Length)
                {
                    case 4:
                        // yyyy parses to the first day of that year, so the comparison against the
                        // parsed bound years is a plain year comparison.
                        if (DateTime.ParseExact(date, "yyyy", null) < DateTime.ParseExact("1900", "yyyy", null) ||
                            DateTime.ParseExact(date, "yyyy", null) > DateTime.ParseExact("2500", "yyyy", null))
                            return false;
                        break;
                    case 6:
                        if (DateTime.ParseExact(date, "yyyyMM", null) < DateTime.ParseExact("190001", "yyyyMM", null) ||
                            DateTime.ParseExact(date, "yyyyMM", null) > DateTime.ParseExact("250012", "yyyyMM", null))
                            return false;
                        break;
                    case 8:
                        // For eight characters the calendar is checked as well: a day that does
                        // not exist in that month fails ParseExact and returns false through the
                        // catch.
                        if (DateTime.ParseExact(date, "yyyyMMdd", null) < DateTime.ParseExact("19000101", "yyyyMMdd", null) ||
                            DateTime.ParseExact(date, "yyyyMMdd", null) > DateTime.ParseExact("25001231", "yyyyMMdd", null))
                            return false;
                        break;
                    default:
                        return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// ローカルな文字と半角文字のみで構成されているかかをチェック
        /// </summary>
        /// <param name="checkStr">チェック文字</param>
        /// <returns></returns>
        public static bool StandardStringChk(string checkStr)
        {
            // Checks one UTF-16 character at a time and returns false at the first failure. An
            // empty string passes with true, and a null string throws on Length.
            for (int i = 0; i < checkStr.Length; i++)
            {
                string w_Char = checkStr.Substring(i, 1);

                // The round trip through Shift_JIS finds characters the encoding cannot hold: the
                // encoder substitutes a replacement, so the decoded text differs from the
                // original.
                System.Text.Encoding sjisEnc = System.Text.Encoding.GetEncoding("Shift_JIS");
                Byte[] bSJIS = sjisEnc.GetBytes(w_Char);
                string convChar = sjisEnc.GetString(bSJIS);

                if (w_Char != convChar)
                    return false;

                if (bSJIS.Length == 1)
                {
                    // A one-byte code passes only within 0x20–0x7E or 0xA1–0xDF; any other single
                    // byte is rejected.
                    if ((bSJIS[0] < 0x20) ||           // ASCII 0x00-0x7F（0x20未満は制御コード）
                       (bSJIS[0] > 0x7e && bSJIS[0] < 0xa1) ||
                       (bSJIS[0] > 0xdf))
                        return false;
                }
                else
                {
                    // For a two-byte code, the second byte must lie in 0x40–0xFC and must not be
                    // 0x7F. The first and second bytes are then compared with a fixed list of
                    // ranges, and any match rejects the character. A first byte below 0x81, or
                    // from 0xEB upward, is also rejected.
                    if ((bSJIS[1] < 0x40) || (bSJIS[1] == 0x7f) ||
                       (bSJIS[1] > 0xfc))
                        return false;

                    if ((bSJIS[0] < 0x81) ||
                       (bSJIS[0] == 0x81 && bSJIS[1] >= 0xad && bSJIS[1] <= 0xb7) ||
                       (bSJIS[0] == 0x81 && bSJIS[1] >= 0xc0 && bSJIS[1] <= 0xc7) ||
                       (bSJIS[0] == 0x81 && bSJIS[1] >= 0xcf && bSJIS[1] <= 0xd9) ||
                       (bSJIS[0] == 0x81 && bSJIS[1] >= 0xf8 && bSJIS[1] <= 0xfb) ||
                       (bSJIS[0] == 0x82 && bSJIS[1] >= 0x40 && bSJIS[1] <= 0x4e) ||
                       (bSJIS[0] == 0x82 && bSJIS[1] >= 0x59 && bSJIS[1] <= 0x5f) ||
                       (bSJIS[0] == 0x82 && bSJIS[1] >= 0x7a && bSJIS[1] <= 0x80) ||
                       (bSJIS[0] == 0x82 && bSJIS[1] >= 0x9b && bSJIS[1] <= 0x9e) ||
                       (bSJIS[0] == 0x82 && bSJIS[1] >= 0xf2 && bSJIS[1] <= 0xfc) ||
                       (bSJIS[0] == 0x83 && bSJIS[1] >= 0x97 && bSJIS[1] <= 0x9e) ||
                       (bSJIS[0] == 0x83 && bSJIS[1] >= 0xb7 && bSJIS[1] <= 0xbe) ||
                       (bSJIS[0] == 0x83 && bSJIS[1] >= 0xd7 && bSJIS[1] <= 0xfc) ||
                       (bSJIS[0] == 0x84 && bSJIS[1] >= 0x61 && bSJIS[1] <= 0x6f) ||
                       (bSJIS[0] == 0x84 && bSJIS[1] >= 0x92 && bSJIS[1] <= 0x9e) ||
                       (bSJIS[0] == 0x84 && bSJIS[1] >= 0xbf && bSJIS[1] <= 0xfc) ||
                       (bSJIS[0] >= 0x85 && bSJIS[0] <= 0x87) ||
                       (bSJIS[0] == 0x88 && bSJIS[1] < 0x9f) ||
                       (bSJIS[0] == 0x98 && bSJIS[1] >= 0x73 && bSJIS[1] <= 0x9e) ||
                       (bSJIS[0] >= 0xa0 && bSJIS[0] <= 0xdf) ||
                       (bSJIS[0] == 0xea && bSJIS[1] > 0xa4) ||
                       (bSJIS[0] >= 0xeb))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 文字列をバイト数で絞込み、絞込んだ文字列を返却
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string CutByByte(string str, int num)
        {
            // Drops characters from the end one at a time until the Shift_JIS byte count is at
            // most num, so a double-byte character is never split. Example: "aあb" is 4 bytes; with
            // num 2 it becomes "aあ" (3 bytes) and then "a" (1 byte). A num of 0 reduces the string
            // to empty.
            if (str == null)
                return null;

            if (str.Length == 0)
                return "";

            System.Text.Encoding sjisEnc = System.Text.Encoding.GetEncoding("Shift_JIS");

            int byteCnt = sjisEnc.GetByteCount(str);

            while (byteCnt > num)
            {
                str = str.Substring(0, str.Length - 1);
                byteCnt = sjisEnc.GetByteCount(str);
            }

            return str;
        }

        /// <summary>
        /// 文字列の先頭から指定バイト数を除いた文字列を返却
        /// </summary>
        /// <param name="str">絞込をかける文字列</param>
        /// <param name="num">除くバイト数</param>
        /// <returns></returns>
        public static string CutFromByte(string str, int num)
        {
            // Removes whole leading characters while fewer than num bytes have been removed. When
            // num lands inside a double-byte character, that whole character is removed, so one
            // byte more than requested is dropped. Example: "aあb" with num 2 removes 'a' (1 byte),
            // then 'あ' (3 bytes in total), and returns "b". A num of 0 or less returns the string
            // unchanged.
            if (str == null)
                return null;

            if (str.Length == 0)
                return "";

            System.Text.Encoding sjisEnc = System.Text.Encoding.GetEncoding("Shift_JIS");
            int byteCnt = 0;

            while (str != "" && num > byteCnt)
            {
                byteCnt += sjisEnc.GetByteCount(str.Substring(0, 1));
                str = str.Substring(1);
            }

            return str;
        }

        /// <summary>
        /// 文字列のバイト数を返却
        /// </summary>
        /// <param name="str">絞込をかける文字列</param>
        /// <returns></returns>
        public static int CntByByte(string str)
        {
            // Counts with the same Shift_JIS encoding the other byte helpers use, where one-byte
            // characters count 1 and two-byte characters count 2. A null string makes GetByteCount
            // throw ArgumentNullException.
            System.Text.Encoding sjisEnc = System.Text.Encoding.GetEncoding("Shift_JIS");
            return sjisEnc.GetByteCount(str);
        }

        /// <summary>
        /// 文字列のバイト（文字整合性なし）単位でStartByteからEndByteまで切り出し
        ///  …但し、UI_GetStrByByteToByte との違いは、文字を整合性が取れない場合でも、欠落分はフラグで指定により、
        ///               補完可能としたもの（バックアップファイル作成時に使用していました。）
        /// </summary>
        /// <param name="str">[I] 絞込を行う文字列</param>
        /// <param name="numS">[I] 切り出し開始位置(バイト数)</param>
        /// <param name="numE">[I] 切り出し終了位置(バイト数)</param>
        /// <param name="chgSpace">[I] TRUE:整合性がとれない時はスペースにて補完する</param>
        /// <returns></returns>
        public static string CutByteToByte(string str, int numS, int numE, bool chgSpace)
        {
            // numS and numE are 1-based, inclusive byte positions. With chgSpace set, the work
            // goes to Mid with a 0-based start and a length, so numS 3 and numE 5 become start 2
            // and length 3. Mid with chgSpace true does not call back here, so the two cannot
            // recurse endlessly.
            byte[] tmpBytes;
            byte[] outBytes;
            string result;
            int i;
            int j;

            if (chgSpace)
            {
                return Mid(str, (numS - 1), (numE - (numS - 1)), true);
            }

            if (str == null)
                return null;

            if (str.Length == 0)
                return "";

            //◆バイト数の整合性チェック

            //開始位置が1未満の場合は、エラー
            if (numS < 1)
            {
                throw new Exception("[CutByteToByte] 文字列取得に失敗しました。");
            }

            //終了位置が開始位置未満であれば、エラー
            if (numE < numS)
            {
                // numE < numS throws here for the caller's values. After numE is clamped to the
                // string's byte count below, the same condition returns an empty string instead.
                throw new Exception("[CutByteToByte] 文字列取得に失敗しました。");
            }

            //引数で指定された文字数より、文字列のバイト数が小さい場合
            if (CntByByte(str) < numE)
            {
                //終了位置を文字のバイト数に設定する
                numE = CntByByte(str);
                //終了位置を再度チェック
                if (numE < numS)
                {
                    // Reached when numS lies past the end of the text. Example: "abc" with numS 5
                    // and numE 9 clamps numE to 3, and 3 < 5 gives "".
                    return "";
                }
            }

            //◆バイト単位で切捨て、切り出し処理

            tmpBytes = new byte[numE - (numS - 1)];
            // The bytes from numS to numE are copied as they are, so the slice can begin or end in
            // the middle of a double-byte character. The Shift_JIS decoder then yields a
            // replacement character for that half. Example: "aあb" with numS 1 and numE 2 copies
            // 'a' and only the first byte of 'あ'.
            outBytes = System.Text.Encoding.GetEncoding("Shift_JIS").GetBytes(str);
            result = "";
            i = 0;

            for (j = numS; j <= numE; j++)
            {
                tmpBytes[i] = outBytes[(j - 1)];
                i++;
            }

            result = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(tmpBytes);

            return result;
        }

        /// <summary>
        /// 文字列のバイト（文字整合性なし）単位でStartByteからEndByteまで切り出し
        /// </summary>
        /// <param name="str">絞込を行う文字列</param>
        /// <param name="numS">切り出し開始位置(バイト数)</param>
        /// <param name="numE">切り出し終了位置(バイト数)</param>
        /// <returns></returns>
        public static string CutByteToByte(string str, int numS, int numE)
        {
            // The same 1-based inclusive slice without space filling, so split double-byte
            // characters decode as replacement characters.
            return CutByteToByte(str, numS, numE, false);
        }

        /// <summary>
        /// 文字列のバイト（文字整合性なし）単位でStartByteからNumByte分切り出し
        /// </summary>
        /// <param name="str">対象文字列</param>
        /// <param name="startByte">切り出し開始位置</param>
        /// <param name="lenByte">切り出し長(バイト数)</param>
        /// <returns></returns>
        public static string Mid(string str, int startByte, int lenByte)
        {
            // startByte here is 0-based, one less than CutByteToByte's numS.
            return Mid(str, startByte, lenByte, false);
        }

        /// <summary>
        /// 文字列のバイト（文字整合性なし）単位でStartByteからNumByte分切り出し
        /// </summary>
        /// <param name="str">対象文字列</param>
        /// <param name="startByte">[I]切り出し開始位置(バイト数)　※0始まり</param>
        /// <param name="lenByte">[I]切り出し長さ(バイト数)</param>
        /// <param name="chgSpace">[I] TRUE:整合性がとれない時はスペースにて補完する</param>
        /// <returns></returns>
        /// <remarks>半角のみ対応で文字の整合性を取らない対応だが、ChgSpaceFlg=TRUEと文字列カットできるようにした</remarks>
        public static string Mid(string str, int startByte, int lenByte, bool chgSpace)
        {
            // Without chgSpace this is CutByteToByte with the positions converted: a 0-based start
            // s and a length n become the 1-based bytes s+1 to s+n. With chgSpace the method walks
            // the characters instead. It keeps whole characters and puts a half-width space
            // wherever the byte window cuts through a double-byte character, so the result still
            // spans lenByte bytes where the text is long enough.
            string result;
            string buf;
            int b;
            int strlen;
            int sbytecnt;
            bool cutstart;
            int i;

            if (!chgSpace)
            {
                return CutByteToByte(str, (startByte + 1), (startByte + lenByte), false);
            }

            // スペースにて補完する場合
            result = "";
            // sbytecnt holds the byte offset where the current character starts, until that
            // character's size b is added. cutstart becomes true at the first character that
            // starts at or after startByte.
            strlen = str.Length;
            sbytecnt = 0;
            cutstart = false;

            for (i = 0; i < strlen; i++)
            {
                buf = str.Substring(i, 1);
                b = CntByByte(str.Substring(i, 1));

                if (!cutstart)
                {
                    if (startByte <= sbytecnt)
                    {
                        cutstart = true;
                        // A start offset above startByte means startByte fell inside the previous
                        // double-byte character, so one space takes the place of that character's
                        // trailing byte.
                        if (startByte < sbytecnt)
                            result += " ";
                    }
                }

                sbytecnt += b;

                if (cutstart)
                {
                    // After b is added, sbytecnt is where this character ends. A character ending
                    // within startByte+lenByte is kept, one ending past it becomes a space, and
                    // reaching or passing the end stops the walk. Example with "aあb", startByte 2
                    // and lenByte 2: 'b' starts at 3, so a space stands for the cut 'あ' and then
                    // 'b' follows, giving " b".
                    if (sbytecnt <= (startByte + lenByte)) result += buf;			//全角エラー対応
                    // With startByte 0 and lenByte 2, the same text gives "a ": 'あ' ends at byte
                    // 3, past the window end at 2, so it becomes a space and the walk stops.
                    if (sbytecnt > (startByte + lenByte)) result += " ";
                    if (sbytecnt >= (startByte + lenByte))
                        break;
                }
            }

            // 文字バイトがはみ出てしまった場合スペースを足す
            if ((sbytecnt > startByte) && !cutstart)
                result += " ";

            // The check just above covers a startByte inside the last character: the loop ends
            // without cutstart, but the total bytes exceed startByte, so a single space is
            // returned. A startByte at or past the total byte count gives "". A null str throws on
            // Length in this branch.
            return result;
        }

        /// <summary>
        /// DataTableを出力用の文字列にして返却
        /// </summary>
        /// <returns></returns>
        public static StringBuilder OutputDataTable(DataTable dt)
        {
            // Builds CSV text in memory. There is always a header row of quoted captions, because
            // i starts at -1 unconditionally. Each data row follows, with numeric-typed columns
            // unquoted and every other column wrapped in double quotes. Columns are joined by
            // commas and each row ends with Environment.NewLine. The StringBuilder itself is
            // returned, not a string.
            int j;
            int i;                      // データ件数
            string spw = "";            // 区切り文字列
            StringBuilder rText = new StringBuilder();

            j = 0;
            i = -1;

            spw = ",";

            // CSV形式の文字列を作成する
            while (i < dt.Rows.Count)
            {
                while (j < dt.Columns.Count)
                {
                    if (i != -1)
                    {
                        // The numeric test uses the same seven-type list as GetExcelXml, so a
                        // column that is numeric in one export is numeric in the other.
                        if (dt.Columns[j].DataType == typeof(byte) || dt.Columns[j].DataType == typeof(short) ||
                            dt.Columns[j].DataType == typeof(int) || dt.Columns[j].DataType == typeof(long) ||
                            dt.Columns[j].DataType == typeof(double) || dt.Columns[j].DataType == typeof(float) ||
                            dt.Columns[j].DataType == typeof(decimal))
                        {
                            rText.Append(dt.Rows[i][j].ToString());
                        }
                        else
                        {
                            rText.Append("\"" + dt.Rows[i][j].ToString() + "\"");
                        }
                    }
                    else
                    {
                        rText.Append("\"" + dt.Columns[j].Caption + "\"");
                    }

                    if (j != dt.Columns.Count - 1)
                        rText.Append(spw);
                    else
                        rText.Append(Environment.NewLine);

                    j++;
                }

                i++;
                j = 0;
            }

            return rText;
        }

        /// <summary>
        ///　指定の数値を四捨五入する
        /// </summary>
        /// <param name="value">元の数値</param>
        /// <param name="figure">有効桁数</param>
        /// <returns>四捨五入された数値</returns>
        public static decimal ToRoundOff(decimal value, int figure)
        {
            // MidpointRounding.AwayFromZero rounds halves away from zero: at figure 0, 2.5 gives 3
            // and -2.5 gives -3, and at figure 2, 1.245 gives 1.25. Math.Round throws
            // ArgumentOutOfRangeException when figure is outside 0 to 28.
            return Math.Round(value, figure, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        ///　指定の数値を四捨五入する
        /// </summary>
        /// <param name="value">元の数値</param>
        /// <param name="figure">有効桁数</param>
        /// <returns>四捨五入された数値</returns>
        public static decimal ToRoundOff(decimal? value, int figure)
        {
            // value.Value throws InvalidOperationException when value is null; null is not mapped
            // to zero here.
            return ToRoundOff(value.Value, figure);
        }

        /// <summary>
        ///　指定の数値を切り捨てる
        /// </summary>
        /// <param name="value">元の数値</param>
        /// <param name="figure">有効桁数</param>
        /// <returns>切り捨てられた数値</returns>
        public static decimal ToRoundDown(decimal value, int figure)
        {
            // The sign of figure changes its meaning. A negative figure keeps that many decimal
            // places, while zero or a positive figure clears that many integer digits. Both
            // helpers truncate toward zero.
            if (figure < 0)
            {
                return ToRoundDownDp(value, figure);
            }
            else
            {
                return ToRoundDownNdp(value, figure);
            }
        }

        /// <summary>
        ///　指定の数値を切り捨てる
        /// </summary>
        /// <param name="value">元の数値</param>
        /// <param name="figure">有効桁数</param>
        /// <returns>切り捨てられた数値</returns>
        public static decimal ToRoundDown(decimal? value, int figure)
        {
            // A null value throws InvalidOperationException from value.Value.
            return ToRoundDown(value.Value, figure);
        }

        /// <summary>
        ///　指定の数値を指定の桁で切り捨てる
        /// </summary>
        /// <param name="value">元の数値</param>
        /// <param name="figure">有効桁数</param>
        /// <returns>切り捨てられた数値</returns>
        /// <remarks>引数figureが負数の場合のみ適用</remarks>
        private static decimal ToRoundDownDp(decimal value, int figure)
        {
            // figure arrives negative from ToRoundDown; its absolute value is the number of
            // decimal places kept.
            figure = Math.Abs(figure); // 絶対値に変換

            // Math.Pow works in double and the result is converted to decimal; for 2 it is exactly
            // 100.
            decimal cntDigit = Convert.ToDecimal(Math.Pow(10, figure));

            // 正数と負数で処理を変える
            if (value > 0)
            {
                // Positive values use Floor and all others use Ceiling, so both move toward zero.
                // With figure -2, 123.456 gives Floor(12345.6)/100 = 123.45, and -123.456 gives
                // Ceiling(-12345.6)/100 = -123.45. Zero takes the Ceiling branch and stays zero.
                return Math.Floor(value * cntDigit) / cntDigit;
            }
            else
            {
                return Math.Ceiling(value * cntDigit) / cntDigit;
            }
        }

        /// <summary>
        ///　指定の数値を指定の桁で切り捨てる
        /// </summary>
        /// <param name="value">元の数値</param>
        /// <param name="figure">有効桁数</param>
        /// <returns>切り捨てられた数値</returns>
        /// <remarks>引数figureが0以上(0,正数)の場合のみ適用</remarks>
        private static decimal ToRoundDownNdp(decimal value, int figure)
        {
            // cntDigit is the place value to truncate to: figure 0 gives 1, which drops the
            // fraction, and figure 2 gives 100.
            decimal cntDigit = Convert.ToDecimal(Math.Pow(10, figure));

            // 正数と負数で処理を変える
            if (value > 0)
            {
                // Divides, truncates toward zero and multiplies back. With figure 2, 1234 gives
                // Floor(12.34)*100 = 1200 and -1234 gives Ceiling(-12.34)*100 = -1200. With figure
                // 0, 5.7 gives 5.
                return Math.Floor(value / cntDigit) * cntDigit;
            }
            else
            {
                return Math.Ceiling(value / cntDigit) * cntDigit;
            }
        }

        /// <summary>
        /// 指定したY年を取得する
        /// </summary>
        /// <param name="ymd">年月</param>
        /// <returns>年</returns>
        public static int GetY_YMD(int ymd)
        {
            try
            {
                // The int is formatted without padding and parsed as exactly yyyyMMdd. Only
                // eight-digit values that name a real calendar day succeed; anything else, such as
                // 0 or 2024, is caught and returns 0.
                return int.Parse(DateTime.ParseExact(ymd.ToString(), "yyyyMMdd", null).ToString("yyyy"));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 指定したY年を取得する
        /// </summary>
        /// <param name="ymd">年月</param>
        /// <returns>年</returns>
        public static int GetY_YMD(int? ymd)
        {
            try
            {
                // For a null ymd, ToString gives an empty string, ParseExact throws and the result
                // is 0, the same as for an invalid value.
                return int.Parse(DateTime.ParseExact(ymd.ToString(), "yyyyMMdd", null).ToString("yyyy"));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 指定したM月を取得する
        /// </summary>
        /// <param name="ymd">年月日</param>
        /// <returns>月</returns>
        public static int GetM_YMD(int ymd)
        {
            try
            {
                // The month comes back as a plain int, so month 03 gives 3.
                return int.Parse(DateTime.ParseExact(ymd.ToString(), "yyyyMMdd", null).ToString("MM"));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 指定したM月を取得する
        /// </summary>
        /// <param name="ymd">年月日</param>
        /// <returns>月</returns>
        public static int GetM_YMD(int? ymd)
        {
            try
            {
                return int.Parse(DateTime.ParseExact(ymd.ToString(), "yyyyMMdd", null).ToString("MM"));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 指定したD日を取得する
        /// </summary>
        /// <param name="ymd">年月日</param>
        /// <returns>日</returns>
        public static int GetD_YMD(int ymd)
        {
            try
            {
                // Same parsing rule as GetY_YMD; the day is returned as an int, so day 05 gives 5.
                return int.Parse(DateTime.ParseExact(ymd.ToString(), "yyyyMMdd", null).ToString("dd"));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 指定したD日を取得する
        /// </summary>
        /// <param name="ymd">年月日</param>
        /// <returns>日</returns>
        public static int GetD_YMD(int? ymd)
        {
            try
            {
                return int.Parse(DateTime.ParseExact(ymd.ToString(), "yyyyMMdd", null).ToString("dd"));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 指定したYM年月を取得する
        /// </summary>
        /// <param name="ymd">年月日</param>
        /// <returns>年月</returns>
        public static int GetYM_YMD(int ymd)
        {
            try
            {
                // A valid input has eight digits with a non-zero first digit, so the year is at
                // least 1000 and the yyyyMM result always has six digits.
                return int.Parse(DateTime.ParseExact(ymd.ToString(), "yyyyMMdd", null).ToString("yyyyMM"));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 指定したYM年月を取得する
        /// </summary>
        /// <param name="ymd">年月日</param>
        /// <returns>年月</returns>
        public static int GetYM_YMD(int? ymd)
        {
            try
            {
                return int.Parse(DateTime.ParseExact(ymd.ToString(), "yyyyMMdd", null).ToString("yyyyMM"));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 指定したMD月日を取得する
        /// </summary>
        /// <param name="ymd">年月日</param>
        /// <returns>月日</returns>
        public static int GetMD_YMD(int ymd)
        {
            try
            {
                // MMdd becomes an int, so the leading zero of months before October is lost: month
                // 03, day 05 gives 305, while month 12, day 05 gives 1205.
                return int.Parse(DateTime.ParseExact(ymd.ToString(), "yyyyMMdd", null).ToString("MMdd"));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 指定したMD月日を取得する
        /// </summary>
        /// <param name="ymd">年月日</param>
        /// <returns>月日</returns>
        public static int GetMD_YMD(int? ymd)
        {
            try
            {
                return int.Parse(DateTime.ParseExact(ymd.ToString(), "yyyyMMdd", null).ToString("MMdd"));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 指定した年を取得する
        /// </summary>
        /// <param name="ym">年月</param>
        /// <returns>年</returns>
        public static int GetY_YM(int ym)
        {
            try
            {
                // Appending "01" turns a yyyyMM value into the first day of that month, so the
                // same eight-digit parse can check it. A month such as 13 fails and returns 0.
                return int.Parse(DateTime.ParseExact((ym.ToString() + "01"), "yyyyMMdd", null).ToString("yyyy"));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 指定した年を取得する
        /// </summary>
        /// <param name="ym">年月</param>
        /// <returns>年</returns>
        public static int GetY_YM(int? ym)
        {
            try
            {
                // A null ym becomes just "01", which cannot parse, so the result is 0.
                return int.Parse(DateTime.ParseExact((ym.ToString() + "01"), "yyyyMMdd", null).ToString("yyyy"));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 指定した月を取得する
        /// </summary>
        /// <param name="ym">年月</param>
        /// <returns>月</returns>
        public static int GetM_YM(int ym)
        {
            try
            {
                // Month as an int; month 07 gives 7.
                return int.Parse(DateTime.ParseExact((ym.ToString() + "01"), "yyyyMMdd", null).ToString("MM"));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 指定した月を取得する
        /// </summary>
        /// <param name="ym">年月</param>
        /// <returns>月</returns>
        public static int GetM_YM(int? ym)
        {
            try
            {
                return int.Parse(DateTime.ParseExact((ym.ToString() + "01"), "yyyyMMdd", null).ToString("MM"));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 指定した日付の日付型を取得する
        /// </summary>
        /// <param name="ymd">年月日</param>
        /// <returns>日付型</returns>
        public static DateTime GetDATETIME_YMD(int ymd)
        {
            // Unlike the getters above there is no catch, so an invalid value throws
            // FormatException to the caller.
            return DateTime.ParseExact(ymd.ToString(), "yyyyMMdd", null);
        }

        /// <summary>
        /// 指定した日付の日付型を取得する
        /// </summary>
        /// <param name="ymd">年月日</param>
        /// <returns>日付型</returns>
        public static DateTime GetDATETIME_YMD(int? ymd)
        {
            // A null ymd becomes an empty string and also throws FormatException.
            return DateTime.ParseExact(ymd.ToString(), "yyyyMMdd", null);
        }

        /// <summary>
        /// 指定した日付の整数型を取得する
        /// </summary>
        /// <param name="date">年月日</param>
        /// <returns>整数型</returns>
        public static int GetINT_YMD(DateTime date)
        {
            // The reverse of GetDATETIME_YMD: the date's year, month and day as one int in
            // yyyyMMdd order, with the time of day discarded.
            return int.Parse(date.ToString("yyyyMMdd"));
        }

        /// <summary>
        /// 値を文字列右側にスペース（全角半角）を詰めた文字列を生成します
        /// </summary>
        /// <param name="value">スペースを作成する文字列</param>
        /// <param name="byteNum">文字列の長さ</param>
        /// <param name="type">スペースの種類</param>
        /// <returns>作成後の文字列</returns>
        public static string PadSP(string value, int byteNum, PadTypeKind type)
        {
            // Pads value on the right with half-width (OneByte) or full-width (TwoBytes) spaces
            // until its Shift_JIS byte count equals byteNum. It throws on a byteNum below 1, any
            // other PadTypeKind, or a value already longer than byteNum. A value of exactly
            // byteNum bytes is returned unchanged.
            StringBuilder result = new StringBuilder();
            System.Text.Encoding sjisEnc = System.Text.Encoding.GetEncoding("Shift_JIS");
            int byteCnt;

            if (byteNum < 1)
            {
                throw new Exception("バイト数が不正です。byteNum = " + byteNum);
            }

            if (type != PadTypeKind.OneByte && type != PadTypeKind.TwoBytes)
            {
                throw new Exception("バイトタイプが不正です。type = " + type);
            }

            if (byteNum < sjisEnc.GetByteCount(value))
            {
                throw new Exception("文字列およびバイト数の関係が不正です。value = " + value + ", byteNum = " + byteNum);
            }

            result.Append(value);
            byteCnt = sjisEnc.GetByteCount(result.ToString());

            // The loop never overshoots: each pass adds at least one byte while byteCnt < byteNum.
            // In TwoBytes mode a full-width space is added only when at least two bytes remain.
            while (byteCnt < byteNum)
            {
                if (type == PadTypeKind.OneByte)
                {
                    result.Append(" ");
                    byteCnt = sjisEnc.GetByteCount(result.ToString());
                }
                else if (type == PadTypeKind.TwoBytes)
                {
                    byteCnt = sjisEnc.GetByteCount(result.ToString());
                    // When one byte is left, a half-width space fills it so the total stays exact.
                    // Example: "ab" with byteNum 7 is 2 bytes, reaches 4 and 6 with full-width
                    // spaces, then 7 with one half-width space.
                    if (byteCnt == byteNum - 1)
                    {
                        result.Append(" ");
                    }
                    else
                    {
                        result.Append("　");
                    }
                    byteCnt = sjisEnc.GetByteCount(result.ToString());
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// 値を文字列右側に0を付けた文字列を生成します
        /// </summary>
        /// <param name="value">0を付ける値</param>
        /// <param name="byteNum">文字列の長さ</param>
        /// <returns>作成後の文字列</returns>
        public static string PadZF(string value, int byteNum)
        {
            // decimal.Parse uses the current culture; text that is not a number throws
            // FormatException.
            return PadZF(decimal.Parse(value), byteNum);
        }

        /// <summary>
        /// 値を文字列右側に0を付けた文字列を生成します
        /// </summary>
        /// <param name="value">0を付ける値</param>
        /// <param name="byteNum">文字列の長さ</param>
        /// <returns>作成後の文字列</returns>
        public static string PadZF(decimal? value, int byteNum)
        {
            // Throws InvalidOperationException for a null value.
            return PadZF(value.Value, byteNum);
        }

        /// <summary>
        /// 値を文字列右側に0を付けた文字列を生成します
        /// </summary>
        /// <param name="value">0を付ける値</param>
        /// <param name="byteNum">文字列の長さ</param>
        /// <returns>作成後の文字列</returns>
        public static string PadZF(decimal value, int byteNum)
        {
            // Produces exactly byteNum characters. The first is a sign position, a space for zero
            // or positive and '-' for negative, followed by the absolute value left-padded with
            // zeros to byteNum - 1. Example: -42 with 5 gives "-0042", and 42 gives " 0042".
            System.Text.Encoding sjisEnc = System.Text.Encoding.GetEncoding("Shift_JIS");
            int byteCnt;
            string result = "";

            if (byteNum < 1)
            {
                throw new Exception("バイト数が不正です。byteNum = " + byteNum);
            }

            // One byte is reserved for the sign, so the digits without '-' must fit in byteNum -
            // 1; 12345 with byteNum 5 throws. Decimal places are part of the text, so 1.5 with 5
            // gives " 01.5".
            if (byteNum - 1 < sjisEnc.GetByteCount(value.ToString().Replace("-", "")))
            {
                throw new Exception("文字列およびバイト数の関係が不正です。value = " + value + ", byteNum = " + byteNum);
            }

            result = value.ToString().Replace("-", "");
            byteCnt = sjisEnc.GetByteCount(result);

            while (byteCnt < byteNum - 1)
            {
                result = "0" + result;
                byteCnt = sjisEnc.GetByteCount(result);
            }

            if (value >= 0)
            {
                result = " " + result;
            }
            else
            {
                result = "-" + result;
            }

            return result;
        }

        /// <summary>
        /// 値を文字列に0を付けた文字列を生成し、小数点を付けて返します
        /// </summary>
        /// <param name="value">0を付ける値</param>
        /// <param name="byteNum1">文字列の長さ(小数点手前)</param>
        /// <param name="byteNum2">文字列の長さ(小数点後)</param>
        /// <returns>作成後の文字列</returns>
        public static string PadZF(string value, int byteNum1, int byteNum2)
        {
            // Parses the text, then formats it through the decimal overload as separate integer
            // and fraction fields.
            return PadZF(decimal.Parse(value), byteNum1, byteNum2);
        }

        /// <summary>
        /// 値を文字列に0を付けた文字列を生成し、小数点を付けて返します
        /// </summary>
        /// <param name="value">0を付ける値</param>
        /// <param name="byteNum1">文字列の長さ(小数点手前)</param>
        /// <param name="byteNum2">文字列の長さ(小数点後)</param>
        /// <returns>作成後の文字列</returns>
        public static string PadZF(decimal value, int byteNum1, int byteNum2)
        {
            // Splits the absolute value's text at '.' into integer digits bef and fraction digits
            // aft. bef is zero-padded on the left to byteNum1 - 1, aft on the right to byteNum2,
            // and a sign position is prefixed as in the two-argument overload. The result has
            // byteNum1 + 1 + byteNum2 characters: -3.5 with 4 and 2 gives "-003.50".
            System.Text.Encoding sjisEnc = System.Text.Encoding.GetEncoding("Shift_JIS");
            int byteCnt = 0;
            string result = "";
            string bef = "";
            string aft = "";
            string v = value.ToString().Replace("-", "");

            //小数点の手前部分の代入
            while (byteCnt < sjisEnc.GetByteCount(v) && v.Substring(byteCnt, 1) != ".")
            {
                bef += v.Substring(byteCnt, 1);
                byteCnt++;
            }
            // This steps past the '.' itself. For a value with no fraction, such as 12, byteCnt
            // moves beyond the end and aft stays empty, later filled with zeros: 12 with 4 and 2
            // gives " 012.00".
            byteCnt++;
            //小数点処理
            while (byteCnt < sjisEnc.GetByteCount(v))
            {
                aft += v.Substring(byteCnt, 1);
                byteCnt++;
            }


            // The size checks run only after the split. byteNum1 counts the sign position, so bef
            // must fit in byteNum1 - 1, while aft must fit in byteNum2. A decimal keeps its scale
            // in ToString, so 3.50 has aft "50" and throws with a byteNum2 of 1.
            if (byteNum1 < 1 || byteNum2 < 1)
            {
                throw new Exception("バイト数が不正です。byteNum1 = " + byteNum1 +
                    "byteNum2 = " + byteNum2);
            }

            if (byteNum1 - 1 < sjisEnc.GetByteCount(bef))
            {
                throw new Exception("文字列およびバイト数の関係が不正です。value = " + value + ", byteNum1 = " + byteNum1);
            }
            if (byteNum2 < sjisEnc.GetByteCount(aft))
            {
                throw new Exception("文字列およびバイト数の関係が不正です。value = " + value + ", byteNum2 = " + byteNum2);
            }


            byteCnt = sjisEnc.GetByteCount(bef);

            while (byteCnt < byteNum1 - 1)
            {
                bef = "0" + bef;
                byteCnt = sjisEnc.GetByteCount(bef);
            }
            byteCnt = sjisEnc.GetByteCount(aft);
            while (byteCnt < byteNum2)
            {
                aft += "0";
                byteCnt = sjisEnc.GetByteCount(aft);
            }
            result = bef + "." + aft;
            if (value >= 0)
            {
                result = " " + result;
            }
            else
            {
                result = "-" + result;
            }

            return result;
        }

        /// <summary>
        /// 文字列から正負の値を取得して返します
        /// </summary>
        /// <param name="value">算出する文字列</param>
        /// <returns>算出後の値</returns>
        public static decimal GetExSign(string value)
        {
            // Reads back the fixed layout PadZF writes. The first byte is the sign position: '-'
            // makes the result negative, and any other first byte is dropped. " 0042" gives 42 and
            // "-0042" gives -42, while "42" gives 2 because its first byte is taken as the sign.
            int byteNum = 0;
            try
            {
                System.Text.Encoding sjisEnc = System.Text.Encoding.GetEncoding("Shift_JIS");
                byteNum = sjisEnc.GetByteCount(value);

                if (CutByteToByte(value, 1, 1) == "-")
                {
                    return -1 * decimal.Parse(CutByteToByte(value, 2, byteNum));
                }
                else
                {
                    return decimal.Parse(CutByteToByte(value, 2, byteNum));
                }
            }
            catch
            {
                // Every failure maps to 0: null (GetByteCount throws), empty or one-byte text (the
                // slice from byte 2 is empty or throws), or digits that decimal.Parse rejects.
                return 0;
            }
        }

        /// <summary>
        /// ファイルの取得を行います
        /// </summary>
        /// <param name="FilePath">ファイルパス</param>
        /// <param name="byteNum">1行のバイト数</param>
        /// <returns>格納データテーブル</returns>
        public static DataTable GetFile(string FilePath, int byteNum)
        {
            // Reads the file as one string and splits it into rows of at most byteNum Shift_JIS
            // bytes in the single VALUE column. A missing file gives null rather than an empty
            // table, and an empty file gives a table with no rows.
            string aryTmp;
            int cnt;
            DataTable dt = new DataTable();

            dt.Columns.Add("VALUE");
            DataRow dr;

            if (!XFile.IsFile(FilePath))
            {
                return null;
            }

            aryTmp = XFile.ReadFile(FilePath);
            // Only "\r\n" pairs are removed, so the byte counting below runs over the remaining
            // text as one continuous stream.
            aryTmp = aryTmp.Replace("\r\n", "");

            if (aryTmp.Length > 0)
            {
                cnt = CntByByte(aryTmp);

                while (cnt > 0)
                {
                    dr = dt.NewRow();
                    // CutByByte keeps whole characters, so a row holds byteNum bytes, or one less
                    // when a double-byte character would cross the boundary. Example with byteNum
                    // 3 and "abあc": the first row is "ab", and the rest, "あc", becomes the second
                    // row.
                    dr["VALUE"] = CutByByte(aryTmp, byteNum);

                    dt.Rows.Add(dr);

                    if (cnt > byteNum)
                    {
                        // Continues right after the record just taken, which is byte byteNum+1
                        // unless the record was cut short, then recounts the remaining bytes.
                        aryTmp = CutByteToByte(aryTmp, (CntByByte(dr["VALUE"].ToString()) + 1), cnt);

                        cnt = AppUtility.CntByByte(aryTmp);
                    }
                    else
                    {
                        // The remaining text of byteNum bytes or fewer was taken whole by this
                        // row, so the loop ends.
                        cnt = 0;
                    }
                }
            }

            return dt;
        }

        /// <summary>
        /// 郵便番号のフォーマットを作成する
        /// </summary>
        /// <param name="zipcode">[I] 郵便番号</param>
        /// <returns>[O] 郵便番号(フォーマット)</returns>
        public static string GetZipCode(string zipcode)
        {
            // null passes through as null, and text failing the StrictOneByteNumericOnly check
            // becomes "". Otherwise a hyphen goes after the third character: "1234567" gives
            // "123-4567", and "12" stays "12".
            if (zipcode == null)
                return null;

            if (!Validation.Validate(zipcode, ValidateKind.StrictOneByteNumericOnly))
                return "";

            //３桁以下の場合はハイフンを付けずに返却する
            if (zipcode.Length <= 3)
            {
                return zipcode;
            }

            //ハイフンを付加して返却する
            return zipcode.Substring(0, 3) + "-" + zipcode.Substring(3);
        }

        /// <summary>
        /// 郵便番号のフォーマットを作成する
        /// </summary>
        /// <param name="zipcode">[I] 郵便番号</param>
        /// <returns>[O] 郵便番号(フォーマット)</returns>
        public static string GetZipCode(Int32? zipcode)
        {
            if (zipcode == null)
                return null;

            // Left-pads to seven digits first, so leading zeros lost in the int come back: 12345
            // becomes "0012345" and then "001-2345".
            return GetZipCode(zipcode.ToString().PadLeft(7, '0'));
        }

        /// <summary>
        /// スペースの値からバイナリデータを作成
        /// </summary>
        /// <param name="cnt">[I] 文字数指定</param>
        /// <returns>[O] バイナリデータ</returns>
        public static byte[] CreateBinary(int cnt)
        {
            byte[] buffer;
            // The string holds cnt half-width spaces, so the array is exactly cnt bytes. A cnt
            // below 1 throws from PadSP.
            string vl = PadSP("", cnt, PadTypeKind.OneByte);
            buffer = Encoding.GetEncoding("shift-jis").GetBytes(vl.ToCharArray());
            return buffer;
        }

        /// <summary>
        /// 和暦換算テーブルのデータを生成して返却
        /// </summary>
        /// <returns></returns>
        public static DataTable GetKoyomiTable()
        {
            // Builds a fresh table from literal values on each call, with nothing cached, so each
            // caller gets its own copy. There are five rows with KOYOMI_ID 1 to 5, in ascending
            // SEIREKI_FROM order.
            DataTable dt = new DataTable();
            //列は登録しておきます
            dt.Columns.Add("KOYOMI_ID");
            dt.Columns.Add("GENGO_KNJ");
            dt.Columns.Add("GENGO_RYAKU");
            dt.Columns.Add("SEIREKI_FROM");
            dt.Columns.Add("SEIREKI_TO");
            dt.Columns.Add("WAREKI_FROM");
            dt.Columns.Add("WAREKI_TO");
            //列のタイプを設定
            dt.Columns["KOYOMI_ID"].DataType = System.Type.GetType("System.Int32");
            dt.Columns["GENGO_KNJ"].DataType = System.Type.GetType("System.String");
            dt.Columns["GENGO_RYAKU"].DataType = System.Type.GetType("System.String");
            dt.Columns["SEIREKI_FROM"].DataType = System.Type.GetType("System.Int32");
            dt.Columns["SEIREKI_TO"].DataType = System.Type.GetType("System.Int32");
            dt.Columns["WAREKI_FROM"].DataType = System.Type.GetType("System.Int32");
            dt.Columns["WAREKI_TO"].DataType = System.Type.GetType("System.Int32");
            //データ行を作ります
            DataRow dr = dt.NewRow();
            // Each row pairs an id with an era name, a one-letter abbreviation and FROM/TO bounds.
            // The SEIREKI values are eight-digit integers in the same yyyyMMdd form that
            // GetINT_YMD returns.
            dr["KOYOMI_ID"] = 1;
            dr["GENGO_KNJ"] = "明治";
            dr["GENGO_RYAKU"] = "M";
            dr["SEIREKI_FROM"] = 18680908;
            dr["SEIREKI_TO"] = 19120729;
            dr["WAREKI_FROM"] = 10908;
            dr["WAREKI_TO"] = 450729;
            //レコードを挿入
            dt.Rows.Add(dr);
            dr = dt.NewRow();
            dr["KOYOMI_ID"] = 2;
            dr["GENGO_KNJ"] = "大正";
            dr["GENGO_RYAKU"] = "T";
            dr["SEIREKI_FROM"] = 19120730;
            dr["SEIREKI_TO"] = 19261224;
            dr["WAREKI_FROM"] = 10730;
            dr["WAREKI_TO"] = 151224;
            //レコードを挿入
            dt.Rows.Add(dr);
            dr = dt.NewRow();
            dr["KOYOMI_ID"] = 3;
            dr["GENGO_KNJ"] = "昭和";
            dr["GENGO_RYAKU"] = "S";
            dr["SEIREKI_FROM"] = 19261225;
            dr["SEIREKI_TO"] = 19890107;
            dr["WAREKI_FROM"] = 11225;
            dr["WAREKI_TO"] = 640107;
            //レコードを挿入
            dt.Rows.Add(dr);
            dr = dt.NewRow();
            dr["KOYOMI_ID"] = 4;
            dr["GENGO_KNJ"] = "平成";
            dr["GENGO_RYAKU"] = "H";
            dr["SEIREKI_FROM"] = 19890108;
            dr["SEIREKI_TO"] = 20190430;
            dr["WAREKI_FROM"] = 10108;
            dr["WAREKI_TO"] = 310430;
            //レコードを挿入
            dt.Rows.Add(dr);
            dr = dt.NewRow();
            dr["KOYOMI_ID"] = 5;
            dr["GENGO_KNJ"] = "令和";
            dr["GENGO_RYAKU"] = "R";
            dr["SEIREKI_FROM"] = 20190501;
            dr["SEIREKI_TO"] = 99991231;
            dr["WAREKI_FROM"] = 10501;
            dr["WAREKI_TO"] = 991231;
            //レコードを挿入
            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// ZERO埋め
        /// </summary>
        /// <param name="value"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string GetFZ(int? value, int length)
        {
            // A null int? becomes an empty string through ToString, which the string overload then
            // pads to length zeros. So null gives "000" for length 3, not the "" the string
            // overload returns for null.
            return GetFZ(value.ToString(), length);
        }

        /// <summary>
        /// ZERO埋め
        /// </summary>
        /// <param name="value"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string GetFZ(decimal? value, int length)
        {
            // Same null behaviour. The decimal's scale is kept, so 1.50 with length 6 gives
            // "001.50".
            return GetFZ(value.ToString(), length);
        }

        /// <summary>
        /// ZERO埋め
        /// </summary>
        /// <param name="value"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string GetFZ(string value, int length)
        {
            if (value == null)
            {
                return "";
            }
            else
            {
                // PadLeft never truncates, so "12345" with length 3 stays "12345". A negative
                // length throws ArgumentOutOfRangeException.
                return value.PadLeft(length, '0');
            }
        }

        /// <summary>
        /// 文字列の先頭をゼロで埋めたものを返す
        /// </summary>
        /// <param name="value"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string AddZero(string value, int length)
        {
            // Unlike GetFZ, an empty input stays empty instead of becoming all zeros. A null value
            // throws NullReferenceException on Length.
            if (value.Length == 0)
            {
                return "";
            }
            else
            {
                return GetFZ(value, length);
            }
        }

        /// <summary>
        /// 0の場合に空文字列を返します
        /// </summary>
        /// <param name="komoku">判定したい項目の値</param>
        /// <returns>変換された項目</returns>
        public static string JudgeZero(string komoku)
        {
            // Only the exact text "0" becomes empty; "00", "0.0" or " 0" are returned unchanged,
            // and null is returned as null.
            if (komoku == "0")
            {
                return "";
            }
            else
            {
                return komoku;
            }
        }

        /// <summary>
        /// 空文字列の場合に0を返します
        /// </summary>
        /// <param name="komoku">判定したい項目の値</param>
        /// <returns>変換された項目</returns>
        public static decimal JudgeBlankDecimal(string komoku)
        {
            // Only the exact empty string maps to 0. Whitespace or other non-numeric text makes
            // decimal.Parse throw FormatException, and null throws ArgumentNullException.
            if (komoku == "")
            {
                return 0;
            }
            else
            {
                return decimal.Parse(komoku);
            }
        }

        /// <summary>
        /// 空文字列の場合に0を返します
        /// </summary>
        /// <param name="komoku">判定したい項目の値</param>
        /// <returns>変換された項目</returns>
        public static int JudgeBlankInt(string komoku)
        {
            // Same rule as JudgeBlankDecimal, using int.Parse, which also throws OverflowException
            // for values outside the int range.
            if (komoku == "")
            {
                return 0;
            }
            else
            {
                return int.Parse(komoku);
            }
        }

        /// <summary>
        /// パディング処理（左寄せ）
        /// </summary>
        /// <param name="val">元の文字列</param>
        /// <param name="bytelen">変換後のバイト長</param>
        /// <param name="code">パディング文字</param>
        /// <returns>左寄せのパディング後の文字列</returns>
        public static string PadRbyte(string val, int bytelen, char code)
        {
            // Text already at or over bytelen bytes is cut to its first bytelen bytes by
            // CutByteToByte, which can split a final double-byte character into a replacement
            // character.
            if (CntByByte(val) >= bytelen)
            {
                return CutByteToByte(val, 1, bytelen);
            }

            // PadRight takes a character count, so the missing bytes are divided by the pad
            // character's byte size, rounding down. Example: "ab" with bytelen 7 and a full-width
            // space gets (7 - 2) / 2 = 2 characters and reaches 6 bytes, one short of 7. With a
            // half-width space it gets 5 characters and reaches exactly 7.
            int codeByteSize = CntByByte(code.ToString());

            // 欲しいbyteを超えないよう、小さめに見積もっておく
            return val.PadRight((bytelen - CntByByte(val)) / codeByteSize + val.Length, code);
        }

        /// <summary>
        /// パディング処理
        /// </summary>
        /// <param name="val">元の文字列</param>
        /// <param name="bytelen">変換後のバイト長</param>
        /// <param name="code">パディング文字</param>
        /// <returns>右寄せのパディング後の文字列</returns>
        public static string PadLbyte(string val, int bytelen, char code)
        {
            // Overlong text keeps its last bytelen bytes: "abcdef" with 4 gives start 2 and bytes
            // 3 to 6, so "cdef". The cut is by byte, so it can split a double-byte character at
            // the start.
            if (CntByByte(val) >= bytelen)
            {
                int start = CntByByte(val) - bytelen;
                return CutByteToByte(val, start + 1, bytelen + start);
            }

            // Shorter text is left-padded with the same rounding down as PadRbyte, so the result
            // never exceeds bytelen bytes.
            int codeByteSize = CntByByte(code.ToString());

            // 欲しいbyteを超えないよう、小さめに見積もっておく
            return val.PadLeft((bytelen - CntByByte(val)) / codeByteSize + val.Length, code);
        }

        /// <summary>
        /// オブジェクトをXML形式でシリアライズする
        /// </summary>
        /// <param name="file">格納ファイル名</param>
        /// <param name="obj">シリアライズするオブジェクト</param>
        public static void SetXml(string file, object obj)
        {
            // XmlSerializer is built for the object's runtime type, so the file's root element
            // follows that type. FileMode.Create truncates an existing file, and the using block
            // closes the stream even when Serialize throws.
            Type type = obj.GetType();
            XmlSerializer xs = new XmlSerializer(type);
            using (System.IO.FileStream fs = new System.IO.FileStream(file, System.IO.FileMode.Create))
            {
                xs.Serialize(fs, obj);
            }
        }

        /// <summary>
        /// XMLファイルをオブジェクトにデシリアライズする
        /// </summary>
        /// <param name="file">読込するファイル名</param>
        /// <param name="obj">デシリアライズするオブジェクト</param>
        /// <returns></returns>
        public static object GetXml(string file, object obj)
        {
            // obj only supplies the type to deserialize into. The returned object is a new
            // instance read from the file, the passed instance is left untouched, and the caller
            // must cast the result. FileMode.Open throws FileNotFoundException when the file does
            // not exist.
            Type type = obj.GetType();
            XmlSerializer xs = new XmlSerializer(type);
            using (System.IO.FileStream fs = new System.IO.FileStream(file, System.IO.FileMode.Open))
            {
                obj = xs.Deserialize(fs);
            }

            return obj;
        }
    }
}
