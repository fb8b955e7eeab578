/*
 * Holds read-only property-grid models for server and database details, plus an Oracle query class
 * that fills some of them. The nested classes carry ReadOnly, Category and DisplayName attributes,
 * so a PropertyGrid shows their values grouped, labelled and uneditable, and a few setters
 * reformat the text they receive. ORACLEProperty runs scripts from
 * clsScript.ORACLEScript.ServerDBProperty through clsExecution.getData against ConnectionString,
 * so that property must be set before any query method is called. Most of its methods return the
 * first result table, or an empty DataTable when nothing comes back. Two methods copy row data
 * onto objects by reflection, and GetServerDatabases also totals the sizes into a summary object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;

namespace VellaTro.ControlClass
{
    public partial class clsManagement
    {
        public partial class ServerDBProperties
        {
            public partial class SQLProperties
            {
                public partial class ServerGeneralDetails
                {
                    /// <summary>
                    /// Property-grid model for general server details. The attributes make every
                    /// value read-only and set its group and label, so these auto-properties only
                    /// carry text for display and do no checking of what is assigned.
                    /// </summary>
                    [ReadOnly(true), Category("Name"), DisplayName("File Version")]
                    public string FileVersion { get; set; }
                    [ReadOnly(true), Category("Name"), DisplayName("Internal Name")]
                    public string InternalName { get; set; }
                    [ReadOnly(true), Category("Name"), DisplayName("Legal CopyRight")]
                    public string LegalCopyright { get; set; }
                    [ReadOnly(true), Category("Name"), DisplayName("Legal Trademarks")]
                    public string LegalTrademarks { get; set; }
                    [ReadOnly(true), Category("Name"), DisplayName("Original Filename")]
                    public string OriginalFilename { get; set; }
                    [ReadOnly(true), Category("Name"), DisplayName("Private Build")]
                    public string PrivateBuild { get; set; }
                    [ReadOnly(true), Category("Name"), DisplayName("Special Build")]
                    public string SpecialBuild { get; set; }
                    [ReadOnly(true), Category("Name"), DisplayName("Windows Version")]
                    public string WindowsVersion { get; set; }
                    /// <summary>
                    /// ProcessorCount and ProcessorActiveMask are strings, so any assigned text is
                    /// shown as it is, with no numeric parsing or validation.
                    /// </summary>
                    [ReadOnly(true), Category("Name"), DisplayName("Processor Count")]
                    public string ProcessorCount { get; set; }
                    [ReadOnly(true), Category("Name"), DisplayName("Processor Active Mask")]
                    public string ProcessorActiveMask { get; set; }
                    [ReadOnly(true), Category("Name"), DisplayName("Processor Type")]
                    public string ProcessorType { get; set; }

                    /// <summary>
                    /// Unlike its neighbours, PhysicalMemory changes the text it is given instead
                    /// of storing it unchanged.
                    /// </summary>
                    [ReadOnly(true), Category("Name"), DisplayName("Physical Memory")]
                    public string PhysicalMemory
                    {
                        // Returns the stored backing value. It stays at its default until a value
                        // containing "(" has been assigned.
                        get { return _PhysicalMemory; }
                        // Keeps only the text before the first "(", trims it and appends " (MB)",
                        // so "2048 (abc)" becomes "2048 (MB)". A value without "(" is ignored and
                        // the previous value stays. A null value throws NullReferenceException at
                        // Contains.
                        set
                        {
                            if (value.Contains("("))
                            {
                                _PhysicalMemory = value.Remove(value.IndexOf("(")).Trim() + " (MB)";
                            }
                        }
                    }

                    [ReadOnly(true), Category("General"), DisplayName("Version")]
                    public string Version { get; set; }
                    [ReadOnly(true), Category("General"), DisplayName("Installed")]
                    public string Installed { get; set; }
                    /// <summary>
                    /// Started is typed DateTime, unlike the string properties around it, so
                    /// whatever fills it must supply a DateTime and not text.
                    /// </summary>
                    [ReadOnly(true), Category("General"), DisplayName("Started Date")]
                    public DateTime Started { get; set; }
                    [ReadOnly(true), Category("General"), DisplayName("Instance")]
                    public string Instance { get; set; }
                    [ReadOnly(true), Category("General"), DisplayName("Process ID")]
                    public string Process_ID { get; set; }
                }

                /// <summary>
                /// Read-only property-grid model for advanced server settings. Unlike the general
                /// details, it uses int, bool and DateTime types, so the filling code must supply
                /// typed values, and the grid shows the bool members as True/False.
                /// </summary>
                public class ServerAdvancedDetails
                {
                    [ReadOnly(true), Category("Name"), DisplayName("Server ID")]
                    public int Server_ID { get; set; }
                    [ReadOnly(true), Category("Name"), DisplayName("Server Name")]
                    public string Name { get; set; }
                    [ReadOnly(true), Category("Name"), DisplayName("Product")]
                    public string Product { get; set; }
                    [ReadOnly(true), Category("Misc"), DisplayName("Provider")]
                    public string Provider { get; set; }
                    [ReadOnly(true), Category("Misc"), DisplayName("Data Source")]
                    public string Data_Source { get; set; }
                    [ReadOnly(true), Category("Misc"), DisplayName("Location")]
                    public string Location { get; set; }
                    [ReadOnly(true), Category("Misc"), DisplayName("Provider String")]
                    public string Provider_String { get; set; }
                    [ReadOnly(true), Category("Misc"), DisplayName("Catalog")]
                    public string Catalog { get; set; }
                    /// <summary>
                    /// Both timeouts are plain ints, and no unit conversion or range check is
                    /// applied here.
                    /// </summary>
                    [ReadOnly(true), Category("Timeout"), DisplayName("Connect Timeout")]
                    public int Connect_Timeout { get; set; }
                    [ReadOnly(true), Category("Timeout"), DisplayName("Query Timeout")]
                    public int Query_Timeout { get; set; }
                    [ReadOnly(true), Category("Advanced"), DisplayName("Is Linked")]
                    public bool is_linked { get; set; }
                    [ReadOnly(true), Category("Advanced"), DisplayName("Is Remote Login Enabled")]
                    public bool is_remote_login_enabled { get; set; }
                    [ReadOnly(true), Category("Advanced"), DisplayName("Is RPC OUT Enabled")]
                    public bool is_rpc_out_enabled { get; set; }
                    [ReadOnly(true), Category("Advanced"), DisplayName("Is Data Access Enabled")]
                    public bool is_data_access_enabled { get; set; }
                    [ReadOnly(true), Category("Misc"), DisplayName("Is Collation Compatible")]
                    public bool is_collation_compatible { get; set; }
                    [ReadOnly(true), Category("Misc"), DisplayName("Uses Remote Collation")]
                    public bool uses_remote_collation { get; set; }
                    [ReadOnly(true), Category("Misc"), DisplayName("Collation Name")]
                    public string collation_name { get; set; }
                    [ReadOnly(true), Category("Advanced"), DisplayName("Lazy Schema Validation")]
                    public bool lazy_schema_validation { get; set; }
                    [ReadOnly(true), Category("Advanced"), DisplayName("Is System")]
                    public bool is_system { get; set; }
                    [ReadOnly(true), Category("Advanced"), DisplayName("Is Publisher")]
                    public bool is_publisher { get; set; }
                    [ReadOnly(true), Category("Advanced"), DisplayName("Is Subscriber")]
                    public bool is_subscriber { get; set; }
                    [ReadOnly(true), Category("Advanced"), DisplayName("Is Distributor")]
                    public bool is_distributor { get; set; }
                    [ReadOnly(true), Category("Advanced"), DisplayName("Is non-SQL Subscriber")]
                    public bool is_nonsql_subscriber { get; set; }
                    [ReadOnly(true), Category("Misc"), DisplayName("Modified Date")]
                    public DateTime modify_date { get; set; }
                }

                /// <summary>
                /// Summary filled by GetServerDatabases: the number of rows returned and the summed
                /// size as text with a " (MB)" suffix. With no Category attribute, the grid places
                /// both values under its default Misc group.
                /// </summary>
                public class ServerDatabaseSummary
                {
                    [ReadOnly(true), DisplayName("No Of Databases")]
                    public int No_Of_Databases { get; set; }
                    [ReadOnly(true), DisplayName("Total Database Size")]
                    public string Total_Database_Size { get; set; }
                }

                /// <summary>
                /// Two memory figures held as text with no conversion. Like the summary class, it
                /// has no Category attribute, so the grid shows them ungrouped under Misc.
                /// </summary>
                public class ServerDatabaseMemory
                {
                    [ReadOnly(true), DisplayName("Total Available Memory")]
                    public string TotalAvailableMemory { get; set; }
                    [ReadOnly(true), DisplayName("Max Free Size")]
                    public string Max_Free_Size { get; set; }
                }

                /// <summary>
                /// Property-grid model for one database. Most values are stored as given, but the
                /// size and compatibility level setters transform their input.
                /// </summary>
                public class DatabaseGeneralDetails
                {
                    [ReadOnly(true), Category("Database"), DisplayName("ID")]
                    public string dbid { get; set; }
                    [ReadOnly(true), Category("Database"), DisplayName("Name")]
                    public string name { get; set; }
                    [ReadOnly(true), Category("Database"), DisplayName("Owner")]
                    public string owner { get; set; }
                    private string _dbSize;
                    [ReadOnly(true), Category("Database"), DisplayName("Size")]
                    public string db_size
                    {
                        get { return _dbSize; }
                        // Trims leading and trailing whitespace on every assignment, so " 120 MB "
                        // is stored as "120 MB". Assigning null throws NullReferenceException, so
                        // callers must always pass a string.
                        set { _dbSize = value.Trim(); }
                    }
                    [ReadOnly(true), Category("Database"), DisplayName("Creation Date")]
                    public string created { get; set; }
                    /// <summary>
                    /// Numeric compatibility level, written only as a side effect of the
                    /// Compatibility_level setter. As a field rather than a property, it never
                    /// appears in a PropertyGrid.
                    /// </summary>
                    public int _CompatiblityLevel;

                    private string _CompatibilityLv;
                    /// <summary>
                    /// Hidden from the grid by Browsable(false). The setter parses the text with
                    /// Convert.ToInt32, stores the number in _CompatiblityLevel, and keeps the
                    /// description from clsGeneral.GetSQLCompatibilityDesc. Reading the property
                    /// back returns that description, not the assigned text. Assigning "100" stores
                    /// 100 and whatever description the helper gives for 100. Null becomes 0, and
                    /// non-numeric text throws FormatException before either field changes.
                    /// </summary>
                    [Browsable(false), Category("Database"), DisplayName("Compatibility Level")]
                    public string Compatibility_level
                    {
                        get { return _CompatibilityLv; }
                        set { _CompatiblityLevel = Convert.ToInt32(value); _CompatibilityLv = clsGeneral.GetSQLCompatibilityDesc(_CompatiblityLevel); }
                    }
                    /// <summary>
                    /// Also hidden by Browsable(false), so its Category has no visible effect in
                    /// the grid.
                    /// </summary>
                    [Browsable(false), Category("Misc"), DisplayName("Collation")]
                    public string Collation { get; set; }
                }

                /// <summary>
                /// Read-only grid model for database options, with every option held as a string.
                /// Flags therefore appear as whatever text the source supplies, not as True/False
                /// choices. Categories split them into Database, Access, Automatic, Snapshot, Ansi,
                /// Cursor, Service, Log, Encryption and Misc groups.
                /// </summary>
                public class DatabaseOptionsDetails
                {
                    [ReadOnly(true), Category("Database"), DisplayName("Creation Date")]
                    public string create_date { get; set; }

                    [ReadOnly(true), Category("Database"), DisplayName("Collation Name")]
                    public string collation_name { get; set; }

                    [ReadOnly(true), Category("Access"), DisplayName("User Access")]
                    public string user_access_desc { get; set; }

                    [ReadOnly(true), Category("Access"), DisplayName("Is Read Only")]
                    public string is_read_only { get; set; }

                    [ReadOnly(true), Category("Automatic"), DisplayName("Is Auto Close On")]
                    public string is_auto_close_on { get; set; }

                    [ReadOnly(true), Category("Automatic"), DisplayName("Is Auto Shrink On")]
                    public string is_auto_shrink_on { get; set; }

                    [ReadOnly(true), Category("Access"), DisplayName("Is In StandBy")]
                    public string is_in_standby { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("Is Supplemental Logging Enabled")]
                    public string is_supplemental_logging_enabled { get; set; }

                    [ReadOnly(true), Category("Snapshot"), DisplayName("Snapshot Isolated State")]
                    public string snapshot_isolation_state_desc { get; set; }

                    [ReadOnly(true), Category("Snapshot"), DisplayName("Is Read Commited Snapshot On")]
                    public string is_read_committed_snapshot_on { get; set; }

                    [ReadOnly(true), Category("Access"), DisplayName("Recovery Mode")]
                    public string recovery_model_desc { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("Page Verify Option")]
                    public string page_verify_option_desc { get; set; }

                    [ReadOnly(true), Category("Automatic"), DisplayName("Is Auto Create Statistics On")]
                    public string is_auto_create_stats_on { get; set; }

                    [ReadOnly(true), Category("Automatic"), DisplayName("Is Auto Update Statistics On")]
                    public string is_auto_update_stats_on { get; set; }

                    [ReadOnly(true), Category("Automatic"), DisplayName("Is Auto Update Statistics Sync On")]
                    public string is_auto_update_stats_async_on { get; set; }

                    [ReadOnly(true), Category("Ansi"), DisplayName("Is Ansi Null Default On")]
                    public string is_ansi_null_default_on { get; set; }

                    [ReadOnly(true), Category("Ansi"), DisplayName("Is Ansi Nulls On")]
                    public string is_ansi_nulls_on { get; set; }

                    [ReadOnly(true), Category("Ansi"), DisplayName("Is Ansi Padding On")]
                    public string is_ansi_padding_on { get; set; }

                    [ReadOnly(true), Category("Ansi"), DisplayName("Is Ansi Warnings On")]
                    public string is_ansi_warnings_on { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("Is Arithabort On")]
                    public string is_arithabort_on { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("Is Concat Null Yields Null On")]
                    public string is_concat_null_yields_null_on { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("Is Numeric Roundabort On")]
                    public string is_numeric_roundabort_on { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("Is Quoted Identifier On")]
                    public string is_quoted_identifier_on { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("Is Recursive Triggers On")]
                    public string is_recursive_triggers_on { get; set; }

                    /// <summary>
                    /// The two cursor settings share the Cursor category, so the grid lists them
                    /// together, apart from the other flags.
                    /// </summary>
                    [ReadOnly(true), Category("Cursor"), DisplayName("Is Cursor Close On Commit On")]
                    public string is_cursor_close_on_commit_on { get; set; }

                    [ReadOnly(true), Category("Cursor"), DisplayName("is Local Cursor Default")]
                    public string is_local_cursor_default { get; set; }

                    [ReadOnly(true), Category("Misc"), DisplayName("Is FullText Enabled")]
                    public string is_fulltext_enabled { get; set; }

                    [ReadOnly(true), Category("Database"), DisplayName("Is Trustworthy On")]
                    public string is_trustworthy_on { get; set; }

                    [ReadOnly(true), Category("Database"), DisplayName("Is DB Chaining On")]
                    public string is_db_chaining_on { get; set; }

                    [ReadOnly(true), Category("Database"), DisplayName("Is Parameterization Forced")]
                    public string is_parameterization_forced { get; set; }

                    [ReadOnly(true), Category("Database"), DisplayName("Is Master Key Encrypted By Server")]
                    public string is_master_key_encrypted_by_server { get; set; }

                    [ReadOnly(true), Category("Database"), DisplayName("Is Published")]
                    public string is_published { get; set; }

                    [ReadOnly(true), Category("Database"), DisplayName("Is Subscribed")]
                    public string is_subscribed { get; set; }

                    [ReadOnly(true), Category("Database"), DisplayName("Is Merge Published")]
                    public string is_merge_published { get; set; }

                    [ReadOnly(true), Category("Database"), DisplayName("Is Distributor")]
                    public string is_distributor { get; set; }

                    [ReadOnly(true), Category("Database"), DisplayName("Is Sync With Backup")]
                    public string is_sync_with_backup { get; set; }

                    /// <summary>
                    /// Service_broker_guid is kept as text, so no Guid parsing or format check
                    /// happens on assignment.
                    /// </summary>
                    [ReadOnly(true), Category("Service"), DisplayName("Service Broker Guid")]
                    public string service_broker_guid { get; set; }

                    [ReadOnly(true), Category("Service"), DisplayName("Is Broker Enabled")]
                    public string is_broker_enabled { get; set; }

                    [ReadOnly(true), Category("Log"), DisplayName("Log Reuse Wait")]
                    public string log_reuse_wait_desc { get; set; }

                    [ReadOnly(true), Category("Database"), DisplayName("Is Date Correlation On")]
                    public string is_date_correlation_on { get; set; }

                    /// <summary>
                    /// Ends the options model. Like every member above it, is_encrypted stores
                    /// assigned text unchanged.
                    /// </summary>
                    [ReadOnly(true), Category("Encryption"), DisplayName("Is Encrypted")]
                    public string is_encrypted { get; set; }
                }
            }
            
            public partial class ORACLEProperty
            {
                private bool _isDBA;
                private bool isDone;
                private string _ConStr;

                /// <summary>
                /// Connection used by every query method of this class. Each method reads it when
                /// called, so changing it affects all later calls.
                /// </summary>
                public string ConnectionString { get; set; }
                public string DBAConnectionString { get; set; }
                public string UserName { get; set; }

                /// <summary>
                /// Builds a ServerProperties object from a name/value result set. For each row, it
                /// finds the property whose name matches PROPERTY_NAME, ignoring case, and assigns
                /// PROPERTY_VALUE as text. Exceptions from the query or the mapping propagate to
                /// the caller unchanged.
                /// </summary>
                public ServerProperties GetServerGeneralDetails()
                {
                    ServerProperties ServerSummary = new ServerProperties();
                    try
                    {
                        // The script's result must have PROPERTY_NAME and PROPERTY_VALUE columns.
                        // If either is missing, the row indexing below throws ArgumentException.
                        DataSet dsServerDBGeneral = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.ServerDBProperty.ServerProperties(), false);

                        if (dsServerDBGeneral != null && dsServerDBGeneral.Tables.Count > 0)
                        {
                            // The property list is read once, before the loops, and reused for
                            // every row.
                            System.Reflection.PropertyInfo[] piProperties = ServerSummary.GetType().GetProperties();

                            foreach (DataRow dataRow in dsServerDBGeneral.Tables[0].Rows)
                            {
                                foreach (System.Reflection.PropertyInfo PI in piProperties)
                                {
                                    // Both sides are upper-cased, so a row named "version" matches
                                    // a property named Version. A row matching no property is
                                    // skipped. If two rows share a name, the later row overwrites
                                    // the earlier value.
                                    if (dataRow["PROPERTY_NAME"].ToString().ToUpper().Equals(PI.Name.ToUpper()))
                                    {
                                        // The value is always written as a string, and a DBNull
                                        // cell becomes an empty string through ToString. If the
                                        // matched property is not a string, SetValue throws
                                        // ArgumentException.
                                        ServerSummary.GetType().GetProperty(PI.Name).SetValue(ServerSummary, dataRow["PROPERTY_VALUE"].ToString(), null);
                                        // Stops after the first matching property, so each row
                                        // sets at most one property.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // A bare throw rethrows with the original stack trace, so the catch block
                        // only passes failures through to the caller.
                        throw;
                    }
                    // If the query returned no tables, the newly constructed object is returned
                    // with all its defaults.
                    return ServerSummary;
                }

                /// <summary>
                /// Returns the first table of the server version script. When the call yields no
                /// DataSet or no tables, it returns an empty DataTable with no columns, so callers
                /// should check Rows.Count before indexing.
                /// </summary>
                public DataTable GetServerVersion()
                {
                    DataTable ResultTable = new DataTable();
                    try
                    {
                        DataSet dsDatabases = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.ServerDBProperty.ServerVersion(), false);

                        if (dsDatabases != null && dsDatabases.Tables.Count > 0)
                        {
                            // Only the first table is kept, and any further tables in the DataSet
                            // are discarded.
                            ResultTable = dsDatabases.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return ResultTable;
                }

                /// <summary>
                /// Same pattern as GetServerVersion, using the product-component script: the first
                /// table if any, otherwise an empty, column-less DataTable.
                /// </summary>
                public DataTable GetServerVersion_ProductComponent()
                {
                    DataTable ResultTable = new DataTable();
                    try
                    {
                        DataSet dsDatabases = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.ServerDBProperty.ServerVersion_ProductComponent(), false);

                        if (dsDatabases != null && dsDatabases.Tables.Count > 0)
                        {
                            ResultTable = dsDatabases.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return ResultTable;
                }

                /// <summary>
                /// Returns the first table of the compatibility-level script, or an empty
                /// DataTable. No conversion to descriptions happens here, unlike the
                /// Compatibility_level setter.
                /// </summary>
                public DataTable GetDatabaseCompatilityLevel()
                {
                    DataTable ResultTable = new DataTable();
                    try
                    {
                        DataSet dsDatabases = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.ServerDBProperty.DatabaseCompatibilityLevel(), false);

                        if (dsDatabases != null && dsDatabases.Tables.Count > 0)
                        {
                            ResultTable = dsDatabases.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return ResultTable;
                }

                /// <summary>
                /// Returns the options-and-features result as its first table, or an empty
                /// DataTable when nothing comes back.
                /// </summary>
                public DataTable GetServerOptionsFeatures()
                {
                    DataTable ResultTable = new DataTable();
                    try
                    {
                        DataSet dsDatabases = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.ServerDBProperty.ServerOptionsAndFeatures(), false);

                        if (dsDatabases != null && dsDatabases.Tables.Count > 0)
                        {
                            ResultTable = dsDatabases.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return ResultTable;
                }

                /// <summary>
                /// Returns the database list with sizes and fills the out summary from the same
                /// rows. The summary count and total are derived only from this table, so they
                /// always match what the caller receives.
                /// </summary>
                public DataTable GetServerDatabases(out ServerDatabaseSummary _ServerDBSummary)
                {
                    DataTable ResultTable = new DataTable();
                    // The summary is created before the query, so the out parameter is assigned on
                    // every path. When no table comes back, it keeps 0 databases and a null size
                    // string.
                    _ServerDBSummary = new ServerDatabaseSummary();
                    try
                    {
                        DataSet dsDatabases = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.ServerDBProperty.ServerDatabasesWithSizes(), false);

                        if (dsDatabases != null && dsDatabases.Tables.Count > 0)
                        {
                            ResultTable = dsDatabases.Tables[0];

                            //Add Record Count
                            _ServerDBSummary.No_Of_Databases = ResultTable.Rows.Count;

                            // The running total is a double, so fractional sizes are summed
                            // without rounding.
                            double TotalMB = 0;
                            foreach (DataRow dataRow in ResultTable.Rows)
                            {
                                TotalMB += Convert.ToDouble(dataRow["MBytes"]);
                            }
                            // Rows with 1024.5 and 512 give "1536.5 (MB)". ToString uses the
                            // current culture, so the decimal separator can differ between
                            // machines. With zero rows, the result is "0 (MB)".
                            _ServerDBSummary.Total_Database_Size = TotalMB.ToString() + " (MB)";
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return ResultTable;
                }

                /// <summary>
                /// Returns the first table of the role-privileges script, or an empty DataTable
                /// when no table comes back.
                /// </summary>
                public DataTable GetDatabasesRolePrivileges()
                {
                    DataTable ResultTable = new DataTable();
                    try
                    {
                        DataSet dsDatabases = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.ServerDBProperty.DatabaseRolePrivileges(), false);

                        if (dsDatabases != null && dsDatabases.Tables.Count > 0)
                        {
                            ResultTable = dsDatabases.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return ResultTable;
                }

                /// <summary>
                /// Role is handed to the script builder unchanged. How it is placed in the query
                /// text is decided by clsScript, not here. The result handling matches the other
                /// table getters.
                /// </summary>
                public DataTable GetDatabasesRolePrivilegesDetails(string Role)
                {
                    DataTable ResultTable = new DataTable();
                    try
                    {
                        DataSet dsDatabases = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.ServerDBProperty.DatabaseRolePrivilegesDetails(Role), false);

                        if (dsDatabases != null && dsDatabases.Tables.Count > 0)
                        {
                            ResultTable = dsDatabases.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return ResultTable;
                }

                /// <summary>
                /// Returns the super-user list as the first result table, or an empty, column-less
                /// DataTable.
                /// </summary>
                public DataTable GetServerSuperUsers()
                {
                    DataTable ResultTable = new DataTable();
                    try
                    {
                        DataSet dsDatabases = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.ServerDBProperty.ServerSuperUsers(), false);

                        if (dsDatabases != null && dsDatabases.Tables.Count > 0)
                        {
                            ResultTable = dsDatabases.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return ResultTable;
                }

                /// <summary>
                /// Returns the warning-settings result as its first table, or an empty DataTable
                /// when nothing is returned.
                /// </summary>
                public DataTable GetDatabaseWarningSettings()
                {
                    DataTable ResultTable = new DataTable();
                    try
                    {
                        DataSet dsDatabases = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.ServerDBProperty.DatabaseWarningSettings(), false);

                        if (dsDatabases != null && dsDatabases.Tables.Count > 0)
                        {
                            ResultTable = dsDatabases.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return ResultTable;
                }

                /// <summary>
                /// Fills a DatabaseProperties object from the first row of the general-details
                /// script. Unlike GetServerGeneralDetails, which matches row values, this matches
                /// each public property name against the column names.
                /// </summary>
                public DatabaseProperties GetDatabaseGeneralDetails()
                {
                    DatabaseProperties DatabaseGeneralDetails = new DatabaseProperties();
                    try
                    {
                        // The script builder is given an empty string argument, and the resulting
                        // text runs on ConnectionString like every other query here.
                        DataSet dsDatabaseGeneral = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.ServerDBProperty.DatabaseGeneralDetails(""), false);

                        if (dsDatabaseGeneral != null && dsDatabaseGeneral.Tables.Count > 0)
                        {
                            System.Reflection.PropertyInfo[] piProperties = DatabaseGeneralDetails.GetType().GetProperties();
                            // Only row zero is read later. Any further rows are ignored, and with
                            // zero rows the object keeps its defaults.
                            DataRowCollection DTDatabaseGeneral = dsDatabaseGeneral.Tables[0].Rows;

                            if (DTDatabaseGeneral.Count > 0)
                            {
                                foreach (System.Reflection.PropertyInfo PI in piProperties)
                                {
                                    // A property is set only when a column with its name exists,
                                    // so extra columns are ignored and missing ones leave that
                                    // property untouched.
                                    if (dsDatabaseGeneral.Tables[0].Columns.Contains(PI.Name))
                                    {
                                        // Cells are copied as text through ToString, so DBNull
                                        // becomes an empty string. A matched property that is not
                                        // a string makes SetValue throw ArgumentException, which
                                        // the rethrow below passes to the caller.
                                        DatabaseGeneralDetails.GetType().GetProperty(PI.Name).SetValue(DatabaseGeneralDetails, DTDatabaseGeneral[0][PI.Name].ToString(), null);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    // When the query returns no table or no rows, the default-constructed object
                    // is returned and no error is raised.
                    return DatabaseGeneralDetails;
                }
            }
        }
    }
}
