// Stand-in for Oracle's managed ADO.NET client (assembly Oracle.ManagedDataAccess), which is not
// served for .NET Framework here. It holds only the types and members this project calls, built on
// System.Data.Common's base classes so that adapters, readers and parameters behave as ADO.NET does.
// No Oracle server is reachable from this machine: OracleConnection.Open() always refuses with an
// InvalidOperationException that says so, and everything that needs an open connection
// (commands, readers, transactions, DbDataAdapter.Fill) fails as ADO.NET fails on a closed one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Oracle.ManagedDataAccess.Client
{
    /// <summary>Oracle column/parameter kinds; the names the project maps to and from.</summary>
    public enum OracleDbType
    {
        BFile, Blob, Byte, Char, Clob, Date, Decimal, Double, Long, LongRaw, Int16, Int32, Int64,
        IntervalDS, IntervalYM, NClob, NChar, NVarchar2, Raw, RefCursor, Single,
        TimeStamp, TimeStampLTZ, TimeStampTZ, Varchar2, XmlType
    }

    public sealed class OracleConnection : DbConnection
    {
        private ConnectionState _State = ConnectionState.Closed;

        public OracleConnection() { }
        public OracleConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString { get; set; } = string.Empty;
        public override string Database => string.Empty;
        public override ConnectionState State => _State;
        public override string ServerVersion => throw new InvalidOperationException("Connection must be open for this operation.");

        /// <summary>The "Data Source" of the connection string (connect descriptor, TNS alias or host/SID).</summary>
        public override string DataSource
        {
            get
            {
                var b = new DbConnectionStringBuilder { ConnectionString = ConnectionString ?? string.Empty };
                return b.TryGetValue("Data Source", out object ds) ? Convert.ToString(ds) : string.Empty;
            }
        }

        public override void Open()
        {
            throw new InvalidOperationException(string.Format(
                "No Oracle server is reachable (data source '{0}'): this Oracle client is a stand-in and cannot connect.", DataSource));
        }

        public override void Close() { _State = ConnectionState.Closed; }
        public override void ChangeDatabase(string databaseName) { throw new InvalidOperationException("Connection must be open for this operation."); }

        public new OracleTransaction BeginTransaction() => (OracleTransaction)BeginDbTransaction(IsolationLevel.ReadCommitted);
        public new OracleTransaction BeginTransaction(IsolationLevel isolationLevel) => (OracleTransaction)BeginDbTransaction(isolationLevel);
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (_State != ConnectionState.Open) throw new InvalidOperationException("Connection must be open for this operation.");
            return new OracleTransaction(this, isolationLevel);
        }

        public new OracleCommand CreateCommand() => new OracleCommand(null, this);
        protected override DbCommand CreateDbCommand() => CreateCommand();
    }

    public sealed class OracleTransaction : DbTransaction
    {
        private OracleConnection _Connection;
        private readonly IsolationLevel _IsolationLevel;

        internal OracleTransaction(OracleConnection connection, IsolationLevel isolationLevel)
        {
            _Connection = connection;
            _IsolationLevel = isolationLevel;
        }

        public new OracleConnection Connection => _Connection;
        protected override DbConnection DbConnection => _Connection;
        public override IsolationLevel IsolationLevel => _IsolationLevel;
        /// <summary>
        /// Commit and Rollback only detach the connection, so a second call throws; no work is sent
        /// to a server, whereas the real client commits or rolls back the work on the server.
        /// </summary>
        public override void Commit() { End(); }
        public override void Rollback() { End(); }

        private void End()
        {
            if (_Connection == null) throw new InvalidOperationException("The transaction has already been committed or rolled back.");
            _Connection = null;
        }
    }

    public sealed class OracleCommand : DbCommand
    {
        private readonly OracleParameterCollection _Parameters = new OracleParameterCollection();

        public OracleCommand() { }
        public OracleCommand(string commandText) { CommandText = commandText; }
        public OracleCommand(string commandText, OracleConnection connection) { CommandText = commandText; Connection = connection; }

        /// <summary>Bytes of LONG / LONG RAW data fetched with each row.</summary>
        public int InitialLONGFetchSize { get; set; }
        /// <summary>Bytes of LOB data fetched with each row.</summary>
        public int InitialLOBFetchSize { get; set; }

        public override string CommandText { get; set; } = string.Empty;
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override UpdateRowSource UpdatedRowSource { get; set; } = UpdateRowSource.Both;
        public override bool DesignTimeVisible { get; set; } = true;

        public new OracleConnection Connection { get; set; }
        protected override DbConnection DbConnection { get => Connection; set => Connection = (OracleConnection)value; }
        public new OracleTransaction Transaction { get; set; }
        protected override DbTransaction DbTransaction { get => Transaction; set => Transaction = (OracleTransaction)value; }
        public new OracleParameterCollection Parameters => _Parameters;
        protected override DbParameterCollection DbParameterCollection => _Parameters;

        public new OracleParameter CreateParameter() => new OracleParameter();
        protected override DbParameter CreateDbParameter() => CreateParameter();

        public new OracleDataReader ExecuteReader() => ExecuteReader(CommandBehavior.Default);
        public new OracleDataReader ExecuteReader(CommandBehavior behavior) => (OracleDataReader)ExecuteDbDataReader(behavior);
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => throw NotOpen();
        public override int ExecuteNonQuery() => throw NotOpen();
        public override object ExecuteScalar() => throw NotOpen();
        public override void Prepare() => throw NotOpen();
        /// <summary>
        /// Cancel does nothing in this stub; in the real client it asks the server to stop the
        /// command that is running.
        /// </summary>
        public override void Cancel() { }

        /// <summary>A command runs only on an open connection, and no connection here ever opens.</summary>
        private Exception NotOpen()
        {
            if (Connection == null) return new InvalidOperationException("Connection property has not been initialized.");
            return new InvalidOperationException("Connection must be open for this operation.");
        }
    }

    public sealed class OracleParameter : DbParameter
    {
        public OracleParameter() { }
        public OracleParameter(string parameterName, OracleDbType oracleDbType) { ParameterName = parameterName; OracleDbType = oracleDbType; }
        /// <summary>
        /// The type is not taken from the value here, so OracleDbType stays Varchar2 and DbType
        /// stays String; the real client infers both from the value's .NET type when no type is
        /// set.
        /// </summary>
        public OracleParameter(string parameterName, object value) { ParameterName = parameterName; Value = value; }

        /// <summary>
        /// OracleDbType and DbType are stored apart in this stub, so setting one leaves the other
        /// unchanged, whereas in the real client setting either one also sets the other to match.
        /// </summary>
        public OracleDbType OracleDbType { get; set; } = OracleDbType.Varchar2;
        public override DbType DbType { get; set; } = DbType.String;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = string.Empty;
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = string.Empty;
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { DbType = DbType.String; OracleDbType = OracleDbType.Varchar2; }
    }

    public sealed class OracleParameterCollection : DbParameterCollection
    {
        private readonly List<OracleParameter> _Items = new List<OracleParameter>();

        public OracleParameter Add(OracleParameter value) { _Items.Add(value); return value; }
        public new OracleParameter this[int index] { get => _Items[index]; set => _Items[index] = value; }
        public new OracleParameter this[string name] { get => _Items[Find(name)]; set => _Items[Find(name)] = value; }

        public override int Count => _Items.Count;
        public override object SyncRoot => ((ICollection)_Items).SyncRoot;
        public override int Add(object value) { _Items.Add((OracleParameter)value); return _Items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() => _Items.Clear();
        public override bool Contains(object value) => _Items.Contains(value as OracleParameter);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)_Items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => _Items.GetEnumerator();
        public override int IndexOf(object value) => _Items.IndexOf(value as OracleParameter);
        public override int IndexOf(string parameterName) => _Items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        public override void Insert(int index, object value) => _Items.Insert(index, (OracleParameter)value);
        public override void Remove(object value) => _Items.Remove((OracleParameter)value);
        public override void RemoveAt(int index) => _Items.RemoveAt(index);
        public override void RemoveAt(string parameterName) => _Items.RemoveAt(Find(parameterName));
        protected override DbParameter GetParameter(int index) => _Items[index];
        protected override DbParameter GetParameter(string parameterName) => _Items[Find(parameterName)];
        protected override void SetParameter(int index, DbParameter value) => _Items[index] = (OracleParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => _Items[Find(parameterName)] = (OracleParameter)value;

        private int Find(string name)
        {
            int i = IndexOf(name);
            if (i < 0) throw new IndexOutOfRangeException(string.Format("Parameter '{0}' is not in this collection.", name));
            return i;
        }
    }

    public sealed class OracleDataAdapter : DbDataAdapter
    {
        public OracleDataAdapter() { }
        public OracleDataAdapter(OracleCommand selectCommand) { SelectCommand = selectCommand; }
        public OracleDataAdapter(string selectCommandText, OracleConnection selectConnection) { SelectCommand = new OracleCommand(selectCommandText, selectConnection); }
        public OracleDataAdapter(string selectCommandText, string selectConnectionString) : this(selectCommandText, new OracleConnection(selectConnectionString)) { }

        public new OracleCommand SelectCommand { get => (OracleCommand)base.SelectCommand; set => base.SelectCommand = value; }
    }

    /// <summary>Forward-only rows of a result; it reads over the rows it is handed.</summary>
    public sealed class OracleDataReader : DbDataReader
    {
        private readonly DbDataReader _Rows;

        internal OracleDataReader(DbDataReader rows) { _Rows = rows; }

        public override object this[int ordinal] => _Rows[ordinal];
        public override object this[string name] => _Rows[name];
        public override int Depth => _Rows.Depth;
        public override int FieldCount => _Rows.FieldCount;
        public override bool HasRows => _Rows.HasRows;
        public override bool IsClosed => _Rows.IsClosed;
        public override int RecordsAffected => _Rows.RecordsAffected;
        public override void Close() => _Rows.Close();
        public override DataTable GetSchemaTable() => _Rows.GetSchemaTable();
        public override bool NextResult() => _Rows.NextResult();
        public override bool Read() => _Rows.Read();
        public override bool GetBoolean(int ordinal) => _Rows.GetBoolean(ordinal);
        public override byte GetByte(int ordinal) => _Rows.GetByte(ordinal);
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => _Rows.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override char GetChar(int ordinal) => _Rows.GetChar(ordinal);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => _Rows.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        public override string GetDataTypeName(int ordinal) => _Rows.GetDataTypeName(ordinal);
        public override DateTime GetDateTime(int ordinal) => _Rows.GetDateTime(ordinal);
        public override decimal GetDecimal(int ordinal) => _Rows.GetDecimal(ordinal);
        public override double GetDouble(int ordinal) => _Rows.GetDouble(ordinal);
        public override IEnumerator GetEnumerator() => _Rows.GetEnumerator();
        public override Type GetFieldType(int ordinal) => _Rows.GetFieldType(ordinal);
        public override float GetFloat(int ordinal) => _Rows.GetFloat(ordinal);
        public override Guid GetGuid(int ordinal) => _Rows.GetGuid(ordinal);
        public override short GetInt16(int ordinal) => _Rows.GetInt16(ordinal);
        public override int GetInt32(int ordinal) => _Rows.GetInt32(ordinal);
        public override long GetInt64(int ordinal) => _Rows.GetInt64(ordinal);
        public override string GetName(int ordinal) => _Rows.GetName(ordinal);
        public override int GetOrdinal(string name) => _Rows.GetOrdinal(name);
        public override string GetString(int ordinal) => _Rows.GetString(ordinal);
        public override object GetValue(int ordinal) => _Rows.GetValue(ordinal);
        public override int GetValues(object[] values) => _Rows.GetValues(values);
        public override bool IsDBNull(int ordinal) => _Rows.IsDBNull(ordinal);
    }
}

namespace Oracle.ManagedDataAccess.Types
{
    // Oracle's own value kinds. The project only names them (typeof) to map a column's .NET type
    // to an OracleDbType; no member of them is called.
    public sealed class OracleBFile { }
    public sealed class OracleBlob { }
    public sealed class OracleClob { }
    public sealed class OracleRefCursor { }
    public sealed class OracleXmlType { }
    public struct OracleBinary { }
    public struct OracleDate { }
    public struct OracleDecimal { }
    public struct OracleIntervalDS { }
    public struct OracleIntervalYM { }
    public struct OracleString { }
    public struct OracleTimeStamp { }
    public struct OracleTimeStampLTZ { }
    public struct OracleTimeStampTZ { }
}
