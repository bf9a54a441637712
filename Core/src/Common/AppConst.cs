using System.Windows.Forms;

namespace Core.Common
{
	/// <summary>
	/// AppConst の概要の説明です。
	/// </summary>
	public class AppConst
	{
		// 入金コードの設定
		public const int NYUKIN_BANK_CD = 10300;		// 銀行コード
		/// <summary>
		/// Together with NYUKIN_BANK_CD this sets the code values used for deposits.
		/// </summary>
		public const int NYUKIN_KMK_CD = 2;				// 科目コード

		// エラーメッセージを一元管理
        /// <summary>
        /// 他の利用者がデータを更新中:楽観的排他エラー時のメッセージ
        /// 20061106
        /// </summary>
		public const string ErrMsg_RESOURCE_BUSY = "他の利用者がデータを更新中です。";
	}
}
