/*
 * Compares the foreign key, check and unique constraints of one source/target table pair, where
 * each side may be an SQL or Oracle connection, and records any differences as report text; it
 * also starts table data comparisons and matches columns between two tables.
 * getDetailConstraintComparison drives the constraint path. It loads each side's constraint list
 * with a script for that engine and looks only at the first row of each. It then fetches details
 * through GetForeignKeyContraintsDetails or GetOtherContraintsDetails, tests them with the
 * matching IsSourceAndTarget… method and renders definition text with GetForeignKeyDefinition or
 * GetOtherContraintsDefinition. SQL foreign key details arrive as one CONSTRAINT_KEYS string that
 * is taken apart by splitting and substring work, while Oracle details come as one row per key
 * column. The shared _ForeignKeyDetails helper gets its connection string reset before each use,
 * and TotalOperation is raised before any data comparison runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using System.Runtime.CompilerServices;

using VellaTro.ControlClass;


namespace VellaTro {
    public partial class clsCompareDatabase {

        public partial class CompareDatabaseProcess {

            /// <summary>
            /// Returns foreign key column details for one constraint row, choosing the query by
            /// CONSTRAINT_TYPE: "R" runs an Oracle script, and "FOREIGN KEY" goes through the
            /// shared _ForeignKeyDetails helper. Any other type, or any exception on either path,
            /// leaves the result null, and callers that pass that null on to
            /// GetForeignKeyDefinition will fail there.
            /// </summary>
            private DataTable GetForeignKeyContraintsDetails(DataRow _ContraintRow, Connection _Connection) {
                DataTable _KeyDetailsTable = null;

                try {
                    // The type test ignores case, so "r" or "Foreign Key" match as well.
                    if (_ContraintRow["CONSTRAINT_TYPE"].ToString().Equals("R", StringComparison.CurrentCultureIgnoreCase)) {
                        _KeyDetailsTable = clsExecution.getTableData(clsGlobal.eDBConnectionType.ORACLE, _Connection._ConnectionString, clsScript.ORACLEScript.Table_Scripts.GetForeignKeyDetails(string.Empty, _ContraintRow["CONSTRAINT_NAME"].ToString()), false);
                    } else if (_ContraintRow["CONSTRAINT_TYPE"].ToString().Equals("FOREIGN KEY", StringComparison.CurrentCultureIgnoreCase)) {
                        // The helper is a shared field, so its connection string is set on every
                        // call; a source lookup followed by a target lookup reuses the same
                        // instance with a different connection.
                        this._ForeignKeyDetails.ConnectionString = _Connection._ConnectionString;
                        // The table is passed as "schema.table", e.g. TABLE_SCHEMA "dbo" and
                        // TABLE_NAME "Orders" give "dbo.Orders".
                        _KeyDetailsTable = this._ForeignKeyDetails.GetKeyContraints(string.Format("{0}.{1}", _ContraintRow["TABLE_SCHEMA"], _ContraintRow["TABLE_NAME"]), clsGeneral.ToStringNew(_ContraintRow["CONSTRAINT_NAME"]));
                    }
                } catch {
                }
                return _KeyDetailsTable;
            }

            /// <summary>
            /// Builds "CONSTRAINT name FOREIGN KEY (cols) REFERENCES table(refcols)" from a details
            /// table. It reads Rows[0], so the table must be non-null and have at least one row.
            /// </summary>
            private string GetForeignKeyDefinition(DataTable _KeyTable, clsGlobal.eDBConnectionType _ConnectionType) {
                string ConstraintName = clsGeneral.ToStringNew(_KeyTable.Rows[0]["CONSTRAINT_NAME"]);
                string FKTableName, FKCols, RefCols;

                // Oracle details hold one row per key column, and they are joined in row order, so
                // the column order in the output follows the order in which the detail query
                // returns its rows.
                if (_ConnectionType == clsGlobal.eDBConnectionType.ORACLE) {
                    List<string> FKColumnNames = new List<string>();
                    List<string> RefColumnNames = new List<string>();
                    string SourceTable = _KeyTable.Rows[0]["SOURCE_TABLE"].ToString();
                    FKTableName = _KeyTable.Rows[0]["REFERENCE_TABLE"].ToString();

                    foreach (DataRow _KeyDetail in _KeyTable.Rows) {
                        FKColumnNames.Add(clsGeneral.ToStringNew(_KeyDetail["SOURCE_COLUMN"]));
                        RefColumnNames.Add(clsGeneral.ToStringNew(_KeyDetail["REFERENCE_COLUMN"]));
                    }

                    // For example, rows (CUST_ID, ID) and (REGION, CODE) give FKCols "CUST_ID,
                    // REGION" and RefCols "ID, CODE".
                    FKCols = string.Join(", ", FKColumnNames.ToArray());
                    RefCols = string.Join(", ", RefColumnNames.ToArray());
                } else {
                    // SQL details carry everything in CONSTRAINT_KEYS. The part before the first
                    // ':' holds the key columns, and the part after it holds the referenced table
                    // and columns. A value with no ':' makes _KeyInfo[1] throw.
                    string[] _KeyInfo = clsGeneral.ToStringNew(_KeyTable.Rows[0]["CONSTRAINT_KEYS"]).Split(':');

                    FKCols = _KeyInfo[0].Trim();

                    // Keeps only the text after the last '.', dropping whatever precedes it. With
                    // no '.', LastIndexOf gives -1 and the whole trimmed string stays. For
                    // example, "REFERENCES dbo.Customers (Id)" becomes "Customers (Id)".
                    string refInfo = _KeyInfo[1].Trim().Substring(_KeyInfo[1].Trim().LastIndexOf('.') + 1);

                    // The length IndexOf('(') - 1 drops the character just before '(', so the code
                    // expects a separator such as a space there; "Customers (Id)" gives
                    // "Customers". With no '(' the length is negative and Substring throws.
                    FKTableName = refInfo.Substring(0, refInfo.IndexOf('(') - 1).Trim();
                    // Starts at '(' and turns both parentheses into spaces before trimming, so
                    // "(Id)" becomes "Id" and "(A, B)" becomes "A, B".
                    RefCols = refInfo.Substring(refInfo.IndexOf('(')).Trim();
                    RefCols = RefCols.Replace('(', ' ');
                    RefCols = RefCols.Replace(')', ' ').Trim();
                }

                return string.Format("CONSTRAINT {0} FOREIGN KEY ({1}) REFERENCES {2}({3})", ConstraintName, FKCols, FKTableName, RefCols);
            }

            /// <summary>
            /// Decides whether two foreign key detail tables describe the same key: the same table
            /// holding the key, the same key columns, the same referenced table and the same
            /// referenced columns. Each side is first put into a comparable form according to its
            /// own connection type. One of three rule sets is then chosen by whether the types
            /// match and which side is Oracle.
            /// </summary>
            private bool IsSourceAndTargetForeignKeyConstrainttheSame(DataTable _SourceKeyTable, clsGlobal.eDBConnectionType _SourceConnectionType, DataTable _TargetKeyTable, clsGlobal.eDBConnectionType _TargetConnectionType) {
                bool IsTheSame = false;

                string TargetFKTableName = string.Empty, TargetFKColumns = string.Empty, TargetRefTable = string.Empty, TargetRefColumns = string.Empty;
                string SourceTable = string.Empty, SourceFKColumn = string.Empty, SourceRefTable = string.Empty, SourceRefColumns = string.Empty;

                // These lists are filled only for an Oracle side, and the string fields only for
                // an SQL side; each comparison branch below reads whichever set matches the
                // connection types involved.
                List<string> sourceKeyColumnList = new List<string>();
                List<string> sourceRefColumnList = new List<string>();

                List<string> targetKeyColumnList = new List<string>();
                List<string> targetRefColumnList = new List<string>();

                // The SQL side is parsed as in GetForeignKeyDefinition, and every space is then
                // removed. So "A, B" becomes "A,B" and later splits on ',' into ["A","B"] with no
                // stray blanks.
                if (_SourceConnectionType == clsGlobal.eDBConnectionType.SQL) {
                    string[] _KeyInfo = clsGeneral.ToStringNew(_SourceKeyTable.Rows[0]["CONSTRAINT_KEYS"]).Split(':');

                    SourceTable = clsGeneral.ToStringNew(_SourceKeyTable.Rows[0]["TABLE_NAME"]);
                    SourceFKColumn = _KeyInfo[0].Trim();
                    SourceFKColumn = SourceFKColumn.Replace(" ", string.Empty);

                    string refInfo = _KeyInfo[1].Trim().Substring(_KeyInfo[1].Trim().LastIndexOf('.') + 1);
                    SourceRefTable = refInfo.Substring(0, refInfo.IndexOf('(') - 1).Trim();
                    SourceRefColumns = refInfo.Substring(refInfo.IndexOf('(')).Trim();
                    SourceRefColumns = SourceRefColumns.Replace('(', ' ');
                    SourceRefColumns = SourceRefColumns.Replace(')', ' ').Trim();
                    SourceRefColumns = SourceRefColumns.Replace(" ", string.Empty);
                } else {
                    // Oracle column names are trimmed and upper-cased so the comparison ignores
                    // case.
                    foreach (DataRow _KeyDetail in _SourceKeyTable.Rows) {
                        sourceKeyColumnList.Add(clsGeneral.ToStringNew(_KeyDetail["SOURCE_COLUMN"]).Trim().ToUpper());
                        sourceRefColumnList.Add(clsGeneral.ToStringNew(_KeyDetail["REFERENCE_COLUMN"]).Trim().ToUpper());
                    }
                }

                // The target side repeats the source parsing exactly, so a change to one side's
                // parsing has to be made to the other as well.
                if (_TargetConnectionType == clsGlobal.eDBConnectionType.SQL) {
                    string[] _KeyInfo = clsGeneral.ToStringNew(_TargetKeyTable.Rows[0]["CONSTRAINT_KEYS"]).Split(':');

                    TargetFKTableName = clsGeneral.ToStringNew(_TargetKeyTable.Rows[0]["TABLE_NAME"]);
                    TargetFKColumns = _KeyInfo[0].Trim();
                    TargetFKColumns = TargetFKColumns.Replace(" ", string.Empty);

                    string refInfo = _KeyInfo[1].Trim().Substring(_KeyInfo[1].Trim().LastIndexOf('.') + 1);
                    TargetRefTable = refInfo.Substring(0, refInfo.IndexOf('(') - 1).Trim();
                    TargetRefColumns = refInfo.Substring(refInfo.IndexOf('(')).Trim();
                    TargetRefColumns = TargetRefColumns.Replace('(', ' ');
                    TargetRefColumns = TargetRefColumns.Replace(')', ' ').Trim();
                    TargetRefColumns = TargetRefColumns.Replace(" ", string.Empty);
                } else {
                    // The target side fills its own lists the same way.
                    foreach (DataRow _KeyDetail in _TargetKeyTable.Rows) {
                        targetKeyColumnList.Add(clsGeneral.ToStringNew(_KeyDetail["SOURCE_COLUMN"]).Trim().ToUpper());
                        targetRefColumnList.Add(clsGeneral.ToStringNew(_KeyDetail["REFERENCE_COLUMN"]).Trim().ToUpper());
                    }
                }

                // With the same engine on both sides, key columns are compared in order with
                // SequenceEqual, so (A,B) against (B,A) counts as different.
                if (_SourceConnectionType == _TargetConnectionType) {
                    if (_SourceConnectionType == clsGlobal.eDBConnectionType.ORACLE) {
                        // Oracle to Oracle compares the raw SOURCE_TABLE and REFERENCE_TABLE
                        // values ignoring case; the table names are not passed through
                        // ToObjectNameNoSchema here.
                        IsTheSame = _SourceKeyTable.Rows[0]["SOURCE_TABLE"].ToString().Equals(_TargetKeyTable.Rows[0]["SOURCE_TABLE"].ToString(), StringComparison.CurrentCultureIgnoreCase)
                                                            && sourceKeyColumnList.SequenceEqual(targetKeyColumnList)
                                                            && _SourceKeyTable.Rows[0]["REFERENCE_TABLE"].ToString().Equals(_TargetKeyTable.Rows[0]["REFERENCE_TABLE"].ToString(), StringComparison.CurrentCultureIgnoreCase)
                                                            && sourceRefColumnList.SequenceEqual(targetRefColumnList);
                    } else {
                        // SQL to SQL passes each table name through ToObjectNameNoSchema before a
                        // case-insensitive compare. The space-free column strings are upper-cased
                        // and split on ',', so "a,b" matches "A,B" but not "B,A".
                        IsTheSame = clsGeneral.ToObjectNameNoSchema(SourceTable).Equals(clsGeneral.ToObjectNameNoSchema(TargetFKTableName), StringComparison.CurrentCultureIgnoreCase)
                                                            && SourceFKColumn.ToUpper().Split(',').ToList().SequenceEqual(TargetFKColumns.ToUpper().Split(',').ToList())
                                                            && clsGeneral.ToObjectNameNoSchema(SourceRefTable).Equals(clsGeneral.ToObjectNameNoSchema(TargetRefTable), StringComparison.CurrentCultureIgnoreCase)
                                                            && SourceRefColumns.ToUpper().Split(',').ToList().SequenceEqual(TargetRefColumns.ToUpper().Split(',').ToList());
                    }
                } else if (_SourceConnectionType == clsGlobal.eDBConnectionType.ORACLE) {
                    // When the engines differ and the source is Oracle, the SQL target's table
                    // names pass through ToObjectNameNoSchema. Both column lists also pass through
                    // ToSortList before SequenceEqual, unlike the same-engine branches, which
                    // compare the lists as parsed.
                    IsTheSame = _SourceKeyTable.Rows[0]["SOURCE_TABLE"].ToString().Equals(clsGeneral.ToObjectNameNoSchema(TargetFKTableName), StringComparison.CurrentCultureIgnoreCase)
                                                         && clsGeneral.ToSortList(sourceKeyColumnList).SequenceEqual(clsGeneral.ToSortList(TargetFKColumns.ToUpper().Split(',').ToList()))
                                                         && _SourceKeyTable.Rows[0]["REFERENCE_TABLE"].ToString().Equals(clsGeneral.ToObjectNameNoSchema(TargetRefTable), StringComparison.CurrentCultureIgnoreCase)
                                                         && clsGeneral.ToSortList(sourceRefColumnList).SequenceEqual(clsGeneral.ToSortList(TargetRefColumns.ToUpper().Split(',').ToList()));
                } else {
                    // This is the mirror case, with an SQL source and an Oracle target; the Oracle
                    // lists were already trimmed and upper-cased in the loop above.
                    IsTheSame = clsGeneral.ToObjectNameNoSchema(SourceTable).Equals(_TargetKeyTable.Rows[0]["SOURCE_TABLE"].ToString(), StringComparison.CurrentCultureIgnoreCase)
                                                        && clsGeneral.ToSortList(SourceFKColumn.ToUpper().Split(',').ToList()).SequenceEqual(clsGeneral.ToSortList(targetKeyColumnList))
                                                        && clsGeneral.ToObjectNameNoSchema(SourceRefTable).Equals(_TargetKeyTable.Rows[0]["REFERENCE_TABLE"].ToString(), StringComparison.CurrentCultureIgnoreCase)
                                                        && clsGeneral.ToSortList(SourceRefColumns.ToUpper().Split(',').ToList()).SequenceEqual(clsGeneral.ToSortList(targetRefColumnList));
                }

                return IsTheSame;
            }

            /// <summary>
            /// Loads check or unique constraint details for one named constraint on one table.
            /// Oracle connections use a script; any other connection gets a new SQLObjectDetails
            /// helper built on the connection string for each call.
            /// </summary>
            private DataTable GetOtherContraintsDetails(string TableName, string ConstraintName, Connection _Connection) {
                if (_Connection._ConnectionType == clsGlobal.eDBConnectionType.ORACLE) {
                    return clsExecution.getTableData(_Connection._ConnectionType, _Connection._ConnectionString, clsScript.ORACLEScript.Table_Scripts.GetTableConstraintsDetails(TableName, ConstraintName), false);
                }

                ControlClass.clsManagement.DBObjectDetails.SQLObjectDetails _UIFunctionDetails = new ControlClass.clsManagement.DBObjectDetails.SQLObjectDetails { ConnectionString = _Connection._ConnectionString };
                return _UIFunctionDetails.GetOtherContraints(TableName, ConstraintName);
            }

            /// <summary>
            /// Renders "CONSTRAINT name CHECK (...)" or "CONSTRAINT name UNIQUE (...)" from a row,
            /// taking the body from SEARCH_CONDITION for Oracle and from CONSTRAINT_KEYS otherwise.
            /// Type codes are matched exactly, case included ("C"/"U" for Oracle, "CHECK"/"UNIQUE"
            /// otherwise), and any other type returns an empty string.
            /// </summary>
            private string GetOtherContraintsDefinition(DataRow _ContraintRow, clsGlobal.eDBConnectionType _ConnectionType) {
                string ConstraintDefinition = string.Empty;

                if (_ConnectionType == clsGlobal.eDBConnectionType.ORACLE) {
                    if (clsGeneral.ToStringNew(_ContraintRow["CONSTRAINT_TYPE"]).Equals("C")) {
                        ConstraintDefinition = string.Format("CONSTRAINT {0} CHECK ({1})", clsGeneral.ToStringNew(_ContraintRow["CONSTRAINT_NAME"]), clsGeneral.ToStringNew(_ContraintRow["SEARCH_CONDITION"]));
                    } else if (clsGeneral.ToStringNew(_ContraintRow["CONSTRAINT_TYPE"]).Equals("U")) {
                        // The Oracle unique form also reads SEARCH_CONDITION, so its parenthesised
                        // text is whatever that column holds in the row passed in.
                        ConstraintDefinition = string.Format("CONSTRAINT {0} UNIQUE ({1})", clsGeneral.ToStringNew(_ContraintRow["CONSTRAINT_NAME"]), clsGeneral.ToStringNew(_ContraintRow["SEARCH_CONDITION"]));
                    }
                } else {
                    if (clsGeneral.ToStringNew(_ContraintRow["CONSTRAINT_TYPE"]).Equals("CHECK")) {
                        ConstraintDefinition = string.Format("CONSTRAINT {0} CHECK ({1})", clsGeneral.ToStringNew(_ContraintRow["CONSTRAINT_NAME"]), clsGeneral.ToStringNew(_ContraintRow["CONSTRAINT_KEYS"]));
                    } else if (clsGeneral.ToStringNew(_ContraintRow["CONSTRAINT_TYPE"]).Equals("UNIQUE")) {
                        ConstraintDefinition = string.Format("CONSTRAINT {0} UNIQUE ({1})", clsGeneral.ToStringNew(_ContraintRow["CONSTRAINT_NAME"]), clsGeneral.ToStringNew(_ContraintRow["CONSTRAINT_KEYS"]));
                    }
                }
                

                return ConstraintDefinition;
            }

            /// <summary>
            /// Compares only the constraint bodies, ignoring case. SEARCH_CONDITION is read for an
            /// Oracle side and CONSTRAINT_KEYS for the other side; constraint names and types play
            /// no part in this test.
            /// </summary>
            private bool IsSourceAndTargetOtherConstraintstheSame(DataRow _SourceContraintRow, clsGlobal.eDBConnectionType _SourceConnectionType, DataRow _TargetContraintRow, clsGlobal.eDBConnectionType _TargetConnectionType) {
                string sourceColName = _SourceConnectionType == clsGlobal.eDBConnectionType.ORACLE ? "SEARCH_CONDITION" : "CONSTRAINT_KEYS";
                string targetColName = _TargetConnectionType == clsGlobal.eDBConnectionType.ORACLE ? "SEARCH_CONDITION" : "CONSTRAINT_KEYS";

                return clsGeneral.ToStringNew(_SourceContraintRow[sourceColName]).Equals(clsGeneral.ToStringNew(_TargetContraintRow[targetColName]), StringComparison.CurrentCultureIgnoreCase);
            }

            /// <summary>
            /// Compares the constraints of one table pair and files the result into one of the
            /// caller's two lists. The pair itself goes into the identical list when no difference
            /// is recorded; otherwise an ObjectStructure report goes into the different list.
            /// </summary>
            private void getDetailConstraintComparison(ObjectPair _CompareObj, List<ObjectPair> _ObjectsExistInBothWithIdenticalStructure,
                List<ObjectStructure> _ObjectsExistInBothWithDiffStructure) {

                // This variable is reused: it is filled for the source and executed, then
                // overwritten for the target, so the source query has to run before the
                // reassignment.
                string _ContraintSQLScript;

                if (_CompareDatabaseObjects._SourceConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL) {
                    _ContraintSQLScript = clsScript.SQLScript.Table_Scripts.GetAllTableForeignkeyCheckAndUniqueConstraints(_CompareObj.SourceObjects);
                } else {
                    _ContraintSQLScript = clsScript.ORACLEScript.Table_Scripts.GetAllTableForeignkeyCheckAndUniqueConstraints(_CompareObj.SourceObjects);
                }

                // Only Rows[0] of this result is read below. A table with several constraints is
                // therefore judged by its first returned row, and an empty result throws.
                DataTable _SourceConstraints = clsExecution.getTableData(_CompareDatabaseObjects._SourceConnection._ConnectionType, _CompareDatabaseObjects._SourceConnection._ConnectionString, _ContraintSQLScript, false);

                if (_CompareDatabaseObjects._TargetConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL) {
                    _ContraintSQLScript = clsScript.SQLScript.Table_Scripts.GetAllTableForeignkeyCheckAndUniqueConstraints(_CompareObj.TargetObjects);
                } else {
                    _ContraintSQLScript = clsScript.ORACLEScript.Table_Scripts.GetAllTableForeignkeyCheckAndUniqueConstraints(_CompareObj.TargetObjects);
                }

                DataTable _TargetConstraints = clsExecution.getTableData(_CompareDatabaseObjects._TargetConnection._ConnectionType, _CompareDatabaseObjects._TargetConnection._ConnectionString, _ContraintSQLScript, false);

                // Every branch below adds one entry to StructureDiffInSource, one to
                // StructureDiffInTarget (an empty string for the side without the constraint) and
                // one comment, which keeps the three lists index-aligned.
                ObjectStructure _ObjectDetailComparisonReport = new ObjectStructure();
                _ObjectDetailComparisonReport.SourceObjectName = clsGeneral.ToObjectNameNoSchema(_CompareObj.SourceObjects);
                _ObjectDetailComparisonReport.TargetObjectName = clsGeneral.ToObjectNameNoSchema(_CompareObj.TargetObjects);
                _ObjectDetailComparisonReport.StructureDiffInSource = new List<string>();
                _ObjectDetailComparisonReport.StructureDiffInTarget = new List<string>();
                _ObjectDetailComparisonReport.StructureDiffComments = new List<string>();

                // When the first rows name different tables, the constraint is reported as present
                // on one side only (the else branch). Matching names lead to a detail comparison
                // when both sides have the same kind of constraint.
                if (clsGeneral.ToStringNew(_SourceConstraints.Rows[0]["TABLE_NAME"]).Equals(clsGeneral.ToStringNew(_TargetConstraints.Rows[0]["TABLE_NAME"]), StringComparison.CurrentCultureIgnoreCase)) {

                    // Foreign keys are tested first. A foreign key on one side and any other type
                    // on the other is reported as existing only on the foreign key's side.
                    if (this.IsForeignKeyConstraint(_SourceConstraints.Rows[0]["CONSTRAINT_TYPE"]) && IsForeignKeyConstraint(_TargetConstraints.Rows[0]["CONSTRAINT_TYPE"])) {
                        DataTable _SourceKeyDetails = GetForeignKeyContraintsDetails(_SourceConstraints.Rows[0], _CompareDatabaseObjects._SourceConnection);
                        DataTable _TargetKeyDetails = GetForeignKeyContraintsDetails(_TargetConstraints.Rows[0], _CompareDatabaseObjects._TargetConnection);

                        // On a mismatch, the definitions are rendered by fetching the details from
                        // each database a second time.
                        if (!IsSourceAndTargetForeignKeyConstrainttheSame(_SourceKeyDetails, _CompareDatabaseObjects._SourceConnection._ConnectionType, _TargetKeyDetails, _CompareDatabaseObjects._TargetConnection._ConnectionType)) {
                            _ObjectDetailComparisonReport.StructureDiffInSource.Add(this.GetForeignKeyDefinition(GetForeignKeyContraintsDetails(_SourceConstraints.Rows[0], _CompareDatabaseObjects._SourceConnection), _CompareDatabaseObjects._SourceConnection._ConnectionType));
                            _ObjectDetailComparisonReport.StructureDiffInTarget.Add(GetForeignKeyDefinition(GetForeignKeyContraintsDetails(_TargetConstraints.Rows[0], _CompareDatabaseObjects._TargetConnection), _CompareDatabaseObjects._TargetConnection._ConnectionType));

                            // The message text is chosen by comparing the two DataTable
                            // references, and the tables themselves are formatted into the message
                            // through their ToString.
                            if (_SourceKeyDetails == _TargetKeyDetails) {
                                _ObjectDetailComparisonReport.StructureDiffComments.Add(string.Format("The Foreign Key Constraint Structure in the Source Table '{0}' is  different from the Foreign Key Constraint Structure in the Target Table '{1}'.", _SourceKeyDetails, _TargetKeyDetails));
                            } else {
                                _ObjectDetailComparisonReport.StructureDiffComments.Add(string.Format("The Source Table '{0}' that contains the Foreign Key Constraint is  different from the Foreign Key Constraint Target Table '{1}'.", _SourceKeyDetails, _TargetKeyDetails));
                            }
                        }
                    } else if (this.IsForeignKeyConstraint(_SourceConstraints.Rows[0]["CONSTRAINT_TYPE"])) {
                        _ObjectDetailComparisonReport.StructureDiffInSource.Add(this.GetForeignKeyDefinition(GetForeignKeyContraintsDetails(_SourceConstraints.Rows[0], _CompareDatabaseObjects._SourceConnection), _CompareDatabaseObjects._SourceConnection._ConnectionType));
                        _ObjectDetailComparisonReport.StructureDiffInTarget.Add(string.Empty);
                        _ObjectDetailComparisonReport.StructureDiffComments.Add("The Foreign Key Constraint exist only in the Source Database.");
                    } else if (this.IsForeignKeyConstraint(_TargetConstraints.Rows[0]["CONSTRAINT_TYPE"])) {
                        _ObjectDetailComparisonReport.StructureDiffInSource.Add(string.Empty);
                        _ObjectDetailComparisonReport.StructureDiffInTarget.Add(this.GetForeignKeyDefinition(GetForeignKeyContraintsDetails(_TargetConstraints.Rows[0], _CompareDatabaseObjects._TargetConnection), _CompareDatabaseObjects._TargetConnection._ConnectionType));
                        _ObjectDetailComparisonReport.StructureDiffComments.Add("The Foreign Key Constraint exist only in the Target Database.");
                    } else {
                        // Details are compared only when both first rows are check constraints or
                        // both are unique constraints. A check against a unique falls through to
                        // the chain below, which reports the source's type as existing only in the
                        // source.
                        if ((this.IsCheckConstraint(_SourceConstraints.Rows[0]["CONSTRAINT_TYPE"]) && this.IsCheckConstraint(_TargetConstraints.Rows[0]["CONSTRAINT_TYPE"]))
                            || (this.IsUniqueConstraint(_SourceConstraints.Rows[0]["CONSTRAINT_TYPE"]) && this.IsUniqueConstraint(_TargetConstraints.Rows[0]["CONSTRAINT_TYPE"]))) {
                            // The two names are built crossed: sourceTableName comes from the
                            // target row and targetTableName from the source row. The calls below
                            // cross them back, so each connection is queried with its own table's
                            // name. An SQL side with a schema gets "schema.table", e.g.
                            // "dbo.Orders".
                            string sourceTableName = clsGeneral.ToStringNew(_TargetConstraints.Rows[0]["TABLE_NAME"]);
                            if (_CompareDatabaseObjects._TargetConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL && !clsGeneral.IsEmpty(clsGeneral.ToStringNew(_TargetConstraints.Rows[0]["TABLE_SCHEMA"]))) {
                                sourceTableName = string.Format("{0}.{1}", _TargetConstraints.Rows[0]["TABLE_SCHEMA"], _TargetConstraints.Rows[0]["TABLE_NAME"]);
                            }

                            string targetTableName = clsGeneral.ToStringNew(_SourceConstraints.Rows[0]["TABLE_NAME"]);
                            if (_CompareDatabaseObjects._SourceConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL && !clsGeneral.IsEmpty(clsGeneral.ToStringNew(_SourceConstraints.Rows[0]["TABLE_SCHEMA"]))) {
                                targetTableName = string.Format("{0}.{1}", _SourceConstraints.Rows[0]["TABLE_SCHEMA"], _SourceConstraints.Rows[0]["TABLE_NAME"]);
                            }

                            DataTable _SourceConstraintDetails = GetOtherContraintsDetails(targetTableName, clsGeneral.ToStringNew(_SourceConstraints.Rows[0]["CONSTRAINT_NAME"]), _CompareDatabaseObjects._SourceConnection);
                            DataTable _TargetConstraintDetails = GetOtherContraintsDetails(sourceTableName, clsGeneral.ToStringNew(_TargetConstraints.Rows[0]["CONSTRAINT_NAME"]), _CompareDatabaseObjects._TargetConnection);

                            // Reads Rows[0] of each details result, so each lookup must return at
                            // least one row.
                            if (!IsSourceAndTargetOtherConstraintstheSame(_SourceConstraintDetails.Rows[0], _CompareDatabaseObjects._SourceConnection._ConnectionType, _TargetConstraintDetails.Rows[0], _CompareDatabaseObjects._TargetConnection._ConnectionType)) {
                                _ObjectDetailComparisonReport.StructureDiffInSource.Add(this.GetOtherContraintsDefinition(_SourceConstraintDetails.Rows[0], _CompareDatabaseObjects._SourceConnection._ConnectionType));
                                _ObjectDetailComparisonReport.StructureDiffInTarget.Add(GetOtherContraintsDefinition(_TargetConstraintDetails.Rows[0], _CompareDatabaseObjects._TargetConnection._ConnectionType));

                                if (_SourceConstraintDetails == _TargetConstraintDetails) {
                                    _ObjectDetailComparisonReport.StructureDiffComments.Add(string.Format("The Constraint Structure in the Source Table '{0}' is  different from the Constraint Structure in the Target Table '{1}'.", _SourceConstraintDetails, _TargetConstraintDetails));
                                } else {
                                    _ObjectDetailComparisonReport.StructureDiffComments.Add(string.Format("The Source Table '{0}' that contains the Constraint is  different from the Constraint Target Table '{1}'.", _SourceConstraintDetails, _TargetConstraintDetails));
                                }
                            }
                        } else if (this.IsCheckConstraint(_SourceConstraints.Rows[0]["CONSTRAINT_TYPE"])) {
                            // Here the definition is rendered from the summary row rather than a
                            // details row. That row must carry the SEARCH_CONDITION or
                            // CONSTRAINT_KEYS column that GetOtherContraintsDefinition reads.
                            _ObjectDetailComparisonReport.StructureDiffInSource.Add(this.GetOtherContraintsDefinition(_SourceConstraints.Rows[0], _CompareDatabaseObjects._SourceConnection._ConnectionType));
                            _ObjectDetailComparisonReport.StructureDiffInTarget.Add(string.Empty);
                            _ObjectDetailComparisonReport.StructureDiffComments.Add("The Check Constraint exist only in the Source Database.");
                        } else if (this.IsCheckConstraint(_TargetConstraints.Rows[0]["CONSTRAINT_TYPE"])) {
                            _ObjectDetailComparisonReport.StructureDiffInSource.Add(string.Empty);
                            _ObjectDetailComparisonReport.StructureDiffInTarget.Add(this.GetOtherContraintsDefinition(_TargetConstraints.Rows[0], _CompareDatabaseObjects._TargetConnection._ConnectionType));
                            _ObjectDetailComparisonReport.StructureDiffComments.Add("The Check Constraint exist only in the Target Database.");
                        } else if (this.IsUniqueConstraint(_SourceConstraints.Rows[0]["CONSTRAINT_TYPE"])) {
                            _ObjectDetailComparisonReport.StructureDiffInSource.Add(this.GetOtherContraintsDefinition(_SourceConstraints.Rows[0], _CompareDatabaseObjects._SourceConnection._ConnectionType));
                            _ObjectDetailComparisonReport.StructureDiffInTarget.Add(string.Empty);
                            _ObjectDetailComparisonReport.StructureDiffComments.Add("The Unique Constraint exist only in the Source Database.");
                        } else if (this.IsUniqueConstraint(_TargetConstraints.Rows[0]["CONSTRAINT_TYPE"])) {
                            _ObjectDetailComparisonReport.StructureDiffInSource.Add(string.Empty);
                            _ObjectDetailComparisonReport.StructureDiffInTarget.Add(this.GetOtherContraintsDefinition(_TargetConstraints.Rows[0], _CompareDatabaseObjects._TargetConnection._ConnectionType));
                            _ObjectDetailComparisonReport.StructureDiffComments.Add("The Unique Constraint exist only in the Target Database.");
                        }
                    }

                } else {
                    // The first rows name different tables, so kinds are tested in the order
                    // foreign key, check, unique, source before target at each kind. Only the
                    // first match adds an entry, even when both sides hold a constraint.
                    if (this.IsForeignKeyConstraint(_SourceConstraints.Rows[0]["CONSTRAINT_TYPE"])) {
                        _ObjectDetailComparisonReport.StructureDiffInSource.Add(this.GetForeignKeyDefinition(GetForeignKeyContraintsDetails(_SourceConstraints.Rows[0], _CompareDatabaseObjects._SourceConnection), _CompareDatabaseObjects._SourceConnection._ConnectionType));
                        _ObjectDetailComparisonReport.StructureDiffInTarget.Add(string.Empty);
                        _ObjectDetailComparisonReport.StructureDiffComments.Add("The Foerign Key Constraint exist only in the Source Database.");
                    } else if (this.IsForeignKeyConstraint(_TargetConstraints.Rows[0]["CONSTRAINT_TYPE"])) {
                        _ObjectDetailComparisonReport.StructureDiffInSource.Add(string.Empty);
                        _ObjectDetailComparisonReport.StructureDiffInTarget.Add(this.GetForeignKeyDefinition(GetForeignKeyContraintsDetails(_TargetConstraints.Rows[0], _CompareDatabaseObjects._TargetConnection), _CompareDatabaseObjects._TargetConnection._ConnectionType));
                        _ObjectDetailComparisonReport.StructureDiffComments.Add("The Foerign Key Constraint exist only in the Target Database.");
                    } else if (this.IsCheckConstraint(_SourceConstraints.Rows[0]["CONSTRAINT_TYPE"])) {
                        _ObjectDetailComparisonReport.StructureDiffInSource.Add(this.GetOtherContraintsDefinition(_SourceConstraints.Rows[0], _CompareDatabaseObjects._SourceConnection._ConnectionType));
                        _ObjectDetailComparisonReport.StructureDiffInTarget.Add(string.Empty);
                        _ObjectDetailComparisonReport.StructureDiffComments.Add("The Check Constraint exist only in the Source Database.");
                    } else if (this.IsCheckConstraint(_TargetConstraints.Rows[0]["CONSTRAINT_TYPE"])) {
                        _ObjectDetailComparisonReport.StructureDiffInSource.Add(string.Empty);
                        _ObjectDetailComparisonReport.StructureDiffInTarget.Add(this.GetOtherContraintsDefinition(_TargetConstraints.Rows[0], _CompareDatabaseObjects._TargetConnection._ConnectionType));
                        _ObjectDetailComparisonReport.StructureDiffComments.Add("The Check Constraint exist only in the Target Database.");
                    } else if (this.IsUniqueConstraint(_SourceConstraints.Rows[0]["CONSTRAINT_TYPE"])) {
                        _ObjectDetailComparisonReport.StructureDiffInSource.Add(this.GetOtherContraintsDefinition(_SourceConstraints.Rows[0], _CompareDatabaseObjects._SourceConnection._ConnectionType));
                        _ObjectDetailComparisonReport.StructureDiffInTarget.Add(string.Empty);
                        _ObjectDetailComparisonReport.StructureDiffComments.Add("The Unique Constraint exist only in the Source Database.");
                    } else if (this.IsUniqueConstraint(_TargetConstraints.Rows[0]["CONSTRAINT_TYPE"])) {
                        _ObjectDetailComparisonReport.StructureDiffInSource.Add(string.Empty);
                        _ObjectDetailComparisonReport.StructureDiffInTarget.Add(this.GetOtherContraintsDefinition(_TargetConstraints.Rows[0], _CompareDatabaseObjects._TargetConnection._ConnectionType));
                        _ObjectDetailComparisonReport.StructureDiffComments.Add("The Unique Constraint exist only in the Target Database.");
                    }
                }

                // The three lists grow together, so testing the two definition lists is enough. If
                // no branch added anything, for example when neither first row is a foreign key,
                // check or unique constraint, the pair counts as identical.
                if (_ObjectDetailComparisonReport.StructureDiffInSource.Count > 0 || _ObjectDetailComparisonReport.StructureDiffInTarget.Count > 0) {
                    _ObjectsExistInBothWithDiffStructure.Add(_ObjectDetailComparisonReport);
                } else {
                    _ObjectsExistInBothWithIdenticalStructure.Add(_CompareObj);
                }
            }

            /// <summary>
            /// Counts one operation, then runs CompareTableData with no table pair passed in.
            /// </summary>
            private void CompareDataInSingleTable() {

                this.TotalOperation += 1;

                this.CompareTableData(null);
            }

            private void CompareDataInSelectedTables() {

                // The counter is raised by the full number of pairs before any comparison runs.
                // For example, three selected pairs add 3 and then lead to three CompareTableData
                // calls in list order.
                TotalOperation += _CompareDatabaseObjects._CompareDataInSelectedTables.SourceTargetTables.Count;

                _CompareDatabaseObjects._CompareDataInSelectedTables.SourceTargetTables.ForEach(table => { this.CompareTableData(table); });
            }

            // source table's column and target table's column must have the same name
            // and the same name list must have identical data type
            private List<ObjectPair> getCommonColumns(DataTable _SourceTable, DataTable _TargetTable) {
                // The inner break keeps at most one pair per source column, taken from the first
                // matching target column, and the result follows the source table's column order.
                // For source Id (Int32) and Name (String) against target ID (Int32) and NAME
                // (Int32), only the pair Id/ID is returned, each side keeping its own spelling.
                List<ObjectPair> SameNameColumns = new List<ObjectPair>();

                foreach (DataColumn SourceColumn in _SourceTable.Columns) {
                    foreach (DataColumn TargetColumn in _TargetTable.Columns) {
                        if (SourceColumn.ColumnName.Equals(TargetColumn.ColumnName, StringComparison.CurrentCultureIgnoreCase)
                            && SourceColumn.DataType.Equals(TargetColumn.DataType)) {
                            SameNameColumns.Add(new ObjectPair { SourceObjects = SourceColumn.ColumnName, TargetObjects = TargetColumn.ColumnName });
                            break;
                        }
                    }
                }

                return SameNameColumns;
            }
        }



    }
}
