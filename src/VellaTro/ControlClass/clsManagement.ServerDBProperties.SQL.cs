using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Data;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using System.Reflection;
using System.Management;
using System.ComponentModel;
using System.IO;
namespace VellaTro.ControlClass
{
    public partial class clsManagement
    {
        //**********************************************************************************************************************************************//
        #region Create and Update Database
        public partial class CreateUpdateMSSQLDB : ICloneable
        {
            /// <summary>
            /// Specify the type of file according to MS SQL.
            /// </summary>
            public enum eFileType { RowsData, Log}            
        }
        #endregion
        //**********************************************************************************************************************************************//
        #region Drop Database
        /// <summary>
        /// Class containing command to drop objects from the database.
        /// </summary>
        public class DropObject
        {
            #region Public Properties
            /// <summary>
            /// Get or set the Object Name.
            /// </summary>
            public string ObjectName { get; set; }
            /// <summary>
            /// Get or set the Parent Object Name.
            /// </summary>
            /// <remarks>The parent object name is applicable for objects like Tables, Index, Columns, Constraints</remarks>
            public string ParentObjectName { get; set; }
            /// <summary>
            /// Get or set the Object Type.
            /// </summary>
            public clsGlobal.eObjectType ObjectType { get; set; }
            /// <summary>
            /// Get or set the Connection Type.
            /// </summary>
            public clsGlobal.eDBConnectionType ConnectionType { get; set; }
            /// <summary>
            /// Get or set value to specify whether to delete assoicated OS files while dropping the tablespace (MS SQL filegroup).
            /// </summary>
            public bool DeleteAssociatedOSFiles { get; set; }
            /// <summary>
            /// Get or set value to specify whether to Leave OS files while dropping the tablespace (Keep Datafiles, applicable only for ORACLE).
            /// </summary>
            public bool LeaveOSFiles { get; set; }
            /// <summary>
            /// Get or set value to specify whether to delete all the referential constraints while dropping the tablespace.
            /// </summary>
            public bool DropTbSpaceAllreferentialContraints { get; set; }
            /// <summary>
            /// Get or set value to specify whether to drop the synonym if dependent objects exists
            /// </summary>
            public bool DropSynonymIfDependenciesExist { get; set; }
            /// <summary>
            /// Get or set value to specify whether to drop the table and its all referential constraints.
            /// </summary>
            public bool DropTableAllreferientialConstraint { get; set; }

