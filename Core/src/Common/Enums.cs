using System;

namespace Core.Common
{
    /// <summary>
    /// DBMS区分
    /// </summary>
    public enum DbmsType
    {
        /// <summary>
        /// デフォルト（App.configにて指定されたDBMSを適用する）
        /// </summary>
        Default = 1,

        /// <summary>
        /// SqlServer
        /// </summary>
        SqlServer,

        /// <summary>
        /// Oracle
        /// </summary>
        Oracle,

        /// <summary>
        /// OleDb
        /// </summary>
        OleDb,

        /// <summary>
        /// Odbc
        /// </summary>
        Odbc,

        /// <summary>
        /// Access
        /// </summary>
        Access
    }


    /// <summary>
    /// 連携データ区分
    /// </summary>
    public enum DbSrcType
    {
        /// <summary>
        /// デフォルト
        /// </summary>
        Default = 1,

        /// <summary>
        /// Certification
        /// </summary>
        Certification = 2,

        /// <summary>
        /// Business
        /// </summary>
        Business = 3,

        /// <summary>
        /// File
        /// </summary>
        File = 4
    }

    /// <summary>
    /// データ型
    /// </summary>
    public enum DataType
    {
        /// <summary>
        /// デフォルト
        /// </summary>
        Default = 1,

        /// <summary>
        /// BIG INT
        /// </summary>
        BigInt,

        /// <summary>
        /// BINARY
        /// </summary>
        Binary,

        /// <summary>
        /// BIT
        /// </summary>
        Bit,

        /// <summary>
        /// CHAR
        /// </summary>
        Char,

        /// <summary>
        /// DATETIME
        /// </summary>
        DateTime,

        /// <summary>
        /// DECIMAL
        /// </summary>
        Decimal,

        /// <summary>
        /// FLOAT
        /// </summary>
        Float,

        /// <summary>
        /// IMAGE
        /// </summary>
        Image,

        /// <summary>
        /// INT
        /// </summary>
        Int,

        /// <summary>
        /// MONEY
        /// </summary>
        Money,

        /// <summary>
        /// NCHAR
        /// </summary>
        NChar,

        /// <summary>
        /// NTEXT
        /// </summary>
        NText,

        /// <summary>
        /// NVARCHAR
        /// </summary>
        NVarChar,

        /// <summary>
        /// REAL
        /// </summary>
        Real,

        /// <summary>
        /// SMALLDATETIME
        /// </summary>
        SmallDateTime,

        /// <summary>
        /// SMALLINT
        /// </summary>
        SmallInt,

        /// <summary>
        /// SMALLMONEY
        /// </summary>
        SmallMoney,

        /// <summary>
        /// TEXT
        /// </summary>
        Text,

        /// <summary>
        /// TIMESTAMP
        /// </summary>
        Timestamp,

        /// <summary>
        /// TINYINT
        /// </summary>
        TinyInt,

        /// <summary>
        /// VARBINARY
        /// </summary>
        VarBinary,

        /// <summary>
        /// VARCHAR
        /// </summary>
        VarChar,

        /// <summary>
        /// Oracle REF CURSOR type
        /// </summary>
        RefCursor
    }

    /// <summary>
    /// CSVファイルの出力形式を表します。
    /// </summary>
    public enum CsvTypeKbn
    {
        /// <summary>文字列形式（""で囲む）</summary>
        Text = 1,
        /// <summary>CSV形式（,で区切る）</summary>
        Comma = 2,
        /// <summary>TAB区切り</summary>
        Tab = 3
    }
}
