/*
 * Holds the program's shared constants: the default DBMS kind, appSettings key names for XML
 * paths, connection strings and database user names, the command timeout, database error numbers
 * paired with the Japanese messages shown for them, the return-value parameter name, a program ID
 * for log entries, and three background colors. All members except the colors are const, and C#
 * copies a const value into every assembly that uses it, so changing one means rebuilding those
 * assemblies. The colors are plain public static fields, because Color is a struct and cannot be
 * const. Since they are not readonly, any code can reassign them at run time. ErrNo_NoTable is a
 * string, unlike the other error numbers, because OleDbDataCommand.GetDataTable compares it with
 * an OLE DB SQLState string.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;

namespace Core.Common
{
    /// <summary>
    ///     定数管理クラスです。
    ///     各定数の説明については、別途設計書「引数リスト」を参照ください。
    /// </summary>
    public static class ConstClass
    {
        #region 定数(共通)

        /// <summary>
        /// This fixes OleDb as the concrete provider. It is a different value from
        /// DbmsType.Default, which is the separate enum member meaning "use the configured DBMS".
        /// </summary>
        public const DbmsType DefaultDbmsType = DbmsType.OleDb;

        #endregion

        #region 定数(Config)
        // ///////////////
        // //パス
        // ///////////////
        // ////ファイルパス
        ////システム管理用の定義体NXMLまでのフルパスをキーとする。
        public const String CommonXmlFilePath = "UserXmlPath";

        //////A4帳票テンプレートのパスをキーとする。
        public const String A4ReportPath = "A4ReportPath";

        // //////////////////
        // ////DB接続文字列  
        // //////////////////
        ////システム管理用テーブルへの接続文字列をキーとする。

        /// <summary>DB接続文字列</summary>
        public const String DbConnectionKey = "DBConnection";

        /// <summary>DB接続文字列(0)</summary>
        public const String DbConnectionKey0 = "DBConnection0";

        /// <summary>DB接続文字列(1)</summary>
        public const String DbConnectionKey1 = "DBConnection1";

        /// <summary>DB接続文字列(2)</summary>
        public const String DbConnectionKey2 = "DBConnection2";

        /// <summary>DB接続文字列(3)</summary>
        public const String DbConnectionKey3 = "DBConnection3";

        /// <summary>DB接続文字列(4)</summary>
        public const String DbConnectionKey4 = "DBConnection4";

        /// <summary>DBユーザー名(0)</summary>
        public const String DbUser0 = "OracleUser0";

        /// <summary>DBユーザー名(1)</summary>
        public const String DbUser1 = "OracleUser1";

        /// <summary>DBユーザー名(2)</summary>
        public const String DbUser2 = "OracleUser2";

        /// <summary>DBユーザー名(3)</summary>
        public const String DbUser3 = "OracleUser3";

        /// <summary>DBユーザー名(4)</summary>
        public const String DbUser4 = "OracleUser4";
        #endregion

        #region 定数(Command)

        /// <summary>
        /// ストアドプロシージャのタイムアウト時間[秒]
        /// </summary>
        public const Int32 DefaultCommandTimeout = 600;

        /// <summary>他のユーザーがデータを更新していた場合のエラー番号(SQLServer)</summary>
        public const int ErrNo_Exclusive = 532;

        /// <summary>他のユーザーがデータを更新していた場合のエラーメッセージ(SQLServer)</summary>
        public const string ErrMsg_Exclusive = "他のユーザーがデータを更新した可能性があります。";

        /// <summary>キーの値が重複した場合のエラー番号(SQLServer)</summary>
        public const int ErrNo_KeyExistence = 2627;

        /// <summary>キーの値が重複した場合のエラーメッセージ(SQLServer)</summary>
        public const string ErrMsg_KeyExistence = "登録データのキーの値は既にテーブル上に存在します。";

        /// <summary>外部キー制約のテーブルに参照されている場合のエラー番号(SQLServer)</summary>
        public const int ErrNo_NoReference = 547;

        /// <summary>外部キー制約のテーブルに参照されている場合のエラーメッセージ(SQLServer)</summary>
        public const string ErrMsg_NoReference = "利用しているコードが削除されています。";

        /// <summary>EXCEL SHEET名が相違している場合のエラー番号</summary>
        public const string ErrNo_NoTable = "3125";

        /// <summary>EXCEL SHEET名が相違している場合のエラーメッセージ</summary>
        public const string ErrMsg_NoTable = "シート名が相違しています。";

        /// <summary>ファイルが開けない場合のエラーメッセージ</summary>
        public const string ErrMsg_FileOpen = "ファイルが開けません。";

        /// <summary> General Error(-1)の場合</summary>
        public const int ErrNo_General = -1;

        /// <summary> General Error(-1)の場合　エラーメッセージ</summary>
        public const string ErrMsg_General = "ストアドプロシージャでエラーが発生しました。";

        /// <summary>APサーバでのエラー番号</summary>
        public const int ErrNo_UserErr = 50000;

        ////リターンパラメータ名

        /// <summary>戻り値のキー名</summary>
        public const String RetValue = "RETURN_VALUE";
        #endregion

        #region プログラムID
        // ////////////////////////////////////////////////////////////////////////
        // //0001　ログイン画面
        // ////////////////////////////////////////////////////////////////////////
        /// <summary>プログラムID「ログイン（ログ書き込み用の識別子に利用）」</summary>
        public const string PgmId_0001 = "Login";
        #endregion

        #region 定数(表示色)
        /// <summary>白色</summary>
        public static Color Color_Nutral = Color.FromArgb(0xff, 0xff, 0xff);
        /// <summary>淡い水色</summary>
        public static Color Color_ReadOnly = Color.FromArgb(0xc0, 0xff, 0xff);
        /// <summary>淡い赤色</summary>
        public static Color Color_Error = Color.FromArgb(0xff, 0xc0, 0xc0);
        #endregion
    }
}
