using System;
using System.Collections.Generic;
 using System.Linq;

using VellaTro;
using VellaTro.EntityFrameworkDataLayer;
using VellaTro.ControlClass;

namespace VellaTro.ControlClass
{
    /// <summary>
    /// Class that manages all functions to manage both database and web server data over the network
    /// </summary>
    public partial class clsManagement
    {
        #region Database Backup and Restore
        /// <summary>
        /// Class that manages database backup and restore
        /// </summary>
        public partial class BackupRestoreDatabase
        {
            #region ORACLE
            /// <summary>
            /// Class that manages Database Backup and Restore (OracleDB specific)
            /// </summary>
            public partial class BackupRestoreDatabase_ORACLE
            {
                #region Data Pump Backup Restore Options
					/// <summary>
					/// Class that manages Data Pump Parameters (Data Pump Export and Data Pump Import)
					/// </summary>
					public partial class DataPumpBackupRestoreParam
					{
						/// <summary>
						/// Class that manages Data Pump Export EXPDP and its Parameters)
						/// </summary>
						public partial class Parameters_EXPDP
						{
							#region Data Pump Export Parameters
							/// <summary>
							/// [ (X), [X,Y, . . . ]] Exclude specific object types, e.g. EXCLUDE=TABLE:EMP.
							/// </summary>
							///<remarks>Data Pump Export parameter EXCLUDE.</remarks> 
							[System.ComponentModel.Description("Exclude specific object types, e.g. EXCLUDE=TABLE:EMP.")]
							public string EXCLUDE { get; set; }

							/// <summary>
							/// [ (Y), integer ] Specify the size of each dumpfile in units of bytes
							/// </summary>
							///<remarks>Data Pump Export parameter FILESIZE.</remarks> 
							[System.ComponentModel.Description("Specify the size of each dumpfile in units of bytes")]
							public string FILESIZE { get; set; }

							/// <summary>
							/// [ (Y), SCN value ] SCN used to set session snapshot back to.
							/// </summary>
							///<remarks>Data Pump Export parameter FLASHBACK_SCN.</remarks> 
							[System.ComponentModel.Description("SCN used to set session snapshot back to.")]
							public string FLASHBACK_SCN { get; set; }

							/// <summary>
							/// [column name (FLASHBACK_TIME is usually used.) Time used to get the SCN closest to the specified time.
							/// </summary>
							///<remarks>Data Pump Export parameter FLASHBACK_TIME.</remarks> 
							[System.ComponentModel.Description("Time used to get the SCN closest to the specified time.")]
							public string FLASHBACK_TIME { get; set; }

							/// <summary>
							/// [(N), Y]Export entire database (N).
							/// </summary>
							///<remarks>Data Pump Export parameter FULL.</remarks>  
							[System.ComponentModel.Description("Export entire database (N).")]
							public string FULL { get; set; }

							/// <summary>
							/// [(N), Y] Display help messages (N).
							/// </summary>
							///<remarks>Data Pump Export parameter HELP.</remarks>  
							[System.ComponentModel.Description("Display help messages (N).")]
							public string HELP { get; set; }

							/// <summary>
							/// [ (Y), [X,Y, . . . ]] Include specific object types, e.g. INCLUDE=TABLE_DATA.
							/// </summary>
							///<remarks>Data Pump Export parameter INCLUDE.</remarks> 
							[System.ComponentModel.Description("Include specific object types, e.g. INCLUDE=TABLE_DATA.")]
							public string INCLUDE { get; set; }

							/// <summary>
							/// [ (System generated name format: SYS_<OPERATION>_<MODE>_NN), jobname_string ] Name of export job to create.
							/// </summary>
							///<remarks>Data Pump Export parameter JOB_NAME.</remarks>  
							[System.ComponentModel.Description("Name of export job to create.")]
							public string JOB_NAME { get; set; }

							/// <summary>
							/// [ (export.log), export.log ] Log file name (export.log).
							/// </summary>
							///<remarks>Data Pump Export parameter LOGFILE.</remarks>  
							[System.ComponentModel.Description("Log file name (export.log).")]
							public string LOGFILE { get; set; }

							/// <summary>
							/// [(NULL), network_link ] Name of remote database link to the source system.
							/// </summary>
							///<remarks>Data Pump Export parameter NETWORK_LINK.</remarks>  
							[System.ComponentModel.Description("Name of remote database link to the source system.")]
							public string NETWORK_LINK { get; set; }

							/// <summary>
							/// [ (N), Y ] Do not write log file.
							/// </summary>
							///<remarks>Data Pump Export parameter NOLOGFILE.</remarks>  
							[System.ComponentModel.Description("Do not write log file.")]
							public string NOLOGFILE { get; set; }

							/// <summary>
							/// [(1), integer ] The maximum number of concurrent threads for the export.
							/// </summary>
							///<remarks>Data Pump Export parameter PARALLEL.</remarks>  
							[System.ComponentModel.Description("The maximum number of concurrent threads for the export.")]
							public string PARALLEL { get; set; }

							/// <summary>
							/// [ parameterfile ] Specify parameter file.
							/// </summary>
							///<remarks>Data Pump Export parameter PARFILE.</remarks> 
							[System.ComponentModel.Description("Specify parameter file.")]
							public string PARFILE { get; set; }

							/// <summary>
							/// [ [schema_name.] table_name:[sub_table_name:] WHERE: ('column in (lists)') ] [(USER tables/views), [schema.]table[:partition][SAMPLE=[[start_position,]end_position]][[schema.]table[:partition][SAMPLE=[[start_position,]end_position]]]. Predicate clause used to import a subset of a table.
							/// </summary>
							///<remarks>Data Pump Export parameter QUERY.</remarks> 
							[System.ComponentModel.Description("Predicate clause used to import a subset of a table.")]
							public string QUERY { get; set; }

							/// <summary>
							/// [(login schema), SCHEMAS ]List of schemas to export (login schema)
							/// </summary>
							///<remarks>Data Pump Export parameter SCHEMAS.</remarks> 
							[System.ComponentModel.Description("List of schemas to export (login schema)")]
							public string SCHEMAS { get; set; }

							/// <summary>
							/// [(0), 30 ] Frequency (secs) job status is to be monitored where  the default (0) will show new status when available.
							/// </summary>
							///<remarks>Data Pump Export parameter STATUS.</remarks> 
							[System.ComponentModel.Description("Frequency (secs) job status is to be monitored where  the default (0) will show new status when available.")]
							public string STATUS { get; set; }

							/// <summary>
							/// [(N), [[schema_name.]table_name[:partition_name]]... ]Identifies a list of tables to export - one schema only.
							/// </summary>
							///<remarks>Data Pump Export parameter TABLES.</remarks>  
							[System.ComponentModel.Description("Identifies a list of tables to export - one schema only.")]
							public string TABLES { get; set; }

							/// <summary>
							/// [, tablespace_name, ] Identifies a list of tablespaces to export.
							/// </summary>
							///<remarks>Data Pump Export parameter TABLESPACES.</remarks> 
							[System.ComponentModel.Description("Identifies a list of tablespaces to export.")]
							public string TABLESPACES { get; set; }

