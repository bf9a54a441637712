// Stand-in for System.Data.OleDb (see OleDbConnection.cs): the command, its parameters and the
// adapter, over SQLite. As with OleDb and Jet, parameters bind by position: each :NAME marker takes
// the next parameter added, and too few is an error. The Jet SQL that the project's SQL uses and
// SQLite lacks is rewritten outside quoted literals: a bare Now, '+' joining text and LEFT(text, n).
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : DbCommand
    {
        private static readonly Regex Literal = new Regex("('(?:[^']|'')*')");
        private static readonly Regex Marker = new Regex(@":\w+");
        private static readonly Regex Now = new Regex(@"\bNow\b(?!\s*\()", RegexOptions.IgnoreCase);
        private static readonly Regex Left = new Regex(@"\bLEFT\s*\(", RegexOptions.IgnoreCase);

        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();
        private OleDbConnection connection;

        internal OleDbCommand(OleDbConnection connection)
        {
            this.connection = connection;
        }

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; }

        public override CommandType CommandType { get; set; }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new OleDbParameterCollection Parameters { get { return parameters; } }

        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (OleDbConnection)value; }
        }

        protected override DbTransaction DbTransaction { get; set; }

        public override int ExecuteNonQuery()
        {
            return Run(command => command.ExecuteNonQuery());
        }

        /// <summary>
        /// Runs the Jet SQL on SQLite with the parameters bound by position; an engine error comes
        /// back as OleDbException.
        /// </summary>
        internal T Run<T>(Func<SqliteCommand, T> work)
        {
            string[] pieces = Literal.Split(CommandText);
            int markers = 0;
            for (int i = 0; i < pieces.Length; i += 2)
            {
                markers += Marker.Matches(pieces[i]).Count;
                string piece = Marker.Replace(pieces[i], "?");
                piece = Now.Replace(piece, "datetime('now','localtime')");
                piece = Left.Replace(piece, "JET_LEFT(");
                pieces[i] = piece.Replace("+", "||");
            }
            if (parameters.Count < markers)
            {
                throw new OleDbException("No value given for one or more required parameters.", "07002");
            }

            using (SqliteCommand command = connection.Engine.CreateCommand())
            {
                command.CommandText = string.Concat(pieces);
                command.Transaction = (SqliteTransaction)Transaction;
                for (int i = 0; i < markers; i++)
                {
                    object value = parameters[i].Value;
                    if (value is DateTime)
                    {
                        value = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    }
                    command.Parameters.Add(new SqliteParameter { Value = value ?? DBNull.Value });
                }
                try
                {
                    return work(command);
                }
                catch (SqliteException e)
                {
                    throw new OleDbException(e);
                }
            }
        }

        /// <summary>
        /// Cancel, ExecuteScalar, Prepare, CreateParameter and ExecuteReader all throw
        /// NotSupportedException in this stub, whereas in System.Data.OleDb they cancel, return the
        /// first column of the first row, prepare, create an OleDbParameter and return a reader.
        /// </summary>
        public override void Cancel()
        {
            throw new NotSupportedException();
        }

        public override object ExecuteScalar()
        {
            throw new NotSupportedException();
        }

        public override void Prepare()
        {
            throw new NotSupportedException();
        }

        protected override DbParameter CreateDbParameter()
        {
            throw new NotSupportedException();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Unlike the OleDb adapter, which derives from DbDataAdapter, this class has only
    /// SelectCommand and Fill(DataTable).
    /// </summary>
    public sealed class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand { get; set; }

        /// <summary>
        /// Loads the rows into the table, typing its columns as Jet does: a DATETIME column comes
        /// back as DateTime whether it holds text such as '2024/04/01' or a bound date, numbers as
        /// numbers, the rest as text.
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            return SelectCommand.Run(command =>
            {
                int count = 0;
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    bool[] dates = new bool[reader.FieldCount];
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string declared = reader.GetDataTypeName(i).ToUpperInvariant();
                        dates[i] = declared == "DATETIME" || declared == "DATE";
                        // Every column is added on each call, so filling a table that already has
                        // these columns throws DuplicateNameException here, while the OleDb
                        // adapter maps the rows onto the existing columns.
                        dataTable.Columns.Add(reader.GetName(i), dates[i] ? typeof(DateTime) : reader.GetFieldType(i));
                    }
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            if (reader.IsDBNull(i))
                            {
                                values[i] = DBNull.Value;
                            }
                            else if (dates[i])
                            {
                                values[i] = DateTime.Parse(reader.GetString(i), CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                values[i] = reader.GetValue(i);
                            }
                        }
                        dataTable.Rows.Add(values);
                        count++;
                    }
                }
                return count;
            });
        }
    }

    public sealed class OleDbParameter : DbParameter
    {
        /// <summary>
        /// OleDbType and DbType are independent properties in this stub; in System.Data.OleDb,
        /// setting either one changes the other.
        /// </summary>
        public OleDbType OleDbType { get; set; }

        public override DbType DbType { get; set; }

        public override ParameterDirection Direction { get; set; }

        public override bool IsNullable { get; set; }

        public override string ParameterName { get; set; }

        public override int Size { get; set; }

        public override string SourceColumn { get; set; }

        public override bool SourceColumnNullMapping { get; set; }

        public override object Value { get; set; }

        /// <summary>
        /// Empty in this stub; the OleDb parameter resets its type so that it is inferred from
        /// Value again.
        /// </summary>
        public override void ResetDbType()
        {
        }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> items = new List<OleDbParameter>();

        public OleDbParameter Add(OleDbParameter value)
        {
            items.Add(value);
            return value;
        }

        public new OleDbParameter this[int index] { get { return items[index]; } }

        public override int Count { get { return items.Count; } }

        public override object SyncRoot { get { return items; } }

        public override int Add(object value)
        {
            Add((OleDbParameter)value);
            return items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values)
            {
                Add(value);
            }
        }

        public override void Clear()
        {
            items.Clear();
        }

        public override bool Contains(object value)
        {
            return IndexOf(value) >= 0;
        }

        public override bool Contains(string value)
        {
            return IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)items).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        public override int IndexOf(object value)
        {
            return items.IndexOf((OleDbParameter)value);
        }

        public override int IndexOf(string parameterName)
        {
            return items.FindIndex(p => p.ParameterName == parameterName);
        }

        public override void Insert(int index, object value)
        {
            items.Insert(index, (OleDbParameter)value);
        }

        public override void Remove(object value)
        {
            items.Remove((OleDbParameter)value);
        }

        public override void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            items.RemoveAt(IndexOf(parameterName));
        }

        protected override DbParameter GetParameter(int index)
        {
            return items[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            return items[IndexOf(parameterName)];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            items[index] = (OleDbParameter)value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            items[IndexOf(parameterName)] = (OleDbParameter)value;
        }
    }

    public enum OleDbType
    {
        BigInt,
        Binary,
        Boolean,
        Char,
        Currency,
        Date,
        DBTimeStamp,
        Decimal,
        Double,
        Integer,
        Single,
        SmallInt,
        TinyInt,
        VarBinary,
        VarChar,
        VarWChar,
        WChar
    }
}
