using System.Data;
using System.Data.Common;
using Core.Dto;

namespace Core.Common {

    /// <summary>
    /// コマンドするインタフェース
    /// </summary>
    public abstract class DataCommand {

        /// <summary>
        /// データコマンド
        /// </summary>
        protected DbCommand cmd = null;
        /// <summary>
        /// コマンド・タイムアウトする際に使用
        /// </summary>
        protected int commandTimeout = ConstClass.DefaultCommandTimeout;
        /// <summary>
        /// 利用者情報・フィールドする際に使用
        /// </summary>
        protected ClientInfo clientInfo = null;

        /// <summary>
        /// Subclasses must call SetCommand before any other member is used, because every setter
        /// writes through cmd.
        /// </summary>
        protected DataCommand() { }
    
        /// <summary>
        /// データコマンドを取得します。
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="clientInfo"></param>
        protected void SetCommand(DbCommand cmd, ClientInfo clientInfo) {
            this.cmd = cmd;
            // The type resets to Text and the stored timeout of 600 seconds is copied onto each
            // new command.
            SetCommandType(CommandType.Text);
            SetCommandTimeout(commandTimeout);
            this.clientInfo = clientInfo;
        }

        /// <summary>
        /// コマンドを設定します。
        /// </summary>
        /// <param name="text"></param>
        public void SetCommandText(string text) {
            cmd.CommandText = text;
        }
    
        /// <summary>
        /// コマンドタイムアウトを設定します。
        /// </summary>
        /// <param name="commandTimeout">タイムアウト時間（秒）</param>
        public void SetCommandTimeout(int commandTimeout) {
            // Zero or a negative value is ignored, leaving both the stored timeout and the
            // command's timeout as they were.
            if(0 < commandTimeout) {
                this.commandTimeout = commandTimeout;
                cmd.CommandTimeout = this.commandTimeout;
            }
        }
    
        /// <summary>
        /// クエリタイプを設定します。
        /// </summary>
        /// <param name="type"></param>
        public virtual void SetCommandType(CommandType type) {
            cmd.CommandType = type;
        }
    
        /// <summary>
        /// パラメータを追加します。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void AddParameter(string key, string value) {
            // Each typed overload only picks the DataType and passes Input direction; the provider
            // subclass decides how that DataType becomes a native parameter type.
            AddParameter(key, value, DataType.VarChar, ParameterDirection.Input);
        }
    
        /// <summary>
        /// パラメータを追加します。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void AddParameter(string key, int value) {
            AddParameter(key, value, DataType.Int, ParameterDirection.Input);
        }
    
        /// <summary>
        /// パラメータを追加します。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void AddParameter(string key, int? value) {
            // A null int? is boxed as null, and the parameter value handed on is null, not DBNull.
            AddParameter(key, value, DataType.Int, ParameterDirection.Input);
        }
    
        /// <summary>
        /// パラメータを追加します。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void AddParameter(string key, long value) {
            AddParameter(key, value, DataType.BigInt, ParameterDirection.Input);
        }
    
        /// <summary>
        /// パラメータを追加します。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void AddParameter(string key, long? value) {
            AddParameter(key, value, DataType.BigInt, ParameterDirection.Input);
        }
    
        /// <summary>
        /// パラメータを追加します。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void AddParameter(string key, decimal value) {
            AddParameter(key, value, DataType.Decimal, ParameterDirection.Input);
        }
    
        /// <summary>
        /// パラメータを追加します。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void AddParameter(string key, decimal? value) {
            AddParameter(key, value, DataType.Decimal, ParameterDirection.Input);
        }
    
        /// <summary>
        /// パラメータを追加します。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void AddParameter(string key, byte[] value) {
            AddParameter(key, value, DataType.Binary, ParameterDirection.Input);
        }
    
        /// <summary>
        /// パラメータを追加します。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void AddParameter(string key, bool value) {
            AddParameter(key, value, DataType.Bit, ParameterDirection.Input);
        }
    
        /// <summary>
        /// パラメータを追加します。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void AddParameter(string key, System.DateTime value) {
            AddParameter(key, value, DataType.DateTime, ParameterDirection.Input);
        }
    
        /// <summary>
        /// パラメータを追加します。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void AddParameter(string key, byte value) {
            AddParameter(key, value, DataType.TinyInt, ParameterDirection.Input);
        }
    
        /// <summary>
        /// パラメータを追加します。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void AddParameter(string key, object value) {
            // Any value not matched by a more specific overload lands here and is tagged NVarChar.
            AddParameter(key, value, DataType.NVarChar, ParameterDirection.Input);
        }
    
        /// <summary>
        /// 関数・データセットを取得します。
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public abstract System.Data.DataSet GetDataSet(string tableName);
    
        /// <summary>
        /// 処理結果・テーブルを取得します。
        /// </summary>
        /// <returns></returns>
        public abstract DataTable GetDataTable();
    
        /// <summary>
        /// テータを更新します。
        /// </summary>
        /// <returns></returns>
        public abstract int DoUpdate();
    
        /// <summary>
        /// コマンドを実行
        /// </summary>
        public abstract void DoExecute();
    
        /// <summary>
        /// 出力パラメータを取得します。
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public abstract object GetOutputParameter(string key);
    
        /// <summary>
        /// パラメータを追加します。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="type"></param>
        /// <param name="direction"></param>
        public abstract void AddParameter(string key, object value, DataType type, ParameterDirection direction);

        /// <summary>
        /// 利用者情報を設定・取得します。
        /// </summary>
        /// <returns></returns>
        public ClientInfo ClientInfo {
            get {
                return clientInfo;
            }
            set {
                clientInfo = value;
            }
        }
    }
}
