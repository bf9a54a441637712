// Stand-in for the installed EB support tool (FURIWAKE.exe), which cannot be had here. Run in its
// own folder, it records itself there the way EltaTix reads it: the registry values of
// CodeConst.SYSTEM with Windows-style paths, an ini file, and the database with the tables of
// schema.sql (created when missing; the data already in it stays).
using System;
using System.IO;
using Core.Common;
using Microsoft.Win32;
using Mono.Data.Sqlite;

namespace EBSupportTool
{
    public static class Program
    {
        static void Main()
        {
            Setup(AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>
        /// フォルダにEBサポートツールの登録情報・iniファイル・データベースを作成します。
        /// </summary>
        public static void Setup(string folder)
        {
            string ini = Path.Combine(folder, "FURIWAKE.ini");
            string db = Path.Combine(folder, "FURIWAKE.mdb");

            File.WriteAllText(ini, "[SetUp]\r\nDBPath=" + ToWindowsPath(db) + "\r\n");

            using (Stream stream = typeof(Program).Assembly.GetManifestResourceStream("EBSupportTool.schema.sql"))
            using (StreamReader reader = new StreamReader(stream))
            using (SqliteConnection con = new SqliteConnection("Data Source=" + db))
            {
                con.Open();
                SqliteCommand cmd = con.CreateCommand();
                cmd.CommandText = reader.ReadToEnd();
                cmd.ExecuteNonQuery();
            }

            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(CodeConst.SYSTEM.REG_PATH))
            {
                key.SetValue(CodeConst.SYSTEM.REGKEY_INI_PATH, ToWindowsPath(ini));
                key.SetValue(CodeConst.SYSTEM.REGKEY_DB_PATH, ToWindowsPath(db));
            }
        }

        private static string ToWindowsPath(string path)
        {
            return Path.GetFullPath(path).Replace('/', '\\');
        }
    }
}
