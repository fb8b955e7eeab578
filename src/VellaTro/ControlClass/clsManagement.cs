/*
 * Runs Oracle schema backup and restore chores from .NET. It inspects a dump file either by
 * running the IMP utility with SHOW=Y and reading its output, or by scanning the file text for
 * owner tags. It creates, grants and drops an Oracle directory object, and checks, creates, grants
 * and drops the target user by running SQL through clsExecution. It also holds EXP/IMP and Data
 * Pump option sets that build their own command lines by reflection. Every database call uses
 * _OracleServersClient.OracleConnection, which callers must set first. Most failures come back as
 * false, null or empty, while CreateReplaceDirectory and CreateOracleUser let exceptions reach the
 * caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.IO;

using Microsoft.VisualBasic;

using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;

using System.Xml.Serialization;

using Oracle.ManagedDataAccess.Client;
using System.ComponentModel;


namespace VellaTro.ControlClass
{
    public partial class clsManagement
    {
        public clsManagement() { }

        public partial class BackupRestoreDatabase
        {
           
            public BackupRestoreDatabase() { }
            public partial class BackupRestoreDatabase_ORACLE
            {
                
                /// <summary>
                /// Runs the IMP command lines built below and returns their console output as text,
                /// which the dump-inspection methods then search.
                /// </summary>
                private clsExeWndCommand ExecCmd = new clsExeWndCommand();

                /// <summary>
                /// Option sets for classic EXP/IMP runs; the constructor creates the holder but the
                /// parameter lists start empty.
                /// </summary>
                public TraditionalBackupRestoreParams _TraditionalBackupRestoreParam { get; set; }
                /// <summary>
                /// Option sets for Data Pump runs, created empty in the constructor like the
                /// traditional set.
                /// </summary>
                public DataPumpBackupRestoreParam _DataPumpBackupRestoreParam { get; set; }
                /// <summary>
                /// Holds the Oracle connection that every method here uses for its credentials and
                /// connection string; the constructor creates the holder but not the connection
                /// inside it.
                /// </summary>
                public OracleServersClient _OracleServersClient { get; set; }
                
                /// <summary>
                /// Only the holder objects are created here; _OracleServersClient.OracleConnection
                /// must still be assigned before any database or IMP call, or those calls fail on a
                /// null connection.
                /// </summary>
                public BackupRestoreDatabase_ORACLE()
                {
                    _TraditionalBackupRestoreParam = new TraditionalBackupRestoreParams();
                    _DataPumpBackupRestoreParam = new DataPumpBackupRestoreParam();
                    _OracleServersClient = new OracleServersClient();
                }



                /// <summary>
                /// Determines the Import utility to be used
                /// </summary>
                /// <param name="DumpFileName">Full path of the dump file</param>
                public ExportFormatType AutoDetectImportBackupFileFormat(
                    string DumpFileName)
                {
                    // Check if Import connection will be instantiated.
                    if (!File.Exists(DumpFileName))
                    {
                        // The file is checked before anything else, so a missing dump is reported
                        // ahead of a missing connection.
                        throw new Exception("Dump File does not exist");
                    }

                    // Both the IMP credentials and the server name come from this connection, so
                    // without it no command can be built.
                    if (_OracleServersClient.OracleConnection == null)
                    {
                        throw new Exception("Import Connection has not been established.");
                    }

                    // Builds the IMP logon in the form user/password@server, adding " AS SYSDBA "
                    // only when the connection's role is SYSDBA; for example, user u, password p
                    // and server db give "u/p@db".
                    string exp_imp_cmd = _OracleServersClient.OracleConnection.UserName
                                        + "/" + _OracleServersClient.OracleConnection.Password
                                        + "@" + _OracleServersClient.OracleConnection.GetServerName()
                                        + ((_OracleServersClient.OracleConnection.RolesORA == clsConnections.ORACLEDBConnection.eOracleRoles.SYSDBA) ? " AS SYSDBA " : string.Empty);


                    // Only the bare file name goes into FILE=, and the dump's folder is passed
                    // separately to the command runner as its directory argument. FULL=Y SHOW=Y
                    // makes IMP list the dump's SQL statements without importing anything.
                    string Backup_cmd = string.Format("IMP {0} FILE={1} FULL=Y SHOW=Y", exp_imp_cmd, Path.GetFileName(DumpFileName));
                    var result = ExecCmd.ExecuteCommandSyncWithChangeDir(Backup_cmd, Path.GetDirectoryName(DumpFileName), "");
                    
                    // Only output that contains CURRENT_SCHEMA counts as a classic export listing.
                    // Any other output, including IMP's error text for a Data Pump file or for a
                    // failed run, makes the method return Data_Pump.
                    if (result.ToString().Contains("CURRENT_SCHEMA"))
                    {
                        return ExportFormatType.Traditional;
                    }
                    else
                        return ExportFormatType.Data_Pump;
                }       
                  

                /// <summary>
                /// Finds the schema owner recorded in a dump. The Traditional branch reads it from
                /// IMP's SHOW=Y listing, and the Data Pump branch reads it from an XML-like
                /// OWNER_NAME tag in the raw file. It returns an empty string when no owner is
                /// found.
                /// </summary>
                public string GetUserName(ExportFormatType _Format, string DumpFileName)
                {
                    // Check if Import connection will be instantiated.
                    if (!File.Exists(DumpFileName))
                    {
                        throw new Exception("Dump File does not exist"); 
                    }

                    if (_OracleServersClient.OracleConnection == null)
                    {
                        throw new Exception("Import Connection has not been established.");
                    }
                  

                    string UserName = string.Empty;

                    // The caller's format choice decides the branch; passing Traditional for a
                    // Data Pump file just yields IMP output without the schema statement and an
                    // empty result.
                    if (_Format == ExportFormatType.Traditional) // Traditional Backup
                    {
                        string exp_imp_cmd = _OracleServersClient.OracleConnection.UserName
                                            + "/" + _OracleServersClient.OracleConnection.Password
                                            + "@" + _OracleServersClient.OracleConnection.GetServerName()
                                            + ((_OracleServersClient.OracleConnection.RolesORA == clsConnections.ORACLEDBConnection.eOracleRoles.SYSDBA) ? " AS SYSDBA " : string.Empty);

                        // Same SHOW=Y listing as in format detection, run a second time here so
                        // this method can be called on its own.
                        string cmd = string.Format("IMP {0} FILE={1} FULL=Y SHOW=Y", exp_imp_cmd, Path.GetFileName(DumpFileName));
                        string result = ExecCmd.ExecuteCommandSyncWithChangeDir(cmd, Path.GetDirectoryName(DumpFileName), "");
                       
                        string sUserName = "ALTER SESSION SET CURRENT_SCHEMA=";

                        // Only the first ALTER SESSION statement in the listing is used, even if
                        // the dump covers several schemas.
                        int Index = result.IndexOf(sUserName);
                        if (Index > -1)
                        {
                            // The prefix is 33 characters long, so the name is read starting 35
                            // characters past the match, two characters after the "=". For
                            // example, a match at index 100 starts the name at index 135.
                            Index += sUserName.Length + 2;
                            int endIndex = result.IndexOf(clsGeneral.ToDoubleQuote(""), Index);
                            UserName = result.Substring(Index, endIndex - Index).Trim();
                        }
                    }
                    else
                    {
                        // DATA PUMP
                        try
                        {
                            // Start and end tags are searched on the same line only; an owner
                            // split across lines is not found.
                            string OWNER_NAME = "<OWNER_NAME>";
                            string OWNER_NAME_END = "</OWNER_NAME>";

                            // FileShare.ReadWrite lets the dump be opened even while another
                            // process holds it open for writing. The binary dump is read as text,
                            // line by line, purely to find the tag.
                            using (StreamReader reader = new StreamReader(File.Open(DumpFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                            {
                                while (!reader.EndOfStream)
                                {
                                    string line = reader.ReadLine();
                                    int startIndex = line.IndexOf(OWNER_NAME);

                                    if (startIndex > -1)
                                    {
                                        startIndex = startIndex + OWNER_NAME.Length;
                                        int endIndex = line.IndexOf(OWNER_NAME_END, startIndex);

                                        if (endIndex > -1)
                                        {
                                            UserName = line.Substring(startIndex, endIndex - startIndex).Trim();
                                            // The first complete tag wins, and reading stops there
                                            // so the rest of a possibly large dump is not scanned.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        catch { }

                    }
                    return UserName;
                }
                    

                /// <summary>
                /// Drops the named Oracle directory object; every error, including a directory that
                /// does not exist, is ignored.
                /// </summary>
                public void DropDirectory(string Oracle_Dir)
                {
                    try
                    {
                        // The name goes through FormatOracleIdentifier, so a name with characters
                        // outside the simple set is sent quoted and matched case-sensitively.
                        string CmdText = string.Format("DROP DIRECTORY {0}", FormatOracleIdentifier(Oracle_Dir));
                        clsExecution.ExecuteCmdBool(clsGlobal.eDBConnectionType.ORACLE,
                            _OracleServersClient.OracleConnection.GetConnectionString(), CmdText);
                        
                    }
                    catch { }
                }

                /// <summary>
                /// Points the fixed directory object DPD_VELLATRO_IMPEXP at the dump file's folder,
                /// reached through a UNC path, and returns that fixed name for later grant and drop
                /// calls.
                /// </summary>
                public string CreateReplaceDirectory(string FilePath)
                {
                    string Oracle_Dir = string.Empty;

                    try
                    {
                        Oracle_Dir = "DPD_VELLATRO_IMPEXP";
                        // The local folder of FilePath is turned into an IP-based UNC path under a
                        // share name made from "Share_" plus
                        // clsGeneral.GetCurrentDateTimeStringID, so each call asks for a
                        // differently named share.
                        string UNC_Path = clsGeneral.UNCHelper.ConvertLocalFolderPathToIPBasedUNCPath(Path.GetDirectoryName(FilePath)
                            , string.Format("Share_{0}", clsGeneral.GetCurrentDateTimeStringID()), "");

                        // CREATE OR REPLACE re-points an existing object of the same name instead
                        // of failing. Single quotes in the path are doubled to keep the SQL string
                        // literal intact, and a null path becomes an empty literal.
                        string CmdText = string.Format("CREATE OR REPLACE DIRECTORY {0} AS '{1}'", Oracle_Dir, (UNC_Path ?? string.Empty).Replace("'", "''"));
                        clsExecution.ExecuteCmdBool(clsGlobal.eDBConnectionType.ORACLE,
                            _OracleServersClient.OracleConnection.GetConnectionString(), CmdText);
                    }
                    catch (Exception)
                    {
                        // Unlike the drop and grant helpers, failures here reach the caller,
                        // because nothing that follows can run without the directory.
                        throw;
                    }
                    return Oracle_Dir;
                }

                /// <summary>
                /// Gives the user READ and WRITE on the directory object. It returns what
                /// ExecuteCmdBool reports, or false if building or running the statement throws,
                /// including when either name is rejected by FormatOracleIdentifier.
                /// </summary>
                public bool GrantDirectoryRightToUser(string OracleDirName, string UserName)
                {
                    bool success = false;
                    try
                    {
                        string CmdText = string.Format("GRANT READ, WRITE ON DIRECTORY {0} to {1}", FormatOracleIdentifier(OracleDirName), FormatOracleIdentifier(UserName));
                        success = clsExecution.ExecuteCmdBool(clsGlobal.eDBConnectionType.ORACLE,
                            _OracleServersClient.OracleConnection.GetConnectionString(), CmdText);
                    }
                    catch { }
                    return success;
                }  

                /// <summary>
                /// Makes a name fit for splicing into DDL. Simple names pass through unchanged and
                /// stay case-insensitive in Oracle, while any other name is wrapped in double
                /// quotes. Names that cannot be quoted safely are rejected.
                /// </summary>
                private static string FormatOracleIdentifier(string name)
                {
                    // Null and empty names throw, which callers that catch everything turn into a
                    // false or silent result.
                    if (string.IsNullOrEmpty(name))
                        throw new ArgumentException("Identifier is empty.");

                    // A name already wrapped in quotes, at least three characters long with no
                    // inner quote or NUL, is kept as is; for example, "\"MyDir\"" is returned
                    // unchanged.
                    if (name.Length > 2 && name[0] == '"' && name[name.Length - 1] == '"' && name.IndexOf('"', 1, name.Length - 2) < 0 && name.IndexOf('\0') < 0)
                        return name;

                    // Any other quote or NUL would break out of a quoted identifier, so "a\"b" and
                    // the two-character "\"\"" both throw here.
                    if (name.IndexOf('"') >= 0 || name.IndexOf('\0') >= 0)
                        throw new ArgumentException("Invalid identifier.");

                    // The first character must be an ASCII letter and the rest letters, digits,
                    // '_', '$' or '#'. SCOTT_1 stays bare, while "my-dir" or "1abc" becomes
                    // "\"my-dir\"" or "\"1abc\"".
                    bool simple = (name[0] >= 'A' && name[0] <= 'Z') || (name[0] >= 'a' && name[0] <= 'z');
                    for (int i = 1; simple && i < name.Length; i++)
                    {
                        char c = name[i];
                        simple = (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '_' || c == '$' || c == '#';
                    }

                    return simple ? name : "\"" + name + "\"";
                }
    
                /// <summary>
                /// Checks ALL_USERS for the name exactly as given, with no case folding. Unquoted
                /// Oracle user names are stored in upper case, so "scott" will not match SCOTT.
                /// </summary>
                public bool UserDBExist(string UserName_DB)
                {
                    bool success = false;
                    try
                    {
                        // The name is embedded as a literal with its single quotes doubled, and
                        // null is treated as an empty name.
                        string CmdText = string.Format("SELECT COUNT(1) FROM ALL_USERS WHERE USERNAME = '{0}'", (UserName_DB ?? string.Empty).Replace("'", "''"));
                        success = Convert.ToInt32( clsExecution.ExecuteCmdScalar(clsGlobal.eDBConnectionType.ORACLE,
                            _OracleServersClient.OracleConnection.GetConnectionString(), CmdText, true)) > 0 ;
                    }
                    catch { }
                    return success;

                }

                private void KillDBSession(string Target_UserName, string Target_ConnStr)
                {
                    // Every returned session is killed, using its first two columns as the
                    // session's identifiers. Errors from the kill are ignored so the drop can
                    // still be tried.
                    DataTable _dt = clsExecution.getTableData(clsGlobal.eDBConnectionType.ORACLE, Target_ConnStr, clsScript.ORACLEScript.Sessions.GetSessions(Target_UserName), false);
                    // A null or empty session list means no session is killed, and the method
                    // returns without touching the database further.
                    if (_dt != null && _dt.Rows.Count > 0)
                    {
                        foreach (DataRow _row in _dt.Rows)
                        {
                            try
                            {
                                clsExecution.ExecuteCmd(clsGlobal.eDBConnectionType.ORACLE, Target_ConnStr,
                                clsScript.ORACLEScript.Sessions.GetKillSessionSTMT(clsGeneral.ToStringNew( _row[0]),
                                clsGeneral.ToStringNew(_row[1])), null);
                            }
                            catch { }
                        }
                    }

                }
                

                /// <summary>
                /// Kills the user's sessions and then drops the user. It returns true only when the
                /// drop reports success; otherwise ExceptionMsg carries the reason and the result
                /// stays false.
                /// </summary>
                public bool DropOracleUser(string Target_UserName, out string ExceptionMsg)
                {
                    bool success = false;
                    ExceptionMsg = string.Empty;

                    try
                    {
                        // The guard compares upper-cased text, so "sys" or "System" are refused
                        // too. The exception is caught below and only surfaces through
                        // ExceptionMsg.
                        if (Target_UserName.ToUpper() == "SYSTEM" || Target_UserName.ToUpper() == "SYS")
                        {
                            throw new Exception("SYSTEM or SYS Users cannot be dropped. \nDropping any of these users will render the database corrupt and unusable.");
                        }
                        
                        // Sessions are killed first because Oracle will not drop a user who is
                        // still connected.
                        KillDBSession(Target_UserName, _OracleServersClient.OracleConnection.GetConnectionString());

                        success = clsExecution.ExecuteCmdBool(clsGlobal.eDBConnectionType.ORACLE,
                            _OracleServersClient.OracleConnection.GetConnectionString(),
                            clsScript.ORACLEScript.Users.DropUser(Target_UserName, true));
                    }
                    catch (Exception ex)
                    {
                        ExceptionMsg = ex.Message;
                    }
                    

                    return success;
                }

                /// <summary>
                /// Creates the user with the given password, or with the current connection's
                /// password when the given one is empty or only whitespace.
                /// </summary>
                public bool CreateOracleUser(string Target_UserName, string Password = "")
                {
                    try
                    {
                        // A null Password throws here, and like any other failure in this method
                        // it is passed on to the caller.
                        string NewPassword = ((Password.Trim() == string.Empty) ? _OracleServersClient.OracleConnection.Password : Password);
                        return clsExecution.ExecuteCmdBool(clsGlobal.eDBConnectionType.ORACLE,
                            _OracleServersClient.OracleConnection.GetConnectionString(),
                            clsScript.ORACLEScript.Users.CreateUser(Target_UserName, NewPassword));
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }

                /// <summary>
                /// Grants the default privilege set defined by clsScript to the user. It returns
                /// ExecuteCmdBool's result, or false on any exception.
                /// </summary>
                public bool GrantOracleUserDefaultPriv(string Target_UserName)
                {
                    bool success = false;

                    try
                    {
                        success = clsExecution.ExecuteCmdBool(clsGlobal.eDBConnectionType.ORACLE,
                            _OracleServersClient.OracleConnection.GetConnectionString(),
                            clsScript.ORACLEScript.Users.GrantDefaultRightToUser(Target_UserName));
                    }
                    catch { }
                    return success;

                }
               
                /// <summary>
                /// Unlike the other methods, this one queries through the connection string passed
                /// in, not the held connection, and returns null on any error.
                /// </summary>
                public DataTable GetOracleUsers(string _ConnectionString)
                {
                    DataTable _result = null;

                    try
                    {
                        _result = clsExecution.getTableData(clsGlobal.eDBConnectionType.ORACLE, _ConnectionString, clsScript.ORACLEScript.Users.GetAllUsers(), false);
                    }
                    catch { }
                    return _result;
                }


#region Traditional Backup and Restore

                #region TraditionalBackupRestoreParams

                /// <summary>
                /// Holds lists of classic EXP and IMP option sets; each entry can build one command
                /// line.
                /// </summary>
                public class TraditionalBackupRestoreParams
                {
                    public List<Parameters_IMP> _ParametersIMP { get; set; }
                    public List<Parameters_EXP> _ParametersEXP { get; set; }
                    
                    public TraditionalBackupRestoreParams()
                    {
                        _ParametersIMP = new List<Parameters_IMP>();
                        _ParametersEXP = new List<Parameters_EXP>();
                    }


                    
                    /// <summary>
                    /// Each string property is named exactly as the EXP keyword it emits, and its
                    /// Description text serves as help for that keyword.
                    /// </summary>
                    public class Parameters_EXP
                    {
                        [Description("Dump File Location")]
                        public string FILENAME { get; set; }

                        [Description("Specifies the username/password (and optional connect string) of the user performing the export.")]
                        public string USERID { get; set; }

                        [Description("Specifies the size, in bytes, of the buffer used to fetch rows.")]
                        public string BUFFER { get; set; }

                        [Description("Specifies the names of the export dump files. Default: EXPDAT.DMP")]
                        public string FILE { get; set; }

                        [Description(" Specifies how Export and Import manage the initial extent for table data. Default: Y")]
                        public string COMPRESS { get; set; }

                        [Description("Specifies whether or not the Export utility exports object grants. Default: Y")]
                        public string GRANTS { get; set; }

                        [Description("Specifies whether or not the Export utility exports indexes. Default: Y")]
                        public string INDEXES { get; set; }

                        [Description("Specifies the use of direct path Export. Default: N")]
                        public string DIRECT { get; set; }

                        [Description("Specifies whether or not the rows of table data are exported. Default: Y")]
                        public string ROWS { get; set; }

                        [Description("Log file of screen output. E.g.: LOGFILE.LOG.")]
                        public string LOG { get; set; }

                        [Description("Indicates that the export is a full database mode export (that is, it exports the entire database). Specify FULL=y to export in full database mode. Default: N")]
                        public string FULL { get; set; }

                        [Description("Specifies whether or not Export uses the SET TRANSACTION READ ONLY statement to ensure that the data seen by Export is consistent to a single point in time and does not change during the execution of the exp command. Default: N")]
                        public string CONSISTENT { get; set; }

                        [Description("Indicates that the export is a user-mode export and lists the users whose objects will be exported. If the user initiating the export is the database administrator (DBA), multiple users can be listed.")]
                        public string OWNER { get; set; }

                        [Description("Specifies that the export is a table-mode export and lists the table names and partition and subpartition names to export.")]
                        public string TABLES { get; set; }

                        [Description("Specifies the length, in bytes, of the file record.")]
                        public string RECORDLENGTH { get; set; }

                        [Description("Track increment export Default: Y")]
                        public string RECORD { get; set; }

                        [Description("Specifies whether or not the Export utility exports triggers. Default: Y")]
                        public string TRIGGERS { get; set; }

                        [Description("Specifies the type of database optimizer statistics to generate when the exported data is imported. Default: ESTIMATE")]
                        public string STATISTICS { get; set; }

                        [Description("Specifies a filename for a file that contains a list of Export parameters.")]
                        public string PARFILE { get; set; }

                        [Description("Specifies whether or not the Export utility exports table constraints. Default: Y")]
                        public string CONSTRAINTS { get; set; }

                        [Description("Specifies whether or not the Export utility uses the SET TRANSACTION READ ONLY statement to ensure that the data exported is consistent to a single point in time and does not change during the export. If OBJECT_CONSISTENT is set to y, each object is exported in its own read-only transaction, even if it is partitioned. In contrast, if you use the CONSISTENT parameter, then there is only one read-only transaction. Default: N")]
                        public string OBJECT_CONSISTENT { get; set; }

                        [Description("Specifies that Export should display a progress meter in the form of a period for n number of rows exported. For example, if you specify FEEDBACK=10, Export displays a period each time 10 rows are exported. The FEEDBACK value applies to all tables being exported; it cannot be set individually for each table. Default: 0")]
                        public string FEEDBACK { get; set; }

                        [Description("Maximum size of each dump file.")]
                        public string FILESIZE { get; set; }

                        [Description("Specifies the system change number (SCN) that Export will use to enable flashback.")]
                        public string FLASHBACK_SCN { get; set; }

                        [Description("Time used to get the system change number (SCN) closest to the specified time.")]
                        public string FLASHBACK_TIME { get; set; }

                        [Description("This parameter enables you to select a subset of rows from a set of tables when doing a table mode export. The value of the query parameter is a string that contains a WHERE clause for a SQL SELECT statement that will be applied to all tables (or table partitions) listed in the TABLE parameter.")]
                        public string QUERY { get; set; }

                        [Description("The RESUMABLE parameter is used to enable and disable resumable space allocation. Default: N")]
                        public string RESUMABLE { get; set; }

                        
                        [Description("The value for this parameter identifies the statement that is resumable. Default: 'User USERNAME (USERID), Session SESSIONID, Instance INSTANCEID'")]
                        public string RESUMABLE_NAME { get; set; }

                        [Description("The value of the parameter specifies the time period during which an error must be fixed. If the error is not fixed within the timeout period, execution of the statement is terminated. Default: 7200 seconds (2 hours)")]
                        public string RESUMABLE_TIMEOUT { get; set; }

                        [Description("When TTS_FULL_CHECK is set to y, Export verifies that a recovery set (set of tablespaces to be recovered) has no dependencies (specifically, IN pointers) on objects outside the recovery set, and the reverse. Default: Y")]
                        public string TTS_FULL_CHECK { get; set; }

                        [Description("The TABLESPACES parameter specifies that all tables in the specified tablespace be exported to the Export dump file.")]
                        public string TABLESPACES { get; set; }

                        [Description("When specified as y, this parameter enables the export of transportable tablespace metadata. Default: N")]
                        public string TRANSPORT_TABLESPACE { get; set; }

                        [Description("Template name which invokes iAS mode export")]
                        public string TEMPLATE { get; set; }





                        /// <summary>
                        /// Every option starts as an empty string, so a new instance emits no
                        /// options at all.
                        /// </summary>
                        public Parameters_EXP()
                        {
                            InitializeParameters();
                        }

                        /// <summary>
                        /// Returns the first Description attribute of the named property; an
                        /// unknown name, or a property without one, gives an empty string instead
                        /// of an error.
                        /// </summary>
                        public string GetPropertyDescriptionAttribute(string PropertyName)
                        {
                            try
                            {
                                return ((DescriptionAttribute)(typeof(Parameters_EXP).GetProperty(PropertyName).GetCustomAttributes(typeof(DescriptionAttribute), true))[0]).Description;
                            }
                            catch { return string.Empty; }
                        }

                        public void InitializeParameters()
                        {

                            // Reflection covers every public property, so options added later are
                            // cleared without editing this loop.
                            foreach (var PropertyInfo in this.GetType().GetProperties())
                            {
                                if (PropertyInfo.Name != "EXP")
                                {
                                    this.GetType().GetProperty(PropertyInfo.Name).SetValue(this, string.Empty, null);
                                }
                            }
                        }

                        /// <summary>
                        /// Builds "EXP " plus USERID, then appends NAME=value for each non-empty
                        /// option. For example, USERID "u/p@db", FILE "a.dmp" and FULL "Y" give
                        /// "EXP u/p@db FILE=a.dmp FULL=Y ", with a trailing space.
                        /// </summary>
                        public string GetBackupDBCommand()
                        {
                            string result = "EXP " + this.USERID + " ";

                            object obj;
                            foreach (var PropertyInfo in this.GetType().GetProperties())
                            {
                                // FILENAME and USERID are left out here; USERID is already at the
                                // front, and FILENAME is not an EXP keyword.
                                if (PropertyInfo.Name.ToUpper() != "FILENAME" && PropertyInfo.Name.ToUpper() != "EXP" && PropertyInfo.Name.ToUpper() != "USERID")
                                {
                                    obj = PropertyInfo.GetValue(this, null);
                                    if ((obj != null) && obj.ToString() != string.Empty)
                                    {
                                        if (PropertyInfo.Name.ToUpper() == "FLASHBACK_TIME")
                                        {
                                            obj = string.Format(clsGeneral.ToDoubleQuote("TO_TIMESTAMP({0})"), obj);
                                        }

                                        // Options come out in the order Type.GetProperties returns
                                        // them, and values are appended exactly as stored, without
                                        // quoting.
                                        result += PropertyInfo.Name + "=" + obj.ToString() + " ";
                                    }
                                }
                            }
                            return result;
                        }
                    }

                    /// <summary>
                    /// The IMP counterpart to Parameters_EXP, plus USERACTION and USERPASSWORD,
                    /// which carry the user handling for the restore and never reach the command
                    /// line.
                    /// </summary>
                    public class Parameters_IMP
                    {
                        [Description("Specify User Action")]
                        public eUSERACTION USERACTION { get; set; }

                        [Description("New User Password")]
                        public string USERPASSWORD { get; set; }

                        [Description("Dump File Location")]
                        public string FILENAME { get; set; }

                        [Description("Specifies the username/password (and optional connect string) of the user performing the import.")]
                        public string USERID { get; set; }

                        [Description("The integer specified for BUFFER is the size, in bytes, of the buffer through which data rows are transferred.")]
                        public string BUFFER { get; set; }

                        [Description("Specifies the names of the export files to import. The default extension is .dmp. Because Export supports multiple export files, you may need to specify multiple filenames to be imported. Default: EXPDAT.DMP")]
                        public string FILE { get; set; }

                        [Description("When SHOW=Y, the contents of the export dump file are listed to the display and not imported. The SQL statements contained in the export are displayed in the order in which Import will execute them. The SHOW parameter can be used only with the FULL=Y, FROMUSER, TOUSER, or TABLES parameter. Default = N")]
                        public string SHOW { get; set; }

                        [Description("Specifies how object creation errors should be handled. If you accept the default, IGNORE=N, Import logs or displays object creation errors before continuing. Default = N")]
                        public string IGNORE { get; set; }

                        [Description("Specifies whether to import object grants. Default = Y")]
                        public string GRANTS { get; set; }

                        [Description("Specifies whether or not to import indexes. System-generated indexes such as LOB indexes, OID indexes, or unique constraint indexes are re-created by Import regardless of the setting of this parameter. Default = Y")]
                        public string INDEXES { get; set; }

                        [Description("Specifies whether or not to import the rows of table data. Default = Y")]
                        public string ROWS { get; set; }

                        [Description("Specifies a file to receive informational and error messages. If you specify a log file, the Import utility writes all information to the log in addition to the terminal display. Example : LOGFILE.LOG.")]
                        public string LOG { get; set; }

                        [Description("Specifies whether to import the entire export dump file. Default = N")]
                        public string FULL { get; set; }

                        [Description("A comma-delimited list of schemas to import. This parameter is relevant only to users with the IMP_FULL_DATABASE role. The parameter enables you to import a subset of schemas from an export file containing multiple schemas (for example, a full export dump file or a multischema, user-mode export dump file).")]
                        public string FROMUSER { get; set; }

                        [Description("Specifies a list of user names whose schemas will be targets for Import.")]
                        public string TOUSER { get; set; }

                        [Description("Specifies that the import is a table-mode import and lists the table names and partition and subpartition names to import. Table-mode import lets you import entire partitioned or nonpartitioned tables. The TABLES parameter restricts the import to the specified tables and their associated objects.")]
                        public string TABLES { get; set; }

                        [Description("Specifies the length, in bytes, of the file record. The RECORDLENGTH parameter is necessary when you must transfer the export file to another operating system that uses a different default value.")]
                        public string RECORDLENGTH { get; set; }

                        [Description("Specifies whether Import should commit after each array insert. By default, Import commits only after loading each table, and Import performs a rollback when an error occurs, before continuing with the next object. Default = N")]
                        public string COMMIT { get; set; }

                        [Description("Specifies a filename for a file that contains a list of Import parameters.")]
                        public string PARFILE { get; set; }

                        [Description("Specifies whether or not table constraints are to be imported. The default is to import constraints. If you do not want constraints to be imported, you must set the parameter value to N. Default = Y")]
                        public string CONSTRAINTS { get; set; }

                        [Description("Specifies whether or not the existing datafiles making up the database should be reused. That is, specifying DESTROY=y causes Import to include the REUSE option in the datafile clause of the SQL CREATE TABLESPACE statement, which causes Import to reuse the original database's datafiles after deleting their contents. Default = N")]
                        public string DESTROY { get; set; }

                        [Description("Specifies a file to receive index-creation statements.")]
                        public string INDEXFILE { get; set; }

                        [Description("Skip maintenance of unusable indexes. Default = N")]
                        public string SKIP_UNUSABLE_INDEXES { get; set; }

                        [Description("Specifies that Import should display a progress meter in the form of a period for n number of rows imported. For example, if you specify FEEDBACK=10, Import displays a period each time 10 rows have been imported. The FEEDBACK value applies to all tables being imported; it cannot be individually set for each table.")]
                        public string FEEDBACK { get; set; }

                        [Description("Skip validation of specified type ids. Type Unique Identifier(TOID)")]
                        public string TOID_NOVALIDATE { get; set; }

                        [Description("Export supports writing to multiple export files, and Import can read from multiple export files. If, on export, you specify a value (byte limit) for the Export FILESIZE parameter, Export will write only the number of bytes you specify to each dump file. On import, you must use the Import parameter FILESIZE to tell Import the maximum dump file size you specified on export.")]
                        public string FILESIZE { get; set; }

                        [Description("Specifies what is done with the database optimizer statistics at import time. Default: ALWAYS")]
                        public string STATISTICS { get; set; }

                        [Description("The RESUMABLE parameter is used to enable and disable resumable space allocation. Because this parameter is disabled by default, you must set RESUMABLE=y in order to use its associated parameters, RESUMABLE_NAME and RESUMABLE_TIMEOUT. Default = N")]
                        public string RESUMABLE { get; set; }

                        [Description("The value for this parameter identifies the statement that is resumable. This value is a user-defined text string that is inserted in either the USER_RESUMABLE or DBA_RESUMABLE view to help you identify a specific resumable statement that has been suspended. Default: 'User USERNAME (USERID), Session SESSIONID, Instance INSTANCEID'")]
                        public string RESUMABLE_NAME { get; set; }

                        [Description("The value of the parameter specifies the time period during which an error must be fixed. If the error is not fixed within the timeout period, execution of the statement is terminated. Default: 7200 seconds (2 hours)")]
                        public string RESUMABLE_TIMEOUT { get; set; }

                        [Description("Specifies whether or not Import should compile packages, procedures, and functions as they are created. Default = Y")]
                        public string COMPILE { get; set; }

                        [Description("Specifies whether or not to import any general Streams metadata that may be present in the export dump file. Default = Y")]
                        public string STREAMS_CONFIGURATION { get; set; }

                        [Description("Specifies whether or not to import Streams instantiation metadata that may be present in the export dump file. Specify Y if the import is part of an instantiation in a Streams environment.. Default = N")]
                        public string STREAMS_INSTANITATION { get; set; }

                        [Description("Instructs Import to import transportable tablespace metadata from an export file. Default = Y")]
                        public string TRANSPORT_TABLESPACE { get; set; }

                        [Description("Use this parameter to list the tablespaces to be transported into the database. If there is more than one tablespace in the export file, you must specify all of them as part of the import operation.")]
                        public string TABLESPACES { get; set; }

                        [Description("Use this parameter to list the datafiles to be transported into the database.")]
                        public string DATAFILES { get; set; }

                        [Description("Use this parameter to list the users who own the data in the transportable tablespace set.")]
                        public string TTS_OWNERS { get; set; }



                        public Parameters_IMP()
                        {
                            // Clears every string option to empty; USERACTION keeps its enum
                            // default.
                            InitializeParameters();
                        } 

                        public void InitializeParameters()
                        {


                            foreach (var PropertyInfo in this.GetType().GetProperties())
                            {
                                // USERACTION is skipped because it is an enum, and setting a
                                // string into it through reflection would throw.
                                if (PropertyInfo.Name != "IMP" && PropertyInfo.Name != "USERACTION")
                                {
                                    this.GetType().GetProperty(PropertyInfo.Name).SetValue(this, string.Empty, null);
                                }
                            }
                        }

                        /// <summary>
                        /// Same lookup as the EXP version: it returns the first Description of the
                        /// named property, or an empty string on any failure.
                        /// </summary>
                        public string GetPropertyDescriptionAttribute(string PropertyName)
                        {
                            try
                            {
                                return ((DescriptionAttribute)(typeof(Parameters_IMP).GetProperty(PropertyName).GetCustomAttributes(typeof(DescriptionAttribute), true))[0]).Description;
                            }
                            catch { return string.Empty; }
                        }

                        /// <summary>
                        /// Builds "IMP " plus USERID followed by each non-empty option as
                        /// NAME=value. USERACTION, USERPASSWORD, FILENAME and USERID are left out,
                        /// and no value is rewritten.
                        /// </summary>
                        public string GetRestoreDBCommand()
                        {
                            string result = "IMP " + this.USERID + " ";

                            object obj;
                            foreach (var PropertyInfo in this.GetType().GetProperties())
                            {
                                // The excluded names are compared upper-cased, so they match the
                                // property names as declared.
                                if (PropertyInfo.Name.ToUpper() != "FILENAME" && PropertyInfo.Name.ToUpper() != "IMP" && PropertyInfo.Name.ToUpper() != "USERACTION" && PropertyInfo.Name.ToUpper() != "USERPASSWORD" && PropertyInfo.Name.ToUpper() != "USERID")
                                {
                                    obj = PropertyInfo.GetValue(this, null);

                                    if ((obj != null) && obj.ToString() != string.Empty)
                                    {
                                        result += PropertyInfo.Name + "=" + obj.ToString() + " ";
                                    }
                                }
                            }

                            return result;
                        }
                    }
                }

                #endregion


#endregion Traditional Backup and Restore

                #region DataPump Backup and Restore


                #region DataPumpBackupRestoreParam

                public partial class DataPumpBackupRestoreParam
                {
                    /// <summary>
                    /// Holds lists of Data Pump import and export option sets, created empty.
                    /// </summary>
                    public List<Parameters_IMPDP> _ParametersIMPDP { get; set; }
                    public List<Parameters_EXPDP> _ParametersEXPDP { get; set; }
                    
                    public DataPumpBackupRestoreParam()
                    {
                        _ParametersIMPDP = new List<Parameters_IMPDP>();
                        _ParametersEXPDP = new List<Parameters_EXPDP>();
                    }

                    public partial class Parameters_EXPDP
                    {
                        [Description("Dump File Location")]
                        public string FILENAME { get; set; }

                        [Description("Specifies the username/password (and optional connect string) of the user performing the export.")]
                        public string USERID { get; set; }

                        [Description(" Attach to existing job, e.g. ATTACH [=job name].")]
                        public string ATTACH { get; set; }

                        [Description("Specifies data to load where the valid keywords are: (ALL), DATA_ONLY, and METADATA_ONLY.")]
                        public string CONTENT { get; set; }

                        [Description("Directory object to be used for dump, log, and sql files.")]
                        public string DIRECTORY { get; set; }

                        [Description("List of destination dump files (expdat.dmp) e.g. DUMPFILE=scott1.dmp, scott2.dmp, dmpdir:scott3.dmp")]
                        public string DUMPFILE { get; set; }

                        [Description("Calculate job estimates where the valid keywords are: (BLOCKS) and STATISTICS.")]
                        public string ESTIMATE { get; set; }

                        [Description("Calculate job estimates without performing the export.")]
                        public string ESTIMATE_ONLY { get; set; }

                        /// <summary>
                        /// Internal flag that starts false. Being a field rather than a property,
                        /// it is not returned by Type.GetProperties, so reflection over properties
                        /// skips it.
                        /// </summary>
                        internal bool DirectoryAutoCreated = false;

                    }

                }

                #endregion



#endregion DataPump Backup and Restore

                

            }

        }
    }


}
