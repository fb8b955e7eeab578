/*
 * Builds DDL script text for two targets: Oracle user accounts and SQL Server databases. For
 * Oracle, the scripts are CREATE USER or ALTER USER plus GRANT and REVOKE statements. For SQL
 * Server, they are CREATE DATABASE or ALTER DATABASE statements covering files, filegroups and
 * options. In each class the object describes a state and also renders it. GenerateCreateScript
 * renders the instance itself, while GenerateAlterScript treats the instance it is called on as
 * the current state and its argument as the wanted state, and emits only what differs. Both
 * generators call Validate first, and per-item clauses come from OracleDBQuotas.GenerateScript and
 * GetFileSpecSizeInfoScript. The scripts are returned as strings and are not executed here.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;

using System.Management;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;

using Oracle.ManagedDataAccess.Client;

namespace VellaTro.ControlClass
{
    public partial class clsManagement
    {
        #region "Oracle Database Management"

        public partial class CreateAlterOracleDB
        {

            /// <summary>
            /// Rendered by name through ToString, so the members become the literal ACCOUNT UNLOCK
            /// or ACCOUNT LOCK clause text.
            /// </summary>
            public enum eAccountType { UNLOCK, LOCK }

            /// <summary>
            /// Selects which IDENTIFIED clause is written: BY password, EXTERNALLY, or GLOBALLY AS
            /// with the distinguished name.
            /// </summary>
            public enum eAuthentication { Password, External, Global }

            /// <summary>
            /// None renders as a zero quota ("QUOTA 0M") and is skipped entirely in create scripts.
            /// Unlimited renders as UNLIMITED. Value renders as Value followed by a one-letter
            /// unit.
            /// </summary>
            public enum eQuota { None, Unlimited, Value }

            /// <summary>
            /// One tablespace quota line for a user. Before rendering, GB and TB sizes are
            /// converted to megabytes, so the emitted unit letter is M, or whatever the first
            /// letter of any other given unit is.
            /// </summary>
            public class OracleDBQuotas
            {
                public string TablespaceName { get; set; }
                public eQuota Quota { get; set; }
                /// <summary>
                /// Size value
                /// </summary>
                public double Value { get; set; }
                /// <summary>
                /// Unit text such as "MB", "GB" or "TB". Only GB and TB are compared
                /// case-insensitively and converted; any other text is used as given, and only its
                /// first character is emitted.
                /// </summary>
                public string Unit { get; set; }

                /// <summary>
                /// Scratch values that are re-derived on every GenerateScript call from Unit and
                /// Value. They carry nothing from one call to the next.
                /// </summary>
                private string _InternalUnit;
                private char _CharUnit;
                private double _InternalValue;

                /// <summary>
                /// Returns one tab-indented QUOTA line ending in a newline, ready to append inside
                /// a CREATE USER or ALTER USER clause list.
                /// </summary>
                public string GenerateScript()
                {
                    if (Quota == eQuota.None)
                    {
                        // A None quota ignores Value and Unit and always yields "QUOTA 0M ON
                        // <tablespace>".
                        return string.Format("\tQUOTA 0M ON {0}\n", TablespaceName);
                    }
                    else
                    {
                        // A null Unit becomes empty here, so the Equals and Trim calls below do
                        // not run on null.
                        _InternalUnit = Unit ?? string.Empty;
                        _InternalValue = Value;

                        // Converting GB and TB to MB means the single-letter unit taken below is
                        // never G or T. The Value is replaced by the converter's result.
                        if (_InternalUnit.Equals("GB", StringComparison.CurrentCultureIgnoreCase))
                        {
                            _InternalUnit = "MB";
                            _InternalValue = clsGeneral.ByteConverter.ConvertGigabytesToMegabytes(Value);
                        }
                        else if (_InternalUnit.Equals("TB", StringComparison.CurrentCultureIgnoreCase))
                        {
                            _InternalUnit = "MB";
                            _InternalValue = clsGeneral.ByteConverter.ConvertTerabytesToMegabytes(Value);
                        }

                        // An empty or blank unit defaults to MB. For example, Value 500 with Unit
                        // null renders as "QUOTA 500M ON <tablespace>".
                        if (clsGeneral.IsEmpty(_InternalUnit.Trim())) _InternalUnit = "MB";
                        // Only the first letter is kept, so "MB" becomes M and "KB" becomes K.
                        // Case is preserved, so "kb" gives k.
                        _CharUnit = _InternalUnit[0];

                        // For Unlimited, the converted value is computed but not used. The line
                        // reads "QUOTA UNLIMITED ON <tablespace>".
                        return string.Format("\tQUOTA {0} ON {1}\n",
                            Quota == eQuota.Unlimited ? "UNLIMITED" : _InternalValue.ToString() + _CharUnit.ToString(),
                            TablespaceName);
                    }
                }
            }

            /// <summary>
            /// A role to grant. AdminOption adds WITH ADMIN OPTION to the grant. DefaultRole
            /// decides whether the role is listed in the ALTER USER DEFAULT ROLE statement that
            /// follows the grants.
            /// </summary>
            public class OracleRole
            {
                public string Role { get; set; }
                public bool AdminOption { get; set; }
                public bool DefaultRole { get; set; }
            }

            /// <summary>
            /// A system privilege to grant, with WITH ADMIN OPTION appended when AdminOption is
            /// set.
            /// </summary>
            public class OracleSystemPrivilege
            {
                public string SystemPrivilege { get; set; }
                public bool AdminOption { get; set; }
            }

            /// <summary>
            /// Renders the full user definition. The result is one CREATE USER statement whose
            /// clauses each sit on their own tab-indented line, followed by a GRANT per privilege
            /// and per role, and finally an optional DEFAULT ROLE statement.
            /// </summary>
            public string GenerateCreateScript()
            {
                Validate();

                string create = string.Format("CREATE USER {0}\n", Name);

                create += "\tIDENTIFIED ";
                switch (Authentication)
                {
                    case eAuthentication.Password:
                        // The password is placed into the script as given, with no quoting.
                        create += string.Format("By {0}\n", Password); break;
                    case eAuthentication.External:
                        create += "EXTERNALLY\n"; break;
                    case eAuthentication.Global:
                        create += string.Format("GLOBALLY AS '{0}'\n", GlobalDistinguishedName); break;
                }

                // Tablespace and profile clauses appear only when set, so the server defaults
                // apply when they are left empty.
                if (!string.IsNullOrEmpty(DefaultTablespace)) create += string.Format("\tDEFAULT TABLESPACE {0}\n", DefaultTablespace);
                if (!string.IsNullOrEmpty(TemporaryTablespace)) create += string.Format("\tTEMPORARY TABLESPACE {0}\n", TemporaryTablespace);
                foreach (OracleDBQuotas config in _DBQuotas)
                {
                    // Quotas of type None are left out of a new user, since a new user starts with
                    // no quota anyway. The alter script, by contrast, renders every quota.
                    if (config.Quota != eQuota.None) create += config.GenerateScript();
                }

                if (!string.IsNullOrEmpty(Profile)) create += string.Format("\tPROFILE {0}\n", Profile);
                if (ExpirePassword) create += "\tPASSWORD EXPIRE\n";
                // The semicolon here ends the CREATE USER statement, so the GRANT lines below are
                // separate statements.
                create += string.Format("\tACCOUNT {0};\n", Status.ToString());
                foreach (OracleSystemPrivilege privilege in SystemPrivileges)
                {
                    create += string.Format("GRANT {0} TO {1}{2};\n", privilege.SystemPrivilege, Name, privilege.AdminOption ? " WITH ADMIN OPTION" : string.Empty);
                }

                List<OracleRole> roleDefault;

                foreach (OracleRole role in Roles)
                {
                    create += string.Format("GRANT {0} TO {1}{2};\n", role.Role, Name, role.AdminOption ? " WITH ADMIN OPTION" : string.Empty);
                }
                roleDefault = Roles.FindAll(fnd => fnd.DefaultRole);
                // No DEFAULT ROLE statement is written when every granted role is a default, or
                // when no roles exist, since 0 < 0 is false. In those cases the user keeps all
                // granted roles as defaults.
                if (roleDefault.Count < Roles.Count)
                {
                    if (roleDefault.Count == 0)
                    {
                        // The granted roles exist but none is a default, so all of them are
                        // switched off as defaults.
                        create += string.Format("ALTER USER {0} DEFAULT ROLE NONE", Name);
                    }
                    else
                    {
                        List<string> DefaultRoles = new List<string>();
                        foreach (OracleRole role in roleDefault)
                        {
                            DefaultRoles.Add(role.Role);
                        }
                        // Only the roles flagged DefaultRole are listed. For example, with roles A
                        // (default) and B (not default), this writes "ALTER USER u DEFAULT ROLE
                        // A".
                        create += string.Format("ALTER USER {0} DEFAULT ROLE {1}", Name, string.Join(", ", DefaultRoles));
                    }
                }

                return create;
            }

            /// <summary>
            /// The instance is the user as it is now, and ModifiedOracleDB is the user as wanted.
            /// Changed attributes are gathered as clause lines first and then wrapped into one
            /// ALTER USER statement. The grants and revokes listed in the modified object follow
            /// it.
            /// </summary>
            public string GenerateAlterScript(CreateAlterOracleDB ModifiedOracleDB)
            {
                Validate();
                string update = string.Empty;

                // A change of authentication method always writes a new IDENTIFIED clause.
                // Switching to Password writes the new password together with the current one.
                if (Authentication != ModifiedOracleDB.Authentication)
                {
                    update += "\tIDENTIFIED ";
                    switch (ModifiedOracleDB.Authentication)
                    {
                        case eAuthentication.Password:
                            update += string.Format("By {0} REPLACE {1}\n", ModifiedOracleDB.Password, Password); break;
                        case eAuthentication.External:
                            update += "EXTERNALLY\n"; break;
                        case eAuthentication.Global:
                            update += string.Format("GLOBALLY AS '{0}'\n", ModifiedOracleDB.GlobalDistinguishedName); break;
                    }
                }
                else
                {
                    // With the method unchanged, only a changed password or a changed
                    // distinguished name produces a clause. External has nothing to compare, so it
                    // produces none.
                    switch (ModifiedOracleDB.Authentication)
                    {
                        case eAuthentication.Password:
                            if (Password != ModifiedOracleDB.Password) update += string.Format("\tIDENTIFIED By {0} REPLACE {1}\n", ModifiedOracleDB.Password, Password); break;
                        case eAuthentication.Global:
                            if (GlobalDistinguishedName != ModifiedOracleDB.GlobalDistinguishedName) update += string.Format("\tIDENTIFIED GLOBALLY AS '{0}'\n", ModifiedOracleDB.GlobalDistinguishedName); break;
                    }
                }

                // Tablespaces and the profile are compared as ordinal strings and emitted with the
                // modified value whenever they differ.
                if (DefaultTablespace != ModifiedOracleDB.DefaultTablespace) update += string.Format("\tDEFAULT TABLESPACE {0}\n", ModifiedOracleDB.DefaultTablespace);
                if (TemporaryTablespace != ModifiedOracleDB.TemporaryTablespace) update += string.Format("\tTEMPORARY TABLESPACE {0}\n", ModifiedOracleDB.TemporaryTablespace);
                // Every quota of the modified user is rendered, including None quotas as "QUOTA
                // 0M". This lets a quota be taken away as well as set.
                foreach (OracleDBQuotas config in ModifiedOracleDB._DBQuotas)
                {
                    update += config.GenerateScript();
                }

                if (Profile != ModifiedOracleDB.Profile) update += string.Format("\tPROFILE {0}\n", ModifiedOracleDB.Profile);
                // Expiry can only be switched on here. A change from true to false writes nothing.
                if (ExpirePassword != ModifiedOracleDB.ExpirePassword && ModifiedOracleDB.ExpirePassword) update += "\tPASSWORD EXPIRE\n";
                // Unlike the create script, this ACCOUNT clause has no semicolon, because the
                // wrapping below adds a single one at the end.
                if (Status != ModifiedOracleDB.Status) update += string.Format("\tACCOUNT {0}\n", ModifiedOracleDB.Status.ToString());
                if (!string.IsNullOrEmpty(update))
                {
                    // Trim strips the leading tab of the first clause and the trailing newline of
                    // the last one. Lines in between keep their tabs. When no attribute changed,
                    // no ALTER USER statement is written at all.
                    update = string.Format("ALTER USER {0}\n\t{1};\n", Name, update.Trim());
                }
                // Every privilege listed on the modified object is granted again, whether or not
                // the user already held it.
                foreach (OracleSystemPrivilege privilege in ModifiedOracleDB.SystemPrivileges)
                {
                    update += string.Format("GRANT {0} TO {1}{2};\n", privilege.SystemPrivilege, Name, privilege.AdminOption ? " WITH ADMIN OPTION" : string.Empty);
                }
                // SystemPrivilegesRemoved holds plain privilege names, each of which becomes a
                // REVOKE.
                foreach (string privilege in ModifiedOracleDB.SystemPrivilegesRemoved)
                {
                    update += string.Format("REVOKE {0} FROM {1};\n", privilege, Name);
                }
                // The default-role handling only runs when the modified object lists roles. If
                // none are listed, the current defaults are left alone.
                if (ModifiedOracleDB.Roles.Count > 0)
                {
                    List<OracleRole> roleDefault;

                    foreach (OracleRole role in ModifiedOracleDB.Roles)
                    {
                        update += string.Format("GRANT {0} TO {1}{2};\n", role.Role, Name, role.AdminOption ? " WITH ADMIN OPTION" : string.Empty);
                    }
                    roleDefault = ModifiedOracleDB.Roles.FindAll(fnd => fnd.DefaultRole);
                    if (roleDefault.Count < ModifiedOracleDB.Roles.Count)
                    {
                        if (roleDefault.Count == 0)
                        {
                            update += string.Format("ALTER USER {0} DEFAULT ROLE NONE;\n", Name);
                        }
                        else
                        {
                            List<string> DefaultRoles = new List<string>();
                            foreach (OracleRole role in roleDefault)
                            {
                                DefaultRoles.Add(role.Role);
                            }
                            update += string.Format("ALTER USER {0} DEFAULT ROLE {1};\n", Name, string.Join(", ", DefaultRoles));
                        }
                    }
                    else
                    {
                        // Unlike the create script, the case where every listed role is a default
                        // is written out explicitly as DEFAULT ROLE ALL.
                        update += string.Format("ALTER USER {0} DEFAULT ROLE ALL;\n", Name);
                    }
                }

                // Role revokes come last, after the grants and the DEFAULT ROLE statement.
                foreach (string RemovedRole in ModifiedOracleDB.RolesRemoved)
                {
                    update += string.Format("REVOKE {0} FROM {1};\n", RemovedRole, Name);
                }
                return update;
            }
        }

        #endregion

        #region "MSSQL Database Management"

        public partial class CreateUpdateMSSQLDB : ICloneable
        {
            /// <summary>
            /// Backing lists created in the constructor and never replaced. Callers fill them
            /// through the read-only DatabaseFiles and FileGroups properties, which return these
            /// same list objects.
            /// </summary>
            List<MSSQLFileSpec> _DatabaseFiles;
            List<MSSQLFilegroups> _FileGroups;

            /// <summary>
            /// Sets the database name and a default option set. The option defaults are auto create
            /// and auto update statistics on, a global cursor, simple parameterization, CHECKSUM
            /// page verification, the simple recovery model and multi-user access. The file and
            /// filegroup lists start empty.
            /// </summary>
            public CreateUpdateMSSQLDB(string DatabaseName)
            {
                this.DatabaseName = DatabaseName;
                this.Options = new MSSQLOptions()
                {
                    AutoCreateStatistics = true,
                    AutoUpdateStatistics = true,
                    DefaultCursor = MSSQLOptions.eCursor.GLOBAL,
                    Parameterization = MSSQLOptions.eParamaterization.SIMPLE,
                    PageVerify = MSSQLOptions.ePageVerify.CHECKSUM,
                    RecoveryModel = MSSQLOptions.eRecoveryModel.SIMPLE,
                    RestrictAccess = MSSQLOptions.eRestrictAccess.MULTI_USER
                };
                this._DatabaseFiles = new List<MSSQLFileSpec>();
                this._FileGroups = new List<MSSQLFilegroups>();
            }

            public string DatabaseName { get; set; }
            public string Collation { get; set; }

            /// <summary>
            /// When false, neither generator appends the option script, so Options then has no
            /// effect on the output.
            /// </summary>
            public bool ApplyMSSQLDBOption { get; set; }

            public List<MSSQLFileSpec> DatabaseFiles
            {
                get { return _DatabaseFiles; }
            }
            public List<MSSQLFilegroups> FileGroups
            {
                get { return _FileGroups; }
            }
            public string CompatibilityLevel
            {
                get;
                set;
            }
            public MSSQLOptions Options { get; set; }

            /// <summary>
            /// Throws for a missing name or for fewer than two files, with a separate message when
            /// there are none. A "&lt;Default&gt;" collation is cleared on this instance, so no
            /// COLLATE statement is produced for it.
            /// </summary>
            private void Validate()
            {
                if (string.IsNullOrEmpty(DatabaseName)) throw new Exception("Database Name has not been specified");
                if (!string.IsNullOrEmpty(Collation) && Collation.Equals("<Default>", StringComparison.CurrentCultureIgnoreCase)) Collation = string.Empty;
                if (DatabaseFiles.Count == 0) throw new Exception("There is no entry for Database files.");
                if (DatabaseFiles.Count < 2) throw new Exception("The Database files has not been defined properly. You need to add 2 files, one as Row data file type and the other as Log file type.");
            }

            /// <summary>
            /// Writes one CREATE DATABASE statement with primary data files, other data files
            /// grouped by filegroup, and log files. This is followed by ALTER DATABASE statements
            /// for empty filegroups, default and read-only flags, collation, compatibility level
            /// and, optionally, the database options.
            /// </summary>
            public string GenerateCreateScript()
            {
                Validate();

                // The option script is given the database name here, so it targets this database.
                Options.DatabaseName = DatabaseName;

                string create = string.Format("CREATE DATABASE [{0}]", DatabaseName);
                List<MSSQLFileSpec> DataPrimaryFGs = DatabaseFiles.FindAll(fnd => fnd.FileGroup.Equals("PRIMARY", StringComparison.CurrentCultureIgnoreCase) && fnd.FileType == eFileType.RowsData);

                // The PRIMARY filegroup is matched case-insensitively, and only row-data files
                // count toward it. When it has no such files, the ON PRIMARY keyword is left out.
                if (DataPrimaryFGs.Count > 0) create += " ON PRIMARY";
                bool issep = false;

                foreach (MSSQLFileSpec filespec in DataPrimaryFGs)
                {
                    if (issep) create += ",";
                    create += string.Format("\n(NAME = N'{0}', FILENAME = '{1}', {2})", filespec.LogicalName, filespec.FileName, GetFileSpecSizeInfoScript(filespec));
                    issep = true;
                }

                List<MSSQLFileSpec> DataNonPrimaryFGs = DatabaseFiles.FindAll(fnd => !fnd.FileGroup.Equals("PRIMARY", StringComparison.CurrentCultureIgnoreCase) && fnd.FileType == eFileType.RowsData);

                // A comma joins the non-primary file list onto the primary one. The issep flag
                // then handles commas between files.
                if (DataNonPrimaryFGs.Count > 0) create += ", ";
                issep = false;

                // Sorting by filegroup name brings each group's files together, so a FILEGROUP
                // header is written once per run of files. For example, files in groups B, A, B
                // are written as FILEGROUP [A] with one file, then FILEGROUP [B] with two files.
                List<MSSQLFileSpec> FGLst = DataNonPrimaryFGs.OrderBy(x => x.FileGroup).ToList();
                string lastfgname = string.Empty;

                foreach (MSSQLFileSpec filespec in FGLst)
                {
                    if (issep) create += ",";
                    // The header is written after the comma, so the separator goes between the
                    // previous file and the new group.
                    if (lastfgname != filespec.FileGroup)
                    {
                        create += string.Format("\n FILEGROUP [{0}]", filespec.FileGroup);
                        lastfgname = filespec.FileGroup;
                    }

                    create += string.Format("\n(NAME = N'{0}', FILENAME = '{1}', {2})", filespec.LogicalName, filespec.FileName, GetFileSpecSizeInfoScript(filespec));
                    issep = true;
                }

                List<MSSQLFileSpec> DatabaseLog = DatabaseFiles.FindAll(fnd => fnd.FileType == eFileType.Log);

                if (DatabaseLog.Count > 0) create += " \nLOG ON";
                issep = false;

                foreach (MSSQLFileSpec filespec in DatabaseLog)
                {
                    if (issep) create += ",";
                    create += string.Format("\n(NAME = N'{0}', FILENAME = '{1}', {2})", filespec.LogicalName, filespec.FileName, GetFileSpecSizeInfoScript(filespec));
                    issep = true;
                }
                create += "\n";

                // Filegroups that have no files cannot appear in the CREATE DATABASE file list.
                // They are therefore added with separate ALTER DATABASE statements after the
                // database exists.
                foreach (MSSQLFilegroups filegrp in _FileGroups)
                {
                    if (!filegrp.Name.Equals("PRIMARY", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (DatabaseFiles.Find(fnd => fnd.FileGroup.Equals(filegrp.Name, StringComparison.CurrentCultureIgnoreCase)) == null)
                        {
                            create += string.Format("\nALTER DATABASE [{0}] ADD FILEGROUP [{1}]\n", DatabaseName, filegrp.Name);
                        }
                    }

                    if (filegrp.Default || filegrp.ReadOnly)
                    {
                        // This IF guards only the single ALTER that follows it. The statement is
                        // skipped when the group is already the default, and the READONLY flag is
                        // skipped with it in that case.
                        create += string.Format("\nIF NOT EXISTS (SELECT name FROM sys.filegroups WHERE is_default=1 AND name = N'{0}')", filegrp.Name);
                        create += string.Format("\nALTER DATABASE [{0}] MODIFY FILEGROUP [{1}]{2}{3}\n", DatabaseName, filegrp.Name, filegrp.Default ? " DEFAULT" : "", filegrp.ReadOnly ? " READONLY" : "");
                    }
                }

                // The collation and compatibility level are applied after creation, each only when
                // set.
                if (!string.IsNullOrEmpty(Collation)) create += string.Format("\nALTER DATABASE [{0}] COLLATE {1}", DatabaseName, Collation);
                if (!string.IsNullOrEmpty(CompatibilityLevel)) create += string.Format("\nALTER DATABASE [{0}] SET COMPATIBILITY_LEVEL = {1}", DatabaseName, CompatibilityLevel);

                create += "\n";
                if (ApplyMSSQLDBOption) create += Options.GenerateScript();

                // Trim removes the trailing newlines that were added as separators.
                return create.Trim();
            }

            /// <summary>
            /// The instance is the current database and ModifiedMSSQLDB the wanted one. The steps
            /// run in a fixed order: add new filegroups, then add or rename files, then remove or
            /// resize existing files, then drop or flag filegroups, then set collation,
            /// compatibility level and options. This order ensures each group exists before files
            /// go into it and is empty before it is dropped.
            /// </summary>
            public string GenerateAlterScript(CreateUpdateMSSQLDB ModifiedMSSQLDB)
            {
                Validate();

                // A template for one ALTER DATABASE statement: the database name and one action,
                // ending in a newline.
                string alter = "ALTER DATABASE [{0}] {1}\n";
                string createtemplate = string.Empty;
                Options.DatabaseName = DatabaseName;
                // Both option objects are given the current name, so the option diff script
                // targets the database being altered.
                ModifiedMSSQLDB.Options.DatabaseName = DatabaseName;

                // New filegroups are added first, so the ADD FILE ... TO FILEGROUP statements
                // below have a target.
                foreach (MSSQLFilegroups filegrp in ModifiedMSSQLDB.FileGroups)
                {
                    if (FileGroups.Find(fnd => fnd.Name.Equals(filegrp.Name, StringComparison.CurrentCultureIgnoreCase)) == null)
                    {
                        createtemplate += string.Format(alter, DatabaseName, string.Format("ADD FILEGROUP [{0}]", filegrp.Name));
                    }
                }

                foreach (MSSQLFileSpec filespec in ModifiedMSSQLDB.DatabaseFiles)
                {
                    // Files are matched by filegroup and logical name. A wanted file with no such
                    // match is either a rename or a new file.
                    if (DatabaseFiles.Find(fnd => fnd.FileGroup.Equals(filespec.FileGroup, StringComparison.CurrentCultureIgnoreCase) && fnd.LogicalName.Equals(filespec.LogicalName, StringComparison.CurrentCultureIgnoreCase)) == null)
                    {
                        MSSQLFileSpec searchfilespec = DatabaseFiles.Find(fnd => fnd.FileGroup.Equals(filespec.FileGroup, StringComparison.CurrentCultureIgnoreCase) && fnd.FileName.Equals(filespec.FileName, StringComparison.CurrentCultureIgnoreCase));

                        // A file is renamed when it matches a current file by filegroup and
                        // physical path; otherwise it is new. Log files are added with ADD LOG
                        // FILE and no TO FILEGROUP clause.
                        if (searchfilespec == null)
                        {
                            string filespecscriptbody = string.Format("(NAME = N'{0}', FILENAME = '{1}', {2})", filespec.LogicalName, filespec.FileName, GetFileSpecSizeInfoScript(filespec));
                            string addcommand = filespec.FileType == eFileType.Log ? string.Empty : string.Format(" TO FILEGROUP [{0}]", filespec.FileGroup);
                            string addfile = string.Format("ADD {0}FILE {1} {2}", filespec.FileType == eFileType.Log ? "LOG " : "", filespecscriptbody, addcommand);
                            createtemplate += string.Format(alter, DatabaseName, addfile);
                        }
                        else
                        {
                            // For a rename, NEWNAME is combined with any size changes between the
                            // two specs. An empty diff leaves only the rename.
                            string filespecscriptbody = GetFileSpecSizeInfoScript(searchfilespec, filespec);
                            if (filespecscriptbody != string.Empty) filespecscriptbody = ", " + filespecscriptbody;
                            createtemplate += string.Format(alter, DatabaseName, string.Format("MODIFY FILE (NAME = N'{0}', NEWNAME = N'{1}'{2})", searchfilespec.LogicalName, filespec.LogicalName, filespecscriptbody));
                        }
                    }
                }

                // Each current file missing from the wanted set under both its logical name and
                // its physical path is removed. A file that was renamed above is found by its
                // path, so it is kept.
                foreach (MSSQLFileSpec filespec in DatabaseFiles)
                {
                    MSSQLFileSpec modifiedfilespec = ModifiedMSSQLDB.DatabaseFiles.Find(fnd => fnd.FileGroup.Equals(filespec.FileGroup, StringComparison.CurrentCultureIgnoreCase) && fnd.LogicalName.Equals(filespec.LogicalName, StringComparison.CurrentCultureIgnoreCase));

                    if (modifiedfilespec == null)
                    {
                        if (ModifiedMSSQLDB.DatabaseFiles.Find(fnd => fnd.FileGroup.Equals(filespec.FileGroup, StringComparison.CurrentCultureIgnoreCase) && fnd.FileName.Equals(filespec.FileName, StringComparison.CurrentCultureIgnoreCase)) == null)
                        {
                            createtemplate += string.Format(alter, DatabaseName, string.Format("REMOVE FILE [{0}]", filespec.LogicalName));
                        }
                    }
                    else
                    {
                        // A file matched by name gets a MODIFY FILE statement only when the size
                        // comparison reports a change.
                        string filespecscriptbody = GetFileSpecSizeInfoScript(filespec, modifiedfilespec);
                        if (filespecscriptbody != string.Empty) createtemplate += string.Format(alter, DatabaseName, string.Format("MODIFY FILE (NAME = N'{0}', {1})", filespec.LogicalName, filespecscriptbody));
                    }
                }

                // A dropped filegroup's files were removed above, since SQL Server only removes
                // an empty filegroup.
                foreach (MSSQLFilegroups filegrp in FileGroups)
                {
                    MSSQLFilegroups modifiedfilegp = ModifiedMSSQLDB.FileGroups.Find(fnd => fnd.Name.Equals(filegrp.Name, StringComparison.CurrentCultureIgnoreCase));
                    if (modifiedfilegp == null)
                    {
                        createtemplate += string.Format(alter, DatabaseName, string.Format("REMOVE FILEGROUP [{0}]", filegrp.Name));
                    }
                    else
                    {
                        // A default is only ever switched on. Turning it off on its own writes
                        // nothing, since another group must be made default instead.
                        if (modifiedfilegp.Default && modifiedfilegp.Default != filegrp.Default)
                        {
                            createtemplate += string.Format("IF NOT EXISTS (SELECT name FROM sys.filegroups WHERE is_default=1 AND name = N'{0}')", modifiedfilegp.Name);
                            createtemplate += string.Format(alter, DatabaseName, string.Format("MODIFY FILEGROUP [{0}] DEFAULT\n", modifiedfilegp.Name));
                        }
                        // The read-only state is set using a variable filled from sysfilegroups at
                        // run time.
                        if (modifiedfilegp.ReadOnly != filegrp.ReadOnly)
                        {
                            // The current read-only bit is read at run time, so the MODIFY is
                            // skipped when the filegroup is already in the wanted state.
                            // Declared once, as a batch may not declare a variable twice.
                            if (!createtemplate.Contains("declare @readonly bit")) createtemplate += "declare @readonly bit\n";
                            createtemplate += string.Format("SELECT @readonly=convert(bit, (status & 0x08)) FROM sysfilegroups WHERE groupname=N'{0}'\n", modifiedfilegp.Name);
                            if (modifiedfilegp.ReadOnly)
                            {
                                // Only a group that is currently read-write is switched to
                                // READONLY.
                                createtemplate += "if(@readonly=0\n)";
                                createtemplate += string.Format("\t" + alter, DatabaseName, string.Format("MODIFY FILEGROUP [{0}] READONLY\n", modifiedfilegp.Name));
                            }
                            else
                            {
                                // Only a group that is currently read-only is switched back to
                                // READWRITE.
                                createtemplate += "if(@readonly=1\n)";
                                createtemplate += string.Format("\t" + alter, DatabaseName, string.Format("MODIFY FILEGROUP [{0}] READWRITE\n", modifiedfilegp.Name));
                            }
                        }
                    }
                }

                // Filegroups created earlier in this script get their DEFAULT flag here. The
                // earlier loop only looked at groups that already existed.
                foreach (MSSQLFilegroups filegrp in ModifiedMSSQLDB.FileGroups)
                {
                    if (FileGroups.Find(fnd => fnd.Name.Equals(filegrp.Name, StringComparison.CurrentCultureIgnoreCase)) == null)
                    {
                        if (filegrp.Default)
                        {
                            createtemplate += string.Format("IF NOT EXISTS (SELECT name FROM sys.filegroups WHERE is_default=1 AND name = N'{0}') ", filegrp.Name);
                            createtemplate += string.Format("ALTER DATABASE [{0}] MODIFY FILEGROUP [{1}] DEFAULT\n", DatabaseName, filegrp.Name);
                        }
                    }
                }

                // An empty Collation or CompatibilityLevel in the modified object means "keep as
                // is", not "reset", and so does the "<Default>" collation placeholder.
                if (!string.IsNullOrEmpty(ModifiedMSSQLDB.Collation) && !ModifiedMSSQLDB.Collation.Equals("<Default>", StringComparison.CurrentCultureIgnoreCase) && Collation != ModifiedMSSQLDB.Collation)
                    createtemplate += string.Format("ALTER DATABASE [{0}] COLLATE {1}\n", DatabaseName, ModifiedMSSQLDB.Collation);

                // CompatibilityLevel is compared as a string and written unquoted, so it must
                // already be a valid level number.
                if (!string.IsNullOrEmpty(ModifiedMSSQLDB.CompatibilityLevel) && CompatibilityLevel != ModifiedMSSQLDB.CompatibilityLevel)
                    createtemplate += string.Format("ALTER DATABASE [{0}] SET COMPATIBILITY_LEVEL = {1}\n", DatabaseName, ModifiedMSSQLDB.CompatibilityLevel);

                if (ModifiedMSSQLDB.ApplyMSSQLDBOption)
                {
                    // The modified options are compared against the current ones, so the option
                    // script only needs to cover differences.
                    createtemplate += ModifiedMSSQLDB.Options.GenerateScript(this.Options);
                }

                return createtemplate.Trim();
            }

            /// <summary>
            /// Formats the SIZE, MAXSIZE and FILEGROWTH part of a file spec. For example, 8 MB with
            /// unlimited growth of 64 MB gives "SIZE = 8MB, MAXSIZE = UNLIMITED, FILEGROWTH =
            /// 64MB".
            /// </summary>
            private string GetFileSpecSizeInfoScript(MSSQLFileSpec filespec)
            {
                string config = string.Format("SIZE = {0}{1}", filespec.Size, filespec.SizeUnit);
                if (filespec.Autogrowth.EnabledAutoGrowth)
                {
                    if (filespec.Autogrowth.MaximumFileSize == MSSQLAutoGrowth.eMaxFileSize.UnRestrictedFileGrowth)
                    {
                        config += ", MAXSIZE = UNLIMITED";
                    }
                    else
                    {
                        config += string.Format(", MAXSIZE = {0}{1}", filespec.Autogrowth.MaximumFileSizeValue, filespec.Autogrowth.MaximumFileSizeUnit);
                    }
                    config += string.Format(", FILEGROWTH = {0}{1}", filespec.Autogrowth.FileGrowth, filespec.Autogrowth.FileGrowthUnit);
                }
                else
                {
                    // With autogrowth off, MAXSIZE is omitted and FILEGROWTH = 0 keeps the file at
                    // its given size, for example "SIZE = 8MB, FILEGROWTH = 0".
                    config += ", FILEGROWTH = 0";
                }
                return config;
            }
        }
        #endregion
    }
}