            public bool DropAndReleaseTable { get; set; }
            /// <summary>
            /// Determines whether the drop query valiadtes the type as well
            /// </summary>
            public bool TypeValidation { get; set; }
            /// <summary>
            /// Get or set value to specify whether to force the operation and make the type itself potentially invalid
            /// </summary>
            public bool DropTypeIfDependenciesExist { get; set; }
            /// <summary>
            /// Get or set value to specify whether to drop the view if referential contraints exists!
            /// </summary>
            public bool DropViewAllreferentialContraints { get; set; }
            /// <summary>
            /// Get or set value to specify whether to package body for the parent Package
            /// </summary>
            public bool DropPackageBody { get; set; }
            /// <summary>
            /// Get or set value to specify whether to retain the materialized view as table.
            /// </summary>
            public bool RetainMaterializedView { get; set; }
            /// <summary>
            /// Get or set value to specify whether to drop the domain index and corresponding index type as well.
            /// </summary>
            public bool DropDomainIndex { get; set; }
            /// <summary>
            /// Get or set value to specify whether to drop the public database link specifically.
            /// </summary>
            public bool DropPublicDatabaseLink { get; set; }
            /// <summary>
            /// Get or set value to specify whether to include objects
            /// contained within the schema being removed
            /// </summary>
            public bool DropAllUserObjects { get; set; }
            /// <summary>
            /// Get or set value to specify whether to drop all the dependencies.
            /// </summary>
            public bool DropConstraintAllReferential { get; set; }
            /// <summary>
            /// Determines whether the synonym is public or not
            /// </summary>
            public bool DropPublicSynonym { get; set; }
            #endregion
            #region Public Functions
            /// <summary>
            /// Generates the the DROP sql statement to drop the object from the database.
            /// </summary>
            /// <returns>Returns string containing the DROP sql statement</returns>
            public string GenerateDropSQL()
            {
                // Returns an empty string when the object type has no case below. Names are put
                // into the text exactly as given, with no quoting or escaping, so the caller
                // supplies them already in valid form.
                string SQL = string.Empty;
                string propAdd = string.Empty;
                switch (this.ObjectType)
                {
                    //Drop User or Database...
                    case clsGlobal.eObjectType.Other_Users:
                    // Other_Users and Database share a branch. On a SQL connection this drops a
                    // database. On any other connection it drops a user, with CASCADE when
                    // DropAllUserObjects is set.
                    case clsGlobal.eObjectType.Database:
                        if (this.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                        {
                            SQL = string.Format("DROP DATABASE {0}", this.ObjectName);
                        }
                        else
                        {
                            if (this.DropAllUserObjects)
                            {
                                propAdd = " CASCADE";
                            }
                            SQL = string.Format("DROP USER {0}{1}", this.ObjectName, propAdd);
                        }
                        break;
                    //Drop Table or the Referential tables and corresponding tables as well...
                    case clsGlobal.eObjectType.Tables:
                        if (this.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                        {
                            SQL = @"DROP TABLE " + this.ObjectName;
                        }
                        else
                        {
                            if (this.DropTableAllreferientialConstraint)
                            {
                                // The trailing space after CONSTRAINTS is what keeps PURGE apart
                                // when both options are set, giving "CASCADE CONSTRAINTS PURGE".
                                propAdd = "CASCADE CONSTRAINTS ";
                            }
                            if (this.DropAndReleaseTable)
                            {
                                propAdd += "PURGE";
                            }
                            SQL = string.Format("DROP TABLE {0} {1} ", this.ObjectName, propAdd);
                        }
                        break;
                    //Drop View
                    case clsGlobal.eObjectType.Views:
                        if (this.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                        {
                            SQL = @"DROP VIEW " + this.ObjectName;
                        }
                        else
                        {
                            if (this.DropViewAllreferentialContraints)
                                propAdd = "CASCADE CONSTRAINTS";
                            SQL = string.Format("DROP VIEW {0} {1}", this.ObjectName, propAdd);
                        }
                        break;
                    //Drop Procedure or Proc
                    case clsGlobal.eObjectType.Procedures:
                        if (this.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                        {
                            SQL = @"DROP PROCEDURE " + this.ObjectName;
                        }
                        else
                            SQL = string.Format("DROP PROCEDURE {0}", this.ObjectName);
                        break;
                    //Drop Function
                    case clsGlobal.eObjectType.Functions:
                        if (this.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                        {
                            SQL = @"DROP FUNCTION " + this.ObjectName;
                        }
                        else
                            SQL = string.Format("DROP FUNCTION {0}", this.ObjectName);
                        break;
                    //Drop Table Column
                    case clsGlobal.eObjectType.Columns:
                        SQL = string.Format("ALTER TABLE {0} DROP COLUMN {1}", this.ParentObjectName, this.ObjectName);
                        break;
                    //Drop  table Primary Key
                    case clsGlobal.eObjectType.Keys:
                    case clsGlobal.eObjectType.Constraints:
                        // CASCADE is added only on Oracle. On SQL Server the constraint is dropped
                        // with no suffix whatever the flag says.
                        if (this.ConnectionType == clsGlobal.eDBConnectionType.ORACLE && this.DropConstraintAllReferential)
                        {
                            propAdd = " CASCADE";
                        }
                        SQL = string.Format("ALTER TABLE {0} DROP CONSTRAINT {1}{2}", this.ParentObjectName, this.ObjectName, propAdd);
                        break;
                    //Drop Table Trigger
                    case clsGlobal.eObjectType.Triggers:
                        if (this.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                        {
                            SQL = string.Format("DROP TRIGGER {0}", this.ObjectName);
                        }
                        else
                            SQL = string.Format("DROP TRIGGER {0}", this.ObjectName);
                        break;
                    case clsGlobal.eObjectType.Indexes:
                        if (this.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                            SQL = string.Format("DROP INDEX {0} ON {1}", this.ObjectName, this.ParentObjectName);
                        else
                        {
                            if (this.DropDomainIndex)
                            {
                                propAdd = " FORCE";
                            }
                            SQL = string.Format("DROP INDEX {0}{1}", this.ObjectName, propAdd);
                        }
                        break;
                    case clsGlobal.eObjectType.Roles:
                        SQL = string.Format("DROP ROLE {0}",this.ObjectName);
                        break;
                    case clsGlobal.eObjectType.Schemas:
                        SQL = string.Format("DROP SCHEMA {0}",this.ObjectName);
                        break;
                    case clsGlobal.eObjectType.Packages:
                        // The PACKAGE case has no connection check, so it always builds Oracle
                        // syntax. With DropPackageBody set only the body is dropped, giving "DROP
                        // PACKAGE BODY name".
                        if (this.DropPackageBody)
                            propAdd = " BODY";
                        SQL = string.Format("DROP PACKAGE{0} {1}", propAdd, this.ObjectName);
                        break;
                    case clsGlobal.eObjectType.Queues:
                        // The name goes inside a quoted string literal, so a quote in the name
                        // would end that literal.
                        SQL = string.Format("BEGIN\n" +
                                            "\tDBMS_AQADM.DROP_QUEUE (queue_name => '{0}');" +
                                            "\nEND;" ,this.ObjectName);
                        break;
                    case clsGlobal.eObjectType.Queues_Tables:
                        SQL = string.Format("BEGIN\n" +
                                            "\tDBMS_AQADM.DROP_QUEUE_TABLE (queue_table => '{0}');" +
                                            "\nEND;", this.ObjectName);
                        break;
                    case clsGlobal.eObjectType.Types:
                        if (this.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                            SQL = string.Format("DROP TYPE {0}", this.ObjectName);
                        else 
                        {
                            // FORCE takes precedence, so VALIDATE is used only when FORCE is not
                            // set. The two are never combined.
                            if (this.DropTypeIfDependenciesExist)
                                propAdd = "FORCE";
                            else if (this.TypeValidation)
                                propAdd = "VALIDATE";
                            SQL = string.Format("DROP TYPE {0} {1}", this.ObjectName, propAdd);
                        }
                        break;
                    case clsGlobal.eObjectType.Sequences:
                        SQL = string.Format("DROP SEQUENCE {0}",this.ObjectName);
                        break;
                    case clsGlobal.eObjectType.Materialized_Views:
                        if (this.RetainMaterializedView)
                            propAdd = "PRESERVE TABLE";
                        SQL = string.Format("DROP MATERIALIZED VIEW {0} {1}", this.ObjectName,propAdd);
                        break;
                    case clsGlobal.eObjectType.Materialized_Views_Logs:
                        SQL = string.Format("DROP MATERIALIZED VIEW LOG ON {0}", this.ObjectName);
                        break;
                    //Drop Synonyms for user or public...
                    case clsGlobal.eObjectType.Synonyms:
                        if (this.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                            SQL = string.Format("DROP SYNONYM {0}", this.ObjectName);
                        else
                        {
                            if (this.DropSynonymIfDependenciesExist)
                                propAdd = " FORCE";
                            // PUBLIC comes from DropPublicSynonym and FORCE from
                            // DropSynonymIfDependenciesExist, and the two can be combined, giving
                            // "DROP PUBLIC SYNONYM name FORCE".
                            SQL = string.Format("DROP" + ((this.DropPublicSynonym) ? " PUBLIC" : "") + " SYNONYM {0}{1}", this.ObjectName, propAdd);
                        }
                        break;
                    //Drop Database Links for public...
                    case clsGlobal.eObjectType.Database_Links:
                        if (this.DropPublicDatabaseLink)
                            propAdd = " PUBLIC";
                        // PUBLIC is added with no connection check, so this branch builds Oracle
                        // syntax whatever the connection type.
                        SQL = string.Format("DROP{0} DATABASE LINK {1}",propAdd,this.ObjectName);
                        break;
                    //Drop Oracle Directory...
                    case clsGlobal.eObjectType.Directories:
                        SQL = string.Format("DROP DIRECTORY {0}", this.ObjectName);
                        break;
                    //Drop Table Space for Oracle | Filegroup for MS SQL Server...
                    case clsGlobal.eObjectType.TableSpace:
                        // Deleting data files takes precedence over keeping them. INCLUDING
                        // CONTENTS is added only when one of the two options is set, and CASCADE
                        // CONSTRAINTS can be added either way. For example, with delete and
                        // cascade both set the suffix is " INCLUDING CONTENTS AND DATAFILES
                        // CASCADE CONSTRAINTS".
                        if (this.DeleteAssociatedOSFiles)
                            propAdd = "AND DATAFILES";
                        else if (this.LeaveOSFiles)
                            propAdd = "KEEP DATAFILES";
                        if (propAdd != string.Empty)
                            propAdd = " INCLUDING CONTENTS " + propAdd;
                        if (this.DropTbSpaceAllreferentialContraints)
                            propAdd += " CASCADE CONSTRAINTS";
                        SQL = string.Format("DROP TABLESPACE {0}{1}",this.ObjectName,propAdd);
                        break;
                    //Drop CLR Assembly for MS SQL Server...
                    case clsGlobal.eObjectType.Assemblies:
                        SQL = string.Format("DROP ASSEMBLY {0}",this.ObjectName);
                        break;
                    //Drop Table rows Statistics for MS SQL Server...
                    //Drop Prallel execution statistics for Oracle...
                    case clsGlobal.eObjectType.Statistics:
                        // The statistics name is written as Parent.Object, so ParentObjectName
                        // must be set for this branch.
                        SQL = string.Format("DROP STATISTICS {0}.{1}", this.ParentObjectName, this.ObjectName);
                        break;
                    //Drop Assymetric Key Table for MS SQL Server...
                    case clsGlobal.eObjectType.Assymetric_keys:
                        SQL = string.Format("DROP ASYMMETRIC KEY {0}", this.ObjectName);
                        break;
                    //Drop Certificates for MS SQL Server...
                    case clsGlobal.eObjectType.Certificates:
                        SQL = string.Format("DROP CERTIFICATE {0}", this.ObjectName);
                        break;
                    //Drop Symetric Keys for MS SQL Server...
                    case clsGlobal.eObjectType.Symetric_keys:
                        // The key is closed before it is dropped, as two statements separated by a
                        // semicolon and a newline in one string. Whatever runs the text has to
                        // accept more than one statement.
                        SQL = string.Format("CLOSE SYMMETRIC KEY {0};\n", this.ObjectName);
                        SQL += string.Format("DROP SYMMETRIC KEY {0}", this.ObjectName);
                        break;
                    //Drop Database Audit Specifications for MS SQL Server...
                    case clsGlobal.eObjectType.Database_Audit_Specifications:
                        SQL = string.Format("DROP DATABASE AUDIT SPECIFICATION {0}", this.ObjectName);
                        break;
                    //Drop User (ORACLE)
                    case clsGlobal.eObjectType.Users:
                        // CASCADE is added only on Oracle with DropAllUserObjects set. Every other
                        // case gives a plain DROP USER.
                        if (this.ConnectionType == clsGlobal.eDBConnectionType.ORACLE && this.DropAllUserObjects)
                            propAdd = " CASCADE";
                        SQL = string.Format("DROP USER {0}{1}", ObjectName, propAdd);
                        break;
                }
                return SQL;
            }
            #endregion
        }
        #endregion
        //**********************************************************************************************************************************************//
        #region ServerDBProperties
        public partial class ServerDBProperties
        {
            #region SQL
            public partial class SQLProperties
            {
                #region SQL Public Properties
                public string ConnectionString
                {
                    get;
                    set;
                }
                #endregion
                #region SQL Public Functions
                #region Server Configuration
                /// <summary>
                /// Gets the server genral details as per the DBMS connection.
                /// </summary>
                /// <returns>Returns Database General Details</returns>
                public ServerGeneralDetails GetServerGeneralDetails()
                {
                    ServerGeneralDetails ServerDetails = new ServerGeneralDetails();
                    try
                    {
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, clsScript.SQLScript.ServerDBProperty.ServerGeneralDetails(), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            PropertyInfo[] properties = ServerDetails.GetType().GetProperties();
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                for (int i = 0; i < properties.Length; i++)
                                {
                                    // Rows are matched to properties by name, ignoring case, and
                                    // each match writes Character_Value as a string. Names with no
                                    // matching property are skipped, and a property with no
                                    // matching row keeps its default.
                                    if (dr["Name"].ToString().ToUpper().Equals(properties[i].Name.ToUpper()))
                                    {
                                        ServerDetails.GetType().GetProperty(properties[i].Name).SetValue(ServerDetails, dr["Character_Value"].ToString(), null);
                                        break;
                                    }
                                }
                            }
                        }
                        //complete version string
                        object obj = clsExecution.ExecuteCmdScalar(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, "SELECT @@version", true);
                        // @@version text is split on tabs; when a second piece parses as a date it
                        // is taken out of the version lines and shown as the install date, and
                        // every other piece is joined back one per line.
                        var strVersionInfo = (obj != null ? obj.ToString() : "(N/A)").Split('\t').ToList();
                        //installtion date
                        DateTime installDate;
                        // The date is read only when there are at least two tab-separated pieces,
                        // so a single-piece version string leaves Installed unset.
                        if (strVersionInfo.Count > 1 && DateTime.TryParse(strVersionInfo[1], out installDate))
                        {
                            strVersionInfo.RemoveAt(1);
                            ServerDetails.Installed = installDate.ToString();
                        }
                        ServerDetails.Version = string.Join("\r\n", strVersionInfo.ToArray());
                        //start time
                        long msTicks = Convert.ToInt64(clsExecution.ExecuteCmdScalar(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, "SELECT ms_ticks FROM sys.dm_os_sys_info", true));
                        // ms_ticks counts milliseconds since the host machine started, so the
                        // start time is worked out by going back that far from the local clock.
                        // For example, 3,600,000 ticks gives one hour before now.
                        ServerDetails.Started = DateTime.Now.AddMilliseconds(-msTicks);
                        //instance
                        obj = clsExecution.ExecuteCmdScalar(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, "SELECT @@SERVICENAME", true);
                        ServerDetails.Instance = obj != null ? obj.ToString() : "(N/A)";
                        //process id
                        obj = clsExecution.ExecuteCmdScalar(clsGlobal.eDBConnectionType.SQL, ConnectionString, "SELECT ServerProperty('ProcessID')", true);
                        ServerDetails.Process_ID = obj != null ? obj.ToString() : "(N/A)";
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return ServerDetails;
                }
                /// <summary>
                /// Gets the server advanced details as per the DBMS connection.
                /// </summary>
                /// <returns>Returns Database Advanced Details</returns>
                public ServerAdvancedDetails GetServerAdvancedDetails()
                {
                    ServerAdvancedDetails ServerDetails = new ServerAdvancedDetails();
                    try
                    {
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, clsScript.SQLScript.ServerDBProperty.ServerAdvanceDetails(), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            DataRowCollection rows = ds.Tables[0].Rows;
                            foreach (var prop in ServerDetails.GetType().GetProperties())
                            {
                                // Only the first row is read, and every property must have a
                                // column with the same name or the indexer throws. A DBNull value
                                // is stored as the text "NULL".
                                var Dval = (rows[0][prop.Name] == DBNull.Value) ? "NULL" : rows[0][prop.Name];
                                prop.SetValue(ServerDetails, Dval, null);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return ServerDetails;
                }
                /// <summary>
                /// Gets the server databases sizes and provides summary of the same.
                /// </summary>
                /// <param name="_ServerDBSummary">Specifies Out Type summary for the databases.</param>
                /// <returns>Returns DataTable containg list of the databases with their total size</returns>
                public DataTable GetServerDatabasesSizes(out ServerDatabaseSummary _ServerDBSummary)
                {
                    DataTable dataSet = new DataTable();
                    _ServerDBSummary = new ServerDatabaseSummary();
                    try
                    {
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, clsScript.SQLScript.ServerDBProperty.ServerDatabasesSizes(), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dataSet = ds.Tables[0];
                            _ServerDBSummary.No_Of_Databases = dataSet.Rows.Count;
                            int size = 0;
                            foreach (DataRow dr in dataSet.Rows)
                            {
                                // Column 1 is cast straight to int, so the script has to return an
                                // int there. A row holding DBNull or a wider type throws, and a
                                // sum above int.MaxValue wraps around.
                                size += (int)dr[1];
                            }
                            // The division is integer division by 1,000,000, so the result is
                            // truncated. For example, a total of 2,500,000 shows as "2 (MB)".
                            _ServerDBSummary.Total_Database_Size = ((size / 1000000).ToString() + " (MB)");
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return dataSet;
                }
                #endregion
                #region Server Performance
                /// <summary>
                /// Gets the Database Memory Usage.
                /// </summary>
                /// <param name="_ServerDBMem">Specifies the OUT summary of the memory</param>
                /// <returns>Returns DataTable containg information about the memory usage</returns>
                public DataTable GetServerMemory(out ServerDatabaseMemory _ServerDBMem)
                {
                    DataTable dataSet = new DataTable();
                    _ServerDBMem = new ServerDatabaseMemory();
                    try
                    {
                        DataSet Mem_Usage = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, clsScript.SQLScript.ServerDBProperty.ServerMemoryUsage(string.Empty), false);
                        // Both scripts run before either result is read, so a failure in the
                        // second means neither result is used.
                        DataSet Total_Usage = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, clsScript.SQLScript.ServerDBProperty.ServerTotalMemoryUsage(), false);
                        if (Total_Usage != null && Total_Usage.Tables.Count > 0)
                        {
                            dataSet = Total_Usage.Tables[0];
                            // Row 0 column 0 holds the total and column 1 the largest free size.
                            // Each is divided by 1000 before " (MB)" is added, so 8,192,000 shows
                            // as "8192 (MB)".
                            double totalvalue = Convert.ToDouble(dataSet.Rows[0][0].ToString());
                            _ServerDBMem.TotalAvailableMemory = (totalvalue / 1000).ToString() + " (MB)";
                            totalvalue = Convert.ToDouble(dataSet.Rows[0][1].ToString());
                            _ServerDBMem.Max_Free_Size = (totalvalue / 1000).ToString() + " (MB)";
                        }
                        dataSet = null;
                        // The method returns the per-usage table, not the totals table. The empty
                        // catch below swallows every error, so any failure returns whatever
                        // dataSet held when it happened, which is an empty table or null.
                        dataSet = Mem_Usage.Tables[0];
                    }
                    catch { }
                    return dataSet;
                }
                /// <summary>
                /// Gets the Server Processors Performance data.
                /// </summary>
                /// <returns>Returns DataTable containg the Server Processors Performance data</returns>
                public DataTable GetServerProcessors()
                {
                    DataTable dataSet = new DataTable();
                    try
                    {
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, clsScript.SQLScript.ServerDBProperty.ServerPerformance(), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dataSet = ds.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return dataSet;
                }
                #endregion
                #region Server Connections and UI
                /// <summary>
                /// Gets all the server connections
                /// </summary>
                /// <returns>Returns DataTable containing all the server connections</returns>
                public DataTable GetServerConnections()
                {
                    DataTable dataSet = new DataTable();
                    try
                    {
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, clsScript.SQLScript.ServerDBProperty.SQLServerSessions(), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dataSet = ds.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return dataSet;
                }
                /// <summary>
                /// Gets all the server connections as per the client network address
                /// </summary>
                /// <param name="Client_net_Address">Specifies the Client network address</param>
                /// <returns>Returns DataTable containing all the server connections</returns>
                public DataTable GetServerConnections(string Client_net_Address)
                {
                    DataTable dataSet = new DataTable();
                    try
                    {
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, clsScript.SQLScript.ServerDBProperty.ServerConnection(Client_net_Address), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dataSet = ds.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return dataSet;
                }
                #endregion
                #region Server Security
                /// <summary>
                /// Gets all the server logins roles and permissions
                /// </summary>
                /// <returns>Returns DataTable containing all the roles for the server logins</returns>
                public DataTable GetServerLoginsRoles()
                {
                    DataTable dataSet = new DataTable();
                    try
                    {
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, clsScript.SQLScript.ServerDBProperty.ServerPrincipal(), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dataSet = ds.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return dataSet;
                }
                /// <summary>
                /// Gets all the server login permissions
                /// </summary>
                /// <param name="Permission">Specifies User name for which the permission needs to be checked</param>
                /// <returns>Returns DataTable containing all the permissions for the server logins</returns>
                public DataTable GetServerLoginsRolesPermissions(string Permission)
                {
                    DataTable dt = new DataTable("Permission");
                    dt.Columns.Add("PERMISSION", "".GetType());
                    dt.Columns.Add("GRANTOR", "".GetType());
                    dt.Columns.Add("GRANT", "".GetType());
                    dt.Columns.Add("WITHGRANT", "".GetType());
                    dt.Columns.Add("DENY", "".GetType());
                    dt.Columns.Add("REVOKE", "".GetType());

                    try
                    {
                        DataSet AllPermissions = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, clsScript.SQLScript.ServerDBProperty.ServerUserPermission(), false);
                        DataSet UserPermissions = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, clsScript.SQLScript.ServerDBProperty.ServerPermission(Permission), false);
                        // The array is laid out as PERMISSION, GRANTOR, GRANT, WITHGRANT, DENY,
                        // REVOKE, the same order as the columns added above.
                        var PermissionRow = new object[6];
                        // Each permission in the full list gets one output row. Its four state
                        // flags start as false and are then set from the first matching row for
                        // this user.
                        foreach (DataRow row in AllPermissions.Tables[0].Rows)
                        {
                            PermissionRow[0] = row["permission_name"];
                            PermissionRow[1] = row["GRANTOR"];
                            PermissionRow[2] = false;
                            PermissionRow[3] = false;
                            PermissionRow[4] = false;
                            PermissionRow[5] = false;
                            // Only the first row whose permission_name matches is looked at, and
                            // every branch breaks. One flag at most is set per permission, and an
                            // unknown state leaves all four false.
                            foreach (DataRow dp in UserPermissions.Tables[0].Rows)
                            {
                                if (PermissionRow[0].ToString() == dp["permission_name"].ToString())
                                {
                                    if (dp["state_desc"].ToString().Trim().ToUpper().Equals("DENY"))
                                    {
                                        PermissionRow[4] = true;
                                        break;
                                    }
                                    else if (dp["state_desc"].ToString().Trim().ToUpper().Equals("REVOKE"))
                                    {
                                        PermissionRow[5] = true;
                                        break;
                                    }
                                    else if (dp["state_desc"].ToString().Trim().ToUpper().Equals("GRANT"))
                                    {
                                        PermissionRow[2] = true;
                                        break;
                                    }
                                    else if (dp["state_desc"].ToString().Trim().ToUpper().Equals("GRANT_WITH_GRANT_OPTION"))
                                    {
                                        PermissionRow[3] = true;
                                        break;
                                    }
                                    else
                                        break;
                                }
                            }
                            // The same object array is reused for every row. This works because
                            // Rows.Add copies the values into the new row when it is called.
                            dt.Rows.Add(PermissionRow);
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return dt;
                }
                #endregion
                #region Server Users
                /// <summary>
                /// Gets all the active users in the Server.
                /// </summary>
                /// <param name="DatabaseName">Specifies the database Name for which 'Active Users" needs to be fetched. Default is ALL databases.</param>
                /// <returns>Returns DataTable containing all the Users.</returns>
                /// <remarks>Active Users means current Users (which is activated as per now)</remarks>
                public DataTable GetServerDBActiveUsers(string DatabaseName)
                {
                    DataTable dt = new DataTable("Users");
                    dt.Columns.Add("database_name", "".GetType());
                    dt.Columns.Add("No_Of_Users", "".GetType());

                    try
                    {
                        DataSet dsUsers = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, clsScript.SQLScript.ServerDBProperty.ServerDBUsers(), false);
                        bool IsFound;
                        var NewRow = new object[2];
                        // Counts sessions per database, leaving out rows whose host name is "."
                        // once trimmed. The first session for a database adds a row with count 1,
                        // and each later one adds 1 to it.
                        foreach (DataRow SessionRow in dsUsers.Tables[0].Rows)
                        {
                            IsFound = false;
                            foreach (DataRow CountRow in dt.Rows)
                            {
                                // An existing database row is matched before the empty-name check
                                // below. Rows with an empty DBName can still add to a count only
                                // if an empty-named row already exists, and the code never adds
                                // one.
                                if (SessionRow["DBName"].ToString() == CountRow["database_name"].ToString() && !SessionRow["HostName"].ToString().Trim().Equals("."))
                                {
                                    // An empty DatabaseName counts every database. Any other value
                                    // counts only that database. A null name matches neither
                                    // branch, so nothing is ever added.
                                    if (DatabaseName == string.Empty)
                                        CountRow["No_Of_Users"] = Convert.ToInt32(CountRow["No_Of_Users"]) + 1;
                                    else if (DatabaseName == SessionRow["DBName"].ToString())
                                        CountRow["No_Of_Users"] = Convert.ToInt32(CountRow["No_Of_Users"]) + 1;
                                    IsFound = true;
                                    break;
                                }
                            }
                            if (!IsFound && SessionRow["DBName"].ToString() != string.Empty && !SessionRow["HostName"].ToString().Trim().Equals("."))
                            {
                                if (DatabaseName == string.Empty)
                                {
                                    NewRow[0] = SessionRow["DBName"];
                                    NewRow[1] = 1;
                                    dt.Rows.Add(NewRow);
                                }
                                else if (DatabaseName == SessionRow["DBName"].ToString())
                                {
                                    NewRow[0] = SessionRow["DBName"];
                                    NewRow[1] = 1;
                                    dt.Rows.Add(NewRow);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return dt;
                }
                /// <summary>
                /// Gets the particular database as per the user pass
                /// </summary>
                /// <param name="DatabaseName">Specifies Database Name from which get the user</param>
                /// <returns>Returns COMPLETE book of Users as DataTable</returns>
                public DataTable GetServerDBActiveUsersDetails(string DatabaseName)
                {
                    DataView dataView;
                    try
                    {
                        DataSet dsUsers = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, clsScript.SQLScript.ServerDBProperty.ServerDBUsers(), false);
                        dataView = dsUsers.Tables[0].AsDataView();
                        // Single quotes in the name are doubled so the RowFilter string literal
                        // stays well-formed. A null name becomes empty and matches only rows with
                        // an empty DBName.
                        string rowFilter = " Trim(HostName) <> '.' AND DBName = '" + (DatabaseName ?? string.Empty).Replace("'", "''") + "'";
                        dataView.RowStateFilter = DataViewRowState.CurrentRows;
                        dataView.RowFilter = rowFilter;
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    // If the query or filter threw, the rethrow above keeps this line from running
                    // with an unassigned view.
                    return dataView.ToTable();
                }
                #endregion
                #region Database
                /// <summary>
                /// Gets the database general details as per the DBMS connection.
                /// </summary>
                /// <returns>Returns Database General Details</returns>
                public DatabaseGeneralDetails GetDatabaseGeneralDetails(string DatabaseName)
                {
                    DatabaseGeneralDetails DatabaseDetail = new DatabaseGeneralDetails();
                    try
                    {
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, clsScript.SQLScript.ServerDBProperty.DatabasesGeneralDetails(DatabaseName), false);
                        DataTable dt = clsExecution.getTableData(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, clsScript.SQLScript.ServerDBProperty.DatabaseCollation(DatabaseName), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            var properties = DatabaseDetail.GetType().GetProperties();
                            var rows = ds.Tables[0].Rows;
                            foreach (var prop in properties)
                            {
                                // Collation comes from the separate collation query, and only when
                                // that query returned a row. Every other property is read from row
                                // 0 of the general-details result, and each of those properties
                                // needs a column of the same name.
                                if (prop.Name != "Collation")
                                    DatabaseDetail.GetType().GetProperty(prop.Name).SetValue(DatabaseDetail, rows[0][prop.Name].ToString(), null);
                                else if (dt.Rows.Count > 0)
                                    DatabaseDetail.GetType().GetProperty(prop.Name).SetValue(DatabaseDetail, dt.Rows[0][prop.Name].ToString(), null);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return DatabaseDetail;
                }
                /// <summary>
                /// Gets the database Files for the database
                /// </summary>
                /// <returns>Returns DataTable contraining Database Files</returns>
                public DataTable GetDatabaseFiles(string DatabaseName)
                {
                    DataTable dataSet = new DataTable();
                    try
                    {
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, clsScript.SQLScript.ServerDBProperty.DatabasesGeneralDetails(DatabaseName), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            // The general-details script returns the files as its second result
                            // table. A result with only one table throws here even though the
                            // guard passed.
                            dataSet = ds.Tables[1];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return dataSet;
                }
                /// <summary>
                /// Gets the database Files Groups
                /// </summary>
                /// <returns>Returns DataTable contraining Database File groups</returns>
                public DataTable GetDatabaseFileGroups()
                {
                    DataTable dataSet = new DataTable();
                    try
                    {
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, clsScript.SQLScript.ServerDBProperty.DatabasesFilesGroup(), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dataSet = ds.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return dataSet;
                }
                /// <summary>
                /// Gets all the database logins roles
                /// </summary>
                /// <returns>Returns DataTable containing all the roles for the database logins</returns>
                public DataTable GetDatabaseLoginsRoles()
                {
                    DataTable dataSet = new DataTable();
                    try
                    {
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, clsScript.SQLScript.ServerDBProperty.DatabasePrincipals(), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dataSet = ds.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return dataSet;
                }
                /// <summary>
                /// Gets all the table logins roles
                /// </summary>
                /// <returns>Returns DataTable containing all the roles for the table logins</returns>
                public DataTable GetTableLoginsRoles()
                {
                    DataTable dataSet = new DataTable();
                    try
                    {
                        // Runs the same DatabasePrincipals script as GetDatabaseLoginsRoles, so
                        // both methods return the same table.
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, clsScript.SQLScript.ServerDBProperty.DatabasePrincipals(), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dataSet = ds.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return dataSet;
                }
                /// <summary>
                /// Gets all the server login permissions
                /// </summary>
                /// <param name="Permission">Specifies User name for which the permission needs to be checked</param>
                /// <returns>Returns DataTable containing all the permissions for the server logins</returns>
                public DataTable GetDatabaseLoginsRolesPermissions(string Permission)
                {
                    DataTable dt = new DataTable("Permission");
                    dt.Columns.Add("PERMISSION", "".GetType());
                    dt.Columns.Add("GRANTOR", "".GetType());
                    dt.Columns.Add("GRANT", "".GetType());
                    dt.Columns.Add("WITHGRANT", "".GetType());
                    dt.Columns.Add("DENY", "".GetType());
                    dt.Columns.Add("REVOKE", "".GetType());

                    try
                    {
                        DataSet AllPermissions = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, clsScript.SQLScript.ServerDBProperty.DatabaseUserPermissions(), false);
                        DataSet UserPermissions = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, clsScript.SQLScript.ServerDBProperty.DatabasePermission(Permission), false);
                        var PermissionRow = new object[6];
                        // Same first-match-per-permission logic as the server version above, here
                        // run over the database permission queries.
                        foreach (DataRow row in AllPermissions.Tables[0].Rows)
                        {
                            PermissionRow[0] = row["permission_name"];
                            PermissionRow[1] = row["GRANTOR"];
                            PermissionRow[2] = false;
                            PermissionRow[3] = false;
                            PermissionRow[4] = false;
                            PermissionRow[5] = false;
                            foreach (DataRow dp in UserPermissions.Tables[0].Rows)
                            {
                                if (PermissionRow[0].ToString() == dp["permission_name"].ToString())
                                {
                                    if (dp["state_desc"].ToString().Trim().ToUpper().Equals("DENY"))
                                    {
                                        PermissionRow[4] = true;
                                        break;
                                    }
                                    else if (dp["state_desc"].ToString().Trim().ToUpper().Equals("REVOKE"))
                                    {
                                        PermissionRow[5] = true;
                                        break;
                                    }
                                    else if (dp["state_desc"].ToString().Trim().ToUpper().Equals("GRANT"))
                                    {
                                        PermissionRow[2] = true;
                                        break;
                                    }
                                    else if (dp["state_desc"].ToString().Trim().ToUpper().Equals("GRANT_WITH_GRANT_OPTION"))
                                    {
                                        PermissionRow[3] = true;
                                        break;
                                    }
                                    else
                                        break;
                                }
                            }
                            dt.Rows.Add(PermissionRow);
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return dt;
                }
                /// <summary>
                /// Gets the database option properties as per the DBMS connection.
                /// </summary>
                /// <returns>Returns Database Options Details</returns>
                public DatabaseOptionsDetails GetDatabaseOptionDetails(string DatabaseName)
                {
                    DatabaseOptionsDetails OptionsDetail = new DatabaseOptionsDetails();
                    try
                    {
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, this.ConnectionString, clsScript.SQLScript.ServerDBProperty.DatabasesOptionDetails(DatabaseName), false);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            var properties = OptionsDetail.GetType().GetProperties();
                            var rows = ds.Tables[0].Rows;
                            foreach (var prop in properties)
                            {
                                // Only row 0 is used, and every public property of the options
                                // class must exist as a column or the indexer throws.
                                OptionsDetail.GetType().GetProperty(prop.Name).SetValue(OptionsDetail, rows[0][prop.Name].ToString(), null);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return OptionsDetail;
                }

                /// <summary>
                /// Gets the database Query History which has been executed
                /// </summary>
                /// <returns>Returns DataTable contraining Database Query History</returns>
                public DataTable GetDatabaseQueryHistory(string ConnectionString)
                {
                    DataTable dataSet = new DataTable();
                    try
                    {
                        // Uses the connection string passed in as a parameter, not the
                        // ConnectionString property, which this parameter hides inside the method.
                        DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.SQL, ConnectionString, clsScript.SQLScript.ServerDBProperty.DatabaseQueryHistory(), false);

                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dataSet = ds.Tables[0];
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    return dataSet;
                }
                #endregion
                #endregion

                #region ServerDBProperties [Class]
                public partial class ServerGeneralDetails
                {
                    private string _PhysicalMemory;
                    /// <summary>
                    /// Get or set the Product Name (like Oracle, Sybase ASE, IBM DB2).
                    /// </summary>
                    [ReadOnly(true)]
                    [Category("Name")]
                    [DisplayName("Product Name")]
                    public string ProductName { get; set; }
                    /// <summary>
                    /// Get or set the Database Server Version.
                    /// </summary>
                    [ReadOnly(true)]
                    [Category("Name")]
                    [DisplayName("Product Version")]
                    public string ProductVersion { get; set; }
                    /// <summary>
                    /// Get or set the Language of the SQL Server.
                    /// </summary>
                    [ReadOnly(true)]
                    [Category("Name")]
                    [DisplayName("Language")]
                    public string Language { get; set; }
                    /// <summary>
                    /// The Operating System platform where the server is hosted.
                    /// </summary>
                    [ReadOnly(true)]
                    [Category("Name")]
                    [DisplayName("Platform")]
                    public string Platform { get; set; }
                    /// <summary>
                    /// Comments about the Database Server.
                    /// </summary>
                    [ReadOnly(true)]
                    [Category("Name")]
                    [DisplayName("Comments")]
                    public string Comments { get; set; }
                    /// <summary>
                    /// Company Nam behind the version installed.
                    /// </summary>
                    [ReadOnly(true)]
                    [Category("Name")]
                    [DisplayName("Company Name")]
                    public string CompanyName { get; set; }
                    /// <summary>
                    /// Specifies the File Description of the Database Server.
                    /// </summary>
                    [ReadOnly(true)]
                    [Category("Name")]
                    [DisplayName("File Description")]
                    public string FileDescription { get; set; }
                }
                #endregion
            }
            #endregion
        }
        #endregion
    }
}
