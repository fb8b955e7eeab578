/*
 * Reads Oracle catalog metadata for a selected database object and turns the results into detail
 * objects or tables for display. Each method gets query text from a clsScript.ORACLEScript builder
 * and runs it through clsExecution.getData with the shared ConnectionString. It then either hands
 * back the first result table or copies one row into a details object by matching each public
 * property name to a column of the same name. The key-constraint method folds several rows into
 * one object by joining column names with commas. The dependency methods choose their result type
 * from the instance's eScriptObjectType. Most methods rethrow errors, four swallow them and return
 * whatever they built, and TableDetails is a read-only property holder whose setters append units.
 */
using System;
using System.Data;
using System.Reflection;
using System.Data.Common;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using System.Resources;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Xml.XPath;

namespace VellaTro.ControlClass
{
 public partial class clsManagement
    {
        public partial class DBObjectDetails
        {
            public partial class ORACLEObjectDetails
            {
                /// <summary>
                /// Returns a TableForeignKeysDetails for a constraint row whose CONSTRAINT_TYPE is
                /// "R", or a TablePrimaryKeyDetails for "P". Any other type leaves the result null,
                /// so callers must both null-check and cast. _ContraintRow must carry
                /// CONSTRAINT_TYPE and CONSTRAINT_NAME columns; the name is passed together with
                /// TableName to the script builder.
                /// </summary>
                public object GetKeyContraintsDetails(string TableName, DataRow _ContraintRow)
                {
                    object _KeyConstraintDetails = null;
                    try
                    {
                        // Trim and ToUpper let values such as " r" or "r " select this branch too.
                        if (_ContraintRow["CONSTRAINT_TYPE"].ToString().Trim().ToUpper().Equals("R"))
                        {
                            // The rows of this result are merged into the single object built
                            // below. No null or table-count check is made here, so a missing table
                            // ends in an exception that the catch rethrows.
                            DataSet _DataSet = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Table_Scripts.GetForeignKeyDetails(TableName, _ContraintRow["CONSTRAINT_NAME"].ToString()), false);
                            // The properties read here drive both the column-to-property copy and
                            // the merge loop.
                            TableForeignKeysDetails _objForeignKeyDetails = new TableForeignKeysDetails();
                            PropertyInfo[] _Referenceprop = _objForeignKeyDetails.GetType().GetProperties();
                            bool IsPresent;
                            foreach (DataRow _dr in _DataSet.Tables[0].Rows)
                            {
                                // Reset for every row, so each row is judged on its own against
                                // what the object holds so far.
                                IsPresent = false;
                                foreach (PropertyInfo pinfo in _Referenceprop)
                                {
                                    // A row belongs to the constraint already held when OWNER,
                                    // CONSTRAINT_NAME and LAST_CHANGE all equal the stored values
                                    // in ordinal, case-sensitive string comparison. The test does
                                    // not use pinfo, and a match ends the loop through the break
                                    // below.
                                    if (_objForeignKeyDetails.OWNER == _dr["OWNER"].ToString() && _objForeignKeyDetails.CONSTRAINT_NAME == _dr["CONSTRAINT_NAME"].ToString() && _objForeignKeyDetails.LAST_CHANGE == _dr["LAST_CHANGE"].ToString())
                                    {
                                        if (_objForeignKeyDetails.SOURCE_TABLE != _dr["SOURCE_TABLE"].ToString())
                                        {
                                            // When the table differs, the stored value is replaced
                                            // by the row's table name preceded by ", ". It is a
                                            // replacement, not an append.
                                            _objForeignKeyDetails.SOURCE_TABLE = ", " + _dr["SOURCE_TABLE"].ToString();
                                        }
                                        if (_objForeignKeyDetails.REFERENCE_TABLE != _dr["REFERENCE_TABLE"].ToString())
                                        {
                                            _objForeignKeyDetails.REFERENCE_TABLE = ", " + _dr["REFERENCE_TABLE"].ToString();
                                        }
                                        // Worked example: a first row with SOURCE_COLUMN "A" fills
                                        // the object; a second matching row with "B" gives "A, B",
                                        // and a third with "C" gives "A, B, C". REFERENCE_COLUMN
                                        // grows the same way, so the two lists stay in row order.
                                        _objForeignKeyDetails.SOURCE_COLUMN = _objForeignKeyDetails.SOURCE_COLUMN + ", " + _dr["SOURCE_COLUMN"];
                                        _objForeignKeyDetails.REFERENCE_COLUMN = _objForeignKeyDetails.REFERENCE_COLUMN + ", " + _dr["REFERENCE_COLUMN"];
                                        IsPresent = true;
                                        break;
                                    }
                                }
                                
                                // A row that does not match replaces every property, so rows for
                                // another owner or constraint overwrite earlier data rather than
                                // adding to it. Only the last group of matching rows survives.
                                if (!IsPresent)
                                {
                                    foreach (PropertyInfo pinfo in _Referenceprop)
                                    {
                                        // Each property must be writable and string-typed, and
                                        // must have a same-named column in the row. A missing
                                        // column makes the DataRow indexer throw, and that
                                        // exception is rethrown to the caller. DBNull becomes an
                                        // empty string through ToString.
                                        _objForeignKeyDetails.GetType().GetProperty(pinfo.Name).SetValue(_objForeignKeyDetails, _dr[pinfo.Name].ToString(), null);
                                    }
                                }
                            }
                            // With no rows the object is returned as newly constructed.
                            _KeyConstraintDetails = _objForeignKeyDetails;
                        }
                        else if (_ContraintRow["CONSTRAINT_TYPE"].ToString().Trim().ToUpper().Equals("P"))
                        {
                            // The primary-key rows are merged the same way as the foreign-key rows
                            // above, with OWNER, CONSTRAINT_NAME and TABLE_NAME as the identity.
                            DataSet _DataSet = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Table_Scripts.GetPrimaryKeyDetails(TableName, _ContraintRow["CONSTRAINT_NAME"].ToString()), false);
                            TablePrimaryKeyDetails _objPrimaryKeyDetails = new TablePrimaryKeyDetails();
                            PropertyInfo[] _ReferencePrimaryProp = _objPrimaryKeyDetails.GetType().GetProperties();
                            foreach (DataRow _dr in _DataSet.Tables[0].Rows)
                            {
                                bool IsPresent = false;
                                foreach (PropertyInfo pinfo in _ReferencePrimaryProp)
                                {
                                    // Matching here requires equal TABLE_NAME, so only COLUMN_NAME
                                    // grows across rows of one key.
                                    if (_objPrimaryKeyDetails.OWNER == _dr["OWNER"].ToString() && _objPrimaryKeyDetails.CONSTRAINT_NAME == _dr["CONSTRAINT_NAME"].ToString() && _objPrimaryKeyDetails.TABLE_NAME == _dr["TABLE_NAME"].ToString())
                                    {
                                        if (_objPrimaryKeyDetails.TABLE_NAME != _dr["TABLE_NAME"].ToString())
                                        {
                                            _objPrimaryKeyDetails.TABLE_NAME = ", " + _dr["TABLE_NAME"].ToString();
                                        }
                                        // Example: rows with COLUMN_NAME "ID" and then "CODE" give
                                        // "ID, CODE".
                                        _objPrimaryKeyDetails.COLUMN_NAME = _objPrimaryKeyDetails.COLUMN_NAME + ", " + _dr["COLUMN_NAME"];
                                        IsPresent = true;
                                        break;
                                    }
                                }

                                // The first row of a key, or any row whose identity differs,
                                // overwrites every property from its own columns.
                                if (!IsPresent)
                                {
                                    foreach (PropertyInfo pinfo in _ReferencePrimaryProp)
                                    {
                                        _objPrimaryKeyDetails.GetType().GetProperty(pinfo.Name).SetValue(_objPrimaryKeyDetails, _dr[pinfo.Name].ToString(), null);
                                    }
                                }
                            }
                            // The caller receives this as object and has to cast it back to
                            // TablePrimaryKeyDetails.
                            _KeyConstraintDetails = _objPrimaryKeyDetails;
                        }
                    }
                    catch (Exception)
                    {
                        // A bare throw keeps the original stack trace.
                        throw;
                    }
                    // Null here means the constraint type was neither "R" nor "P"; query failures
                    // do not reach this line.
                    return _KeyConstraintDetails;
                }

