/*
 * Provides static helpers for work files: delete, copy-over, whole-file binary read and write, and
 * Shift_JIS text read and write. Deletes and copies go through SetReadOnlyOff so that read-only
 * files do not block them; SaveBinaryFile and SaveFile reach it through DeleteWorkFile, and
 * WriteFile calls it directly. All text methods use Shift_JIS, so text written by SaveFile or
 * WriteFile reads back the same through ReadFile. Readers and writers are closed in finally
 * blocks, so an exception does not leave a file open.
 */
using System;
using System.Text;
using System.IO;

namespace Core.Common
{
    /// <summary>
    ///[概  要] ファイルユーティリティ
    ///[説  明] ファイルの読込処理や書き込み等を行うユーティリティクラス
    /// </summary>
    public class XFile
    {
        //===========================================================
        // コンストラクタ
        //===========================================================
        public XFile()
        {
        }

        /// <summary>
        /// Read only属性をOffにする（書込／上書／削除のため）
        /// </summary>
        private static void SetReadOnlyOff(String sfile)
        {
            // Does nothing for a missing file or one that is not read-only. Otherwise it sets all
            // attributes to Normal, which also clears flags such as Hidden.
            if (File.Exists(sfile) && 
                ((File.GetAttributes(sfile) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly))
            {
                File.SetAttributes(sfile, FileAttributes.Normal);
            }
        }

        /// <summary>
        /// Workファイルを削除する。
        /// </summary>
        public static void DeleteWorkFile(String sfile)
        {
            // A missing file is silently ignored. The read-only flag is cleared first because
            // File.Delete refuses read-only files.
            if (File.Exists(sfile))
            {
                SetReadOnlyOff(sfile);
                File.Delete(sfile);
            }
        }

        /// <summary>
        /// Workファイルを上書する。
        /// </summary>
        public static void CopyWorkWile(String sfileSrc, String sfileDest)
        {
            // If the source is missing, nothing happens and no error is raised. The destination is
            // deleted first, clearing its read-only flag, and the copy's read-only flag is cleared
            // afterwards as well.
            if (File.Exists(sfileSrc))
            {
                DeleteWorkFile(sfileDest);                
                File.Copy(sfileSrc, sfileDest, true);
                SetReadOnlyOff(sfileDest);
            }
        }
       
        //Byte配列型としてファイルを読み込みファイルのサイズ分だけのデータを返す。
        public static byte[] LoadBinaryFile(string sfile)
        {
            // Returns null when the file is missing, or when it is 100 MB or larger, that is
            // 104857600 = 100 × 1024 × 1024 bytes. Otherwise it returns the whole content, and an
            // empty file gives a zero-length array.
            byte[] byteArray = null;
            FileStream fs = null;
            BinaryReader br = null;
            long fileLength;
            try
            {
                if (File.Exists(sfile))
                {
                    fs = new FileStream(sfile, FileMode.Open, FileAccess.Read);
                    br = new BinaryReader(fs);
                    fileLength = fs.Length;

                    //念のため
                    if ( fileLength < 104857600 /* ファイルサイズが１００ＭＢ未満の場合 */ )
                    {
                        // The cast to int cannot overflow, because the length was already checked
                        // to be below the limit.
                        byteArray = br.ReadBytes((int)fileLength);
                    }
                }
            }
            finally
            {
                // Closing the reader also closes the stream, and closing the stream a second time
                // has no effect.
                if (br != null)
                {
                    br.Close();
                }

                if (fs != null)
                {
                    fs.Close();
                }
            }
            return byteArray;
        }

        public static void SaveBinaryFile(string sfile, byte[] byteArray)
        {
            FileStream fs = null;
            BinaryWriter bw = null;
            try
            {
                // An existing file is removed through DeleteWorkFile, which clears its read-only
                // flag, before FileMode.Create writes a new one. A null byteArray makes Write
                // throw ArgumentNullException.
                if (File.Exists(sfile))
                {
                    DeleteWorkFile(sfile);
                }

                fs = new FileStream(sfile, FileMode.Create, FileAccess.Write); 
                bw = new BinaryWriter(fs);

                bw.Write(byteArray);
            }
            finally
            {
                if (bw != null)
                {
                    bw.Close();
                }

                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// ファイル保存処理を実施する
        /// </summary>
        public static void SaveFile(String sfile, String msg)
        {
            FileStream fs = null;
            StreamWriter sw = null;
            try
            {
                if (File.Exists(sfile))
                {
                    DeleteWorkFile(sfile);
                }
                // After the delete this always starts a new file even though append is true,
                // written in Shift_JIS as WriteFile does; fs is never assigned.
                sw = new StreamWriter(sfile, true, Encoding.GetEncoding("Shift_JIS"));
                // WriteLine adds a line terminator after msg.
                sw.WriteLine(msg);
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// ファイル出力処理を実施する
        /// </summary>
        public static void WriteFile(String sfile, String msg, Boolean append)
        {

            StreamWriter sw = null;
            try
            {
                // The read-only flag is cleared so the file can be opened for writing. With append
                // true the text goes to the end of the file, and with false the file is replaced;
                // either way a line terminator follows msg.
                SetReadOnlyOff(sfile);
                //Outputした文字列は追加だったら、appendはTrueにする。
                sw = new StreamWriter(sfile, append, Encoding.GetEncoding("Shift_JIS"));
                sw.WriteLine(msg);
                // The second Close in the finally block is harmless after this one.
                sw.Close();
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// ファイル読込処理を実施する
        /// </summary>
        public static String ReadFile(String sfile)
        {
            StreamReader sr = null;
            try
            {
                // A missing file makes the StreamReader constructor throw. ReadToEnd returns the
                // entire content as one string.
                sr = new StreamReader(sfile, Encoding.GetEncoding("Shift_JIS"));
                string strRead = sr.ReadToEnd();
                sr.Close();
                
                return strRead;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }
        /// <summary>
        /// ファイルが存在するかどうかチェックする
        /// </summary>
        public static Boolean IsFile(String sfile)
        {
            // Returns false for a directory path and for a null or empty path, exactly as
            // File.Exists does.
            if (File.Exists(sfile))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
