namespace Core.Common
{
	#region Enumクラス

	/// <summary>
	/// テキストの種類を管理する。
	/// </summary>
	public enum TextKind
	{
		#region 共通

		/// <summary>
		/// 共通画面（DBに接続できない時のPageを共通にしているため使用する。）
		/// </summary>
		CommonPage = 101,

		/// <summary>
		/// ポップアップ用の共通画面（DBに接続できない時のPageを共通にしているため使用する。）
		/// </summary>
		CommonPopUpPage = 102,

		#endregion

		#region KB

		/// <summary>
		/// DB接続文字列
		/// </summary>
		DBConnection = 201,

		/// <summary>
		/// SYS_EVENT_LOGのログ
		/// </summary>
		EventLog = 202,

		/// <summary>
		/// SQL
		/// </summary>
		SQL = 203,

		/// <summary>
		/// URL
		/// </summary>
		URL = 204,

		/// <summary>
		/// FilePath
		/// </summary>
		FilePath = 205,

		/// <summary>
		/// PopUpPage
		/// </summary>
		PopUpPage = 206,

		/// <summary>
		/// Message
		/// </summary>
		Message = 207,

		/// <summary>
		/// SMTPサーバ
		/// </summary>
		SmtpServer = 208,

		#endregion


	}

	/// <summary>
	/// 文字列判定時どのような判定をしたいか。
	/// </summary>
	public enum ValidateKind
	{
		/// <summary>
		/// 2バイト文字のみ
		/// </summary>
		TwoBytesOnly = 1,

		/// <summary>
		/// 1バイト文字のみ
		/// </summary>
		OneByteOnly = 2,

		/// <summary>
		/// 1バイト文字のみ（ｶﾅ不可）
		/// </summary>
		OneByteWithoutKana = 3,

		/// <summary>
		/// 1バイト数値のみ（小数点含む。±）
		/// </summary>
		StrictOneByteNumericOnly = 4,

		/// <summary>
		/// 1バイト数値のみ（±不可）
		/// </summary>
		OneByteNumericOnly = 5,

		/// <summary>
		/// 1バイト半角通貨科目のみ（「-」マイナス価は含めない）
		/// </summary>
		OneByteCurrencyOnly = 6,

		/// <summary>
		/// 1バイト英数字のみ
		/// </summary>
		OneByteAlphabetNumericOnly = 7,
	}

	/// <summary>
	/// 文字列埋め込み時どのような文字で埋めたいか
	/// </summary>
	public enum PadTypeKind
	{
		/// <summary>
		/// 2バイト文字
		/// </summary>
		TwoBytes = 1,

		/// <summary>
		/// 1バイト文字
		/// </summary>
		OneByte = 2,
	}

	#endregion
}
