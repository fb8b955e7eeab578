/*
 * Runs SQL Server backup and restore statements and reports their progress through an event,
 * builds RESTORE statement text from restore parameters, and reshapes the results of Oracle
 * scripts into DataSets. BackupDatabase and RestoreDatabase follow the same path: raise a summary,
 * open a connection whose InfoMessage handler forwards each server message, run the text built by
 * the parameter objects, then dispose everything in finally and raise one last event with
 * ProcessIsComplete set. Every raise reuses one event-args instance, changed in place between
 * raises. GetRestoreSyntax writes the statement body and calls getWITHOPTIONS for its WITH clause.
 * ManageORACLE runs scripts through clsExecution.getData against its ConnectionString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Oracle.ManagedDataAccess.Client;

namespace VellaTro.ControlClass
{
    public partial class clsManagement
    {       
        public partial class BackupRestoreDatabase
        {
            /// <summary>
            /// Runs one backup or restore at a time with the settings held in
            /// BackupRestoreSQLDBclx, and sends every status line to subscribers of
            /// BackupRestoreSQLDBProcess. The connection, command and reader are fields, so the
            /// finally blocks can dispose whatever was created before a failure.
            /// </summary>
            public class SQLBackupRestoreProcess
            {
                /// <summary>
                /// Source of BackupParametersSQL and RestoreParametersSQL, and of DatabaseExist,
                /// which SaveSQLConnection uses.
                /// </summary>
                private BackupRestoreDatabase_SQL BackupRestoreSQLDBclx;
                /// <summary>
                /// One instance passed to every event raise. Flags set on it stay set: after an
                /// exception, ErrorOccurred is still true when the finally block raises the
                /// completion event, and ProcessIsComplete stays true on any later run with this
                /// instance.
                /// </summary>
                BackupRestoreSQLDBEventArgs _BackupRestoreSQLArgs;
                /// <summary>
                /// Server and database settings. Backup connects with GetConnectionString and
                /// restore with GetServerConnectionString; SaveSQLConnection clones them.
                /// </summary>
                private clsConnections.SQLDBConnections _SQLDBConnections;
                SqlConnection sqlConnection;
                SqlDataReader sqlReader;
                /// <summary>
                /// A new command is created on each run and disposed in finally, so after a run
                /// this property refers to a disposed command.
                /// </summary>
                public SqlCommand sqlCommand { get;set;}
                /// <summary>
                /// Set only by RestoreDatabase, and only for the file-list, header and label
                /// options, from the first result set the server returns. Other runs leave the
                /// previous value in place.
                /// </summary>
                public DataTable outputData { get; set; }

                /// <summary>
                /// Target file handed to clsGeneral.SaveSQLConnection when a restore creates a
                /// database other than the connection's own.
                /// </summary>
                public string SQLConnectionFileName { get; set; }

                /// <summary>
                /// Read only after the statement has finished, to hold back the success message.
                /// Setting it does not stop a statement that is running.
                /// </summary>
                public bool CancelOperation { get; set; }

                /// <summary>
                /// Only stores its arguments and creates the shared event args; no connection is
                /// opened until a backup or restore starts.
                /// </summary>
                public SQLBackupRestoreProcess(BackupRestoreDatabase_SQL BackupRestoreSQLDBclx, clsConnections.SQLDBConnections _SQLDBConnections)
                {
                    this.BackupRestoreSQLDBclx = BackupRestoreSQLDBclx;
                    this._BackupRestoreSQLArgs = new BackupRestoreSQLDBEventArgs();
                    this._SQLDBConnections = _SQLDBConnections;
                }

                #region Backup Operations

                /// <summary>
                /// Sends a summary, opens a connection, may change the recovery model, runs the
                /// backup statement and reports the outcome. Exceptions never leave this method:
                /// they become an event with ErrorOccurred set. The finally block always raises one
                /// last event with empty Data and ProcessIsComplete set.
                /// </summary>
                public void BackupDatabase()
                {
                    try
                    {
                        // Builds the first status line from the database name and the devices
                        // joined by ", "; devices A and B appear as 'A, B'. If Backup_Type matches
                        // no case, Data keeps whatever it held before and that is raised.
                        switch (BackupRestoreSQLDBclx.BackupParametersSQL.Backup_Type)
                        {
                            case BackupRestoreDatabase_SQL.BackupDBParameters.eBackupType.Database:
                                _BackupRestoreSQLArgs.Data = string.Format("Backup Database '{0}' to '{1}'", BackupRestoreSQLDBclx.BackupParametersSQL.Database_Name, string.Join(", ", BackupRestoreSQLDBclx.BackupParametersSQL.Backup_Device.ToArray()));
                                break;

                            case BackupRestoreDatabase_SQL.BackupDBParameters.eBackupType.Files_or_filegroups:
                                _BackupRestoreSQLArgs.Data = string.Format("Backup Database '{0}' files or Filegroups to '{1}'", BackupRestoreSQLDBclx.BackupParametersSQL.Database_Name, string.Join(", ", BackupRestoreSQLDBclx.BackupParametersSQL.Backup_Device.ToArray()));
                                break;

                            case BackupRestoreDatabase_SQL.BackupDBParameters.eBackupType.Partial_Backup:
                                _BackupRestoreSQLArgs.Data = string.Format("Partial Backup Database '{0}' to '{1}'", BackupRestoreSQLDBclx.BackupParametersSQL.Database_Name, string.Join(", ", BackupRestoreSQLDBclx.BackupParametersSQL.Backup_Device.ToArray()));
                                break;

                            case BackupRestoreDatabase_SQL.BackupDBParameters.eBackupType.Transaction_Log:
                                // Unlike the other cases, the device list here is not wrapped in
                                // quotes.
                                _BackupRestoreSQLArgs.Data = string.Format("Backup Database '{0}' LOG to {1}", BackupRestoreSQLDBclx.BackupParametersSQL.Database_Name, string.Join(", ", BackupRestoreSQLDBclx.BackupParametersSQL.Backup_Device.ToArray()));
                                break;
                        }

                        OnBackupRestoreSQLDB(_BackupRestoreSQLArgs);

                        // The leading newline lets a subscriber that appends Data to a log start
                        // each status line on a new line.
                        _BackupRestoreSQLArgs.Data = "\nInitializing Connections";
                        OnBackupRestoreSQLDB(_BackupRestoreSQLArgs);
                        sqlConnection = new SqlConnection(_SQLDBConnections.GetConnectionString());
                        // Forwards every informational message the server sends while the
                        // statement runs. Messages containing " percent processed." get no leading
                        // newline, so progress text differs from other messages. The handler runs
                        // during ExecuteNonQuery and ExecuteReader, before those calls return.
                        sqlConnection.InfoMessage += new SqlInfoMessageEventHandler(delegate(object sender, SqlInfoMessageEventArgs e)
                        {
                            if (e.Message.Contains(" percent processed."))
                            {
                                _BackupRestoreSQLArgs.Data = e.Message;
                            }
                            else
                            {
                                _BackupRestoreSQLArgs.Data = "\n" + e.Message;
                            }
                            OnBackupRestoreSQLDB(_BackupRestoreSQLArgs);
                        });

                        sqlConnection.Open();

                        sqlCommand = new SqlCommand();
                        // A timeout of 0 means no limit, so a long backup is not cut off by the
                        // client.
                        sqlCommand.CommandTimeout = 0;
                        sqlCommand.CommandType = CommandType.Text;
                        sqlCommand.Connection = sqlConnection;
                        sqlCommand.NotificationAutoEnlist = true;

                        _BackupRestoreSQLArgs.Data = "\nBackup Process Started......";
                        OnBackupRestoreSQLDB(_BackupRestoreSQLArgs);

                        // For transaction-log backups with a non-blank RecoveryModel, switches the
                        // recovery model first. It targets _SQLDBConnections.Database, not
                        // Database_Name from the backup parameters. A null RecoveryModel throws on
                        // Trim and ends up in the catch block.
                        if (BackupRestoreSQLDBclx.BackupParametersSQL.Backup_Type == BackupRestoreDatabase_SQL.BackupDBParameters.eBackupType.Transaction_Log && BackupRestoreSQLDBclx.BackupParametersSQL.RecoveryModel.Trim() != string.Empty)
                        {
                            sqlCommand.CommandText = string.Format("ALTER DATABASE {0} SET RECOVERY {1}", _SQLDBConnections.Database, BackupRestoreSQLDBclx.BackupParametersSQL.RecoveryModel);
                            sqlCommand.ExecuteNonQuery();
                        }

                        // GetBackupSyntax, on the parameter object, supplies the whole statement.
                        sqlCommand.CommandText = BackupRestoreSQLDBclx.BackupParametersSQL.GetBackupSyntax();
                        // The backup runs inside this call and its progress arrives through
                        // InfoMessage. CloseConnection makes closing the reader also close the
                        // connection. The reader's rows are not read.
                        sqlReader = sqlCommand.ExecuteReader(CommandBehavior.CloseConnection);

                        if (!CancelOperation)
                        {
                            _BackupRestoreSQLArgs.Data = "\n\nBackup Completed Successfully";
                            OnBackupRestoreSQLDB(_BackupRestoreSQLArgs);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the exception message is reported; the stack trace is dropped.
                        _BackupRestoreSQLArgs.Data = "\n" + ex.Message;
                        _BackupRestoreSQLArgs.ErrorOccurred = true;
                        OnBackupRestoreSQLDB(_BackupRestoreSQLArgs);
                    }
                    finally
                    {
                        // Runs on success, on failure and after an early return. Each object is
                        // checked for null because the exception may have happened before it was
                        // created.
                        if (sqlReader != null)
                        {
                            if (!sqlReader.IsClosed)
                                sqlReader.Close();

                            sqlReader.Dispose();
                        }
                        if (sqlCommand != null)
                            sqlCommand.Dispose();

                        if (sqlConnection != null)
                            sqlConnection.Dispose();

                        // Completion signal. A subscriber should check ProcessIsComplete and
                        // ErrorOccurred rather than Data, which is empty here.
                        _BackupRestoreSQLArgs.Data = string.Empty;
                        _BackupRestoreSQLArgs.ProcessIsComplete = true;
                        OnBackupRestoreSQLDB(_BackupRestoreSQLArgs);
                    }
                }
                #endregion

                #region Restore Operations

                /// <summary>
                /// Same flow as BackupDatabase, but it also handles the view and verify options,
                /// whose statements return rows or only messages. For a real restore it may save a
                /// connection entry for the restored database. Exceptions become an error event,
                /// and the finally block always raises the completion event.
                /// </summary>
                public void RestoreDatabase()
                {
                    try
                    {
                        // Picks the first status line. The view and verify cases name only
                        // Backup_Device[0]; an empty device list throws here, which is reported
                        // through the catch block.
                        switch (BackupRestoreSQLDBclx.RestoreParametersSQL.RestoreOption)
                        {
                            case BackupRestoreDatabase_SQL.RestoreDBParameters.eRestoreOption.Restore:
                                _BackupRestoreSQLArgs.Data = string.Format("Restore Database '{0}' from '{1}'", BackupRestoreSQLDBclx.RestoreParametersSQL.Database_Name, string.Join(", ", BackupRestoreSQLDBclx.RestoreParametersSQL.Backup_Device.ToArray()));
                                break;

                            case BackupRestoreDatabase_SQL.RestoreDBParameters.eRestoreOption.View_Backup_set_File_List:
                                _BackupRestoreSQLArgs.Data = "Retrieve the database and log files contained in the backup set on the backup device '" + BackupRestoreSQLDBclx.RestoreParametersSQL.Backup_Device[0] + "'";
                                break;

                            case BackupRestoreDatabase_SQL.RestoreDBParameters.eRestoreOption.View_Backup_set_Header:
                                _BackupRestoreSQLArgs.Data = "Retrieve all the backup header information for all backup sets on the backup device '" + BackupRestoreSQLDBclx.RestoreParametersSQL.Backup_Device[0] + "'";
                                break;

                            case BackupRestoreDatabase_SQL.RestoreDBParameters.eRestoreOption.View_Backup_set_Label:
                                _BackupRestoreSQLArgs.Data = "Retrieve information about the backup media identified by the backup device '" + BackupRestoreSQLDBclx.RestoreParametersSQL.Backup_Device[0] + "'";
                                break;

                            case BackupRestoreDatabase_SQL.RestoreDBParameters.eRestoreOption.Verify_Backup_set:
                                _BackupRestoreSQLArgs.Data = "Verifying and checking whether the backup set on the backup device '" + BackupRestoreSQLDBclx.RestoreParametersSQL.Backup_Device[0] + "' is complete and the entire backup is readable.";
                                break;
                        }
                        OnBackupRestoreSQLDB(_BackupRestoreSQLArgs);

                        _BackupRestoreSQLArgs.Data = "\nInitializing Connections";
                        OnBackupRestoreSQLDB(_BackupRestoreSQLArgs);
                        // Uses GetServerConnectionString, while backup uses GetConnectionString.
                        sqlConnection = new SqlConnection(_SQLDBConnections.GetServerConnectionString());
                        sqlConnection.InfoMessage += new SqlInfoMessageEventHandler(delegate(object sender, SqlInfoMessageEventArgs e)
                        {
                            if (e.Message.Contains(" percent processed."))
                            {
                                _BackupRestoreSQLArgs.Data = e.Message;
                            }
                            else
                            {
                                _BackupRestoreSQLArgs.Data = "\n" + e.Message;
                            }
                            OnBackupRestoreSQLDB(_BackupRestoreSQLArgs);
                        });

                        sqlConnection.Open();

                        sqlCommand = new SqlCommand();
                        sqlCommand.CommandTimeout = 0;
                        sqlCommand.CommandType = CommandType.Text;
                        sqlCommand.Connection = sqlConnection;
                        sqlCommand.NotificationAutoEnlist = true;

                        _BackupRestoreSQLArgs.Data = "\nRestore Process Started......";
                        OnBackupRestoreSQLDB(_BackupRestoreSQLArgs);

                        // The restore or the RESTORE ...ONLY query runs inside ExecuteReader, and
                        // STATS progress messages arrive through InfoMessage meanwhile.
                        sqlCommand.CommandText = BackupRestoreSQLDBclx.RestoreParametersSQL.GetRestoreSyntax();
                        sqlReader = sqlCommand.ExecuteReader(CommandBehavior.CloseConnection);
                        // After the statement has run, decides what to do with its result
                        // according to the option.
                        switch (BackupRestoreSQLDBclx.RestoreParametersSQL.RestoreOption)
                        {
                            case BackupRestoreDatabase_SQL.RestoreDBParameters.eRestoreOption.Restore:

                                // Runs while the reader, and so the connection, is still open. It
                                // checks with its own connection string whether the restored
                                // database exists.
                                SaveSQLConnection();
                                break;

                            case BackupRestoreDatabase_SQL.RestoreDBParameters.eRestoreOption.View_Backup_set_File_List:
                                // Copies the reader's first result set into outputData. The header
                                // and label cases below do the same, because each returns one
                                // table whose columns are set by the server.
                                outputData = LoadData(sqlReader);
                                break;

                            case BackupRestoreDatabase_SQL.RestoreDBParameters.eRestoreOption.View_Backup_set_Header:
                                outputData = LoadData(sqlReader);
                                break;

                            case BackupRestoreDatabase_SQL.RestoreDBParameters.eRestoreOption.View_Backup_set_Label:
                                outputData = LoadData(sqlReader);
                                break;

                            case BackupRestoreDatabase_SQL.RestoreDBParameters.eRestoreOption.Verify_Backup_set:
                                // Leaves at once. Finally still disposes everything and raises the
                                // completion event, but the success message is never sent for
                                // verify.
                                return;

                        }
                        if (!CancelOperation)
                        {
                            _BackupRestoreSQLArgs.Data = "\n\nRestore Completed Successfully";
                            OnBackupRestoreSQLDB(_BackupRestoreSQLArgs);
                        }
                    }
                    catch (Exception ex)
                    {
                        _BackupRestoreSQLArgs.Data = "\n" + ex.Message;
                        _BackupRestoreSQLArgs.ErrorOccurred = true;
                        OnBackupRestoreSQLDB(_BackupRestoreSQLArgs);
                    }
                    finally
                    {
                        if (sqlReader != null)
                        {
                            if (!sqlReader.IsClosed)
                                sqlReader.Close();

                            sqlReader.Dispose();
                        }
                        if (sqlCommand != null)
                            sqlCommand.Dispose();

                        if (sqlConnection != null)
                            sqlConnection.Dispose();

                        _BackupRestoreSQLArgs.Data = string.Empty;
                        _BackupRestoreSQLArgs.ProcessIsComplete = true;
                        OnBackupRestoreSQLDB(_BackupRestoreSQLArgs);
                    }
                }

                /// <summary>
                /// Copies every row of the reader's current result set into a new DataTable whose
                /// column names and CLR types come from the reader. A result with columns (A int, B
                /// string) and two rows gives two DataRows with those column types. Database NULLs
                /// are stored as DBNull. Later result sets are not read.
                /// </summary>
                private DataTable LoadData(SqlDataReader _Reader)
                {
                    DataTable dt = new DataTable();

                    // Columns come from VisibleFieldCount and values from FieldCount, so the two
                    // counts must be equal for every value to find a column.
                    for (int i = 0; i < _Reader.VisibleFieldCount; i++)
                    {
                        DataColumn col = new DataColumn(_Reader.GetName(i), _Reader.GetFieldType(i));
                        dt.Columns.Add(col);
                    }

                    while (_Reader.Read())
                    {
                        DataRow dr = dt.NewRow();
                        for (int i = 0; i < _Reader.FieldCount; i++)
                        {
                            dr[i] = _Reader.GetValue(i);
                        }
                        dt.Rows.Add(dr);
                        dr = null;
                    }
                    return dt;
                }

                /// <summary>
                /// After a restore, stores a copy of the current connection settings pointed at the
                /// restored database. Nothing is saved when the database does not exist, or when
                /// its name equals the connection's own database ignoring case: restoring "Sales"
                /// while connected to "SALES" returns early. Any exception is swallowed, so a
                /// failed save never marks the restore as failed and sends no message.
                /// </summary>
                private void SaveSQLConnection()
                {
                    try
                    {
                        if (BackupRestoreSQLDBclx.DatabaseExist(BackupRestoreSQLDBclx.RestoreParametersSQL.Database_Name, _SQLDBConnections.GetConnectionString()))
                        {
                            if (BackupRestoreSQLDBclx.RestoreParametersSQL.Database_Name.ToUpper() == _SQLDBConnections.Database.ToUpper())
                                return;

                            _BackupRestoreSQLArgs.Data = "\nSaving Connection for this Database [" + BackupRestoreSQLDBclx.RestoreParametersSQL.Database_Name + "]";
                            OnBackupRestoreSQLDB(_BackupRestoreSQLArgs);

                            // Clone keeps the shared _SQLDBConnections unchanged, so the following
                            // Database change affects only the saved entry.
                            clsConnections.SQLDBConnections _SQLDBConnectionsClone = (clsConnections.SQLDBConnections)this._SQLDBConnections.Clone();
                            _SQLDBConnectionsClone.Database = BackupRestoreSQLDBclx.RestoreParametersSQL.Database_Name;
                            clsGeneral.SaveSQLConnection(_SQLDBConnectionsClone, SQLConnectionFileName, false);

                            _BackupRestoreSQLArgs.Data = "\nConnection Saved";
                            OnBackupRestoreSQLDB(_BackupRestoreSQLArgs);
                        }
                    }
                    catch
                    {
                    }
                }

                #endregion



                #region Event Declarations
                /// <summary>
                /// Raises the event synchronously on the calling thread. Each handler receives the
                /// shared args instance and must read it before returning, because the next status
                /// line overwrites it.
                /// </summary>
                protected virtual void OnBackupRestoreSQLDB(BackupRestoreSQLDBEventArgs BackupRestoreArg)
                {
                    if (this.BackupRestoreSQLDBProcess != null)
                    {
                        BackupRestoreSQLDBProcess(this, BackupRestoreArg);
                    }
                }
                public delegate void BackupRestoreSQLDBHandler(object sender, BackupRestoreSQLDBEventArgs e);
                public event BackupRestoreSQLDBHandler BackupRestoreSQLDBProcess;

                /// <summary>
                /// Progress payload. Data carries a status string; ProcessIsComplete and
                /// ErrorOccurred are set by the run methods and never reset by them.
                /// </summary>
                public class BackupRestoreSQLDBEventArgs : EventArgs
                {
                    public BackupRestoreSQLDBEventArgs()
                    {
                    }
                    public object Data { get; set; }
                    public bool ProcessIsComplete { get; set; }

                    public bool ErrorOccurred { get; set; }
                    /// <summary>
                    /// Resets the payload to an empty message with both flags false. The run
                    /// methods do not call it, so a caller reusing a process object must reset the
                    /// flags itself.
                    /// </summary>
                    public void Clear()
                    {
                        this.Data = string.Empty;
                        this.ErrorOccurred = false;
                        this.ProcessIsComplete = false;
                    }
                }
                #endregion
            }

            public partial class BackupRestoreDatabase_SQL
            {
                public partial class RestoreDBParameters
                {
                    /// <summary>
                    /// Picks the checksum keyword in getWITHOPTIONS: Enable_Checksum adds CHECKSUM,
                    /// Disable_Checksum adds NO_CHECKSUM, and Default adds nothing.
                    /// </summary>
                    public enum eErrorManagementCHECKSUM
                    {
                        Default = 0,
                        Enable_Checksum = 1,
                        Disable_Checksum = 2
                    }

                    /// <summary>
                    /// Used only when RestoreOption is Restore; it picks the statement form and the
                    /// recovery keywords.
                    /// </summary>
                    public enum eRestoreType
                    {
                        Database = 0,
                        Piecemeal_Restore = 1,
                        Files_or_filegroups = 2,
                        Specific_Pages = 3,
                        Transaction_Log = 4,
                        Revert_Database_to_Snapshot = 5
                    }

                    /// <summary>
                    /// Restore performs a restore. The other values build RESTORE FILELISTONLY,
                    /// HEADERONLY, LABELONLY or VERIFYONLY and change nothing.
                    /// </summary>
                    public enum eRestoreOption
                    {
                        Restore = 0,
                        View_Backup_set_File_List = 1,
                        View_Backup_set_Header = 2,
                        View_Backup_set_Label = 3,
                        Verify_Backup_set = 4
                    }

                    /// <summary>
                    /// Builds the complete RESTORE statement as text, with the WITH clause from
                    /// getWITHOPTIONS appended. Names, devices and options go in exactly as stored,
                    /// without quoting. For example, Restore/Database with Database_Name Sales, one
                    /// device D and Recovery set gives "RESTORE DATABASE Sales FROM D WITH
                    /// RECOVERY, STATS = 1", split over lines by the verbatim string.
                    /// </summary>
                    public string GetRestoreSyntax()
                    {
                        string Opertion = string.Empty;

                        switch (RestoreOption)
                        {
                            case eRestoreOption.Restore:

                                switch (RestoreType)
                                {
                                    case eRestoreType.Database:
                                        Opertion = string.Format(@"RESTORE DATABASE {0}
                                                                     FROM {1} {2}",
                                                                    Database_Name,
                                                                    string.Join(", ", Backup_Device.ToArray()),
                                                                    getWITHOPTIONS());

                                        break;
                                    // Piecemeal, file and log restores share one template; only
                                    // Transaction_Log swaps in RESTORE LOG. The File_or_Filegroup
                                    // entries go, joined by ", ", between the database name and
                                    // FROM, so an empty list adds nothing there.
                                    case eRestoreType.Piecemeal_Restore:
                                    case eRestoreType.Files_or_filegroups:
                                    case eRestoreType.Transaction_Log:
                                        Opertion = string.Format((RestoreType == eRestoreType.Transaction_Log ? "RESTORE LOG" : "RESTORE DATABASE") + @" {0} {1}
                                                                     FROM {2} {3}",
                                                                    Database_Name,
                                                                    string.Join(", ", File_or_Filegroup.ToArray()),
                                                                    string.Join(", ", Backup_Device.ToArray()),
                                                                    getWITHOPTIONS());

                                        break;
                                    // The PAGE clause appears only when Pages has entries; pages 1
                                    // and 2 give "PAGE = 1, 2". File_or_Filegroup entries follow
                                    // it.
                                    case eRestoreType.Specific_Pages:
                                        Opertion = string.Format(@"RESTORE DATABASE {0} {1} {2}
                                                                     FROM {3} {4}",
                                                                    Database_Name,
                                                                    Pages.Count > 0 ? "PAGE = " + string.Join(", ", Pages.ToArray()) : string.Empty,
                                                                    string.Join(", ", File_or_Filegroup.ToArray()),
                                                                    string.Join(", ", Backup_Device.ToArray()),
                                                                    getWITHOPTIONS());

                                        break;
                                    // Only the snapshot name is quoted. No WITH clause is added;
                                    // getWITHOPTIONS also returns empty for this type.
                                    case eRestoreType.Revert_Database_to_Snapshot:
                                        Opertion = string.Format(@"RESTORE DATABASE {0} 
                                                                     FROM DATABASE_SNAPSHOT = '{1}'",
                                                                    Database_Name,
                                                                    Database_SnapShot);

                                        break;
                                }
                                break;
                            case eRestoreOption.View_Backup_set_File_List:
                                Opertion = string.Format(@"RESTORE FILELISTONLY  
                                                         FROM {0} {1}",
                                                         string.Join(", ", Backup_Device.ToArray()),
                                                         getWITHOPTIONS());

                                break;
                            case eRestoreOption.View_Backup_set_Header:
                                Opertion = string.Format(@"RESTORE HEADERONLY   
                                                         FROM {0} {1}",
                                                         string.Join(", ", Backup_Device.ToArray()),
                                                         getWITHOPTIONS());
                                break;
                            case eRestoreOption.View_Backup_set_Label:
                                Opertion = string.Format(@"RESTORE LABELONLY   
                                                         FROM {0} {1}",
                                                         string.Join(", ", Backup_Device.ToArray()),
                                                         getWITHOPTIONS());
                                break;
                            case eRestoreOption.Verify_Backup_set:

                                Opertion = string.Format(@"RESTORE VERIFYONLY   
                                                         FROM {0} {1}",
                                                         string.Join(", ", Backup_Device.ToArray()),
                                                         getWITHOPTIONS());
                                break;
                        }
                        // Empty when RestoreOption, or RestoreType under Restore, matches no case.
                        return Opertion;
                    }

                    /// <summary>
                    /// Collects the WITH keywords allowed for the current option and type and joins
                    /// them after "WITH ". With none it returns an empty string, so the statement
                    /// ends after the device list. Text options are added only when not blank after
                    /// Trim; a null value throws on Trim.
                    /// </summary>
                    public string getWITHOPTIONS()
                    {
                        List<string> lstWith = new List<string>();
                        switch (RestoreOption)
                        {
                            #region eRestoreOption.Restore
                            case eRestoreOption.Restore:

                                switch (RestoreType)
                                {
                                    case eRestoreType.Database:
                                    case eRestoreType.Transaction_Log:
                                        // Recovery, NoRecovery and StandBy are checked separately,
                                        // so each flag that is set adds its own keyword.
                                        if (Recovery)
                                            lstWith.Add("RECOVERY");

                                        if (NoRecovery)
                                            lstWith.Add("NORECOVERY");

                                        // StandByFileName is placed between single quotes; the
                                        // other text options below are placed unquoted.
                                        if (StandBy)
                                            lstWith.Add("STANDBY='" + StandByFileName + "'");

                                        if (Keep_Replication)
                                            lstWith.Add("KEEP_REPLICATION");
                                        break;
                                    case eRestoreType.Piecemeal_Restore:
                                        // Piecemeal restores always get PARTIAL, NORECOVERY,
                                        // whatever the Recovery and NoRecovery flags say.
                                        lstWith.Add("PARTIAL, NORECOVERY");
                                        break;
                                    case eRestoreType.Files_or_filegroups:
                                        if (Recovery)
                                            lstWith.Add("RECOVERY");

                                        if (NoRecovery)
                                            lstWith.Add("NORECOVERY");
                                        break;
                                    case eRestoreType.Specific_Pages:
                                        // Page restores always get NORECOVERY, whatever the flags
                                        // say.
                                        lstWith.Add("NORECOVERY");
                                        break;
                                    case eRestoreType.Revert_Database_to_Snapshot:
                                        // Returns before any general option is checked, so MOVE,
                                        // REPLACE and STATS are never added for snapshot reverts.
                                        return string.Empty;
                                }

                                // Each entry gets its own MOVE keyword: entries e1 and e2 become
                                // "MOVE e1, MOVE e2".
                                if (General_Move.Count > 0)
                                    lstWith.Add("MOVE " + string.Join(", MOVE ", General_Move.ToArray()));

                                if (General_Replace)
                                    lstWith.Add("REPLACE");

                                if (General_RestrictedUsers)
                                    lstWith.Add("RESTRICTED_USER");

                                // The value is trimmed only for the blank check and inserted
                                // without trimming.
                                if (BacksetFile.Trim() != string.Empty)
                                    lstWith.Add("FILE = " + BacksetFile);

                                if (BacksetPassword.Trim() != string.Empty)
                                    lstWith.Add("PASSWORD  = " + BacksetPassword);

                                if (MediaSetName.Trim() != string.Empty)
                                    lstWith.Add("MEDIANAME = " + MediaSetName);

                                if (MediaSetPassword.Trim() != string.Empty)
                                    lstWith.Add("MEDIAPASSWORD  = " + MediaSetPassword);

                                if (MediaSetBlockSize.Trim() != string.Empty)
                                    lstWith.Add("BLOCKSIZE = " + MediaSetBlockSize);

                                if (DataTransferBufferCount.Trim() != string.Empty)
                                    lstWith.Add("BUFFERCOUNT = " + DataTransferBufferCount);

                                if (DataTransferMaxTransferSize.Trim() != string.Empty)
                                    lstWith.Add("MAXTRANSFERSIZE = " + DataTransferMaxTransferSize);

                                switch (ErrorManagementCHECKSUM)
                                {
                                    case eErrorManagementCHECKSUM.Enable_Checksum:
                                        lstWith.Add("CHECKSUM");
                                        break;
                                    case eErrorManagementCHECKSUM.Disable_Checksum:
                                        lstWith.Add("NO_CHECKSUM");
                                        break;
                                }

                                if (eErrorManagementContinueAfterError)
                                    lstWith.Add("CONTINUE_AFTER_ERROR");

                                // Date and time are joined by one space inside a single quoted
                                // literal, such as STOPAT = 'd t'.
                                if (PointInTime_UseSpecificDateTime)
                                    lstWith.Add(string.Format("STOPAT = '{0} {1}'", PointInTime_Date, PointInTime_Time));

                                // Always added for restores. It asks the server for a progress
                                // message at each percent, and these reach the InfoMessage
                                // handlers as " percent processed." text.
                                lstWith.Add("STATS = 1");
                                break;
                            #endregion eRestoreOption.Restore
                            #region eRestoreOption.View_Backup_set_File_List, eRestoreOption.View_Backup_set_Header
                            // File-list and header queries accept only the backup-set, media and
                            // error options; recovery, MOVE and STATS are left out.
                            case eRestoreOption.View_Backup_set_File_List:
                            case eRestoreOption.View_Backup_set_Header:

                                if (BacksetFile.Trim() != string.Empty)
                                    lstWith.Add("FILE = " + BacksetFile);

                                if (BacksetPassword.Trim() != string.Empty)
                                    lstWith.Add("PASSWORD  = " + BacksetPassword);

                                if (MediaSetName.Trim() != string.Empty)
                                    lstWith.Add("MEDIANAME = " + MediaSetName);

                                if (MediaSetPassword.Trim() != string.Empty)
                                    lstWith.Add("MEDIAPASSWORD  = " + MediaSetPassword);

                                switch (ErrorManagementCHECKSUM)
                                {
                                    case eErrorManagementCHECKSUM.Enable_Checksum:
                                        lstWith.Add("CHECKSUM");
                                        break;
                                    case eErrorManagementCHECKSUM.Disable_Checksum:
                                        lstWith.Add("NO_CHECKSUM");
                                        break;
                                }

                                if (eErrorManagementContinueAfterError)
                                    lstWith.Add("CONTINUE_AFTER_ERROR");

                                break;
                            #endregion eRestoreOption.View_Backup_set_File_List, eRestoreOption.View_Backup_set_Header
                            #region eRestoreOption.View_Backup_set_Label
                            // Label queries read the media itself, so only the media name, media
                            // password and error options apply.
                            case eRestoreOption.View_Backup_set_Label:

                                if (MediaSetName.Trim() != string.Empty)
                                    lstWith.Add("MEDIANAME = " + MediaSetName);

                                if (MediaSetPassword.Trim() != string.Empty)
                                    lstWith.Add("MEDIAPASSWORD  = " + MediaSetPassword);

                                switch (ErrorManagementCHECKSUM)
                                {
                                    case eErrorManagementCHECKSUM.Enable_Checksum:
                                        lstWith.Add("CHECKSUM");
                                        break;
                                    case eErrorManagementCHECKSUM.Disable_Checksum:
                                        lstWith.Add("NO_CHECKSUM");
                                        break;
                                }

                                if (eErrorManagementContinueAfterError)
                                    lstWith.Add("CONTINUE_AFTER_ERROR");
                                break;
                            #endregion eRestoreOption.View_Backup_set_Label
                            #region eRestoreOption.Verify_Backup_set
                            // LOADHISTORY is always added, so verify always gets a WITH clause.
                            // MOVE entries are formatted the same way as for a restore.
                            case eRestoreOption.Verify_Backup_set:

                                lstWith.Add("LOADHISTORY");

                                if (General_Move.Count > 0)
                                    lstWith.Add("MOVE " + string.Join(", MOVE ", General_Move.ToArray()));

                                if (BacksetFile.Trim() != string.Empty)
                                    lstWith.Add("FILE = " + BacksetFile);

                                if (BacksetPassword.Trim() != string.Empty)
                                    lstWith.Add("PASSWORD  = " + BacksetPassword);

                                if (MediaSetName.Trim() != string.Empty)
                                    lstWith.Add("MEDIANAME = " + MediaSetName);

                                if (MediaSetPassword.Trim() != string.Empty)
                                    lstWith.Add("MEDIAPASSWORD  = " + MediaSetPassword);

                                switch (ErrorManagementCHECKSUM)
                                {
                                    case eErrorManagementCHECKSUM.Enable_Checksum:
                                        lstWith.Add("CHECKSUM");
                                        break;
                                    case eErrorManagementCHECKSUM.Disable_Checksum:
                                        lstWith.Add("NO_CHECKSUM");
                                        break;
                                }

                                if (eErrorManagementContinueAfterError)
                                    lstWith.Add("CONTINUE_AFTER_ERROR");
                                break;
                                #endregion eRestoreOption.Verify_Backup_set
                        }

                        // Example: Restore/Database with Recovery and General_Replace set and
                        // nothing else gives "WITH RECOVERY, REPLACE, STATS = 1".
                        if (lstWith.Count > 0)
                            return "WITH " + string.Join(", ", lstWith.ToArray());
                        else
                            return string.Empty;
                    }
                }

            }

        }
        public partial class ManageORACLE
        {
            /// <summary>
            /// Passed as is to every clsExecution.getData call in this class.
            /// </summary>
            public string ConnectionString { get; set; }
            public DataSet getTableSpaceDetails()
            {
                string[] columns = new string[] { "TABLESPACE_NAME", "PERCENT_USED", "TOTAL_SPACE", "USED_SPACE", "FREE_SPACE", "PCT_FREE", "DATAFILES" };
                DataSet dsRV = null;
                try
                {
                    DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.TableSpace.GetTablespaceDetails(), true);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        dsRV = new DataSet();
                        dsRV.Tables.Add(new DataTable("TableSpace"));
                        foreach (string Col in columns)
                            dsRV.Tables[0].Columns.Add(Col);

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Used 750 of Total 1000 gives 75.0, rounded to two decimals. A total
                            // of 0 gives Infinity, which the cap below turns into 100; 0 over 0
                            // gives NaN, which passes the check unchanged.
                            double percentage = Math.Round(Convert.ToDouble(dr["Used_space"]) / Convert.ToDouble(dr["Total_Space"]) * 100, 2);
                            if (percentage > 100.0)
                                percentage = 100;
                            // Source columns are read by name; the source table must contain each
                            // of these columns or the indexer throws.
                            dsRV.Tables[0].Rows.Add(new object[] { dr["tablespace_name"], percentage, dr["Total_Space"], dr["Used_space"], dr["free_space"], dr["pct_free"], dr["DATA_FILES"] });
                        }
                        // Only the source set is disposed; the copied table in dsRV is separate
                        // and stays usable.
                        ds.Dispose();
                    }

                }
                catch (Exception)
                {
                    // A bare throw keeps the original stack trace, so callers see the failure
                    // where it happened.
                    throw;
                }
                return dsRV;
            }

            /// <summary>
            /// Runs the SQL-area script built from the filter arguments and copies the result into
            /// a new table "SQLArea". Columns keep their source names and types. Only the first
            /// nine values of each row are copied, so the result must have at least nine columns.
            /// The method returns null when getData returns null.
            /// </summary>
            public DataSet getSQLArea(bool ShowActiveSessions, string WHERECondition, string WHEREConditionValue, string SQLFilter, string ModuleFilter, string SchemaName)
            {
                DataSet dsRV = null;
                try
                {
                    DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.SQLArea.getQSLArea(ShowActiveSessions, WHERECondition, WHEREConditionValue, SQLFilter, ModuleFilter, SchemaName), false);
                    // Only null is tested here, so the returned DataSet must hold at least one
                    // table for Tables[0] to work.
                    if (ds != null)
                    {
                        dsRV = new DataSet();
                        dsRV.Tables.Add(new DataTable("SQLArea"));
                        foreach (DataColumn dc in ds.Tables[0].Columns)
                        {
                            dsRV.Tables[0].Columns.Add(dc.ColumnName, dc.DataType);
                        }
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Values are read by position, so the order of the script's columns
                            // decides which value goes into which copied column.
                            dsRV.Tables[0].Rows.Add(new object[] { dr[0], dr[1], dr[2], dr[3], dr[4], dr[5], dr[6], dr[7], dr[8] });

                        }
                        ds.Dispose();
                    }

                }
                catch (Exception)
                {
                    throw;
                }
                return dsRV;
            }
            /// <summary>
            /// Get the Session Details
            /// </summary>
            /// <returns></returns>
            public DataTable getSessionDetails()
            {
                DataTable dtRV = null;
                try
                {
                    // Runs the sessions script. Returns null when nothing or an empty DataSet
                    // comes back; exceptions are rethrown.
                    DataSet ds = clsExecution.getData(clsGlobal.eDBConnectionType.ORACLE, ConnectionString, clsScript.ORACLEScript.Sessions.GetSessions(), false);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        // Returns the first table itself, not a copy; it still belongs to ds,
                        // which is not disposed here.
                        dtRV = ds.Tables[0];
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                return dtRV;
            }
        }
    }
}
