using System;

namespace Core.Dto
{
    /// <summary>
    ///[概  要] 操作ログ用Dtoクラス
    ///[説  明] 操作ログ用Dtoクラス
    /// </summary>
    public class OpelogDto
    {
        /// <summary>
        ///番号
        /// </summary>
        public Int64? LogNo;

        /// <summary>
        ///取得日時
        /// </summary>
        public DateTime? SyoriDate;

        /// <summary>
        ///利用者名
        /// </summary>
        public String RiyousyaName;

        /// <summary>
        ///処理内容
        /// </summary>
        public String SyoriNaiyou;
    }
}
