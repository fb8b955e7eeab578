/*
 * Compares table data between a source and a target database connection, each either Oracle or,
 * for any other connection type, SQL Server. getTableFieldKeys picks the column pairs that rows
 * are matched on. getTableColumns builds DataTable columns from a reader's schema, and the
 * getDataRow overloads then copy each reader row into those tables' rows. The remaining helpers
 * build SELECT text around a table name and run it on the side chosen by IsSource. The second
 * getDataRow reads reader columns by position, so its main table's columns must be in reader
 * order, which getTableColumns produces.
 */
using System;
using VellaTro.ControlClass;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Data.SqlClient;



namespace VellaTro
{
    public partial class clsCompareDatabase
    {
        public partial class CompareDatabaseProcess
        {
            #region Common Methods

            /// <summary>
            /// Works in two passes. The first pass pairs each source column with the first target
            /// column that has the same name, compared case-insensitively, and an equal DataType,
            /// where both columns are unique, both auto-increment, or both in their table's primary
            /// key. Only when that finds nothing does the second pass pair by name and type alone.
            /// The result is empty when no name and type match at all.
            /// </summary>
            private List<ObjectPair> getTableFieldKeys(DataTable _SourceTable, DataTable _TargetTable)
            {
                List<ObjectPair> _Result = new List<ObjectPair>();
                //Try to match by Exact Key Fields First
                foreach (DataColumn _SourceColumn in _SourceTable.Columns)
                {
                    foreach (DataColumn _TargetColumn in _TargetTable.Columns)
                    {
                        if (_SourceColumn.ColumnName.Equals(_TargetColumn.ColumnName, StringComparison.CurrentCultureIgnoreCase) && _SourceColumn.DataType.Equals(_TargetColumn.DataType))
                        {
                            if ((_SourceColumn.Unique && _TargetColumn.Unique) || (_SourceColumn.AutoIncrement && _TargetColumn.AutoIncrement) || (_SourceTable.PrimaryKey.Contains(_SourceColumn) && _TargetTable.PrimaryKey.Contains(_TargetColumn)))
                            {
                                _Result.Add(new ObjectPair() { SourceObjects = _SourceColumn.ColumnName, TargetObjects = _TargetColumn.ColumnName });
                                // Stops scanning target columns at the first key match, so each
                                // source column contributes at most one pair.
                                break;
                            }
                        }
                    }
                }

                // For example, source (ID int primary key, NAME string) and target (ID int, NAME
                // string) with no key on the target find nothing in the first pass. They are then
                // paired here as ID/ID and NAME/NAME.
                if (_Result.Count == 0)
                {
                    //Now Try to match by Exact Field name with out checking unique values
                    int _cnt = 0;
                    foreach (DataColumn _SourceColumn in _SourceTable.Columns)
                    {
                        foreach (DataColumn _TargetColumn in _TargetTable.Columns)
                        {
                            if (_SourceColumn.ColumnName.Equals(_TargetColumn.ColumnName, StringComparison.CurrentCultureIgnoreCase) && _SourceColumn.DataType.Equals(_TargetColumn.DataType))
                            {
                                _Result.Add(new ObjectPair() { SourceObjects = _SourceColumn.ColumnName, TargetObjects = _TargetColumn.ColumnName });
                                _cnt++;
                                break;
                            }
                        }
                        // The count rises at most once per source column and is checked after each
                        // one. With eight matching names, only the first five in source column
                        // order are kept.
                        if (_cnt == 5)
                        {
                            //For Comparison take only 5 keys if not found properly
                            break;
                        }
                    }
                }

                return _Result;
            }

            /// <summary>
            /// Takes the source or target name from each pair and skips any that are null or empty.
            /// The list can therefore be shorter than the input and lose positional alignment with
            /// the other side's list.
            /// </summary>
            private List<string> ConvertObjectPairList_To_StringList(List<ObjectPair> MappedColumns, bool IsSource)
            {
                List<string> _Result = new List<string>();
                foreach (ObjectPair _pair in MappedColumns)
                {
                    if (IsSource)
                    {
                        if (!string.IsNullOrEmpty(_pair.SourceObjects))
                        {
                            _Result.Add(_pair.SourceObjects);
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(_pair.TargetObjects))
                        {
                            _Result.Add(_pair.TargetObjects);
                        }
                    }
                }

                return _Result;
            }

