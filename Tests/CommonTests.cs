/*
 * Checks the Core.Common helpers by their results: fixed-length record reading, file helpers,
 * delimited and spreadsheet export, the character-class and bank-text rules, number and date
 * formatting, Shift_JIS byte cutting and padding, and the settings XML lookups. Input files are
 * written as Shift_JIS bytes by Write, and tables come from Table. The settings test calls
 * Tool.NewDatabase before it asks SettingReader for anything.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using Core.Common;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Fixed-length files, export, the text rules and the settings XML.
    /// </summary>
    public class CommonTests
    {
        /// <summary>
        /// Writes the text as Shift_JIS bytes over any earlier content. It returns the name so that
        /// a call can sit inline as a FileRead argument.
        /// </summary>
        private static string Write(string name, string text)
        {
            File.WriteAllBytes(name, Tool.ShiftJis.GetBytes(text));
            return name;
        }

        /// <summary>
        /// Builds a two-row table named 銀行 with a string CODE and an int AMOUNT. The int column
        /// lets the export tests see which values are quoted or typed as numbers.
        /// </summary>
        private static DataTable Table()
        {
            DataTable dt = new DataTable("銀行");
            dt.Columns.Add("CODE", typeof(string));
            dt.Columns.Add("AMOUNT", typeof(int));
            dt.Rows.Add("0001", 1200);
            dt.Rows.Add("0005", 30);
            return dt;
        }

        [Fact]
        public void FileReadSplitsRecordsWhateverTheLineBreak()
        {
            string crlf;
            bool eof;
            bool noLastBreak;
            // The record length of 10 counts Shift_JIS bytes: 見本銀行 is 8 bytes, and AB brings it to
            // 10.
            string file = Write("fixed.txt", "見本銀行AB\r\n0123456789\r\n");
            DataTable dt = EltaTixUtility.FileRead(file, 10, out crlf, out eof, out noLastBreak);
            Assert.Equal(new object[] { "見本銀行AB", "0123456789" }, new[] { dt.Rows[0]["VALUE"], dt.Rows[1]["VALUE"] });
            // crlf reports the line break actually found in the file.
            Assert.Equal("\r\n", crlf);

            Assert.Equal(2, EltaTixUtility.FileRead(Write(file, "AAAAAAAAAA\nBBBBBBBBBB\n"), 10, out crlf).Rows.Count);
            Assert.Equal("\n", crlf);

            // With no line breaks at all, the 20 bytes are cut into two 10-byte records, and crlf
            // comes back empty.
            dt = EltaTixUtility.FileRead(Write(file, "AAAAAAAAAABBBBBBBBBB"), 10, out crlf);
            Assert.Equal(new object[] { "AAAAAAAAAA", "BBBBBBBBBB" }, new[] { dt.Rows[0]["VALUE"], dt.Rows[1]["VALUE"] });
            Assert.Equal("", crlf);

            // A last record without its line break is still read, and noLastBreak flags it.
            dt = EltaTixUtility.FileRead(Write(file, "AAAAAAAAAA\r\nBBBBBBBBBB"), 10, out crlf, out eof, out noLastBreak);
            Assert.Equal("BBBBBBBBBB", dt.Rows[1]["VALUE"]);
            Assert.True(noLastBreak);

            // The trailing 0x1A end-of-file byte does not become a record; it sets eof instead.
            dt = EltaTixUtility.FileRead(Write(file, "AAAAAAAAAA\r\nBBBBBBBBBB\r\n\x1a"), 10, out crlf, out eof, out noLastBreak);
            Assert.Equal(2, dt.Rows.Count);
            Assert.True(eof);
            Assert.False(noLastBreak);

            // Records of 9 or 11 bytes against a length of 10 make FileRead return null rather
            // than a table.
            Assert.Null(EltaTixUtility.FileRead(Write(file, "AAAAAAAAA\r\nBBBBBBBBB\r\n"), 10));
            Assert.Null(EltaTixUtility.FileRead(Write(file, "AAAAAAAAAA\r\nBBBBBBBBBBB\r\n"), 10));
        }

        [Fact]
        public void GetFileAndFileHelpersKeepTheText()
        {
            string file = Write("records.txt", "ABCDE\r\nあいXｱｲ\r\n");
            // GetFile also splits by byte length: あいX is 2+2+1 = 5 bytes, and the short last
            // record ｱｲ is kept.
            DataTable dt = AppUtility.GetFile(file, 5);
            Assert.Equal(new object[] { "ABCDE", "あいX", "ｱｲ" }, new[] { dt.Rows[0]["VALUE"], dt.Rows[1]["VALUE"], dt.Rows[2]["VALUE"] });
            // A missing file gives null, not an exception.
            Assert.Null(AppUtility.GetFile("none.txt", 5));
            // With no line breaks, ABCD (4 bytes) ends the first record because あ would need bytes
            // 5 and 6. The record is cut short rather than splitting a double-byte character.
            dt = AppUtility.GetFile(Write(file, "ABCDあいX"), 5);
            Assert.Equal(new object[] { "ABCD", "あいX" }, new[] { dt.Rows[0]["VALUE"], dt.Rows[1]["VALUE"] });

            // The last argument selects append mode. Each write ends with Environment.NewLine, as
            // the ReadFile result shows.
            XFile.WriteFile(file, "一行目", false);
            XFile.WriteFile(file, "二行目", true);
            Assert.Equal("一行目" + Environment.NewLine + "二行目" + Environment.NewLine, XFile.ReadFile(file));

            // The target is made read-only first, so the copy and the delete below must both work
            // on a read-only file.
            File.SetAttributes(file, FileAttributes.ReadOnly);
            XFile.SaveBinaryFile("copy.bin", new byte[] { 1, 2, 3 });
            XFile.CopyWorkWile("copy.bin", file);
            Assert.Equal(new byte[] { 1, 2, 3 }, XFile.LoadBinaryFile(file));
            XFile.DeleteWorkFile(file);
            Assert.False(XFile.IsFile(file));
        }

        [Fact]
        public void ExportWritesDelimitedTextAndSpreadsheetXml()
        {
            DataTable dt = Table();
            // The header uses the column Caption when one is set (銀行コード) and the column name
            // otherwise (AMOUNT).
            dt.Columns["CODE"].Caption = "銀行コード";
            dt.Rows[0]["CODE"] = "見本";
            AppUtility.CreateFile("export.csv", dt, true, CsvTypeKbn.Comma);
            // In this file the header cells are quoted and the data cells are not, and the text is
            // Shift_JIS.
            Assert.Equal(new[] { "\"銀行コード\",\"AMOUNT\"", "見本,1200", "0005,30" }, File.ReadAllLines("export.csv", Tool.ShiftJis));

            // false drops the header row. Every line, including the last, ends with
            // Environment.NewLine.
            string tab = Tool.ShiftJis.GetString(AppUtility.CreateBinary(Table(), false, CsvTypeKbn.Tab));
            Assert.Equal("0001\t1200" + Environment.NewLine + "0005\t30" + Environment.NewLine, tab);

            // OutputDataTable quotes the header cells and the string values but leaves the int
            // column bare.
            Assert.Equal("\"CODE\",\"AMOUNT\"" + Environment.NewLine + "\"0001\",1200" + Environment.NewLine + "\"0005\",30" + Environment.NewLine,
                AppUtility.OutputDataTable(Table()).ToString());

            DataTable marked = Table();
            // The markup characters must survive the XML writing and read back as the same text.
            marked.Rows[0]["CODE"] = "A&B<C>";
            XmlDocument book = new XmlDocument();
            // The bytes are UTF-8 SpreadsheetML, so LoadXml only succeeds if the escaping kept the
            // document well-formed.
            book.LoadXml(Encoding.UTF8.GetString(AppUtility.CreateExcelBinary(new ArrayList { Table(), marked }, true)));
            XmlNamespaceManager ns = new XmlNamespaceManager(book.NameTable);
            ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            Assert.Equal(2, book.SelectNodes("//ss:Worksheet", ns).Count);
            // Each table becomes its own worksheet, and the second one is named No2. Its rows are
            // the table name, then the column names, then the data.
            XmlNodeList rows = book.SelectNodes("//ss:Worksheet[@ss:Name='No2']/ss:Table/ss:Row", ns);
            Assert.Equal(new[] { "銀行", "CODE", "A&B<C>" }, new[] { rows[0].InnerText, rows[1].FirstChild.InnerText, rows[2].FirstChild.InnerText });
            // The int AMOUNT cell is typed Number, not String.
            Assert.Equal("Number", rows[2].LastChild.FirstChild.Attributes["ss:Type"].Value);
        }

        [Fact]
        public void ValidationKindsAcceptOnlyTheirCharacters()
        {
            Assert.True(Validation.Validate("見本", ValidateKind.TwoBytesOnly));
            Assert.False(Validation.Validate("見A", ValidateKind.TwoBytesOnly));
            Assert.True(Validation.Validate("ｱA1", ValidateKind.OneByteOnly));
            Assert.False(Validation.Validate("あ", ValidateKind.OneByteOnly));
            Assert.True(Validation.Validate("A1 ~", ValidateKind.OneByteWithoutKana));
            Assert.False(Validation.Validate("ｱ", ValidateKind.OneByteWithoutKana));
            // The strict numeric kind takes digits only, so a sign fails. The plain numeric kind
            // takes a sign and a decimal point but no comma.
            Assert.True(Validation.Validate("0123", ValidateKind.StrictOneByteNumericOnly));
            Assert.False(Validation.Validate("-1", ValidateKind.StrictOneByteNumericOnly));
            Assert.True(Validation.Validate("-2.5", ValidateKind.OneByteNumericOnly));
            Assert.False(Validation.Validate("1,000", ValidateKind.OneByteNumericOnly));
            // The currency kind needs a comma every three digits. 1,23 has a two-digit group and
            // 1234,567 has a four-digit one, so both fail.
            Assert.True(Validation.Validate("-12,345.50", ValidateKind.OneByteCurrencyOnly));
            Assert.False(Validation.Validate("1,23", ValidateKind.OneByteCurrencyOnly));
            Assert.False(Validation.Validate("1234,567", ValidateKind.OneByteCurrencyOnly));
            Assert.True(Validation.Validate("Ab9", ValidateKind.OneByteAlphabetNumericOnly));
            Assert.False(Validation.Validate("A-1", ValidateKind.OneByteAlphabetNumericOnly));
        }

        [Fact]
        public void ZenginTextIsConvertedToHalfWidthOrRefused()
        {
            // Full-width kana become half-width, and the small ャ becomes the full-size ﾔ.
            // Full-width brackets and lowercase letters become half-width uppercase.
            Assert.Equal("ｶﾞｲｼﾔ(ｶ)AB1", ZenginConversion.Convert("ガイシャ（カ）ａｂ１"));
            // パ converts to ﾊﾟ, which is two characters, so the size is 2.
            Assert.Equal(2, ZenginConversion.GetConvertedSize("パ"));
            // Both long-vowel marks become -, and the full-width space becomes a space. カ followed
            // by a separate ゛ merges into ｶﾞ.
            Assert.Equal("ﾛ-ｿﾝｷﾞﾝｺｳ ﾃﾞﾊﾟ-ﾄ ｶﾞ", ZenginConversion.Convert("ローソンギンコウ　ﾃﾞﾊﾟｰﾄ　カ゛"));
            // Characters with no half-width form throw ZenginConversionException instead of being
            // dropped.
            Assert.Throws<ZenginConversionException>(() => ZenginConversion.Convert("漢字"));
            Assert.Throws<ZenginConversionException>(() => ZenginConversion.Convert("〇"));
            Assert.True(ZenginValidation.Validate("ABC ｱｲﾞ-1"));
            // Validate checks text that is already converted, so lowercase letters fail.
            Assert.False(ZenginValidation.Validate("abc"));
            Assert.True(EltaTixUtility.CheckZenginMoji("ABC ｱｲﾞ-1"));
            Assert.False(EltaTixUtility.CheckZenginMoji("見"));
        }

        [Fact]
        public void NumberAndDateTextRules()
        {
            Assert.True(EltaTixUtility.IsNumeric("123"));
            // IsNumeric accepts digits only, so a decimal point fails.
            Assert.False(EltaTixUtility.IsNumeric("1.5"));
            Assert.Equal("1,234,567", EltaTixUtility.SetComma("1234567"));
            // SetComma returns an empty string for a negative input. SetCommaNoLimit accepts it
            // and rounds -1234.5 to -1,235.
            Assert.Equal("", EltaTixUtility.SetComma("-1"));
            Assert.Equal("-1,235", EltaTixUtility.SetCommaNoLimit("-1234.5"));
            Assert.Equal("2024/01/31", EltaTixUtility.SetSlash("20240131"));
            // An impossible date such as 31 February gives an empty string, not an exception.
            Assert.Equal("", EltaTixUtility.SetSlash("20240231"));
            // The length argument picks the format: 6 gives yy/MM/dd, 8 gives yyyy/MM/dd and 4
            // gives yy/MM. A bad month, or a string shorter than the length, gives an empty
            // string.
            Assert.Equal("24/01/31", EltaTixUtility.CheckHizuke("240131", 6));
            Assert.Equal("2024/02/29", EltaTixUtility.CheckHizuke("20240229", 8));
            Assert.Equal("24/12", EltaTixUtility.CheckHizuke("2412", 4));
            Assert.Equal("", EltaTixUtility.CheckHizuke("2413", 4));
            Assert.Equal("", EltaTixUtility.CheckHizuke("2024131", 8));
            // The accepted range reaches at least 2500-12-31 and excludes 1899-12-31.
            Assert.True(AppUtility.CheckDateTime("25001231"));
            Assert.False(AppUtility.CheckDateTime("18991231"));
            Assert.Equal(2024, AppUtility.GetY_YMD(20240131));
            // The parts of an invalid yyyymmdd value such as 20240231 come back as 0.
            Assert.Equal(0, AppUtility.GetM_YMD(20240231));
            Assert.Equal(4, AppUtility.GetM_YM(202304));
            Assert.Equal(20230405, AppUtility.GetINT_YMD(new DateTime(2023, 4, 5)));
            // The era table holds yyyymmdd integer ranges, so a date is matched with SEIREKI_FROM
            // <= date <= SEIREKI_TO.
            Assert.Equal("令和", AppUtility.GetKoyomiTable().Select("SEIREKI_FROM <= 20240131 AND SEIREKI_TO >= 20240131")[0]["GENGO_KNJ"]);
        }

        [Fact]
        public void ByteCutAndPadKeepShiftJisWidths()
        {
            // Widths are Shift_JIS bytes: あ is 2 and A is 1, which makes 3.
            Assert.Equal(3, AppUtility.CntByByte("あA"));
            // Five bytes would end inside う, so only あい (4 bytes) is returned.
            Assert.Equal("あい", AppUtility.CutByByte("あいう", 5));
            // Skipping 3 bytes lands inside い, so the broken い is dropped and う is left.
            Assert.Equal("う", AppUtility.CutFromByte("あいう", 3));
            // A and B take the first two bytes, so bytes 3 to 4 hold exactly あ.
            Assert.Equal("あ", AppUtility.CutByteToByte("ABあい", 3, 4));
            // Starting one byte in splits あ. With the flag set, the stray half becomes a space,
            // which gives ' い'.
            Assert.Equal(" い", AppUtility.Mid("あいう", 1, 3, true));
            Assert.Equal("見本  ", AppUtility.PadRbyte("見本", 6, ' '));
            Assert.Equal("0012", AppUtility.PadLbyte("12", 4, '0'));
            // An input that is too long is cut from the left, keeping the rightmost 3 bytes.
            Assert.Equal("CDE", AppUtility.PadLbyte("ABCDE", 3, ' '));
            Assert.Equal("あ　 ", AppUtility.PadSP("あ", 5, PadTypeKind.TwoBytes));
            // The width includes the sign position. -12 in a width of 5 gives - plus 0012, and a
            // positive value gets a space there instead, so 1.5 with width 4 and 2 decimals is '
            // 001.50'.
            Assert.Equal("-0012", AppUtility.PadZF(-12m, 5));
            Assert.Equal(" 001.50", AppUtility.PadZF(1.5m, 4, 2));
            // GetExSign reads such padded, signed text back into a decimal.
            Assert.Equal(-12m, AppUtility.GetExSign("-0012"));
        }

        [Fact]
        public void SettingReaderFindsTextsInTheSettingsFiles()
        {
            Tool.NewDatabase();
            // System.xml is overwritten so that it holds only the CommonPage entry, which the
            // Error lookup below reads.
            File.WriteAllText(Path.Combine(Tool.Settings, "System.xml"), "<Setting><CommonPage><Page name=\"Error\">error.html</Page></CommonPage></Setting>");

            Assert.Equal("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Tool.Database, SettingReader.GetText(TextKind.DBConnection, null));
            Assert.Equal("登録しました。", SettingReader.GetText(TextKind.Message, "M001"));
            Assert.Equal("error.html", SettingReader.GetText(TextKind.CommonPage, "Error"));
            // An unknown message code throws XmlException rather than returning an empty value.
            Assert.Throws<XmlException>(() => SettingReader.GetText(TextKind.Message, "M999"));
        }
    }
}
