namespace Core.Dto
{
    /// <summary>
    /// Dto クラス
    /// </summary>
    public class CnvDto
    {
        // 変換番号
        public long? menuNo;
        // データベース名
        public string menuName;
        // 変換モード
        public long? cnvMode;
        // 変換パターン
        public long? cnvPattern;
    }
}
