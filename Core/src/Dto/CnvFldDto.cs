namespace Core.Dto
{
    /// <summary>
    /// Dto クラス
    /// </summary>
    public class CnvFldDto
    {
        // 変換番号
        public long? CNVNO;
    }
}