							/// <summary>
							/// [(N), Y ] Verify storage segments of all tables (N).
							/// </summary>
							[System.ComponentModel.Description("Verify storage segments of all tables (N).")]
							public string TRANSPORT_FULL_CHECK { get; set; }

							/// <summary>
							/// [(NULL), tablespace_name] List of tablespaces from which metadata will be loaded. Only valid in NETWORK_LINK mode import operations.
							/// </summary>
							///<remarks>Data Pump Export parameter TRANSPORT_TABLESPACES.</remarks> 
							[System.ComponentModel.Description("List of tablespaces from which metadata will be loaded. Only valid in NETWORK_LINK mode import operations.")]
							public string TRANSPORT_TABLESPACES { get; set; }

							/// <summary>
							/// [(COMPATIBLE), COMPATIBLE, LATEST, or any valid database version ] Version of objects to export where valid keywords are: (COMPATIBLE), LATEST, or any valid database version. Only valid for NETWORK_LINK and SQLFILE.
							/// </summary>
							///<remarks>Data Pump Export parameter VERSION.</remarks> 
							[System.ComponentModel.Description("Version of objects to export where valid keywords are: (COMPATIBLE), LATEST, or any valid database version. Only valid for NETWORK_LINK and SQLFILE.")]
							public string VERSION { get; set; }

							/// <summary>
							/// [(METADATA_ONLY), None] Reduce size of dumpfile contents where valid keyword values are: (METADATA_ONLY) and NONE. Compatibilie with Oracle 10g Release 2 (10.2)
							/// </summary>
							///<remarks>Data Pump Export parameter COMPRESSION.</remarks> 
							[System.ComponentModel.Description("Reduce size of dumpfile contents where valid keyword values are: (METADATA_ONLY) and NONE. Compatibilie with Oracle 10g Release 2 (10.2)")]
							public string COMPRESSION { get; set; }

							/// <summary>
							/// [, password ] Password key for creating encrypted column data. Compatibilie with Oracle 10g Release 2 (10.2)
							/// </summary>
							///<remarks>Data Pump Export parameter ENCRYPTION_PASSWORD.</remarks> 
							[System.ComponentModel.Description("Password key for creating encrypted column data. Compatibilie with Oracle 10g Release 2 (10.2)")]
							public string ENCRYPTION_PASSWORD { get; set; }

							/// <summary>
							/// [(100), [start_position,]sample_percent] Percentage of data to be exported. Compatibilie with Oracle 10g Release 2 (10.2)
							/// </summary>
							///<remarks>Data Pump Export parameter SAMPLE.</remarks> 
							[System.ComponentModel.Description("Percentage of data to be exported. Compatibilie with Oracle 10g Release 2 (10.2)")]
							public string SAMPLE { get; set; }

							/// <summary>
							/// [, XML_CLOBS] Data layer flags where the only valid value is: XML_CLOBS-write XML datatype in CLOB format. Compatibilie with Oracle 11g Release 1 (11.2)
							/// </summary>
							///<remarks>Data Pump Export parameter DATA_OPTIONS.</remarks> 
							[System.ComponentModel.Description("Data layer flags where the only valid value is: XML_CLOBS-write XML datatype in CLOB format. Compatibilie with Oracle 11g Release 1 (11.2)")]
							public string DATA_OPTIONS { get; set; }

							/// <summary>
							/// [ (NONE), ALL, DATA_ONLY, [METADATA_ONLY], ENCRYPTED_COLUMNS_ONLY, or NONE ] Encrypt part or all of the dump file where valid keyword values are: ALL, DATA_ONLY, METADATA_ONLY, ENCRYPTED_COLUMNS_ONLY, or NONE. Compatibilie with Oracle 11g Release 1 (11.2)
							/// </summary>
							///<remarks>Data Pump Export parameter ENCRYPTION.</remarks> 
							[System.ComponentModel.Description("Encrypt part or all of the dump file where valid keyword values are: ALL, DATA_ONLY, METADATA_ONLY, ENCRYPTED_COLUMNS_ONLY, or NONE. Compatibilie with Oracle 11g Release 1 (11.2)")]
							public string ENCRYPTION { get; set; }

							/// <summary>
							/// [(AES128), AES192, or AES256] Specify how encryption should be done where valid keyword values are: (AES128), AES192, and AES256. Compatibilie with Oracle 11g Release 1 (11.2)
							/// </summary>
							///<remarks>Data Pump Export parameter ENCRYPTION_ALGORITHM.</remarks> 
							[System.ComponentModel.Description("Specify how encryption should be done where valid keyword values are: (AES128), AES192, and AES256. Compatibilie with Oracle 11g Release 1 (11.2)")]
							public string ENCRYPTION_ALGORITHM { get; set; }

							/// <summary>
							/// [, PASSWORD, or (TRANSPARENT)] Method of generating encryption key where valid keyword values are: DUAL, PASSWORD, and (TRANSPARENT). Compatibilie with Oracle 11g Release 1 (11.2)
							/// </summary>
							///<remarks>Data Pump Export parameter ENCRYPTION_MODE.</remarks> 
							[System.ComponentModel.Description("Method of generating encryption key where valid keyword values are: DUAL, PASSWORD, and (TRANSPARENT). Compatibilie with Oracle 11g Release 1 (11.2)")]
							public string ENCRYPTION_MODE { get; set; }

							/// <summary>
							/// [schema.tablename.column_name:schema.pkg.function] Specify a data conversion function, e.g. REMAP_DATA=EMP.EMPNO:REMAPPKG.EMPNO. Compatibilie with Oracle 11g Release 1 (11.2)
							/// </summary>
							///<remarks>Data Pump Export parameter REMAP_DATA.</remarks> 
							[System.ComponentModel.Description("Specify a data conversion function, e.g. REMAP_DATA=EMP.EMPNO:REMAPPKG.EMPNO. Compatibilie with Oracle 11g Release 1 (11.2)")]
							public string REMAP_DATA { get; set; }

							/// <summary>
							/// [ (N), Y ] Overwrite destination dump file if it exists (N). Compatibilie with Oracle 11g Release 1 (11.2)
							/// </summary>
							///<remarks>Data Pump Export parameter REUSE_DUMPFILES.</remarks> 
							[System.ComponentModel.Description("Overwrite destination dump file if it exists (N). Compatibilie with Oracle 11g Release 1 (11.2)")]
							public string REUSE_DUMPFILES { get; set; }

							/// <summary>
							/// [(NEVER), ALWAYS] Specify whether transportable method can be used where valid keyword values are: ALWAYS, (NEVER). Compatibilie with Oracle 11g Release 1 (11.2)
							/// </summary>
							///<remarks>Data Pump Export parameter TRANSPORTABLE.</remarks> 
							[System.ComponentModel.Description("Specify whether transportable method can be used where valid keyword values are: ALWAYS, (NEVER). Compatibilie with Oracle 11g Release 1 (11.2)")]
							public string TRANSPORTABLE { get; set; }

