/*
 * Reads SQL Server details for tables, views, procedures, functions, synonyms, assemblies and
 * types. Each method builds a script with a clsScript helper, runs it through clsExecution.getData
 * on the class's ConnectionString, and reshapes the returned DataSet. Results come back in one of
 * three forms: a DataTable with fixed columns built here, the query's own first table, or a
 * details object whose public properties are filled by reflection from result columns of the same
 * name. GetKeyContraints and GetOtherContraints produce constraint rows that
 * GetKeyContraintsDetails and GetOtherContraintsDetails turn into typed objects. No state is kept
 * besides ConnectionString, and each call runs its own query. Errors propagate from every method
 * except GetProcedureFunctionParameters, which swallows them.
 */
using System;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Data.SqlClient;
using System.Management;
using System.Management.Instrumentation;

namespace VellaTro.ControlClass
{
    public partial class clsManagement
    {
        /// <summary>
        /// This class is basically for getting database object details
        /// </summary>
        public partial class DBObjectDetails
        {
            /// <summary>
            /// This class contains methods for SQL Database object details
            /// </summary>
            public partial class SQLObjectDetails
            {
                /// <summary>
                /// Get mentioned table details
                /// </summary>
                public DataTable GetTableColumns(string TableName, string ColumnName)
                {
                    string _sScriptToExecute;
                    System.Data.DataSet _dsTableColumnsDetails;
                    // The result shape is built before any query runs, so a missing or empty
                    // result still returns a table with all nine columns and no rows.
                    DataTable _dtblTableColumns = new DataTable();
                    // Every column here is typed System.String, because the second argument is the
                    // type of the string literal itself, not the type its text names. The
                    // "Boolean" columns below therefore hold text such as "True" and "False".
                    _dtblTableColumns.Columns.Add("COLUMN_NAME", "System.String".GetType());
                    _dtblTableColumns.Columns.Add("DATA_TYPE", "System.String".GetType());
                    _dtblTableColumns.Columns.Add("LENGTH", "System.String".GetType());
                    _dtblTableColumns.Columns.Add("PRECISION", "System.String".GetType());
                    _dtblTableColumns.Columns.Add("SCALE", "System.String".GetType());
                    _dtblTableColumns.Columns.Add("NULLABLE", "System.Boolean".GetType());
                    _dtblTableColumns.Columns.Add("PRIMARY_KEY", "System.Boolean".GetType());
                    _dtblTableColumns.Columns.Add("FOREIGN_KEY", "System.Boolean".GetType());
                    _dtblTableColumns.Columns.Add("POSITION", "System.String".GetType());
                    try
                    {
                        // The script gets both names. The first result table is read for
                        // COLUMN_NAME, DATA_TYPE, IS_NULLABLE, ORDINAL_POSITION, CONSTRAINT_TYPE
                        // and the length, precision and scale columns used below, so a result
                        // lacking any of them makes the row indexer throw.
                        _sScriptToExecute = clsScript.SQLScript.Table_Scripts.GetTableColumnsDetails(TableName, ColumnName);
                        _dsTableColumnsDetails = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString, _sScriptToExecute, false);
                        // A null DataSet or one with no tables returns the empty nine-column table
                        // rather than null, unlike GetTableIndexes and the other list readers
                        // further down.
                        if (_dsTableColumnsDetails == null)
                            return _dtblTableColumns;
                        if (_dsTableColumnsDetails.Tables.Count == 0)
                            return _dtblTableColumns;

                        // _iIndex must name the output row that the constraint flags below apply
                        // to: the row just added for a new column, or the matching row when the
                        // column was already seen.
                        int _iIndex = 0;
                        // One array is reused for every new output row, and each Rows.Add takes
                        // its current contents. Every slot must therefore be rewritten or reset
                        // for each new column, which the branch below does.
                        object[] _aItemArray = new object[_dtblTableColumns.Columns.Count];
                        // The same column can come back in several input rows, for example once
                        // for each constraint it belongs to. Only its first appearance adds an
                        // output row; later appearances only raise key flags on that row.
                        foreach (System.Data.DataRow _Row in _dsTableColumnsDetails.Tables[0].Rows)
                        {
                            // The output table is searched on column 0 (COLUMN_NAME) for this
                            // name. A negative result means the column has not been added yet.
                            int _iRowIndex = clsGeneral.ItemExistInDataTable(_dtblTableColumns, 0, _Row["COLUMN_NAME"].ToString());
                            if (_iRowIndex < 0)
                            {
                                _aItemArray[0] = _Row["COLUMN_NAME"].ToString();
                                _aItemArray[1] = _Row["DATA_TYPE"].ToString();
                                // Length, precision and scale are reset to DBNull first, so values
                                // from the previous column in the reused array never carry over. A
                                // type that matches neither branch below, such as INT, keeps all
                                // three as DBNull.
                                _aItemArray[2] = DBNull.Value; _aItemArray[3] = DBNull.Value; _aItemArray[4] = DBNull.Value;
                                // Type names are compared in upper case, and partly by substring.
                                // NVARCHAR matches through CHAR and VARBINARY through BINARY,
                                // while TIME, DATETIME2 and RAW must match exactly. SMALLDATETIME
                                // therefore takes neither branch and has no length.
                                if (clsGeneral.ToStringNew(_Row["DATA_TYPE"]).ToUpper().Contains("CHAR") ||
                                    clsGeneral.ToStringNew(_Row["DATA_TYPE"]).ToUpper().Contains("BINARY") ||
                                    clsGeneral.ToStringNew(_Row["DATA_TYPE"]).ToUpper().Equals("TIME") ||
                                    clsGeneral.ToStringNew(_Row["DATA_TYPE"]).ToUpper().Equals("DATETIME2") ||
                                    clsGeneral.ToStringNew(_Row["DATA_TYPE"]).ToUpper().Equals("RAW"))
                                    _aItemArray[2] = _Row["CHARACTER_MAXIMUM_LENGTH"].ToString();
                                else if (clsGeneral.ToStringNew(_Row["DATA_TYPE"]).ToUpper().Contains("NUMBER") ||
                                    clsGeneral.ToStringNew(_Row["DATA_TYPE"]).ToUpper().Contains("DECIMAL") ||
                                    clsGeneral.ToStringNew(_Row["DATA_TYPE"]).ToUpper().Contains("DOUBLE") ||
                                    clsGeneral.ToStringNew(_Row["DATA_TYPE"]).ToUpper().Contains("NUMERIC"))
                                {
                                    // For a type such as DECIMAL or NUMERIC, precision and scale
                                    // are copied as raw values rather than as their string form,
                                    // and LENGTH stays DBNull. Example: DECIMAL(10,2) gives
                                    // PRECISION 10 and SCALE 2.
                                    _aItemArray[3] = _Row["NUMERIC_PRECISION"];
                                    _aItemArray[4] = _Row["NUMERIC_SCALE"];
                                }
                                // Only the text "NO", in any case, marks a column as not nullable.
                                // "YES", an empty value or any other text gives true.
                                _aItemArray[5] = (_Row["IS_NULLABLE"].ToString().ToUpper() == "NO" ? 0 : 1) != 0;
                                // Both key flags start as "False". Only the constraint check after
                                // the row is added can raise them.
                                _aItemArray[6] = false.ToString();
                                _aItemArray[7] = false.ToString();
                                // ORDINAL_POSITION is kept as text, and output rows follow the
                                // order in which columns first appear in the result.
                                _aItemArray[8] = _Row["ORDINAL_POSITION"].ToString();
                                _dtblTableColumns.Rows.Add(_aItemArray);
                                // A newly added row is always the last one, so its index is Count
                                // - 1.
                                _iIndex = _dtblTableColumns.Rows.Count - 1;
                            }
                            else
                                _iIndex = _iRowIndex;
                            // A row with an empty CONSTRAINT_TYPE leaves both flags alone.
                            // "PRIMARY KEY" sets PRIMARY_KEY, and any other non-empty type, not
                            // only a foreign key, sets FOREIGN_KEY. Example: column Id arriving
                            // twice, once as PRIMARY KEY and once as FOREIGN KEY, ends as one
                            // output row with both flags "True".
                            if (!string.IsNullOrEmpty(_Row["CONSTRAINT_TYPE"].ToString()))
                            {
                                if (_Row["CONSTRAINT_TYPE"].ToString().ToUpper() == "PRIMARY KEY")
                                    _dtblTableColumns.Rows[_iIndex][6] = true.ToString();
                                else
                                    _dtblTableColumns.Rows[_iIndex][7] = true.ToString();
                            }
                        }

                    }
                    catch (Exception)
                    {
                        // The bare throw rethrows the exception with its original stack trace. The
                        // catch adds no handling, and the same holds for the rethrowing catches in
                        // the methods below.
                        throw;
                    }
                    return _dtblTableColumns;
                }

