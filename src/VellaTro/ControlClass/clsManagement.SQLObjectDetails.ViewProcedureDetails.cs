/*
 * Holds two layers of database object metadata. Under SQLObjectDetails, plain classes with string
 * or Boolean auto-properties describe SQL Server views, procedures, functions, synonyms,
 * assemblies, data types, users and roles, schemas and general objects. Their ReadOnly, Category
 * and DisplayName attributes tell components that read System.ComponentModel metadata, such as a
 * property grid, how to label and group each value. Under ORACLEObjectDetails, each method asks
 * clsScript.ORACLEScript.Table_Scripts for query text, runs it through clsExecution.getData with
 * the ORACLE connection type and the shared ConnectionString property, and turns the first result
 * table into an object or a DataTable. ConnectionString must therefore be set before any of those
 * methods is called.
 */
using Microsoft.SqlServer.Management.Smo;
using Microsoft.Win32;
using SMO = Microsoft.SqlServer.Management.Smo;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using System.Management;
using System.Management.Instrumentation;
using System.Reflection;
using System.IO;

namespace VellaTro.ControlClass
{
    public partial class clsManagement
    {
        public partial class DBObjectDetails
        {
            public partial class SQLObjectDetails
            {
                #region views
                /// <summary>
                /// Class for handling Views
                /// </summary>
                public class ViewDetails
                {
                    /// <summary>
                    /// ReadOnly(true) only tells a designer or grid not to offer editing; the
                    /// public setter stays usable from code, so these objects can still be filled
                    /// by assignment or reflection. Category picks the group heading and
                    /// DisplayName the label, so the property name itself is not what the user
                    /// sees.
                    /// </summary>
                    [ReadOnly(true), Category("Description"), DisplayName("Object ID")]
                    public string object_id { get; set; }

