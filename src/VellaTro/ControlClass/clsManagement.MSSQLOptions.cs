/*
 * Builds T-SQL fragments for creating or altering a SQL Server database from in-memory
 * descriptions of its files, filegroups, autogrowth settings and database options.
 * GetFileSpecSizeInfoScript compares an original and a modified file spec and returns a
 * comma-joined list of SIZE, MAXSIZE and FILEGROWTH clauses for only what changed. MSSQLOptions
 * holds option values, with attributes a property grid uses for grouping and labels, and turns
 * them into ALTER DATABASE ... SET statements: either all of them, or only those that differ from
 * an original copy. MSSQLAutoGrowth both renders and parses a readable growth description such as
 * "By 10 percent, unrestricted growth", so the text it writes can be read back. The Clone methods
 * give a working copy whose lists and options can be edited and then compared against the
 * untouched original.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing.Design;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Oracle.ManagedDataAccess.Client;

namespace VellaTro.ControlClass
{
    public partial class clsManagement
    {
        #region MSSQL Server Database Clss
        /// <summary>
        /// Allow the management class to create or update an existing MSSQL Database.
        /// This class instance contains the database schemas and its database relations.
        /// </summary>
        public partial class CreateUpdateMSSQLDB : System.ICloneable
        {
            #region Private Methods
            /// <summary>
            /// Compares two MSSQLFileSpec filespec object if there is any changes occurs in 
            /// the information of the file size
            /// </summary>
            /// <param name="Origfilespec">Original filespec to be evaluate</param>
            /// <param name="ModifiedFilespec">Modified filespec to be evaluate</param>
            /// <returns>This will return a script</returns>
            private string GetFileSpecSizeInfoScript(MSSQLFileSpec Origfilespec, MSSQLFileSpec ModifiedFilespec)
            {
                // Clauses are appended to Script one at a time, and each later clause prepends ",
                // " only when Script already holds something, so the result never starts with a
                // comma. For example, if the size changes from 10MB to 20MB and the growth changes
                // from 10% to 5MB, the result is "SIZE = 20MB, FILEGROWTH = 5MB". Note that the
                // unit string is appended directly after the number with no space.
                string Script = string.Empty;

                //Evaluate if there is a change in the file size
                if (Origfilespec.Size != ModifiedFilespec.Size || Origfilespec.SizeUnit != ModifiedFilespec.SizeUnit)
                    Script = string.Format("SIZE = {0}{1}", ModifiedFilespec.Size, ModifiedFilespec.SizeUnit);

                //Check if the file in to be modified (ModifiedFilespec) has a enabled auto growth
                if (ModifiedFilespec.Autogrowth.EnabledAutoGrowth)
                {
                    //If the file in the file to be modified (ModifiedFileSpec) has an enabled auto growth
                    //Compare to the file for add and before modifid had auto growth
                    if (Origfilespec.Autogrowth.EnabledAutoGrowth)
                    {
                        //Check if the file to be modified has an un-restricted file growth
                        //Contruct the MAXSIZE = UNLIMITED for the script
                        if (ModifiedFilespec.Autogrowth.MaximumFileSize == MSSQLAutoGrowth.eMaxFileSize.UnRestrictedFileGrowth)
                        {
                            // Both sides have growth enabled and the new limit is unrestricted.
                            // MAXSIZE = UNLIMITED is written only when the original was
                            // restricted, so going from unlimited to unlimited adds nothing.
                            if (ModifiedFilespec.Autogrowth.MaximumFileSize != Origfilespec.Autogrowth.MaximumFileSize)
                            {
                                //MAXSIZE = UNLIMITED
                                if (Script != string.Empty)
                                    Script += ", ";
                                Script += "MAXSIZE = UNLIMITED";
                            }
                        }
                        else if (ModifiedFilespec.Autogrowth.MaximumFileSize != Origfilespec.Autogrowth.MaximumFileSize ||
                            ModifiedFilespec.Autogrowth.MaximumFileSizeValue != Origfilespec.Autogrowth.MaximumFileSizeValue ||
                            ModifiedFilespec.Autogrowth.MaximumFileSizeUnit != Origfilespec.Autogrowth.MaximumFileSizeUnit)
                        {
                            //MAXSIZE = Value in MB
                            if (Script != string.Empty)
                                Script += ", ";
                            // The new limit is restricted. A MAXSIZE clause is written when the
                            // kind of limit changed or when its value or unit changed. For
                            // example, going from 100 MB to 200 MB gives "MAXSIZE = 200MB".
                            Script += string.Format("MAXSIZE = {0}{1}", ModifiedFilespec.Autogrowth.MaximumFileSizeValue,
                                ModifiedFilespec.Autogrowth.MaximumFileSizeUnit);
                        }

                        //If there is a difference in the file growth of the modified file
                        if (ModifiedFilespec.Autogrowth.FileGrowth != Origfilespec.Autogrowth.FileGrowth ||
                            ModifiedFilespec.Autogrowth.FileGrowthUnit != Origfilespec.Autogrowth.FileGrowthUnit)
                        {
                            //FILEGROWTH = value in MB or %
                            if (Script != string.Empty)
                                Script += ", ";
                            // The growth step is compared independently of the limit, so a change
                            // to FileGrowth or FileGrowthUnit alone still produces a FILEGROWTH
                            // clause. For example, 5 and "%" gives "FILEGROWTH = 5%".
                            Script += string.Format("FILEGROWTH = {0}{1}", ModifiedFilespec.Autogrowth.FileGrowth,
                                ModifiedFilespec.Autogrowth.FileGrowthUnit);
                        }
                    }
                    else
                    {
                        //If this condition come in this branch, it is assume that the original fileSpec doesnt have an enable auto growth
                        //we de-reference the original file spec only for enable auto growth when comparing the changes with the modified file spec
                        //There will be definetly a change in the auto growth of the file
                        //Check if the file to be modified has an un-restricted file growth
                        //Contruct the MAXSIZE = UNLIMITED for the script
                        if (Script != string.Empty)
                            Script += ", ";

                        // Growth is being switched on from a disabled original, so both the limit
                        // and the step are always written, whatever the original's values were.
                        // FILEGROWTH can safely take a fixed ", " prefix here, because a MAXSIZE
                        // clause has just been appended.
                        if (ModifiedFilespec.Autogrowth.MaximumFileSize == MSSQLAutoGrowth.eMaxFileSize.UnRestrictedFileGrowth)
                        {
                            //MAXSIZE = UNLIMITED
                            Script += "MAXSIZE = UNLIMITED";
                        }
                        else
                        {
                            //MAXSIZE = Value in MB
                            Script += string.Format("MAXSIZE = {0}{1}",
                                ModifiedFilespec.Autogrowth.MaximumFileSizeValue,
                                ModifiedFilespec.Autogrowth.MaximumFileSizeUnit);
                        }

                        //FILEGROWTH = value in MB or %
                        Script += string.Format(", FILEGROWTH = {0}{1}", ModifiedFilespec.Autogrowth.FileGrowth,
                            ModifiedFilespec.Autogrowth.FileGrowthUnit);
                    }

                }
                else
                {
                    //File had an auto growth then its updated to not to have any auto growth on the modified file
                    if (ModifiedFilespec.Autogrowth.EnabledAutoGrowth != Origfilespec.Autogrowth.EnabledAutoGrowth)
                    {
                        // Growth is off in the modified spec. If it was on in the original, it is
                        // turned off with FILEGROWTH = 0. If both are off, no growth clause is
                        // produced.
                        if (Script != string.Empty)
                            Script += ", ";
                        // A growth of zero is how disabled growth is expressed in the script.
                        // MSSQLAutoGrowth also treats a FileGrowth of zero as disabled.
                        Script += "FILEGROWTH = 0";
                    }
                }

                // An empty string means neither the size nor the growth settings differ between
                // the two specs.
                return Script;
            }
            #endregion

            /// <summary>
            /// MemberwiseClone copies every field of this instance. The two lists are then replaced
            /// with new lists holding the same items, so adding or removing files or filegroups on
            /// the copy does not change this instance's lists. The list items themselves are shared
            /// references, so editing an MSSQLFileSpec or MSSQLFilegroups object through the copy
            /// also changes it here.
            /// </summary>
            public CreateUpdateMSSQLDB Clone()
            {
                CreateUpdateMSSQLDB t = (CreateUpdateMSSQLDB)this.MemberwiseClone();

                // Without a new list here, MemberwiseClone would leave the copy pointing at this
                // instance's list object.
                t._DatabaseFiles = new List<MSSQLFileSpec>();
                t.DatabaseFiles.AddRange(this._DatabaseFiles);

                t._FileGroups = new List<MSSQLFilegroups>();
                t._FileGroups.AddRange(this._FileGroups);

                // Options is replaced by the result of its own Clone, rather than kept as the
                // shared reference that MemberwiseClone left in place.
                t.Options = this.Options.Clone();

                return t;
            }

            #region ICloneable Members

            /// <summary>
            /// This explicit ICloneable implementation forwards to the typed Clone, so callers that
            /// go through the interface get the same list and options copying.
            /// </summary>
            object ICloneable.Clone()
            {
                return Clone();
            }

            #endregion

            /// <summary>
            /// Describes one database file: its logical and physical name, its filegroup, its type,
            /// its size and its autogrowth settings. GetFileSpecSizeInfoScript compares two of
            /// these objects.
            /// </summary>
            public class MSSQLFileSpec
            {
                public MSSQLFileSpec()
                {
                    // Autogrowth is created here so GetFileSpecSizeInfoScript can read
                    // Autogrowth.EnabledAutoGrowth on a new spec. A new MSSQLAutoGrowth starts
                    // with growth disabled and zero values.
                    Autogrowth = new MSSQLAutoGrowth();
                }

                public Int32 Index
                {
                    get;
                    set;
                }

                public String LogicalName
                {
                    get;
                    set;
                }

                public String FileName
                {
                    get;
                    set;
                }

                public String FileGroup
                {
                    get;
                    set;
                }

                public eFileType FileType
                {
                    get;
                    set;
                }

                /// <summary>
                /// Size and SizeUnit are written side by side in the SIZE clause. For example, 20
                /// and "MB" produce "SIZE = 20MB". A change to either one counts as a size change.
                /// </summary>
                public double Size
                {
                    get;
                    set;
                }

                public String SizeUnit
                {
                    get;
                    set;
                }

                public MSSQLAutoGrowth Autogrowth
                {
                    get;
                    set;
                }
            }

            /// <summary>
            /// Holds the name, file count and read-only and default flags of one filegroup. The
            /// outer Clone copies these objects by reference only.
            /// </summary>
            public class MSSQLFilegroups
            {
                public MSSQLFilegroups()
                { }

                public String Name { get; set; }

                /// <summary>
                /// Gets the actual file count
                /// </summary>
                public int Files { get; set; }

                public bool ReadOnly { get; set; }

                public bool Default { get; set; }
            }
            #region MSSQL Options Class
            /// <summary>
            /// Assign all required object properties of this class
            /// </summary>
            public class MSSQLOptions : System.ICloneable
            {
                #region Public Enumerations
                /// <summary>
                /// Specifies the default cursor
                /// </summary>
                public enum eCursor
                {
                    /// <summary>
                    /// The enum member names are formatted straight into the SQL text. For example,
                    /// CURSOR_DEFAULT with LOCAL produces "SET CURSOR_DEFAULT LOCAL", so the names
                    /// must stay spelled as the T-SQL keywords.
                    /// </summary>
                    GLOBAL,
                    LOCAL
                }

                /// <summary>
                /// Specifies the page verify
                /// </summary>
                public enum ePageVerify
                {
                    /// <summary>
                    /// These names become the value in "SET PAGE_VERIFY ...", for example "SET
                    /// PAGE_VERIFY CHECKSUM".
                    /// </summary>
                    CHECKSUM,
                    TORN_PAGE_DETECTION,
                    NONE
                }

                /// <summary>
                /// Specifies the paramterization option
                /// </summary>
                public enum eParamaterization
                {
                    /// <summary>
                    /// These names become the value in "SET PARAMETERIZATION ...", for example
                    /// FORCED.
                    /// </summary>
                    SIMPLE,
                    FORCED
                }

                /// <summary>
                /// Specifies the recovery model
                /// </summary>
                public enum eRecoveryModel
                {
                    /// <summary>
                    /// These names become the value in "SET RECOVERY ...", for example "SET
                    /// RECOVERY BULK_LOGGED".
                    /// </summary>
                    FULL,
                    BULK_LOGGED,
                    SIMPLE
                }

                /// <summary>
                /// Specifies the type of restrict user access of the database
                /// </summary>
                public enum eRestrictAccess
                {
                    /// <summary>
                    /// These names are written with no option keyword before them, as in "ALTER
                    /// DATABASE [db] SET  SINGLE_USER". The empty {1} slot produces the extra
                    /// space.
                    /// </summary>
                    MULTI_USER,
                    SINGLE_USER,
                    RESTRICTED_USER
                }
                #endregion

                #region Public Properties
                /// <summary>
                /// Gets or Sets the DatabaseName
                /// </summary>
                [Browsable(false)]
                public String DatabaseName
                { get; set; }

                /// <summary>
                /// This will determines if the database options when queried by the user
                /// </summary>
                [CategoryAttribute("Automatic"),
                DisplayName("Auto Close"),
                DefaultValue(false)]
                public bool AutoClose { get; set; }

                /// <summary>
                /// DefaultValue only tells a designer or property grid which value counts as the
                /// default. It does not set the property. A new instance therefore starts with this
                /// property false, like every other bool here.
                /// </summary>
                [CategoryAttribute("Automatic"),
                DisplayName("Auto Create Statistics"),
                DefaultValue(true)]
                public bool AutoCreateStatistics { get; set; }

                [CategoryAttribute("Automatic"),
                DisplayName("Auto Shrink"),
                DefaultValue(false)]
                public bool AutoShrink { get; set; }

                [CategoryAttribute("Automatic"),
                DisplayName("Auto Update Statistics"),
                DefaultValue(true)]
                public bool AutoUpdateStatistics { get; set; }

                [CategoryAttribute("Automatic"),
                DisplayName("Auto UpdateS tatistics Asynchronously"),
                DefaultValue(false)]
                public bool AutoUpdateStatisticsAsynchronously { get; set; }

                [CategoryAttribute("Cursor"),
                DisplayName("Close Cursor On Commit Enabled"),
                DefaultValue(false)]
                public bool CloseCursorOnCommitEnabled { get; set; }

                [CategoryAttribute("Cursor"),
                DisplayName("Default Cursor"),
                DefaultValue(eCursor.GLOBAL)]
                public eCursor DefaultCursor { get; set; }

                [CategoryAttribute("Misc"),
                DisplayName("Allow Snapshot Isolation"),
                DefaultValue(false)]
                public bool AllowSnapshotIsolation { get; set; }

                [CategoryAttribute("Misc"),
                DisplayName("ANSI NULL Default"),
                DefaultValue(false)]
                public bool AnsiNULLDefault { get; set; }

                [CategoryAttribute("Misc"),
                DisplayName("ANSI NULLS Enabled"),
                DefaultValue(false)]
                public bool AnsiNULLSEnabled { get; set; }

                [CategoryAttribute("Misc"),
                DisplayName("ANSI Padding Enabled"),
                DefaultValue(false)]
                public bool AnsiPaddingEnabled { get; set; }

                [CategoryAttribute("Misc"),
                DisplayName("ANSI Warnings Enabled"),
                DefaultValue(false)]
                public bool ANSIWarningsEnabled { get; set; }

                [CategoryAttribute("Misc"),
                DisplayName("Arithmetic Abort Enabled"),
                DefaultValue(false)]
                public bool ArithmeticAbortEnabled { get; set; }

                [CategoryAttribute("Misc"),
                DisplayName("Concatenate Null Yields Null"),
                DefaultValue(false)]
                public bool ConcatenateNullYieldsNull { get; set; }

                [CategoryAttribute("Misc"),
                DisplayName("Cross-Database Ownership Chaning Enabled"),
                DefaultValue(false)]
                public bool Cross_DatabaseOwnershipChainingEnabled { get; set; }

                [CategoryAttribute("Misc"),
                DisplayName("Data Correlation Optimization Enabled"),
                DefaultValue(false)]
                public bool DataCorrelationOptimizationEnabled { get; set; }

                [CategoryAttribute("Misc"),
                DisplayName("Is Read Committed Snapshot On"),
                DefaultValue(false)]
                public bool IsReadCommittedSnapshotOn { get; set; }

                [CategoryAttribute("Misc"),
                DisplayName("Numeric Round-Abort"),
                DefaultValue(false)]
                public bool NumericRound_Abort { get; set; }

                [CategoryAttribute("Misc"),
                DisplayName("Parameterization"),
                DefaultValue(eParamaterization.SIMPLE)]
                public eParamaterization Parameterization { get; set; }

                [CategoryAttribute("Misc"),
                DisplayName("Quoted Identifiers Enabled"),
                DefaultValue(false)]
                public bool QuotedIdentifiersEnabled { get; set; }

                [CategoryAttribute("Misc"),
                DisplayName("Recursive Triggers Enabled"),
                DefaultValue(false)]
                public bool RecursiveTriggersEnabled { get; set; }

                [CategoryAttribute("Misc"),
                DisplayName("Trustworthy"),
                DefaultValue(false)]
                public bool Trustworthy { get; set; }

                /// <summary>
                /// Because DefaultValue does not initialize anything, a new instance starts with
                /// RecoveryModel at FULL, the first enum member, even though the attribute names
                /// SIMPLE.
                /// </summary>
                [CategoryAttribute("Recovery"),
                DisplayName("Recovery Model"),
                DefaultValue(eRecoveryModel.SIMPLE)]
                public eRecoveryModel RecoveryModel { get; set; }

                [CategoryAttribute("Recovery"),
                DisplayName("Page Verify"),
                DefaultValue(ePageVerify.CHECKSUM)]
                public ePageVerify PageVerify { get; set; }

                [CategoryAttribute("Service Broker"),
                DisplayName("Broker Enabled"),
                DefaultValue(false)]
                public bool BrokerEnabled { get; set; }

                [CategoryAttribute("State"),
                DisplayName("Database Read-Only"),
                DefaultValue(false)]
                public bool DatabaseRead_Only { get; set; }

                [CategoryAttribute("State"),
                DisplayName("Encryption Enabled"),
                DefaultValue(false)]
                public bool EncryptionEnabled { get; set; }

                [CategoryAttribute("State"),
                DisplayName("Restrict Access"),
                DefaultValue(eRestrictAccess.MULTI_USER)]
                public eRestrictAccess RestrictAccess { get; set; }
                #endregion

                #region Public Methods
                /// <summary>
                /// Produces a complete option script, with one ALTER DATABASE statement per option,
                /// each followed by a blank line. Most options are written whatever their value.
                /// Snapshot isolation, asynchronous statistics update, DB chaining, encryption,
                /// read-committed snapshot and TRUSTWORTHY are written only when they are true.
                /// Statements appear in the same order as in the overload that compares against an
                /// original.
                /// </summary>
                public String GenerateScript()
                {
                    // {0} is the escaped database name, {1} the option keyword and {2} its value.
                    // Options whose T-SQL form is a single keyword pass an empty {1} and put the
                    // keyword in {2}.
                    string sScript = "ALTER DATABASE [{0}] SET {1} {2}\n\n";
                    string GeneratedScript = string.Empty;
                    // This local shadows the property and holds the name with every "]" doubled,
                    // so the name stays inside the brackets of the template. For example, "My]Db"
                    // becomes "[My]]Db]".
                    string DatabaseName = getQuotedName(this.DatabaseName);

                    if (AllowSnapshotIsolation)
                        GeneratedScript += string.Format(sScript, DatabaseName, "ALLOW_SNAPSHOT_ISOLATION", getOptionBoolString(AllowSnapshotIsolation));

                    GeneratedScript += string.Format(sScript, DatabaseName, "ANSI_NULL_DEFAULT", getOptionBoolString(AnsiNULLDefault));
                    GeneratedScript += string.Format(sScript, DatabaseName, "ANSI_NULLS", getOptionBoolString(AnsiNULLSEnabled));
                    GeneratedScript += string.Format(sScript, DatabaseName, "ANSI_PADDING", getOptionBoolString(AnsiPaddingEnabled));
                    GeneratedScript += string.Format(sScript, DatabaseName, "ANSI_WARNINGS", getOptionBoolString(ANSIWarningsEnabled));
                    GeneratedScript += string.Format(sScript, DatabaseName, "ARITHABORT", getOptionBoolString(ArithmeticAbortEnabled));
                    GeneratedScript += string.Format(sScript, DatabaseName, "AUTO_CLOSE", getOptionBoolString(AutoClose));
                    GeneratedScript += string.Format(sScript, DatabaseName, "AUTO_CREATE_STATISTICS", getOptionBoolString(AutoCreateStatistics));
                    GeneratedScript += string.Format(sScript, DatabaseName, "AUTO_SHRINK", getOptionBoolString(AutoShrink));
                    GeneratedScript += string.Format(sScript, DatabaseName, "AUTO_UPDATE_STATISTICS", getOptionBoolString(AutoUpdateStatistics));

                    if (AutoUpdateStatisticsAsynchronously)
                        GeneratedScript += string.Format(sScript, DatabaseName, "AUTO_UPDATE_STATISTICS_ASYNC", getOptionBoolString(AutoUpdateStatisticsAsynchronously));

                    // The broker setting has no ON/OFF form. ENABLE_BROKER or DISABLE_BROKER is
                    // written as the value, after an empty option name.
                    GeneratedScript += string.Format(sScript, DatabaseName, string.Empty, (BrokerEnabled ? "ENABLE_BROKER" : "DISABLE_BROKER"));
                    GeneratedScript += string.Format(sScript, DatabaseName, "CURSOR_CLOSE_ON_COMMIT", getOptionBoolString(CloseCursorOnCommitEnabled));
                    GeneratedScript += string.Format(sScript, DatabaseName, "CONCAT_NULL_YIELDS_NULL", getOptionBoolString(ConcatenateNullYieldsNull));

                    if (Cross_DatabaseOwnershipChainingEnabled)
                        GeneratedScript += string.Format(sScript, DatabaseName, "DB_CHAINING", getOptionBoolString(Cross_DatabaseOwnershipChainingEnabled));

                    // Read-only state is likewise a bare keyword: READ_ONLY when the flag is true,
                    // READ_WRITE otherwise.
                    GeneratedScript += string.Format(sScript, DatabaseName, string.Empty, (DatabaseRead_Only ? "READ_ONLY" : "READ_WRITE"));
                    GeneratedScript += string.Format(sScript, DatabaseName, "DATE_CORRELATION_OPTIMIZATION", getOptionBoolString(DataCorrelationOptimizationEnabled));
                    // Enum values are passed to string.Format as they are, so their member names
                    // appear in the SQL, for example "CURSOR_DEFAULT GLOBAL".
                    GeneratedScript += string.Format(sScript, DatabaseName, "CURSOR_DEFAULT", DefaultCursor);

                    if (EncryptionEnabled)
                        GeneratedScript += string.Format(sScript, DatabaseName, "ENCRYPTION", getOptionBoolString(EncryptionEnabled));

                    if (IsReadCommittedSnapshotOn)
                        GeneratedScript += string.Format(sScript, DatabaseName, "READ_COMMITTED_SNAPSHOT", getOptionBoolString(IsReadCommittedSnapshotOn));

                    GeneratedScript += string.Format(sScript, DatabaseName, "NUMERIC_ROUNDABORT", getOptionBoolString(NumericRound_Abort));
                    GeneratedScript += string.Format(sScript, DatabaseName, "PARAMETERIZATION", Parameterization);
                    GeneratedScript += string.Format(sScript, DatabaseName, "QUOTED_IDENTIFIER", getOptionBoolString(QuotedIdentifiersEnabled));
                    GeneratedScript += string.Format(sScript, DatabaseName, "RECOVERY", RecoveryModel);
                    GeneratedScript += string.Format(sScript, DatabaseName, "PAGE_VERIFY", PageVerify);
                    GeneratedScript += string.Format(sScript, DatabaseName, "RECURSIVE_TRIGGERS", getOptionBoolString(RecursiveTriggersEnabled));
                    // Both the option name and the value come from the enum here, for example "SET
                    // RESTRICTED_USER".
                    GeneratedScript += string.Format(sScript, DatabaseName, string.Empty, RestrictAccess);

                    if (Trustworthy)
                        GeneratedScript += string.Format(sScript, DatabaseName, "TRUSTWORTHY", getOptionBoolString(Trustworthy));

                    // With every flag false and the enum properties at their first members, the
                    // script still holds one statement for each of the unconditional options.
                    return GeneratedScript;
                }

                /// <summary>
                /// Produces statements only for options whose value in this instance differs from
                /// OriginalOption, and returns an empty string when nothing differs. OriginalOption
                /// is read on the first comparison, so it must not be null. Unlike the
                /// parameterless overload, options such as TRUSTWORTHY or ENCRYPTION are written
                /// both when switched on and when switched off. The database name always comes from
                /// this instance.
                /// </summary>
                public String GenerateScript(MSSQLOptions OriginalOption)
                {
                    string sScript = "ALTER DATABASE [{0}] SET {1} {2}\n\n";
                    string GeneratedScript = string.Empty;
                    // The name is escaped the same way as in the full script, by doubling every
                    // closing bracket.
                    string DatabaseName = getQuotedName(this.DatabaseName);

                    if (OriginalOption.AllowSnapshotIsolation != AllowSnapshotIsolation)
                        GeneratedScript += string.Format(sScript, DatabaseName, "ALLOW_SNAPSHOT_ISOLATION", getOptionBoolString(AllowSnapshotIsolation));

                    if (OriginalOption.AnsiNULLDefault != AnsiNULLDefault)
                        GeneratedScript += string.Format(sScript, DatabaseName, "ANSI_NULL_DEFAULT", getOptionBoolString(AnsiNULLDefault));

                    if (OriginalOption.AnsiNULLSEnabled != AnsiNULLSEnabled)
                        GeneratedScript += string.Format(sScript, DatabaseName, "ANSI_NULLS", getOptionBoolString(AnsiNULLSEnabled));

                    if (OriginalOption.AnsiPaddingEnabled != AnsiPaddingEnabled)
                        GeneratedScript += string.Format(sScript, DatabaseName, "ANSI_PADDING", getOptionBoolString(AnsiPaddingEnabled));

                    if (OriginalOption.ANSIWarningsEnabled != ANSIWarningsEnabled)
                        GeneratedScript += string.Format(sScript, DatabaseName, "ANSI_WARNINGS", getOptionBoolString(ANSIWarningsEnabled));

                    if (OriginalOption.ArithmeticAbortEnabled != ArithmeticAbortEnabled)
                        GeneratedScript += string.Format(sScript, DatabaseName, "ARITHABORT", getOptionBoolString(ArithmeticAbortEnabled));

                    if (OriginalOption.AutoClose != AutoClose)
                        GeneratedScript += string.Format(sScript, DatabaseName, "AUTO_CLOSE", getOptionBoolString(AutoClose));

                    if (OriginalOption.AutoCreateStatistics != AutoCreateStatistics)
                        GeneratedScript += string.Format(sScript, DatabaseName, "AUTO_CREATE_STATISTICS", getOptionBoolString(AutoCreateStatistics));

                    if (OriginalOption.AutoShrink != AutoShrink)
                        GeneratedScript += string.Format(sScript, DatabaseName, "AUTO_SHRINK", getOptionBoolString(AutoShrink));

                    if (OriginalOption.AutoUpdateStatistics != AutoUpdateStatistics)
                        GeneratedScript += string.Format(sScript, DatabaseName, "AUTO_UPDATE_STATISTICS", getOptionBoolString(AutoUpdateStatistics));

                    if (OriginalOption.AutoUpdateStatisticsAsynchronously != AutoUpdateStatisticsAsynchronously)
                        GeneratedScript += string.Format(sScript, DatabaseName, "AUTO_UPDATE_STATISTICS_ASYNC", getOptionBoolString(AutoUpdateStatisticsAsynchronously));

                    // A change in either direction writes the matching single keyword,
                    // ENABLE_BROKER or DISABLE_BROKER.
                    if (OriginalOption.BrokerEnabled != BrokerEnabled)
                        GeneratedScript += string.Format(sScript, DatabaseName, string.Empty, (BrokerEnabled ? "ENABLE_BROKER" : "DISABLE_BROKER"));

                    if (OriginalOption.CloseCursorOnCommitEnabled != CloseCursorOnCommitEnabled)
                        GeneratedScript += string.Format(sScript, DatabaseName, "CURSOR_CLOSE_ON_COMMIT", getOptionBoolString(CloseCursorOnCommitEnabled));

                    if (OriginalOption.ConcatenateNullYieldsNull != ConcatenateNullYieldsNull)
                        GeneratedScript += string.Format(sScript, DatabaseName, "CONCAT_NULL_YIELDS_NULL", getOptionBoolString(ConcatenateNullYieldsNull));

                    if (OriginalOption.Cross_DatabaseOwnershipChainingEnabled != Cross_DatabaseOwnershipChainingEnabled)
                        GeneratedScript += string.Format(sScript, DatabaseName, "DB_CHAINING", getOptionBoolString(Cross_DatabaseOwnershipChainingEnabled));

                    // Switching read-only in either direction writes the matching single keyword,
                    // READ_ONLY or READ_WRITE.
                    if (OriginalOption.DatabaseRead_Only != DatabaseRead_Only)
                        GeneratedScript += string.Format(sScript, DatabaseName, string.Empty, (DatabaseRead_Only ? "READ_ONLY" : "READ_WRITE"));

                    if (OriginalOption.DataCorrelationOptimizationEnabled != DataCorrelationOptimizationEnabled)
                        GeneratedScript += string.Format(sScript, DatabaseName, "DATE_CORRELATION_OPTIMIZATION", getOptionBoolString(DataCorrelationOptimizationEnabled));

                    if (OriginalOption.DefaultCursor != DefaultCursor)
                        GeneratedScript += string.Format(sScript, DatabaseName, "CURSOR_DEFAULT", DefaultCursor);

                    if (OriginalOption.EncryptionEnabled != EncryptionEnabled)
                        GeneratedScript += string.Format(sScript, DatabaseName, "ENCRYPTION", getOptionBoolString(EncryptionEnabled));

                    if (OriginalOption.IsReadCommittedSnapshotOn != IsReadCommittedSnapshotOn)
                        GeneratedScript += string.Format(sScript, DatabaseName, "READ_COMMITTED_SNAPSHOT", getOptionBoolString(IsReadCommittedSnapshotOn));

                    if (OriginalOption.NumericRound_Abort != NumericRound_Abort)
                        GeneratedScript += string.Format(sScript, DatabaseName, "NUMERIC_ROUNDABORT", getOptionBoolString(NumericRound_Abort));

                    if (OriginalOption.Parameterization != Parameterization)
                        GeneratedScript += string.Format(sScript, DatabaseName, "PARAMETERIZATION", Parameterization);

                    if (OriginalOption.QuotedIdentifiersEnabled != QuotedIdentifiersEnabled)
                        GeneratedScript += string.Format(sScript, DatabaseName, "QUOTED_IDENTIFIER", getOptionBoolString(QuotedIdentifiersEnabled));

                    if (OriginalOption.RecoveryModel != RecoveryModel)
                        GeneratedScript += string.Format(sScript, DatabaseName, "RECOVERY", RecoveryModel);

                    if (OriginalOption.PageVerify != PageVerify)
                        GeneratedScript += string.Format(sScript, DatabaseName, "PAGE_VERIFY", PageVerify);

                    if (OriginalOption.RecursiveTriggersEnabled != RecursiveTriggersEnabled)
                        GeneratedScript += string.Format(sScript, DatabaseName, "RECURSIVE_TRIGGERS", getOptionBoolString(RecursiveTriggersEnabled));

                    // A change of user access writes the new mode's name alone, for example "SET
                    // MULTI_USER".
                    if (OriginalOption.RestrictAccess != RestrictAccess)
                        GeneratedScript += string.Format(sScript, DatabaseName, string.Empty, RestrictAccess);

                    if (OriginalOption.Trustworthy != Trustworthy)
                        GeneratedScript += string.Format(sScript, DatabaseName, "TRUSTWORTHY", getOptionBoolString(Trustworthy));

                    // The statements keep the same order as in the full script, so the output of
                    // the two overloads can be compared line for line.
                    return GeneratedScript;
                }
                #endregion

                #region Private Methos
                /// <summary>
                /// Converts a flag to the ON/OFF value that the SET options take: true becomes "ON"
                /// and false becomes "OFF".
                /// </summary>
                private string getOptionBoolString(bool value)
                {
                    return (!value ? "OFF" : "ON");
                }

                private string getQuotedName(string value)
                {
                    // A null name becomes an empty string, which gives "ALTER DATABASE [] ..."
                    // rather than an exception.
                    return (value == null ? string.Empty : value.Replace("]", "]]"));
                }
                #endregion

                /// <summary>
                /// Every property is a bool, an enum or an immutable string, so this shallow copy
                /// shares no mutable state with the source. It can therefore serve as a snapshot
                /// for the comparing overload of GenerateScript.
                /// </summary>
                public MSSQLOptions Clone()
                {
                    return (MSSQLOptions)this.MemberwiseClone();
                }

                #region ICloneable Members
                /// <summary>
                /// This explicit ICloneable implementation returns the same shallow copy as the
                /// typed Clone.
                /// </summary>
                object ICloneable.Clone()
                {
                    return Clone();
                }
                #endregion
            }
            #endregion

            /// <summary>
            /// Holds a file's growth settings. FileGrowthUnit is either "%" or a size unit string,
            /// and MaximumFileSizeValue and MaximumFileSizeUnit apply only when MaximumFileSize is
            /// RestrictedFileGrowth.
            /// </summary>
            public class MSSQLAutoGrowth
            {
                #region Public Emumerations
                public enum eMaxFileSize
                {
                    RestrictedFileGrowth,
                    UnRestrictedFileGrowth
                }
                #endregion

                #region Public Methods
                /// <summary>
                /// Leaves growth disabled, with zero amounts, null units and MaximumFileSize at
                /// RestrictedFileGrowth, its first member.
                /// </summary>
                public MSSQLAutoGrowth()
                {
                }

                /// <summary>
                /// Fills the properties by parsing text in the format that ToString writes. A null
                /// or empty string leaves the same state as the parameterless constructor.
                /// </summary>
                public MSSQLAutoGrowth(String autoFileGrowth)
                {
                    GetAutoFileGrowth(autoFileGrowth);
                }
                #endregion

                #region Public Properties
                public bool EnabledAutoGrowth
                { get; set; }

                public decimal FileGrowth
                { get; set; }

                public String FileGrowthUnit
                { get; set; }

                public eMaxFileSize MaximumFileSize
                { get; set; }

                public decimal MaximumFileSizeValue
                { get; set; }

                public String MaximumFileSizeUnit
                { get; set; }
                #endregion

                #region Overriden
                /// <summary>
                /// Writes the text that GetAutoFileGrowth parses back. Disabled growth or a zero
                /// step gives "None". A "%" unit is spelled "percent". For example, 10 percent
                /// unrestricted gives "By 10 percent, unrestricted growth", and a 5 MB step capped
                /// at 100 MB gives "By 5 MB, restricted growth to 100 MB".
                /// </summary>
                public override string ToString()
                {
                    if (!EnabledAutoGrowth || FileGrowth == 0)
                        return "None";

                    return string.Format("By {0} {1}, {2}",
                        FileGrowth,
                        (FileGrowthUnit == "%" ? "percent" : FileGrowthUnit),
                        (MaximumFileSize == eMaxFileSize.UnRestrictedFileGrowth ? "unrestricted growth" : "restricted growth to " + MaximumFileSizeValue.ToString() + " " + MaximumFileSizeUnit));
                }
                #endregion

                #region Private Methods
                /// <summary>
                /// Reads text shaped like ToString's output by word position, after cutting the
                /// leading prefix and the commas. Amounts go through Convert.ToDecimal, which uses
                /// the current culture to parse them.
                /// </summary>
                private void GetAutoFileGrowth(string autoFileGrowth)
                {
                    if (string.IsNullOrEmpty(autoFileGrowth))
                        return;

                    // "None", in any letter case, means growth is disabled, and none of the other
                    // properties are touched.
                    if (autoFileGrowth.Equals("None", StringComparison.CurrentCultureIgnoreCase))
                    {
                        EnabledAutoGrowth = false;
                        return;
                    }

                    EnabledAutoGrowth = true;
                    // This drops the first three characters, the "By " prefix that ToString
                    // writes, so the text must be at least that long.
                    autoFileGrowth = autoFileGrowth.Remove(0, 3);
                    // The comma after the unit is removed so that splitting on spaces yields clean
                    // words. For example, "10 percent, unrestricted growth" becomes "10 percent
                    // unrestricted growth".
                    autoFileGrowth = autoFileGrowth.Replace(",", "");

                    // RemoveEmptyEntries discards the empty entries that repeated spaces would
                    // otherwise produce.
                    string[] arr = autoFileGrowth.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    // Both forms have more than three words. The unrestricted form gives [10,
                    // percent, unrestricted, growth], and the restricted form gives [5, MB,
                    // restricted, growth, to, 100, MB].
                    if (arr.Length > 3)
                    {
                        FileGrowth = Convert.ToDecimal(arr[0]);

                        // A zero step is treated as disabled, matching ToString, which writes
                        // "None" for a zero FileGrowth.
                        if (FileGrowth == 0)
                        {
                            EnabledAutoGrowth = false;
                            return;
                        }

                        FileGrowthUnit = arr[1];

                        // "percent" is mapped back to "%", reversing the spelling that ToString
                        // uses, so the script writes values such as "FILEGROWTH = 10%".
                        if (FileGrowthUnit.Equals("percent", StringComparison.CurrentCultureIgnoreCase))
                            FileGrowthUnit = "%";

                        // The third word decides the kind of limit. Anything other than
                        // "unrestricted" is read as restricted.
                        if (arr[2].Equals("unrestricted", StringComparison.CurrentCultureIgnoreCase))
                        {
                            MaximumFileSize = eMaxFileSize.UnRestrictedFileGrowth;
                        }
                        else
                        {
                            MaximumFileSize = eMaxFileSize.RestrictedFileGrowth;
                            // In the restricted form, the limit's value and unit sit at word
                            // positions 5 and 6. For example, "5 MB restricted growth to 100 MB"
                            // gives 100 and "MB".
                            MaximumFileSizeValue = Convert.ToDecimal(arr[5]);
                            MaximumFileSizeUnit = arr[6];
                        }
                    }
                }
                #endregion
            }
        }
        #endregion
    }
}
