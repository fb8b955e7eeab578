using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Oracle.ManagedDataAccess.Client;
using System.Text.RegularExpressions;
using VellaTro.ControlClass;

namespace VellaTro.DataViewList.Classes
{
    /// <summary>
    /// Reads the rows of a table or a query a page at a time. A text that
    /// starts with SELECT or WITH is run as it is; any other text is taken as a table name.
    /// </summary>
    public class DataRetriever
    {
        #region Private Variables
        private clsGlobal.eDBConnectionType _ConnectionType;
        private string _ConnectionString;
        private string _SelectCommand;
        private DataTable _TableSchema;
        #endregion

        public DataRetriever(clsGlobal.eDBConnectionType ConnectionType, string ConnectionString, string TableOrQuery)
        {
            _ConnectionType = ConnectionType;
            _ConnectionString = ConnectionString;
            _SelectCommand = Regex.IsMatch(TableOrQuery, @"^\s*\(?\s*(SELECT|WITH)\b", RegexOptions.IgnoreCase) ? TableOrQuery : "SELECT * FROM " + TableOrQuery;
        }

        #region Public Properties
        /// <summary>
        /// The page read by the last SupplyPageOfData, in Tables[0].
        /// </summary>
        public DataSet Dataset { get; private set; }

        /// <summary>
        /// The columns of the source, with the primary key where the source has one. Read once from
        /// the server without rows; an empty table when it cannot be read.
        /// </summary>
        public DataTable TableSchema
        {
            get
            {
                if (_TableSchema == null)
                    _TableSchema = clsExecution.getTableDataSchema(_ConnectionType, _ConnectionString, _SelectCommand) ?? new DataTable();
                return _TableSchema;
            }
        }

        public DataColumnCollection Columns
        {
            get { return TableSchema.Columns; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Fills Dataset with rows FirstRow to LastRow (1-based, both included) in the order the
        /// server returns them.
        /// </summary>
        public void SupplyPageOfData(int FirstRow, int LastRow)
        {
            DbConnection _Connection = _ConnectionType == clsGlobal.eDBConnectionType.SQL ? (DbConnection)new SqlConnection(_ConnectionString) : new OracleConnection(_ConnectionString);
            DbCommand _Command = _ConnectionType == clsGlobal.eDBConnectionType.SQL
                ? (DbCommand)new SqlCommand(_SelectCommand, (SqlConnection)_Connection)
                : new OracleCommand(_SelectCommand, (OracleConnection)_Connection) { InitialLONGFetchSize = int.MaxValue, InitialLOBFetchSize = int.MaxValue };
            _Command.CommandTimeout = 0;
            // The client's own error, such as a refused connection, reaches the caller.
            _Connection.Open();

            DataTable _Page = new DataTable();
            using (DbDataReader _Reader = _Command.ExecuteReader(CommandBehavior.CloseConnection))
            {
                for (int i = 0; i < _Reader.FieldCount; i++)
                {
                    string _Name = _Reader.GetName(i);
                    if (string.IsNullOrEmpty(_Name) || _Page.Columns.Contains(_Name)) _Name = "Column" + (i + 1);
                    _Page.Columns.Add(_Name, _Reader.GetFieldType(i));
                }

                object[] _Values = new object[_Reader.FieldCount];
                int _Row = 0;
                while (_Row < LastRow && _Reader.Read())
                {
                    if (++_Row < FirstRow) continue;
                    _Reader.GetValues(_Values);
                    _Page.Rows.Add(_Values);
                }
            }

            Dataset = new DataSet();
            Dataset.Tables.Add(_Page);
        }
        #endregion
    }
}
