/*
 * Puts an OleDbCommand behind the DataCommand base, so DAO code can fill tables, run updates, read
 * output parameters and add typed parameters without using OLE DB types. The constructors pass the
 * command, and optionally the client info, to SetCommand. After that, every member works on the
 * base field cmd and casts it to OleDbCommand where provider types are needed. A cmd of another
 * type would throw InvalidCastException in GetDataSet and AddParameter. GetDataTable is built on
 * GetDataSet and turns the OLE DB sheet-name error into an AppException.
 */
using System;
using System.Data.Common;
using System.Data;
using System.Data.OleDb;

using Core.Dto;
using Core.Dao;
using Core.Common;

namespace Core.Common
{

    /// <summary>
    /// System.Data.OleDb.OleDbCommandのラッパークラスです。
    /// </summary>
    public class OleDbDataCommand : DataCommand
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private OleDbDataCommand() : base() 
        { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cmd">DBMS固有のDbCommand</param>
        public OleDbDataCommand(DbCommand cmd): base()
        { 
            // Client info is passed as null in this overload.
            this.SetCommand(cmd, null);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cmd">DBMS固有のDbCommand</param>
        /// <param name="clientInfo">クライアント情報</param>
        public OleDbDataCommand(DbCommand cmd, ClientInfo clientInfo)
            : base()
        {
            this.SetCommand(cmd, clientInfo);
        }

        /// <summary>
        /// データをDataSetで取得するのに用います。
        /// </summary>
        /// <returns>結果データセット</returns>
        public override DataSet GetDataSet(string tableName)
        {
            // An empty table with the given name is added first, and Fill then loads the query
            // result into it. A DataAdapter opens a closed connection for the duration of Fill and
            // closes it again afterwards.
            OleDbDataAdapter adapter = new OleDbDataAdapter();
            DataSet ds = new DataSet();

            adapter.SelectCommand = (OleDbCommand)this.cmd;
            ds.Tables.Add(tableName);
            adapter.Fill(ds.Tables[tableName]);

            return ds;
        }

        /// <summary>
        /// データをDataTableで取得するのに用います。
        /// </summary>
        /// <returns>結果テーブル</returns>
        public override DataTable GetDataTable()
        {
            try
            {
                // The same fixed name "Table1" is used to create the table and to look it up, so
                // the filled table is returned.
                return GetDataSet("Table1").Tables["Table1"];

            }
            catch (OleDbException exp)
            {
                // Only the first entry in the error collection is checked. A SQLState equal to
                // ConstClass.ErrNo_NoTable becomes an AppException with the sheet-name message,
                // and any other error is thrown on unchanged.
                String str = exp.Errors[0].SQLState;
                if(str == ConstClass.ErrNo_NoTable)
                {
                    throw new AppException(ConstClass.ErrMsg_NoTable); 
                }
                else
                {
                    throw exp;
                }
            }
        }


        /// <summary>
        /// データを登録・更新・削除するのに用います。
        /// </summary>
        /// <returns>更新行数</returns>
        public override int DoUpdate()
        {
            // Returns the affected-row count reported by ExecuteNonQuery.
            return this.cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// パラメータ型の無いデータを登録・更新・削除するのに用います。
        /// </summary>
        public override void DoExecute()
        {
        }

        /// <summary>
        /// 出力パラメータを取得するときに用います。
        /// </summary>
        /// <param name="key">パラメータ名</param>
        /// <returns>パラメータ値</returns>
        public override Object GetOutputParameter(String key)
        {
            // Output values can be read only after the command has run. The parameter is looked up
            // by the name given to AddParameter.
            return this.cmd.Parameters[key].Value;
        }

        /// <summary>
        /// OleDBのパラメータを作成し、OleDbCommandに追加する
        /// </summary>
        public override void AddParameter(String key, Object value, DataType type, ParameterDirection direction)
        {
            // Value and direction are set first, and the provider type is chosen by the switch
            // below.
            OleDbParameter param = new OleDbParameter();

            param.ParameterName = key;
            param.Value = value;
            param.Direction = direction;

            OleDbType oleDbType = OleDbType.VarChar;

            // Several kinds share one OLE DB type: Money and SmallMoney map to Currency, DateTime
            // and SmallDateTime to Date, Text to VarChar, NText to VarWChar, and Image to
            // VarBinary. Default, and any member not listed here such as RefCursor, fall through
            // to VarChar.
            switch (type)
            {
                case DataType.Char:
                    oleDbType = OleDbType.Char;
                    break;
                case DataType.VarChar:
                    oleDbType = OleDbType.VarChar;
                    break;
                case DataType.Text:
                    oleDbType = OleDbType.VarChar;
                    break;
                case DataType.Int:
                    oleDbType = OleDbType.Integer;
                    break;
                case DataType.SmallInt:
                    oleDbType = OleDbType.SmallInt;
                    break;
                case DataType.TinyInt:
                    oleDbType = OleDbType.TinyInt;
                    break;
                case DataType.BigInt:
                    oleDbType = OleDbType.BigInt;
                    break;
                case DataType.Decimal:
                    oleDbType = OleDbType.Decimal;
                    break;
                case DataType.Money:
                    oleDbType = OleDbType.Currency;
                    break;
                case DataType.SmallMoney:
                    oleDbType = OleDbType.Currency;
                    break;
                case DataType.Float:
                    oleDbType = OleDbType.Double;
                    break;
                case DataType.Real:
                    oleDbType = OleDbType.Single;
                    break;
                case DataType.DateTime:
                    oleDbType = OleDbType.Date;
                    break;
                case DataType.SmallDateTime:
                    oleDbType = OleDbType.Date;
                    break;
                case DataType.Timestamp:
                    oleDbType = OleDbType.DBTimeStamp;
                    break;
                case DataType.Bit:
                    oleDbType = OleDbType.Boolean;
                    break;
                case DataType.Binary:
                    oleDbType = OleDbType.Binary;
                    break;
                case DataType.VarBinary:
                    oleDbType = OleDbType.VarBinary;
                    break;
                case DataType.Image:
                    oleDbType = OleDbType.VarBinary;
                    break;
                case DataType.NChar:
                    oleDbType = OleDbType.WChar;
                    break;
                case DataType.NVarChar:
                    oleDbType = OleDbType.VarWChar;
                    break;
                case DataType.NText:
                    oleDbType = OleDbType.VarWChar;
                    break;
                case DataType.Default:
                default:
                    oleDbType = OleDbType.VarChar;
                    break;
            }
            param.OleDbType = oleDbType;

            // For pure output parameters the caller's value is replaced with an empty string.
            if (direction == ParameterDirection.Output)
            {
                param.Value = "";
            }
            OleDbCommand sqlCmd = (OleDbCommand)this.cmd;

            // OLE DB providers bind parameters by their position in this collection, so the order
            // of the AddParameter calls must match the order of placeholders in the SQL text.
            sqlCmd.Parameters.Add(param);
        }
    }
}
