/*
 * Compares the object names of one object type between a source and a target database. Each name
 * pair is sorted into source-only, target-only or present-in-both lists, and when detail
 * comparison is switched on, pairs present in both are passed to a comparer for that type.
 * Progress goes out through OnCompareDatabase and UpdateStatus, and each finished result is
 * appended to ResultBuilder. The remaining helpers support column-level comparison: they build a
 * readable column definition from a data dictionary row, test nullable and primary-key flags, drop
 * duplicate joined rows by column position, and write text describing each attribute that differs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using VellaTro.ControlClass;
using eObjectType = VellaTro.ControlClass.clsGlobal.eObjectType;
using eDBConnectionType = VellaTro.ControlClass.clsGlobal.eDBConnectionType;

namespace VellaTro
{
    public partial class clsCompareDatabase
    {
        public partial class CompareDatabaseProcess
        {
            /// <summary>
            /// To Compare Source and Target Database of the selected type of the Object
            /// </summary>
            /// <param name="_SelectedObjects"></param>
            private void CompareObjects(CompareSelectedObjects _SelectedObjects)
            {
                // The shared event args object is reused: it is marked as a new action in
                // Computing state here, then raised again with Compared status once every pair has
                // been processed.
                _CompareDatabaseEventArgs.Action = string.Format("Comparing {0}", clsGeneral.ToStringNew(_SelectedObjects.objectType));
                _CompareDatabaseEventArgs.IsNewAction = true;
                _CompareDatabaseEventArgs.Status = CompareDatabaseEventArgs.ProgressStatus.Computing;
                OnCompareDatabase(_CompareDatabaseEventArgs);

                // Each call builds one result for the object type being compared and fills it
                // completely before it is added to ResultBuilder.
                OutputResultObject BuildResult = new OutputResultObject();
                BuildResult._ObjectType = _SelectedObjects.objectType;
                // A pair counts toward a total only when its trimmed name is non-empty, so a pair
                // whose source name is blank is counted in the target total alone.
                BuildResult.TotalSourceObjects = _SelectedObjects.compareObjects.FindAll(
                    delegate(ObjectPair fnd)
                    {
                        return !(clsGeneral.IsEmpty(clsGeneral.ToStringNew(fnd.SourceObjects.Trim())));
                    }).Count;
                BuildResult.TotalTargetObjects = _SelectedObjects.compareObjects.FindAll(
                                    delegate(ObjectPair fnd)
                                    {
                                        return !(clsGeneral.IsEmpty(clsGeneral.ToStringNew(fnd.TargetObjects.Trim())));
                                    }).Count;
                BuildResult.ObjectsExistInBoth = new List<string>();
                BuildResult.ObjectsExistInSourceOnly = new List<string>();
                BuildResult.ObjectsExistInTargetOnly = new List<string>();
                BuildResult.ObjectsExistInBothWithIdenticalStructure = new List<ObjectPair>();
                BuildResult.ObjectsExistInBothWithDiffStructure = new List<ObjectStructure>();

                int i = 0;
                foreach (ObjectPair item in _SelectedObjects.compareObjects)
                {
                    // The checks run in order, so a pair with both names empty lands in the
                    // source-only list. These tests do not trim, so a whitespace-only name counts
                    // as present here even though the totals above leave it out.
                    if (string.IsNullOrEmpty(item.TargetObjects))
                        BuildResult.ObjectsExistInSourceOnly.Add(item.SourceObjects);
                    else if (string.IsNullOrEmpty(item.SourceObjects))
                    {
                        BuildResult.ObjectsExistInTargetOnly.Add(item.TargetObjects);
                    }
                    else if (!string.IsNullOrEmpty(item.TargetObjects) && !string.IsNullOrEmpty(item.SourceObjects))
                    {
                        // Pairs found on both sides are recorded under the source name.
                        BuildResult.ObjectsExistInBoth.Add(item.SourceObjects);
                    }
                    // Detail comparison writes straight into the identical and different lists
                    // owned by BuildResult, and it runs only for pairs where both trimmed names
                    // are non-empty.
                    if (_CompareDatabaseObjects._IsDetailComparison)
                    {
                        if (!clsGeneral.IsEmpty(item.SourceObjects.Trim()) && !clsGeneral.IsEmpty(item.TargetObjects.Trim()))
                        {
                            getDetailObjectComparison(item, BuildResult.ObjectsExistInBothWithIdenticalStructure, BuildResult.ObjectsExistInBothWithDiffStructure,
                                                            _SelectedObjects.objectType);
                        }
                    }
                    // i counts the pairs handled so far, so progress runs from 1 up to the number
                    // of pairs.
                    i = i + 1;
                    UpdateStatus(0, i, _SelectedObjects.compareObjects.Count, "");
                }
                // The result is added only after the loop, so ResultBuilder never holds a partly
                // built result for this type.
                ResultBuilder.Add(BuildResult);
                _CompareDatabaseEventArgs.Status = CompareDatabaseEventArgs.ProgressStatus.Compared;
                OnCompareDatabase(_CompareDatabaseEventArgs);
            }

            /// <summary>
            /// Gets the Detail object comparison.
            /// </summary>
            /// <param name="_CompareObj">The _ compare obj.</param>
            /// <param name="_ObjectsExistInBothWithIdenticalStructure">The _ objects exist in both with identical structure.</param>
            /// <param name="_ObjectsExistInBothWithDiffStructure">The _ objects exist in both with diff structure.</param>
            /// <param name="_ObjectType">Type of the _ object.</param>
            private void getDetailObjectComparison(ObjectPair _CompareObj, List<ObjectPair> _ObjectsExistInBothWithIdenticalStructure,
                                                    List<ObjectStructure> _ObjectsExistInBothWithDiffStructure, eObjectType _ObjectType)
            {
                // Views go through the same column comparison as tables. Any object type not
                // listed here gets no detail comparison, and both structure lists stay as they
                // were.
                switch (_ObjectType)
                {
                    case eObjectType.Tables:
                    case eObjectType.Views:
                        getDetailTableComparison(_CompareObj, _ObjectsExistInBothWithIdenticalStructure, _ObjectsExistInBothWithDiffStructure);
                        break;
                    case eObjectType.Functions:
                    case eObjectType.Procedures:
                        getDetailFuncProcComparison(_CompareObj, _ObjectType, _ObjectsExistInBothWithIdenticalStructure, _ObjectsExistInBothWithDiffStructure);
                        break;
                    case eObjectType.Constraints:
                        getDetailConstraintComparison(_CompareObj, _ObjectsExistInBothWithIdenticalStructure, _ObjectsExistInBothWithDiffStructure);
                        break;
                }
            }

            /// <summary>
            /// Gets the Column definition.
            /// </summary>
            /// <param name="row">The row.</param>
            /// <param name="_ConnectionType">Type of the connection.</param>
            /// <returns></returns>
            public string getColumnDefinition(DataRow row, eDBConnectionType _ConnectionType)
            {
                string _Definition, DataLengthColumn, DataPrecisionColumn, DataScaleColumn, NullableColumn, ColumnDefault;
                // The SQL branch reads the INFORMATION_SCHEMA column names. Every other connection
                // type reads the DATA_LENGTH-style names, so the row passed in must come from the
                // matching dictionary query.
                if (_ConnectionType == eDBConnectionType.SQL)
                {
                    DataLengthColumn = "CHARACTER_MAXIMUM_LENGTH";
                    DataPrecisionColumn = "NUMERIC_PRECISION";
                    DataScaleColumn = "NUMERIC_SCALE";
                    NullableColumn = "IS_NULLABLE";
                    ColumnDefault = "COLUMN_DEFAULT";
                }
                else
                {
                    DataLengthColumn = "DATA_LENGTH";
                    DataPrecisionColumn = "DATA_PRECISION";
                    DataScaleColumn = "DATA_SCALE";
                    NullableColumn = "NULLABLE";
                    ColumnDefault = "DATA_DEFAULT";
                }
                // The definition starts as "COLUMN_NAME DATA_TYPE", and size, nullability and
                // default are added in that order.
                _Definition = clsGeneral.ToStringNew(row["COLUMN_NAME"]) + " " + clsGeneral.ToStringNew(row["DATA_TYPE"]);
                // Length is appended for character, binary, TIME, DATETIME2 and RAW types. For
                // example, VARCHAR with length 50 becomes "NAME VARCHAR(50)". A length of -1 adds
                // "(MAX)"; any other length of zero or less adds nothing, which also covers a null
                // length if ToInteger maps it to 0.
                if (clsGeneral.ToStringNew(row["DATA_TYPE"]).ToUpper().Contains("CHAR")
                    || clsGeneral.ToStringNew(row["DATA_TYPE"]).ToUpper().Contains("BINARY")
                    || clsGeneral.ToStringNew(row["DATA_TYPE"]).ToUpper().Equals("TIME")
                    || clsGeneral.ToStringNew(row["DATA_TYPE"]).ToUpper().Equals("DATETIME2")
                    || clsGeneral.ToStringNew(row["DATA_TYPE"]).ToUpper().Equals("RAW"))
                {
                    if (clsGeneral.ToInteger(row[DataLengthColumn]) > 0)
                        _Definition = _Definition + string.Format("({0})", row[DataLengthColumn]);
                    else if (clsGeneral.ToInteger(row[DataLengthColumn]) == -1)
                        _Definition = _Definition + "(MAX)";
                }
                else if (clsGeneral.ToStringNew(row["DATA_TYPE"]).ToUpper().Contains("NUMBER") ||
                            clsGeneral.ToStringNew(row["DATA_TYPE"]).ToUpper().Contains("DECIMAL") ||
                            clsGeneral.ToStringNew(row["DATA_TYPE"]).ToUpper().Contains("DOUBLE") ||
                            clsGeneral.ToStringNew(row["DATA_TYPE"]).ToUpper().Contains("NUMERIC"))
                {
                    if (clsGeneral.ToInteger(row[DataPrecisionColumn]) > 0)
                        _Definition = _Definition + string.Format("({0}, {1})", row[DataPrecisionColumn], clsGeneral.ToInteger(row[DataScaleColumn]));
                }

                // Any flag other than YES or Y, such as NO or N, produces NOT NULL. So "NAME
                // VARCHAR(50)" becomes "NAME VARCHAR(50) NOT NULL".
                if (IsNullableColumn(row[NullableColumn]))
                    _Definition = _Definition + " NULL";
                else
                    _Definition = _Definition + " NOT NULL";
                string _DefaultValue = clsGeneral.ToStringNew(row[ColumnDefault]);
                // An empty or null default adds no DEFAULT clause at all. The dictionary already
                // holds the default as an expression, so (getdate()), 0 and 'abc' are written as
                // they are.
                if (!string.IsNullOrEmpty(_DefaultValue))
                {
                    _Definition = _Definition + string.Format(" DEFAULT {0}", _DefaultValue);
                }
                return _Definition;
            }

            /// <summary>
            /// To Check the given String Value has value "YES" or "Y"
            /// </summary>
            /// <param name="NullableColumn"></param>
            /// <returns></returns>
            private bool IsNullableColumn(Object NullableColumn)
            {
                // The comparison ignores case, so "yes", "Yes" and "y" all count as nullable.
                if (clsGeneral.ToStringNew(NullableColumn).Equals("YES", StringComparison.CurrentCultureIgnoreCase)
                    || clsGeneral.ToStringNew(NullableColumn).Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                    return true;
                return false;
            }

            /// <summary>
            /// To Check the given String Value has value "PRIMARY KEY" or "P"
            /// </summary>
            /// <param name="ConstraintType"></param>
            /// <returns></returns>
            private bool IsPrimaryKeyColumn(Object ConstraintType)
            {
                // This accepts the SQL constraint type text "PRIMARY KEY" and the single-letter
                // code "P", ignoring case.
                if (clsGeneral.ToStringNew(ConstraintType).Equals("PRIMARY KEY", StringComparison.CurrentCultureIgnoreCase)
                    || clsGeneral.ToStringNew(ConstraintType).Equals("P", StringComparison.CurrentCultureIgnoreCase))
                    return true;
                return false;
            }

            /// <summary>
            /// To Remove the Duplicate Rows in DataTable object, while using INNER JOIN 
            /// Sometimes the Result set will be having multiple rows with same values. So 
            /// avoid this to happer, the following steps are carried out
            /// 1. Group the DataTable Rows using LINQ with the COLUMN_ID (for Oracle DB) or
            ///     ORDINAL_POSITION (SQL DB), as these two shows the position of the columns
            /// 2. If the Group returns more than 1 row, the choice is given only to Primary Key Row
            /// </summary>
            /// <param name="_Table"></param>
            /// <param name="_ConnectionType"></param>
            private void RemoveDuplicateRowsInTables(ref DataTable _Table, eDBConnectionType _ConnectionType)
            {
                // Clone copies only the schema, so surviving rows are imported one by one into an
                // empty table with the same columns.
                DataTable _tempTable = _Table.Clone();
                if (_ConnectionType == eDBConnectionType.ORACLE)
                {
                    // Field<T> reads COLUMN_ID as decimal in this branch and ORDINAL_POSITION as
                    // int in the other, so the column types in the loaded table must match.
                    var _DistinctRows = from row in _Table.AsEnumerable()
                                        group row by row.Field<decimal>("COLUMN_ID") into grp
                                        select new { Key = grp.Key, Rows = grp };
                    foreach (var group in _DistinctRows)
                    {
                        // A group with one row is kept as it is. In a larger group only rows whose
                        // CONSTRAINT_TYPE is exactly "P" are kept; for example, position 3 with
                        // rows "P" and "R" keeps only the "P" row. A group with no "P" row is
                        // dropped completely, and one with several "P" rows keeps all of them.
                        if (group.Rows.Count() == 1)
                            foreach (DataRow row in group.Rows)
                            {
                                _tempTable.ImportRow(row);
                            }
                        else
                            foreach (DataRow row in group.Rows)
                            {
                                // Unlike IsPrimaryKeyColumn, this test is case-sensitive and
                                // accepts only the code for this connection type.
                                if (clsGeneral.ToStringNew(row["CONSTRAINT_TYPE"]).Equals("P"))
                                    _tempTable.ImportRow(row);
                            }
                    }
                }
                else
                {
                    var _DistinctRows = from row in _Table.AsEnumerable()
                                        group row by row.Field<int>("ORDINAL_POSITION") into grp
                                        select new { Key = grp.Key, Rows = grp };
                    foreach (var group in _DistinctRows)
                    {
                        if (group.Rows.Count() == 1)
                            foreach (DataRow row in group.Rows)
                            {
                                _tempTable.ImportRow(row);
                            }
                        else
                            foreach (DataRow row in group.Rows)
                            {
                                if (clsGeneral.ToStringNew(row["CONSTRAINT_TYPE"]).Equals("PRIMARY KEY"))
                                    _tempTable.ImportRow(row);
                            }
                    }
                }
                // The table is replaced only when at least one row survived. If every group was
                // dropped, or the input was empty, the caller keeps the original table with its
                // duplicates.
                if (_tempTable.Rows.Count > 0)
                    _Table = _tempTable;
            }

            /// <summary>
            /// Gets the Table structure difference comments for each column.
            /// </summary>
            /// <param name="SourceValue">The source value.</param>
            /// <param name="Targetvalue">The targetvalue.</param>
            /// <param name="Comments">The comments.</param>
            /// <param name="_TabObject">The _ tab object.</param>
            /// <returns></returns>
            private bool getTableStructureDiffComments(object SourceValue, object Targetvalue, ref string Comments, eTableObjectType _TabObject)
            {
                // The values are compared with object.Equals, so boxed values of different types,
                // such as int 5 and decimal 5, count as different. When the values are equal, the
                // method returns false and Comments is unchanged. Otherwise it appends a message
                // and returns true, and a type not handled below still returns true without adding
                // text.
                if (!SourceValue.Equals(Targetvalue))
                {
                    switch (_TabObject)
                    {
                        case eTableObjectType.ColumnID:
                            // Only the position message includes the actual values, so a move from
                            // position 2 to 4 is reported with both numbers.
                            Comments = Comments + string.Format("Source and Target Columns have different Column ID or Ordinal Position.\nOrdinal Position is the position of the column in the table structure.\nSource column is in position '{0}' whereas Target column is in position '{1}'.\n", SourceValue, Targetvalue);
                            break;
                        case eTableObjectType.ColumnName:
                            Comments = Comments + "Source and Target Columns have different Column Names.\n";
                            break;
                        case eTableObjectType.DataType:
                            Comments = Comments + "Source and Target Columns have different Data Types.\n";
                            break;
                        case eTableObjectType.Nullable:
                            // The values are read through ToBoolean, so the flags passed in must
                            // convert to a boolean and not to the raw YES/NO text.
                            Comments = Comments + string.Format("Source and Target Columns have different Nullable Status.\nSource Column is {0} whereas Target Column is {1}.\n", clsGeneral.ToBoolean(SourceValue) ? "Nullable" : "Not Nullable", clsGeneral.ToBoolean(Targetvalue) ? "Nullable" : "Not Nullable");
                            break;
                        case eTableObjectType.DefaultColumn:
                            // An empty source default means the target is the side that has a
                            // default, and an empty target means the reverse. Only when both sides
                            // have a default is the generic "different" message used.
                            if (clsGeneral.IsEmpty(SourceValue.ToString()))
                                Comments = Comments + "Target Column has Default Value whereas Source Column doesn't have a Default Value.\n";
                            else if (clsGeneral.IsEmpty(Targetvalue.ToString()))
                                Comments = Comments + "Source Column has Default Value whereas Target Column doesn't have a Default Value.\n";
                            else
                                Comments = Comments + "Source and Target Columns have different Default Values.\n";
                            break;
                        case eTableObjectType.Length:
                            Comments = Comments + "Source and Target Columns have different Data Size.\n";
                            break;
                        case eTableObjectType.Precision:
                            Comments = Comments + "Source and Target Columns have different Data Precision.\n";
                            break;
                        case eTableObjectType.Scale:
                            Comments = Comments + "Source and Target Columns have different Data Scale.\n";
                            break;
                        case eTableObjectType.IsIdentity:
                            // Like the nullable case, each side is described through ToBoolean, so
                            // the caller passes identity flags and not column text.
                            Comments = Comments + string.Format("Source and Target Columns have different Identity Status.\nSource Column is {0} whereas Target Column {1}.\n", clsGeneral.ToBoolean(SourceValue) ? "is an Identity Column" : "is not an Identity Column", clsGeneral.ToBoolean(Targetvalue) ? "is an Identity Column" : "is not an Identity Column");
                            break;
                    }
                    return true;
                }
                return false;
            }
        }
    }
}
