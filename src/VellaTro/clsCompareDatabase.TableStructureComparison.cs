/*
 * Compares the column metadata of one source table with its paired target table and files the pair
 * as either identical or different. Column details for each side are fetched with a
 * dialect-specific query and de-duplicated, then the two tables are walked in parallel by row
 * position, so the Nth column of one table is matched with the Nth column of the other. Pairs on
 * the same dialect compare raw metadata values directly; SQL Server against Oracle pairs send the
 * data type through clsTypeConverter before checking length, precision and scale. Each difference
 * adds one entry to each of three parallel lists on an ObjectStructure, and primary key membership
 * gathered during the walk is compared after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VellaTro.ControlClass;
using Microsoft.Office.Interop.Excel;
using System.Data.SqlClient;
using System.Data;

namespace VellaTro
{
    public partial class clsCompareDatabase
    {
        public partial class CompareDatabaseProcess
        {
            /// <summary>
            /// Needs _CompareDatabaseObjects to hold both connections; their connection types
            /// decide which query builder, which metadata field names and which comparison branch
            /// are used. Each call adds exactly one item to one of the two output lists: a new
            /// ObjectStructure goes to _ObjectsExistInBothWithDiffStructure when any difference was
            /// recorded, otherwise the input pair itself goes to
            /// _ObjectsExistInBothWithIdenticalStructure. Nothing is returned; both lists are
            /// changed in place.
            /// </summary>
            private void getDetailTableComparison(
                        clsCompareDatabase.ObjectPair _CompareObj,
                        List<clsCompareDatabase.ObjectPair> _ObjectsExistInBothWithIdenticalStructure,
                        List<clsCompareDatabase.ObjectStructure> _ObjectsExistInBothWithDiffStructure)
            {
                // ColumnID through Scale hold metadata field names, not values, and are used to
                // index the rows of the fetched tables. In the mixed-dialect branch a second set
                // with a leading underscore names the target fields. _CommentString gathers the
                // explanation for one column at a time.
                String SourceSQLQuery = String.Empty, TargetSQLQuery = String.Empty, 
                        SourcePrimaryKeyConstraintName = String.Empty, TargetPrimaryKeyConstraintName = string.Empty,
                        ColumnID, ColumnName, 
                        DefaultColumn, IsNullable, DataType, LengthColumn, 
                        Precision, Scale, strKey, strValue, _CommentString;
                System.Data.DataTable SourceTableData, TargetTableData;
                // Both primary key lists and both constraint names are filled during the column
                // walk in row order, and are read only after the walk, when the key structures are
                // compared.
                List<String> SourcePrimaryKeyColumns = new List<string>(), TargetPrimaryKeyColumns = new List<string>();
                clsCompareDatabase.ObjectStructure __ObjectStructure;

                // The source query builder is picked from the source connection type alone: SQL
                // uses the SQL Server script set, and any other type uses the Oracle set.
                if (_CompareDatabaseObjects._SourceConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    SourceSQLQuery = clsScript.SQLScript.Table_Scripts.GetTableColumnsDetails(_CompareObj.SourceObjects, String.Empty);
                }
                else
                {
                    SourceSQLQuery = clsScript.ORACLEScript.Table_Scripts.GetTableColumnsDetails(_CompareObj.SourceObjects, String.Empty);
                }
                // Each returned row describes one column of the source table. The code below reads
                // the column-detail fields plus CONSTRAINT_TYPE and CONSTRAINT_NAME from these
                // rows, so the query has to supply all of them or the row indexers throw.
                SourceTableData = clsExecution.getTableData(_CompareDatabaseObjects._SourceConnection._ConnectionType,
                                                                _CompareDatabaseObjects._SourceConnection._ConnectionString,
                                                                SourceSQLQuery, false);
                // Passed by ref so the de-duplicating call can hand back a different DataTable;
                // everything below works on whatever table it leaves in SourceTableData.
                RemoveDuplicateRowsInTables(ref SourceTableData, _CompareDatabaseObjects._SourceConnection._ConnectionType);

                // SourceSQLQuery is reused here to hold the target query. It is chosen from the
                // target connection type, independently of the source, so the two sides may use
                // different script sets.
                if (_CompareDatabaseObjects._TargetConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    SourceSQLQuery = clsScript.SQLScript.Table_Scripts.GetTableColumnsDetails(_CompareObj.TargetObjects, String.Empty);
                }
                else
                {
                    SourceSQLQuery = clsScript.ORACLEScript.Table_Scripts.GetTableColumnsDetails(_CompareObj.TargetObjects, String.Empty);
                }
                // The target metadata is fetched over the target connection with the query just
                // built into SourceSQLQuery.
                TargetTableData = clsExecution.getTableData(_CompareDatabaseObjects._TargetConnection._ConnectionType,
                                                                _CompareDatabaseObjects._TargetConnection._ConnectionString,
                                                                SourceSQLQuery, false);
                // De-duplicated the same way as the source table, using the target's connection
                // type.
                RemoveDuplicateRowsInTables(ref TargetTableData, _CompareDatabaseObjects._TargetConnection._ConnectionType);



                // Names of the fields that mark a primary key: strKey is the constraint type
                // passed to IsPrimaryKeyColumn, and strValue is the constraint name captured when
                // that test passes. The same two names are used for both dialects.
                strKey = "CONSTRAINT_TYPE";
                strValue = "CONSTRAINT_NAME";
                // An empty constraint name after the walk is read below as meaning that side has
                // no primary key.
                SourcePrimaryKeyConstraintName = TargetPrimaryKeyConstraintName = string.Empty;

                // This set follows the source dialect. It indexes source rows in both branches,
                // and target rows as well when both sides share the dialect. The SQL Server names
                // are those of INFORMATION_SCHEMA.COLUMNS.
                if (_CompareDatabaseObjects._SourceConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    ColumnID = "ORDINAL_POSITION";
                    ColumnName = "COLUMN_NAME";
                    DefaultColumn = "COLUMN_DEFAULT";
                    IsNullable = "IS_NULLABLE";
                    DataType = "DATA_TYPE";
                    LengthColumn = "CHARACTER_MAXIMUM_LENGTH";
                    Precision = "NUMERIC_PRECISION";
                    Scale = "NUMERIC_SCALE";
                }
                else
                {
                    // Any non-SQL source type gets the Oracle column-catalog field names;
                    // COLUMN_NAME and DATA_TYPE are spelled the same in both sets.
                    ColumnID = "COLUMN_ID";
                    ColumnName = "COLUMN_NAME";
                    DefaultColumn = "DATA_DEFAULT";
                    IsNullable = "NULLABLE";
                    DataType = "DATA_TYPE";
                    LengthColumn = "DATA_LENGTH";
                    Precision = "DATA_PRECISION";
                    Scale = "DATA_SCALE";
                }

                // index and TempCount are shared by the paired loop and by the tail loops after
                // it, which resume at TempCount.
                int index, TempCount;

                // Same dialect: the metadata fields have the same names and value formats on both
                // sides, so values are compared directly and the data type is compared as plain
                // text.
                if (_CompareDatabaseObjects._SourceConnection._ConnectionType == _CompareDatabaseObjects._TargetConnection._ConnectionType)
                {
                    // TempCount is the smaller column count and bounds the paired walk; e.g. 5
                    // source rows and 3 target rows give 3, and source rows 3 and 4 are reported
                    // later as existing only in the source.
                    if (SourceTableData.Rows.Count > TargetTableData.Rows.Count)
                    {
                        TempCount = TargetTableData.Rows.Count;
                    }
                    else
                    {
                        TempCount = SourceTableData.Rows.Count;
                    }

                    // One ObjectStructure is built per call. StructureDiffInSource,
                    // StructureDiffInTarget and StructureDiffComments grow together, one entry
                    // each per finding, so index i in all three lists describes the same finding;
                    // any new check has to add to all three to keep them aligned.
                    __ObjectStructure = new ObjectStructure();
                    __ObjectStructure.SourceObjectName = _CompareObj.SourceObjects.ToObjectNameNoSchema();
                    __ObjectStructure.TargetObjectName = _CompareObj.TargetObjects.ToObjectNameNoSchema();
                    __ObjectStructure.StructureDiffInSource = new List<string>();
                    __ObjectStructure.StructureDiffInTarget = new List<string>();
                    __ObjectStructure.StructureDiffComments = new List<string>();

                    // Columns are paired by row position, not by name, so a column inserted in the
                    // middle of one table shifts every later pair, and each of those pairs is
                    // reported as different.
                    for (index = 0; index < TempCount; index++)
                    {
                        // _CommentString is cleared only here, once per column; the
                        // getTableStructureDiffComments calls for this column build on it through
                        // ref.
                        _CommentString = String.Empty;

                        // Primary key columns are collected only from rows inside the paired
                        // range, in the order the rows arrive. When several rows belong to the
                        // key, the constraint name is overwritten each time and the last one read
                        // is kept.
                        if (IsPrimaryKeyColumn(SourceTableData.Rows[index][strKey]))
                        {
                            SourcePrimaryKeyColumns.Add(
                                SourceTableData.Rows[index][ColumnName].ToStringNew());
                            SourcePrimaryKeyConstraintName = SourceTableData.Rows[index][strValue].ToStringNew();
                        }

                        // The same collection for the target side; it runs whether or not the two
                        // rows turn out to match.
                        if (IsPrimaryKeyColumn(TargetTableData.Rows[index][strKey]))
                        {
                            TargetPrimaryKeyColumns.Add(
                                TargetTableData.Rows[index][ColumnName].ToStringNew());
                            TargetPrimaryKeyConstraintName = TargetTableData.Rows[index][strValue].ToStringNew();
                        }

                        // First tier: a difference in position, name, default text, nullable text
                        // or data type reports the whole column. Text fields compare
                        // case-insensitively under the current culture, so "Id" and "ID" count as
                        // the same name, while the position is compared as an integer; e.g.
                        // positions 3 and 4 differ even if everything else matches.
                        if (SourceTableData.Rows[index][ColumnID].ToInteger() != TargetTableData.Rows[index][ColumnID].ToInteger() ||
                            !SourceTableData.Rows[index][ColumnName].ToStringNew().Equals(TargetTableData.Rows[index][ColumnName].ToStringNew(), StringComparison.CurrentCultureIgnoreCase) ||
                            !SourceTableData.Rows[index][DefaultColumn].ToStringNew().Equals(TargetTableData.Rows[index][DefaultColumn].ToStringNew(), StringComparison.CurrentCultureIgnoreCase) ||
                            !SourceTableData.Rows[index][IsNullable].ToStringNew().Equals(TargetTableData.Rows[index][IsNullable].ToStringNew(), StringComparison.CurrentCultureIgnoreCase) ||
                            !SourceTableData.Rows[index][DataType].ToStringNew().Equals(TargetTableData.Rows[index][DataType].ToStringNew(), StringComparison.CurrentCultureIgnoreCase)
                            )
                        {
                            // Full column definitions from getColumnDefinition are stored for both
                            // sides; then each getTableStructureDiffComments call receives one
                            // attribute pair and the kind of attribute, and adds to _CommentString
                            // through ref.
                            __ObjectStructure.StructureDiffInSource.Add(getColumnDefinition(SourceTableData.Rows[index], _CompareDatabaseObjects._SourceConnection._ConnectionType));
                            __ObjectStructure.StructureDiffInTarget.Add(getColumnDefinition(TargetTableData.Rows[index], _CompareDatabaseObjects._TargetConnection._ConnectionType));
                            getTableStructureDiffComments(SourceTableData.Rows[index][ColumnID].ToInteger(), TargetTableData.Rows[index][ColumnID].ToInteger(), ref _CommentString, eTableObjectType.ColumnID);
                            getTableStructureDiffComments(SourceTableData.Rows[index][ColumnName].ToString(), TargetTableData.Rows[index][ColumnName].ToString(), ref _CommentString, eTableObjectType.ColumnName);
                            getTableStructureDiffComments(SourceTableData.Rows[index][DataType].ToString(), TargetTableData.Rows[index][DataType].ToString(), ref _CommentString, eTableObjectType.DataType);
                            getTableStructureDiffComments(SourceTableData.Rows[index][DefaultColumn].ToStringNew(), TargetTableData.Rows[index][DefaultColumn].ToStringNew(), ref _CommentString, eTableObjectType.DefaultColumn);
                            // For the explanation the nullable values pass through
                            // IsNullableColumn, although the test above compared the raw text.
                            getTableStructureDiffComments(IsNullableColumn(SourceTableData.Rows[index][IsNullable]), IsNullableColumn(TargetTableData.Rows[index][IsNullable]), ref _CommentString, eTableObjectType.Nullable);

                            __ObjectStructure.StructureDiffComments.Add(_CommentString);
                            // continue skips the length, precision and identity checks for this
                            // column, so this tier adds at most one entry per column.
                            continue;
                        }
                        else if (SourceTableData.Rows[index][DataType].ToStringNew().Equals(TargetTableData.Rows[index][DataType].ToStringNew(), StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Reached only when the first tier found equal data types, so the
                            // enclosing test always holds here, and the source type name alone
                            // picks which size attributes matter. Character, binary, TIME,
                            // DATETIME2 and RAW types are judged by length alone. Contains matches
                            // families, so VARCHAR, NVARCHAR and VARBINARY all fall here, but TIME
                            // and DATETIME2 must match exactly, so DATETIME falls to the final
                            // branch. E.g. VARCHAR with length 50 against 100 produces one Length
                            // entry.
                            if (SourceTableData.Rows[index][DataType].ToStringNew().ToUpper().Contains("CHAR") ||
                                SourceTableData.Rows[index][DataType].ToStringNew().ToUpper().Contains("BINARY") ||
                                SourceTableData.Rows[index][DataType].ToStringNew().ToUpper().Equals("TIME") ||
                                SourceTableData.Rows[index][DataType].ToStringNew().ToUpper().Equals("DATETIME2") ||
                                SourceTableData.Rows[index][DataType].ToStringNew().ToUpper().Equals("RAW")
                                )
                            {
                                // Equal lengths record nothing, and control falls through to the
                                // identity check below.
                                if (SourceTableData.Rows[index][LengthColumn].ToInteger() == TargetTableData.Rows[index][LengthColumn].ToInteger()) { }
                                else
                                {
                                    __ObjectStructure.StructureDiffInSource.Add(getColumnDefinition(SourceTableData.Rows[index], _CompareDatabaseObjects._SourceConnection._ConnectionType));
                                    __ObjectStructure.StructureDiffInTarget.Add(getColumnDefinition(TargetTableData.Rows[index], _CompareDatabaseObjects._TargetConnection._ConnectionType));
                                    getTableStructureDiffComments(SourceTableData.Rows[index][LengthColumn].ToInteger(), TargetTableData.Rows[index][LengthColumn].ToInteger(), ref _CommentString, eTableObjectType.Length);
                                    __ObjectStructure.StructureDiffComments.Add(_CommentString);
                                    continue;
                                }
                            }
                            else if (SourceTableData.Rows[index][DataType].ToStringNew().ToUpper().Contains("NUMBER") ||
                                SourceTableData.Rows[index][DataType].ToStringNew().ToUpper().Contains("DECIMAL") ||
                                SourceTableData.Rows[index][DataType].ToStringNew().ToUpper().Contains("DOUBLE") ||
                                SourceTableData.Rows[index][DataType].ToStringNew().ToUpper().Contains("NUMERIC")
                                )
                            {
                                // Numeric families (NUMBER, DECIMAL, DOUBLE, NUMERIC) are judged
                                // by precision and scale together; e.g. DECIMAL(10,2) against
                                // DECIMAL(12,2) differs in precision, records one entry, and calls
                                // the comment builder for both attributes.
                                if (SourceTableData.Rows[index][Precision].ToInteger() == TargetTableData.Rows[index][Precision].ToInteger()
                                    && SourceTableData.Rows[index][Scale].ToInteger() == TargetTableData.Rows[index][Scale].ToInteger())
                                { }
                                else
                                {
                                    __ObjectStructure.StructureDiffInSource.Add(getColumnDefinition(SourceTableData.Rows[index], _CompareDatabaseObjects._SourceConnection._ConnectionType));
                                    __ObjectStructure.StructureDiffInTarget.Add(getColumnDefinition(TargetTableData.Rows[index], _CompareDatabaseObjects._TargetConnection._ConnectionType));
                                    getTableStructureDiffComments(SourceTableData.Rows[index][Precision].ToInteger(), TargetTableData.Rows[index][Precision].ToInteger(), ref _CommentString, eTableObjectType.Precision);
                                    getTableStructureDiffComments(SourceTableData.Rows[index][Scale].ToInteger(), TargetTableData.Rows[index][Scale].ToInteger(), ref _CommentString, eTableObjectType.Scale);
                                    __ObjectStructure.StructureDiffComments.Add(_CommentString);
                                    continue;
                                }
                            }
                            else
                            {
                                // Any other type, such as INT or DATETIME, has to agree on length,
                                // precision and scale at once, each read as an integer; a mismatch
                                // in any one of them records a single entry covering all three.
                                if (SourceTableData.Rows[index][LengthColumn].ToInteger() != TargetTableData.Rows[index][LengthColumn].ToInteger()
                                    || SourceTableData.Rows[index][Precision].ToInteger() != TargetTableData.Rows[index][Precision].ToInteger()
                                    || SourceTableData.Rows[index][Scale].ToInteger() != TargetTableData.Rows[index][Scale].ToInteger()
                                    )
                                {
                                    __ObjectStructure.StructureDiffInSource.Add(getColumnDefinition(SourceTableData.Rows[index], _CompareDatabaseObjects._SourceConnection._ConnectionType));
                                    __ObjectStructure.StructureDiffInTarget.Add(getColumnDefinition(TargetTableData.Rows[index], _CompareDatabaseObjects._TargetConnection._ConnectionType));
                                    getTableStructureDiffComments(SourceTableData.Rows[index][LengthColumn].ToInteger(), TargetTableData.Rows[index][LengthColumn].ToInteger(), ref _CommentString, eTableObjectType.Length);
                                    getTableStructureDiffComments(SourceTableData.Rows[index][Precision].ToInteger(), TargetTableData.Rows[index][Precision].ToInteger(), ref _CommentString, eTableObjectType.Precision);
                                    getTableStructureDiffComments(SourceTableData.Rows[index][Scale].ToInteger(), TargetTableData.Rows[index][Scale].ToInteger(), ref _CommentString, eTableObjectType.Scale);
                                    __ObjectStructure.StructureDiffComments.Add(_CommentString);
                                    continue;
                                }
                            }
                        }

                        // Identity is compared only for SQL Server pairs and only when no earlier
                        // check recorded this column, since those end in continue. The rows must
                        // then carry an IS_IDENTITY field, or the indexer throws. The entries here
                        // are short "name IS IDENTITY" texts rather than full definitions, and
                        // _CommentString is still empty when it is passed.
                        if (_CompareDatabaseObjects._SourceConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL &&
                            SourceTableData.Rows[index]["IS_IDENTITY"].ToBoolean() != TargetTableData.Rows[index]["IS_IDENTITY"].ToBoolean())
                        {
                            __ObjectStructure.StructureDiffInSource.Add(String.Format("{0} {1}",
                                        SourceTableData.Rows[index]["COLUMN_NAME"], 
                                        SourceTableData.Rows[index]["IS_IDENTITY"].ToBoolean() ? "IS IDENTITY" : "IS NOT IDENTITY"));
                            __ObjectStructure.StructureDiffInTarget.Add(String.Format("{0} {1}",
                                        TargetTableData.Rows[index]["COLUMN_NAME"],
                                        TargetTableData.Rows[index]["IS_IDENTITY"].ToBoolean() ? "IS IDENTITY" : "IS NOT IDENTITY"));
                            getTableStructureDiffComments(SourceTableData.Rows[index]["IS_IDENTITY"].ToBoolean(), TargetTableData.Rows[index]["IS_IDENTITY"].ToBoolean(), ref _CommentString, eTableObjectType.IsIdentity);
                            __ObjectStructure.StructureDiffComments.Add(_CommentString);
                        }
                    }

                    // Rows past TempCount exist on one side only. Each one becomes an entry with
                    // an empty string on the other side, so the three lists stay aligned.
                    if (SourceTableData.Rows.Count > TargetTableData.Rows.Count)
                    {
                        for (index = TempCount; index < SourceTableData.Rows.Count; index++)
                        {

                            __ObjectStructure.StructureDiffInSource.Add(getColumnDefinition(SourceTableData.Rows[index], _CompareDatabaseObjects._SourceConnection._ConnectionType));
                            __ObjectStructure.StructureDiffInTarget.Add(string.Empty);
                            __ObjectStructure.StructureDiffComments.Add("The Column Definition exist only in the Source Table.");
                        }
                    }
                    else if (SourceTableData.Rows.Count < TargetTableData.Rows.Count)
                    {
                        for (index = TempCount; index < TargetTableData.Rows.Count; index++)
                        {
                            __ObjectStructure.StructureDiffInTarget.Add(getColumnDefinition(TargetTableData.Rows[index], _CompareDatabaseObjects._TargetConnection._ConnectionType));
                            __ObjectStructure.StructureDiffInSource.Add(string.Empty);
                            __ObjectStructure.StructureDiffComments.Add("The Column Definition exist only in the Target Table.");
                        }
                    }

                    // Both names present means both sides have a key. The keys are then compared
                    // by name, case-insensitively, and by column list. SequenceEqual is sensitive
                    // to order and case, so [ID, CODE] against [CODE, ID] is reported even when
                    // the constraint names match.
                    if (!clsGeneral.IsEmpty(SourcePrimaryKeyConstraintName.ToStringNew()) && !clsGeneral.IsEmpty(TargetPrimaryKeyConstraintName.ToStringNew()))
                    {
                        if (!SourcePrimaryKeyConstraintName.Equals(TargetPrimaryKeyConstraintName, StringComparison.CurrentCultureIgnoreCase)
                            || !SourcePrimaryKeyColumns.SequenceEqual(TargetPrimaryKeyColumns))
                        {
                            
                            // The entry is a readable CONSTRAINT name PRIMARY KEY (columns) line
                            // built from the collected name and the columns joined with commas.
                            __ObjectStructure.StructureDiffInSource.Add(String.Format("CONSTRAINT {0} PRIMARY KEY ({1})", SourcePrimaryKeyConstraintName, 
                                    String.Join(", ", SourcePrimaryKeyColumns.ToArray()), _CompareDatabaseObjects._SourceConnection._ConnectionType));
                            __ObjectStructure.StructureDiffInTarget.Add(String.Format("CONSTRAINT {0} PRIMARY KEY ({1})", TargetPrimaryKeyConstraintName,
                                    String.Join(", ", TargetPrimaryKeyColumns.ToArray()), _CompareDatabaseObjects._TargetConnection._ConnectionType ));
                            __ObjectStructure.StructureDiffComments.Add("The Source and Target Tables have different Primary Key Constraints Structure.");
                        }
                    }
                    else if (!clsGeneral.IsEmpty(SourcePrimaryKeyConstraintName.ToStringNew()))
                    {
                        // Only the source has a key name, so the target side gets an empty entry.
                        // If neither side has a key, nothing is added.
                        __ObjectStructure.StructureDiffInSource.Add(String.Format("CONSTRAINT {0} PRIMARY KEY ({1})", SourcePrimaryKeyConstraintName,
                            String.Join(", ", SourcePrimaryKeyColumns.ToArray()), _CompareDatabaseObjects._SourceConnection._ConnectionType));
                        __ObjectStructure.StructureDiffInTarget.Add(string.Empty);
                        __ObjectStructure.StructureDiffComments.Add("The Source Table has Primary Key Constraint whereas the Target Table doesn't have Primary Key Constraint.");
                    }
                    else if (!clsGeneral.IsEmpty(TargetPrimaryKeyConstraintName.ToStringNew()))
                    {
                        // Only the target has a key name, so the source side gets the empty entry.
                        __ObjectStructure.StructureDiffInSource.Add(String.Empty);
                        __ObjectStructure.StructureDiffInTarget.Add(String.Format("CONSTRAINT {0} PRIMARY KEY ({1})", TargetPrimaryKeyConstraintName,
                            String.Join(", ", TargetPrimaryKeyColumns.ToArray()), _CompareDatabaseObjects._TargetConnection._ConnectionType));
                        __ObjectStructure.StructureDiffComments.Add("The Target Table has Primary Key Constraint whereas the Source Table doesn't have Primary Key Constraint.");
                    }

                

                    // Any recorded entry marks the pair as different. Because the lists grow
                    // together, either count would give the same answer.
                    if (__ObjectStructure.StructureDiffInSource.Count > 0 || 
                        __ObjectStructure.StructureDiffInTarget.Count > 0)
                    {
                        // The filled ObjectStructure, not the input pair, is what the caller
                        // receives for a differing table.
                        _ObjectsExistInBothWithDiffStructure.Add(__ObjectStructure);
                    }
                    else
                    {
                        // With no findings, the original pair is passed on unchanged.
                        _ObjectsExistInBothWithIdenticalStructure.Add(_CompareObj);
                    }
                }
                else
                {
                    // Mixed dialects: target rows are read with their own field names, chosen from
                    // the target connection type, while source rows keep the names picked from the
                    // source type above.
                    String _ColumnID, _ColumnName,
                           _DefaultColumn, _IsNullable, _DataType, _LengthColumn,
                           _Precision, _Scale;

                    // SQL Server targets get the INFORMATION_SCHEMA names, and any other target
                    // type gets the Oracle names.
                    if (_CompareDatabaseObjects._TargetConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                    {
                        _ColumnID = "ORDINAL_POSITION";
                        _ColumnName = "COLUMN_NAME";
                        _DefaultColumn = "COLUMN_DEFAULT";
                        _IsNullable = "IS_NULLABLE";
                        _DataType = "DATA_TYPE";
                        _LengthColumn = "CHARACTER_MAXIMUM_LENGTH";
                        _Precision = "NUMERIC_PRECISION";
                        _Scale = "NUMERIC_SCALE";
                    }
                    else
                    {
                        _ColumnID = "COLUMN_ID";
                        _ColumnName = "COLUMN_NAME";
                        _DefaultColumn = "DATA_DEFAULT";
                        _IsNullable = "NULLABLE";
                        _DataType = "DATA_TYPE";
                        _LengthColumn = "DATA_LENGTH";
                        _Precision = "DATA_PRECISION";
                        _Scale = "DATA_SCALE";
                    }

                    // The shorter column count bounds the paired walk, as in the same-dialect
                    // branch.
                    if (SourceTableData.Rows.Count > TargetTableData.Rows.Count)
                    {
                        TempCount = TargetTableData.Rows.Count;
                    }
                    else
                    {
                        TempCount = SourceTableData.Rows.Count;
                    }

                    // Built the same way as in the same-dialect branch, with the same three
                    // aligned lists.
                    __ObjectStructure = new ObjectStructure();
                    __ObjectStructure.SourceObjectName = _CompareObj.SourceObjects.ToObjectNameNoSchema();
                    __ObjectStructure.TargetObjectName = _CompareObj.TargetObjects.ToObjectNameNoSchema();
                    __ObjectStructure.StructureDiffInSource = new List<string>();
                    __ObjectStructure.StructureDiffInTarget = new List<string>();
                    __ObjectStructure.StructureDiffComments = new List<string>();

                    // Pairing is again by row position, so both tables must list their columns in
                    // the same order for pairs to line up.
                    for (index = 0; index < TempCount; index++)
                    {
                        _CommentString = String.Empty;

                        // Primary key rows on both sides are read with ColumnName, which is
                        // COLUMN_NAME in both dialects, so the source-side field name also works
                        // for target rows here.
                        if (IsPrimaryKeyColumn(SourceTableData.Rows[index][strKey]))
                        {
                            SourcePrimaryKeyColumns.Add(
                                SourceTableData.Rows[index][ColumnName].ToStringNew());
                            SourcePrimaryKeyConstraintName = SourceTableData.Rows[index][strValue].ToStringNew();
                        }

                        if (IsPrimaryKeyColumn(TargetTableData.Rows[index][strKey]))
                        {
                            TargetPrimaryKeyColumns.Add(
                                TargetTableData.Rows[index][ColumnName].ToStringNew());
                            TargetPrimaryKeyConstraintName = TargetTableData.Rows[index][strValue].ToStringNew();
                        }

                        // The first tier across dialects leaves out the data type, since type
                        // names differ between the two dialects. Position is compared as an
                        // integer across ORDINAL_POSITION and COLUMN_ID, names and defaults as
                        // case-insensitive text, and nullability by comparing the results of
                        // IsNullableColumn rather than the raw text of differently named fields.
                        if (SourceTableData.Rows[index][ColumnID].ToInteger() != TargetTableData.Rows[index][_ColumnID].ToInteger() ||
                            !SourceTableData.Rows[index][ColumnName].ToStringNew().Equals(TargetTableData.Rows[index][_ColumnName].ToStringNew(), StringComparison.CurrentCultureIgnoreCase) ||
                            !SourceTableData.Rows[index][DefaultColumn].ToStringNew().Equals(TargetTableData.Rows[index][_DefaultColumn].ToStringNew(), StringComparison.CurrentCultureIgnoreCase) ||
                            IsNullableColumn(SourceTableData.Rows[index][IsNullable]) != IsNullableColumn(TargetTableData.Rows[index][_IsNullable])
                            )
                        {
                            // A mismatch here records both full definitions and an explanation
                            // covering position, name, default and nullability.
                            __ObjectStructure.StructureDiffInSource.Add(getColumnDefinition(SourceTableData.Rows[index], _CompareDatabaseObjects._SourceConnection._ConnectionType));
                            __ObjectStructure.StructureDiffInTarget.Add(getColumnDefinition(TargetTableData.Rows[index], _CompareDatabaseObjects._TargetConnection._ConnectionType));
                            getTableStructureDiffComments(SourceTableData.Rows[index][ColumnID].ToInteger(), TargetTableData.Rows[index][_ColumnID].ToInteger(), ref _CommentString, eTableObjectType.ColumnID);
                            getTableStructureDiffComments(SourceTableData.Rows[index][ColumnName].ToString(), TargetTableData.Rows[index][_ColumnName].ToString(), ref _CommentString, eTableObjectType.ColumnName);
                            getTableStructureDiffComments(SourceTableData.Rows[index][DefaultColumn].ToStringNew(), TargetTableData.Rows[index][_DefaultColumn].ToStringNew(), ref _CommentString, eTableObjectType.DefaultColumn);
                            getTableStructureDiffComments(IsNullableColumn(SourceTableData.Rows[index][IsNullable]), IsNullableColumn(TargetTableData.Rows[index][_IsNullable]), ref _CommentString, eTableObjectType.Nullable);

                            __ObjectStructure.StructureDiffComments.Add(_CommentString);
                            // continue skips the type-equivalence and size checks for this column.
                            continue;
                        }
                        else 
                        {
                            // In both branches below, each pair's Key is read against the
                            // non-Oracle row and its Value against the Oracle row.
                            List<KeyValuePair<clsTypeConverter.DataTypeDetails, clsTypeConverter.DataTypeDetails>> DetailsP;
                            // The type name of the side that is not Oracle is passed first and the
                            // Oracle side's second: the source's first when the target is Oracle,
                            // and the target's first otherwise.
                            if (_CompareDatabaseObjects._TargetConnection._ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                            {
                                DetailsP = clsTypeConverter.getSql_And_Oracle_DataTypeEquivalent(SourceTableData.Rows[index][DataType].ToStringNew(), TargetTableData.Rows[index][_DataType].ToStringNew());
                            }
                            else
                            {
                                DetailsP = clsTypeConverter.getSql_And_Oracle_DataTypeEquivalent(TargetTableData.Rows[index][_DataType].ToStringNew(), SourceTableData.Rows[index][DataType].ToStringNew());
                            }
                            // An empty result means the converter found no equivalent type. That
                            // goes to the else at the end and records a DataType difference;
                            // otherwise each returned pair is checked in turn.
                            if (DetailsP.Count > 0)
                            {
                                // A continue inside this foreach moves on to the next pair in
                                // DetailsP, not the next column, so the family checks after the
                                // loop still run for this column.
                                foreach (KeyValuePair<clsTypeConverter.DataTypeDetails, clsTypeConverter.DataTypeDetails> Details in DetailsP)
                                {

                                    // Oracle target: the target row is measured against Value and
                                    // the non-Oracle source row against Key.
                                    if (_CompareDatabaseObjects._TargetConnection._ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                                    {
                                        #region When Target in Oracle
                                        // Size is checked before precision and scale for each
                                        // side. The precision test runs only when the size is
                                        // zero, and only if precision and scale are both nonzero;
                                        // e.g. details with size 0, precision 10 and scale 0
                                        // trigger neither test.
                                        if (Details.Value.Size != Decimal.Zero)
                                        {
                                            // The target's length must not exceed Value.Size. E.g.
                                            // with a size of 50 and a target length of 60, 60 > 50
                                            // records a Length entry whose comment pairs 50 with
                                            // 60, while a length of 50 or less passes. The integer
                                            // length is widened to decimal for the comparison.
                                            if (TargetTableData.Rows[index][_LengthColumn].ToInteger() > Details.Value.Size)
                                            {
                                                __ObjectStructure.StructureDiffInSource.Add(getColumnDefinition(SourceTableData.Rows[index], _CompareDatabaseObjects._SourceConnection._ConnectionType));
                                                __ObjectStructure.StructureDiffInTarget.Add(getColumnDefinition(TargetTableData.Rows[index], _CompareDatabaseObjects._TargetConnection._ConnectionType));
                                                getTableStructureDiffComments(Details.Value.Size, TargetTableData.Rows[index][_LengthColumn].ToInteger(), ref _CommentString, eTableObjectType.Length);
                                                __ObjectStructure.StructureDiffComments.Add(_CommentString);
                                                continue;
                                            }
                                        }
                                        else if (Details.Value.Precision != Decimal.Zero && Details.Value.Scale != Decimal.Zero)
                                        {
                                            // Either value larger than the converter's limit
                                            // records one entry whose comment covers both
                                            // precision and scale.
                                            if (TargetTableData.Rows[index][_Precision].ToInteger() > Details.Value.Precision ||
                                                TargetTableData.Rows[index][_Scale].ToInteger() > Details.Value.Scale)
                                            {
                                                __ObjectStructure.StructureDiffInSource.Add(getColumnDefinition(SourceTableData.Rows[index], _CompareDatabaseObjects._SourceConnection._ConnectionType));
                                                __ObjectStructure.StructureDiffInTarget.Add(getColumnDefinition(TargetTableData.Rows[index], _CompareDatabaseObjects._TargetConnection._ConnectionType));
                                                getTableStructureDiffComments(Details.Value.Precision, TargetTableData.Rows[index][_Precision].ToInteger(), ref _CommentString, eTableObjectType.Precision);
                                                getTableStructureDiffComments(Details.Value.Scale, TargetTableData.Rows[index][_Scale].ToInteger(), ref _CommentString, eTableObjectType.Scale);
                                                __ObjectStructure.StructureDiffComments.Add(_CommentString);
                                                continue;
                                            }
                                        }

                                        // The non-Oracle source row is then checked against Key in
                                        // the same order, size first; these source-side checks
                                        // record an entry without a continue.
                                        if (Details.Key.Size != Decimal.Zero)
                                        {
                                            if (SourceTableData.Rows[index][LengthColumn].ToInteger() > Details.Key.Size)
                                            {
                                                __ObjectStructure.StructureDiffInSource.Add(getColumnDefinition(SourceTableData.Rows[index], _CompareDatabaseObjects._SourceConnection._ConnectionType));
                                                __ObjectStructure.StructureDiffInTarget.Add(getColumnDefinition(TargetTableData.Rows[index], _CompareDatabaseObjects._TargetConnection._ConnectionType));
                                                getTableStructureDiffComments(SourceTableData.Rows[index][LengthColumn].ToInteger(), Details.Key.Size, ref _CommentString, eTableObjectType.Length);
                                                __ObjectStructure.StructureDiffComments.Add(_CommentString);

                                            }
                                        }
                                        else if (Details.Key.Precision != Decimal.Zero && Details.Key.Scale != Decimal.Zero)
                                        {
                                            // Source precision or scale above Key's limits records
                                            // one entry with both attributes in the comment.
                                            if (SourceTableData.Rows[index][Precision].ToInteger() > Details.Key.Precision ||
                                                SourceTableData.Rows[index][Scale].ToInteger() > Details.Key.Scale)
                                            {
                                                __ObjectStructure.StructureDiffInSource.Add(getColumnDefinition(SourceTableData.Rows[index], _CompareDatabaseObjects._SourceConnection._ConnectionType));
                                                __ObjectStructure.StructureDiffInTarget.Add(getColumnDefinition(TargetTableData.Rows[index], _CompareDatabaseObjects._TargetConnection._ConnectionType));
                                                getTableStructureDiffComments(SourceTableData.Rows[index][Precision].ToInteger(), Details.Key.Precision, ref _CommentString, eTableObjectType.Precision);
                                                getTableStructureDiffComments(SourceTableData.Rows[index][Scale].ToInteger(), Details.Key.Scale, ref _CommentString, eTableObjectType.Scale);
                                                __ObjectStructure.StructureDiffComments.Add(_CommentString);
                                            }

                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        #region When Target in SQL Server
                                        // Mirror of the region above with the roles swapped: the
                                        // non-Oracle target is measured against Key and the Oracle
                                        // source against Value.
                                        if (Details.Key.Size != Decimal.Zero)
                                        {
                                            if (TargetTableData.Rows[index][_LengthColumn].ToInteger() > Details.Key.Size)
                                            {
                                                __ObjectStructure.StructureDiffInSource.Add(getColumnDefinition(SourceTableData.Rows[index], _CompareDatabaseObjects._SourceConnection._ConnectionType));
                                                __ObjectStructure.StructureDiffInTarget.Add(getColumnDefinition(TargetTableData.Rows[index], _CompareDatabaseObjects._TargetConnection._ConnectionType));
                                                getTableStructureDiffComments(Details.Key.Size, TargetTableData.Rows[index][_LengthColumn].ToInteger(), ref _CommentString, eTableObjectType.Length);
                                                __ObjectStructure.StructureDiffComments.Add(_CommentString);
                                                continue;
                                            }
                                        }
                                        else if (Details.Key.Precision != Decimal.Zero && Details.Key.Scale != Decimal.Zero)
                                        {
                                            // Target precision or scale above Key's limits records
                                            // an entry and moves to the next pair.
                                            if (TargetTableData.Rows[index][_Precision].ToInteger() > Details.Key.Precision ||
                                                TargetTableData.Rows[index][_Scale].ToInteger() > Details.Key.Scale)
                                            {
                                                __ObjectStructure.StructureDiffInSource.Add(getColumnDefinition(SourceTableData.Rows[index], _CompareDatabaseObjects._SourceConnection._ConnectionType));
                                                __ObjectStructure.StructureDiffInTarget.Add(getColumnDefinition(TargetTableData.Rows[index], _CompareDatabaseObjects._TargetConnection._ConnectionType));
                                                getTableStructureDiffComments(Details.Key.Precision, TargetTableData.Rows[index][_Precision].ToInteger(), ref _CommentString, eTableObjectType.Precision);
                                                getTableStructureDiffComments(Details.Key.Scale, TargetTableData.Rows[index][_Scale].ToInteger(), ref _CommentString, eTableObjectType.Scale);
                                                __ObjectStructure.StructureDiffComments.Add(_CommentString);
                                                continue;
                                            }
                                        }

                                        // The Oracle source's length is checked against
                                        // Value.Size, again without a continue.
                                        if (Details.Value.Size != Decimal.Zero)
                                        {
                                            if (SourceTableData.Rows[index][LengthColumn].ToInteger() > Details.Value.Size)
                                            {
                                                __ObjectStructure.StructureDiffInSource.Add(getColumnDefinition(SourceTableData.Rows[index], _CompareDatabaseObjects._SourceConnection._ConnectionType));
                                                __ObjectStructure.StructureDiffInTarget.Add(getColumnDefinition(TargetTableData.Rows[index], _CompareDatabaseObjects._TargetConnection._ConnectionType));
                                                getTableStructureDiffComments(SourceTableData.Rows[index][LengthColumn].ToInteger(), Details.Value.Size, ref _CommentString, eTableObjectType.Length);
                                                __ObjectStructure.StructureDiffComments.Add(_CommentString);

                                            }
                                        }
                                        else if (Details.Value.Precision != Decimal.Zero && Details.Value.Scale != Decimal.Zero)
                                        {
                                            // Source precision or scale above Value's limits
                                            // records one entry with both attributes in the
                                            // comment.
                                            if (SourceTableData.Rows[index][Precision].ToInteger() > Details.Value.Precision ||
                                                SourceTableData.Rows[index][Scale].ToInteger() > Details.Value.Scale)
                                            {
                                                __ObjectStructure.StructureDiffInSource.Add(getColumnDefinition(SourceTableData.Rows[index], _CompareDatabaseObjects._SourceConnection._ConnectionType));
                                                __ObjectStructure.StructureDiffInTarget.Add(getColumnDefinition(TargetTableData.Rows[index], _CompareDatabaseObjects._TargetConnection._ConnectionType));
                                                getTableStructureDiffComments(SourceTableData.Rows[index][Precision].ToInteger(), Details.Value.Precision, ref _CommentString, eTableObjectType.Precision);
                                                getTableStructureDiffComments(SourceTableData.Rows[index][Scale].ToInteger(), Details.Value.Scale, ref _CommentString, eTableObjectType.Scale);
                                                __ObjectStructure.StructureDiffComments.Add(_CommentString);
                                            }
                                        }
                                        #endregion
                                    }
                                }


                                // After the converter checks, a family test runs again, this time
                                // matching when either side's type name falls in the family. Each
                                // side's value comes from its own dialect's field, e.g.
                                // CHARACTER_MAXIMUM_LENGTH on a SQL Server row against DATA_LENGTH
                                // on an Oracle row. Entries added here come on top of any from the
                                // loop above, so one column can produce several entries.
                                if ( SourceTableData.Rows[index][DataType].ToStringNew().ToUpper().Contains("CHAR") ||
                                    SourceTableData.Rows[index][DataType].ToStringNew().ToUpper().Contains("BINARY") ||
                                    SourceTableData.Rows[index][DataType].ToStringNew().ToUpper().Equals("TIME") ||
                                    SourceTableData.Rows[index][DataType].ToStringNew().ToUpper().Equals("DATETIME2") ||
                                    SourceTableData.Rows[index][DataType].ToStringNew().ToUpper().Equals("RAW")||
                                    TargetTableData.Rows[index][_DataType].ToStringNew().ToUpper().Contains("CHAR") ||
                                    TargetTableData.Rows[index][_DataType].ToStringNew().ToUpper().Contains("BINARY") ||
                                    TargetTableData.Rows[index][_DataType].ToStringNew().ToUpper().Equals("TIME") ||
                                    TargetTableData.Rows[index][_DataType].ToStringNew().ToUpper().Equals("DATETIME2") ||
                                    TargetTableData.Rows[index][_DataType].ToStringNew().ToUpper().Equals("RAW")
                                    )
                                {
                                    // Any difference in the raw lengths records a Length entry;
                                    // here the lengths must be equal, unlike the converter checks
                                    // above, which only test whether one is larger.
                                    if (SourceTableData.Rows[index][LengthColumn].ToInteger() != TargetTableData.Rows[index][_LengthColumn].ToInteger())
                                    {
                                        __ObjectStructure.StructureDiffInSource.Add(getColumnDefinition(SourceTableData.Rows[index], _CompareDatabaseObjects._SourceConnection._ConnectionType));
                                        __ObjectStructure.StructureDiffInTarget.Add(getColumnDefinition(TargetTableData.Rows[index], _CompareDatabaseObjects._TargetConnection._ConnectionType));
                                        getTableStructureDiffComments(SourceTableData.Rows[index][LengthColumn].ToInteger(), TargetTableData.Rows[index][_LengthColumn].ToInteger(), ref _CommentString, eTableObjectType.Length);
                                        __ObjectStructure.StructureDiffComments.Add(_CommentString);
                                    }
                                }
                                else if (SourceTableData.Rows[index][DataType].ToStringNew().ToUpper().Contains("NUMBER") ||
                                    SourceTableData.Rows[index][DataType].ToStringNew().ToUpper().Contains("DECIMAL") ||
                                    SourceTableData.Rows[index][DataType].ToStringNew().ToUpper().Contains("DOUBLE") ||
                                    SourceTableData.Rows[index][DataType].ToStringNew().ToUpper().Contains("NUMERIC")||
                                    TargetTableData.Rows[index][_DataType].ToStringNew().ToUpper().Contains("NUMBER") ||
                                    TargetTableData.Rows[index][_DataType].ToStringNew().ToUpper().Contains("DECIMAL") ||
                                    TargetTableData.Rows[index][_DataType].ToStringNew().ToUpper().Contains("DOUBLE") ||
                                    TargetTableData.Rows[index][_DataType].ToStringNew().ToUpper().Contains("NUMERIC")
                                    )
                                {
                                    // Numeric families on either side are compared on raw
                                    // precision and scale; e.g. 10,2 against 12,2 records one
                                    // entry.
                                    if (SourceTableData.Rows[index][Precision].ToInteger() != TargetTableData.Rows[index][_Precision].ToInteger()
                                        || SourceTableData.Rows[index][Scale].ToInteger() != TargetTableData.Rows[index][_Scale].ToInteger()
                                        )
                                    {
                                        __ObjectStructure.StructureDiffInSource.Add(getColumnDefinition(SourceTableData.Rows[index], _CompareDatabaseObjects._SourceConnection._ConnectionType));
                                        __ObjectStructure.StructureDiffInTarget.Add(getColumnDefinition(TargetTableData.Rows[index], _CompareDatabaseObjects._TargetConnection._ConnectionType));
                                        getTableStructureDiffComments(SourceTableData.Rows[index][Precision].ToInteger(), TargetTableData.Rows[index][_Precision].ToInteger(), ref _CommentString, eTableObjectType.Precision);
                                        getTableStructureDiffComments(SourceTableData.Rows[index][Scale].ToInteger(), TargetTableData.Rows[index][_Scale].ToInteger(), ref _CommentString, eTableObjectType.Scale);
                                        __ObjectStructure.StructureDiffComments.Add(_CommentString);
                                    }
                                }

                                else 
                                {
                                    // For other types all three raw size values must match, each
                                    // read as an integer.
                                    if (SourceTableData.Rows[index][LengthColumn].ToInteger() != TargetTableData.Rows[index][_LengthColumn].ToInteger()
                                        || SourceTableData.Rows[index][Precision].ToInteger() != TargetTableData.Rows[index][_Precision].ToInteger()
                                        || SourceTableData.Rows[index][Scale].ToInteger() != TargetTableData.Rows[index][_Scale].ToInteger()
                                        )
                                    {
                                        __ObjectStructure.StructureDiffInSource.Add(getColumnDefinition(SourceTableData.Rows[index], _CompareDatabaseObjects._SourceConnection._ConnectionType));
                                        __ObjectStructure.StructureDiffInTarget.Add(getColumnDefinition(TargetTableData.Rows[index], _CompareDatabaseObjects._TargetConnection._ConnectionType));
                                        getTableStructureDiffComments(SourceTableData.Rows[index][LengthColumn].ToInteger(), TargetTableData.Rows[index][_LengthColumn].ToInteger(), ref _CommentString, eTableObjectType.Length);
                                        getTableStructureDiffComments(SourceTableData.Rows[index][Precision].ToInteger(), TargetTableData.Rows[index][_Precision].ToInteger(), ref _CommentString, eTableObjectType.Precision);
                                        getTableStructureDiffComments(SourceTableData.Rows[index][Scale].ToInteger(), TargetTableData.Rows[index][_Scale].ToInteger(), ref _CommentString, eTableObjectType.Scale);
                                        __ObjectStructure.StructureDiffComments.Add(_CommentString);
                                    }
                                }                                
                            }
                            else
                            {
                                // No equivalent type was found, so one DataType entry with both
                                // full column definitions is recorded for the column.
                                __ObjectStructure.StructureDiffInSource.Add(getColumnDefinition(SourceTableData.Rows[index], _CompareDatabaseObjects._SourceConnection._ConnectionType));
                                __ObjectStructure.StructureDiffInTarget.Add(getColumnDefinition(TargetTableData.Rows[index], _CompareDatabaseObjects._TargetConnection._ConnectionType));
                                getTableStructureDiffComments(SourceTableData.Rows[index][DataType].ToInteger(), TargetTableData.Rows[index][_DataType].ToInteger(), ref _CommentString, eTableObjectType.DataType);
                                __ObjectStructure.StructureDiffComments.Add(_CommentString);
                            }
                        }
                    }

                    // Trailing columns on the longer side are reported with an empty entry on the
                    // other side, keeping the lists aligned.
                    if (SourceTableData.Rows.Count > TargetTableData.Rows.Count)
                    {
                        for (index = TempCount; index < SourceTableData.Rows.Count; index++)
                        {
                            __ObjectStructure.StructureDiffInSource.Add(getColumnDefinition(SourceTableData.Rows[index], _CompareDatabaseObjects._SourceConnection._ConnectionType));
                            __ObjectStructure.StructureDiffInTarget.Add(string.Empty);
                            __ObjectStructure.StructureDiffComments.Add("The Column Definition exist only in the Source Table.");
                        }
                    }
                    else if (SourceTableData.Rows.Count < TargetTableData.Rows.Count)
                    {
                        // Target-only columns; the empty source entry is added first, but each
                        // list still gains exactly one item per column.
                        for (index = TempCount; index < TargetTableData.Rows.Count; index++)
                        {
                            __ObjectStructure.StructureDiffInSource.Add(string.Empty);
                            __ObjectStructure.StructureDiffInTarget.Add(getColumnDefinition(TargetTableData.Rows[index], _CompareDatabaseObjects._TargetConnection._ConnectionType));
                            __ObjectStructure.StructureDiffComments.Add("The Column Definition exist only in the Target Table.");
                        }
                    }

                    // The primary key comparison works as in the same-dialect branch: the name is
                    // compared case-insensitively, and the column list by order and case.
                    if (!clsGeneral.IsEmpty(SourcePrimaryKeyConstraintName.ToStringNew()) && !clsGeneral.IsEmpty(TargetPrimaryKeyConstraintName.ToStringNew()))
                    {
                        if (!SourcePrimaryKeyConstraintName.Equals(TargetPrimaryKeyConstraintName, StringComparison.CurrentCultureIgnoreCase)
                            || !SourcePrimaryKeyColumns.SequenceEqual(TargetPrimaryKeyColumns))
                        {                           
                            __ObjectStructure.StructureDiffInSource.Add(String.Format("CONSTRAINT {0} PRIMARY KEY ({1})", SourcePrimaryKeyConstraintName,
                                    String.Join(", ", SourcePrimaryKeyColumns.ToArray()), _CompareDatabaseObjects._SourceConnection._ConnectionType));
                            __ObjectStructure.StructureDiffInTarget.Add(String.Format("CONSTRAINT {0} PRIMARY KEY ({1})", TargetPrimaryKeyConstraintName,
                                    String.Join(", ", TargetPrimaryKeyColumns.ToArray()), _CompareDatabaseObjects._TargetConnection._ConnectionType));
                            __ObjectStructure.StructureDiffComments.Add("The Source and Target Tables have different Primary Key Constraints Structure.");
                        }
                    }
                    else if (!clsGeneral.IsEmpty(SourcePrimaryKeyConstraintName.ToStringNew()))
                    {
                        // Only the source has a key name, so the target side gets an empty entry.
                        __ObjectStructure.StructureDiffInSource.Add(String.Format("CONSTRAINT {0} PRIMARY KEY ({1})", SourcePrimaryKeyConstraintName,
                            String.Join(", ", SourcePrimaryKeyColumns.ToArray()), _CompareDatabaseObjects._SourceConnection._ConnectionType ));
                        __ObjectStructure.StructureDiffInTarget.Add(string.Empty);
                        __ObjectStructure.StructureDiffComments.Add("The Source Table has Primary Key Constraint whereas the Target Table doesn't have Primary Key Constraint.");
                    }
                    else if (!clsGeneral.IsEmpty(TargetPrimaryKeyConstraintName.ToStringNew()))
                    {
                        // Only the target has a key name, so the source side gets an empty entry.
                        __ObjectStructure.StructureDiffInSource.Add(string.Empty);
                         __ObjectStructure.StructureDiffInTarget.Add(String.Format("CONSTRAINT {0} PRIMARY KEY ({1})", TargetPrimaryKeyConstraintName,
                            String.Join(", ", TargetPrimaryKeyColumns.ToArray()), _CompareDatabaseObjects._TargetConnection._ConnectionType ));
                        __ObjectStructure.StructureDiffComments.Add("The Target Table has Primary Key Constraint whereas the Source Table doesn't have Primary Key Constraint.");
                    }
                   

                    // Any entry marks the pair as different, and the built ObjectStructure goes to
                    // the caller.
                    if (__ObjectStructure.StructureDiffInSource.Count > 0 || 
                        __ObjectStructure.StructureDiffInTarget.Count > 0)
                    {
                        _ObjectsExistInBothWithDiffStructure.Add(__ObjectStructure);
                    }
                    else
                    {
                        // With no findings, the original pair is passed on unchanged.
                        _ObjectsExistInBothWithIdenticalStructure.Add(_CompareObj);
                    }
                }
            }
        }
    }
}
