namespace Core.Common
{
	/// <summary>
	/// Oracleで使用する定数をまとめたクラスです
	/// </summary>
	public static class OracleConst
	{
		/// <summary>
		/// OracleClient用のDLL名
		/// </summary>
		public const string DmbsClient = "Oracle.DataAccess.Client";

		/// <summary>
		/// 一意制約違反はORA-00001: 整合性制約に違反しています。
		/// </summary>
		public const int ErrNo_ORA_DUP_VAL_ON_INDEX = 1;
		/// <summary>
		/// 一意制約違反MSG
		/// </summary>
		public const string ErrMsg_ORA_DUP_VAL_ON_INDEX = "登録データは既に登録されています。";
		/// <summary>
		/// ORA_NO_REFERENCE
		/// </summary>
		public const int ErrNo_ORA_NO_REFERENCE = 2291;
		/// <summary>
		/// ORA_NO_REFERENCEのMSG
		/// </summary>
		public const string ErrMsg_ORA_NO_REFERENCE = "整合性制約に違反しています。";
		/// <summary>
		/// ORA_NO_REFERENCE_LIMIT
		/// </summary>
		public const int ErrNo_ORA_NO_REFERENCE_LIMIT = 2292;
		/// <summary>
		/// ORA_NO_REFERENCE_LIMITのMSG
		/// </summary>
		public const string ErrMsg_ORA_NO_REFERENCE_LIMIT = "整合性制約に違反しています。";
		/// <summary>
		/// ORA_RESOURCE_BUSY
		/// </summary>
		public const int ErrNo_ORA_RESOURCE_BUSY = 54;
		/// <summary>
		/// ORA_RESOURCE_BUSYのMSG
		/// </summary>
		public const string ErrMsg_ORA_RESOURCE_BUSY = "他の利用者がデータを更新中です。";
		/// <summary>
		/// ORA_TIMEOUT_ON_RESOURCE
		/// </summary>
		public const int ErrNo_ORA_TIMEOUT_ON_RESOURCE = 51;
		/// <summary>
		/// ORA_TIMEOUT_ON_RESOURCEのMSG
		/// </summary>
		public const string ErrMsg_ORA_TIMEOUT_ON_RESOURCE = "データ操作時に、タイムアウトに達しました。";
		/// <summary>
		/// 現在の仕様では、DbParameterに意図せず0の値を持っている時は
		/// ERRNO:0にて、返却することとしている為、その値を追加。
		/// </summary>
		public const int ErrNo_ORA_INIT_VALUE = 0;
		/// <summary>
		/// ORA_INIT_VALUEのMSG
		/// </summary>
		public const string ErrMsg_ORA_INIT_VALUE = "ストアドで予期せぬエラーが発生しました。";
		/// <summary>
		/// 戻り値を表す定数
		/// </summary>
		public const string ReturnValue = "RETURN_VALUE";

		/// <summary>
		/// テーブルに存在してあり得る更新回数の範囲の最小値
		/// </summary>
		public const long DbValue_UPD_CNT_START = 1;

		/// <summary>
		/// テーブルに存在してあり得る更新回数の範囲の最大値
		/// </summary>
		public const long DbValue_UPD_CNT_END = 999999999;

		/// <summary>
		/// DB NUMBER型パラメータが受け付けることができる値の最大値
		/// </summary>
		public const long DbValue_SEQUENCE_MAXVALUE = 999999999999999999;
	}
}