            /// <summary>
            /// Casts the reader by ConnectionType and reads its schema table, which has one row per
            /// result column. Each row adds a column to dataTable in reader order. When the column
            /// name, after any suffixing, matches the chosen side of a mapped pair, a column is
            /// also added to _Table, so _Table follows reader order rather than pair order.
            /// </summary>
            private void getTableColumns(object DataReader, clsGlobal.eDBConnectionType ConnectionType, DataTable dataTable, DataTable _Table, List<ObjectPair> _MappedColumn, bool IsSource)
            {
                DataTable _colschema;
                if (ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                {
                    _colschema = (DataReader as OracleDataReader).GetSchemaTable();
                }
                else
                {
                    _colschema = (DataReader as SqlDataReader).GetSchemaTable();
                }
                for (int i = 0; i < _colschema.Rows.Count; i++)
                {
                    DataRow _dRow = _colschema.Rows[i];
                    string _ColName = (string)_dRow["ColumnName"];
                    // Repeated column names, such as joined tables that both return ID, get a
                    // number suffix so the DataTable accepts them. The second ID becomes ID2 and
                    // the third becomes ID3, because the count starts at 1 and adds one per
                    // existing case-insensitive match and per suffixed name already taken.
                    if (dataTable.Columns.Contains(_ColName))
                    {
                        int _count = 1;
                        foreach (DataColumn _clmn in dataTable.Columns)
                        {
                            if (_clmn.ColumnName.Equals(_ColName, StringComparison.CurrentCultureIgnoreCase))
                            {
                                _count++;
                            }
                        }
                        while (dataTable.Columns.Contains(_ColName + _count.ToString()))
                        {
                            _count++;
                        }
                        _ColName = _ColName + _count.ToString();
                    }
                    // The schema table's DataType field holds the CLR type of the result column,
                    // so the new column accepts the reader's values unchanged.
                    DataColumn col = new DataColumn(_ColName, (Type)_dRow["DataType"]);
                    dataTable.Columns.Add(col);
                    if (IsSource)
                    {
                        // Matches on col.ColumnName, the possibly suffixed name, so a renamed
                        // duplicate such as ID2 is kept only if a pair names ID2 itself.
                        List<ObjectPair> objlist = _MappedColumn.FindAll(fnd => fnd.SourceObjects.Equals(col.ColumnName, StringComparison.CurrentCultureIgnoreCase));
                        if (objlist.Count > 0)
                        {
                            // A separate column of the same name and type is created because a
                            // DataColumn can belong to only one DataTable.
                            _Table.Columns.Add(col.ColumnName, col.DataType);
                        }
                    }
                    else
                    {
                        List<ObjectPair> objlist = _MappedColumn.FindAll(fnd => fnd.TargetObjects.Equals(col.ColumnName, StringComparison.CurrentCultureIgnoreCase));
                        if (objlist.Count > 0)
                        {
                            _Table.Columns.Add(col.ColumnName, col.DataType);
                        }
                    }

                }
                // The schema table is used only inside this method, so it is released once all
                // columns have been copied.
                _colschema.Clear();
                _colschema.Dispose();
            }


            /// <summary>
            /// Runs SELECT * for the table on the chosen connection through
            /// clsExecution.getTableDataSchema and returns only the column collection. TableName is
            /// inserted into the text unchanged.
            /// </summary>
            private DataColumnCollection getTableColumns4FileExport(string TableName, bool IsSource)
            {
                DataTable dTable = null;        
                if (IsSource)
                {
                    dTable = clsExecution.getTableDataSchema(_CompareDatabaseObjects._SourceConnection._ConnectionType, _CompareDatabaseObjects._SourceConnection._ConnectionString, string.Format("Select * from {0}", TableName));
                }
                else
                {
                    dTable = clsExecution.getTableDataSchema(_CompareDatabaseObjects._TargetConnection._ConnectionType, _CompareDatabaseObjects._TargetConnection._ConnectionString, string.Format("Select * from {0}", TableName));
                }
                return dTable.Columns;
            }


            /// <summary>
            /// NewRow gives a detached row with the table's layout, which the caller must add to
            /// the table itself. Each value is looked up by column name through GetOrdinal, so
            /// MaindataTable may list fewer columns, or a different order, than the reader.
            /// </summary>
            private DataRow getDataRow(object DataReader, clsGlobal.eDBConnectionType ConnectionType, DataTable MaindataTable)
            {
                DataRow _Result = MaindataTable.NewRow();
                if (ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                {
                    OracleDataReader reader = DataReader as OracleDataReader;
                    for (int i = 0; i < MaindataTable.Columns.Count; i++)
                    {
                        _Result[i] = reader.GetValue(reader.GetOrdinal(MaindataTable.Columns[i].ColumnName));
                    }
                }
                else
                {
                    SqlDataReader reader = DataReader as SqlDataReader;
                    for (int i = 0; i < MaindataTable.Columns.Count; i++)
                    {
                        _Result[i] = reader.GetValue(reader.GetOrdinal(MaindataTable.Columns[i].ColumnName));
                    }
                }
                return _Result;
            }

            /// <summary>
            /// Fills three detached rows from the current reader row. The main row is filled by
            /// position i, so MainDataTable must match the reader's column order. Any column that
            /// also appears in the mapped table of the reader's side is written at that table's
            /// index into both mapped rows. For example, if the source-mapped table is (ID, CODE)
            /// and CODE is reader column 3, index 1 of both mapped rows gets that value.
            /// </summary>
            private TableDataRow getDataRow(object DataReader, clsGlobal.eDBConnectionType ConnectionType, DataTable MainDataTable, DataTable MappedTable_Source, DataTable MappedTable_Target, bool ReaderIsSouce)
            {
                TableDataRow _Result = new TableDataRow();
                _Result.MainDataRow = MainDataTable.NewRow();
                _Result.MappedDataRow_Source = MappedTable_Source.NewRow();
                _Result.MappedDataRow_Target = MappedTable_Target.NewRow();
                int _idx;

                if (ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                {
                    OracleDataReader reader = DataReader as OracleDataReader;
                    for (int i = 0; i < MainDataTable.Columns.Count; i++)
                    {
                        _Result.MainDataRow[i] = reader.GetValue(i);
                        if (ReaderIsSouce)
                        {
                            _idx = MappedTable_Source.Columns.IndexOf(MainDataTable.Columns[i].ColumnName);
                            // IndexOf returns -1 for columns outside the mapped table, so those
                            // values go only into MainDataRow.
                            if (_idx > -1)
                            {
                                _Result.MappedDataRow_Source[_idx] = reader.GetValue(i);
                                // Uses the index from the source-mapped table for the target row
                                // as well. The two mapped tables are therefore expected to list
                                // their columns in the same order.
                                _Result.MappedDataRow_Target[_idx] = reader.GetValue(i);
                            }
                        }
                        else
                        {
                            _idx = MappedTable_Target.Columns.IndexOf(MainDataTable.Columns[i].ColumnName);
                            if (_idx > -1)
                            {
                                _Result.MappedDataRow_Source[_idx] = reader.GetValue(i);
                                _Result.MappedDataRow_Target[_idx] = reader.GetValue(i);
                            }
                        }
                    }
                }
                else
                {
                    // Every connection type other than ORACLE is read through SqlDataReader.
                    SqlDataReader reader = DataReader as SqlDataReader;
                    for (int i = 0; i < MainDataTable.Columns.Count; i++)
                    {
                        _Result.MainDataRow[i] = reader.GetValue(i);
                        if (ReaderIsSouce)
                        {
                            _idx = MappedTable_Source.Columns.IndexOf(MainDataTable.Columns[i].ColumnName);
                            if (_idx > -1)
                            {
                                _Result.MappedDataRow_Source[_idx] = reader.GetValue(i);
                                _Result.MappedDataRow_Target[_idx] = reader.GetValue(i);
                            }
                        }
                        else
                        {
                            _idx = MappedTable_Target.Columns.IndexOf(MainDataTable.Columns[i].ColumnName);
                            if (_idx > -1)
                            {
                                _Result.MappedDataRow_Source[_idx] = reader.GetValue(i);
                                _Result.MappedDataRow_Target[_idx] = reader.GetValue(i);
                            }
                        }
                    }
                }
                return _Result;
            }

            /// <summary>
            /// A space in TableName marks it as query text, which must be wrapped as a derived
            /// table. For example, EMP gives SELECT COUNT(1) FROM EMP, and "select a from b" gives
            /// SELECT COUNT(1) FROM (select a from b) MyTable. With IsDistinct set, EMP gives
            /// SELECT COUNT(1) FROM (Select Distinct * from EMP) MyTable, which counts distinct
            /// rows across all columns.
            /// </summary>
            private int getRecordCount(string TableName, bool IsSource, bool IsDistinct)
            {
                string TabName = "";
                if (IsDistinct)
                {
                    if (!TableName.Contains(" "))
                        TabName = string.Format("(Select Distinct * from {0}) MyTable", TableName);
                    else
                        TabName = string.Format("(Select Distinct * from ({0}) MyInnerTable) MyTable", TableName);
                }
                else
                {
                    if (TableName.Contains(" "))
                        TabName = string.Format("({0}) MyTable", TableName);
                    else
                        TabName = TableName;
                }


                if (IsSource)
                {
                    // The scalar result is converted to int through clsGeneral.ToInteger on the
                    // source connection, and the target branch below does the same on the target
                    // connection.
                    return clsGeneral.ToInteger(clsExecution.ExecuteCmdScalar(_CompareDatabaseObjects._SourceConnection._ConnectionType, _CompareDatabaseObjects._SourceConnection._ConnectionString, string.Format("SELECT COUNT(1) FROM {0}", TabName), true));
                }
                else
                {
                    return clsGeneral.ToInteger(clsExecution.ExecuteCmdScalar(_CompareDatabaseObjects._TargetConnection._ConnectionType, _CompareDatabaseObjects._TargetConnection._ConnectionString, string.Format("SELECT COUNT(1) FROM {0}", TabName), true));
                }
            }

            /// <summary>
            /// Loads the whole SELECT * result for the table on the chosen connection. Unlike
            /// getRecordCount, it does not wrap names that contain spaces.
            /// </summary>
            private DataTable getTableData(string TableName, bool IsSource)
            {
                if (IsSource)
                {
                    return clsExecution.getTableData(_CompareDatabaseObjects._SourceConnection._ConnectionType, _CompareDatabaseObjects._SourceConnection._ConnectionString, string.Format("SELECT * FROM {0}", TableName), false);
                }
                else
                {
                    return clsExecution.getTableData(_CompareDatabaseObjects._TargetConnection._ConnectionType, _CompareDatabaseObjects._TargetConnection._ConnectionString, string.Format("SELECT * FROM {0}", TableName), false);
                }
            }

            /// <summary>
            /// Same query as getTableColumns4FileExport, but returns the whole schema table rather
            /// than only its columns.
            /// </summary>
            private DataTable getTableDataSchema(string TableName, bool IsSource)
            {
                if (IsSource)
                {
                    return clsExecution.getTableDataSchema(_CompareDatabaseObjects._SourceConnection._ConnectionType, _CompareDatabaseObjects._SourceConnection._ConnectionString, string.Format("SELECT * FROM {0}", TableName));
                }
                else
                {
                    return clsExecution.getTableDataSchema(_CompareDatabaseObjects._TargetConnection._ConnectionType, _CompareDatabaseObjects._TargetConnection._ConnectionString, string.Format("SELECT * FROM {0}", TableName));
                }
            }

            /// <summary>
            /// Builds columns by position. Column i takes its name from pair i on the chosen side,
            /// and its DataType and MaxLength from column i of dDatatable. objColumns must have at
            /// least as many pairs as dDatatable has columns, in the same order. For example,
            /// columns (EMP_ID int, NAME string of length 50) with pairs (EMP_ID, ID) and (NAME,
            /// FULL_NAME) and IsSource false give ID int and FULL_NAME string of length 50.
            /// </summary>
            private DataColumnCollection getMappedDataColumnCollection(DataTable dDatatable, List<ObjectPair> objColumns, bool IsSource)
            {
                DataTable _Result = new DataTable();
                for (int _Index = 0; _Index < dDatatable.Columns.Count; _Index++)
                {
                    if (IsSource)
                    {
                        _Result.Columns.Add(new DataColumn() { ColumnName = objColumns[_Index].SourceObjects, DataType = dDatatable.Columns[_Index].DataType, MaxLength = dDatatable.Columns[_Index].MaxLength });
                    }
                    else
                    {
                        _Result.Columns.Add(new DataColumn() { ColumnName = objColumns[_Index].TargetObjects, DataType = dDatatable.Columns[_Index].DataType, MaxLength = dDatatable.Columns[_Index].MaxLength });
                    }
                }
                return _Result.Columns;
            }
            #endregion
        }
    }
}
