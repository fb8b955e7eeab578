/*
 * Reads SQL Server metadata for users, roles, schemas, generic objects and four kinds of security
 * object. It runs scripts built in clsScript through clsExecution.getData on the instance's
 * ConnectionString, then copies the first row of the first result table into a detail object. The
 * readers do this by reflection, setting each public property from the column with the same name.
 * The nested detail classes are property-grid models: attributes make every value read-only, group
 * it under a category and give it a label. Several have hidden write-only setters that take raw
 * query columns and derive the shown values. For example, USED is worked out from RESERVED and
 * UNUSED, and foreign key text is split into local and referenced parts. The user and role reader
 * passes errors to its caller. The schema, generic and security readers swallow them and return an
 * empty object or null.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Sdk.Sfc;
using System.IO;
using VellaTro.ControlClass;
using Microsoft.SqlServer.Management.Smo.Agent;

namespace VellaTro.ControlClass
{
    public partial class clsManagement
    {
        
        public partial class DBObjectDetails
        {
            public partial class SQLObjectDetails
            {
                #region --Security Type--

                /// <summary>
                /// Reads one user (IsUser true) or one role by name and copies the first result row
                /// into a UserRoleDetails by matching property names to column names.
                /// </summary>
                public SQLObjectDetails.UserRoleDetails GetUserRoleGeneralDetails(string TypeName, bool IsUser)
                {
                    // Created before the query, so this is the object that is returned. When
                    // getData gives null or no tables, it comes back exactly as constructed, with
                    // nothing copied in.
                    SQLObjectDetails.UserRoleDetails UserRoleDetail = new UserRoleDetails();

                    try
                    {
                        DataSet ds;
                        // IsUser only chooses which script runs. Both branches share the
                        // connection, the trailing false arguments and the mapping below, so user
                        // and role queries must both return columns named after every
                        // UserRoleDetails property.
                        if (IsUser)
                        {
                            ds = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString,
                                clsScript.SQLScript.SecurityTypes.GetUsersDetails(TypeName, false), false);
                        }
                        else
                        {
                            ds = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString,
                                clsScript.SQLScript.SecurityTypes.GetRolesDetails(TypeName, false), false);
                        }

                        // The guard only checks that at least one table came back. A table with
                        // zero rows still enters this block, and then dr[0] throws; the rethrow
                        // below hands that exception to the caller.
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            // GetProperties is called on the runtime type. Adding a property to
                            // UserRoleDetails therefore needs a matching column in both queries,
                            // or every call fails.
                            PropertyInfo[] UserRoleProps = UserRoleDetail.GetType().GetProperties();

                            // Only the first table is read; any further result tables are ignored.
                            DataRowCollection dr = ds.Tables[0].Rows;

                            // Every public property of UserRoleDetails must have a column with the
                            // same name in the first result table, and that table must have at
                            // least one row, otherwise the indexer throws.
                            foreach (PropertyInfo prop in UserRoleProps)
                            {
                                // Boolean properties expect an int column where 1 means true and
                                // anything else false; the cast throws if the column holds another
                                // type or DBNull. Every other property gets the column's text
                                // form.
                                if (prop.PropertyType == typeof(System.Boolean))
                                    UserRoleDetail.GetType().GetProperty(prop.Name).SetValue(UserRoleDetail, ((((int)dr[0][prop.Name]) == 1) ? true : false), null);
                                else
                                    UserRoleDetail.GetType().GetProperty(prop.Name).SetValue(UserRoleDetail, dr[0][prop.Name].ToString(), null);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Errors are passed on to the caller here, unlike the schema and object
                        // readers below, which return an empty details object on failure.
                        throw;
                    }

                    // Reached only when no exception occurred: either every property was filled,
                    // or no table came back and the object is untouched.
                    return UserRoleDetail;
                }

                #endregion

                #region --Database Schema--

                /// <summary>
                /// Fills a SchemaDetails from the first row of the schema query, one property per
                /// same-named column, all as text. Any failure, including no row or a missing
                /// column, is ignored and returns the object with whatever was filled so far.
                /// </summary>
                public SQLObjectDetails.SchemaDetails GetSchemaGeneralDetails(string SchemaName)
                {
                    // Created up front so a failed or empty query still returns a non-null object
                    // rather than null.
                    SQLObjectDetails.SchemaDetails SchemaObj = new SchemaDetails();

                    try
                    {
                        // Schemas are read with a script from the same security-type group as
                        // users and roles, taking the schema name as its only argument.
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString,
                            clsScript.SQLScript.SecurityTypes.GetSchemasDetails(SchemaName), false);

                        // A null result or one with no tables skips the fill, leaving the object
                        // as constructed.
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            PropertyInfo[] trigDetailProps = SchemaObj.GetType().GetProperties();

                            DataRowCollection dr = ds.Tables[0].Rows;

                            // Properties are set one at a time, in whatever order GetProperties
                            // lists them. An exception on one column leaves the earlier properties
                            // filled and the later ones untouched.
                            foreach (PropertyInfo prop in trigDetailProps)
                            {
                                // Every property is given the column's text. A property of a type
                                // other than string makes SetValue throw, which ends the loop at
                                // that point. A DBNull column is stored as DBNull's text form, not
                                // as null.
                                SchemaObj.GetType().GetProperty(prop.Name).SetValue(SchemaObj, dr[0][prop.Name].ToString(), null);
                            }
                        }
                    }
                    catch
                    {
                    }

                    // Returned in every case, so callers cannot tell a failed read from a schema
                    // whose details are blank.
                    return SchemaObj;
                }

                #endregion

                #region -- General-

                /// <summary>
                /// Same name-matched fill as the schema reader, for the generic object query;
                /// failures are swallowed and a partly or fully empty object is returned.
                /// </summary>
                public SQLObjectDetails.AllObjectDetails GetAllObjectsGeneralDetails(string ObjectName)
                {
                    // Created before the try for the same reason as in the schema reader: callers
                    // always get an object back.
                    SQLObjectDetails.AllObjectDetails trigDetailObj = new AllObjectDetails();

                    try
                    {
                        // The object name goes to the generic script builder rather than a
                        // security-type one; the mapping below is the same.
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString,
                            clsScript.SQLScript.GenericScripts.GetAllObjectDetails(ObjectName), false);

                        if (ds != null && ds.Tables.Count > 0)
                        {
                            PropertyInfo[] trigDetailProps = trigDetailObj.GetType().GetProperties();

                            DataRowCollection dr = ds.Tables[0].Rows;

                            // Despite its name, trigDetailProps holds AllObjectDetails properties.
                            // Each one needs a same-named column for the fill to reach the last
                            // property.
                            foreach (PropertyInfo prop in trigDetailProps)
                            {
                                trigDetailObj.GetType().GetProperty(prop.Name).SetValue(trigDetailObj, dr[0][prop.Name].ToString(), null);
                            }
                        }
                    }
                    catch
                    {
                    }

                    // May be partly filled if a column was missing part-way through the loop.
                    return trigDetailObj;
                }

                #endregion


                #region --Security--

                /// <summary>
                /// Returns a wrapper over the first row of the details query for the given security
                /// object type, or null if the query fails or returns no table. Types not listed
                /// get an empty script.
                /// </summary>
                public RowWrapper GetObjectsGeneralDetails(clsGlobal.eObjectType objectType, string objectName)
                {
                    // Stays null unless a table comes back, so callers must check for null before
                    // using the wrapper.
                    RowWrapper oWrapper = null;
                    try
                    {
                        string strScript;

                        // Only four object types have details scripts, and each builds its script
                        // from objectName.
                        switch (objectType)
                        {
                            case clsGlobal.eObjectType.Assymetric_keys:
                                strScript = clsScript.SQLScript.SecurityTypes.GetASymmetricKeyDetails(objectName);
                                break;
                            case clsGlobal.eObjectType.Certificates:
                                strScript = clsScript.SQLScript.SecurityTypes.GetCertificateDetails(objectName);
                                break;
                            case clsGlobal.eObjectType.Database_Audit_Specifications:
                                strScript = clsScript.SQLScript.SecurityTypes.GetDatabaseAuditSpecDetails(objectName);
                                break;
                            case clsGlobal.eObjectType.Symetric_keys:
                                strScript = clsScript.SQLScript.SecurityTypes.GetSymmetricKeyDetails(objectName);
                                break;
                            default:
                                // Any other type falls through with no script text. The result
                                // then depends on how getData treats such a script; any exception
                                // is swallowed below, giving null.
                                strScript = string.Empty;
                                break;
                        }

                        // Same connection type, connection string and trailing false as the other
                        // readers.
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString, strScript, false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            //Use a new blank row if no rows have been returned
                            DataRow dr;
                            // A table with no rows still gets a blank row, so the wrapper always
                            // has a row whose columns exist and callers see empty values rather
                            // than null.
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                // Only the first row is used, even if the query returns several.
                                dr = ds.Tables[0].Rows[0];
                            }
                            else
                            {
                                // NewRow builds a detached row with the table's columns and their
                                // default values. It is not added to Rows, so the table itself
                                // stays empty.
                                dr = ds.Tables[0].NewRow();
                            }

                            oWrapper = new RowWrapper(dr);

                            // Column names are reformatted after the wrapper is built; the wrapper
                            // holds the same row object, so lookups through it see the new names.
                            foreach (DataColumn column in ds.Tables[0].Columns)
                            {
                                // Renaming happens in place on the table's columns. If two names
                                // map to the same new name, the assignment throws and the empty
                                // catch returns the wrapper already built, with only some columns
                                // renamed.
                                column.ColumnName = clsGeneral.UppercaseFirstEveryWord(column.ColumnName);
                            }
                        }
                    }
                    catch
                    {
                    }

                    // Null means the query failed or returned no table; a non-null wrapper may
                    // hold a blank row.
                    return oWrapper;
                }

                #endregion

               
                #region --Tables--

                    #region --Table Details--

                        //---Table Details ---
                        public class TableDetails
                        {
                            /// <summary>
                            /// Backing fields for RESERVED and UNUSED, kept so either setter can
                            /// see the other value and derive USED.
                            /// </summary>
                            private string _ReservedSpace;
                            /// <summary>
                            /// Both fields start null. The null checks in the two setters use that
                            /// to tell whether the other value has arrived yet.
                            /// </summary>
                            private string _UnusedSpace;

                            /// <summary>
                            /// ReadOnly, Category and DisplayName shape how a property grid shows
                            /// the object. Each value here is displayed but cannot be edited, is
                            /// grouped under its category and is labelled with its display name;
                            /// the other detail classes below follow the same pattern.
                            /// </summary>
                            [ReadOnly(true), Category("Description"), DisplayName("Object ID")]
                            public string OBJECT_ID { get; set; }

                            /// <summary>
                            /// Kept as text like every other property in this class, so copying a
                            /// row in needs no type conversion.
                            /// </summary>
                            [ReadOnly(true), Category("Description"), DisplayName("Name")]
                            public string TABLE_NAME { get; set; }

                            [ReadOnly(true), Category("Description"), DisplayName("Schema")]
                            public string SCHEMA { get; set; }

                            [ReadOnly(true), Category("Description"), DisplayName("Type")]
                            public string TYPE { get; set; }

                            /// <summary>
                            /// Dates are held as text, so they show in whatever string form they
                            /// were given.
                            /// </summary>
                            [ReadOnly(true), Category("Description"), DisplayName("Creation Date")]
                            public string CREATION_DATE { get; set; }

                            [ReadOnly(true), Category("Description"), DisplayName("Modified Date")]
                            public string MODIFY_DATE { get; set; }

                            [ReadOnly(true), Category("Storage"), DisplayName("File Group Name")]
                            public string FILE_GROUP_NAME { get; set; }

                            /// <summary>
                            /// COLUMN_COUNT is text too and is grouped with the descriptive fields
                            /// rather than storage.
                            /// </summary>
                            [ReadOnly(true), Category("Description"), DisplayName("Column Count")]
                            public string COLUMN_COUNT { get; set; }

                            /// <summary>
                            /// The publication, replication and ANSI flags are stored exactly as
                            /// given, with no conversion to true or false.
                            /// </summary>
                            [ReadOnly(true), Category("Misc"), DisplayName("Table is Published")]
                            public string IS_PUBLISHED { get; set; }

                            [ReadOnly(true), Category("Misc"), DisplayName("Schema is Published")]
                            public string IS_SCHEMA_PUBLISHED { get; set; }

                            [ReadOnly(true), Category("Misc"), DisplayName("Ansi Nulls")]
                            public string USES_ANSI_NULLS { get; set; }

                            [ReadOnly(true), Category("Replication"), DisplayName("Table is Replicated")]
                            public string IS_REPLICATED { get; set; }

                            [ReadOnly(true), Category("Replication"), DisplayName("Table has Replication Filter")]
                            public string HAS_REPLICATION_FILTER { get; set; }

                            [ReadOnly(true), Category("Misc"), DisplayName("Table has unchecked Assembly Data")]
                            public string HAS_UNCHECKED_ASSEMBLY_DATA { get; set; }

                            [ReadOnly(true), Category("Misc"), DisplayName("Text in row Limit")]
                            public string TEXT_IN_ROW_LIMIT { get; set; }

                            [ReadOnly(true), Category("Misc"), DisplayName("Large Value Types Out of Row")]
                            public string LARGE_VALUE_TYPES_OUT_OF_ROW { get; set; }

                            /// <summary>
                            /// ROWS is text, so comparing two tables' counts as strings orders them
                            /// by character, putting "9" after "10".
                            /// </summary>
                            [ReadOnly(true), Category("Storage"), DisplayName("Row Count")]
                            public string ROWS { get; set; }

                            [ReadOnly(true), Category("Storage"), DisplayName("Total Space")]
                            public string RESERVED
                            {
                                get
                                {
                                    return _ReservedSpace;
                                }
                                set
                                {
                                    // Stored before the check, so the new value is kept even when
                                    // the arithmetic below throws.
                                    _ReservedSpace = value;

                                    // Until UNUSED has been set, this setter only stores the value
                                    // and USED stays as it was.
                                    if (_UnusedSpace != null)
                                    {
                                        // Used space is only worked out once both reserved and
                                        // unused are known, so whichever of RESERVED and UNUSED is
                                        // set second does the arithmetic. Each value is read as
                                        // "<number> <unit>" and only the number before the first
                                        // space is used, e.g. "1024 KB" reserved and "200 KB"
                                        // unused gives USED = "824 KB". The units are not
                                        // compared, and a non-integer number makes Convert.ToInt32
                                        // throw out of the setter.
                                        string[] reservedArry = _ReservedSpace.Trim().Split(' ');
                                        string[] unusedArry = _UnusedSpace.Trim().Split(' ');

                                        // A number outside the Int32 range throws
                                        // OverflowException. When unused exceeds reserved the
                                        // result is negative: "100 KB" and "150 KB" give "-50 KB".
                                        // The suffix is always " KB".
                                        USED = (Convert.ToInt32(reservedArry[0]) - Convert.ToInt32(unusedArry[0])).ToString() + " KB";
                                    }
                                }
                            }

                            /// <summary>
                            /// DATA and INDEX_SIZE are stored as given and take no part in working
                            /// out USED.
                            /// </summary>
                            [ReadOnly(true), Category("Storage"), DisplayName("Data Space")]
                            public string DATA { get; set; }

                            [ReadOnly(true), Category("Storage"), DisplayName("Index Space")]
                            public string INDEX_SIZE { get; set; }

                            /// <summary>
                            /// USED has a public setter. A value assigned to it directly is
                            /// overwritten whenever RESERVED or UNUSED is set once both are known,
                            /// and a direct assignment made afterwards replaces the computed value.
                            /// </summary>
                            [ReadOnly(true), Category("Storage"), DisplayName("Used Space")]
                            public string USED { get; set; }

                            [ReadOnly(true), Category("Storage"), DisplayName("Unused Space")]
                            public string UNUSED
                            {
                                get
                                {
                                    return _UnusedSpace;
                                }
                                set
                                {
                                    // Stored first for the same reason as in RESERVED: the value
                                    // survives even if the arithmetic throws.
                                    _UnusedSpace = value;

                                    // Mirror of the RESERVED setter: whichever of the two is
                                    // assigned last computes USED, so the order in which
                                    // reflection fills the properties does not matter.
                                    if (_ReservedSpace != null)
                                    {
                                        string[] reservedArry = _ReservedSpace.Trim().Split(' ');
                                        string[] unusedArry = _UnusedSpace.Trim().Split(' ');

                                        // Setting either value again after both are known
                                        // recomputes USED. With "1024 KB" reserved, changing
                                        // UNUSED from "200 KB" to "100 KB" moves USED from "824
                                        // KB" to "924 KB".
                                        USED = (Convert.ToInt32(reservedArry[0]) - Convert.ToInt32(unusedArry[0])).ToString() + " KB";
                                    }
                                }
                            }
                        }


                        //---Column Details---
                        public class ColumnDetails
                        {
                            /// <summary>
                            /// Every field on the column sheet is plain read-only text with an
                            /// ordinary setter. Nothing is derived, so a name-matched fill copies
                            /// values straight across.
                            /// </summary>
                            [ReadOnly(true), Category("Description"), DisplayName("Database Name")]
                            public string TABLE_CATALOG { get; set; }

                            [ReadOnly(true), Category("Description"), DisplayName("Table Schema")]
                            public string TABLE_SCHEMA { get; set; }

                            [ReadOnly(true), Category("Description"), DisplayName("Table Name")]
                            public string TABLE_NAME { get; set; }

                            [ReadOnly(true), Category("Description"), DisplayName("Column Name")]
                            public string COLUMN_NAME { get; set; }

                            /// <summary>
                            /// The position is text, so sorting columns by it compares characters
                            /// and puts "10" before "2".
                            /// </summary>
                            [ReadOnly(true), Category("Description"), DisplayName("Column Position")]
                            public string ORDINAL_POSITION { get; set; }

                            /// <summary>
                            /// The default is whatever text was stored; the expression is not
                            /// parsed or unwrapped.
                            /// </summary>
                            [ReadOnly(true), Category("Description"), DisplayName("Default Value")]
                            public string COLUMN_DEFAULT { get; set; }

                            [ReadOnly(true), Category("Description"), DisplayName("Datetime Precision")]
                            public string DATETIME_PRECISION { get; set; }

                            [ReadOnly(true), Category("Description"), DisplayName("Characterset Catalog")]
                            public string CHARACTER_SET_CATALOG { get; set; }

                            /// <summary>
                            /// From here down, the character set, collation and domain fields are
                            /// grouped under Misc.
                            /// </summary>
                            [ReadOnly(true), Category("Misc"), DisplayName("Characterset Schema")]
                            public string CHARACTER_SET_SCHEMA { get; set; }

                            [ReadOnly(true), Category("Misc"), DisplayName("Characterset Name")]
                            public string CHARACTER_SET_NAME { get; set; }

                            [ReadOnly(true), Category("Misc"), DisplayName("Collation Catalog")]
                            public string COLLATION_CATALOG { get; set; }

                            [ReadOnly(true), Category("Misc"), DisplayName("Collation Schema")]
                            public string COLLATION_SCHEMA { get; set; }

                            [ReadOnly(true), Category("Misc"), DisplayName("Collation Name")]
                            public string COLLATION_NAME { get; set; }

                            [ReadOnly(true), Category("Misc"), DisplayName("Domain Catalog")]
                            public string DOMAIN_CATALOG { get; set; }

                            [ReadOnly(true), Category("Misc"), DisplayName("Domain Schema")]
                            public string DOMAIN_SCHEMA { get; set; }

                            [ReadOnly(true), Category("Misc"), DisplayName("Domain Name")]
                            public string DOMAIN_NAME { get; set; }

                        }

                        //---Foreign Key Details---
                        public class TableForeignKeysDetails
                        {
                            /// <summary>
                            /// Holds the raw key text; only the CONSTRAINT_KEYS setter reads it.
                            /// </summary>
                            private string ConstraintKey;
                            /// <summary>
                            /// Only ever written. TableName carries the value the sheet shows.
                            /// </summary>
                            private string _TableName;
                            /// <summary>
                            /// Backing value for STATUS_FOR_REPLICATION, already converted for
                            /// display.
                            /// </summary>
                            private string _Replication;

                            /// <summary>
                            /// The parentheses in "(Name)" sort this entry ahead of labels that
                            /// start with letters when a property grid orders its entries
                            /// alphabetically.
                            /// </summary>
                            [ReadOnly(true), Category("Identity"), DisplayName("(Name)")]
                            public string CONSTRAINT_NAME { get; set; }

                            [ReadOnly(true), Category("Identity"), DisplayName("Constraint Type")]
                            public string CONSTRAINT_TYPE { get; set; }

                            /// <summary>
                            /// Write-only and hidden: the query column TABLE_NAME is copied into
                            /// the visible TableName property.
                            /// </summary>
                            [Browsable(false)]
                            public string TABLE_NAME
                            {
                                set
                                {
                                    _TableName = value;
                                    // TableName keeps its own public setter, so a later direct
                                    // assignment replaces the copied value.
                                    TableName = _TableName;
                                }
                            }

                            /// <summary>
                            /// Delete and update actions are shown as received; action codes are
                            /// not mapped here.
                            /// </summary>
                            [ReadOnly(true), Category("INSERT and UPDATE Specifications"), DisplayName("Delete Action")]
                            public string DELETE_ACTION { get; set; }

                            [ReadOnly(true), Category("INSERT and UPDATE Specifications"), DisplayName("Update Action")]
                            public string UPDATE_ACTION { get; set; }

                            /// <summary>
                            /// Status is shown as received, unlike Replication, which is
                            /// reformatted in its setter.
                            /// </summary>
                            [ReadOnly(true), Category("General"), DisplayName("Status")]
                            public string STATUS_ENABLED { get; set; }

                            [ReadOnly(true), Category("General"), DisplayName("Replication")]
                            public string STATUS_FOR_REPLICATION
                            {
                                get
                                {
                                    // Returns the reformatted text; the only path that sets the
                                    // field applies the replacement.
                                    return _Replication;
                                }
                                set
                                {
                                    // Underscores become spaces for display, e.g.
                                    // "NOT_FOR_REPLICATION" shows as "NOT FOR REPLICATION". A null
                                    // value throws here.
                                    _Replication = value.Replace('_', ' ');
                                }
                            }

                            /// <summary>
                            /// Write-only and hidden: the raw key text is parsed into the visible
                            /// column and reference properties below, which are the ones shown on
                            /// the sheet.
                            /// </summary>
                            [Browsable(false)]
                            public string CONSTRAINT_KEYS
                            {
                                set
                                {
                                    // The raw value is kept before parsing starts, so it is stored
                                    // even when parsing fails.
                                    ConstraintKey = value;

                                    // Any parse failure is swallowed, so a malformed key string
                                    // leaves the sheet with blank table and column fields instead
                                    // of failing the load.
                                    try
                                    {
                                        // The key text is split on ':' with the local columns
                                        // before it and the "REFERENCES ..." part after it.
                                        // Without a ':' there is no second element, so reading
                                        // foreignKey[1] throws and only Columns is set.
                                        string[] foreignKey = ConstraintKey.Split(':');

                                        /*Get from
                                         * [Amend]([branchId],[AccountDetailId],[CurrencyId],[MtlControlAccountId])
                                         * REFERENCES[Account].[AccountDetail]([branchid], [AccountDetailId], [CurrencyId], [MtlControlAccountId])
                                         * 
                                         * or
                                         * 
                                         * [TranSub]([MtlControlAccountId])
                                         * REFERENCES[Account].[AccountDetail]([branchid], [AccountDetailId], [CurrencyId], [MtlControlAccountId])
                                         * 
                                         * or
                                         * 
                                         * [Amend]([branchId],[AccountDetailId],[CurrencyId],[MtlControlAccountId])
                                         * REFERENCES[AccountDetail]([branchid], [AccountDetailId], [CurrencyId], [MtlControlAccountId])
                                         * 
                                         * or
                                         * 
                                         * [Amend]([branchId],[AccountDetailId],[CurrencyId],[MtlControlAccountId])
                                         * REFERENCES[Account].[AccountDetail]([branchid], [AccountDetailId], [CurrencyId])
                                         */

                                        Columns = foreignKey[0].Trim();
                                        // Keeps only the text after the last '.', so a
                                        // schema-qualified reference such as "REFERENCES
                                        // [S].[T]([a])" and an unqualified one both leave
                                        // "[T]([a])". A '.' inside a column name would cut further
                                        // in than intended.
                                        string tableCols = foreignKey[1].Trim().Substring(foreignKey[1].Trim().LastIndexOf('.') + 1);
                                        // Takes everything before the '(' but one more character
                                        // too, so it depends on one character (for example a space
                                        // or closing bracket) sitting just before the '(' of the
                                        // referenced column list. If '(' is missing, IndexOf
                                        // returns -1 and Substring throws; the catch below then
                                        // leaves the reference properties unset.
                                        Reference_TableName = tableCols.Substring(0, tableCols.IndexOf('(') - 1).Trim();
                                        // Reference_Columns keeps the text from the first '(' on;
                                        // the two replacements below turn the brackets into spaces
                                        // and trim, so "([a], [b])" becomes "[a], [b]".
                                        Reference_Columns = tableCols.Substring(tableCols.IndexOf('(')).Trim();
                                        // Traced with key text "[T]([a],[b]) : REFERENCES [S].[R]
                                        // ([x], [y])". Columns becomes "[T]([a],[b])" and
                                        // tableCols becomes "[R] ([x], [y])". IndexOf('(') is 4,
                                        // so Reference_TableName is "[R]". These two replacements
                                        // then turn "([x], [y])" into "[x], [y]".
                                        Reference_Columns = Reference_Columns.Replace('(', ' ');
                                        // Every ')' is replaced, and every '(' above, not only the
                                        // outer pair, so parentheses inside a bracketed column
                                        // name also become spaces.
                                        Reference_Columns = Reference_Columns.Replace(')', ' ').Trim();
                                    }
                                    catch
                                    {
                                    }
                                }
                            }

                            /// <summary>
                            /// These four are filled by the hidden setters above and also have
                            /// public setters. If CONSTRAINT_KEYS is set again and parsing fails
                            /// part-way, values from the earlier key remain beside the new ones.
                            /// </summary>
                            [ReadOnly(true), Category("Tables and Columns Specifications"), DisplayName("Foreign Key Base Table")]
                            public string TableName { get; set; }

                            [ReadOnly(true), Category("Tables and Columns Specifications"), DisplayName("Foreign Key Columns")]
                            public string Columns { get; set; }

                            /// <summary>
                            /// Holds the referenced table as cut from the key text, including its
                            /// brackets.
                            /// </summary>
                            [ReadOnly(true), Category("Tables and Columns Specifications"), DisplayName("Primary Key Base Table")]
                            public string Reference_TableName { get; set; }

                            [ReadOnly(true), Category("Tables and Columns Specifications"), DisplayName("Primary Key Columns")]
                            public string Reference_Columns { get; set; }
                        }

                        //--Primary key Details---
                        public class TablePrimaryKeyDetails
                        {
                            /// <summary>
                            /// Raw key text, read only by the CONSTRAINT_KEYS setter.
                            /// </summary>
                            private string ConstraintKey;
                            /// <summary>
                            /// Only written; the shown value lives in TableName.
                            /// </summary>
                            private string _TableName;

                            /// <summary>
                            /// Same identity fields as the foreign key sheet, but the primary key
                            /// sheet has no status or replication fields.
                            /// </summary>
                            [ReadOnly(true), Category("Identity"), DisplayName("(Name)")]
                            public string CONSTRAINT_NAME { get; set; }

                            [ReadOnly(true), Category("Identity"), DisplayName("Constraint Type")]
                            public string CONSTRAINT_TYPE { get; set; }

                            [Browsable(false)]
                            public string TABLE_NAME
                            {
                                // Copies the hidden query column into the shown TableName,
                                // following the same pattern as the foreign key sheet.
                                set
                                {
                                    _TableName = value;
                                    TableName = _TableName;
                                }
                            }

                            /// <summary>
                            /// The raw key text is shown unchanged as the key's column list.
                            /// </summary>
                            [Browsable(false)]
                            public string CONSTRAINT_KEYS
                            {
                                set
                                {
                                    ConstraintKey = value;
                                    // No splitting is done here, unlike the foreign key sheet, so
                                    // Column shows the whole text whatever its format.
                                    Column = ConstraintKey;
                                }
                            }

                            /// <summary>
                            /// TableName sits with Column under Tables and Columns Specifications
                            /// here, while the default and check sheets put it under Identity.
                            /// </summary>
                            [ReadOnly(true), Category("Tables and Columns Specifications"), DisplayName("Table Name")]
                            public string TableName { get; set; }

                            [ReadOnly(true), Category("Tables and Columns Specifications"), DisplayName("Column")]
                            public string Column { get; set; }
                        }

                        //--Default Constraint Details---
                        public class TableDefaultConstraintDetails
                        {
                            /// <summary>
                            /// Raw key text kept by the CONSTRAINT_KEYS setter; DefaultValue
                            /// carries the shown copy.
                            /// </summary>
                            private string ConstraintKey;
                            private string _TableName;

                            /// <summary>
                            /// Same identity pair as the other constraint sheets.
                            /// </summary>
                            [ReadOnly(true), Category("Identity"), DisplayName("(Name)")]
                            public string CONSTRAINT_NAME { get; set; }

                            [ReadOnly(true), Category("Identity"), DisplayName("Constraint Type")]
                            public string CONSTRAINT_TYPE { get; set; }

                            [Browsable(false)]
                            public string TABLE_NAME
                            {
                                // Same hidden-to-shown copy as on the key sheets; TableName can
                                // still be set directly afterwards.
                                set
                                {
                                    _TableName = value;
                                    TableName = _TableName;
                                }
                            }

                            /// <summary>
                            /// For a default constraint the key text is the default expression,
                            /// shown as Default Value.
                            /// </summary>
                            [Browsable(false)]
                            public string CONSTRAINT_KEYS
                            {
                                set
                                {
                                    ConstraintKey = value;
                                    DefaultValue = ConstraintKey;
                                }
                            }

                            [ReadOnly(true), Category("Identity"), DisplayName("Table Name")]
                            public string TableName { get; set; }

                            /// <summary>
                            /// Shown exactly as the key text arrived; no parsing or unwrapping of
                            /// the expression is done.
                            /// </summary>
                            [ReadOnly(true), Category("General"), DisplayName("Default Value")]
                            public string DefaultValue { get; set; }
                        }

                        //--Check Constraint Details---
                        public class TableCheckConstraintDetails
                        {
                            /// <summary>
                            /// Raw key text; Expression holds the shown copy.
                            /// </summary>
                            private string ConstraintKey;
                            private string _TableName;
                            /// <summary>
                            /// Backing value for the reformatted replication status.
                            /// </summary>
                            private string _Replication;

                            [ReadOnly(true), Category("Identity"), DisplayName("(Name)")]
                            public string CONSTRAINT_NAME { get; set; }

                            [ReadOnly(true), Category("Identity"), DisplayName("Constraint Type")]
                            public string CONSTRAINT_TYPE { get; set; }

                            /// <summary>
                            /// Hidden column copied into the shown TableName, as on the other
                            /// constraint sheets.
                            /// </summary>
                            [Browsable(false)]
                            public string TABLE_NAME
                            {
                                set
                                {
                                    _TableName = value;
                                    TableName = _TableName;
                                }
                            }

                            /// <summary>
                            /// For a check constraint the key text is the check expression itself.
                            /// </summary>
                            [Browsable(false)]
                            public string CONSTRAINT_KEYS
                            {
                                set
                                {
                                    ConstraintKey = value;
                                    // The expression is copied unchanged, so its brackets and
                                    // spacing are displayed as received.
                                    Expression = ConstraintKey;
                                }
                            }

                            [ReadOnly(true), Category("Identity"), DisplayName("Table Name")]
                            public string TableName { get; set; }

                            [ReadOnly(true), Category("General"), DisplayName("Expression")]
                            public string Expression { get; set; }

                            /// <summary>
                            /// Status is stored as received, with no reformatting.
                            /// </summary>
                            [ReadOnly(true), Category("General"), DisplayName("Status")]
                            public string STATUS_ENABLED { get; set; }

                            [ReadOnly(true), Category("General"), DisplayName("Replication")]
                            public string STATUS_FOR_REPLICATION
                            {
                                get
                                {
                                    // Returns the text already converted in the setter below.
                                    return _Replication;
                                }
                                set
                                {
                                    // Same display rule as the foreign key sheet: underscores are
                                    // shown as spaces, and a null value throws.
                                    _Replication = value.Replace('_', ' ');
                                }
                            }
                        }

                        //--Index Details---
                        public class TableIndexDetails
                        {
                            /// <summary>
                            /// Index fields are all read-only text. The property names keep their
                            /// mixed casing, and reflection's GetProperty lookup by name is
                            /// case-sensitive by default, so the exact spelling matters if the
                            /// object is filled the way the readers above fill theirs.
                            /// </summary>
                            [ReadOnly(true), Category("General"), DisplayName("Object ID")]
                            public string OBJECT_ID { get; set; }

                            /// <summary>
                            /// "(Name)" sorts the index name to the top of the General group.
                            /// </summary>
                            [ReadOnly(true), Category("General"), DisplayName("(Name)")]
                            public string name { get; set; }

                            [ReadOnly(true), Category("General"), DisplayName("Index ID")]
                            public string Index_id { get; set; }

                            [ReadOnly(true), Category("General"), DisplayName("Type")]
                            public string type_desc { get; set; }

                            [ReadOnly(true), Category("General"), DisplayName("Unique")]
                            public string is_unique { get; set; }

                            [ReadOnly(true), Category("Misc"), DisplayName("Ignore duplicate Key")]
                            public string ignore_dup_key { get; set; }

                            /// <summary>
                            /// Fill factor is text, so the value is shown exactly as received.
                            /// </summary>
                            [ReadOnly(true), Category("Fragmentation"), DisplayName("Fill Factor")]
                            public string Fill_Factor { get; set; }

                            [ReadOnly(true), Category("Misc"), DisplayName("Padded")]
                            public string is_Padded { get; set; }

                            [ReadOnly(true), Category("Misc"), DisplayName("Disabled")]
                            public string is_disabled { get; set; }

                            [ReadOnly(true), Category("Misc"), DisplayName("Hypothetical")]
                            public string is_hypothetical { get; set; }

                            [ReadOnly(true), Category("Misc"), DisplayName("Allow Row Locks")]
                            public string allow_row_locks { get; set; }

                            [ReadOnly(true), Category("Misc"), DisplayName("Allow Page Locks")]
                            public string allow_page_locks { get; set; }

                            /// <summary>
                            /// Shown as Index Columns; whatever the single string holds is
                            /// displayed as is, with no splitting.
                            /// </summary>
                            [ReadOnly(true), Category("General"), DisplayName("Index Columns")]
                            public string Column_Name { get; set; }

                            [ReadOnly(true), Category("General"), DisplayName("Table Name")]
                            public string Table_Name { get; set; }

                        }

                        //--Trigger Details---
                        public class TableTriggerDetails
                        {
                            /// <summary>
                            /// Trigger fields are all read-only text, so flags such as is_Disabled
                            /// display in their text form with no conversion.
                            /// </summary>
                            [ReadOnly(true), Category("General"), DisplayName("Object ID")]
                            public string OBJECT_ID { get; set; }

                            [ReadOnly(true), Category("General"), DisplayName("(Name)")]
                            public string Trigger_name { get; set; }

                            [ReadOnly(true), Category("General"), DisplayName("Table Name")]
                            public string Table_Name { get; set; }

                            [ReadOnly(true), Category("General"), DisplayName("Type")]
                            public string type_desc { get; set; }

                            /// <summary>
                            /// Dates are text here, as on the table sheet.
                            /// </summary>
                            [ReadOnly(true), Category("General"), DisplayName("Creation Date")]
                            public string create_date { get; set; }

                            [ReadOnly(true), Category("General"), DisplayName("Modified Date")]
                            public string modify_date { get; set; }

                            [ReadOnly(true), Category("Misc"), DisplayName("Disabled")]
                            public string is_Disabled { get; set; }

                            /// <summary>
                            /// This is the only trigger field in the Replication category.
                            /// </summary>
                            [ReadOnly(true), Category("Replication"), DisplayName("Not for Replication")]
                            public string is_not_for_replication { get; set; }

                            [ReadOnly(true), Category("Misc"), DisplayName("Instead of trigger")]
                            public string is_instead_of_trigger { get; set; }
                        }

                        //--Statistics Details---
                        public class TableStatisticDetails
                        {
                            /// <summary>
                            /// Every statistics field is read-only text, grouped under Statistics
                            /// or Misc.
                            /// </summary>
                            [ReadOnly(true), Category("Statistics"), DisplayName("ID")]
                            public string Stats_id { get; set; }

                            [ReadOnly(true), Category("Statistics"), DisplayName("(Name)")]
                            public string StatName { get; set; }

                            [ReadOnly(true), Category("Statistics"), DisplayName("Table ID")]
                            public string Object_ID { get; set; }

                            [ReadOnly(true), Category("Statistics"), DisplayName("Table Name")]
                            public string TABLENAME { get; set; }

                            [ReadOnly(true), Category("Statistics"), DisplayName("Statistics Column ID")]
                            public string Stats_column_id { get; set; }

                            /// <summary>
                            /// Holds the column name as text, shown with the statistics identifiers
                            /// above.
                            /// </summary>
                            [ReadOnly(true), Category("Statistics"), DisplayName("Column Name")]
                            public string ColumnName { get; set; }

                            [ReadOnly(true), Category("Misc"), DisplayName("Auto Created")]
                            public string Auto_created { get; set; }

                            [ReadOnly(true), Category("Misc"), DisplayName("No Recompute")]
                            public string no_recompute { get; set; }

                            [ReadOnly(true), Category("Misc"), DisplayName("User Created")]
                            public string user_created { get; set; }

                            /// <summary>
                            /// LastUpdated is text, so its date format is whatever the source
                            /// produced.
                            /// </summary>
                            [ReadOnly(true), Category("Misc"), DisplayName("Last Updated")]
                            public string LastUpdated { get; set; }
                        }

                    #endregion
                #endregion

                    

            }
        }
    }
}