                /// <summary>
                /// Returns the first result table for the given table and constraint name. When the
                /// result is null or has no tables, it returns an empty DataTable with no columns
                /// instead of null.
                /// </summary>
                public DataTable GetOtherContraints(string TableName, string ConstraintName)
                {
                    // Starting with an empty table means callers can enumerate rows without a null
                    // check.
                    DataTable _dt = new DataTable();
                    try
                    {
                        DataSet _Dataset = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Table_Scripts.GetTableConstraintsDetails(TableName, ConstraintName), false);
                        if (_Dataset != null && _Dataset.Tables.Count > 0)
                        {
                            _dt = _Dataset.Tables[0];
                        }
                        return _dt;
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    
                }

                /// <summary>
                /// No query is run: the given row, typically a row of the table from
                /// GetOtherContraints, is copied into a new TableOtherConstraintDetails. Every
                /// public property needs a same-named column, or the indexer throws and the
                /// exception is rethrown.
                /// </summary>
                public TableOtherConstraintDetails GetOtherContraintsDetails(DataRow _ContraintRow)
                {
                    TableOtherConstraintDetails _ConstraintDetails = new TableOtherConstraintDetails();
                    try
                    {
                        
                        PropertyInfo[] _ReferenceRecycleBinProp = _ConstraintDetails.GetType().GetProperties();
                        foreach (PropertyInfo pinfo in _ReferenceRecycleBinProp)
                        {
                            _ConstraintDetails.GetType().GetProperty(pinfo.Name).SetValue(_ConstraintDetails, _ContraintRow[pinfo.Name].ToString(), null);
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return _ConstraintDetails;
                }

                /// <summary>
                /// Returns the first result table for the table and index name, or null when the
                /// result has no tables. Unlike GetOtherContraints, an empty result does not become
                /// an empty table.
                /// </summary>
                public DataTable GetTableIndexes(string TableName, string IndexName)
                {
                    DataTable _IndexDetails = null;
                    try
                    {
                        DataSet _Dataset = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Table_Scripts.GetTableIndexes(TableName, IndexName), false);


                        if (_Dataset != null && _Dataset.Tables.Count > 0)
                        {
                            _IndexDetails = _Dataset.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return _IndexDetails;
                }

                /// <summary>
                /// Fills a TableIndexDetails from the first row of the index-details query. With no
                /// tables the object comes back as newly constructed.
                /// </summary>
                public TableIndexDetails GetTableIndexDetails(string TableName, string IndexName)
                {
                    TableIndexDetails _IndexDetails = new TableIndexDetails();
                    try
                    {
                        DataSet _Dataset = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Table_Scripts.GetTableIndexesDetails(TableName, IndexName), false);

                        if (_Dataset != null && _Dataset.Tables.Count > 0)
                        {
                            PropertyInfo[] _IndexGeneralProp = _IndexDetails.GetType().GetProperties();

                            foreach (PropertyInfo pinfo in _IndexGeneralProp)
                            {
                                // Only Rows[0] is read. An empty table makes this indexer throw,
                                // which is rethrown, and any further rows are ignored.
                                _IndexDetails.GetType().GetProperty(pinfo.Name).SetValue(_IndexDetails, _Dataset.Tables[0].Rows[0][pinfo.Name].ToString(), null);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return _IndexDetails;
                }

                /// <summary>
                /// Returns the first result table of the trigger query, or null when there are no
                /// tables.
                /// </summary>
                public DataTable GetTableTriggers(string TableName, string TriggerName)
                {
                    DataTable _TriggerDetails = null;
                    try
                    {
                        DataSet _Dataset = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Table_Scripts.GetTableTriggers(TableName, TriggerName), false);

                        if (_Dataset != null && _Dataset.Tables.Count > 0)
                        {
                            _TriggerDetails = _Dataset.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return _TriggerDetails;
                }

                /// <summary>
                /// Uses the same GetTableTriggers script as the method above but maps its first row
                /// onto a TableTriggerDetails. The Description column is returned separately
                /// through ObjectDefinition.
                /// </summary>
                public TableTriggerDetails GetTableTriggerDetails(string TableName, string TriggerName, out string ObjectDefinition)
                {
                    TableTriggerDetails _TriggerDetails = new TableTriggerDetails();
                    // The out parameter is assigned before any work, so it is empty whenever no
                    // result table comes back.
                    ObjectDefinition = String.Empty;
                    try
                    {
                        DataSet _Dataset = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Table_Scripts.GetTableTriggers(TableName, TriggerName), false);

                        if (_Dataset != null && _Dataset.Tables.Count > 0)
                        {
                            PropertyInfo[] _ConstraintGeneralProp = _TriggerDetails.GetType().GetProperties();

                            foreach (PropertyInfo pinfo in _ConstraintGeneralProp)
                            {
                                _TriggerDetails.GetType().GetProperty(pinfo.Name).SetValue(_TriggerDetails, _Dataset.Tables[0].Rows[0][pinfo.Name].ToString(), null);
                            }
                            // Description is read in addition to the mapped properties, so the row
                            // must carry that column even if TableTriggerDetails has no such
                            // property.
                            ObjectDefinition = _Dataset.Tables[0].Rows[0]["Description"].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return _TriggerDetails;
                }

                /// <summary>
                /// IsTableName picks the script: true asks GetTable_TableSpace with ObjectName, and
                /// false asks GetTablespace with ObjectName and false. Either result's first row
                /// fills a TablespaceDetails.
                /// </summary>
                public TablespaceDetails GetTable_TablespaceDetails(bool IsTableName, string ObjectName)
                {
                    TablespaceDetails _TablespaceDetails = new TablespaceDetails();
                    try
                    {
                        string _Query;
                        if (!IsTableName)
                        {
                            _Query = clsScript.ORACLEScript.TableSpace.GetTablespace(ObjectName, false);
                        }
                        else
                        {
                            _Query = clsScript.ORACLEScript.TableSpace.GetTable_TableSpace(ObjectName);
                        }
                        // Both query branches share this execution and the mapping below, so both
                        // scripts must return columns for every TablespaceDetails property.
                        DataSet _Dataset = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, _Query, false);

                        if (_Dataset != null && _Dataset.Tables.Count > 0)
                        {
                            PropertyInfo[] _TablespaceProp = _TablespaceDetails.GetType().GetProperties();

                            foreach (PropertyInfo pinfo in _TablespaceProp)
                            {
                                _TablespaceDetails.GetType().GetProperty(pinfo.Name).SetValue(_TablespaceDetails, _Dataset.Tables[0].Rows[0][pinfo.Name].ToString(), null);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return _TablespaceDetails;
                }

                /// <summary>
                /// Returns the first cell of the first row of the definition query, or an empty
                /// string when no table or row comes back. This is the only single-row reader here
                /// that checks Rows.Count before indexing.
                /// </summary>
                public string GetObjectDefinition(string strObjectType, string ObjectName)
                {
                    string _ObjectDefinition = String.Empty;
                    try
                    {
                        DataSet _Dataset = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.GenericScripts.GetObjectDefinition(strObjectType, ObjectName), false);

                        if (_Dataset != null && _Dataset.Tables.Count > 0 && _Dataset.Tables[0].Rows.Count > 0)
                        {
                            // Only column 0 is read; other columns and rows are ignored.
                            _ObjectDefinition = _Dataset.Tables[0].Rows[0][0].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return _ObjectDefinition;
                }

                /// <summary>
                /// Maps the first row of the view-details query onto a ViewDetails. An empty table
                /// throws from Rows[0] and is rethrown.
                /// </summary>
                public ViewDetails GetViewGeneralDetails(string ViewName)
                {
                    ViewDetails _ViewDetails = new ViewDetails();
                    try
                    {
                        DataSet _Dataset = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Views_Scripts.GetViewDetails(ViewName), false);

                        if (_Dataset != null && _Dataset.Tables.Count > 0)
                        {
                            PropertyInfo[] _ViewGeneralProp = _ViewDetails.GetType().GetProperties();

                            foreach (PropertyInfo pinfo in _ViewGeneralProp)
                            {
                                _ViewDetails.GetType().GetProperty(pinfo.Name).SetValue(_ViewDetails, _Dataset.Tables[0].Rows[0][pinfo.Name].ToString(), null);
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
                /// Picks a details script from objectType, runs it, and wraps one row of the result
                /// in a RowWrapper. Any exception, including a failing query, is swallowed, and
                /// null is returned in that case or when no table comes back.
                /// </summary>
                public RowWrapper GetObjectsGeneralDetails(clsGlobal.eObjectType objectType, string objectName)
                {
                    RowWrapper _RowWrapper = null;
                    try
                    {
                        string _Query;
                        switch (objectType)
                        {
                            case clsGlobal.eObjectType.Directories:
                                _Query = clsScript.ORACLEScript.Directories.GetDirectoriesDetail(objectName);
                                break;
                            case clsGlobal.eObjectType.Materialized_Views:
                                _Query = clsScript.ORACLEScript.MaterializedViews.GetMaterializedViewsDetails(objectName, false);
                                break;
                            case clsGlobal.eObjectType.Materialized_Views_Logs:
                                _Query = clsScript.ORACLEScript.MaterializedViews.GetMaterializedViewsLogsDetails(objectName, false);
                                break;
                            case clsGlobal.eObjectType.Packages:
                                _Query = clsScript.ORACLEScript.Packages_Scripts.GetPackagesDetails(objectName, false);
                                break;
                            case clsGlobal.eObjectType.Queues:
                                _Query = clsScript.ORACLEScript.Queues_Tables.GetQueuesDetails(objectName, false);
                                break;
                            case clsGlobal.eObjectType.Queues_Tables:
                                _Query = clsScript.ORACLEScript.Queues_Tables.GetQueues_TablesDetails(objectName, false);
                                break;
                            case clsGlobal.eObjectType.Recycle_Bin:
                                _Query = clsScript.ORACLEScript.RecycleBin.GetRecycleBinDetails(objectName, false);
                                break;
                            case clsGlobal.eObjectType.Sequences:
                                _Query = clsScript.ORACLEScript.User_Sequences.GetSequenceDetails(objectName, false);
                                break;
                            case clsGlobal.eObjectType.XML_Schemas:
                                _Query = clsScript.ORACLEScript.XMLSchemas.GetXMLSchemasDetails(objectName, false);
                                break;
                            case clsGlobal.eObjectType.Database_Links:
                                _Query = clsScript.ORACLEScript.DatabaseLinks.GetDatabaseLinksDetails(objectName, false);
                                break;
                            case clsGlobal.eObjectType.Types:
                                _Query = clsScript.ORACLEScript.ServerTypes.GetTypeDetails(objectName);
                                break;
                            case clsGlobal.eObjectType.Synonyms:
                                _Query = clsScript.ORACLEScript.Synonyms.GetSynonymsDetails(objectName, false);
                                break;
                            case clsGlobal.eObjectType.Other_Users:
                                _Query = clsScript.ORACLEScript.Users.GetOtherUserDetails(objectName);
                                break;
                            default:
                                // Object types not listed fall through with an empty query, which
                                // is still passed to getData below. Whatever that call does with
                                // an empty script decides the outcome, and a failure is swallowed
                                // by the catch.
                                _Query = String.Empty;
                                break;
                        }
                        DataSet _Dataset = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, _Query, false);

                        if (_Dataset != null && _Dataset.Tables.Count > 0)
                        {
                            DataRow _dr;
                            // With no rows, a detached NewRow is wrapped instead. It has the
                            // result's columns but every value is DBNull, so callers still get a
                            // wrapper with the full schema.
                            if (_Dataset.Tables[0].Rows.Count > 0)
                            {
                                _dr = _Dataset.Tables[0].Rows[0];
                            }
                            else
                            {
                                _dr = _Dataset.Tables[0].NewRow();
                            }
                            _RowWrapper = new RowWrapper(_dr);
                            foreach (DataColumn _dc in _Dataset.Tables[0].Columns)
                            {
                                // Column names are renamed in place on the table the wrapped row
                                // belongs to, after the wrapper is created. The row keeps that
                                // table, so lookups through it see the renamed columns.
                                _dc.ColumnName = clsGeneral.UppercaseFirstEveryWord(_dc.ColumnName);
                            }
                        }
                    }
                    catch
                    {
                    }
                    // Null only when an exception occurred or the result had no tables; otherwise
                    // a wrapper is always returned, even for zero rows.
                    return _RowWrapper;
                }

                /// <summary>
                /// Fills a DatabaseProperties object from the first row of the general database
                /// details query. The script builder receives String.Empty, so no object name
                /// narrows the query.
                /// </summary>
                public ServerDBProperties.ORACLEProperty.DatabaseProperties GetUserDetails()
                {
                    ServerDBProperties.ORACLEProperty.DatabaseProperties _UserDetails = new ServerDBProperties.ORACLEProperty.DatabaseProperties();
                    try
                    {
                        string _Query = clsScript.ORACLEScript.ServerDBProperty.DatabaseGeneralDetails(String.Empty);
                        DataSet _Dataset = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, _Query, false);

                        if (_Dataset != null && _Dataset.Tables.Count > 0)
                        {
                            PropertyInfo[] _UserGeneralProp = _UserDetails.GetType().GetProperties();
                            DataRowCollection _Rows = _Dataset.Tables[0].Rows;

                            foreach (PropertyInfo pinfo in _UserGeneralProp)
                            {
                                // Rows[0] is read without a count check, so an empty result throws
                                // here and the exception is rethrown.
                                _UserDetails.GetType().GetProperty(pinfo.Name).SetValue(_UserDetails, _Rows[0][pinfo.Name].ToString(), null);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return _UserDetails;
                }

                /// <summary>
                /// Returns the first result table of the object privileges query for ObjectName, or
                /// null when there are no tables.
                /// </summary>
                public DataTable GetObjectPrivileges(string ObjectName)
                {
                    DataTable _PrivilegeDetails = null;
                    try
                    {
                        DataSet _Dataset = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.ServerDBProperty.ObjectPrivileges(ObjectName), false);

                        if (_Dataset != null && _Dataset.Tables.Count > 0)
                        {
                            _PrivilegeDetails = _Dataset.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return _PrivilegeDetails;
                }

                /// <summary>
                /// Same shape as GetObjectPrivileges, but runs the role privileges script.
                /// </summary>
                public DataTable GetRolePrivileges(string ObjectName)
                {
                    DataTable _PrivilegeDetails = null;
                    try
                    {
                        DataSet _Dataset = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.ServerDBProperty.DatabaseRolePrivilegesDetails(ObjectName), false);

                        if (_Dataset != null && _Dataset.Tables.Count > 0)
                        {
                            _PrivilegeDetails = _Dataset.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return _PrivilegeDetails;
                }

                /// <summary>
                /// Maps the first row of the procedure details query onto a ProcedureDetails; the
                /// script builder also receives false.
                /// </summary>
                public ProcedureDetails GetProcedureGeneralDetails(string ProcedureName)
                {
                    ProcedureDetails _ProcedureDetails = new ProcedureDetails();
                    try
                    {
                        DataSet _Dataset = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.procedure.GetProcedureDetails(ProcedureName, false), false);

                        if (_Dataset != null && _Dataset.Tables.Count > 0)
                        {
                            PropertyInfo[] _ProcedureGeneralProp = _ProcedureDetails.GetType().GetProperties();

                            foreach (PropertyInfo pinfo in _ProcedureGeneralProp)
                            {
                                _ProcedureDetails.GetType().GetProperty(pinfo.Name).SetValue(_ProcedureDetails, _Dataset.Tables[0].Rows[0][pinfo.Name].ToString(), null);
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
                /// Maps the first row of the function details query onto a FunctionDetails,
                /// following the same pattern as the procedure method.
                /// </summary>
                public FunctionDetails GetFunctionGeneralDetails(string FunctionName)
                {
                    FunctionDetails _FunctionDetails = new FunctionDetails();
                    try
                    {
                        DataSet _Dataset = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Function.GetFunctionDetails(FunctionName, false), false);

                        if (_Dataset != null && _Dataset.Tables.Count > 0)
                        {
                            PropertyInfo[] _FunctionGeneralProp = _FunctionDetails.GetType().GetProperties();

                            foreach (PropertyInfo pinfo in _FunctionGeneralProp)
                            {
                                _FunctionDetails.GetType().GetProperty(pinfo.Name).SetValue(_FunctionDetails, _Dataset.Tables[0].Rows[0][pinfo.Name].ToString(), null);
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
                /// Maps the first row of the roles query for Role onto a RoleDetails.
                /// </summary>
                public RoleDetails GetRoleGeneralDetails(string Role)
                {
                    RoleDetails _RoleDetails = new RoleDetails();
                    try
                    {
                        DataSet _Dataset = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Roles.GetRolesDetails(Role), false);

                        if (_Dataset != null && _Dataset.Tables.Count > 0)
                        {
                            PropertyInfo[] _RoleGeneralProp = _RoleDetails.GetType().GetProperties();

                            foreach (PropertyInfo pinfo in _RoleGeneralProp)
                            {
                                _RoleDetails.GetType().GetProperty(pinfo.Name).SetValue(_RoleDetails, _Dataset.Tables[0].Rows[0][pinfo.Name].ToString(), null);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return _RoleDetails;
                }

                /// <summary>
                /// Builds a fixed seven-column table of parameters for a procedure or function. The
                /// columns are created before the query, so callers always get the same schema,
                /// even when the query fails and the table has no rows.
                /// </summary>
                public DataTable GetProcedureFunctionParameters(string ProcFuncName, string ParameterName)
                {
                    string _Query;
                    DataTable _ParameterDetails = new DataTable();
                    _ParameterDetails.Columns.Add("PARAMETER_NAME", Type.GetType("System.String"));
                    _ParameterDetails.Columns.Add("DATA_TYPE", Type.GetType("System.String"));
                    _ParameterDetails.Columns.Add("LENGTH", Type.GetType("System.String"));
                    _ParameterDetails.Columns.Add("PRECISION", Type.GetType("System.String"));
                    _ParameterDetails.Columns.Add("SCALE", Type.GetType("System.String"));
                    _ParameterDetails.Columns.Add("OUTPUT", Type.GetType("System.Boolean"));
                    _ParameterDetails.Columns.Add("HAS_DEFAULT_VALUE", Type.GetType("System.Boolean"));
                    try
                    {
                        // Every "@" is removed from ParameterName before it reaches the script, so
                        // "@P1" and "P1" ask for the same parameter. The procedure script is used
                        // for functions as well.
                        _Query = clsScript.ORACLEScript.procedure.GetProcedureParemeters(ProcFuncName, ParameterName.Replace("@", ""));
                        DataSet _Dataset = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, _Query, false);

                        if (_Dataset != null)
                        {
                            // One buffer is reused for every row. Rows.Add copies the values into
                            // a new row, so later overwrites do not change rows already added.
                            object[] values = new object[_ParameterDetails.Columns.Count];
                            foreach (DataRow _dr in _Dataset.Tables[0].Rows)
                            {
                                // A row with an empty PARAMETER_NAME is shown as "Returns", so a
                                // function's return value appears as its own row.
                                if (_dr["PARAMETER_NAME"].ToString() == String.Empty)
                                {
                                    values[0] = "Returns";
                                }
                                else
                                {
                                    values[0] = _dr["PARAMETER_NAME"].ToString();
                                }
                                values[1] = _dr["DATATYPE"].ToString();
                                values[2] = _dr["MAX_LENGTH"].ToString();
                                values[3] = _dr["PRECISION"].ToString();
                                values[4] = _dr["SCALE"].ToString();
                                // OUTPUT is true for any ISOUTPUT value other than "IN"
                                // (case-insensitive), including an empty one.
                                values[5] = _dr["ISOUTPUT"].ToString().ToUpper() != "IN";
                                // DBNull.ToString gives an empty string, so this is true exactly
                                // when DEFAULT_VALUE is not DBNull. A non-null empty string still
                                // counts as having a default.
                                values[6] = _dr["DEFAULT_VALUE"] != DBNull.Value || _dr["DEFAULT_VALUE"].ToString() != String.Empty;
                                // A positive MAX_LENGTH blanks precision and scale. Example: "30"
                                // gives empty PRECISION and SCALE, while "0" or "" keeps them. A
                                // non-numeric length makes Convert.ToInt32 throw, which the empty
                                // catch swallows, ending the loop with only the earlier rows
                                // added.
                                if (!String.IsNullOrEmpty(Convert.ToString(values[2])) && Convert.ToInt32(values[2]) > 0)
                                {
                                    values[3] = "";
                                    values[4] = "";
                                }
                                _ParameterDetails.Rows.Add(values);
                            }
                        }
                    }
                    catch
                    {
                    }
                    // Any error, including a missing column or a missing result table, leaves the
                    // rows added so far and returns them without notice.
                    return _ParameterDetails;
                }

                /// <summary>
                /// Fills one details object from the first row of the parent-dependency query for
                /// ObjectName. The instance's eScriptObjectType picks both the result type and the
                /// script.
                /// </summary>
                public IObjectDetails GetParentObjectsGeneralDetails(string ObjectName)
                {
                    IObjectDetails _ObjectDetails = null;
                    try
                    {
                        // Tables and views get AllTableViewObjectDetails; every other object type
                        // gets AllOtherObjectDetails. The returned interface must be cast
                        // accordingly.
                        if (eScriptObjectType == clsGlobal.eObjectType.Tables || eScriptObjectType == clsGlobal.eObjectType.Views)
                        {
                            _ObjectDetails = new AllTableViewObjectDetails();
                        }
                        else
                        {
                            _ObjectDetails = new AllOtherObjectDetails();
                        }
                        DataSet _Dataset = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.GenericScripts.GetObjectsDependencies_Parent(ObjectName, eScriptObjectType), false);

                        // With no rows the object is returned as newly constructed rather than
                        // null.
                        if (_Dataset != null && _Dataset.Tables.Count > 0 && _Dataset.Tables[0].Rows.Count > 0)
                        {
                            PropertyInfo[] _ObjectProp = _ObjectDetails.GetType().GetProperties();
                            DataRowCollection _Rows = _Dataset.Tables[0].Rows;

                            foreach (PropertyInfo pinfo in _ObjectProp)
                            {
                                _ObjectDetails.GetType().GetProperty(pinfo.Name).SetValue(_ObjectDetails, _Rows[0][pinfo.Name].ToString(), null);
                            }
                        }
                    }
                    catch
                    {
                    }
                    // All exceptions are swallowed. A failure during the property copy returns a
                    // partly filled object, and a failure before construction returns null.
                    return _ObjectDetails;
                }

                /// <summary>
                /// Like GetParentObjectsGeneralDetails, but it queries the link between a parent
                /// and a child object and has a fallback for non-table objects when no row is
                /// found.
                /// </summary>
                public IObjectDetails GetObjectLinkDetails(string parentObjectName, string childObjectName)
                {
                    IObjectDetails _ObjectDetails = null;
                    try
                    {
                        if (eScriptObjectType == clsGlobal.eObjectType.Tables || eScriptObjectType == clsGlobal.eObjectType.Views)
                        {
                            _ObjectDetails = new AllTableViewObjectDetails();
                        }
                        else
                        {
                            _ObjectDetails = new AllOtherObjectDetails();
                        }
                        DataSet _Dataset = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.GenericScripts.GetObjectsDependencies(parentObjectName, childObjectName, eScriptObjectType), false);

                        if (_Dataset != null)
                        {
                            // When rows exist, the first row fills the object. Otherwise, for
                            // types other than Tables and Views, the AllOtherObjectDetails gets
                            // Name set to childObjectName and Type set from
                            // clsGeneral.getObjectTypeName, so callers still see which object was
                            // asked for. A null result skips both steps and returns the empty
                            // object.
                            if (_Dataset.Tables.Count > 0 && _Dataset.Tables[0].Rows.Count > 0)
                            {
                                PropertyInfo[] _ObjectProp = _ObjectDetails.GetType().GetProperties();
                                DataRowCollection _Rows = _Dataset.Tables[0].Rows;

                                foreach (PropertyInfo pinfo in _ObjectProp)
                                {
                                    _ObjectDetails.GetType().GetProperty(pinfo.Name).SetValue(_ObjectDetails, _Rows[0][pinfo.Name].ToString(), null);
                                }
                            }
                            else if (eScriptObjectType != clsGlobal.eObjectType.Tables && eScriptObjectType != clsGlobal.eObjectType.Views)
                            {
                                (_ObjectDetails as AllOtherObjectDetails).Name = childObjectName;
                                (_ObjectDetails as AllOtherObjectDetails).Type = clsGeneral.getObjectTypeName(eScriptObjectType);
                            }
                        }
                    }
                    catch
                    {
                    }
                    // Exceptions are swallowed here as well, so a partly filled or empty object
                    // may come back.
                    return _ObjectDetails;
                }

                public partial class TableDetails
                {
                    /// <summary>
                    /// TableDetails holds table properties as strings for display; the
                    /// System.ComponentModel attributes mark each one read-only with a category,
                    /// display name and description. This backing field holds PCT_FREE together
                    /// with any "%" its setter appended.
                    /// </summary>
                    private string _PCT_FREE;
                    [ReadOnly(true)]
                    [CategoryAttribute("Description")]
                    [DisplayName("Object ID")]
                    public string OBJECT_ID { get; set; }

                    [ReadOnly(true)]
                    [CategoryAttribute("Description")]
                    [DisplayName("Table Name")]
                    [Description("Name of the table")]
                    public string TABLE_NAME { get; set; }

                    [ReadOnly(true)]
                    [CategoryAttribute("Description")]
                    [DisplayName("Object Type")]
                    public string OBJECT_TYPE { get; set; }

                    [ReadOnly(true)]
                    [CategoryAttribute("Description")]
                    [DisplayName("Creation Date")]
                    public string CREATED { get; set; }

                    [ReadOnly(true)]
                    [CategoryAttribute("Description")]
                    [DisplayName("Tablespace Name")]
                    [Description("Name of the tablespace containing the table")]
                    public string TABLESPACE_NAME { get; set; }

                    [ReadOnly(true)]
                    [CategoryAttribute("Description")]
                    [DisplayName("Status")]
                    [Description("Table Status")]
                    public string STATUS { get; set; }

                    /// <summary>
                    /// Backing field for PCT_USED; like _PCT_FREE, it keeps the value with its unit
                    /// suffix.
                    /// </summary>
                    private string _PCT_USED;
                    /// <summary>
                    /// The setter stores the value with "%" appended unless it is empty or only
                    /// whitespace. Example: "10" becomes "10%" and "" stays "". A null value throws
                    /// on Trim. Setting the getter's result back gives "10%%", because the suffix
                    /// is added on every set.
                    /// </summary>
                    [ReadOnly(true)]
                    [CategoryAttribute("Storage")]
                    [DisplayName("Minimum Percent Free Space ")]
                    [Description("Minimum percentage of free space in a block")]
                    public string PCT_FREE
                    {
                        get
                        {
                            return _PCT_FREE;
                        }
                        set
                        {
                            _PCT_FREE = value;
                            // The blank check keeps empty database values from being shown as a
                            // bare "%".
                            if (_PCT_FREE.Trim() != string.Empty)
                            {
                                _PCT_FREE = _PCT_FREE + "%";
                            }
                        }

                    }

                    /// <summary>
                    /// Same suffix rule as PCT_FREE: "40" is read back as "40%".
                    /// </summary>
                    [ReadOnly(true)]
                    [CategoryAttribute("Storage")]
                    [DisplayName("Minimum Percent Used Space")]
                    [Description("Minimum percentage of used space in a block")]
                    public string PCT_USED
                    {
                        get
                        {
                            return _PCT_USED;
                        }
                        set
                        {
                            _PCT_USED = value;
                            if (_PCT_USED.Trim() != string.Empty)
                            {
                                _PCT_USED = _PCT_USED + "%";
                            }
                        }
                    }

                    [ReadOnly(true)]
                    [CategoryAttribute("Transaction")]
                    [DisplayName("Initial Transactions")]
                    [Description("Initial number of transactions")]
                    public string INI_TRANS { get; set; }

                    [ReadOnly(true)]
                    [CategoryAttribute("Transaction")]
                    [DisplayName("Maximum Transactions")]
                    [Description("Maximum number of transactions")]
                    public string MAX_TRANS { get; set; }

                    /// <summary>
                    /// Backing field for INITIAL_EXTENT, holding the value with " Bytes" appended.
                    /// </summary>
                    private string _INITIAL_EXTENT;
                    /// <summary>
                    /// The setter appends " Bytes" to non-blank values. Example: "65536" becomes
                    /// "65536 Bytes". It is not idempotent, and null throws on Trim.
                    /// </summary>
                    [ReadOnly(true)]
                    [CategoryAttribute("Extent")]
                    [DisplayName("Initial Extent")]
                    [Description("Size of the initial extent in bytes")]
                    public string INITIAL_EXTENT
                    {
                        get
                        {
                            return _INITIAL_EXTENT;
                        }
                        set
                        {
                            _INITIAL_EXTENT = value;
                            if (_INITIAL_EXTENT.Trim() != string.Empty)
                            {
                                _INITIAL_EXTENT = _INITIAL_EXTENT + " Bytes";
                            }
                        }
                    }

                    /// <summary>
                    /// Backing field for NEXT_EXTENT, with the same " Bytes" suffix rule.
                    /// </summary>
                    private string _NEXT_EXTENT;
                    /// <summary>
                    /// The same rule as INITIAL_EXTENT: "1048576" becomes "1048576 Bytes", and a
                    /// blank value is kept unchanged.
                    /// </summary>
                    [ReadOnly(true)]
                    [CategoryAttribute("Extent")]
                    [DisplayName("Next Extent")]
                    [Description("Size of secondary extents in bytes")]
                    public string NEXT_EXTENT
                    {
                        get
                        {
                            return _NEXT_EXTENT;
                        }
                        set
                        {
                            _NEXT_EXTENT = value;
                            if (_NEXT_EXTENT.Trim() != string.Empty)
                            {
                                _NEXT_EXTENT = _NEXT_EXTENT + " Bytes";
                            }
                        }
                    }

                    [ReadOnly(true)]
                    [CategoryAttribute("Extent")]
                    [DisplayName("Minimum Extents")]
                    [Description("Minimum number of extents allowed in the segment")]
                    public string MIN_EXTENTS { get; set; }

                    [ReadOnly(true)]
                    [CategoryAttribute("Extent")]
                    [DisplayName("Maximum Extents")]
                    [Description("Maximum number of extents allowed in the segment")]
                    public string MAX_EXTENTS { get; set; }

                    /// <summary>
                    /// Backing field for PCT_INCREASE, holding the value with "%" appended.
                    /// </summary>
                    private string _PCT_INCREASE;
                    /// <summary>
                    /// The same "%" rule as PCT_FREE: "0" becomes "0%", so a zero increase is still
                    /// shown with its unit.
                    /// </summary>
                    [ReadOnly(true)]
                    [CategoryAttribute("Extent")]
                    [DisplayName("Increase in Extend Size")]
                    [Description("Percentage increase in extent size")]
                    public string PCT_INCREASE
                    {
                        get
                        {
                            return _PCT_INCREASE;
                        }
                        set
                        {
                            _PCT_INCREASE = value;
                            if (_PCT_INCREASE.Trim() != string.Empty)
                            {
                                _PCT_INCREASE = _PCT_INCREASE + "%";
                            }
                        }
                    }

                    [ReadOnly(true)]
                    [CategoryAttribute("Misc")]
                    [DisplayName("Freelists")]
                    [Description("Number of process freelists allocated in this segment")]
                    public string FREELISTS { get; set; }

                    [ReadOnly(true)]
                    [CategoryAttribute("Misc")]
                    [DisplayName("Freelist Groups")]
                    [Description("Number of freelist groups allocated in this segment")]
                    public string FREELIST_GROUPS { get; set; }

                    [ReadOnly(true)]
                    [CategoryAttribute("Misc")]
                    [DisplayName("Logging")]
                    [Description("Logging attribute")]
                    public string LOGGING { get; set; }

                    /// <summary>
                    /// BACKED_UP is kept as raw text, with no conversion to a boolean.
                    /// </summary>
                    [ReadOnly(true)]
                    [CategoryAttribute("Description")]
                    [DisplayName("Backed Up")]
                    [Description("Has table been backed up since last modification?")]
                    public string BACKED_UP { get; set; }
                }
            }
        }
    }
}