							/// <summary>
							/// [ (Y), N ] Utilize cluster resources and distribute workers across the Oracle RAC. Valid keyword values are: [Y] and N. Compatible with Oracle 11g Release 1 (11.2)
							/// </summary>
							///<remarks>Data Pump Export parameter CLUSTER.</remarks> 
							[System.ComponentModel.Description("Utilize cluster resources and distribute workers across the Oracle RAC. Valid keyword values are: [Y] and N. Compatible with Oracle 11g Release 1 (11.2)")]
							public string CLUSTER { get; set; }

							/// <summary>
							/// [(NULL), service_name ] Name of an active Service and associated resource group to constrain Oracle RAC resources. Compatible with Oracle 11g Release 1 (11.2)
							/// </summary>
							///<remarks>Data Pump Export parameter SERVICE_NAME.</remarks> 
							[System.ComponentModel.Description("Name of an active Service and associated resource group to constrain Oracle RAC resources. Compatible with Oracle 11g Release 1 (11.2)")]
							public string SERVICE_NAME { get; set; }

							/// <summary>
							/// [(Database default, such as ORA$BASE), edition_name ] Edition to be used for extracting metadata. Compatible with Oracle 11g Release 1 (11.2)
							/// </summary>
							///<remarks>Data Pump Export parameter SOURCE_EDITION.</remarks> 
							[System.ComponentModel.Description("Edition to be used for extracting metadata. Compatible with Oracle 11g Release 1 (11.2)")]
							public string SOURCE_EDITION { get; set; }

							/// <summary>
							/// [(Database default), edition_name ] Edition to be used for loading metadata. Compatible with Oracle 11g Release 1 (11.2)
							/// </summary>
							///<remarks>Data Pump Export parameter TARGET_EDITION.</remarks> 
							[System.ComponentModel.Description("Edition to be used for loading metadata. Compatible with Oracle 11g Release 1 (11.2)")]
							public string TARGET_EDITION { get; set; }
							#endregion Data Pump Export Parameters
							#region Constructor
							/// <summary>
							/// Every option starts as an empty string, so nothing is emitted until
							/// a caller sets it.
							/// </summary>
							public Parameters_EXPDP()
							{
								InitializeParameters();
							}
							#endregion Constructor


							#region Methods
							/// <summary>
							/// Looks up the description text shown next to an export option, so
							/// callers can list each option with its help text.
							/// </summary>
							public string GetPropertyDescriptionAttribute(string PropertyName)
							{
								try
								{
									// Reads the Description attribute text of the named property.
									// Any failure gives an empty string: an unknown name makes
									// GetProperty return null, and a property with no Description
									// makes the [0] index fail.
									return ((System.ComponentModel.DescriptionAttribute)typeof(Parameters_EXPDP).GetProperty(PropertyName).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), true)[0]).Description;
								}
								catch
								{
									return string.Empty;
								}
							}

							/// <summary>
							/// Sets every public property to an empty string. GetBackupDBCommand
							/// leaves out empty values, so a fresh instance puts nothing on the
							/// command line beyond the tool name and USERID.
							/// </summary>
							public void InitializeParameters()
							{
								foreach (System.Reflection.PropertyInfo p in this.GetType().GetProperties())
								{
									// Properties named EXPDP are skipped here and are never given
									// the empty string. Every other property found by reflection,
									// in this and any other part of the partial class, must accept
									// a string value, or SetValue throws.
									if (p.Name != "EXPDP")
										this.GetType().GetProperty(p.Name).SetValue(this, string.Empty, null);
								}
							}

							/// <summary>
							/// Builds the export command line as "EXPDP &lt;USERID&gt; NAME=value
							/// NAME=value ...". Each option is taken from reflection in the order
							/// GetProperties returns it, and that order is not guaranteed. For
							/// example, with PARALLEL="4" and SCHEMAS="HR" the result is "EXPDP
							/// &lt;USERID&gt; PARALLEL=4 SCHEMAS=HR ", in whatever order the two
							/// come back, and always with a trailing space.
							/// </summary>
							public string GetBackupDBCommand()
							{
								string ExportDBCommand = "EXPDP " + this.USERID + " ";
								object oValue;
								foreach (System.Reflection.PropertyInfo p in this.GetType().GetProperties())
								{
									// These names are not Data Pump options on this line. USERID
									// is already placed right after the tool name, so it must not
									// appear twice.
									if (p.Name.ToUpper() != "FILENAME" && p.Name.ToUpper() != "EXPDP" && p.Name.ToUpper() != "USERID")
									{
										oValue = p.GetValue(this, null);
										// Null and empty values are left out, so an option reaches
										// the command line only once it has been given text.
										// Values are added exactly as stored, with no quoting, so
										// a value that contains spaces becomes several separate
										// arguments.
										if (oValue != null && oValue.ToString() != string.Empty)
										{
											if (p.Name.ToUpper() == "FLASHBACK_TIME")
												oValue = string.Format(VellaTro.ControlClass.clsGeneral.ToDoubleQuote("TO_TIMESTAMP({0})"), oValue);

											// The property name itself is used as the option
											// keyword. Renaming a property changes the command the
											// tool receives.
											ExportDBCommand += p.Name + "=" + oValue.ToString() + " ";
										}
									}
								}
								return ExportDBCommand;
							}

							#endregion Methods
						}

						/// <summary>
						/// Class that manages Data Pump Import (IMPDP) and its Parameters)
						/// </summary>
						public class Parameters_IMPDP
						{
							#region Data Pump Import Parameters

							/// <summary>
							/// [Specify User Action] User Action
							/// </summary>
							[System.ComponentModel.Description("Specify User Action")]
							public eUSERACTION USERACTION { get; set; }

							/// <summary>
							/// [New password] Assign this user a new password.
							/// </summary>
							[System.ComponentModel.Description("New User Password")]
							public string USERPASSWORD { get; set; }

							/// <summary>
							/// Represents the Source Dump File that will be used for importing to the Redirect User.
							/// </summary>
							[System.ComponentModel.Description("Dump File Location")]
							public string FILENAME { get; set; }

							/// <summary>
							/// [username/password@INSTANCE_NAME] Specifies the username/password (and optional connect string) of the user performing the import
							/// </summary>
							///<remarks>This is the username and password to connect to a valid instance to perform the Restore Backup</remarks> 
							[System.ComponentModel.Description("Specifies the username/password (and optional connect string) of the user performing the import")]
							public string USERID { get; set; }

							/// <summary>
							/// [job_name, schema_name.job_name, or @connect_identifier:[schema_name.]job_name] Attaches the client session to an existing import job and automatically places you in interactive-command mode.
							/// </summary>
							///<remarks>Data Pump Import parameter ATTACH.</remarks> 
							[System.ComponentModel.Description("Attaches the client session to an existing import job and automatically places you in interactive-command mode.")]
							public string ATTACH { get; set; }

							/// <summary>
							/// [(ALL), ALL, DATA_ONLY, or METADATA_ONLY] Enables you to filter what is loaded during the import operation. Default: ALL
							/// </summary>
							///<remarks>Data Pump Import parameter CONTENT.</remarks> 
							[System.ComponentModel.Description("Enables you to filter what is loaded during the import operation. Default: ALL")]
							public string CONTENT { get; set; }

