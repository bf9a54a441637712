namespace Core.Common
{
    /// <summary>
    /// 使用するデータベースの情報です。DB接続を行うときに使用します。
    /// </summary>
    public class DbSetting
    {

        
        /// <summary>
        /// データベース種類
        /// </summary>
        public DbmsType Dbms = DbmsType.Default;
        /// <summary>
        /// DSN等データベースへ接続する情報
        /// </summary>
        public string DbSrc = "";
    }


}
