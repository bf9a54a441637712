namespace Core.Dto
{
    /// <summary>
    /// CODEに関連するDtoクラスです
    /// </summary>
    public class CodeDto
    {
        /// <summary>
        /// CODEを選択する時に使用するパラメータクラスです
        /// </summary>
        public class SelectCode
        {
            /// <summary>
            /// KODE区分
            /// </summary>
            public int? CODE_KBN;
            /// <summary>
            /// CODE番号
            /// </summary>
            public int? CODE_NO;
            /// <summary>
            /// CODE名
            /// </summary>
            public string CODE_NAME;
        }
        /// <summary>
        /// CODEを選択(ロック取得)する時に使用するパラメータクラスです
        /// </summary>
        public class SelectLockCode
        {
            /// <summary>
            /// KODE区分
            /// </summary>
            public int? CODE_KBN;
            /// <summary>
            /// CODE番号
            /// </summary>
            public int? CODE_NO;
            /// <summary>
            /// CODE名
            /// </summary>
            public string CODE_NAME;
        }

        /// <summary>
        /// CODEを登録する時に使用するパラメータクラスです
        /// </summary>
        public class InsertCode
        {
            /// <summary>
            /// KODE区分
            /// </summary>
            public int? CODE_KBN;
            /// <summary>
            /// CODE番号
            /// </summary>
            public int? CODE_NO;
            /// <summary>
            /// CODE名
            /// </summary>
            public string CODE_NAME;
        }
        /// <summary>
        /// CODEを更新する時に使用するパラメータクラスです
        /// </summary>
        public class UpdateCode
        {
            /// <summary>
            /// KODE区分KEY
            /// </summary>
            public int? CODE_KBN_KEY;
            /// <summary>
            /// CODE番号KEY
            /// </summary>
            public int? CODE_NO_KEY;
            /// <summary>
            /// KODE区分
            /// </summary>
            public int? CODE_KBN;
            /// <summary>
            /// CODE番号
            /// </summary>
            public int? CODE_NO;
            /// <summary>
            /// CODE名
            /// </summary>
            public string CODE_NAME;
        }

    }
}
