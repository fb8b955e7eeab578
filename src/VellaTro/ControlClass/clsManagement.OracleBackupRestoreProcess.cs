/*
 * Runs a queue of Oracle export and import jobs one item at a time, reports each step as text
 * through the BackupRestoreOracleDBProcess event, and builds SQL Server BACKUP statements from
 * option objects. BackupRestoreDatabase walks four parameter lists in a fixed order: Data Pump
 * exports, Data Pump imports, traditional exports, then traditional imports. For each item it
 * records an output entry, prepares an Oracle directory object or target user where needed, builds
 * the command text from the item and runs it synchronously. Imports that get past their command
 * then save a connection for the target user. ProcessIsFinallyComplete stays false for the whole
 * run and is set true in the outer finally, even after a cancel or an error. For SQL Server,
 * BackupDBParameters.GetBackupSyntax picks the statement shape from Backup_Type and appends the
 * WITH clause that getWITHOPTIONS builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using System.Diagnostics;
using VellaTro.ControlClass;

namespace VellaTro.ControlClass
{
    public partial class clsManagement
    {
        public partial class BackupRestoreDatabase
        {
            #region Oracle Backup Restore Process
            public partial class OracleBackupRestoreProcess
            {
                #region Methods
                /// <summary>
                /// Runs Database Backup or Restore Process
                /// </summary>
                public void BackupRestoreDatabase()
                {
                    // The outer try catches anything the per-item handlers do not, such as an
                    // exception raised while reaching a parameter list. Such an exception ends all
                    // remaining work, but the outer finally still runs.
                    try
                    {
                            // One variable serves every Data Pump item in both loops. Empty means
                            // there is no temporary directory object to drop. Each item's finally
                            // resets it to empty after dropping, so a name never carries over into
                            // the next item.
                            string _TempCreatedDatabaseDirectory = string.Empty;
                            // Cleared before any work starts and set true only in the outer
                            // finally, so it reads false until every list has been processed,
                            // abandoned by a cancel, or cut short by an exception.
                            ProcessIsFinallyComplete = false;
                            //Check whether the Process is Backup or Restore
                            if (BackupRestoreOracleDBclx._DataPumpBackupRestoreParam != null)
                            {
                                // All Data Pump exports run, in list order, before any Data Pump
                                // import. A parameter set holding both an export and an import of
                                // the same file therefore writes the dump before reading it back.
                                if (BackupRestoreOracleDBclx._DataPumpBackupRestoreParam._ParametersEXPDP.Count > 0)
                                {
                                    // Each item has its own try/catch/finally, so a failing item
                                    // is reported and the loop goes on to the next one instead of
                                    // ending the whole run.
                                    foreach (BackupRestoreDatabase_ORACLE.DataPumpBackupRestoreParam.Parameters_EXPDP _Param in BackupRestoreOracleDBclx._DataPumpBackupRestoreParam._ParametersEXPDP)
                                    {
                                        try
                                        {
                                            // The output entry is appended before any work, so an
                                            // item that fails later still has an entry carrying
                                            // its file name and the "Data Pump Export" label. The
                                            // initializer's StringBuilder replaces the one the
                                            // BackupRestoreProcessOutput constructor already made.
                                            this.ProcessOutput.Add(new BackupRestoreProcessOutput { FileName = _Param.FILENAME, BackupRestoreType = "Data Pump Export", ProcessOutput = new StringBuilder() });
                                           
                                            // _BackupRestoreOracleArgs is one shared event-args
                                            // object. Its Data is overwritten before every raise,
                                            // so a handler sees only the current message, and any
                                            // handler that keeps the object later sees whatever
                                            // text was written last.
                                            _BackupRestoreOracleArgs.Data = string.Format("Backing up Oracle Database to '{0}'\n", _Param.FILENAME);
                                            _BackupRestoreOracleArgs.Data += "---------------------------------------------------------------------------------";
                                            OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);

                                            //Check Directory Objects
                                            if ((_Param.DIRECTORY == string.Empty) || (_Param.DirectoryAutoCreated))
                                            {
                                                // Reached when the item names no directory, or names
                                                // one this method created on an earlier run. A
                                                // directory supplied by the caller with
                                                // DirectoryAutoCreated false is used unchanged and
                                                // is never dropped here. For example, DIRECTORY ""
                                                // takes this path, while DIRECTORY "DUMPDIR" with
                                                // the flag false skips it.
                                                _BackupRestoreOracleArgs.Data = string.Format("\nCreating or Replacing Oracle Directory for the Backup Process");
                                                OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                                // A leftover auto-created name is dropped before a
                                                // fresh directory object is created. When DIRECTORY
                                                // is empty there is nothing to drop, and the call is
                                                // skipped.
                                                if (!string.IsNullOrEmpty(_Param.DIRECTORY))
                                                { 
                                                    //Dropping Directory
                                                    BackupRestoreOracleDBclx.DropDirectory(_Param.DIRECTORY); 
                                                }

                                                //Since _Param.DBDirectory is Empty, it means that Directory is not Created
                                                //Creates the Directory and also add it to the list that it was created temporarily, mean to say that it is not existing permenantly, so that
                                                //it has to be deleted once the backup process is completed,
                                                _TempCreatedDatabaseDirectory = BackupRestoreOracleDBclx.CreateReplaceDirectory(_Param.FILENAME);
                                                //Once the Directory is Created, set the File Name so that Backup can stored in Backup Folder
                                                _Param.DIRECTORY = _TempCreatedDatabaseDirectory;
                                                // The flag marks the directory as temporary. Because
                                                // the finally blanks DIRECTORY, running the same
                                                // parameter object again takes this path again and
                                                // builds a new directory object rather than using a
                                                // dropped name.
                                                _Param.DirectoryAutoCreated = true;
                                            }
                                            // Initialisation happens once per item, right before
                                            // that item's command is generated and run. Every
                                            // branch below repeats this same order: initialise,
                                            // generate, execute.
                                            _BackupRestoreOracleArgs.Data = string.Format("\nInitializing Database Backup Process");
                                            OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                            //Initialize the Objects and Process for Exeuction
                                            this.InitialiseProcess(); 
                                            //Generate the Backup Command 
                                            _BackupRestoreOracleArgs.Data = string.Format("\nGenerating Database Backup Commands");
                                            OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                            // The command text is built only after DIRECTORY has
                                            // its final value for this item, so any temporary
                                            // directory name is already assigned when
                                            // GetBackupDBCommand runs.
                                            String ParametersEXP = _Param.GetBackupDBCommand();
                                            //Run the Backup Job
                                            _BackupRestoreOracleArgs.Data = string.Format("\nExecuting Database Backup Commands....");
                                            OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                            // The call blocks until the command returns, with the
                                            // working directory set to the folder part of
                                            // FILENAME. For example, a FILENAME of
                                            // C:\Backups\hr.dmp runs the command in C:\Backups.
                                            ExecCmd.ExecuteCommandSyncWithChangeDir(_Process, ParametersEXP,System.IO.Path.GetDirectoryName(_Param.FILENAME));

                                            //Cancel Option: If Process is canceled, close this method
                                            if (this.CancelOperation)
                                            {
                                                // Cancellation is checked only after the running
                                                // command has returned. A cancel requested
                                                // mid-command therefore still lets that item's
                                                // command finish before anything stops.
                                                _BackupRestoreOracleArgs.Data = string.Format("\nDatabase Backup Process has been aborted");
                                                OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                                // Return, not break, is used here, so every
                                                // remaining item in every list is skipped, including
                                                // all imports and traditional jobs. The item's
                                                // finally still drops its temporary directory, and
                                                // the outer finally still raises the completion
                                                // message.
                                                return;
                                            }
                                        }
                                        catch (Exception _Ex)
                                        {
                                            // Only the exception message is reported; the stack
                                            // and exception type are not passed on. The foreach
                                            // then continues with the next export item.
                                            _BackupRestoreOracleArgs.Data = _Ex.Message;
                                            OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                        }
                                        finally
                                        {
                                            //Delete Auto Created Directory
                                            if (_TempCreatedDatabaseDirectory != string.Empty)
                                            {
                                                // The finally runs on success, on a caught exception
                                                // and on the cancel return alike. It removes the
                                                // temporary directory object and blanks DIRECTORY,
                                                // so the parameter object never keeps the name of a
                                                // directory that no longer exists.
                                                BackupRestoreOracleDBclx.DropDirectory(_TempCreatedDatabaseDirectory);
                                                _Param.DIRECTORY = string.Empty;
                                                // The variable is reset so the next item starts with
                                                // nothing to drop, and a later finally cannot drop
                                                // the same name twice.
                                                _TempCreatedDatabaseDirectory = string.Empty;
                                            }
                                        }
                                    }
                                }

                                // Import items run only after the export loop has finished. The
                                // same shared temporary-directory variable is reused here and
                                // starts empty, because the export finally always resets it.
                                if (BackupRestoreOracleDBclx._DataPumpBackupRestoreParam._ParametersIMPDP.Count > 0)
                                {
                                    foreach (BackupRestoreDatabase_ORACLE.DataPumpBackupRestoreParam.Parameters_IMPDP _Param in BackupRestoreOracleDBclx._DataPumpBackupRestoreParam._ParametersIMPDP)
                                    {
                                        try
                                        {
                                            // The "Data Pump Import" entry is recorded before the
                                            // directory, user or command steps, so a failure in
                                            // any of them still leaves an entry for this file.
                                            this.ProcessOutput.Add(new BackupRestoreProcessOutput { FileName=_Param.FILENAME, BackupRestoreType="Data Pump Import", ProcessOutput = new StringBuilder() });
                                         
                                            _BackupRestoreOracleArgs.Data = string.Format("Restoring Oracle Database from '{0}'\n", _Param.FILENAME);
                                            _BackupRestoreOracleArgs.Data += "---------------------------------------------------------------------------------";
                                            OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                            //Check Directory Objects
                                            if ((_Param.DIRECTORY == string.Empty) || (_Param.DirectoryAutoCreated))
                                            {
                                                //Dropping Directory
                                                if (!string.IsNullOrEmpty(_Param.DIRECTORY))
                                                { 
                                                    // Unlike the export branch, a stale auto-created
                                                    // directory is dropped before the progress message
                                                    // is raised. The create-and-mark steps that follow
                                                    // are the same as for exports.
                                                    BackupRestoreOracleDBclx.DropDirectory(_Param.DIRECTORY); 
                                                }

                                                _BackupRestoreOracleArgs.Data = string.Format("\nCreating or Replacing Oracle Directory for the Restore Process");
                                                OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                                //Since _Param.DBDirectory is Empty, it means that Directory is not Created
                                                //Creates the Directory and also add it to the list that it was created temporarily, mean to say that it is not existing permenantly, so that
                                                //it has to be deleted once the backup process is completed,
                                                _TempCreatedDatabaseDirectory = BackupRestoreOracleDBclx.CreateReplaceDirectory(_Param.FILENAME);
                                                //Once the Directory is Created, set the File Name so that Backup can stored in Backup Folder
                                                _Param.DIRECTORY = _TempCreatedDatabaseDirectory;
                                                // The directory is marked auto-created so the
                                                // finally below drops it and a rerun of this
                                                // parameter object recreates it.
                                                _Param.DirectoryAutoCreated = true;
                                            }

                                            // The target user is touched only for CreateUser and
                                            // DropAndCreateUser. Any other USERACTION goes
                                            // straight to the restore command, and the user is
                                            // expected to exist already.
                                            if ((_Param.USERACTION == BackupRestoreDatabase_ORACLE.eUSERACTION.CreateUser) || (_Param.USERACTION == BackupRestoreDatabase_ORACLE.eUSERACTION.DropAndCreateUser))
                                            {
                                                // DropAndCreateUser drops the user first and then
                                                // falls through into the same create-and-grant steps
                                                // used for CreateUser.
                                                if (_Param.USERACTION == BackupRestoreDatabase_ORACLE.eUSERACTION.DropAndCreateUser)
                                                {
                                                    _BackupRestoreOracleArgs.Data = "\nDropping, Creating and Granting Roles to Target User '" + _Param.TOUSER + "'";
                                                    OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);

                                                    //Delete User
                                                    String DropUserMessage;
                                                    // Drop failures do not throw here; they come back
                                                    // through the out message. An empty message is
                                                    // treated as success, and any other text is reported
                                                    // as it is.
                                                    BackupRestoreOracleDBclx.DropOracleUser(_Param.TOUSER, out DropUserMessage);
                                                    // For example, an empty DropUserMessage reports
                                                    // "User dropped", while a message such as "user does
                                                    // not exist" is shown on its own line. In both cases
                                                    // the create step follows.
                                                    _BackupRestoreOracleArgs.Data = DropUserMessage == string.Empty ? "\nUser dropped" : "\n" + DropUserMessage;
                                                    OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                                }
                                                else
                                                {
                                                    _BackupRestoreOracleArgs.Data = "\nCreating and Granting Roles to Target User '" + _Param.TOUSER + "'";
                                                    OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                                }
                                               
                                                // Creation is attempted for both user actions. A
                                                // false result raises no message and does not stop
                                                // the item, so the grant and the import still run.
                                                if (BackupRestoreOracleDBclx.CreateOracleUser(_Param.TOUSER, _Param.USERPASSWORD))
                                                {
                                                    _BackupRestoreOracleArgs.Data = "User created";
                                                    OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                                }

                                                // The grant result is reported either way. Even when
                                                // the grant fails, the import command below is still
                                                // built and run.
                                                if (BackupRestoreOracleDBclx.GrantOracleUserDefaultPriv(_Param.TOUSER))
                                                {
                                                    _BackupRestoreOracleArgs.Data = "Connect and Resource Roles has been granted to User";
                                                    OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                                }
                                                else
                                                {
                                                    _BackupRestoreOracleArgs.Data = "Unable to Grant Connect and Resource Roles to User";
                                                    OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                                }
                                            }

                                            // From this point the restore follows the same
                                            // initialise, generate and execute order as the export
                                            // branch.
                                            _BackupRestoreOracleArgs.Data = string.Format("\nInitializing Database Restore Process");
                                            OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                            //Initialize the Objects and Process for Exeuction
                                            this.InitialiseProcess();
                                            //Generate the Backup Command 
                                            _BackupRestoreOracleArgs.Data = string.Format("\nGenerating Database Restore Commands");
                                            OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                            // The command text comes from the import parameters
                                            // after any directory and user changes, so it runs
                                            // against the state just prepared.
                                            String ParametersEXPDP = _Param.GetRestoreDBCommand();
                                            //Run the Backup Job
                                            _BackupRestoreOracleArgs.Data = string.Format("\nExecuting Database Restore Commands....");
                                            OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                            // After the command returns, a connection for TOUSER
                                            // is saved before cancellation is checked. A cancelled
                                            // run therefore still saves the connection for the
                                            // item whose command was running.
                                            ExecCmd.ExecuteCommandSyncWithChangeDir(_Process, ParametersEXPDP, Path.GetDirectoryName(_Param.FILENAME));
                                            //Save the Oracle Connection
                                            this.SaveOracleConnection(_Param.TOUSER, _Param.USERPASSWORD);
                                            //Cancel Option: If Process is canceled, close this method
                                            if (this.CancelOperation)
                                            {
                                                // As for exports, the return skips all later items
                                                // and lists, while both finally blocks still run.
                                                _BackupRestoreOracleArgs.Data = string.Format("\nDatabase Restore Process has been aborted");
                                                OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                                return;
                                            }
                                        }
                                        catch (Exception _Ex)
                                        {
                                            // A failure in the directory, user, command or
                                            // connection step lands here. It is reported, and the
                                            // next import item follows.
                                            _BackupRestoreOracleArgs.Data = _Ex.Message;
                                            OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                        }
                                        finally
                                        {
                                            //Delete Auto Created Directory
                                            if (_TempCreatedDatabaseDirectory != string.Empty)
                                            {
                                                // This cleanup mirrors the export finally: the
                                                // temporary directory object is dropped and both
                                                // DIRECTORY and the shared variable are blanked.
                                                BackupRestoreOracleDBclx.DropDirectory(_TempCreatedDatabaseDirectory);
                                                _Param.DIRECTORY = string.Empty;
                                                _TempCreatedDatabaseDirectory = string.Empty;
                                            }
                                        }
                                    }
                                }
                            }

                            //Check whether the Process is Backup or Restore in Tardutional EXP/IMP
                            if (BackupRestoreOracleDBclx._TraditionalBackupRestoreParam != null)
                            {
                                // The traditional lists are checked for null before Count, so a
                                // traditional parameter object holding only exports, or only
                                // imports, is accepted.
                                if ((BackupRestoreOracleDBclx._TraditionalBackupRestoreParam._ParametersEXP != null) && (BackupRestoreOracleDBclx._TraditionalBackupRestoreParam._ParametersEXP.Count > 0))
                                {
                                    // Traditional exports have no directory-object step and no
                                    // finally. The command runs directly in the folder of
                                    // FILENAME.
                                    foreach (BackupRestoreDatabase_ORACLE.TraditionalBackupRestoreParams.Parameters_EXP _Param in BackupRestoreOracleDBclx._TraditionalBackupRestoreParam._ParametersEXP)
                                    {
                                        try
                                        {
                                            // The "Traditional Export" label separates these
                                            // entries in ProcessOutput from the Data Pump ones
                                            // that may share a file name.
                                            this.ProcessOutput.Add(new BackupRestoreProcessOutput { FileName = _Param.FILENAME, BackupRestoreType = "Traditional Export", ProcessOutput = new StringBuilder() });
                                           
                                            _BackupRestoreOracleArgs.Data = string.Format("Backing up Oracle Database to '{0}'\n", _Param.FILENAME);
                                            _BackupRestoreOracleArgs.Data += "---------------------------------------------------------------------------------";
                                            OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);

                                            _BackupRestoreOracleArgs.Data = string.Format("\nInitializing Database Backup Process");
                                            OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                            //Initialize the Objects and Process for Exeuction
                                            this.InitialiseProcess(); 
                                            //Generate the Backup Command 
                                            _BackupRestoreOracleArgs.Data = string.Format("\nGenerating Database Backup Commands");
                                            OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                            // For traditional exports, the parameter object's
                                            // GetBackupDBCommand alone supplies the command text;
                                            // there is no directory step before it.
                                            String ParametersEXP = _Param.GetBackupDBCommand();
                                            //Run the Backup Job
                                            _BackupRestoreOracleArgs.Data = string.Format("\nExecuting Database Backup Commands....");
                                            OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                            // This runs synchronously in the dump file's folder,
                                            // exactly as in the Data Pump branches.
                                            ExecCmd.ExecuteCommandSyncWithChangeDir(_Process, ParametersEXP, Path.GetDirectoryName(_Param.FILENAME));

                                            //Cancel Option: If Process is canceled, close this method
                                            if (this.CancelOperation)
                                            {
                                                // A cancel after a traditional export ends the whole
                                                // run, so no traditional import runs.
                                                _BackupRestoreOracleArgs.Data = string.Format("\nDatabase Backup Process has been aborted");
                                                OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                                return;
                                            }
                                        }
                                        catch (Exception _Ex)
                                        {
                                            // The message is reported, and the loop moves to the
                                            // next traditional export.
                                            _BackupRestoreOracleArgs.Data = _Ex.Message;
                                            OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                        }
                                    }
                                }

                                // Traditional imports run last, after every other list, and only
                                // when the list is non-null and non-empty.
                                if ((BackupRestoreOracleDBclx._TraditionalBackupRestoreParam._ParametersIMP != null) && (BackupRestoreOracleDBclx._TraditionalBackupRestoreParam._ParametersIMP.Count > 0))
                                {
                                    foreach (BackupRestoreDatabase_ORACLE.TraditionalBackupRestoreParams.Parameters_IMP _Param in BackupRestoreOracleDBclx._TraditionalBackupRestoreParam._ParametersIMP)
                                    {
                                        try
                                        {
                                            // The "Traditional Import" entry is added before the
                                            // user and command steps, so a failure in either still
                                            // leaves an entry.
                                            this.ProcessOutput.Add(new BackupRestoreProcessOutput { FileName = _Param.FILENAME, BackupRestoreType = "Traditional Import", ProcessOutput = new StringBuilder() });
                                            _BackupRestoreOracleArgs.Data = string.Format("Restoring Oracle Database from '{0}'\n", _Param.FILENAME);
                                            _BackupRestoreOracleArgs.Data += "---------------------------------------------------------------------------------";
                                            OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);

                                            // User handling here matches the Data Pump import:
                                            // drop for DropAndCreateUser, then create and grant
                                            // for both actions.
                                            if ((_Param.USERACTION == BackupRestoreDatabase_ORACLE.eUSERACTION.CreateUser) || (_Param.USERACTION == BackupRestoreDatabase_ORACLE.eUSERACTION.DropAndCreateUser))
                                            {
                                                if (_Param.USERACTION == BackupRestoreDatabase_ORACLE.eUSERACTION.DropAndCreateUser)
                                                {
                                                    _BackupRestoreOracleArgs.Data = "\nDropping, Creating and Granting Roles to Target User '" + _Param.TOUSER + "'";
                                                    OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);

                                                    //Delete User
                                                    String DropUserMessage;
                                                    // As in the Data Pump import, an empty out message
                                                    // means the drop is reported as done.
                                                    BackupRestoreOracleDBclx.DropOracleUser(_Param.TOUSER, out DropUserMessage);
                                                    _BackupRestoreOracleArgs.Data = DropUserMessage == string.Empty ? "\nUser dropped" : "\n" + DropUserMessage;
                                                    OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                                }
                                                else
                                                {
                                                    _BackupRestoreOracleArgs.Data = "\nCreating and Granting Roles to Target User '" + _Param.TOUSER + "'";
                                                    OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                                }
                                                
                                                // A false result from user creation is silent here
                                                // too, and granting is still attempted.
                                                if (BackupRestoreOracleDBclx.CreateOracleUser(_Param.TOUSER, _Param.USERPASSWORD))
                                                {
                                                    _BackupRestoreOracleArgs.Data = "User created";
                                                    OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                                }

                                                // Whether granting succeeds or fails, a message is
                                                // raised and the import goes ahead.
                                                if (BackupRestoreOracleDBclx.GrantOracleUserDefaultPriv(_Param.TOUSER))
                                                {
                                                    _BackupRestoreOracleArgs.Data = "Connect and Resource Roles has been granted to User";
                                                    OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                                }
                                                else
                                                {
                                                    _BackupRestoreOracleArgs.Data = "Unable to Grant Connect and Resource Roles to User";
                                                    OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                                }
                                            }
                                            // This import needs no directory object;
                                            // initialisation and command generation follow
                                            // directly after any user steps.
                                            _BackupRestoreOracleArgs.Data = string.Format("\nInitializing Database Restore Process");
                                            OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                            //Initialize the Objects and Process for Exeuction
                                            this.InitialiseProcess();
                                            //Generate the Backup Command 
                                            _BackupRestoreOracleArgs.Data = string.Format("\nGenerating Database Restore Commands");
                                            OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                            // The restore command text is built from the
                                            // traditional import parameters.
                                            String ParametersEXPDP = _Param.GetRestoreDBCommand();
                                            //Run the Backup Job
                                            _BackupRestoreOracleArgs.Data = string.Format("\nExecuting Database Restore Commands....");
                                            OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                            // After this synchronous run, the target user's
                                            // connection is saved, and only then is cancellation
                                            // checked.
                                            ExecCmd.ExecuteCommandSyncWithChangeDir(_Process, ParametersEXPDP, Path.GetDirectoryName(_Param.FILENAME));
                                            //Save the Oracle Connection
                                            this.SaveOracleConnection(_Param.TOUSER, _Param.USERPASSWORD);
                                            //Cancel Option: If Process is canceled, close this method
                                            if (this.CancelOperation)
                                            {
                                                // A cancel here skips any traditional imports still
                                                // queued; the outer finally then raises the
                                                // completion message.
                                                _BackupRestoreOracleArgs.Data = string.Format("\nDatabase Restore Process has been aborted");
                                                OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                                return;
                                            }
                                        }
                                        catch (Exception _Ex)
                                        {
                                            // The item's error is reported, and the remaining
                                            // traditional imports still run.
                                            _BackupRestoreOracleArgs.Data = _Ex.Message;
                                            OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                                        }
                                    }
                                }
                            }

            
            
                    }
                    catch (Exception _Ex)
                    {
                        // Only exceptions thrown outside the per-item try blocks reach here, and
                        // they end the run early.
                        _BackupRestoreOracleArgs.Data = _Ex.Message;
                        OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                    }
                    finally
                    {
                        // The finally sets ProcessIsFinallyComplete whether the run finished, was
                        // cancelled or failed, so true does not by itself mean every item
                        // succeeded.
                        ProcessIsFinallyComplete = true;
                        // This completion text is always the last message raised, so a handler can
                        // treat it as the end of the progress stream.
                        _BackupRestoreOracleArgs.Data = string.Format("\n\n****All Processes have been Completed****");
                        OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);
                    }

                }

                /// <summary>
                /// Saves an Oracle connection for a freshly restored user, built from a copy of the
                /// server's own connection with the user name, optional password and role replaced.
                /// It does nothing when the user is not found in the database.
                /// </summary>
                private void SaveOracleConnection(String User, String Password)
                {
                    // Any exception is swallowed, including the one a null Password would raise at
                    // Trim. A failed save therefore never interrupts the restore loop and is never
                    // reported.
                    try
                    {
                        // When the restore did not leave this user in the database, there is
                        // nothing to save and the method returns quietly.
                        if(BackupRestoreOracleDBclx.UserDBExist(User))
                        { 
                            // Changes are made to the object Clone returns rather than to
                            // _OracleServersClient.OracleConnection itself, and that server
                            // connection is the source of the host details the saved connection
                            // keeps.
                            clsConnections.ORACLEDBConnection newORAConn= (clsConnections.ORACLEDBConnection)BackupRestoreOracleDBclx._OracleServersClient.OracleConnection.Clone();
                            newORAConn.UserName = User;
                            // A blank password keeps the one copied from the server connection.
                            // For example, "  " trims to empty and is ignored, while "secret"
                            // replaces it.
                            if (Password.Trim() != string.Empty)
                            {
                                newORAConn.Password = Password;
                            }
                            // The saved connection always uses the Normal role, whatever role the
                            // server connection carries.
                            newORAConn.RolesORA = clsConnections.ORACLEDBConnection.eOracleRoles.Normal;
                            // The connection is written to the file named by
                            // OracleConnectionFileName. The false argument is passed through to
                            // clsGeneral.SaveOracleConnection unchanged.
                            clsGeneral.SaveOracleConnection(newORAConn, OracleConnectionFileName, false);
                        }
                    }
                    catch
                    {   
                     
                    }
                    
                }
                #endregion

                #region  Raising Event

                /// <summary>
                /// Event OnBackupRestoreOracleDB.
                /// </summary>
                public delegate void BackupRestoreOracleDBHandler(object sender, BackupRestoreOracleDBEventArgs e);

                /// <summary>
                /// OnBackupRestoreOracleDB event.
                /// </summary>
                protected virtual void OnBackupRestoreOracleDB(BackupRestoreOracleDBEventArgs BackupRestoreArg)
                {
                    // The null test stops a raise from throwing when no handler is attached. The
                    // progress messages are then simply lost.
                    if (BackupRestoreOracleDBProcess != null)
                        BackupRestoreOracleDBProcess(this, BackupRestoreArg);
                }

                #endregion

                #region Nested User-Defined Types

                //  EventArgs class to hand over the data to clients.
                public class BackupRestoreOracleDBEventArgs : EventArgs
                {
                    /// <summary>
                    /// The field defaults to false; the run's own completion is tracked separately
                    /// in ProcessIsFinallyComplete and announced by the final message.
                    /// </summary>
                    private bool _ProcessIsComplete = false;
                    /// <summary>
                    /// Data starts as an empty string rather than null, so a handler that calls
                    /// ToString on a new or cleared instance gets "".
                    /// </summary>
                    private System.Object _Data = string.Empty;

                    /// <summary>
                    /// The parameterless constructor leaves Data as an empty string.
                    /// </summary>
                    public BackupRestoreOracleDBEventArgs()
                    {

                    }
                    /// <summary>
                    /// Data may be any object, although the processing code here assigns only
                    /// strings.
                    /// </summary>
                    public BackupRestoreOracleDBEventArgs(Object Data)
                    {
                        _Data = Data;
                    }
                    /// <summary>
                    /// Typed as object, so handlers must cast or call ToString to read the message
                    /// text.
                    /// </summary>
                    public Object Data
                    {
                        get { return _Data; }
                        set { _Data = value; }
                    }
                    /// <summary>
                    /// ProcessIsComplete is a plain flag with no logic behind it; only its setter
                    /// changes the value.
                    /// </summary>
                    public bool ProcessIsComplete
                    {
                        get { return _ProcessIsComplete; }
                        set { _ProcessIsComplete = value; }
                    }
                    /// <summary>
                    /// Clear resets only Data. ProcessIsComplete keeps its value.
                    /// </summary>
                    public void Clear()
                    {
                        _Data = string.Empty;
                    }
                }


                /// <summary>
                /// Holds one record per processed dump file: the file path, a label naming the job
                /// type, and a text buffer. BackupRestoreDatabase adds one record for every list
                /// item it starts.
                /// </summary>
                public class BackupRestoreProcessOutput
                {
                    public String FileName { get; set; }
                    public String BackupRestoreType { get; set; }
                    public StringBuilder ProcessOutput { get; set; }
                    /// <summary>
                    /// The constructor creates the buffer so that a record made without an
                    /// initializer never has a null ProcessOutput.
                    /// </summary>
                    public  BackupRestoreProcessOutput()
                    {
                        this.ProcessOutput = new StringBuilder();
                    }
                }
                #endregion
            }
            #endregion

            #region MS SQL Backup Restore Process
            public partial class BackupRestoreDatabase_SQL
            {
                #region Properties
                /// <summary>
                /// These are the statement options for a SQL Server backup; the BACKUP text itself
                /// comes from GetBackupSyntax on this object.
                /// </summary>
                public BackupDBParameters BackupParametersSQL
                {
                    get;
                    set;
                }
                /// <summary>
                /// These restore options are held here in the same way as the backup options.
                /// </summary>
                public RestoreDBParameters RestoreParametersSQL
                {
                    get;
                    set;
                }
                #endregion
                /// <summary>
                /// Returns true when DB_ID yields a non-empty value for DBName on the given SQL
                /// Server connection. A null name is treated as an empty string, and each single
                /// quote is doubled inside the literal, so a name a'b is sent as 'a''b'.
                /// </summary>
                public bool DatabaseExist(String DBName, String ConnectionString)
                { 
                    //Check Whether the Database is Accessable to Backup Process
                    DataTable _DBExistInfo = clsExecution.getTableData(clsGlobal.eDBConnectionType.SQL, ConnectionString, "Select DB_ID('" + (DBName ?? string.Empty).Replace("'", "''") + "')", false);
                    // The default is false, so an empty result table counts as "database not
                    // found".
                    bool _ExecStatus = false;
                    if (_DBExistInfo.Rows.Count > 0)
                    {
                        // Only the first cell of the first row is read. The result depends on how
                        // clsGeneral.ToStringNew and IsEmpty treat the value DB_ID returned.
                        _ExecStatus = !clsGeneral.IsEmpty(clsGeneral.ToStringNew(_DBExistInfo.Rows[0][0]));
                    }
                    return _ExecStatus;
                }
                /// <summary>
                /// Backup Database Process Class
                /// </summary>
                public class BackupDBParameters
                {
                    #region Properties

                    #region Backup Type

                    /// <summary>
                    /// Backup_Type chooses the statement shape in GetBackupSyntax and turns on the
                    /// log-only options in getWITHOPTIONS.
                    /// </summary>
                    public enum eBackupType {Database, Files_or_filegroups, Partial_Backup, Transaction_Log }
                    /// <summary>
                    /// Database: Perform a full database backup. 
                    /// Files_or_filegroups: Perform a backup of a specified list of files or filegroups. 
                    /// Partial_Backup: Perform a Partial backup operation on the specified scope. 
                    /// Transaction_Log: Perform a Transaction Log backup of the specified database
                   /// </summary>
                    public eBackupType Backup_Type
                    {
                        get;
                        set;
                    }
            
                    #endregion

                    #region Backup Source

                    /// <summary>
                    /// Select the datbase to Backup
                    /// </summary>
                    public String Database_Name
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// Backup Full Device Path
                    /// </summary>
                    public List<string> Backup_Device
                    {
                        // Each entry is inserted verbatim into the TO clause, joined with ", ", so
                        // every entry must already be written in the form the BACKUP statement
                        // expects.
                        get;
                        set;
                    }
                    /// <summary>
                    /// Entries are joined after "MIRROR TO" only when the list is non-empty, so an
                    /// empty list adds no mirror clause at all.
                    /// </summary>
                    public List<string> Mirror_To
                    {
                        get;
                    set;
                    }    
                    /// <summary>
                    /// DIRECTORY-style flags aside, this one is honoured only for non-log backups:
                    /// getWITHOPTIONS adds DIFFERENTIAL when Backup_Type is not Transaction_Log.
                    /// </summary>
                    public Boolean Differential
                    {
                        get;
                        set;
                    }

                    #endregion

                    #region Backup Option

                    /// <summary>
                    /// Only Used when eBackupType= Files_or_filegroups
                    /// Select the specific File or Group to Backup
                    /// </summary>
                    public List<String> File_or_Filegroup
                    {
                        // Entries are placed verbatim between the database name and TO, and only
                        // the Files_or_filegroups shape uses them.
                        get;
                        set;
                    }
                    /// <summary>
                    /// Only Used when eBackupType= Partial_Backup
                    /// Select the specific read-only group to backup
                    /// </summary>
                    public List<String> read_only_filegroup
                    {
                        // In the Partial_Backup shape, these entries follow READ_WRITE_FILEGROUPS
                        // after a leading comma.
                        get;
                        set;
                    }
                    /// <summary>
                    /// Only Used when eBackupType= Transaction_Log
                    /// Select the specific recovery Model while taking backup
                    /// </summary>
                    public String RecoveryModel
                    {
                        // No shown code reads RecoveryModel; getWITHOPTIONS uses only the log
                        // flags below for log backups.
                        get;
                        set;
                    }
                    /// <summary>
                    /// Only Used when eBackupType= Transaction_Log
                    ///Log tail will not be backed up when Recovery Model is NoRecovery
                    /// </summary>
                    public Boolean LogBackupByNoRecovery
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// Only Used when eBackupType= Transaction_Log
                    /// Leave the database in a read-only mode
                    /// </summary>
                    public Boolean LogBackupByStandBy
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// Only Used when eBackupType= Transaction_Log
                    /// If it is Standby mode, Select the FileStandBy to undo
                    /// </summary>
                    public Boolean LogBackupByNoTruncate
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// This text goes after "STANDBY = " verbatim, with no quotes added, and only
                    /// when LogBackupByStandBy is set on a Transaction_Log backup.
                    /// </summary>
                    public String LogStandByFileName 
                    {
                        get;
                        set;
                    }
                    #endregion

                    #region Backup Set

                    /// <summary>
                    /// When set, COPY_ONLY is added, whatever Backup_Type is.
                    /// </summary>
                    public Boolean BacksetCOPY_ONLY
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// "", COMPRESSION, NO_COMPRESSION
                    /// </summary>
                    public String BacksetCompressionType
                    {
                        // Must not be null, because getWITHOPTIONS trims it. A non-blank value is
                        // added as a bare option word, so it must be an exact keyword.
                        get;
                        set;
                    }
                    /// <summary>
                    /// Inserted after "NAME = " exactly as given. Any quoting the statement needs
                    /// has to be part of the string, and null is not allowed because the value is
                    /// trimmed.
                    /// </summary>
                    public String BacksetName
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// Inserted after "DESCRIPTION = " as given and only when non-blank. Like the
                    /// other text options, it must be non-null.
                    /// </summary>
                    public String BacksetDescription
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// This flag selects which keyword BacksetExpirationValue feeds: true gives
                    /// EXPIREDATE, and false gives RETAINDAYS, added only for a positive integer.
                    /// </summary>
                    public Boolean BacksetIsExpiryDate
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// Value given by BacksetIsExpiryDate, true=Specify the expiration date for the backup set
                    /// fale=Specify the number of days to retain a backup set
                    /// </summary>
                    public String BacksetExpirationValue
                    {
                        // Kept as text so it can hold either a date or a day count. See
                        // getWITHOPTIONS for how each case is emitted.
                        get;
                        set;
                    }
                    #endregion

                    #region Media Set
                    /// <summary>
                    /// Appends the backup sets to the end of media
                    /// </summary>
                    public Boolean MediaSetAppendToExistingBackupSet
                    {
                        // Each media-set flag adds its own keyword independently, in the order
                        // NOINIT, INIT, FORMAT, SKIP.
                        get;
                        set;
                    }
                    /// <summary>
                    /// Overwrites all existing backup sets
                    /// </summary>
                    public Boolean MediaSetOverwriteExistingBackupSet
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// Creates a new media set and writes the backup set as the first backup in the media set
                    /// </summary>
                    public Boolean MediaSetCreateANewMediaSet
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// Disables checking the expiration date and time of the backup sets on the media before overwriting
                    /// </summary>
                    public Boolean MediaSetDisableBackupCheckExpiration
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// The name of the media set for the backup operation.
                    /// </summary>
                    public String MediaSetName
                    {
                        // Inserted after "MEDIANAME = " verbatim when non-blank. It must not be
                        // null.
                        get;
                        set;
                    }
                    /// <summary>
                    /// The description of the backup media where backup is being written.
                    /// </summary>
                    public String MediaSetDescription
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// Specifies the physical block size, in bytes.
                    /// </summary>
                    public String MediaSetBlockSize
                    {
                        // Held as text and appended as "BLOCKSIZE = value" without any numeric
                        // check.
                        get;
                        set;
                    }
                    #endregion

                    #region Data transfer
                    /// <summary>
                    /// Specifies the total number of I/O buffers that are being used
                    /// (cannot be specified when backing up or restoring database snapshots.)
                    /// </summary>
                    public String DataTransferBufferCount
                    {
                        // Appended as "BUFFERCOUNT = value" when non-blank, with no numeric check.
                        get;
                        set;
                    }
                    /// <summary>
                    /// Specifies the largest unit of transfer in bytes to be used between SQL Server and the backup media.
                    /// </summary>
                    public String DataTransferMaxTransferSize
                    {
                        // Appended as "MAXTRANSFERSIZE = value" when non-blank, with no numeric
                        // check.
                        get;
                        set;
                    }
                    #endregion

                    #region Error Management
                    /// <summary>
                    /// Default adds no checksum keyword, so the server's own default applies. The
                    /// other two values add CHECKSUM or NO_CHECKSUM.
                    /// </summary>
                    public enum eErrorManagementCHECKSUM {Default, Enable_Checksum, Disable_Checksum}
                    /// <summary>
                    /// Performs a checksum verification operation that cannot be specified when running DBCC CHECKDB in SQL Server 2005
                    /// </summary>
                    public eErrorManagementCHECKSUM ErrorManagementCHECKSUM
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// Specifies that the operation should continue after a checksum error.
                    /// </summary>
                    public Boolean eErrorManagementContinueAfterError
                    {
                        // When true, CONTINUE_AFTER_ERROR is added after any checksum keyword.
                        get;
                        set;
                    }
                    #endregion
                    #endregion

                    /// <summary>
                    /// Class Constructor
                    /// </summary>
                    public BackupDBParameters()
                    {
                        // The four lists start out empty rather than null, so GetBackupSyntax can
                        // call Count and Join on them straight away. The string options get no
                        // default, and every one of them must be set before getWITHOPTIONS trims
                        // it.
                        this.Backup_Device = new List<String>();
                        this.Mirror_To = new List<String>();
                        // Both lists exist from the start, because Backup_Type is set only after
                        // the constructor has run.
                        this.File_or_Filegroup = new List<String>();
                        this.read_only_filegroup = new List<String>();
                    }

                    #region Get Backup Syntax
                    /// <summary>
                    /// Return the backup string
                    /// </summary>
                    /// <returns></returns>
                    /// 
                    public String GetBackupSyntax()
                    {
                        // The result stays empty when Backup_Type holds a value that matches no
                        // case.
                        String _BackupString = string.Empty;
                        //Syntax Start
                        switch (this.Backup_Type)
                        {
                            // The full-database shape is "BACKUP DATABASE name TO devices [MIRROR
                            // TO mirrors] WITH options". For example, one device and no mirrors
                            // leave two blanks between the device and WITH, which T-SQL ignores.
                            case eBackupType.Database:
                                // The verbatim string keeps its line break and leading spaces
                                // inside the statement; this layout whitespace does not change its
                                // meaning.
                                _BackupString = string.Format(@"BACKUP DATABASE {0}
                                                         TO {1} {2} {3} ", this.Database_Name, (string.Join(", ", this.Backup_Device.ToArray())),
                                                                                 ( Mirror_To.Count>0 ? "MIRROR TO " + string.Join(", ", this.Mirror_To.ToArray())  : string.Empty),
                                                                                 this.getWITHOPTIONS());
                                break;
                            // The file or filegroup list sits between the database name and TO,
                            // joined with ", ". An empty list leaves nothing there, which gives
                            // the same text as a full backup.
                            case eBackupType.Files_or_filegroups:
                                _BackupString = string.Format(@"BACKUP DATABASE {0}
                                                         {1} TO {2} {3} {4}", this.Database_Name, (string.Join(", ", this.File_or_Filegroup.ToArray())),
                                                                                    (string.Join(", ", this.Backup_Device.ToArray())), (Mirror_To.Count>0 ? "MIRROR TO " + string.Join(", ", this.Mirror_To.ToArray()) : string.Empty),
                                                                                    this.getWITHOPTIONS());
                                break;
                            // READ_WRITE_FILEGROUPS is always written. Any read-only filegroups
                            // follow it with a leading comma, so one entry X gives
                            // "READ_WRITE_FILEGROUPS , X".
                            case eBackupType.Partial_Backup:
                                _BackupString = string.Format(@"BACKUP DATABASE {0} READ_WRITE_FILEGROUPS {1}
                                                         TO {2} {3} {4}", this.Database_Name, (read_only_filegroup.Count > 0 ? ", " + string.Join(", ", this.read_only_filegroup.ToArray()) : string.Empty),(string.Join(", ", this.Backup_Device.ToArray())),(Mirror_To.Count>0 ? "MIRROR TO " + string.Join(", ", this.Mirror_To.ToArray()) : string.Empty),
                                                                             this.getWITHOPTIONS());
                                break;
                            // A log backup uses BACKUP LOG with the same device and mirror lists.
                            // getWITHOPTIONS leaves out DIFFERENTIAL here and adds the log-only
                            // keywords instead.
                            case eBackupType.Transaction_Log:
                                _BackupString = string.Format(@"BACKUP LOG {0}
                                                         TO {1} {2} {3}", this.Database_Name,(string.Join(", ", this.Backup_Device.ToArray())), (Mirror_To.Count > 0 ? "MIRROR TO " + string.Join(", ", this.Mirror_To.ToArray()) : string.Empty),
                                                                            this.getWITHOPTIONS());
                                break;
                        }
                        //Syntax End
                        return _BackupString;
                    }

                    /// <summary>
                    /// Builds the WITH clause by collecting option keywords in a fixed order and
                    /// joining them with ", ". Because "STATS = 1" is always added, the clause is
                    /// never empty. For example, Differential true, compression "COMPRESSION" and
                    /// everything else unset gives "WITH DIFFERENTIAL, COMPRESSION, STATS = 1".
                    /// </summary>
                    public String getWITHOPTIONS()
                    {
                        // List order is output order: backup-set options first, then media-set,
                        // data-transfer, error handling, the log-only keywords, and STATS last.
                        List<String> _WITHOPTIONS = new List<string>();

                        // DIFFERENTIAL leads the other options; a log backup takes none.
                        if (this.Differential && this.Backup_Type != eBackupType.Transaction_Log)
                        {
                            _WITHOPTIONS.Add("DIFFERENTIAL");
                        }

                        // COPY_ONLY is not tied to any backup type.
                        if (this.BacksetCOPY_ONLY)
                        {
                            _WITHOPTIONS.Add("COPY_ONLY");
                        }

                        // Each text option is trimmed before the test, so a value of spaces counts
                        // as unset. The untrimmed value is what gets appended.
                        if (this.BacksetCompressionType.Trim() != string.Empty)
                        {
                            _WITHOPTIONS.Add(this.BacksetCompressionType);
                        }

                        // NAME and DESCRIPTION values are concatenated without quotes. For
                        // example, a BacksetName of 'Nightly' must include its own single quotes.
                        if (this.BacksetName.Trim() != string.Empty)
                        {
                            _WITHOPTIONS.Add("NAME = " + this.BacksetName);
                        }
                        if (this.BacksetDescription.Trim() != string.Empty)
                        {
                            _WITHOPTIONS.Add("DESCRIPTION = " + this.BacksetDescription);
                        }
                        // Either EXPIREDATE or RETAINDAYS is emitted, never both. With the flag
                        // true, the raw value is appended even when it is blank.
                        if (this.BacksetIsExpiryDate)
                        {
                            _WITHOPTIONS.Add("EXPIREDATE = " + this.BacksetExpirationValue);
                        }
                        else if (clsGeneral.ToInteger(this.BacksetExpirationValue) > 0)
                        {
                            // RETAINDAYS is appended only when clsGeneral.ToInteger gives a
                            // positive number. For example, "7" adds "RETAINDAYS = 7", while "0"
                            // or "" adds nothing.
                            _WITHOPTIONS.Add("RETAINDAYS = " + this.BacksetExpirationValue);
                        }
                        // NOINIT and INIT come from two separate flags, so their output simply
                        // mirrors whatever the caller set.
                        if (this.MediaSetAppendToExistingBackupSet)
                        {
                            _WITHOPTIONS.Add("NOINIT");
                        }
                        if (this.MediaSetOverwriteExistingBackupSet)
                        {
                            _WITHOPTIONS.Add("INIT");
                        }
                        // FORMAT is added after any INIT or NOINIT.
                        if (this.MediaSetCreateANewMediaSet)
                        {
                            _WITHOPTIONS.Add("FORMAT");
                        }
                        if (this.MediaSetDisableBackupCheckExpiration)
                        {
                            _WITHOPTIONS.Add("SKIP");
                        }
                        // Like the earlier text options, MEDIANAME, MEDIADESCRIPTION, BLOCKSIZE,
                        // BUFFERCOUNT and MAXTRANSFERSIZE are each appended only when their value
                        // is non-blank.
                        if (this.MediaSetName.Trim() != string.Empty)
                        {
                            _WITHOPTIONS.Add("MEDIANAME = " + this.MediaSetName);
                        }
                        if (this.MediaSetDescription.Trim() != string.Empty)
                        {
                            _WITHOPTIONS.Add("MEDIADESCRIPTION = " + this.MediaSetDescription);
                        }
                        if (this.MediaSetBlockSize.Trim() != string.Empty)
                        {
                            _WITHOPTIONS.Add("BLOCKSIZE = " + this.MediaSetBlockSize);
                        }
                        if (this.DataTransferBufferCount.Trim() != string.Empty)
                        {
                            _WITHOPTIONS.Add("BUFFERCOUNT = " + this.DataTransferBufferCount);
                        }
                        if (this.DataTransferMaxTransferSize.Trim() != string.Empty)
                        {
                            _WITHOPTIONS.Add("MAXTRANSFERSIZE = " + this.DataTransferMaxTransferSize);
                        }
                        // The Default case falls through the switch and adds nothing.
                        switch (this.ErrorManagementCHECKSUM)
                        {
                            case eErrorManagementCHECKSUM.Enable_Checksum:
                                _WITHOPTIONS.Add("CHECKSUM"); break;
                            case eErrorManagementCHECKSUM.Disable_Checksum:
                                _WITHOPTIONS.Add("NO_CHECKSUM"); break;
                        }
                        // Added after the checksum choice, so the two error keywords always appear
                        // in that order.
                        if (this.eErrorManagementContinueAfterError)
                        {
                            _WITHOPTIONS.Add("CONTINUE_AFTER_ERROR");
                        }

                        //Loop only if it  Backup_Type = Transaction_Log
                        if (this.Backup_Type == eBackupType.Transaction_Log)
                        {
                            //TRANSACTION LOG Backup Process with further properties
                            if (this.LogBackupByNoRecovery)
                            {
                                // Only log backups reach this point; the same flags are ignored
                                // for other backup types.
                                _WITHOPTIONS.Add("NORECOVERY");
                            }

                            if (this.LogBackupByNoTruncate)
                            {
                                _WITHOPTIONS.Add("NO_TRUNCATE");
                            }

                            // The STANDBY value is appended as it stands, so it must carry its own
                            // quoting.
                            if (this.LogBackupByStandBy)
                            {
                                _WITHOPTIONS.Add("STANDBY = " + this.LogStandByFileName);
                            }
                        }
                        // STATS = 1 asks SQL Server for a progress message at each percent
                        // completed. It is always the last option.
                        _WITHOPTIONS.Add("STATS = 1");

                        // This condition is always true, because STATS was just added, so a WITH
                        // clause is always returned.
                        return _WITHOPTIONS.Count > 0 ? "WITH " + string.Join(", ", _WITHOPTIONS.ToArray()) : string.Empty;
                    }

                    #endregion
                }

                /// <summary>
                /// Restore Database Process Class
                /// </summary>
                public partial class RestoreDBParameters
                {
                    #region Restore Type

                    /// <summary>
                    /// Database: Restore the full database. 
                    /// Piecemeal_Restore, Files_or_filegroups, Transaction_Log: Restore the listed files or filegroups. 
                    /// Specific_Pages: Restore the listed pages. 
                    /// Revert_Database_to_Snapshot: Revert the database to Database_SnapShot.
                    /// </summary>
                    public eRestoreType RestoreType
                    {
                        // The eRestoreType and eRestoreOption enums are declared elsewhere in this
                        // partial class; these properties only store the caller's choice.
                        get;
                        set;
                    }

                    #endregion

                    #region Restore Method

                    /// <summary>
                    /// Restore, View_Backup_set_File_List, View_Backup_set_Header, View_Backup_set_Label, Verify_Backup_set
                    /// </summary>
                    public eRestoreOption RestoreOption
                    {
                        // Together with RestoreType, this sets which of the option properties
                        // below apply, as their summaries state.
                        get;
                        set;
                    }
              
                    /// <summary>
                    /// Select the DBName OR DBSnapShotName
                    /// </summary>
                    public String Database_Name
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// Backup Full Device Path
                    /// </summary>
                    public List<string> Backup_Device
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// Only Used when eRestoreType= Piecemeal_Restore, Files_or_filegroups, Transaction_Log or Specific_Pages
                    /// Select the specific File or Group to Backup
                    /// </summary>
                    public List<String> File_or_Filegroup
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// Only Used when eRestoreType= Specific_Pages
                    /// </summary>
                    public List<String> Pages
                    {
                        get;
                        set;
                    }
                    #endregion

                    #region Plan to complete later

                    /// <summary>
                    /// Only Used when eRestoreType= Revert_Database_to_Snapshot
                    /// </summary>
                    public String Database_SnapShot
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// Only Used when eRestoreOption= Restore
                    /// </summary>
                    /// 
                    public Boolean Recovery
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// Recovery, NoRecovery and StandBy are stored as independent flags, and
                    /// nothing in this part of the class enforces that only one is set.
                    /// </summary>
                    public Boolean NoRecovery
                    {
                        get;
                        set;
                    }
                    public Boolean StandBy
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// The file name is kept separately and applies only together with StandBy.
                    /// </summary>
                    public String StandByFileName
                    {
                        get;
                        set;
                    }
                    #endregion

                    #region General
                    /// <summary>
                    /// Used when eRestoreOption= Restore or Verify_Backup_set
                    /// </summary>
                    public List<String> General_Move
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// Used when eRestoreOption= Restore
                    /// </summary>
                    /// 
                    public Boolean General_Replace
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// Used when eRestoreOption= Restore
                    /// </summary>
                    /// 
                    public Boolean General_RestrictedUsers
                    {
                        get;
                        set;
                    }
                    #endregion

                    #region Backup Sets to Restore
                    /// <summary>
                    /// Used when eRestoreOption= Restore, View_Backup_set_File_List, View_Backup_set_Header or Verify_Backup_set
                    /// </summary>
                    /// 
                    public String BacksetFile
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// The backup-set password is held as plain text on the object.
                    /// </summary>
                    public String BacksetPassword
                    {
                        get;
                        set;
                    }
                    #endregion

                    #region Media Set
                    /// <summary>
                    /// Used with any eRestoreOption
                    /// </summary>
                    /// 
                    public String MediaSetName
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// Used with any eRestoreOption
                    /// </summary>
                    /// 
                    public String MediaSetPassword
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// Used when eRestoreOption= Restore
                    /// </summary>
                    /// 
                    public String MediaSetBlockSize
                    {
                        get;
                        set;
                    }
                    #endregion

                    #region Data transfer

                    /// <summary>
                    /// Used when eRestoreOption= Restore
                    /// </summary>
                    /// 
                    public String DataTransferBufferCount
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// Used when eRestoreOption= Restore
                    /// </summary>
                    /// 
                    public String DataTransferMaxTransferSize
                    {
                        get;
                        set;
                    }
                    #endregion

                    #region Error Management
                    /// <summary>
                    /// Used with any eRestoreOption
                    /// </summary>
                    /// 
                    public eErrorManagementCHECKSUM ErrorManagementCHECKSUM
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// Used with any eRestoreOption
                    /// </summary>
                    /// 
                    public Boolean eErrorManagementContinueAfterError
                    {
                        get;
                        set;
                    }
                    #endregion

                    #region Other
                    /// <summary>
                    /// Used when eRestoreOption= Restore
                    /// </summary>
                    /// 
                    public Boolean Keep_Replication
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// Used when eRestoreOption= Restore
                    /// </summary>
                    /// 
                    public Boolean PointInTime_UseSpecificDateTime
                    {
                        get;
                        set;
                    }
                    /// <summary>
                    /// Used when eRestoreOption= Restore
                    /// </summary>
                    /// 
                    public String PointInTime_Date
                    {
                        // The point in time is held as separate date and time strings, alongside
                        // the PointInTime_UseSpecificDateTime flag.
                        get;
                        set;
                    }
                    /// <summary>
                    /// Used when eRestoreOption= Restore
                    /// </summary>
                    /// 
                    public String PointInTime_Time
                    {
                        get;
                        set;
                    }
                    #endregion

                    /// <summary>
                    /// Class Constructor
                    /// </summary>
                    public RestoreDBParameters()
                    {
                        // The four lists are created empty so that consumers can add to them or
                        // read Count straight away. The string options stay null until set.
                        this.Backup_Device = new List<String>();
                        this.File_or_Filegroup = new List<String>();
                        this.Pages = new List<String>();
                        this.General_Move = new List<String>();
                    }
                }
            }
            #endregion
        }
    }
}