							/// <summary>
							///[schema_name] A comma-delimited list of schemas to import. The FROMUSER becomes the SCHEMAS parameter for the import process if TOUSER is not specified otherwise the joining of these two Parameters becomes the REMAP_SCHEMA
							/// </summary>
							///<remarks>Data Pump Import parameter FROMUSER.</remarks> 
							[System.ComponentModel.Description("A comma-delimited list of schemas to import. The FROMUSER becomes the SCHEMAS parameter for the import process if TOUSER is not specified otherwise the joining of these two Parameters becomes the REMAP_SCHEMA")]
							public string FROMUSER
							{
								get
								{
									// Returns the backing field, which is the value the TOUSER
									// setter reads.
									return this.fromUsr;
								}
								set
								{
									// Setting FROMUSER also changes other options. When a target
									// user is stored (compared against the empty string only),
									// REMAP_SCHEMA becomes "from:to"; for example, FROMUSER="HR"
									// with TOUSER="HR2" gives REMAP_SCHEMA="HR:HR2". Otherwise
									// the user becomes SCHEMAS.
									this.fromUsr = value;
									// Only string.Empty counts as "no target user" here. A null
									// ToUsr is not equal to the empty string, so it takes the
									// REMAP_SCHEMA branch.
									if (this.ToUsr != string.Empty)
										REMAP_SCHEMA = string.Format("{0}:{1}", this.fromUsr, this.ToUsr);
									else
										this.SCHEMAS = this.fromUsr;
								}
							} 

							/// <summary>
							/// [schema_name] Specifies a list of user names whose schemas will be targets for Import.
							/// </summary>
							///<remarks>Data Pump Import parameter TOUSER.</remarks> 
							[System.ComponentModel.Description("Specifies a list of user names whose schemas will be targets for Import.")]
							public string TOUSER
							{
								get
								{
									// Returns the backing field, which is the value the FROMUSER
									// setter reads.
									return this.ToUsr;
								}
								set
								{
									// Mirrors the FROMUSER setter. Setting the target user
									// rebuilds REMAP_SCHEMA as "from:to" when a source user is
									// stored, and clears SCHEMAS otherwise. Whichever of the two
									// is set last decides the final REMAP_SCHEMA.
									this.ToUsr = value;
									// A null fromUsr is not equal to the empty string, so it takes
									// the REMAP_SCHEMA branch.
									if (this.fromUsr != string.Empty)
										REMAP_SCHEMA = string.Format("{0}:{1}", this.fromUsr, this.ToUsr);
									else
										this.SCHEMAS = string.Empty;
								}
							} 

							/// <summary>
							/// [(DATA_PUMP_DIR), directory_object ] Specifies the default location in which the import job can find the dump file set and where it should create log and SQL files. Default: DATA_PUMP_DIR
							/// </summary>
							///<remarks>Data Pump Import parameter DIRECTORY.</remarks> 
							[System.ComponentModel.Description("Specifies the default location in which the import job can find the dump file set and where it should create log and SQL files. Default: DATA_PUMP_DIR")]
							public string DIRECTORY { get; set; }

							/// <summary>
							/// [(expdat.dmp), file_name [,]] Specifies the names and optionally, the directory objects of the dump file set that was created by Export. Default: EXPDAT.dmp
							/// </summary>
							///<remarks>Data Pump Import parameter DUMPFILE.</remarks> 
							[System.ComponentModel.Description("Specifies the names and optionally, the directory objects of the dump file set that was created by Export. Default: EXPDAT.dmp")]
							public string DUMPFILE { get; set; }

							/// <summary>
							/// [(BLOCKS), STATISTICS] Instructs the source system in a network import operation to estimate how much data will be generated. Default: BLOCKS
							/// </summary>
							///<remarks>Data Pump Import parameter ESTIMATE.</remarks> 
							[System.ComponentModel.Description("Instructs the source system in a network import operation to estimate how much data will be generated. Default: BLOCKS")]
							public string ESTIMATE { get; set; }

							/// <summary>
							/// [(EXCLUDE)] Enables you to filter the metadata that is imported by specifying objects and object types that you want to exclude from the import job.
							/// </summary>
							///<remarks>Data Pump Import parameter EXCLUDE.</remarks> 
							[System.ComponentModel.Description("Enables you to filter the metadata that is imported by specifying objects and object types that you want to exclude from the import job.")]
							public string EXCLUDE { get; set; }

							/// <summary>
							/// [(SCN value or keyword)] Specifies the system change number (SCN) that Import will use to enable the Flashback utility.
							/// </summary>
							///<remarks>Data Pump Import parameter FLASHBACK_SCN.</remarks> 
							[System.ComponentModel.Description("Specifies the system change number (SCN) that Import will use to enable the Flashback utility.")]
							public string FLASHBACK_SCN { get; set; }

							/// <summary>
							/// [(NULL), columname] Specifies the system change number (SCN) that Import will use to enable the Flashback utility.
							/// </summary>
							///<remarks>Data Pump Import parameter FLASHBACK_TIME.</remarks> 
							[System.ComponentModel.Description("Specifies the system change number (SCN) that Import will use to enable the Flashback utility.")]
							public string FLASHBACK_TIME { get; set; }

							/// <summary>
							/// [Y(FULL)] Specifies that you want to perform a full database import. Default: Y
							/// </summary>
							///<remarks>Data Pump Import parameter FULL.</remarks> 
							[System.ComponentModel.Description("Specifies that you want to perform a full database import. Default: Y")]
							public string FULL { get; set; }

							/// <summary>
							/// [(N), Y] Displays online help for the Import utility. Default: N
							/// </summary>
							///<remarks>Data Pump Import parameter HELP.</remarks> 
							[System.ComponentModel.Description("Displays online help for the Import utility. Default: N")]
							public string HELP { get; set; }

							/// <summary>
							/// [(include)] Enables you to filter the metadata that is imported by specifying objects and object types for the current import mode.
							/// </summary>
							///<remarks>Data Pump Import parameter INCLUDE.</remarks> 
							[System.ComponentModel.Description("Enables you to filter the metadata that is imported by specifying objects and object types for the current import mode.")]
							public string INCLUDE { get; set; }

							/// <summary>
							/// [(system generated: SYS_IMPORT_schema_nn , SYS_IMPORT_table_nn , or SYS_IMPORT_full_nn)] The job name is used to identify the import job in subsequent actions, such as when the ATTACH parameter is used to attach to a job, or to identify the job via the DBA_DATAPUMP_JOBS or USER_DATAPUMP_JOBS views. The job name becomes the name of the master table in the current user's schema. The master table controls the import job.
							/// </summary>
							///<remarks>Data Pump Import parameter JOB_NAME.</remarks> 
							[System.ComponentModel.Description("The job name is used to identify the import job in subsequent actions, such as when the ATTACH parameter is used to attach to a job, or to identify the job via the DBA_DATAPUMP_JOBS or USER_DATAPUMP_JOBS views. The job name becomes the name of the master table in the current user's schema. The master table controls the import job.")]
							public string JOB_NAME { get; set; }

