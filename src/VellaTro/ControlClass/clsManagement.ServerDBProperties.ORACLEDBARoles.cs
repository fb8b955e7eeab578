/*
 * Reads Oracle server, user, tablespace, role and privilege data, plus SQL Server table details,
 * into DataTables or into classes whose attributes show them read-only in a property grid. Each
 * query runs through clsExecution.getData with a script from clsScript, and only the first result
 * table is used. Most Oracle methods pick a connection the same way: a non-empty
 * DBAConnectionString is used and taken as DBA, otherwise ConnectionString is used and isDBA() is
 * asked once per instance and cached. The chosen string is written to the shared _ConStr field, so
 * every such call overwrites it for later ones. The two privilege checks build on GetUserRoles and
 * throw rather than return false.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;

namespace VellaTro.ControlClass
{
    public partial class clsManagement
    {
        #region ServerDBProperties
        public partial class ServerDBProperties
        {
            #region ORACLEProperty
            public partial class ORACLEProperty
            {
                #region ServerProperties
                /// <summary>
                /// Holds Oracle server-wide settings as read-only strings, grouped by Category so a
                /// property grid lists tablespace, database and NLS values in separate sections;
                /// the setters are public so the values can be filled from query rows.
                /// </summary>
                public class ServerProperties
                {
                    [ReadOnly(true), Category("TABLESPACE"), DisplayName("Default Temp Tablespace"), Description("Name of default temporary tablespace")]
                    public String DEFAULT_TEMP_TABLESPACE { get; set; }
                    [ReadOnly(true), Category("TABLESPACE"), DisplayName("Default Permanent Tablespace"), Description("Name of default permanent tablespace")]
                    public String DEFAULT_PERMANENT_TABLESPACE { get; set; }
                    [ReadOnly(true), Category("DATABASE"), DisplayName("Default Edition"), Description("Name of the database default edition")]
                    public String DEFAULT_EDITION { get; set; }
                    [ReadOnly(true), Category("DATABASE"), DisplayName("DST Upgrade State"), Description("State of Day Light Saving Time Upgrade")]
                    public String DST_UPGRADE_STATE { get; set; }
                    [ReadOnly(true), Category("DATABASE"), DisplayName("DST Primary TT Version"), Description("Version of primary timezone data file")]
                    public String DST_PRIMARY_TT_VERSION { get; set; }
                    [ReadOnly(true), Category("DATABASE"), DisplayName("DST Secondary TT Version"), Description("Version of secondary timezone data file")]
                    public String DST_SECONDARY_TT_VERSION { get; set; }
                    [ReadOnly(true), Category("TABLESPACE"), DisplayName("Default Tablespace Type"), Description("Default tablespace type")]
                    public String DEFAULT_TBS_TYPE { get; set; }
                    [ReadOnly(true), Category("NLS"), DisplayName("NLS Language"), Description("Language")]
                    public String NLS_LANGUAGE { get; set; }
                    [ReadOnly(true), Category("NLS"), DisplayName("NLS Territory"), Description("Territory")]
                    public String NLS_TERRITORY { get; set; }
                    [ReadOnly(true), Category("NLS"), DisplayName("NLS Currency"), Description("Local currency")]
                    public String NLS_CURRENCY { get; set; }
                    [ReadOnly(true), Category("NLS"), DisplayName("NLS ISO currency"), Description("ISO currency")]
                    public String NLS_ISO_CURRENCY { get; set; }
                    [ReadOnly(true), Category("NLS"), DisplayName("NLS Numeric Characters"), Description("Numeric characters")]
                    public String NLS_NUMERIC_CHARACTERS { get; set; }
                    [ReadOnly(true), Category("NLS"), DisplayName("NLS Characterset"), Description("Character set")]
                    public String NLS_CHARACTERSET { get; set; }
                    [ReadOnly(true), Category("NLS"), DisplayName("NLS Calendar"), Description("Calendar system")]
                    public String NLS_CALENDAR { get; set; }
                    [ReadOnly(true), Category("NLS"), DisplayName("NLS Date Format"), Description("Date format")]
                    public String NLS_DATE_FORMAT { get; set; }
                    [ReadOnly(true), Category("NLS"), DisplayName("NLS Date Language"), Description("Date language")]
                    public String NLS_DATE_LANGUAGE { get; set; }
                    [ReadOnly(true), Category("NLS"), DisplayName("NLS Sort"), Description("Linguistic definition")]
                    public String NLS_SORT { get; set; }
                    [ReadOnly(true), Category("NLS"), DisplayName("NLS Time Format"), Description("Time format")]
                    public String NLS_TIME_FORMAT { get; set; }
                    [ReadOnly(true), Category("NLS"), DisplayName("NLS TimeStamp Format"), Description("Time stamp format")]
                    public String NLS_TIMESTAMP_FORMAT { get; set; }
                    [ReadOnly(true), Category("NLS"), DisplayName("NLS Time TimeZone Format"), Description("Time with timezone format")]
                    public String NLS_TIME_TZ_FORMAT { get; set; }
                    [ReadOnly(true), Category("NLS"), DisplayName("NLS TimeStamp TimeZone"), Description("Timestamp with timezone format")]
                    public String NLS_TIMESTAMP_TZ_FORMAT { get; set; }
                    [ReadOnly(true), Category("NLS"), DisplayName("NLS Dual Currency"), Description("Dual currency symbol")]
                    public String NLS_DUAL_CURRENCY { get; set; }
                    [ReadOnly(true), Category("NLS"), DisplayName("NLS Comparison"), Description("NLS comparison")]
                    public String NLS_COMP { get; set; }
                    [ReadOnly(true), Category("NLS"), DisplayName("NLS Length Semantics"), Description("NLS length semantics")]
                    public String NLS_LENGTH_SEMANTICS { get; set; }
                    [ReadOnly(true), Category("NLS"), DisplayName("NLS nchar Conversion Exception"), Description("NLS conversion exception")]
                    public String NLS_NCHAR_CONV_EXCP { get; set; }
                    [ReadOnly(true), Category("NLS"), DisplayName("NLS nchar Character Set"), Description("NCHAR Character set")]
                    public String NLS_NCHAR_CHARACTERSET { get; set; }
                    [ReadOnly(true), Category("NLS"), DisplayName("NLS RDBMS Version"), Description("RDBMS version for NLS parameters")]
                    public String NLS_RDBMS_VERSION { get; set; }
                    [ReadOnly(true), Category("DATABASE"), DisplayName("Global Database Name"), Description("RDBMS version for NLS parameters")]
                    public String GLOBAL_DB_NAME { get; set; }
                    [ReadOnly(true), Category("DATABASE"), DisplayName("Export Views Version"), Description("Global database name")]
                    public String EXPORT_VIEWS_VERSION { get; set; }
                    [ReadOnly(true), Category("DATABASE"), DisplayName("Workload Capture Mode"), Description("Export views revision #")]
                    public String WORKLOAD_CAPTURE_MODE { get; set; }
                    [ReadOnly(true), Category("DATABASE"), DisplayName("Workload Replay Mode"), Description("CAPTURE implies workload capture is in progress")]
                    public String WORKLOAD_REPLAY_MODE { get; set; }
                    [ReadOnly(true), Category("DATABASE"), DisplayName("Database Time Zone"), Description("PREPARE implies external replay clients can connect; REPLAY implies workload replay is in progress")]
                    public String DBTIMEZONE { get; set; }
                }
                #endregion ServerProperties

                #region DatabaseProperties
                /// <summary>
                /// Holds one Oracle user's account details for a property grid; members marked
                /// Browsable(false) are hidden from the grid but still filled by
                /// GetDatabaseGeneralDetailsDBA, because that method walks every public property.
                /// </summary>
                public class DatabaseProperties
                {
                    [ReadOnly(true), Category("User"), DisplayName("User ID")]
                    public string USER_ID { get; set; }
                    [Browsable(false), ReadOnly(true), Category("User"), DisplayName("User Name")]
                    public string USERNAME { get; set; }
                    /// <summary>
                    /// Backing store for MBytes; it holds the number with the unit already
                    /// appended, not the bare number.
                    /// </summary>
                    private string _Size;
                    [ReadOnly(true), Category("User"), DisplayName("Size")]
                    public string MBytes
                    {
                        get { return _Size; }
                        // The setter formats rather than stores: "512" becomes "512 MB", and null
                        // or "" becomes "0 MB"; reading it back gives the formatted text, so
                        // assigning the getter's result to the setter again would add a second "
                        // MB".
                        set
                        {
                            _Size = value;
                            // A database NULL arrives here as "" because the filling code calls
                            // ToString() on the cell, so this check is what turns an empty size
                            // into "0 MB".
                            if (string.IsNullOrEmpty(_Size))
                                _Size = "0";
                            _Size += " MB";
                        }
                    }
                    [ReadOnly(true), Category("User"), DisplayName("Account Status")]
                    public string ACCOUNT_STATUS { get; set; }
                    [ReadOnly(true), Category("User"), DisplayName("Lock Date")]
                    public string LOCK_DATE { get; set; }
                    [ReadOnly(true), Category("User"), DisplayName("Expiry Date")]
                    public string EXPIRY_DATE { get; set; }
                    [Browsable(false), ReadOnly(true), Category("Tablespace"), DisplayName("Default Tablespace")]
                    public string DEFAULT_TABLESPACE { get; set; }
                    [Browsable(false), ReadOnly(true), Category("Tablespace"), DisplayName("Temporary Tablespace")]
                    public string TEMPORARY_TABLESPACE { get; set; }
                    [ReadOnly(true), Category("User"), DisplayName("Creation Date")]
                    public string CREATED { get; set; }
                    [ReadOnly(true), Category("Misc"), DisplayName("Initial RSRC Consumer group")]
                    public string INITIAL_RSRC_CONSUMER_GROUP { get; set; }
                    [ReadOnly(true), Category("Misc"), DisplayName("External Name")]
                    public string EXTERNAL_NAME { get; set; }
                    [Browsable(false), Category("Authentication"), DisplayName("Authentication Type")]
                    public string AUTHENTICATION_TYPE { get; set; }
                    [Browsable(false), Category("Authentication"), DisplayName("Password")]
                    public string PASSWORD { get; set; }
                    [Browsable(false), Category("Misc"), DisplayName("Profile")]
                    public string PROFILE { get; set; }
                }
                #endregion DatabaseProperties

                #region ServerDatabaseSummary
                /// <summary>
                /// Two totals for a summary grid row; the display names cover users as well as
                /// databases, so the same class serves both kinds of server.
                /// </summary>
                public class ServerDatabaseSummary
                {
                    [ReadOnly(true), DisplayName("No Of Users/Databases")]
                    public int No_Of_Databases { get; set; }
                    [ReadOnly(true), DisplayName("Total Users/Databases Size")]
                    public string Total_Database_Size { get; set; }
                }
                #endregion ServerDatabaseSummary

                #region DBA_Roles
                /// <summary>
                /// Fills a DatabaseProperties for the given user from the DBA script when a DBA
                /// connection or DBA rights are available; in every other case (empty name, no DBA
                /// rights, empty result or no rows) it returns whatever GetDatabaseGeneralDetails
                /// returns instead.
                /// </summary>
                public DatabaseProperties GetDatabaseGeneralDetailsDBA(string userName)
                {
                    try
                    {
                        // An empty or null name skips the DBA path and goes straight to the
                        // fallback, since the DBA script is built around the name.
                        if (!string.IsNullOrEmpty(userName))
                        {
                            bool _isDBA;
                            // A configured DBA connection string is taken as proof of DBA rights
                            // without asking the server; only the normal connection is tested with
                            // isDBA().
                            if (!string.IsNullOrEmpty(this.DBAConnectionString))
                            {
                                this._ConStr = this.DBAConnectionString;
                                _isDBA = true;
                            }
                            else
                            {
                                this._ConStr = this.ConnectionString;
                                _isDBA = isDBA();
                            }

                            if (_isDBA)
                            {
                                DatabaseProperties dbProperties = new DatabaseProperties();
                                // The last argument is false here and in the other getData calls,
                                // while isDBA passes true to ExecuteCmdScalar; what that flag
                                // controls is decided inside clsExecution.
                                DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, this._ConStr, clsScript.ORACLEScript.ServerDBProperty.DatabaseGeneralDetailsDBA(userName), false);
                                if (ds != null && ds.Tables.Count > 0)
                                {
                                    // Reflection maps result columns to properties by exact name,
                                    // so the DBA script must return a column for every public
                                    // property of DatabaseProperties, hidden ones included; a
                                    // missing column makes the DataRow indexer throw and the error
                                    // reaches the caller.
                                    PropertyInfo[] dbPropertyInfo = dbProperties.GetType().GetProperties();
                                    DataRowCollection drColl = ds.Tables[0].Rows;
                                    if (drColl.Count > 0)
                                    {
                                        foreach (PropertyInfo info in dbPropertyInfo)
                                        {
                                            // Only the first row is read; each cell goes through
                                            // ToString(), so NULL cells become "" and MBytes then
                                            // shows "0 MB".
                                            dbProperties.GetType().GetProperty(info.Name).SetValue(dbProperties, drColl[0][info.Name].ToString(), null);
                                        }
                                        return dbProperties;
                                    }
                                }
                            }
                        }
                        // Reached for every case that did not return above, so the caller always
                        // gets the general (non-DBA) details instead of null.
                        return GetDatabaseGeneralDetails();
                    }
                    catch (Exception)
                    {
                        // Rethrows with the original stack; no state is reset, so _ConStr keeps
                        // whichever string was chosen before the failure.
                        throw;
                    }
                }
                /// <summary>
                /// Returns the dictionary list through the normal connection, whatever the DBA
                /// state; with no result table it returns a new empty DataTable, and query errors
                /// propagate.
                /// </summary>
                public DataTable GetServerDictionary()
                {
                    DataTable dt = new DataTable();
                    try
                    {
                        // The false passed to GetDictionaries selects one form of the dictionary
                        // script; its meaning lives in clsScript.
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, this.ConnectionString, clsScript.ORACLEScript.Dictionaries.GetDictionaries(false), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dt = ds.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return dt;
                }
                /// <summary>
                /// Lists profile names from DBA_PROFILES, which needs DBA access; without a DBA
                /// connection or DBA rights it returns an empty table at once and sends no query.
                /// </summary>
                public DataTable GetProfiles()
                {
                    DataTable dt = new DataTable();
                    try
                    {
                        if (string.IsNullOrEmpty(this.DBAConnectionString))
                        {
                            this._ConStr = this.ConnectionString;
                            if (!isDBA())
                                return dt;
                        }
                        else
                            this._ConStr = this.DBAConnectionString;

                        // DISTINCT collapses the one-row-per-resource layout of DBA_PROFILES to
                        // one row per profile, sorted by name for display.
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, this._ConStr, @"Select Distinct profile from DBA_PROFILES Order By profile", false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dt = ds.Tables[0];
                        }
                    }
                    catch
                    { }
                    // Any failure, including a bad connection, ends here as an empty table because
                    // the catch above swallows it, so callers cannot tell "no profiles" from an
                    // error.
                    return dt;
                }
                /// <summary>
                /// Uses the normal connection only and lets errors propagate; an empty table means
                /// the query gave no result set.
                /// </summary>
                public DataTable GetUserTablespaces()
                {
                    DataTable dt = new DataTable();
                    try
                    {
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, this.ConnectionString, clsScript.ORACLEScript.TableSpace.GetUserTablespaces(), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dt = ds.Tables[0];
                        }
                    }
                    catch (Exception)
                    {

                        throw;
                    }
                    return dt;
                }
                /// <summary>
                /// Gets tablespace quotas, passing the DBA flag and this.UserName so clsScript can
                /// build the DBA form or the current-user form of the query.
                /// </summary>
                public DataTable GetUserTablespaceQuotas()
                {
                    DataTable dt = new DataTable();
                    try
                    {
                        bool _isDBA;
                        if (!string.IsNullOrEmpty(this.DBAConnectionString))
                        {
                            this._ConStr = this.DBAConnectionString;
                            _isDBA = true;
                        }
                        else
                        {
                            this._ConStr = this.ConnectionString;
                            _isDBA = isDBA();
                        }

                        // _isDBA is true either because a DBA connection is set or because the
                        // cached isDBA() check passed on the normal connection.
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, this._ConStr, clsScript.ORACLEScript.TableSpace.GetUserTablespaceQuotas(_isDBA, this.UserName), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dt = ds.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return dt;
                }
                /// <summary>
                /// Lists permanent tablespaces, choosing the DBA or non-DBA script by the same
                /// connection rule as the other methods.
                /// </summary>
                public DataTable GetPermanentTablespaces()
                {
                    DataTable dt = new DataTable();
                    try
                    {
                        bool _isDBA;
                        if (!string.IsNullOrEmpty(this.DBAConnectionString))
                        {
                            this._ConStr = this.DBAConnectionString;
                            _isDBA = true;
                        }
                        else
                        {
                            this._ConStr = this.ConnectionString;
                            _isDBA = isDBA();
                        }

                        // Unlike the quota method, errors here are swallowed below, so a failed
                        // query returns an empty table.
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, this._ConStr, clsScript.ORACLEScript.TableSpace.GetPermanentTablespaces(_isDBA), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dt = ds.Tables[0];
                        }
                    }
                    catch
                    { }
                    return dt;
                }
                /// <summary>
                /// Same as GetPermanentTablespaces but for temporary tablespaces, including the
                /// swallowed errors and the empty-table result.
                /// </summary>
                public DataTable GetTemporaryTablespaces()
                {
                    DataTable dt = new DataTable();
                    try
                    {
                        bool _isDBA;
                        if (!string.IsNullOrEmpty(this.DBAConnectionString))
                        {
                            this._ConStr = this.DBAConnectionString;
                            _isDBA = true;
                        }
                        else
                        {
                            this._ConStr = this.ConnectionString;
                            _isDBA = isDBA();
                        }

                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, this._ConStr, clsScript.ORACLEScript.TableSpace.GetTemporaryTablespaces(_isDBA), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dt = ds.Tables[0];
                        }
                    }
                    catch
                    { }
                    // An empty table is returned both when there is no result and when the query
                    // failed.
                    return dt;
                }
                /// <summary>
                /// Returns the first cell of the first row as text, or string.Empty when there is
                /// no table, no row, or any error; it always uses the normal connection.
                /// </summary>
                public string GetDefaultPermanentTablespace()
                {
                    DataTable dt = new DataTable();
                    try
                    {
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, this.ConnectionString, clsScript.ORACLEScript.TableSpace.GetDefaultPermanentTablespace(), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dt = ds.Tables[0];
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                // clsGeneral.ToStringNew converts the raw cell; only the first
                                // column of the first row is read, so extra rows are ignored.
                                return clsGeneral.ToStringNew(dt.Rows[0][0]);
                            }
                        }
                    }
                    catch
                    { }
                    // Callers should treat an empty string as "unknown", since a failed query and
                    // an empty result end up here alike.
                    return string.Empty;
                }
                /// <summary>
                /// Mirror of GetDefaultPermanentTablespace for the default temporary tablespace,
                /// with the same empty-string result on failure or no rows.
                /// </summary>
                public string GetDefaultTemporaryTablespace()
                {
                    DataTable dt = new DataTable();
                    try
                    {
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, this.ConnectionString, clsScript.ORACLEScript.TableSpace.GetDefaultTemporaryTablespace(), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dt = ds.Tables[0];
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                return clsGeneral.ToStringNew(dt.Rows[0][0]);
                            }
                        }
                    }
                    catch
                    { }
                    return string.Empty;
                }
                /// <summary>
                /// Lists all database roles, which needs DBA access; as in GetProfiles, no DBA
                /// connection and no DBA rights give an empty table without a query, but query
                /// errors here propagate.
                /// </summary>
                public DataTable GetRoles()
                {
                    DataTable dt = new DataTable();
                    try
                    {
                        if (string.IsNullOrEmpty(this.DBAConnectionString))
                        {
                            this._ConStr = this.ConnectionString;
                            // isDBA() caches its answer, so this check costs a server round trip
                            // only the first time on an instance.
                            if (!isDBA())
                                return dt;
                        }
                        else
                            this._ConStr = this.DBAConnectionString;

                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, this._ConStr, clsScript.ORACLEScript.Roles.GetDBARoles(), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dt = ds.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return dt;
                }
                /// <summary>
                /// Returns the roles granted to this.UserName, using the DBA or the non-DBA script
                /// by the connection rule; the privilege checks below rely on its GRANTED_ROLE
                /// column.
                /// </summary>
                public DataTable GetUserRoles()
                {
                    DataTable dt = new DataTable();
                    try
                    {
                        bool _isDBA;
                        if (!string.IsNullOrEmpty(this.DBAConnectionString))
                        {
                            this._ConStr = this.DBAConnectionString;
                            _isDBA = true;
                        }
                        else
                        {
                            this._ConStr = this.ConnectionString;
                            _isDBA = isDBA();
                        }

                        // Both the DBA flag and the user name go to the script, so with a DBA
                        // connection the roles listed are those of this.UserName, not of the DBA
                        // login.
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, this._ConStr, clsScript.ORACLEScript.Roles.GetUserRoles(_isDBA, this.UserName), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dt = ds.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return dt;
                }
                /// <summary>
                /// Returns system privileges, using the DBA script when DBA access is available and
                /// the plain database script otherwise.
                /// </summary>
                public DataTable GetSystemPrivileges()
                {
                    DataTable dt = new DataTable();
                    try
                    {
                        bool _isDBA;
                        if (!string.IsNullOrEmpty(this.DBAConnectionString))
                        {
                            this._ConStr = this.DBAConnectionString;
                            _isDBA = true;
                        }
                        else
                        {
                            this._ConStr = this.ConnectionString;
                            _isDBA = isDBA();
                        }

                        string query = string.Empty;
                        // The query text is chosen here while the connection was chosen above;
                        // both depend on the same _isDBA value, so they always match.
                        if (_isDBA)
                            query = clsScript.ORACLEScript.ServerDBProperty.DBASysPrivileges();
                        else
                            query = clsScript.ORACLEScript.ServerDBProperty.DatabaseSystemPrivileges();

                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, this._ConStr, query, false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dt = ds.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return dt;
                }
                /// <summary>
                /// Always runs the non-DBA privilege script on the normal connection, so the result
                /// reflects the connected user even when a DBA connection is set.
                /// </summary>
                public DataTable GetUserSystemPrivileges()
                {
                    DataTable dt = new DataTable();
                    try
                    {
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, this.ConnectionString, clsScript.ORACLEScript.ServerDBProperty.DatabaseSystemPrivileges(), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dt = ds.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return dt;
                }

                /// <summary>
                /// Asks the server once whether the normal connection has the DBA role and caches
                /// the answer in _isDBA, with isDone marking that the question was asked.
                /// </summary>
                public bool isDBA()
                {
                    // After the first call the cached value is returned even if ConnectionString
                    // changes later, since nothing in this code sets isDone back to false.
                    if (!isDone)
                    {
                        try
                        {
                            object ret = clsExecution.ExecuteCmdScalar(clsGlobal.eDBConnectionType.ORACLE, this.ConnectionString, clsScript.ORACLEScript.ServerDBProperty.IsDBARole(), true);
                            // The scalar result is turned into an integer and then into bool, so 0
                            // gives false and any other number gives true.
                            this._isDBA = Convert.ToBoolean(clsGeneral.ToInteger(ret));
                        }
                        catch
                        {
                            // A failed query counts as "not DBA", and because isDone is still set
                            // below, the failure is cached too and never retried on this instance.
                            this._isDBA = false;
                        }
                        // Set after both the success and the failure path, so the scalar query
                        // runs at most once per instance.
                        isDone = true;
                    }
                    return this._isDBA;
                }
                /// <summary>
                /// Returns true when any granted role name ends in IMP_FULL_DATABASE, which matches
                /// both IMP_FULL_DATABASE and DATAPUMP_IMP_FULL_DATABASE; it never returns false
                /// and throws instead.
                /// </summary>
                public bool HasImportDBPrivileges()
                {
                    using (DataTable dt = GetUserRoles())
                    {
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            DataView dv = dt.AsDataView();
                            dv.RowStateFilter = DataViewRowState.CurrentRows;
                            // The filter has a leading wildcard only, so "IMP_FULL_DATABASE" and
                            // "DATAPUMP_IMP_FULL_DATABASE" both pass, while a role that merely
                            // contains the text in the middle does not.
                            dv.RowFilter = "GRANTED_ROLE LIKE '%IMP_FULL_DATABASE'";
                            if (dv.ToTable().Rows.Count > 0)
                                return true;
                        }
                    }
                    // Also reached when GetUserRoles returns no rows, so callers must catch this
                    // exception to learn that the user lacks the needed roles.
                    throw new Exception(string.Format("The specified user [{0}] does not have atleast one of the following Roles to restore a database:" + "\n1. Administrative Privileges (DBA)" + "\n2. Traditional Import Database Privileges (IMP_FULL_DATABASE)" + "\n3. Data Pump Import Database privileges (DATAPUMP_IMP_FULL_DATABASE).", this.UserName));
                }
                /// <summary>
                /// Export counterpart of HasImportDBPrivileges: true when a granted role ends in
                /// EXP_FULL_DATABASE, otherwise an exception naming this.UserName.
                /// </summary>
                public bool HasExportDBPrivileges()
                {
                    using (DataTable dt = GetUserRoles())
                    {
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            DataView dv = dt.AsDataView();
                            dv.RowStateFilter = DataViewRowState.CurrentRows;
                            // Matches EXP_FULL_DATABASE and DATAPUMP_EXP_FULL_DATABASE alike; the
                            // test is on CurrentRows, so rows marked deleted in the table are left
                            // out.
                            dv.RowFilter = "GRANTED_ROLE LIKE '%EXP_FULL_DATABASE'";
                            if (dv.ToTable().Rows.Count > 0)
                                return true;
                        }
                    }
                    // Thrown both when roles were found but none matched and when the role query
                    // returned nothing.
                    throw new Exception(string.Format("The specified user [{0}] does not have atleast one of the following Roles to backup a database:" + "\n1. Administrative Privileges (DBA)" + "\n2. Traditional Export Database Privileges (EXP_FULL_DATABASE)" + "\n3. Data Pump Export Database privileges (DATAPUMP_EXP_FULL_DATABASE).", this.UserName));
                }
                #endregion DBA_Roles
            }
            #endregion ORACLEProperty
        }
        #endregion ServerDBProperties

        #region DBObjectDetails
        public partial class DBObjectDetails
        {
            #region SQLObjectDetails
            public partial class SQLObjectDetails
            {
                #region Properties
                /// <summary>
                /// Used by both methods below with the SQL connection type, so it must be a SQL
                /// Server connection string, not an Oracle one.
                /// </summary>
                public string ConnectionString { get; set; }
                public clsGlobal.eObjectType eScriptObjectType { get; set; }

                /// <summary>
                /// Builds a TableDetails from two queries: first the general table details, then
                /// the space-used figures, which overwrite any property that both results share.
                /// </summary>
                public TableDetails GetTableGeneralDetails(string TableName)
                {
                    TableDetails tblDetails = new TableDetails();
                    try
                    {
                        // The false argument selects one form of the table-details script inside
                        // clsScript.
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, clsScript.SQLScript.Table_Scripts.GetTableDetails(TableName, false), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            PropertyInfo[] tblPropertyInfo = tblDetails.GetType().GetProperties();
                            DataRowCollection drColl = ds.Tables[0].Rows;
                            foreach (PropertyInfo info in tblPropertyInfo)
                            {
                                foreach (DataColumn info2 in ds.Tables[0].Columns)
                                {
                                    // Names are compared in upper case, so a column "rowcount"
                                    // fills a property "RowCount"; properties with no matching
                                    // column keep their default value.
                                    if (info2.ColumnName.ToUpper().Equals(info.Name.ToUpper()))
                                    {
                                        // Reads row 0 of the result; if a column matches but the
                                        // result has no rows, the indexer throws and the exception
                                        // reaches the caller.
                                        tblDetails.GetType().GetProperty(info.Name).SetValue(tblDetails, drColl[0][info.Name].ToString(), null); ;
                                        break;
                                    }
                                }
                            }

                            // Runs only after the first result was read, so the space-used query
                            // is skipped when the table-details query gives no result set.
                            DataTable dt = GetObjectSpaceUsed(TableName);
                            if (dt != null)
                            {
                                drColl = dt.Rows;
                                foreach (PropertyInfo info in tblPropertyInfo)
                                {
                                    foreach (DataColumn info2 in dt.Columns)
                                    {
                                        if (info2.ColumnName.ToUpper().Equals(info.Name.ToUpper()))
                                        {
                                            // Space-used values are trimmed before they are
                                            // stored, so padded text such as " 1024 KB" is stored
                                            // as "1024 KB", and they replace earlier values for
                                            // the same column name.
                                            tblDetails.GetType().GetProperty(info.Name).SetValue(tblDetails, drColl[0][info.Name].ToString().Trim(), null); ;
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
                    return tblDetails;
                }
                /// <summary>
                /// Returns the first result table of the space-used script for the named object, or
                /// null when there is none; errors propagate.
                /// </summary>
                public DataTable GetObjectSpaceUsed(string ObjectName)
                {
                    DataTable dt = null;
                    try
                    {
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, clsScript.SQLScript.Table_Scripts.GetObjectSpaceUsed(ObjectName), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dt = ds.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    // Callers must check for null, since no empty table is created when no result
                    // set comes back.
                    return dt;
                }
                #endregion Properties
            }
            #endregion SQLObjectDetails
        }
        #endregion DBObjectDetails
    }
}