                    /// <summary>
                    /// The leading parenthesis in "(Name)" sorts ahead of letters, so a component
                    /// that orders labels alphabetically within a category shows this entry first.
                    /// </summary>
                    [ReadOnly(true), Category("Description"), DisplayName("(Name)")]
                    public string name { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Schema")]
                    public string Schema_Name { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Type")]
                    public string type_desc { get; set; }

                    /// <summary>
                    /// Dates are kept as strings, so whatever text the filler supplies is shown as
                    /// is, and no date formatting or date ordering happens here.
                    /// </summary>
                    [ReadOnly(true), Category("Description"), DisplayName("Creation Date")]
                    public string create_date { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Modified Date")]
                    public string modify_date { get; set; }

                    /// <summary>
                    /// Flags such as this one are strings rather than Boolean, so the grid shows
                    /// the raw text it was given instead of a true/false choice; compare
                    /// UserRoleDetails, whose flags are Boolean.
                    /// </summary>
                    [ReadOnly(true), Category("Misc"), DisplayName("MS Shipped")]
                    public string is_ms_shipped { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("View is Published")]
                    public string is_published { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("Schema is Published")]
                    public string is_schema_published { get; set; }

                    /// <summary>
                    /// The Replication category gathers these two entries under their own heading,
                    /// apart from the Description and Misc entries of the same object.
                    /// </summary>
                    [ReadOnly(true), Category("Replication"), DisplayName("Is Replicated")]
                    public string is_replicated { get; set; }

                    [ReadOnly(true), Category("Replication"), DisplayName("Has Replication Filter")]
                    public string has_replication_filter { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("Has Opaque Metadata")]
                    public string has_opaque_metadata { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("Unchecked Assembly Data")]
                    public string has_Unchecked_assembly_data { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("With Check Option")]
                    public string with_check_option { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("Data Correlation View")]
                    public string is_date_correlation_view { get; set; }
                }

                #endregion

                #region procedures
                /// <summary>
                /// Class for handling Procedures
                /// </summary>
                public class ProcedureDetails
                {
                    /// <summary>
                    /// Property names here use their own casing, different from ViewDetails. Only
                    /// the DisplayName text reaches the screen, so renaming a property changes
                    /// nothing the user sees, but it does change the name that any name-based
                    /// mapping looks for.
                    /// </summary>
                    [ReadOnly(true), Category("Description"), DisplayName("Object ID")]
                    public string Object_ID { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("(Name)")]
                    public string Name { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Schema")]
                    public string Schema_Name { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Type")]
                    public string Type_Desc { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Creation Date")]
                    public string Create_Date { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Modified Date")]
                    public string Modify_Date { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("MS Shipped")]
                    public string is_ms_Shipped { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("Procedure is Published")]
                    public string is_Published { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("Schema is Published")]
                    public string Is_Schema_Published { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("Auto Executed")]
                    public string Is_Auto_Executed { get; set; }

                    [ReadOnly(true), Category("Replication"), DisplayName("Replication Serializable Only")]
                    public string is_Repl_Serializable_Only { get; set; }

                    [ReadOnly(true), Category("Replication"), DisplayName("Skips Replication Constraints")]
                    public string Skips_Repl_Constraints { get; set; }
                }

                #endregion

                #region Function
                /// <summary>
                /// Class for handling Function
                /// </summary>
                public class FunctionDetails
                {
                    /// <summary>
                    /// FunctionDetails has no object ID; Routine_Name carries the "(Name)" label
                    /// instead. The Collation, Characterset, Precision And Scale and Option
                    /// categories split its many values into separate groups.
                    /// </summary>
                    [ReadOnly(true), Category("Description"), DisplayName("(Name)")]
                    public string Routine_Name { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Schema")]
                    public string Routine_Schema { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Type")]
                    public string Routine_Type { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Data Type")]
                    public string Data_Type { get; set; }

                    /// <summary>
                    /// Character_Maximum_Length is what the grid shows under the plain label
                    /// Length.
                    /// </summary>
                    [ReadOnly(true), Category("Description"), DisplayName("Length")]
                    public string Character_Maximum_Length { get; set; }

                    [ReadOnly(true), Category("Collation"), DisplayName("Collation Database")]
                    public string Collation_Catalog { get; set; }

                    [ReadOnly(true), Category("Collation"), DisplayName("Collation Schema")]
                    public string Collation_Schema { get; set; }

                    [ReadOnly(true), Category("Collation"), DisplayName("Collation Name")]
                    public string Collation_Name { get; set; }

                    [ReadOnly(true), Category("Characterset"), DisplayName("Characterset Catalog")]
                    public string Character_Set_Catalog { get; set; }

                    [ReadOnly(true), Category("Characterset"), DisplayName("Characterset Schema")]
                    public string Character_Set_Schema { get; set; }

                    [ReadOnly(true), Category("Characterset"), DisplayName("Characterset Name")]
                    public string Character_Set_Name { get; set; }

                    [ReadOnly(true), Category("Precision And Scale"), DisplayName("Numeric Precision")]
                    public string Numeric_Precision { get; set; }

                    [ReadOnly(true), Category("Precision And Scale"), DisplayName("Numeric Scale")]
                    public string Numeric_Scale { get; set; }

                    [ReadOnly(true), Category("Precision And Scale"), DisplayName("Datetime Precision")]
                    public string DateTime_Precision { get; set; }

                    /// <summary>
                    /// Routine_Body is labelled Function Body and, like every other value in this
                    /// class, is held as a string.
                    /// </summary>
                    [ReadOnly(true), Category("Option"), DisplayName("Function Body")]
                    public string Routine_Body { get; set; }

                    [ReadOnly(true), Category("Option"), DisplayName("External Name")]
                    public string External_Name { get; set; }

                    [ReadOnly(true), Category("Option"), DisplayName("External Language")]
                    public string External_Language { get; set; }

                    [ReadOnly(true), Category("Option"), DisplayName("Parameter Style")]
                    public string Parameter_Style { get; set; }

                    [ReadOnly(true), Category("Option"), DisplayName("Deterministic")]
                    public string Is_Deterministic { get; set; }

                    [ReadOnly(true), Category("Option"), DisplayName("SQL Data Access")]
                    public string SQL_Data_Access { get; set; }

                    [ReadOnly(true), Category("Option"), DisplayName("Null Call")]
                    public string Is_Null_Call { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("SQL Path")]
                    public string SQL_Path { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("Max Dynamic Resultsets")]
                    public string Max_Dynamic_Result_Sets { get; set; }

                    [ReadOnly(true), Category("Option"), DisplayName("User Defined Cast")]
                    public string Is_User_Defined_Cast { get; set; }

                    [ReadOnly(true), Category("Option"), DisplayName("Implicitly Invocable")]
                    public string Is_Implicitly_Invocable { get; set; }

                    /// <summary>
                    /// created and last_Altered belong to the Description group, so they show next
                    /// to name, schema and type rather than under Misc.
                    /// </summary>
                    [ReadOnly(true), Category("Description"), DisplayName("Created Date")]
                    public string created { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Altered Date")]
                    public string last_Altered { get; set; }
                }
                #endregion

                #region Synonyms
                /// <summary>
                /// Class for handling Synonyms
                /// </summary>
                public class SynonymDetails
                {
                    /// <summary>
                    /// Synonym property names are all upper case. BASE_OBJECT_NAME is the only
                    /// entry in the Base Object category, so it gets a heading of its own.
                    /// </summary>
                    [ReadOnly(true), Category("Description"), DisplayName("Object ID")]
                    public string OBJECT_ID { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Name")]
                    public string NAME { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Schema")]
                    public string SCHEMA_NAME { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Type")]
                    public string TYPE_DESC { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Created Date")]
                    public string CREATE_DATE { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Modified Date")]
                    public string MODIFY_DATE { get; set; }

                    [ReadOnly(true), Category("Base Object"), DisplayName("Base Object Name")]
                    public string BASE_OBJECT_NAME { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("MS Shipped")]
                    public string IS_MS_SHIPPED { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("Synonym is Published")]
                    public string IS_PUBLISHED { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("Schema is Published")]
                    public string IS_SCHEMA_PUBLISHED { get; set; }
                }

                #endregion

                #region Class "Assymbly Details"
                /// <summary>
                /// Class for handling Assymbly Details
                /// </summary>
                public class AssymblyDetails
                {
                    /// <summary>
                    /// AssymblyDetails carries four string values, all under Description.
                    /// </summary>
                    [ReadOnly(true), Category("Description"), DisplayName("Assembly ID")]
                    public string Assembly_ID { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Name")]
                    public string Assembly_NAME { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("File ID")]
                    public string File_ID { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Data Length")]
                    public string Data_Length { get; set; }
                }
                #endregion

                #region DataTypes
                /// <summary>
                /// Class for handling Data Type
                /// </summary>
                public class TypeDetails
                {
                    /// <summary>
                    /// TypeDetails mixes Description and Misc entries; Prec and Tdefault surface as
                    /// Precision and Default through their DisplayName.
                    /// </summary>
                    [ReadOnly(true), Category("Description"), DisplayName("Name")]
                    public string Name { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("Storage Type")]
                    public string Type { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("Status")]
                    public string Status { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Length")]
                    public string Length { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Precision")]
                    public string Prec { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Scale")]
                    public string Scale { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Default")]
                    public string Tdefault { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("Reserved")]
                    public string Reserved { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("Allow Nulls")]
                    public string AllowNulls { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("Print Format")]
                    public string Printfmt { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Collation")]
                    public string Collation { get; set; }
                }

                #endregion

                #region Class "User/Roles Details"
                /// <summary>
                /// Class for handling User/Roles Details
                /// </summary>
                public class UserRoleDetails
                {
                    /// <summary>
                    /// UserRoleDetails combines string identity and date fields with the Boolean
                    /// flags further down.
                    /// </summary>
                    [ReadOnly(true), Category("Description"), DisplayName("User ID")]
                    public string uid { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("(Name)")]
                    public string Name { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Status")]
                    public string Status { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Roles")]
                    public string Roles { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Creation Date")]
                    public string CreateDate { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Updated Date")]
                    public string UpdateDate { get; set; }

                    /// <summary>
                    /// From here on the flags are Boolean, so a property grid can show them as
                    /// true/false values, and any code that fills them must supply real bool values
                    /// rather than text.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Database Access")]
                    public Boolean HasdbAccess { get; set; }

                    [ReadOnly(true), Category("General"), DisplayName("Login")]
                    public Boolean IsLogin { get; set; }

                    [ReadOnly(true), Category("General"), DisplayName("Windows Group or User")]
                    public Boolean Isntname { get; set; }

                    [ReadOnly(true), Category("General"), DisplayName("Windows Group")]
                    public Boolean Isntgroup { get; set; }

                    [ReadOnly(true), Category("General"), DisplayName("Windows User")]
                    public Boolean Isntuser { get; set; }

                    [ReadOnly(true), Category("General"), DisplayName("SQL Server User")]
                    public Boolean Issqluser { get; set; }

                    [ReadOnly(true), Category("General"), DisplayName("Aliased")]
                    public Boolean Isaliased { get; set; }

                    [ReadOnly(true), Category("General"), DisplayName("SQL Server Role")]
                    public Boolean Issqlrole { get; set; }

                    [ReadOnly(true), Category("General"), DisplayName("Application Role")]
                    public Boolean Isapprole { get; set; }
                }

                #endregion

                #region Class "Schema Details"
                /// <summary>
                /// Class for handling Schema Details
                /// </summary>
                public class SchemaDetails
                {
                    /// <summary>
                    /// SchemaDetails has no ID and no dates, only the name, the owner and the two
                    /// default character set values.
                    /// </summary>
                    [ReadOnly(true), Category("Description"), DisplayName("Schema Name")]
                    public string Schema_Name { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Schema Owner")]
                    public string Schema_Owner { get; set; }

                    [ReadOnly(true), Category("Default Characterset"), DisplayName("Default Characterset Schema")]
                    public string Default_Character_Set_Schema { get; set; }

                    [ReadOnly(true), Category("Default Characterset"), DisplayName("Default Characterset Name")]
                    public string Default_Character_Set_Name { get; set; }
                }

                #endregion

                #region Class "Object Create,Alter Details"
                /// <summary>
                /// Class for handling Representing Object Create,Alter and Drop in SQL Datasbase
                /// </summary>
                public class AllObjectDetails
                {
                    /// <summary>
                    /// Unlike ViewDetails, this class adds Parent_Object and has no flag
                    /// properties.
                    /// </summary>
                    [ReadOnly(true), Category("Description"), DisplayName("Object ID")]
                    public string Object_ID { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Name")]
                    public string Name { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Schema Name")]
                    public string Schema_Name { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Parent Object")]
                    public string Parent_Object { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Type")]
                    public string type_desc { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Creation Date")]
                    public string create_date { get; set; }

                    [ReadOnly(true), Category("Description"), DisplayName("Modified Date")]
                    public string modify_date { get; set; }
                }
                #endregion
            }
        }
    }
}

namespace VellaTro.ControlClass
{
    public partial class clsManagement
    {
        public partial class DBObjectDetails
        {
            /// <summary>
            /// Class for handling Oracle Database Objects
            /// </summary>
            public partial class ORACLEObjectDetails
            {
                /// <summary>
                /// Gets polulated with a connection string values
                /// </summary>
                public string ConnectionString
                {
                    // Each table method below passes this unchanged to clsExecution.getData. Set
                    // it before calling them, because nothing here checks it for null or empty.
                    get;
                    set;
                }

                /// <summary>
                /// Accepts the Object Type information to determine which script needs to be formulated
                /// </summary>
                public clsGlobal.eObjectType eScriptObjectType
                {
                    get;
                    set;
                }

                #region Table Details
                /// <summary>
                /// Function for performing Table General Details-It accepts the Table Name value to provide the Details
                /// </summary>
                /// <param name="TableName">Name of the Table</param>
                /// <returns>Returns the class object with the populated value</returns>
                public TableDetails GetTableGeneralDetails(string TableName)
                {
                    // Created before the query, so that when getData returns null or a DataSet
                    // with no tables the caller still gets an object, with every property left at
                    // its default null.
                    TableDetails tableDetails = new TableDetails();
                    try
                    {
                        // The table name goes only into the script builder; the resulting query
                        // text is run against Oracle using ConnectionString.
                        DataSet dsValue = VellaTro.ControlClass.clsExecution.getData(VellaTro.ControlClass.clsGlobal.eDBConnectionType.ORACLE, ConnectionString, VellaTro.ControlClass.clsScript.ORACLEScript.Table_Scripts.GetTableDetails(TableName), false);
                        if (dsValue != null)
                        {
                            // Only the table count is checked. If the first table has no rows,
                            // drValue[0] throws and the catch below passes that exception on to
                            // the caller.
                            if (dsValue.Tables.Count > 0)
                            {
                                // GetProperties returns the public properties of TableDetails.
                                // Each one is filled from the column of the same name in the first
                                // row, so every property needs a matching result column or the row
                                // indexer throws.
                                PropertyInfo[] properties = tableDetails.GetType().GetProperties();

                                DataRowCollection drValue = dsValue.Tables[0].Rows;
                                foreach (PropertyInfo property in properties)
                                {
                                    // DBNull.ToString() gives an empty string, so a null database
                                    // value becomes "" here, and Trim removes padding. A property
                                    // of any type other than string would make SetValue throw.
                                    tableDetails.GetType().GetProperty(property.Name).SetValue(tableDetails, drValue[0][property.Name].ToString().Trim(), null);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // A bare throw rethrows with the original stack trace, so this try/catch
                        // changes nothing about which exception the caller sees.
                        throw;
                    }
                    // Reached only when no exception occurred, so the object returned is either
                    // filled from the first row or left at all defaults.
                    return tableDetails;
                }

                /// <summary>
                /// Function for performing Table Columns Details-It accepts the Table Name value to provide the Details
                /// </summary>
                /// <param name="TableName">Table Name whose Columns needs to be identified</param>
                /// <param name="ColumnName">Name of the Column whose details needs to be fetched</param>
                /// <returns>Returns a data table with the populated value</returns>
                /// <remarks>pass empty string if all Columns needs to be processed</remarks>
                public DataTable GetTableColumns(string TableName, string ColumnName)
                {
                    string strSQLQuery = null;
                    DataSet dsValue = null;
                    int indxValue = 0;

                    // The returned table always has these nine columns, even when the query yields
                    // nothing. GetType() on a string literal returns System.String whatever the
                    // text says, so NULLABLE, PRIMARY_KEY and FOREIGN_KEY are string-typed columns
                    // too, and the bool values stored below land in string columns.
                    DataTable dtTableColumns = new DataTable();
                    dtTableColumns.Columns.Add("COLUMN_NAME", "System.String".GetType());
                    dtTableColumns.Columns.Add("DATA_TYPE", "System.String".GetType());
                    dtTableColumns.Columns.Add("LENGTH", "System.String".GetType());
                    dtTableColumns.Columns.Add("PRECISION", "System.String".GetType());
                    dtTableColumns.Columns.Add("SCALE", "System.String".GetType());
                    dtTableColumns.Columns.Add("NULLABLE", "System.Boolean".GetType());
                    dtTableColumns.Columns.Add("PRIMARY_KEY", "System.Boolean".GetType());
                    dtTableColumns.Columns.Add("FOREIGN_KEY", "System.Boolean".GetType());
                    dtTableColumns.Columns.Add("POSITION", "System.String".GetType());

                    try
                    {
                        strSQLQuery = VellaTro.ControlClass.clsScript.ORACLEScript.Table_Scripts.GetTableColumnsDetails(TableName, ColumnName);
                        dsValue = VellaTro.ControlClass.clsExecution.getData(VellaTro.ControlClass.clsGlobal.eDBConnectionType.ORACLE, ConnectionString, strSQLQuery, false);
                        // A null result or a DataSet with no tables returns the empty nine-column
                        // table rather than null, so callers can always read Columns and Rows.
                        if (dsValue == null)
                        {
                            return dtTableColumns;
                        }

                        if (dsValue.Tables.Count == 0)
                        {
                            return dtTableColumns;
                        }

                        // i1 is the index of the output row that receives this result row's
                        // constraint information, whether that row was just added or was found
                        // earlier.
                        int i1 = 0;
                        // One buffer is reused for every added row. All nine slots are reassigned
                        // before each Rows.Add, so no value carries over from the previous column.
                        object[] objcol = new object[dtTableColumns.Columns.Count];
                        foreach (DataRow drRow in dsValue.Tables[0].Rows)
                        {
                            // The same column can appear in several result rows. A negative index
                            // from ItemExistInDataTable, which searches column 0, means the column
                            // is not in the output yet; any other value is the row to update with
                            // key flags.
                            indxValue = clsGeneral.ItemExistInDataTable(dtTableColumns, 0, drRow["COLUMN_NAME"].ToString());
                            if (indxValue < 0)
                            {
                                objcol[0] = drRow["COLUMN_NAME"];
                                objcol[1] = drRow["DATA_TYPE"];

                                // Length, precision and scale start as DBNull, and only the ones
                                // that apply to the data type are filled in below.
                                objcol[2] = System.DBNull.Value;
                                objcol[3] = System.DBNull.Value;
                                objcol[4] = System.DBNull.Value;

                                // Length is kept for any type whose name contains CHAR, such as
                                // VARCHAR2 or NCHAR, and for exactly TIME, BINARY, DATETIME2 or
                                // RAW. For example, a VARCHAR2 with DATA_LENGTH 50 yields LENGTH
                                // "50" with PRECISION and SCALE left DBNull, while DATE matches
                                // neither branch and keeps all three DBNull.
                                if (clsGeneral.ToStringNew(drRow["DATA_TYPE"]).ToUpper().Contains("CHAR") | clsGeneral.ToStringNew(drRow["DATA_TYPE"]).ToUpper().Equals("TIME") | clsGeneral.ToStringNew(drRow["DATA_TYPE"]).ToUpper().Equals("BINARY") | (clsGeneral.ToStringNew(drRow["DATA_TYPE"]).ToUpper().Equals("DATETIME2")) | (clsGeneral.ToStringNew(drRow["DATA_TYPE"]).ToUpper().Equals("RAW")))
                                {
                                    objcol[2] = drRow["DATA_LENGTH"].ToString();
                                }
                                else if ((clsGeneral.ToStringNew(drRow["DATA_TYPE"]).ToUpper().Contains("NUMBER")) | (clsGeneral.ToStringNew(drRow["DATA_TYPE"]).ToUpper().Contains("DECIMAL")) | (clsGeneral.ToStringNew(drRow["DATA_TYPE"]).ToUpper().Contains("DOUBLE")) | (clsGeneral.ToStringNew(drRow["DATA_TYPE"]).ToUpper().Contains("NUMERIC")))
                                {
                                    // Types containing NUMBER, DECIMAL, DOUBLE or NUMERIC take
                                    // precision and scale instead. These are copied as raw values,
                                    // so whatever DATA_PRECISION and DATA_SCALE hold, including
                                    // DBNull, passes straight through.
                                    objcol[3] = drRow["DATA_PRECISION"];
                                    objcol[4] = drRow["DATA_SCALE"];
                                }

                                // Only "N", in any case, marks the column as not nullable; "Y", an
                                // empty string or a DBNull value all give true.
                                if (drRow["NULLABLE"].ToString().ToUpper() == "N")
                                {
                                    objcol[5] = false;
                                }
                                else
                                {
                                    objcol[5] = true;
                                }

                                // Key flags start as the text "False" on a new row. They are only
                                // raised below and never cleared, so a column keeps "True" once
                                // any of its result rows sets it.
                                objcol[6] = bool.FalseString;

                                objcol[7] = bool.FalseString;

                                // COLUMN_ID from the query becomes POSITION, stored as the raw
                                // value.
                                objcol[8] = drRow["COLUMN_ID"];

                                dtTableColumns.Rows.Add(objcol);
                                i1 = dtTableColumns.Rows.Count - 1;
                            }
                            else
                            {
                                // For a column already in the output only the constraint check
                                // below runs; its type, length and nullability come from the first
                                // result row seen for it.
                                i1 = indxValue;
                            }

                            // An empty CONSTRAINT_TYPE means the result row carries no constraint.
                            // "P", compared case-insensitively, sets PRIMARY_KEY, and any other
                            // non-empty type letter sets FOREIGN_KEY. For example, a column
                            // returned twice, once with "P" and once with "R", ends with both
                            // flags "True".
                            if (!string.IsNullOrEmpty(drRow["CONSTRAINT_TYPE"].ToString()))
                            {
                                if (drRow["CONSTRAINT_TYPE"].ToString().ToUpper() == "P")
                                {
                                    dtTableColumns.Rows[i1][6] = bool.TrueString;
                                }
                                else
                                {
                                    dtTableColumns.Rows[i1][7] = bool.TrueString;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                    // Rows appear in the order their columns first show up in the query result,
                    // not sorted by POSITION.
                    return dtTableColumns;

                }
                /// <summary>
                /// Function to get the details of the Identified Table Column
                /// </summary>
                /// <param name="TableName">Table Name whose Columns needs to be identified</param>
                /// <param name="ColumnName">Column Name whose details needs to be identified</param>
                /// <returns>Class Object with the value</returns>
                public ColumnDetails GetColumnsDetails(string TableName, string ColumnName)
                {
                    // Same pattern as GetTableGeneralDetails: all defaults when the query returns
                    // null or no tables, and an exception when the first table has no rows or
                    // lacks a column named after a ColumnDetails property.
                    ColumnDetails colDetails = new ColumnDetails();
                    try
                    {
                        DataSet dsValue = VellaTro.ControlClass.clsExecution.getData(VellaTro.ControlClass.clsGlobal.eDBConnectionType.ORACLE, ConnectionString, VellaTro.ControlClass.clsScript.ORACLEScript.Table_Scripts.GetColumnDetails(TableName, ColumnName), false);
                        if (dsValue != null)
                        {
                            if (dsValue.Tables.Count > 0)
                            {
                                PropertyInfo[] properties = colDetails.GetType().GetProperties();

                                DataRowCollection drValue = dsValue.Tables[0].Rows;
                                foreach (PropertyInfo property in properties)
                                {
                                    // Unlike GetTableGeneralDetails, this copies values without
                                    // Trim, so padding from the database is kept; DBNull still
                                    // becomes an empty string.
                                    colDetails.GetType().GetProperty(property.Name).SetValue(colDetails, drValue[0][property.Name].ToString(), null);
                                }

                            }
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return colDetails;
                }

                /// <summary>
                /// Gets the Details of the Keys associated with the Table
                /// </summary>
                /// <param name="TableName">Name of the Table</param>
                /// <param name="ConstraintName">Name of the Constraint Name whose details needs to be identified</param>
                /// <returns>Returns the Data Table</returns>
                /// <remarks>To return the complete details of the Keys pass empty string as the value for ConstraintName</remarks>
                public DataTable GetKeyContraints(string TableName, string ConstraintName)
                {
                    // Starts as a DataTable with no columns and no rows, which is what callers get
                    // when getData returns null or no tables; code that reads named columns from
                    // the result must allow for that.
                    DataTable dtyable = new DataTable();

                    try
                    {
                        DataSet dsValue = VellaTro.ControlClass.clsExecution.getData(VellaTro.ControlClass.clsGlobal.eDBConnectionType.ORACLE, ConnectionString, VellaTro.ControlClass.clsScript.ORACLEScript.Table_Scripts.GetTableKeys(TableName, ConstraintName), false);
                        if (dsValue != null)
                        {
                            if (dsValue.Tables.Count > 0)
                            {
                                // The first result table itself is returned, not a copy, so it
                                // remains the same object held by the DataSet that getData
                                // produced.
                                dtyable = dsValue.Tables[0];
                            }
                        }
                    }
                    catch (Exception)
                    {

                        // As in the other methods, the rethrow hands errors from the script
                        // builder or getData to the caller unchanged.
                        throw;
                    }
                    return dtyable;
                }

                #endregion
            }
        }
    }
}