							/// <summary>
							/// [(IMPORT.LOG)] Specifies the name, and optionally, a directory object, for the log file of the import job. Default: IMPORT.LOG
							/// </summary>
							///<remarks>Data Pump Import parameter LOGFILE.</remarks> 
							[System.ComponentModel.Description("Specifies the name, and optionally, a directory object, for the log file of the import job. Default: IMPORT.LOG")]
							public string LOGFILE { get; set; }

							/// <summary>
							/// [ source_database_link ] Enables an import from a (source) database identified by a valid database link. The data from the source database instance is written directly back to the connected database instance.
							/// </summary>
							///<remarks>Data Pump Import parameter NETWORK_LINK.</remarks> 
							[System.ComponentModel.Description("Enables an import from a (source) database identified by a valid database link. The data from the source database instance is written directly back to the connected database instance.")]
							public string NETWORK_LINK { get; set; }

							/// <summary>
							/// [(N)] Specifies whether or not to suppress the default behavior of creating a log file. Default: N
							/// </summary>
							///<remarks>Data Pump Import parameter NOLOGFILE.</remarks> 
							[System.ComponentModel.Description("Specifies whether or not to suppress the default behavior of creating a log file. Default: N")]
							public string NOLOGFILE { get; set; }

							/// <summary>
							/// [(1)] Specifies the maximum number of threads of active execution operating on behalf of the import job. Default: 1
							/// </summary>
							///<remarks>Data Pump Import parameter PARALLEL.</remarks> 
							[System.ComponentModel.Description("Specifies the maximum number of threads of active execution operating on behalf of the import job. Default: 1")]
							public string PARALLEL { get; set; }

							/// <summary>
							/// [parameter_file] Specifies the name of an import parameter file.
							/// </summary>
							///<remarks>Data Pump Import parameter PARFILE.</remarks> 
							[System.ComponentModel.Description("Specifies the name of an import parameter file.")]
							public string PARFILE { get; set; }

							/// <summary>
							/// [query_clause] Allows you to specify a query clause that filters the data that gets imported.
							/// </summary>
							///<remarks>Data Pump Import parameter QUERY.</remarks> 
							[System.ComponentModel.Description("Allows you to specify a query clause that filters the data that gets imported.")]
							public string QUERY { get; set; }

							/// <summary>
							/// [name-pairs] Changes the name of the source datafile to the target datafile name in all SQL statements where the source datafile is referenced: CREATE TABLESPACE, CREATE LIBRARY, and CREATE DIRECTORY.
							/// </summary>
							///<remarks>Data Pump Import parameter REMAP_DATAFILE.</remarks> 
							[System.ComponentModel.Description("Changes the name of the source datafile to the target datafile name in all SQL statements where the source datafile is referenced: CREATE TABLESPACE, CREATE LIBRARY, and CREATE DIRECTORY.")]
							public string REMAP_DATAFILE { get; set; }

							/// <summary>
							/// [ source_schema : target_schema ] Loads all objects from the source schema into a target schema.
							/// </summary>
							///<remarks>Data Pump Import parameter REMAP_SCHEMA.</remarks> 
							[System.ComponentModel.Description("Loads all objects from the source schema into a target schema.")]
							public string REMAP_SCHEMA { get; set; }

							/// <summary>
							/// [ source_tablespace : target_tablespace ] Remaps all/selected objects for import with persistent data in the source tablespace to be created in the target tablespace.
							/// </summary>
							///<remarks>Data Pump Import parameter REMAP_TABLESPACE.</remarks> 
							[System.ComponentModel.Description("Remaps all objects selected for import with persistent data in the source tablespace to be created in the target tablespace.")]
							public string REMAP_TABLESPACE { get; set; }

							/// <summary>
							/// [ (schemaname.oldtablename:newtablename) ] Allows you to rename tables during an import operation performed with the transportable method.
							/// </summary>
							///<remarks>Data Pump Import parameter REMAP_TABLE.</remarks> 
							[System.ComponentModel.Description("Allows you to rename tables during an import operation performed with the transportable method.")]
							public string REMAP_TABLE { get; set; }

							/// <summary>
							///  [(N)] Specifies whether or not the import job should reuse existing datafiles for tablespace creation. Default: N
							/// </summary>
							///<remarks>Data Pump Import parameter REUSE_DATAFILES.</remarks> 
							[System.ComponentModel.Description("Specifies whether or not the import job should reuse existing datafiles for tablespace creation. Default: N")]
							public string REUSE_DATAFILES { get; set; }

							/// <summary>
							/// [ (N) ] Specifies that a schema-mode import is to be performed.
							/// </summary>
							///<remarks>Data Pump Import parameter SCHEMAS.</remarks> 
							[System.ComponentModel.Description("Specifies that a schema-mode import is to be performed.")]
							public string SCHEMAS { get; set; }

							/// <summary>
							/// [ Y | N ] Specifies whether or not Import skips loading tables that have indexes that were set to the Index Unusable state (by either the system or the user).
							/// </summary>
							///<remarks>Data Pump Import parameter SKIP_UNUSABLE_INDEXES.</remarks> 
							[System.ComponentModel.Description("Specifies whether or not Import skips loading tables that have indexes that were set to the Index Unusable state (by either the system or the user).")]
							public string SKIP_UNUSABLE_INDEXES { get; set; }

							/// <summary>
							/// [ file_name] Specifies a file into which all of the SQL DDL that Import would have executed, based on other parameters, is written.
							/// </summary>
							///<remarks>Data Pump Import parameter SQLFILE.</remarks> 
							[System.ComponentModel.Description("Specifies a file into which all of the SQL DDL that Import would have executed, based on other parameters, is written.")]
							public string SQLFILE { get; set; }

							/// <summary>
							/// [ (0), integer] Specifies the frequency at which the job status will be displayed. Default: 0
							/// </summary>
							///<remarks>Data Pump Import parameter STATUS.</remarks> 
							[System.ComponentModel.Description("Specifies the frequency at which the job status will be displayed. Default: 0")]
							public string STATUS { get; set; }

							/// <summary>
							/// [ Y | N ] Specifies whether or not to import any Streams metadata that may be present in the export dump file. Default: Y
							/// </summary>
							///<remarks>Data Pump Import parameter STREAMS_CONFIGURATION.</remarks> 
							[System.ComponentModel.Description("Specifies whether or not to import any Streams metadata that may be present in the export dump file. Default: Y")]
							public string STREAMS_CONFIGURATION { get; set; }

							/// <summary>
							/// [SKIP(ASK when APPEND was specified), APPEND, REPLACE | TRUNCATE ] Tells Import what to do if the table it is trying to create already exists. Default: SKIP
							/// </summary>
							///<remarks>Data Pump Import parameter TABLE_EXISTS_ACTION.</remarks> 
							[System.ComponentModel.Description("Tells Import what to do if the table it is trying to create already exists. Default: SKIP")]
							public string TABLE_EXISTS_ACTION { get; set; }

