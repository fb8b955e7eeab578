/*
 * Checks the text that the management layer generates: SQL Server BACKUP and RESTORE statements,
 * Oracle export and import command lines for the traditional and Data Pump tools, database and
 * filegroup CREATE and ALTER scripts, Oracle user scripts, and DROP statements. Most results are
 * compared after Flat collapses whitespace, so only the tokens and their order matter. Two tests
 * put executable shell scripts in a temporary folder, place that folder first on PATH, and restore
 * PATH in a finally block because the variable is process-wide. InTemp gives each of these tests
 * its own folder and always deletes it afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using VellaTro.ControlClass;
using Xunit;
using SQL = VellaTro.ControlClass.clsManagement.BackupRestoreDatabase.BackupRestoreDatabase_SQL;
using ORA = VellaTro.ControlClass.clsManagement.BackupRestoreDatabase.BackupRestoreDatabase_ORACLE;
using MSDB = VellaTro.ControlClass.clsManagement.CreateUpdateMSSQLDB;
using ORADB = VellaTro.ControlClass.clsManagement.CreateAlterOracleDB;

namespace BackEnd.Tests
{
    public class ManagementTests
    {
        // The screens fill every text option; unset ones are empty strings, not null.
        static T Blank<T>(T o)
        {
            // Only public string properties that are null are changed, and typeof(T) is the
            // declared type, so properties added by a derived runtime type are skipped.
            foreach (var p in typeof(T).GetProperties().Where(p => p.PropertyType == typeof(string) && p.GetValue(o) == null))
                p.SetValue(o, string.Empty);
            return o;
        }

        /// <summary>
        /// The regex turns any run of spaces, tabs or newlines into one space, and Trim removes it
        /// at the ends.
        /// </summary>
        static string Flat(string s) => Regex.Replace(s, @"\s+", " ").Trim();

        [Fact]
        public void BackupSyntax_FullDatabaseWithOptions()
        {
            // The database name is passed already bracketed, and the set name comes out unquoted,
            // as "NAME = Nightly".
            var b = Blank(new SQL.BackupDBParameters { Database_Name = "[Sales]", BacksetCOPY_ONLY = true, BacksetName = "Nightly",
                MediaSetOverwriteExistingBackupSet = true, ErrorManagementCHECKSUM = SQL.BackupDBParameters.eErrorManagementCHECKSUM.Enable_Checksum });
            b.Backup_Device.Add("DISK = 'c:\\b\\s.bak'");
            // The WITH options come in a fixed order, and overwriting the existing set gives INIT.
            // STATS = 1 ends every expected backup statement, though no option here sets it.
            Assert.Equal("BACKUP DATABASE [Sales] TO DISK = 'c:\\b\\s.bak' WITH COPY_ONLY, NAME = Nightly, INIT, CHECKSUM, STATS = 1", Flat(b.GetBackupSyntax()));
        }

        [Fact]
        public void BackupSyntax_DifferentialAndLogTail()
        {
            var b = Blank(new SQL.BackupDBParameters { Database_Name = "[Sales]", Differential = true, BacksetName = "x" });
            b.Backup_Device.Add("DISK = 'd.bak'");
            b.Mirror_To.Add("DISK = 'm.bak'");
            Assert.Equal("BACKUP DATABASE [Sales] TO DISK = 'd.bak' MIRROR TO DISK = 'm.bak' WITH DIFFERENTIAL, NAME = x, STATS = 1", Flat(b.GetBackupSyntax()));

            // For a file or filegroup backup, the FILEGROUP clause goes between the database name
            // and TO.
            b.Backup_Type = SQL.BackupDBParameters.eBackupType.Files_or_filegroups;
            b.File_or_Filegroup.Add("FILEGROUP = 'FG_A'");
            Assert.StartsWith("BACKUP DATABASE [Sales] FILEGROUP = 'FG_A' TO DISK = 'd.bak'", Flat(b.GetBackupSyntax()));

            b.Backup_Type = SQL.BackupDBParameters.eBackupType.Transaction_Log;
            b.LogBackupByNoRecovery = true;
            b.LogBackupByStandBy = true;
            b.LogStandByFileName = "'u.dat'";
            // For a log backup, LOG replaces DATABASE and DIFFERENTIAL is dropped, even though
            // Differential is still true. The standby file name is passed with its quotes already
            // on.
            Assert.Equal("BACKUP LOG [Sales] TO DISK = 'd.bak' MIRROR TO DISK = 'm.bak' WITH NAME = x, NORECOVERY, STANDBY = 'u.dat', STATS = 1", Flat(b.GetBackupSyntax()));
        }

        [Fact]
        public void RestoreSyntax_DatabaseWithOptions()
        {
            var r = Blank(new SQL.RestoreDBParameters { Database_Name = "[Sales]", NoRecovery = true, General_Replace = true, BacksetFile = "2",
                PointInTime_UseSpecificDateTime = true, PointInTime_Date = "2024-01-02", PointInTime_Time = "10:00" });
            r.Backup_Device.Add("DISK = 'd.bak'");
            r.General_Move.Add("'Sales' TO 'e:\\s.mdf'");
            r.General_Move.Add("'Sales_log' TO 'e:\\s.ldf'");
            // STOPAT joins the date and time with one space. The MOVE clauses keep the order in
            // which they were added.
            Assert.Equal("RESTORE DATABASE [Sales] FROM DISK = 'd.bak' WITH NORECOVERY, MOVE 'Sales' TO 'e:\\s.mdf', MOVE 'Sales_log' TO 'e:\\s.ldf', REPLACE, FILE = 2, STOPAT = '2024-01-02 10:00', STATS = 1",
                Flat(r.GetRestoreSyntax()));
        }

        [Fact]
        public void RestoreSyntax_SnapshotPagesAndVerify()
        {
            var r = Blank(new SQL.RestoreDBParameters { Database_Name = "[Sales]", RestoreType = SQL.RestoreDBParameters.eRestoreType.Revert_Database_to_Snapshot, Database_SnapShot = "Sales_snap" });
            r.Backup_Device.Add("DISK = 'd.bak'");
            // Reverting to a snapshot ignores the backup devices and adds no WITH clause.
            Assert.Equal("RESTORE DATABASE [Sales] FROM DATABASE_SNAPSHOT = 'Sales_snap'", Flat(r.GetRestoreSyntax()));

            r.RestoreType = SQL.RestoreDBParameters.eRestoreType.Specific_Pages;
            r.Pages.Add("'1:57'");
            r.File_or_Filegroup.Add("FILE = 'Sales'");
            // A page restore puts PAGE and FILE before FROM and adds NORECOVERY, although
            // NoRecovery was never set.
            Assert.Equal("RESTORE DATABASE [Sales] PAGE = '1:57' FILE = 'Sales' FROM DISK = 'd.bak' WITH NORECOVERY, STATS = 1", Flat(r.GetRestoreSyntax()));

            r.RestoreOption = SQL.RestoreDBParameters.eRestoreOption.Verify_Backup_set;
            r.ErrorManagementCHECKSUM = SQL.RestoreDBParameters.eErrorManagementCHECKSUM.Disable_Checksum;
            // VERIFYONLY drops the database name, adds LOADHISTORY, turns a disabled checksum into
            // NO_CHECKSUM and omits STATS.
            Assert.Equal("RESTORE VERIFYONLY FROM DISK = 'd.bak' WITH LOADHISTORY, NO_CHECKSUM", Flat(r.GetRestoreSyntax()));
        }

        // Tool and USERID first; the keywords follow in reflection order, compared here sorted.
        static string[] Args(string cmd)
        {
            var a = cmd.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // The tool name and the USERID stay as the first two tokens, and the rest are sorted
            // ordinally. A value that contains a space would be split in two.
            return a.Take(2).Concat(a.Skip(2).OrderBy(x => x, StringComparer.Ordinal)).ToArray();
        }

        [Fact]
        public void TraditionalExpImp_CommandLines()
        {
            var exp = new ORA.TraditionalBackupRestoreParams.Parameters_EXP { USERID = "scott/tiger@orcl", FILENAME = "/d/x.dmp", FILE = "x.dmp", OWNER = "HR", FLASHBACK_TIME = "'2024-01-02'" };
            string e = exp.GetBackupDBCommand();
            // FILENAME does not appear, only FILE. FLASHBACK_TIME is wrapped in TO_TIMESTAMP
            // inside double quotes.
            Assert.Equal(new[] { "EXP", "scott/tiger@orcl", "FILE=x.dmp", "FLASHBACK_TIME=\"TO_TIMESTAMP('2024-01-02')\"", "OWNER=HR" }, Args(e));

            var imp = new ORA.TraditionalBackupRestoreParams.Parameters_IMP { USERID = "system/pw", FILENAME = "/d/x.dmp", FILE = "x.dmp", FROMUSER = "HR", TOUSER = "HR2",
                USERPASSWORD = "secret", USERACTION = ORA.eUSERACTION.CreateUser };
            // USERPASSWORD and USERACTION appear nowhere on the IMP line.
            Assert.Equal(new[] { "IMP", "system/pw", "FILE=x.dmp", "FROMUSER=HR", "TOUSER=HR2" }, Args(imp.GetRestoreDBCommand()));
        }

        [Fact]
        public void DataPump_CommandLines()
        {
            var expdp = new ORA.DataPumpBackupRestoreParam.Parameters_EXPDP { USERID = "scott/tiger", FILENAME = "/d/x.dmp", DIRECTORY = "DPD", DUMPFILE = "x.dmp", SCHEMAS = "HR" };
            // Again the full FILENAME path stays off the line; DIRECTORY and DUMPFILE name the
            // dump.
            Assert.Equal(new[] { "EXPDP", "scott/tiger", "DIRECTORY=DPD", "DUMPFILE=x.dmp", "SCHEMAS=HR" }, Args(expdp.GetBackupDBCommand()));

            // FROMUSER reaches IMPDP as SCHEMAS, and with TOUSER as REMAP_SCHEMA.
            var impdp = new ORA.DataPumpBackupRestoreParam.Parameters_IMPDP { USERID = "system/pw", FILENAME = "/d/x.dmp", DUMPFILE = "x.dmp", FROMUSER = "HR", TOUSER = "HR2", USERPASSWORD = "pw2" };
            Assert.Equal(new[] { "IMPDP", "system/pw", "DUMPFILE=x.dmp", "REMAP_SCHEMA=HR:HR2", "SCHEMAS=HR" }, Args(impdp.GetRestoreDBCommand()));
        }

        [Fact]
        public void OracleBackupRestoreProcess_RunsToolsThroughShellAndLabelsEachJob()
        {
            InTemp(dir =>
            {
                var cfg = new ORA();
                cfg._DataPumpBackupRestoreParam._ParametersEXPDP.Add(new ORA.DataPumpBackupRestoreParam.Parameters_EXPDP { USERID = "u/p", FILENAME = Path.Combine(dir, "e.dmp"), DIRECTORY = "DPD" });
                cfg._DataPumpBackupRestoreParam._ParametersIMPDP.Add(new ORA.DataPumpBackupRestoreParam.Parameters_IMPDP { USERID = "u/p", FILENAME = Path.Combine(dir, "i.dmp"), DIRECTORY = "DPD" });
                cfg._TraditionalBackupRestoreParam._ParametersEXP.Add(new ORA.TraditionalBackupRestoreParams.Parameters_EXP { USERID = "u/p", FILENAME = Path.Combine(dir, "t.dmp") });
                // There is one job of each kind: a Data Pump export, a Data Pump import and a
                // traditional export.
                var proc = new clsManagement.BackupRestoreDatabase.OracleBackupRestoreProcess(cfg);

                // The run is synchronous, so once it returns the flag and one labelled output for
                // each job can be checked.
                proc.BackupRestoreDatabase();

                Assert.True(proc.ProcessIsFinallyComplete);
                Assert.Equal(new[] { "Data Pump Export", "Data Pump Import", "Traditional Export" }, proc.ProcessOutput.Select(o => o.BackupRestoreType));
                // No such tools here: the shell's complaint naming each one is the captured output.
                Assert.Contains("EXPDP", proc.ProcessOutput[0].ProcessOutput.ToString());
                Assert.Contains("IMPDP", proc.ProcessOutput[1].ProcessOutput.ToString());
                // The third check also passes on any text that contains EXPDP, since EXP is a
                // substring of it.
                Assert.Contains("EXP", proc.ProcessOutput[2].ProcessOutput.ToString());

                // Cancelled at its first line of output, a stand-in EXPDP on PATH is stopped before it finishes.
                string expdp = Path.Combine(dir, "EXPDP"), path = Environment.GetEnvironmentVariable("PATH");
                // The script prints one line, waits a second and only then creates "finished", so
                // the file appears only if the process is allowed to run to its end.
                File.WriteAllText(expdp, "#!/bin/sh\necho started\nsleep 1\ntouch finished\n");
                // chmod marks the script executable; this step and the shebang need a Unix-like
                // system.
                System.Diagnostics.Process.Start("chmod", "+x " + expdp).WaitForExit();
                cfg._DataPumpBackupRestoreParam._ParametersIMPDP.Clear();
                // With the other lists emptied, only the EXPDP job runs.
                cfg._TraditionalBackupRestoreParam._ParametersEXP.Clear();
                // Putting the folder first on PATH makes the shell find this EXPDP before any
                // other.
                Environment.SetEnvironmentVariable("PATH", dir + Path.PathSeparator + path);
                try { new clsManagement.BackupRestoreDatabase.OracleBackupRestoreProcess(cfg) { CancelOperation = true }.BackupRestoreDatabase(); }
                finally { Environment.SetEnvironmentVariable("PATH", path); }
                // The wait of 1.5 s is longer than the script's one-second sleep, so a process
                // that had not been stopped would have created the file by now.
                System.Threading.Thread.Sleep(1500);
                Assert.False(File.Exists(Path.Combine(dir, "finished")));
            });
        }

        static void InTemp(Action<string> test)
        {
            string dir = Path.Combine(Path.GetTempPath(), "mgmt_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The folder is deleted in finally, even when the test throws.
            try { test(dir); } finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void DumpFile_FormatAndOwnerDetection()
        {
            string path = Environment.GetEnvironmentVariable("PATH");
            InTemp(dir =>
            {
                string dmp = Path.Combine(dir, "x.dmp");
                // Data Pump owner detection reads the text between the OWNER_NAME tags and trims
                // it, so " HR " gives HR.
                File.WriteAllText(dmp, "head\n<OWNER_NAME> HR </OWNER_NAME>\n");
                var ora = new ORA();
                ora._OracleServersClient.OracleConnection = new VellaTro.EntityFrameworkDataLayer.clsConnections.ORACLEDBConnection { UserName = "u", Password = "p", ServerName_SID_Value = "h/orcl" };
                Assert.Equal("HR", ora.GetUserName(ORA.ExportFormatType.Data_Pump, dmp));
                // No IMP on this machine: no SHOW listing, so the dump counts as Data Pump.
                Assert.Equal(ORA.ExportFormatType.Data_Pump, ora.AutoDetectImportBackupFileFormat(dmp));

                // A stand-in IMP on PATH prints a SHOW listing when FILE= names a file in its working folder.
                string imp = Path.Combine(dir, "IMP");
                // ${2#FILE=} strips the FILE= prefix from the second argument, the first being the
                // USERID, and test -f makes the script print only when that file exists.
                File.WriteAllText(imp, "#!/bin/sh\ntest -f \"${2#FILE=}\" && echo ' \"ALTER SESSION SET CURRENT_SCHEMA= \"SCOTT\"\"'\n");
                System.Diagnostics.Process.Start("chmod", "+x " + imp).WaitForExit();
                Environment.SetEnvironmentVariable("PATH", dir + Path.PathSeparator + path);
                try
                {
                    Assert.Equal(ORA.ExportFormatType.Traditional, ora.AutoDetectImportBackupFileFormat(dmp));
                    // The owner is taken from the quoted name after CURRENT_SCHEMA= in the SHOW
                    // line.
                    Assert.Equal("SCOTT", ora.GetUserName(ORA.ExportFormatType.Traditional, dmp));
                }
                finally { Environment.SetEnvironmentVariable("PATH", path); }
                // Assert.Throws needs the exact type, so this expects a plain Exception when the
                // dump file does not exist.
                Assert.Throws<Exception>(() => ora.GetUserName(ORA.ExportFormatType.Traditional, dmp + ".none"));
            });
        }

        /// <summary>
        /// Every file built by this helper has its size in MB.
        /// </summary>
        static MSDB.MSSQLFileSpec Spec(string name, string path, string fg, MSDB.eFileType type, double size)
            => new MSDB.MSSQLFileSpec { LogicalName = name, FileName = path, FileGroup = fg, FileType = type, Size = size, SizeUnit = "MB" };

        static MSDB NewDb()
        {
            var db = new MSDB("Sales");
            db.DatabaseFiles.Add(Spec("Sales", "c:\\d\\s.mdf", "PRIMARY", MSDB.eFileType.RowsData, 100));
            // The log file has no filegroup, given as an empty string.
            db.DatabaseFiles.Add(Spec("Sales_log", "c:\\d\\s.ldf", "", MSDB.eFileType.Log, 20));
            return db;
        }

        [Fact]
        public void CreateUpdateMSSQLDB_CreateScript()
        {
            var db = NewDb();
            var fa = Spec("Sales_A", "c:\\d\\a.ndf", "FG_A", MSDB.eFileType.RowsData, 50);
            // The growth text becomes MAXSIZE = UNLIMITED and FILEGROWTH = 10MB. Files without
            // autogrowth get FILEGROWTH = 0.
            fa.Autogrowth = new MSDB.MSSQLAutoGrowth("By 10 MB, unrestricted growth");
            db.DatabaseFiles.Add(fa);
            db.FileGroups.Add(new MSDB.MSSQLFilegroups { Name = "FG_B", Default = true });
            db.ApplyMSSQLDBOption = true;

            string s = db.GenerateCreateScript();
            Assert.StartsWith("CREATE DATABASE [Sales] ON PRIMARY\n(NAME = N'Sales', FILENAME = 'c:\\d\\s.mdf', SIZE = 100MB, FILEGROWTH = 0), \n FILEGROUP [FG_A]\n" +
                "(NAME = N'Sales_A', FILENAME = 'c:\\d\\a.ndf', SIZE = 50MB, MAXSIZE = UNLIMITED, FILEGROWTH = 10MB) \nLOG ON\n(NAME = N'Sales_log', FILENAME = 'c:\\d\\s.ldf', SIZE = 20MB, FILEGROWTH = 0)\n" +
                "\nALTER DATABASE [Sales] ADD FILEGROUP [FG_B]\n", s);
            Assert.Contains("ALTER DATABASE [Sales] MODIFY FILEGROUP [FG_B] DEFAULT", s);
            // With the options applied, the default recovery model comes out as SIMPLE.
            Assert.Contains("ALTER DATABASE [Sales] SET RECOVERY SIMPLE", s);

            db.DatabaseFiles.RemoveRange(1, 2);
            // Removing two files from index 1 leaves only the primary data file, and the error
            // names the two files needed.
            Assert.Contains("2 files", Assert.Throws<Exception>(() => db.GenerateCreateScript()).Message);
        }

        [Fact]
        public void CreateUpdateMSSQLDB_AlterScriptRenamesResizesAndChangesOptions()
        {
            var db = NewDb();
            var mod = db.Clone();
            // The OS file name stays the same while the logical name changes, which yields MODIFY
            // FILE with NEWNAME instead of a remove and an add.
            mod.DatabaseFiles[0] = Spec("SalesData", "c:\\d\\s.mdf", "PRIMARY", MSDB.eFileType.RowsData, 100);  // same OS file: a rename
            mod.DatabaseFiles[1] = Spec("Sales_log", "c:\\d\\s.ldf", "", MSDB.eFileType.Log, 40);
            mod.DatabaseFiles.Add(Spec("Sales2", "c:\\d\\s2.ndf", "PRIMARY", MSDB.eFileType.RowsData, 10));
            mod.ApplyMSSQLDBOption = true;
            mod.Options.RecoveryModel = MSDB.MSSQLOptions.eRecoveryModel.FULL;

            // Renames come first, then added files, then resizes, then options. The resize sets
            // only SIZE, because only the size changed, from 20 to 40.
            Assert.Equal("ALTER DATABASE [Sales] MODIFY FILE (NAME = N'Sales', NEWNAME = N'SalesData')\n" +
                "ALTER DATABASE [Sales] ADD FILE (NAME = N'Sales2', FILENAME = 'c:\\d\\s2.ndf', SIZE = 10MB, FILEGROWTH = 0)  TO FILEGROUP [PRIMARY]\n" +
                "ALTER DATABASE [Sales] MODIFY FILE (NAME = N'Sales_log', SIZE = 40MB)\n" +
                "ALTER DATABASE [Sales] SET RECOVERY FULL", db.GenerateAlterScript(mod));

            // Two filegroups turned read-only share one declaration; the <Default> collation keeps the current one.
            db.FileGroups.Add(new MSDB.MSSQLFilegroups { Name = "FG_A" });
            db.FileGroups.Add(new MSDB.MSSQLFilegroups { Name = "FG_B" });
            mod = db.Clone();
            mod.FileGroups.Clear();
            mod.FileGroups.Add(new MSDB.MSSQLFilegroups { Name = "FG_A", ReadOnly = true });
            mod.FileGroups.Add(new MSDB.MSSQLFilegroups { Name = "FG_B", ReadOnly = true });
            mod.Collation = "<Default>";
            string s = db.GenerateAlterScript(mod);
            // Both filegroups turned read-only share one declaration of @readonly.
            Assert.Single(Regex.Matches(s, "declare @readonly bit"));
            Assert.Contains("MODIFY FILEGROUP [FG_B] READONLY", s);
            Assert.DoesNotContain("COLLATE", s);
        }

        [Fact]
        public void CreateAlterOracleDB_UserScripts()
        {
            var u = new ORADB { Name = "APP", Password = "pw", DefaultTablespace = "USERS" };
            u.DBQuotas.Add(new ORADB.OracleDBQuotas { TablespaceName = "USERS", Quota = ORADB.eQuota.Value, Value = 2, Unit = "GB" });
            // An unlimited quota on TEMP gives a single line, tab-indented and ending in a
            // newline.
            Assert.Equal("\tQUOTA UNLIMITED ON TEMP\n", new ORADB.OracleDBQuotas { TablespaceName = "TEMP", Quota = ORADB.eQuota.Unlimited }.GenerateScript());
            u.SystemPrivileges.Add(new ORADB.OracleSystemPrivilege { SystemPrivilege = "CREATE SESSION", AdminOption = true });
            u.Roles.Add(new ORADB.OracleRole { Role = "CONNECT" });
            // A quota of 2 GB is written as 2048M. The admin option adds WITH ADMIN OPTION to the
            // grant, and the script ends with ALTER USER ... DEFAULT ROLE NONE.
            Assert.Equal("CREATE USER APP\n\tIDENTIFIED By pw\n\tDEFAULT TABLESPACE USERS\n\tQUOTA 2048M ON USERS\n\tACCOUNT UNLOCK;\n" +
                "GRANT CREATE SESSION TO APP WITH ADMIN OPTION;\nGRANT CONNECT TO APP;\nALTER USER APP DEFAULT ROLE NONE", u.GenerateCreateScript());

            var m = new ORADB { Name = "APP", Password = "new", DefaultTablespace = "USERS", Status = ORADB.eAccountType.LOCK };
            m.RolesRemoved.Add("CONNECT");
            // The alter script includes only what changed: the new password with REPLACE and the
            // old one, the LOCK status and the revoke for each removed role. The unchanged
            // tablespace is left out.
            Assert.Equal("ALTER USER APP\n\tIDENTIFIED By new REPLACE pw\n\tACCOUNT LOCK;\nREVOKE CONNECT FROM APP;\n", u.GenerateAlterScript(m));

            u.Password = "";
            Assert.Equal("Password has not been specified.", Assert.Throws<Exception>(() => u.GenerateCreateScript()).Message);
        }

        [Fact]
        public void Scripts_TSqlAndOracleSyntax()
        {
            var b = Blank(new SQL.BackupDBParameters { Database_Name = "[Sales]", Backup_Type = SQL.BackupDBParameters.eBackupType.Partial_Backup, read_only_filegroup = new[] { "FILEGROUP = 'RO1'" }.ToList() });
            b.Backup_Device.Add("DISK = 'd.bak'");
            // A partial backup writes READ_WRITE_FILEGROUPS, then a comma and each read-only
            // filegroup.
            Assert.Equal("BACKUP DATABASE [Sales] READ_WRITE_FILEGROUPS , FILEGROUP = 'RO1' TO DISK = 'd.bak' WITH STATS = 1", Flat(b.GetBackupSyntax()));

            var r = Blank(new SQL.RestoreDBParameters { Database_Name = "[Sales]", RestoreType = SQL.RestoreDBParameters.eRestoreType.Transaction_Log });
            r.Backup_Device.Add("DISK = 'l.trn'");
            Assert.StartsWith("RESTORE LOG [Sales] FROM DISK = 'l.trn'", Flat(r.GetRestoreSyntax()));

            var db = NewDb();
            db.DatabaseFiles.Add(Spec("Sales_A", "c:\\d\\a.ndf", "FG_A", MSDB.eFileType.RowsData, 50));
            db.FileGroups.Add(new MSDB.MSSQLFilegroups { Name = "FG_A" });
            // Altering towards a definition that lacks the file and its filegroup removes the file
            // first and then the now-empty filegroup.
            Assert.Equal("ALTER DATABASE [Sales] REMOVE FILE [Sales_A]\nALTER DATABASE [Sales] REMOVE FILEGROUP [FG_A]", db.GenerateAlterScript(NewDb()));

            var u = new ORADB { Name = "APP", Authentication = ORADB.eAuthentication.External };
            Assert.StartsWith("CREATE USER APP\n\tIDENTIFIED EXTERNALLY\n", u.GenerateCreateScript());
            // Going from password to external authentication gives only the IDENTIFIED EXTERNALLY
            // clause.
            Assert.Equal("ALTER USER APP\n\tIDENTIFIED EXTERNALLY;\n", new ORADB { Name = "APP", Password = "pw" }.GenerateAlterScript(u));

            var d = new clsManagement.DropObject { ObjectName = "Q", ObjectType = clsGlobal.eObjectType.Queues, ConnectionType = clsGlobal.eDBConnectionType.ORACLE };
            // Oracle queues are dropped through a DBMS_AQADM call inside an anonymous block, not
            // through a DROP statement.
            Assert.Equal("BEGIN\n\tDBMS_AQADM.DROP_QUEUE (queue_name => 'Q');\nEND;", d.GenerateDropSQL().Trim());
            d.ObjectType = clsGlobal.eObjectType.Queues_Tables;
            Assert.Equal("BEGIN\n\tDBMS_AQADM.DROP_QUEUE_TABLE (queue_table => 'Q');\nEND;", d.GenerateDropSQL().Trim());
        }

        [Fact]
        public void DropObject_GenerateDropSQL()
        {
            string Drop(clsGlobal.eObjectType t, clsGlobal.eDBConnectionType c, Action<clsManagement.DropObject> set = null)
            {
                // Every case uses object X with parent T, so the strings differ only by object
                // type, connection and flags.
                var d = new clsManagement.DropObject { ObjectName = "X", ParentObjectName = "T", ObjectType = t, ConnectionType = c };
                set?.Invoke(d);
                return d.GenerateDropSQL().Trim();
            }
            var S = clsGlobal.eDBConnectionType.SQL;
            var O = clsGlobal.eDBConnectionType.ORACLE;
            Assert.Equal("DROP DATABASE X", Drop(clsGlobal.eObjectType.Database, S));
            Assert.Equal("DROP USER X CASCADE", Drop(clsGlobal.eObjectType.Database, O, d => d.DropAllUserObjects = true));
            // With SQL as the connection, the release flag adds nothing to DROP TABLE.
            Assert.Equal("DROP TABLE X", Drop(clsGlobal.eObjectType.Tables, S, d => d.DropAndReleaseTable = true));
            Assert.Equal("DROP TABLE X CASCADE CONSTRAINTS PURGE", Drop(clsGlobal.eObjectType.Tables, O, d => { d.DropTableAllreferientialConstraint = true; d.DropAndReleaseTable = true; }));
            // A key is dropped from its parent table with ALTER TABLE. The referential flag adds
            // nothing for SQL.
            Assert.Equal("ALTER TABLE T DROP CONSTRAINT X", Drop(clsGlobal.eObjectType.Keys, S, d => d.DropConstraintAllReferential = true));
            Assert.Equal("DROP PUBLIC SYNONYM X FORCE", Drop(clsGlobal.eObjectType.Synonyms, O, d => { d.DropPublicSynonym = true; d.DropSynonymIfDependenciesExist = true; }));
            // With both the delete flag and the leave flag set for the OS files, the output uses
            // AND DATAFILES.
            Assert.Equal("DROP TABLESPACE X INCLUDING CONTENTS AND DATAFILES CASCADE CONSTRAINTS",
                Drop(clsGlobal.eObjectType.TableSpace, O, d => { d.DeleteAssociatedOSFiles = true; d.LeaveOSFiles = true; d.DropTbSpaceAllreferentialContraints = true; }));
        }
    }
}