                /// <summary>
                /// Get  mentioned column details
                /// </summary>
                public ColumnDetails GetColumnsDetails(string TableName, string ColumnName)
                {
                    // The object is created before the query. A null result, no tables or no rows
                    // return it with every property at its default.
                    ColumnDetails _GetColumsDetails = new ColumnDetails();
                    try
                    {
                        // The detail script gets both the table and the column name, and only the
                        // first table of its result is read.
                        System.Data.DataSet _dsTableColumnsDetails = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString, clsScript.SQLScript.Table_Scripts.GetColumnDetails(TableName, ColumnName), false);
                        if (_dsTableColumnsDetails != null)
                        {
                            if (_dsTableColumnsDetails.Tables.Count > 0)
                            {
                                // Every public property of ColumnDetails is filled, as a string,
                                // from the first row's column of the same name. A property with no
                                // such column, or one that is not a writable string property,
                                // makes the call throw.
                                PropertyInfo[] _pInfo = _GetColumsDetails.GetType().GetProperties();
                                DataRowCollection _oRows = _dsTableColumnsDetails.Tables[0].Rows;
                                if (_oRows.Count > 0)
                                {
                                    foreach (PropertyInfo _Info in _pInfo)
                                    {
                                        // Rows after the first one are ignored.
                                        _GetColumsDetails.GetType().GetProperty(_Info.Name).SetValue(_GetColumsDetails, _oRows[0][_Info.Name].ToString(), null);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {

                        throw;
                    }
                    return _GetColumsDetails;
                }


                /// <summary>
                /// Get mentioned table foreign key constraits
                /// </summary>
                public DataTable GetKeyContraints(string TableName, string ConstraintName)
                {
                    // Uses the same eight string-typed columns as GetOtherContraints, so rows from
                    // either list carry the same field names into the details methods.
                    DataTable ConstraintsList = new DataTable();
                    ConstraintsList.Columns.Add("TABLE_NAME", "System.String".GetType());
                    ConstraintsList.Columns.Add("CONSTRAINT_NAME", "System.String".GetType());
                    ConstraintsList.Columns.Add("CONSTRAINT_TYPE", "System.String".GetType());
                    ConstraintsList.Columns.Add("DELETE_ACTION", "System.String".GetType());
                    ConstraintsList.Columns.Add("UPDATE_ACTION", "System.String".GetType());
                    ConstraintsList.Columns.Add("STATUS_ENABLED", "System.String".GetType());
                    ConstraintsList.Columns.Add("STATUS_FOR_REPLICATION", "System.String".GetType());
                    ConstraintsList.Columns.Add("CONSTRAINT_KEYS", "System.String".GetType());
                    try
                    {
                        // Only TableName reaches the script; ConstraintName is applied afterwards,
                        // in memory. The first result table supplies the table name, and the
                        // second supplies the constraint rows.
                        System.Data.DataSet AllConstraints = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString, clsScript.SQLScript.Table_Scripts.GetTableKeyConstraintsDetails(TableName), false);
                        // The array is reused across all constraint rows. Slot 0 is set once, and
                        // slots 1 to 7 are rewritten on every row.
                        object[] aItemArray = new object[ConstraintsList.Columns.Count];
                        if (AllConstraints != null)
                        {
                            if (AllConstraints.Tables.Count > 0)
                            {
                                aItemArray[0] = string.Empty;
                                // Only the first row of the first table is read. Its "OBJECT NAME"
                                // becomes TABLE_NAME on every output row, and it stays an empty
                                // string when that table has no rows.
                                foreach (System.Data.DataRow DTRw in AllConstraints.Tables[0].Rows)
                                {
                                    aItemArray[0] = DTRw["OBJECT NAME"].ToString();
                                    break;
                                }
                                // ContainsCompositePK is true only right after a matched row whose
                                // type contains FOREIGN KEY. While true, it lets the next unnamed
                                // row past the name filter.
                                bool ContainsCompositePK = false;
                                // Each row of the second table is handled either as a named
                                // constraint or, when CONSTRAINT_NAME is blank, as a continuation
                                // whose keys belong to a row above it.
                                foreach (DataRow ConstraintRow in AllConstraints.Tables[1].Rows)
                                {
                                    aItemArray[1] = ConstraintRow["CONSTRAINT_NAME"];
                                    aItemArray[2] = ConstraintRow["CONSTRAINT_TYPE"];
                                    aItemArray[3] = ConstraintRow["DELETE_ACTION"];
                                    aItemArray[4] = ConstraintRow["UPDATE_ACTION"];
                                    aItemArray[5] = ConstraintRow["STATUS_ENABLED"];
                                    aItemArray[6] = ConstraintRow["STATUS_FOR_REPLICATION"];
                                    aItemArray[7] = ConstraintRow["CONSTRAINT_KEYS"];

                                    // With a name given, only the named constraint is kept,
                                    // compared ignoring case, together with one following unnamed
                                    // row when it is a foreign key.
                                    if (ConstraintName != string.Empty)
                                    {
                                        // Any named row clears the flag, so a continuation is only
                                        // joined when it directly follows the matched foreign key.
                                        if (!aItemArray[1].ToString().Trim().Equals(string.Empty))
                                            ContainsCompositePK = false;
                                        // Trace with ConstraintName "FK_A". The row (FK_A, FOREIGN
                                        // KEY, "K1") matches, sets the flag and is added. The next
                                        // row ("", "", "K2") gets through only because of the flag
                                        // and is joined, giving keys "K1:K2". A third unnamed row
                                        // finds the flag cleared and is skipped. The single |
                                        // evaluates both sides.
                                        if (ConstraintName.ToUpper().Equals(
                                            aItemArray[1].ToString().ToUpper()) | ContainsCompositePK)
                                        {
                                            // The flag is set from the matched row's own type. A
                                            // matched primary key leaves it false, so in filtered
                                            // mode no unnamed row is joined to a primary key.
                                            if (!ContainsCompositePK)
                                                ContainsCompositePK = aItemArray[2].ToString().ToUpper().Contains("FOREIGN KEY");
                                            // An unnamed row's CONSTRAINT_KEYS are appended after
                                            // ":" to the last row already in the output. The flag
                                            // is then cleared, so at most one continuation is
                                            // joined per matched foreign key.
                                            if (aItemArray[1].ToString().Trim().Equals(string.Empty))
                                            {
                                                DataRow _LastRow = ConstraintsList.Rows[ConstraintsList.Rows.Count - 1];
                                                _LastRow["CONSTRAINT_KEYS"] = _LastRow["CONSTRAINT_KEYS"] + ":" + ConstraintRow["CONSTRAINT_KEYS"];
                                                ContainsCompositePK = false;
                                            }
                                            else
                                                if (aItemArray[2].ToString().ToUpper().Contains("FOREIGN KEY")
                                                    || aItemArray[2].ToString().ToUpper().Contains("PRIMARY KEY"))
                                                    ConstraintsList.Rows.Add(aItemArray);
                                        }
                                    }
                                    else
                                    {
                                        // Without a name filter, every unnamed row is joined to
                                        // the most recently added output row. Keys "A" followed by
                                        // unnamed rows "B" and "C" give "A:B:C", with no limit on
                                        // how many are joined.
                                        if (aItemArray[1].ToString().Trim().Equals(string.Empty))
                                        {
                                            DataRow _LastRow = ConstraintsList.Rows[ConstraintsList.Rows.Count - 1];
                                            _LastRow["CONSTRAINT_KEYS"] = _LastRow["CONSTRAINT_KEYS"] + ":" + ConstraintRow["CONSTRAINT_KEYS"];
                                        }
                                        else
                                            if (aItemArray[2].ToString().ToUpper().Contains("FOREIGN KEY")
                                                || aItemArray[2].ToString().ToUpper().Contains("PRIMARY KEY"))
                                                ConstraintsList.Rows.Add(aItemArray);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    // Output rows keep the order of the second result table, with joined keys
                    // already merged into them.
                    return ConstraintsList;
                }

                /// <summary>
                /// Get mentioned constraint details
                /// </summary>
                public object GetKeyContraintsDetails(System.Data.DataRow _ContraintRow)
                {
                    // The result is one of two unrelated types returned as object. The caller has
                    // to test its type, or the row's CONSTRAINT_TYPE, before casting.
                    object _ConstraintDetails = null;
                    try
                    {
                        // Only an exact "FOREIGN KEY", after trimming and in any case, picks the
                        // foreign-key shape. Every other type, including an empty one, falls to
                        // the primary-key shape.
                        if (_ContraintRow["CONSTRAINT_TYPE"].ToString().Trim().ToUpper().Equals("FOREIGN KEY"))
                        {
                            clsManagement.DBObjectDetails.SQLObjectDetails.TableForeignKeysDetails _TableFKDetails = new clsManagement.DBObjectDetails.SQLObjectDetails.TableForeignKeysDetails();
                            // Each public property is matched, ignoring case, against the columns
                            // of the row's own table, and the inner break stops at the first
                            // match. A property with no matching column keeps its default. A row
                            // from GetKeyContraints offers TABLE_NAME through CONSTRAINT_KEYS for
                            // this matching.
                            PropertyInfo[] _ArrayOfProperties = _TableFKDetails.GetType().GetProperties();
                            foreach (PropertyInfo _Info in _ArrayOfProperties)
                            {
                                foreach (DataColumn _Col in _ContraintRow.Table.Columns)
                                {
                                    if (_Col.ColumnName.ToUpper().Equals(_Info.Name.ToUpper()))
                                    {
                                        // The value is read by the property's name, not by the
                                        // matched column's name, and stored as its string form, so
                                        // a DBNull value becomes an empty string.
                                        _TableFKDetails.GetType().GetProperty(_Info.Name).SetValue(_TableFKDetails, _ContraintRow[_Info.Name].ToString(), null);
                                        break;
                                    }
                                }
                            }
                            _ConstraintDetails = _TableFKDetails;
                        }
                        else 
                        {
                            // Any type other than an exact FOREIGN KEY is filled into the
                            // primary-key shape, using the same case-insensitive
                            // property-to-column matching as above.
                            clsManagement.DBObjectDetails.SQLObjectDetails.TablePrimaryKeyDetails _TablePKDetails = new clsManagement.DBObjectDetails.SQLObjectDetails.TablePrimaryKeyDetails();
                            PropertyInfo[] _ArrayOfProperties = _TablePKDetails.GetType().GetProperties();
                            foreach (PropertyInfo _Info in _ArrayOfProperties)
                            {
                                foreach (DataColumn _Col in _ContraintRow.Table.Columns)
                                {
                                    if (_Col.ColumnName.ToUpper().Equals(_Info.Name.ToUpper()))
                                    {
                                        _TablePKDetails.GetType().GetProperty(_Info.Name).SetValue(_TablePKDetails, _ContraintRow[_Info.Name].ToString(), null);
                                        break;
                                    }
                                }
                            }
                            _ConstraintDetails = _TablePKDetails;
                        }
                    }
                    catch (Exception)
                    {

                        throw;
                    }
                    return _ConstraintDetails;
                }

                /// <summary>
                /// Get mentioned table other types constraits like, check, default, unique
                /// </summary>
                public DataTable GetOtherContraints(string TableName, string ConstraintName)
                {
                    // Same eight columns as GetKeyContraints, so a row from either list can be
                    // handed to a details method by CONSTRAINT_TYPE.
                    DataTable OtherContraintsList = new DataTable();
                    OtherContraintsList.Columns.Add("TABLE_NAME", "System.String".GetType());
                    OtherContraintsList.Columns.Add("CONSTRAINT_NAME", "System.String".GetType());
                    OtherContraintsList.Columns.Add("CONSTRAINT_TYPE", "System.String".GetType());
                    OtherContraintsList.Columns.Add("DELETE_ACTION", "System.String".GetType());
                    OtherContraintsList.Columns.Add("UPDATE_ACTION", "System.String".GetType());
                    OtherContraintsList.Columns.Add("STATUS_ENABLED", "System.String".GetType());
                    OtherContraintsList.Columns.Add("STATUS_FOR_REPLICATION", "System.String".GetType());
                    OtherContraintsList.Columns.Add("CONSTRAINT_KEYS", "System.String".GetType());
                    try
                    {
                        // Runs the same script, with the same two-table shape, as
                        // GetKeyContraints, but keeps the constraint types that one drops.
                        System.Data.DataSet AllConstraints = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString, clsScript.SQLScript.Table_Scripts.GetTableKeyConstraintsDetails(TableName), false);
                        object[] aItemArray = new object[OtherContraintsList.Columns.Count];
                        if (AllConstraints!=null) {
                            if (AllConstraints.Tables.Count > 0) {
                                // As in GetKeyContraints, TABLE_NAME comes once from the first row
                                // of the first table and is shared by all output rows.
                                aItemArray[0] = string.Empty;
                                foreach (System.Data.DataRow DTRw in AllConstraints.Tables[0].Rows)
                                {
                                    aItemArray[0] = DTRw["OBJECT NAME"].ToString();
                                    break;
                                }
                                // With a name given, the view filters the second table down to
                                // rows whose CONSTRAINT_NAME equals it. ToTable then copies the
                                // visible rows, so the loop walks a separate copy.
                                DataView ConstraintsView = AllConstraints.Tables[1].AsDataView();
                                if (ConstraintName != string.Empty) {
                                    ConstraintsView.RowStateFilter = DataViewRowState.CurrentRows;
                                    // The name is placed between single quotes in a DataView
                                    // filter expression. Unnamed rows never match it, so no
                                    // continuation rows survive this filter.
                                    ConstraintsView.RowFilter = ("CONSTRAINT_NAME = '" + (ConstraintName + "'"));
                                }
                                
                                // Without a name filter, every row of the second table is visited
                                // and the type and name test below decides which are kept.
                                foreach (DataRow ConstraintRow in ConstraintsView.ToTable().Rows) {
                                    aItemArray[1] = ConstraintRow["CONSTRAINT_NAME"];
                                    aItemArray[2] = ConstraintRow["CONSTRAINT_TYPE"];
                                    aItemArray[3] = ConstraintRow["DELETE_ACTION"];
                                    aItemArray[4] = ConstraintRow["UPDATE_ACTION"];
                                    aItemArray[5] = ConstraintRow["STATUS_ENABLED"];
                                    aItemArray[6] = ConstraintRow["STATUS_FOR_REPLICATION"];
                                    aItemArray[7] = ConstraintRow["CONSTRAINT_KEYS"];
                                    // Unnamed continuation rows are dropped here rather than
                                    // merged, so a constraint spread over several rows keeps only
                                    // the keys on its named row. Rows whose type contains FOREIGN
                                    // KEY or PRIMARY KEY are left out.
                                    if (!aItemArray[1].ToString().Trim().Equals(string.Empty) &&
                                        !aItemArray[2].ToString().ToUpper().Contains("FOREIGN KEY") &&
                                        !aItemArray[2].ToString().ToUpper().Contains("PRIMARY KEY")) {
                                            OtherContraintsList.Rows.Add(aItemArray);
                                    }
                                }
                            }
                        } 
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return OtherContraintsList;
                }

                /// <summary>
                /// Get mentioned constraint details
                /// </summary>
                public object GetOtherContraintsDetails(System.Data.DataRow _ContraintRow)
                {
                    // Stays null when the type contains none of CHECK, UNIQUE or DEFAULT, so a
                    // null return must be expected.
                    object _ConstraintDetails = null;
                    try
                    {
                        // Types are tested by substring, in this order. A type text containing
                        // CHECK takes this branch even if it also contains UNIQUE or DEFAULT.
                        if (_ContraintRow["CONSTRAINT_TYPE"].ToString().Trim().ToUpper().Contains("CHECK"))
                        {
                            clsManagement.DBObjectDetails.SQLObjectDetails.TableCheckConstraintDetails _TableCheckDetails = new clsManagement.DBObjectDetails.SQLObjectDetails.TableCheckConstraintDetails();
                            PropertyInfo[] _ArrayOfProperties = _TableCheckDetails.GetType().GetProperties();
                            // Public properties are matched to the row table's columns ignoring
                            // case. Unmatched properties keep their defaults, and matched ones get
                            // the value's string form.
                            foreach (PropertyInfo _Info in _ArrayOfProperties)
                            {
                                foreach (DataColumn _Col in _ContraintRow.Table.Columns)
                                {
                                    if (_Col.ColumnName.ToUpper().Equals(_Info.Name.ToUpper()))
                                    {
                                        _TableCheckDetails.GetType().GetProperty(_Info.Name).SetValue(_TableCheckDetails, _ContraintRow[_Info.Name].ToString(), null);
                                        break;
                                    }
                                }
                            }
                            _ConstraintDetails = _TableCheckDetails;
                        }
                        else if (_ContraintRow["CONSTRAINT_TYPE"].ToString().Trim().ToUpper().Contains("UNIQUE"))
                        {
                            // UNIQUE constraints reuse the TablePrimaryKeyDetails shape, filled
                            // the same way as in GetKeyContraintsDetails.
                            clsManagement.DBObjectDetails.SQLObjectDetails.TablePrimaryKeyDetails _TablePKDetails = new clsManagement.DBObjectDetails.SQLObjectDetails.TablePrimaryKeyDetails();
                            PropertyInfo[] _ArrayOfProperties = _TablePKDetails.GetType().GetProperties();
                            foreach (PropertyInfo _Info in _ArrayOfProperties)
                            {
                                foreach (DataColumn _Col in _ContraintRow.Table.Columns)
                                {
                                    if (_Col.ColumnName.ToUpper().Equals(_Info.Name.ToUpper()))
                                    {
                                        _TablePKDetails.GetType().GetProperty(_Info.Name).SetValue(_TablePKDetails, _ContraintRow[_Info.Name].ToString(), null);
                                        break;
                                    }
                                }
                            }
                            _ConstraintDetails = _TablePKDetails;
                        }
                        else if (_ContraintRow["CONSTRAINT_TYPE"].ToString().Trim().ToUpper().Contains("DEFAULT"))
                        {
                            // DEFAULT constraints get their own details type, filled by the same
                            // name-matching loop.
                            clsManagement.DBObjectDetails.SQLObjectDetails.TableDefaultConstraintDetails _TableDFDetails = new clsManagement.DBObjectDetails.SQLObjectDetails.TableDefaultConstraintDetails();
                            PropertyInfo[] _ArrayOfProperties = _TableDFDetails.GetType().GetProperties();
                            foreach (PropertyInfo _Info in _ArrayOfProperties)
                            {
                                foreach (DataColumn _Col in _ContraintRow.Table.Columns)
                                {
                                    if (_Col.ColumnName.ToUpper().Equals(_Info.Name.ToUpper()))
                                    {
                                        _TableDFDetails.GetType().GetProperty(_Info.Name).SetValue(_TableDFDetails, _ContraintRow[_Info.Name].ToString(), null);
                                        break;
                                    }
                                }
                            }
                            _ConstraintDetails = _TableDFDetails;
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return _ConstraintDetails;
                }


                /// <summary>
                /// Get mentioned table indexes
                /// </summary>
                public System.Data.DataTable GetTableIndexes(string TableName, string IndexName)
                {
                    // Stays null unless the query returns at least one table. When there is
                    // nothing, the result is null, not an empty table.
                    System.Data.DataTable _dtblIndexes = null;
                    try
                    {
                        System.Data.DataSet _dsTableIndexes = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString, clsScript.SQLScript.Table_Scripts.GetTableIndexes(TableName, IndexName), false);
                        if (_dsTableIndexes != null)
                        {
                            if (_dsTableIndexes.Tables.Count > 0)
                            {
                                // The script's first table is returned as it is, with whatever
                                // columns the script produces. Both TableName and IndexName go
                                // into the script.
                                _dtblIndexes = _dsTableIndexes.Tables[0];
                            }
                        }
                    }
                    catch (Exception)
                    {

                        throw;
                    }
                    return _dtblIndexes;
                }

                /// <summary>
                /// Get mentioned table index details
                /// </summary>
                public clsManagement.DBObjectDetails.SQLObjectDetails.TableIndexDetails GetTableIndexDetails(string TableName, string IndexName)
                {
                    // A single object collects all rows returned for the index.
                    clsManagement.DBObjectDetails.SQLObjectDetails.TableIndexDetails _TableIndexDetails = new clsManagement.DBObjectDetails.SQLObjectDetails.TableIndexDetails();
                    try
                    {
                        System.Data.DataSet _dsTableIndexDetails = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString, clsScript.SQLScript.Table_Scripts.GetAllTableIndexDetails(TableName, IndexName), false);
                        if (_dsTableIndexDetails != null)
                        {
                            if (_dsTableIndexDetails.Tables.Count > 0)
                            {
                                PropertyInfo[] _pInfo = _TableIndexDetails.GetType().GetProperties();
                                // The first row fills every property. Each later row only appends
                                // its Column_Name after ", ", so an index over A then B gives
                                // Column_Name "A, B", with every other field taken from the first
                                // row.
                                foreach (DataRow Row in _dsTableIndexDetails.Tables[0].Rows)
                                {
                                    // The test looks at the column list built so far. If the first
                                    // row's Column_Name is empty, the next row refills every
                                    // property instead of appending.
                                    if ((_TableIndexDetails.Column_Name == null) || (_TableIndexDetails.Column_Name == string.Empty))
                                    {
                                        foreach (PropertyInfo _Info in _pInfo)
                                        {
                                            // Every public property needs a result column of
                                            // exactly its name, and each is set to that value's
                                            // string form.
                                            _TableIndexDetails.GetType().GetProperty(_Info.Name).SetValue(_TableIndexDetails, Row[_Info.Name].ToString(), null);
                                        }
                                    }
                                    else
                                        _TableIndexDetails.Column_Name = _TableIndexDetails.Column_Name + ", " + Row["Column_Name"].ToString();

                                }
                            }
                        }

                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return _TableIndexDetails;
                }


                /// <summary>
                /// Get mentioned table triggers
                /// </summary>
                public System.Data.DataTable GetTableTriggers(string TableName, string TriggerName)
                {
                    // As with indexes, the result stays null unless at least one table comes back.
                    System.Data.DataTable _dtblTriggers = null;
                    try
                    {
                        System.Data.DataSet _dsTiggers = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString, clsScript.SQLScript.Table_Scripts.GetTableTriggers(TableName, TriggerName), false);
                        if (_dsTiggers != null)
                        {
                            if (_dsTiggers.Tables.Count > 0)
                            {
                                // The first table is returned unchanged; both TableName and
                                // TriggerName go into the script.
                                _dtblTriggers = _dsTiggers.Tables[0];
                            }
                        }
                    }
                    catch (Exception)
                    {

                        throw;
                    }
                    return _dtblTriggers;
                }

                /// <summary>
                /// Get mentioned table trigger details
                /// </summary>
                public clsManagement.DBObjectDetails.SQLObjectDetails.TableTriggerDetails GetTableTriggerDetails(string TableName, string TriggerName, out string ObjectDefinition)
                {
                    clsManagement.DBObjectDetails.SQLObjectDetails.TableTriggerDetails _TableTriggerDetails = new clsManagement.DBObjectDetails.SQLObjectDetails.TableTriggerDetails();
                    // The out value is set before the query, so every normal return has it. It
                    // stays empty when no table comes back.
                    ObjectDefinition = string.Empty;
                    try
                    {
                        System.Data.DataSet _dsTableTriggerDetails = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString, clsScript.SQLScript.Table_Scripts.GetAllTableTriggers(TableName, TriggerName), false);
                        if (_dsTableTriggerDetails != null)
                        {
                            if (_dsTableTriggerDetails.Tables.Count > 0)
                            {
                                PropertyInfo[] _pInfo = _TableTriggerDetails.GetType().GetProperties();
                                foreach (PropertyInfo _Info in _pInfo)
                                {
                                    // Only the first row is read. Every public property takes the
                                    // string form of the column with its exact name.
                                    _TableTriggerDetails.GetType().GetProperty(_Info.Name).SetValue(_TableTriggerDetails, _dsTableTriggerDetails.Tables[0].Rows[0][_Info.Name].ToString(), null);
                                }
                                // The trigger definition comes from the "Text" column of that same
                                // first row, read separately from the property loop.
                                ObjectDefinition = _dsTableTriggerDetails.Tables[0].Rows[0]["Text"].ToString();
                            }
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return _TableTriggerDetails;
                }

                /// <summary>
                /// Get mentioned table statistics
                /// </summary>
                public System.Data.DataTable GetTableStatistics(string TableName, string StatisticsName)
                {
                    // Null unless the query returns a table; both names go into the script.
                    System.Data.DataTable _dtblStatistics = null;
                    try
                    {
                        System.Data.DataSet _dsStatistics = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString, clsScript.SQLScript.Table_Scripts.GetTableStatistics(TableName, StatisticsName), false);
                        if (_dsStatistics != null)
                        {
                            if (_dsStatistics.Tables.Count > 0)
                            {
                                _dtblStatistics = _dsStatistics.Tables[0];
                            }
                        }
                    }
                    catch (Exception)
                    {

                        throw;
                    }
                    return _dtblStatistics;
                }

                /// <summary>
                /// Get mentioned table statistic details
                /// </summary>
                public clsManagement.DBObjectDetails.SQLObjectDetails.TableStatisticDetails GetTableStatisticDetails(string TableName, string StatisticName)
                {
                    // Filled from the first row only, in the same way as GetTableTriggerDetails
                    // but with no out value.
                    clsManagement.DBObjectDetails.SQLObjectDetails.TableStatisticDetails _TableStatisticsDetails = new clsManagement.DBObjectDetails.SQLObjectDetails.TableStatisticDetails();
                    try
                    {
                        System.Data.DataSet _dsTableStatisticsDetails = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString, clsScript.SQLScript.Table_Scripts.GetAllTableStatistics(TableName, StatisticName), false);
                        if (_dsTableStatisticsDetails != null)
                        {
                            if (_dsTableStatisticsDetails.Tables.Count > 0)
                            {
                                PropertyInfo[] _pInfo = _TableStatisticsDetails.GetType().GetProperties();
                                foreach (PropertyInfo _Info in _pInfo)
                                {
                                    // Every public property must have a result column of exactly
                                    // its name.
                                    _TableStatisticsDetails.GetType().GetProperty(_Info.Name).SetValue(_TableStatisticsDetails, _dsTableStatisticsDetails.Tables[0].Rows[0][_Info.Name].ToString(), null);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return _TableStatisticsDetails;
                }

                public string GetObjectDefinition(clsGlobal.eObjectType _eScriptObjectType, string DBName, string ObjectName)
                {
                    // Scripting is delegated to SQL_SMO_Operations, passing this class's
                    // ConnectionString, the database and object names and the object type. No
                    // query runs through clsExecution here.
                    return clsObjectOperations.SQL_SMO_Operations.GetObjectCreateScripts(ConnectionString, DBName, ObjectName, _eScriptObjectType, true);
                }



                /// <summary>
                /// Get view genernal details
                /// </summary>
                public clsManagement.DBObjectDetails.SQLObjectDetails.ViewDetails GetViewGeneralDetails(string ViewName)
                {
                    // Returned with default properties when the query yields no tables.
                    clsManagement.DBObjectDetails.SQLObjectDetails.ViewDetails _ViewDetails = new ViewDetails();
                    try
                    {
                        System.Data.DataSet _dsViewDetails = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString, clsScript.SQLScript.Views_Scripts.GetViewDetails(ViewName), false);
                        if (_dsViewDetails != null)
                        {
                            if (_dsViewDetails.Tables.Count > 0)
                            {
                                PropertyInfo[] _pInfo = _ViewDetails.GetType().GetProperties();
                                DataRowCollection _ViewRows = _dsViewDetails.Tables[0].Rows;
                                // Properties are matched to result columns ignoring case. One
                                // without a matching column keeps its default, so extra or missing
                                // columns do not stop the fill.
                                foreach (PropertyInfo _info in _pInfo)
                                {
                                    foreach (DataColumn Column in _dsViewDetails.Tables[0].Columns)
                                    {
                                        if (Column.ColumnName.ToUpper().Equals(_info.Name.ToUpper()))
                                        {
                                            // Only the first row of the view result is used.
                                            _ViewDetails.GetType().GetProperty(_info.Name).SetValue(_ViewDetails, _ViewRows[0][_info.Name].ToString(), null);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {

                        throw;
                    }
                    return _ViewDetails;
                }

                /// <summary>
                /// Get procedure general details
                /// </summary>
                public clsManagement.DBObjectDetails.SQLObjectDetails.ProcedureDetails GetProcedureGeneralDetails(string ProcedureName)
                {
                    // Same pattern as GetViewGeneralDetails, but against the procedure script;
                    // _ViewRows here holds the procedure's rows.
                    clsManagement.DBObjectDetails.SQLObjectDetails.ProcedureDetails _ProcedureDetails = new ProcedureDetails();
                    try
                    {
                        System.Data.DataSet _dsProcedureDetails = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString, clsScript.SQLScript.procedure.GetProcedureDetails(ProcedureName), false);
                        if (_dsProcedureDetails != null)
                        {
                            if (_dsProcedureDetails.Tables.Count > 0)
                            {
                                PropertyInfo[] _pInfo = _ProcedureDetails.GetType().GetProperties();
                                DataRowCollection _ViewRows = _dsProcedureDetails.Tables[0].Rows;
                                foreach (PropertyInfo _info in _pInfo)
                                {
                                    foreach (DataColumn Column in _dsProcedureDetails.Tables[0].Columns)
                                    {
                                        if (Column.ColumnName.ToUpper().Equals(_info.Name.ToUpper()))
                                        {
                                            _ProcedureDetails.GetType().GetProperty(_info.Name).SetValue(_ProcedureDetails, _ViewRows[0][_info.Name].ToString(), null);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {

                        throw;
                    }
                    return _ProcedureDetails;
                }

                /// <summary>
                /// Get procedurs and functions paramenters
                /// </summary>
                public DataTable GetProcedureFunctionParameters(string ProcFuncName, string ParameterName)
                {
                    // Seven columns, all string-typed for the same reason as in GetTableColumns.
                    // OUTPUT and HAS_DEFAULT_VALUE therefore hold the text form of the returned
                    // flags.
                    DataTable _dtblProcedureFuncParas = new DataTable();
                    _dtblProcedureFuncParas.Columns.Add("PARAMETER_NAME", "System.String".GetType());
                    _dtblProcedureFuncParas.Columns.Add("DATA_TYPE", "System.String".GetType());
                    _dtblProcedureFuncParas.Columns.Add("LENGTH", "System.String".GetType());
                    _dtblProcedureFuncParas.Columns.Add("PRECISION", "System.String".GetType());
                    _dtblProcedureFuncParas.Columns.Add("SCALE", "System.String".GetType());
                    _dtblProcedureFuncParas.Columns.Add("OUTPUT", "System.Boolean".GetType());
                    _dtblProcedureFuncParas.Columns.Add("HAS_DEFAULT_VALUE", "System.Boolean".GetType());
                    try
                    {
                        string _sSQLStmt = clsScript.SQLScript.procedure.GetProcedureParemeters(ProcFuncName, ParameterName);
                        System.Data.DataSet _dsProcedureFuncParas = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString, _sSQLStmt, false);
                        // Only a null DataSet is checked before the first table is read.
                        if (_dsProcedureFuncParas != null)
                        {
                            // The array is reused, and each of its seven slots is rewritten for
                            // every parameter row.
                            object[] _ItemArray = new object[_dtblProcedureFuncParas.Columns.Count];
                            foreach (DataRow _Row in _dsProcedureFuncParas.Tables[0].Rows)
                            {
                                // A row with an empty "PARAMETER NAME" is given the label
                                // "Returns" in the output.
                                if (_Row["PARAMETER NAME"].ToString() == string.Empty)
                                    _ItemArray[0] = "Returns";
                                else
                                    _ItemArray[0] = _Row["PARAMETER NAME"].ToString();
                                _ItemArray[1] = _Row["DATA TYPE"].ToString();
                                // MAX LENGTH is stored as text and converted back to an integer
                                // for the test below.
                                _ItemArray[2] = _Row["MAX LENGTH"].ToString();
                                _ItemArray[3] = _Row["PRECISION"].ToString();
                                _ItemArray[4] = _Row["SCALE"].ToString();
                                _ItemArray[5] = _Row["IS OUTPUT"];
                                _ItemArray[6] = _Row["HAS DEFAULT VALUE"];
                                // A positive length blanks precision and scale. MAX LENGTH "100"
                                // clears both, while "0" or "-1" keeps the returned precision and
                                // scale.
                                if (Convert.ToInt32(_ItemArray[2]) > 0)
                                {
                                    _ItemArray[3] = "";
                                    _ItemArray[4] = "";
                                }
                                _dtblProcedureFuncParas.Rows.Add(_ItemArray);
                            }
                        }
                    }
                    catch { }
                    // Any exception in the query or the loop is swallowed by the empty catch
                    // above, so this returns whatever rows were added before the failure, possibly
                    // none. For example, a MAX LENGTH of "" (the string form of DBNull) fails
                    // Convert.ToInt32 and stops the loop at that row.
                    return _dtblProcedureFuncParas;
                }

                /// <summary>
                /// Get object permitted logins, users, roles
                /// </summary>
                public System.Data.DataTable GetObjectLoginsRoles(string ObjectName)
                {
                    // Starts as an empty table with no columns. That table is returned when the
                    // query yields nothing; otherwise it is replaced by the query's first table.
                    DataTable _dtblLoginRoles = new DataTable();
                    try
                    {
                        System.Data.DataSet _dsObjectLoginRoles = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString, clsScript.SQLScript.ServerDBProperty.ObjectPrincipals(ObjectName), false);
                        if (_dsObjectLoginRoles != null)
                        {
                            if (_dsObjectLoginRoles.Tables.Count > 0)
                            {
                                _dtblLoginRoles = _dsObjectLoginRoles.Tables[0];
                            }
                        }
                    }
                    catch (Exception)
                    {

                        throw;
                    }
                    return _dtblLoginRoles;
                }

                /// <summary>
                /// Get object permissions based on selected login/user/role
                /// </summary>
                public System.Data.DataTable GetObjectLoginsRolesPermissions(string ObjectName, string Permission)
                {
                    // The table is named "Permission". All six columns are string-typed, as in
                    // GetTableColumns, so the flag columns hold "True" or "False".
                    DataTable _dtblLoginRolesPermissions = new DataTable("Permission");
                    _dtblLoginRolesPermissions.Columns.Add("PERMISSION", "System.String".GetType());
                    _dtblLoginRolesPermissions.Columns.Add("GRANTOR", "System.Boolean".GetType());
                    _dtblLoginRolesPermissions.Columns.Add("GRANT", "System.Boolean".GetType());
                    _dtblLoginRolesPermissions.Columns.Add("WITHGRANT", "System.Boolean".GetType());
                    _dtblLoginRolesPermissions.Columns.Add("DENY", "System.Boolean".GetType());
                    _dtblLoginRolesPermissions.Columns.Add("REVOKE", "System.Boolean".GetType());
                    try
                    {
                        // Both ObjectName and Permission go into the script, and every returned
                        // row becomes exactly one output row.
                        System.Data.DataSet _dsObjectLoginRolesPermissions = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString, clsScript.SQLScript.ServerDBProperty.ObjectPermission(ObjectName, Permission), false);
                        object[] ItemArray = new object[6];
                        foreach (DataRow Row in _dsObjectLoginRolesPermissions.Tables[0].Rows)
                        {
                            // GRANTOR is copied as returned into a column that is also typed
                            // string.
                            ItemArray[0] = Row["Permission_Name"]; ItemArray[1] = Row["GRANTOR"];
                            // The four state flags are reset for each row because the array is
                            // reused.
                            ItemArray[2] = false; ItemArray[3] = false;
                            ItemArray[4] = false; ItemArray[5] = false;
                            // state_desc is trimmed and compared ignoring case, and at most one
                            // flag is raised: DENY, REVOKE, GRANT, or GRANT_WITH_GRANT_OPTION
                            // mapped to WITHGRANT. Any other text leaves all four false. Example:
                            // "grant_with_grant_option " sets only WITHGRANT.
                            if (Row["state_desc"].ToString().Trim().ToUpper().Equals("DENY"))
                                ItemArray[4] = true;
                            else if (Row["state_desc"].ToString().Trim().ToUpper().Equals("REVOKE"))
                                ItemArray[5] = true;
                            else if (Row["state_desc"].ToString().Trim().ToUpper().Equals("GRANT"))
                                ItemArray[2] = true;
                            else if (Row["state_desc"].ToString().Trim().ToUpper().Equals("GRANT_WITH_GRANT_OPTION"))
                                ItemArray[3] = true;

                            _dtblLoginRolesPermissions.Rows.Add(ItemArray);
                        }
                    }
                    catch (Exception)
                    {

                        throw;
                    }
                    return _dtblLoginRolesPermissions;
                }

                /// <summary>
                /// Get function genernal details
                /// </summary>
                public clsManagement.DBObjectDetails.SQLObjectDetails.FunctionDetails GetFunctionGeneralDetails(string FunctionName)
                {
                    // Same first-row, case-insensitive fill as the view and procedure readers,
                    // against the function script.
                    clsManagement.DBObjectDetails.SQLObjectDetails.FunctionDetails _FunctionDetails = new FunctionDetails();
                    try
                    {
                        System.Data.DataSet _dsFunctionDetails = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString, clsScript.SQLScript.Function.GetFunctionDetails(FunctionName), false);
                        if (_dsFunctionDetails != null)
                        {
                            if (_dsFunctionDetails.Tables.Count > 0)
                            {
                                PropertyInfo[] _pInfo = _FunctionDetails.GetType().GetProperties();
                                DataRowCollection _ViewRows = _dsFunctionDetails.Tables[0].Rows;
                                foreach (PropertyInfo _info in _pInfo)
                                {
                                    foreach (DataColumn Column in _dsFunctionDetails.Tables[0].Columns)
                                    {
                                        if (Column.ColumnName.ToUpper().Equals(_info.Name.ToUpper()))
                                        {
                                            _FunctionDetails.GetType().GetProperty(_info.Name).SetValue(_FunctionDetails, _ViewRows[0][_info.Name].ToString(), null);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {

                        throw;
                    }
                    return _FunctionDetails;
                }

                /// <summary>
                /// Get synonym genernal details
                /// </summary>
                public clsManagement.DBObjectDetails.SQLObjectDetails.SynonymDetails GetSynonymGeneralDetails(string SynonymName)
                {
                    // Same fill pattern for synonyms; properties without a matching column keep
                    // their defaults.
                    clsManagement.DBObjectDetails.SQLObjectDetails.SynonymDetails _SynonymDetails = new SynonymDetails();
                    try
                    {
                        System.Data.DataSet _dsSynonymDetails = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString, clsScript.SQLScript.Synonyms.GetSynonymsDetails(SynonymName), false);
                        if (_dsSynonymDetails != null)
                        {
                            if (_dsSynonymDetails.Tables.Count > 0)
                            {
                                PropertyInfo[] _pInfo = _SynonymDetails.GetType().GetProperties();
                                DataRowCollection _ViewRows = _dsSynonymDetails.Tables[0].Rows;
                                foreach (PropertyInfo _info in _pInfo)
                                {
                                    foreach (DataColumn Column in _dsSynonymDetails.Tables[0].Columns)
                                    {
                                        if (Column.ColumnName.ToUpper().Equals(_info.Name.ToUpper()))
                                        {
                                            _SynonymDetails.GetType().GetProperty(_info.Name).SetValue(_SynonymDetails, _ViewRows[0][_info.Name].ToString(), null);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {

                        throw;
                    }
                    return _SynonymDetails;
                }

                /// <summary>
                /// Get assembly genernal details
                /// </summary>
                public clsManagement.DBObjectDetails.SQLObjectDetails.AssymblyDetails GetAssemblyGeneralDetails(string AssemblyName)
                {
                    // Returned with default properties when the query yields no tables.
                    clsManagement.DBObjectDetails.SQLObjectDetails.AssymblyDetails _AssemblyDetails = new AssymblyDetails();
                    try
                    {
                        System.Data.DataSet _dsAssemblyDetails = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString, clsScript.SQLScript.Assemblies.GetAssemblyDetails(AssemblyName), false);
                        if (_dsAssemblyDetails != null)
                        {
                            if (_dsAssemblyDetails.Tables.Count > 0)
                            {
                                PropertyInfo[] _pInfo = _AssemblyDetails.GetType().GetProperties();
                                DataRowCollection _ViewRows = _dsAssemblyDetails.Tables[0].Rows;
                                foreach (PropertyInfo _info in _pInfo)
                                {
                                    // Each column name is the property name with every underscore
                                    // turned into a space, so a property A_B reads column "A B".
                                    // Every property must find such a column in the first row.
                                    _AssemblyDetails.GetType().GetProperty(_info.Name).SetValue(_AssemblyDetails, _ViewRows[0][_info.Name.Replace('_',' ')].ToString(), null);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {

                        throw;
                    }
                    return _AssemblyDetails;
                }

                /// <summary>
                /// Get type genernal details
                /// </summary>
                public clsManagement.DBObjectDetails.SQLObjectDetails.TypeDetails GetTypeGeneralDetails(string TypeName)
                {
                    // Returned with default properties when the query yields no tables.
                    clsManagement.DBObjectDetails.SQLObjectDetails.TypeDetails _TypeDetails = new TypeDetails();
                    try
                    {
                        System.Data.DataSet _dsTypeDetails = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString, clsScript.SQLScript.ServerTypes.GetTypes(TypeName), false);
                        if (_dsTypeDetails != null)
                        {
                            if (_dsTypeDetails.Tables.Count > 0)
                            {
                                PropertyInfo[] _pInfo = _TypeDetails.GetType().GetProperties();
                                DataRowCollection _ViewRows = _dsTypeDetails.Tables[0].Rows;
                                foreach (PropertyInfo _info in _pInfo)
                                {
                                    // Reads the first row by exact property name, with no column
                                    // check, unlike the view, procedure, function and synonym
                                    // readers, so a property without a column makes the call
                                    // throw.
                                    _TypeDetails.GetType().GetProperty(_info.Name).SetValue(_TypeDetails, _ViewRows[0][_info.Name].ToString(), null);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {

                        throw;
                    }
                    return _TypeDetails;
                }
            }
        }
    }
}