							/// <summary>
							/// [(N), table_name.partition_name, schema_name.table_name.partition_name ] Specifies that you want to perform a table-mode import.
							/// </summary>
							///<remarks>Data Pump Import parameter TABLES.</remarks> 
							[System.ComponentModel.Description("Specifies that you want to perform a table-mode import.")]
							public string TABLES { get; set; }

							/// <summary>
							/// [tablespace_name] Specifies that you want to perform a tablespace-mode import.
							/// </summary>
							///<remarks>Data Pump Import parameter TABLESPACES.</remarks> 
							[System.ComponentModel.Description("Specifies that you want to perform a tablespace-mode import.")]
							public string TABLESPACES { get; set; }

							/// <summary>
							/// [transform_name:value[:object_type] ] Enables you to alter object creation DDL for objects being imported.
							/// </summary>
							///<remarks>Data Pump Import parameter TRANSFORM.</remarks> 
							[System.ComponentModel.Description("Enables you to alter object creation DDL for objects being imported.")]
							public string TRANSFORM { get; set; }

							/// <summary>
							/// [ (NEVER),ALWAYS, NEVER ] Specifies whether or not the transportable option should be used when a table-mode import (specified with the TABLES parameter) is performed. Default: NEVER
							/// </summary>
							///<remarks>Data Pump Import parameter TRANSPORTABLE.</remarks> 
							[System.ComponentModel.Description("Specifies whether or not the transportable option should be used when a table-mode import (specified with the TABLES parameter) is performed. Default: NEVER")]
							public string TRANSPORTABLE { get; set; }

							/// <summary>
							/// [file_name ] Specifies a list of datafiles to be imported into the target database by a transportable-mode import, or by a table mode import if TRANSPORTABLE=ALWAYS was set during the export. The files must already have been copied from the source database system to the target database system.
							/// </summary>
							///<remarks>Data Pump Import parameter TRANSPORT_DATAFILES.</remarks> 
							[System.ComponentModel.Description("Specifies a list of datafiles to be imported into the target database by a transportable-mode import, or by a table mode import if TRANSPORTABLE=ALWAYS was set during the export. The files must already have been copied from the source database system to the target database system.")]
							public string TRANSPORT_DATAFILES { get; set; }

							/// <summary>
							/// [ (N), N | Y ] Specifies whether to verify that the specified transportable tablespace set is being referenced by objects in other tablespaces. Default: N
							/// </summary>
							///<remarks>Data Pump Import parameter TRANSPORT_FULL_CHECK.</remarks> 
							[System.ComponentModel.Description("Specifies whether to verify that the specified transportable tablespace set is being referenced by objects in other tablespaces. Default: N")]
							public string TRANSPORT_FULL_CHECK { get; set; }

							/// <summary>
							/// [ tablespace_name] Specifies that you want to perform a transportable-tablespace-mode import over a network link.
							/// </summary>
							///<remarks>Data Pump Import parameter TRANSPORT_TABLESPACES.</remarks> 
							[System.ComponentModel.Description("Specifies that you want to perform a transportable-tablespace-mode import over a network link.")]
							public string TRANSPORT_TABLESPACES { get; set; }

							/// <summary>
							/// [(COMPATIBLE) | compatible | latest | version_string ] Specifies the version of database objects to be imported. Note that this does not mean that Data Pump Import can be used with versions of Oracle Database prior to 10.1. Data Pump Import only works with Oracle Database 10g release 1 (10.1) or later. The VERSION parameter simply allows you to identify the version of the objects being imported.
							/// </summary>
							///<remarks>Data Pump Import parameter VERSION.</remarks> 
							[System.ComponentModel.Description("Specifies the version of database objects to be imported. Note that this does not mean that Data Pump Import can be used with versions of Oracle Database prior to 10.1. Data Pump Import only works with Oracle Database 10g release 1 (10.1) or later. The VERSION parameter simply allows you to identify the version of the objects being imported.")]
							public string VERSION { get; set; }

							/// <summary>
							/// [password ] Password key for accessing encrypted column data. This parameter is not valid for network import jobs. Compatible with Oracle 10g Release 2 (10.2)
							/// </summary>
							///<remarks>Data Pump Import parameter ENCRYPTION_PASSWORD.</remarks> 
							[System.ComponentModel.Description("Password key for accessing encrypted column data. This parameter is not valid for network import jobs. Compatible with Oracle 10g Release 2 (10.2)")]
							public string ENCRYPTION_PASSWORD { get; set; }

							/// <summary>
							/// [ SKIP_CONSTRAINT_ERRORS] Data layer flags where the only valid value is: SKIP_CONSTRAINT_ERRORS-constraint errors are not fatal. Compatible with Oracle 11g Release 1 (11.1)
							/// </summary>
							///<remarks>Data Pump Import parameter DATA_OPTIONS.</remarks> 
							[System.ComponentModel.Description("Data layer flags where the only valid value is: SKIP_CONSTRAINT_ERRORS-constraint errors are not fatal. Compatible with Oracle 11g Release 1 (11.1)")]
							public string DATA_OPTIONS { get; set; }

							/// <summary>
							/// [ (DEFAULT), DEPARTITION, MERGE, or NONE ] Specifies how table partitions should be created during an import operation. DEFAULT: The default is departition when partition names are specified on the TABLES parameter and TRANPORTABLE=ALWAYS is set (whether on the import operation or during the export). Otherwise, the default is none.
							/// </summary>
							///<remarks>Data Pump Import parameter PARTITION_OPTIONS.</remarks> 
							[System.ComponentModel.Description("Specifies how table partitions should be created during an import operation. DEFAULT: The default is departition when partition names are specified on the TABLES parameter and TRANPORTABLE=ALWAYS is set (whether on the import operation or during the export). Otherwise, the default is none.")]
							public string PARTITION_OPTIONS { get; set; }

							/// <summary>
							/// [schemaname.tablename.column_name:schemaname.pkgname.plsql_function ] The REMAP_DATA parameter allows you to remap data as it is being inserted into a new database. A common use is to regenerate primary keys to avoid conflict when importing a table into a pre-existing table on the target database.
							/// </summary>
							///<remarks>Data Pump Import parameter REMAP_DATA.</remarks> 
							[System.ComponentModel.Description("The REMAP_DATA parameter allows you to remap data as it is being inserted into a new database. A common use is to regenerate primary keys to avoid conflict when importing a table into a pre-existing table on the target database.")]
							public string REMAP_DATA { get; set; }

							/// <summary>
							/// [ (Y), N ] Utilize cluster resources and distribute workers across the Oracle RAC. Valid keyword values are: [Y] and N. Compatible with Oracle 11g Release 1 (11.2)
							/// </summary>
							///<remarks>Data Pump Import parameter CLUSTER.</remarks> 
							[System.ComponentModel.Description("Utilize cluster resources and distribute workers across the Oracle RAC. Valid keyword values are: [Y] and N. Compatible with Oracle 11g Release 1 (11.2)")]
							public string CLUSTER { get; set; }

