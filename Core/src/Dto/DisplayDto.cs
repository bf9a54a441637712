using System;

namespace Core.Dto
{
    /// <summary>
    /// データ引渡しクラス
    /// </summary>
    public class DisplayDto
    {
        #region フィールド
        /// <summary>
        /// 処理ID
        /// </summary>
        public Nullable<int> SYORIID;

        /// <summary>
        /// キー名
        /// </summary>
        public string KEYNAME;

        /// <summary>
        /// 保存値
        /// </summary>
        public string SAVEVALUE;

        /// <summary>
        /// No comment on the field shows how it is used, so keep its name in step with any query
        /// that fills it.
        /// </summary>
        public string LIKE_KEYNAME;
        #endregion
    }
}
