/*
 * Wraps a DbCommand that must be a SqlCommand, builds typed SqlParameters, runs queries and
 * updates, and turns errors into AppExceptions. GetDataSet and DoUpdate share one pattern. For
 * stored procedures, a return-value parameter is added before execution and checked afterwards.
 * Any exception goes through ErrCatch, which always throws, and SystemLogIns runs in finally
 * whether the call succeeded or not. Output values are read back by name through
 * GetOutputParameter after execution.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Core.Dto;

namespace Core.Common {

    /// <summary>
    /// SQLを発行するデータコマンド
    /// </summary>
    public class SqlDataCommand : DataCommand {

        /// <summary>
        /// Hidden so every instance gets a command through SetCommand, which sets the text type and
        /// the default timeout.
        /// </summary>
        private SqlDataCommand() : base() {}

        public SqlDataCommand(DbCommand cmd) {
            SetCommand(cmd, null);
        }
     
        public SqlDataCommand(DbCommand cmd, ClientInfo clientInfo) {
            SetCommand(cmd, clientInfo);
        }
    
        /// <summary>
        /// Fills one new table named tableName and returns the DataSet only on success, since every
        /// failure ends in an exception from ErrCatch.
        /// </summary>
        public override DataSet GetDataSet(string tableName) {
            string errMsg = "";
            int returnCode = 0;
            DataSet ds = new DataSet();
            try {
                if(cmd.CommandType == CommandType.StoredProcedure) {
                    // The return-value parameter must exist before Fill so the procedure's RETURN
                    // value can be read afterwards.
                    AddParameter(ConstClass.RetValue, 0, DataType.Int, ParameterDirection.ReturnValue);
                }
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = (SqlCommand)cmd;
                ds.Tables.Add(tableName);
                sda.Fill(ds.Tables[tableName]);
                if(cmd.CommandType == CommandType.StoredProcedure) {
                    // The cast assumes an int return value, which is readable once Fill has
                    // finished with the results.
                    returnCode = (int)sda.SelectCommand.Parameters[ConstClass.RetValue].Value;
                    // Two reserved return codes become AppExceptions with fixed messages; any
                    // other code counts as success.
                    if(returnCode == ConstClass.ErrNo_Exclusive) {
                        throw new AppException(ConstClass.ErrMsg_Exclusive);
                    } else if(returnCode == ConstClass.ErrNo_General) {
                        throw new AppException(ConstClass.ErrMsg_General);
                    }
                }
            }
            catch (Exception ex) {
                // The message is kept for the log before ErrCatch rethrows; the AppExceptions
                // thrown just above also pass through here.
                errMsg = ex.Message;
                ErrCatch(ex);
            }
            finally {
                SystemLogIns(errMsg);
            }
            return ds;
        }
    
        public override DataTable GetDataTable() {
            return GetDataSet("Table1").Tables["Table1"];
        }

        /// <summary>
        /// For text commands the result is the affected-row count from ExecuteNonQuery; for stored
        /// procedures it is replaced by the procedure's return value.
        /// </summary>
        public override int DoUpdate() {
            string errMsg = "";
            int returnCode = 0;
            try {
                if(cmd.CommandType == CommandType.StoredProcedure) {
                    AddParameter(ConstClass.RetValue, 0, DataType.Int, ParameterDirection.ReturnValue);
                }
                returnCode = cmd.ExecuteNonQuery();
                if(cmd.CommandType == CommandType.StoredProcedure) {
                    returnCode = (int)cmd.Parameters[ConstClass.RetValue].Value;
                    if(returnCode == ConstClass.ErrNo_Exclusive) {
                        throw new AppException(ConstClass.ErrMsg_Exclusive);
                    } else if(returnCode == ConstClass.ErrNo_General) {
                        throw new AppException(ConstClass.ErrMsg_General);
                    }
                }
            }
            catch (Exception ex) {
                errMsg = ex.Message;
                ErrCatch(ex);
            }
            finally {
                SystemLogIns(errMsg);
            }
            return returnCode;
        }
    
        public override void DoExecute() {
        
        }

        /// <summary>
        /// Maps an error by the text before the first comma of its message. For a message such as
        /// 123,text, the prefix 123 is compared with the string forms of the exclusive, key-exists
        /// and no-reference codes. With no comma, or one at index 0, the prefix stays empty and the
        /// original exception is rethrown.
        /// </summary>
        private void ErrCatch(Exception ex) {
            string msg = ex.Message;
            int dbCode = msg.IndexOf(",");
            string errCode = "";
            if(0 < dbCode) {
                errCode = msg.Substring(0, dbCode);
            }
            if(errCode == ConstClass.ErrNo_Exclusive.ToString()) {
                throw new AppException(ConstClass.ErrMsg_Exclusive);

            } else if (errCode == ConstClass.ErrNo_KeyExistence.ToString()) {
                throw new AppException(ConstClass.ErrMsg_KeyExistence);
            } else if (errCode == ConstClass.ErrNo_NoReference.ToString()) {
                throw new AppException(ConstClass.ErrMsg_NoReference);
            } else {
                throw ex;   
            }
        }

        /// <summary>
        /// Reads by parameter name after the command has run; a name never added throws from the
        /// collection.
        /// </summary>
        public override object GetOutputParameter(string key) {
            return cmd.Parameters[key].Value;
        } 

        /// <summary>
        /// Maps the framework DataType to SqlDbType; any type not listed below stays VarChar.
        /// </summary>
        public override void AddParameter(string key, object value, DataType type, ParameterDirection direction) {
            SqlParameter param = new SqlParameter();
            param.ParameterName = key;
            param.Value = value;
            param.Direction = direction;
            SqlDbType sqlDbType = SqlDbType.VarChar;
            switch(type) {
                case DataType.Char:
                    sqlDbType = SqlDbType.Char;
                    break;
                case DataType.VarChar:
                    sqlDbType = SqlDbType.VarChar;
                    break;
                case DataType.Text:
                    sqlDbType = SqlDbType.Text;
                    break;
                case DataType.Int:
                    sqlDbType = SqlDbType.Int;
                    break;
                case DataType.SmallInt:
                    sqlDbType = SqlDbType.SmallInt;
                    break;
                case DataType.TinyInt:
                    sqlDbType = SqlDbType.TinyInt;
                    break;
                case DataType.BigInt:
                    sqlDbType = SqlDbType.BigInt;
                    break;
                case DataType.Decimal:
                    sqlDbType = SqlDbType.Decimal;
                    break;
                case DataType.Money:
                    sqlDbType = SqlDbType.Money;
                    break;
                case DataType.SmallMoney:
                    sqlDbType = SqlDbType.SmallMoney;
                    break;
                case DataType.Float:
                    sqlDbType = SqlDbType.Float;
                    break;
                case DataType.Real:
                    sqlDbType = SqlDbType.Real;
                    break;
                case DataType.DateTime:
                    sqlDbType = SqlDbType.DateTime;
                    break;
                case DataType.SmallDateTime:
                    sqlDbType = SqlDbType.SmallDateTime;
                    break;
                case DataType.Timestamp:
                    sqlDbType = SqlDbType.Timestamp;
                    break;
                case DataType.Bit:
                    sqlDbType = SqlDbType.Bit;
                    break;
                case DataType.Binary:
                    sqlDbType = SqlDbType.Binary;
                    break;
                case DataType.VarBinary:
                    sqlDbType = SqlDbType.VarBinary;
                    break;
                case DataType.Image:
                    sqlDbType = SqlDbType.Image;
                    break;
                case DataType.NChar:
                    sqlDbType = SqlDbType.NChar;
                    break;
                case DataType.NVarChar:
                    sqlDbType = SqlDbType.NVarChar;
                    break;
                case DataType.NText:
                    sqlDbType = SqlDbType.NText;
                    break;
                case DataType.Default:
                    sqlDbType = SqlDbType.VarChar;
                    break;
            }
            param.SqlDbType = sqlDbType;
            // Output VarChar parameters need an explicit size to receive a value; 8000 is SQL
            // Server's largest non-MAX varchar length.
            if(direction == ParameterDirection.Output || direction == ParameterDirection.InputOutput) {
                if(sqlDbType == SqlDbType.VarChar) {
                    param.Size = 8000;
                }
            }
            // Pure output parameters start as an empty string, replacing the value the caller
            // passed.
            if(direction == ParameterDirection.Output) {
                param.Value = "";
            }
        
            // The cast throws InvalidCastException unless the wrapped command is a SqlCommand; the
            // local name hides the field.
            SqlCommand cmd = (SqlCommand)this.cmd;
            cmd.Parameters.Add(param);
        }

        /// <summary>
        /// Uses a DataAccess of its own with no transaction, so the caller's command and
        /// transaction are not used. Any failure is swallowed and the connection is closed in
        /// finally.
        /// </summary>
        private void SystemLogIns(string errMsg) {
            DataAccess da = new DataAccess(null, clientInfo);
            try {
                // ERRORLOG
                int i = 0;
                string query = "";
                {
                    // Joins each parameter's name and value with commas, e.g. @a=1 and @b=x give
                    // @a,1,@b,x, with no trailing comma.
                    for(i = 0; i < cmd.Parameters.Count; i ++) {
                        query = query + cmd.Parameters[i] + "," + cmd.Parameters[i].Value;
                        if(i + 1 != cmd.Parameters.Count) {
                            query = query + ",";
                        }
                    }
                }
                SqlCommand cmdErr = (SqlCommand)da.CreateDbCommand();
                cmdErr.ExecuteNonQuery();
            }
            catch (Exception) {
                //ログインサートの際のエラーは処理しない。処理として続ける
            }
            finally {
                da.Close();
            }
        }
    }
}