							/// <summary>
							/// [(NULL), service_name ] Name of an active Service and associated resource group to constrain Oracle RAC resources. Compatible with Oracle 11g Release 1 (11.2)
							/// </summary>
							///<remarks>Data Pump Import parameter SERVICE_NAME.</remarks> 
							[System.ComponentModel.Description("Name of an active Service and associated resource group to constrain Oracle RAC resources. Compatible with Oracle 11g Release 1 (11.2)")]
							public string SERVICE_NAME { get; set; }

							/// <summary>
							/// [(Database default, such as ORA$BASE), edition_name ] Edition to be used for extracting metadata. Compatible with Oracle 11g Release 1 (11.2)
							/// </summary>
							///<remarks>Data Pump Import parameter SOURCE_EDITION.</remarks> 
							[System.ComponentModel.Description("Edition to be used for extracting metadata. Compatible with Oracle 11g Release 1 (11.2)")]
							public string SOURCE_EDITION { get; set; }

							/// <summary>
							/// [(Database default), edition_name ] Edition to be used for loading metadata. Compatible with Oracle 11g Release 1 (11.2)
							/// </summary>
							///<remarks>Data Pump Import parameter TARGET_EDITION.</remarks> 
							[System.ComponentModel.Description("Edition to be used for loading metadata. Compatible with Oracle 11g Release 1 (11.2)")]
							public string TARGET_EDITION { get; set; }

							#endregion
							#region Constructor
							/// <summary>
							/// Every string option starts empty. This also runs the FROMUSER and
							/// TOUSER setters, with the side effects they carry.
							/// </summary>
							public Parameters_IMPDP()
							{
								InitializeParameters();
							}
							#endregion Constructor

							#region Methods
							/// <summary>
							/// Looks up the description text shown next to an import option. Any
							/// failure gives an empty string.
							/// </summary>
							public string GetPropertyDescriptionAttribute(string PropertyName)
							{
								try
								{
									// GetProperty returns null for an unknown name and the call
									// below fails. The catch turns that into an empty string.
									object[] x = typeof(Parameters_IMPDP).GetProperty(PropertyName).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), true);
									// Fails with an index error when the property has no
									// Description attribute. The catch turns that into an empty
									// string.
									System.ComponentModel.DescriptionAttribute y = (System.ComponentModel.DescriptionAttribute) x[0];
									return y.Description;
								}
								catch
								{
									return string.Empty;
								}
							}

							/// <summary>
							/// Sets every public string property to an empty string, so a fresh
							/// instance emits nothing until options are set. The order follows
							/// GetProperties, so the FROMUSER and TOUSER setters run at a point
							/// that is not fixed against the properties they change.
							/// </summary>
							public void InitializeParameters()
							{
								foreach (System.Reflection.PropertyInfo p in this.GetType().GetProperties())
								{
									// USERACTION is an enum, and setting a string on it through
									// SetValue would throw. That is why it is skipped. IMPDP is
									// skipped by name as well.
									if (p.Name != "IMPDP" && p.Name != "USERACTION")
										this.GetType().GetProperty(p.Name).SetValue(this, string.Empty, null);
								}
							}

							/// <summary>
							/// Builds the import command line as "IMPDP &lt;USERID&gt; NAME=value
							/// ...". It follows the same rules as the export builder: reflection
							/// order, empty values left out, values unquoted, and a trailing space.
							/// For example, REMAP_SCHEMA="A:B" with TABLE_EXISTS_ACTION="REPLACE"
							/// gives "IMPDP &lt;USERID&gt; REMAP_SCHEMA=A:B
							/// TABLE_EXISTS_ACTION=REPLACE ", in either order.
							/// </summary>
							public string GetRestoreDBCommand()
							{
								string ImportDBCommand = "IMPDP " + this.USERID + " ";
								object oValue;
								foreach (System.Reflection.PropertyInfo p in this.GetType().GetProperties())
								{
									// These properties are settings for this program, not Data
									// Pump keywords, so they never appear as NAME=value. FROMUSER
									// and TOUSER reach the tool only through the REMAP_SCHEMA or
									// SCHEMAS values their setters write. USERPASSWORD and
									// USERACTION are kept out of the command. USERID is already
									// placed after the tool name.
									if (p.Name.ToUpper() != "FILENAME" 
										&& p.Name.ToUpper() != "IMPDP" 
										&& p.Name.ToUpper() != "FROMUSER" 
										&& p.Name.ToUpper() != "TOUSER"
										&& p.Name.ToUpper() != "USERACTION"
										&& p.Name.ToUpper() != "USERPASSWORD"
										&& p.Name.ToUpper() != "USERID")
									{
										oValue = p.GetValue(this, null);
										// Only non-null, non-empty values are written, so clearing
										// an option to an empty string removes it from the
										// command.
										if (oValue != null && oValue.ToString() != string.Empty)
										{
											if (p.Name.ToUpper() == "FLASHBACK_TIME")
												oValue = string.Format(VellaTro.ControlClass.clsGeneral.ToDoubleQuote("TO_TIMESTAMP({0})"), oValue);

											// The property name is the keyword the tool receives,
											// so property names must match Data Pump option names
											// exactly.
											ImportDBCommand += p.Name + "=" + oValue.ToString() + " ";
										}
									}
								}

								return ImportDBCommand;
							}
							#endregion Methods

