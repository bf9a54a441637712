/// <summary>
/// CodeConst の概要の説明です
/// </summary>
namespace Core.Common
{
	/// <summary>
	/// Holds only constants, grouped in the nested classes SYSTEM and FLD and reached as
	/// CodeConst.SYSTEM.X or CodeConst.FLD.X.
	/// </summary>
	public class CodeConst
	{
		public CodeConst()
		{}

		//---------------------------------------------
		//
		//	アプリケーション共通定数
		//
		//---------------------------------------------
		public class SYSTEM
		{
			public const string APP_ID			= "EltaTix";						// アプリケーション識別子
			public const string APP_NAME		= "銀行・支店情報の更新";		// アプリケーション名
			public const string FONT_NAME		= "ＭＳ ゴシック";				// 使用フォント
			public const float	FONT_SIZE		= 10;							// フォントサイズ
			/// <summary>
			/// Verbatim string, so each backslash is literal.
			/// </summary>
			public const string REG_PATH		= @"Software\りそなEB\SetUp";	// AP用レジストリPath

			public const string REGKEY_DB_PATH	= "DBPath";
			public const string REGKEY_INI_PATH	= "INIPath";
			public const string EBST_NAME		= "FURIWAKE.exe";				// EBST.exe名
		}
		/// <summary>
		/// Integer sizes named per item; together they add up to 202, with CRLF's 2 included.
		/// </summary>
		public class FLD
		{
			public const int TYPE	= 1;
			public const int BCODE	= 4;
			public const int SCODE	= 3;
			public const int KANA	= 15;
			public const int NAME	= 30;
			public const int DATE	= 8;
			public const int DUMMY	= 139;
			/// <summary>
			/// Two, the length of a carriage return plus line feed.
			/// </summary>
			public const int CRLF	= 2;
		}
	}
}