							#region Parameters backing fields
							/// <summary>
							/// Internal flag. It is a field, not a property, so the reflection
							/// loops in this class never touch it.
							/// </summary>
							internal bool DirectoryAutoCreated;
							/// <summary>
							/// Backing field for FROMUSER. It is read by the TOUSER setter.
							/// </summary>
							private string fromUsr;
							/// <summary>
							/// Backing field for TOUSER. It is read by the FROMUSER setter.
							/// </summary>
							private string ToUsr;
							#endregion Parameters backing fields
						}
					}
					#endregion Data Pump Backup Restore Options

					#region Backup Restore
					/// <summary>
					/// Class to wrap connection instance as reference to connection details
					/// </summary>
					public class OracleServersClient
					{
						#region Properties
						/// <summary>
						/// Property that stores the Oracle Home path of the computer
						/// </summary>
						public string OracleHome { get; set; }
						/// <summary>
						/// Property that stores the Oracle Client of the computer
						/// </summary>
						public string OracleClients { get; set; }
						/// <summary>
						/// Connection details from the data layer that go with this client's Oracle
						/// Home.
						/// </summary>
						public VellaTro.EntityFrameworkDataLayer.clsConnections.ORACLEDBConnection OracleConnection {get;set;}
						#endregion Properties

						#region Constructor
						/// <summary>
						/// All properties start unset, and callers fill them after construction.
						/// </summary>
						public OracleServersClient() { }
						#endregion Constructor
					}


					/// <summary>
					/// Chooses between the traditional export format and the Data Pump format.
					/// </summary>
					public enum ExportFormatType
					{
						/// <summary>
						/// Format used by the traditional data pump techniques 
						/// </summary>
						Traditional,
						/// <summary>
						/// Format used by the modern data pump techniques 
						/// </summary>
						Data_Pump
					}
					/// <summary>
					/// Action on the target user before an import. This is read from the USERACTION
					/// option, which is never written into the IMPDP command.
					/// </summary>
					public enum eUSERACTION
					{
						/// <summary>
						/// No user action is taken. This is the enum default, and
						/// InitializeParameters leaves USERACTION unchanged.
						/// </summary>
						NONE,
						/// <summary>
						/// Drop the user and create it again.
						/// </summary>
						DropAndCreateUser,
						/// <summary>
						/// Create the user.
						/// </summary>
						CreateUser,
					}
					#endregion Backup Restore
			}
			#endregion ORACLE

			#region Oracle Backup Restore Process

			/// <summary>
			/// Class that manages OracleDB Backup and Restore
			/// </summary>
			public partial class OracleBackupRestoreProcess
			{
				#region Fields
				/// <summary>
				/// Command runner created in the constructor.
				/// </summary>
				private clsExeWndCommand ExecCmd;
				private BackupRestoreDatabase_ORACLE BackupRestoreOracleDBclx;
				private BackupRestoreOracleDBEventArgs _BackupRestoreOracleArgs;
				/// <summary>
				/// Replaced each time InitialiseProcess runs.
				/// </summary>
				private System.Diagnostics.Process _Process;
				#endregion Fields

				#region Events

				/// <summary>
				/// Event raised when the backup or restore process reports output or completes
				/// </summary>
				///<example>
				///		<code>
				///			void OnBackupRestoreOracleDBProcess(object sender, BackupRestoreOracleDBEventArgs UpdateMessage)
				///			{
				///				if (this.InvokeRequired)
				///				{
				///					this.Invoke(new clsManagement.BackupRestoreDatabase.OracleBackupRestoreProcess.BackupRestoreOracleDBHandler(OnBackupRestoreOracleDBProcess), sender, UpdateMessage);
				///					return;
				///				}
				///			}
				///		</code>
				///</example>
				/// <seealso cref="VellaTro.ControlClass.clsManagement"/>
				public event BackupRestoreOracleDBHandler BackupRestoreOracleDBProcess;
				#endregion Events

				#region Constructor
				/// <summary>
				/// Class that manages OracleDB Server process specifically for Backup and Restore
				/// </summary>
				/// <param name="BackupRestoreOracleDBclx">Class that invovles the parmeters specific to OracleDB Backup and Restore</param>
				/// <seealso cref="clsManagement.BackupRestoreDatabase.BackupRestoreDatabase_ORACLE"/>
				public OracleBackupRestoreProcess(BackupRestoreDatabase_ORACLE BackupRestoreOracleDBclx) 
				{
					// Holds the Oracle settings object used by this process wrapper.
					this.BackupRestoreOracleDBclx = BackupRestoreOracleDBclx;
					// A single args instance is created once and reused for every event this
					// object raises.
					_BackupRestoreOracleArgs = new BackupRestoreOracleDBEventArgs();

					// The output list starts empty. Callers add an entry before a run for console
					// text to be stored in it.
					ExecCmd = new clsExeWndCommand();
					ProcessOutput = new List<BackupRestoreProcessOutput>();
				} 
				#endregion Constructor

				#region Initialize Instances
				/// <summary>
				/// Method that initializes the instances of the class's members
				/// </summary>
				private void InitialiseProcess()
				{
					// A new Process is created on every call, and the handlers are attached to
					// that new instance. Calling this again replaces _Process, and the earlier
					// process keeps its own handlers.
					_Process = new System.Diagnostics.Process();
					// Reset here because the args object is shared across runs, and a previous run
					// leaves this flag true.
					_BackupRestoreOracleArgs.ProcessIsComplete = false;

					// Standard output handler. It runs on a thread-pool thread, not the caller's
					// thread, which is why listeners marshal back to the UI as the event example
					// shows. A null e.Data marks the end of the stream, so no text is passed on
					// for it.
					_Process.OutputDataReceived += (sender, e) =>
					{
						if (e.Data != null)
						{
							// One shared event-args object is reused for every line and for the
							// completion notice. A listener that keeps the object instead of
							// copying Data will see it change.
							_BackupRestoreOracleArgs.Data = e.Data;
							OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);

							// Output is added only to the last entry in ProcessOutput. With no
							// entry added beforehand, the text goes to listeners but is not
							// stored. Lines are appended with no separator between them.
							if (this.ProcessOutput.Count > 0)
								this.ProcessOutput[this.ProcessOutput.Count - 1].ProcessOutput.Append(e.Data);
						}

						// Cancellation is checked only when output arrives, including the final
						// null notice. A process that stays silent after CancelOperation is set is
						// not closed here.
						if (this.CancelOperation == true)
							if (this._Process != null)
							{
								// Reading stops on both streams before the tool is stopped, so
								// neither handler keeps receiving data from a closed process.
								this._Process.CancelOutputRead();
								this._Process.CancelErrorRead();
								ExecCmd.StopCommand(this._Process);
							}
					};

					// Standard error is handled the same way as standard output. Error lines reach
					// listeners and the last ProcessOutput entry with nothing to tell them apart.
					_Process.ErrorDataReceived += (sender, e) =>
					{
						if (e.Data != null)
						{
							// Uses the same shared args object as the output handler, so lines
							// from both streams can overwrite each other's Data before a listener
							// reads it.
							_BackupRestoreOracleArgs.Data = e.Data;
							OnBackupRestoreOracleDB(_BackupRestoreOracleArgs);

							if (this.ProcessOutput.Count > 0)
								this.ProcessOutput[this.ProcessOutput.Count - 1].ProcessOutput.Append(e.Data);
						}

						// Cancellation is checked here too, so output on either stream can stop
						// the process.
						if (this.CancelOperation == true)
							if (this._Process != null)
							{
								this._Process.CancelOutputRead();
								this._Process.CancelErrorRead();
								ExecCmd.StopCommand(this._Process);
							}
					}; 

					// Process.Exited is raised only when EnableRaisingEvents is true on the
					// process. It can arrive before the last redirected output lines have been
					// handled.
					_Process.Exited += (sender, e) =>
					{
						// Data is cleared so that a listener does not take the completion notice
						// for another output line.
						_BackupRestoreOracleArgs.Data = string.Empty;
						// ProcessIsComplete is the signal listeners use to tell completion apart
						// from ordinary output.
						_BackupRestoreOracleArgs.ProcessIsComplete = true;
						OnBackupRestoreOracleDB(_BackupRestoreOracleArgs); 
					};
				}
				#endregion Initialize Instances

				#region Properties
				/// <summary>
				/// Property that indicates if the process is token to be cancelled, hence closing it right away.
				/// </summary>
				public bool CancelOperation { get; set; }
				/// <summary>
				/// Property that indicates that the process does not require further operations.
				/// </summary>
				public bool ProcessIsFinallyComplete { get; set; }
				/// <summary>
				/// Property that holds all console output. Useful when outputting and error in the console.
				/// </summary>
				public List<BackupRestoreProcessOutput> ProcessOutput { get; set; }
				/// <summary>
				/// File name of the connection file.
				/// </summary>
				public string OracleConnectionFileName { get; set; }
				#endregion Properties
			}
			#endregion
		}
		#endregion Database Backup and Restore
	}
}
