/*
 * Copies table data from a SQL Server, Oracle or Excel source into a SQL Server or Oracle
 * database, an Excel workbook or XML files, and reports each step through events.
 * ImportExportObjects describes one run and TransferData carries it out. InitializeDataFlowTask
 * builds an ordered task list from the destination type and the options, and ImportExportData runs
 * each task through ProcessDataFlowTask. The steps share the per-side connection holders, a
 * dictionary of per-table SQL built by SetSQLCommands, a dependency order built by
 * AnalyseTableDependencies, and one ImportExportEventArgs object that OnDataTransfer clears after
 * each raise. Connections are created, then configured, then opened in Validate, and
 * FinaliseDataTransfer commits or rolls back and releases them, so the task order cannot be
 * shuffled freely. The steps catch their own errors and count outcomes in TotalSuccess and
 * TotalError, which the completion event sums up.
 */
using Oracle.ManagedDataAccess.Client;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace VellaTro.ControlClass
{
    /// <summary>
    /// Every member of this class is a nested type. It holds no fields or methods of its own, so
    /// all state for a run lives in TransferData and in the ImportExportObjects instance it is
    /// given.
    /// </summary>
    public class clsImportExportData
    {
        #region "Const"
        #endregion "Const"

        #region "Global Structure"
        /// <summary>
        /// The full description of one run. It is passed to the TransferData constructor and kept
        /// by reference. The transfer writes back into the objects it holds: BuildQuery reorders
        /// _ColumnsMapped for Oracle destinations, and AnalyseTableDependencies sets
        /// _IsSelfReferenceTable. The same instance therefore carries those changes after the run
        /// ends.
        /// </summary>
        public class ImportExportObjects
        {
            /// <summary>
            /// A named user query. When the _SourceQuery list is not empty, BuildQuery,
            /// BuildCountQuery and BuildSelectQuery each look for the entry whose _QueryName equals
            /// the source table or sheet name exactly, and then read from _Query instead of from a
            /// table.
            /// </summary>
            public class SourceQuery
            {
                public string _QueryName { get; set; }
                public string _Query { get; set; }
            }

            /// <summary>
            /// Within this class the value only selects wording, "Import" or "Export", in the
            /// finalising step title and in the completion message. Any value other than Import is
            /// worded as an export.
            /// </summary>
            public clsGlobal.eImportExportType _ImportExportType { get; set; }

            public Boolean _IncludeSourceViews { get; set; }
            /// <summary>
            /// A null or empty list means every non-Excel source is read with a plain SELECT * over
            /// the table name. Any non-empty list switches every non-Excel lookup, in BuildQuery
            /// and in the Excel and XML copy paths, over to named queries.
            /// </summary>
            public List<SourceQuery> _SourceQuery { get; set; }

            /// <summary>
            /// InitializeConnections, SetSourceConnection, Validate, getTotalRecords and the copy
            /// paths all read this. An _ExportType of Excel picks the OLE DB route. Otherwise
            /// _ConnectionType picks either SqlClient or the Oracle managed driver.
            /// </summary>
            public Connection _SourceConnection { get; set; }
            /// <summary>
            /// Its _ExportType decides the shape of the whole run. Database gets the full task
            /// list. Excel and Xml get only Validate, TransferData and FinaliseDataTransfer after
            /// the three connection steps.
            /// </summary>
            public Connection _DestinationConnection { get; set; }

            /// <summary>
            /// The TableInfo objects in this list are used by reference as keys of
            /// _TableMappedQuery and as items of the dependency order. They must stay the same
            /// instances for the whole run, because replacing one with a copy breaks the dictionary
            /// lookups in DeleteRows and CopyData.
            /// </summary>
            public List<TableInfo> _SourceDestinationMappedTables { get; set; }
            /// <summary>
            /// Read only when the destination is Xml. Each entry becomes one XML file in CopyData
            /// and adds one unit to TotalOperation.
            /// </summary>
            public List<XMLTableInfo> _XMLSourceMappedTables { get; set; }
            /// <summary>
            /// Run-wide settings. Several of them, such as _Action and _TransferAnalysis, override
            /// or replace the per-table settings on each TableInfo.
            /// </summary>
            public Options _Options { get; set; }
        }

        public enum eDataCopyType
        {
            None,
            tableView_Copy,
            Query_Copy
        }

        /// <summary>
        /// UseMappedTablesDefaultAction only has meaning on Options._Action. There it makes
        /// InitializeDataFlowTask, BuildQuery and DeleteRows defer to each TableInfo._Action
        /// instead of applying one action to all tables.
        /// </summary>
        public enum eDataTransferAction
        {
            UseMappedTablesDefaultAction,
            DeleteRowinDestinationTable,
            AppendRowDestinationTable,
            CreateDestinationTable
        }

        /// <summary>
        /// Run-wide settings read by TransferData. The attributes describe how each property would
        /// be labelled and grouped in a PropertyGrid, and Browsable(false) keeps a property out of
        /// such a grid.
        /// </summary>
        public class Options
        {
            /// <summary>
            /// Picks one of two ways to load tables linked by foreign keys.
            /// TransferDatabyDependencies queues AnalyseTableDependencies and uses its order for
            /// deletes and copies. DisableEnableConstraintsAndtriggers switches everything off
            /// before the load and back on after it.
            /// </summary>
            public enum eDataTransferAnalysis
            {
                TransferDatabyDependencies,
                DisableEnableConstraintsAndtriggers
            }

            /// <summary>
            /// Passed to the XML builder in SetDestinationConnection. OpenInXMLViewer also makes
            /// CopyData keep the generated data for viewing.
            /// </summary>
            public enum eXmlSaveOption
            {
                SaveInDirectory,
                OpenInXMLViewer
            }

            [Browsable(false)]
            public eDataTransferAction _Action { get; set; }
            /// <summary>
            /// Display text for _Action. Only Append and Create have their own wording. Every other
            /// value, UseMappedTablesDefaultAction included, shows the delete wording.
            /// </summary>
            [Browsable(false), ReadOnly(true), Category("Transfer Option"), DisplayName("Action")]
            public string ActionString
            {
                get
                {
                    if (_Action == eDataTransferAction.AppendRowDestinationTable)
                    {
                        return "Append Rows to the Destination Tables";
                    }
                    else if (_Action == eDataTransferAction.CreateDestinationTable)
                    {
                        return "Create Destination Tables";
                    }
                    else
                    {
                        return "Delete Rows in Destination Tables";
                    }
                }
            }

            [Browsable(false)]
            public eDataTransferAnalysis _TransferAnalysis { get; set; }
            /// <summary>
            /// Display text for _TransferAnalysis. Any value other than
            /// DisableEnableConstraintsAndtriggers shows the dependency wording.
            /// </summary>
            [Browsable(false), ReadOnly(true), Category("Transfer Option"), DisplayName("Transfer Analysis Type")]
            public string TransferAnalysisString
            {
                get
                {
                    if (_TransferAnalysis == eDataTransferAnalysis.DisableEnableConstraintsAndtriggers)
                    {
                        return "Disable and Enable Constraints/Triggers before and after the Transfer respectively";
                    }
                    else
                    {
                        return "Transfer Data base on Table Dependecies";
                    }
                }
            }

            /// <summary>
            /// When true, Validate begins a ReadCommitted transaction on the destination, and
            /// FinaliseDataTransfer commits it only if TotalError is still 0. When false, each
            /// destination statement takes effect as soon as it runs and nothing can be undone at
            /// the end.
            /// </summary>
            [Browsable(false), ReadOnly(true), Category("Transfer Option"), DisplayName("Run in Transaction")]
            public bool _RunInTransaction { get; set; }

            /// <summary>
            /// The global switch for identity insert on SQL Server destinations. CopyData wraps
            /// each INSERT in identity-insert statements only when this is true and IsTableIdentity
            /// also finds an identity column among the table's mapped columns.
            /// </summary>
            [Browsable(false), ReadOnly(true), Category("Transfer Option"), DisplayName("Enable Identity Insert")]
            public bool _EnableIdentityInsert { get; set; }

            /// <summary>
            /// The folder for the XML files. CopyData joins it with each table name through
            /// Path.Combine, so it must be set whenever the destination is Xml. A null value makes
            /// Path.Combine throw for every file, and each file is then counted as an error.
            /// </summary>
            [Browsable(false), ReadOnly(true), Category("XML Option"), DisplayName("Xml Directory")]
            public string XMLDirectory { get; set; }
            /// <summary>
            /// Copied onto the XML builder in SetDestinationConnection, before the builder is
            /// initialised.
            /// </summary>
            [Browsable(false), ReadOnly(true), Category("XML Option"), DisplayName("Create no record Xml entry")]
            public bool CreateNoRecordXmlEntry { get; set; }
            /// <summary>
            /// Either this flag or XmlSaveOption set to OpenInXMLViewer makes CopyData set
            /// ViewXMLDataInExplorer. That in turn stops FinaliseDataTransfer from clearing the XML
            /// data.
            /// </summary>
            [Browsable(false), ReadOnly(true), Category("XML Option"), DisplayName("Save and Open In Xml Viewer")]
            public bool XmlSaveAndOpenInView { get; set; }
            /// <summary>
            /// Copied onto the builder in SetDestinationConnection. CopyData also reads it, where
            /// OpenInXMLViewer counts as a request to keep the XML data for viewing.
            /// </summary>
            [Browsable(false), ReadOnly(true), Category("XML Option"), DisplayName("XML Save Option")]
            public eXmlSaveOption XmlSaveOption { get; set; }
            /// <summary>
            /// Copied onto the builder in SetDestinationConnection, before InitializeXML runs.
            /// </summary>
            [Browsable(false), ReadOnly(true), Category("XML Option"), DisplayName("Include Schema Name")]
            public bool XmlInlcudeSchemaName { get; set; }
        }

        /// <summary>
        /// The settings for one side of the transfer. ExpandableObjectConverter lets a PropertyGrid
        /// show this object as an expandable node inside its owner.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter)), ReadOnly(true)]
        public class Connection
        {
            [Category("Connection"), DisplayName("Connection Type"), ReadOnly(true)]
            public clsGlobal.eDBConnectionType _ConnectionType { get; set; }
            [Category("Connection"), DisplayName("Server"), ReadOnly(true)]
            public string _ServerName { get; set; }
            [Category("Connection"), DisplayName("Database"), ReadOnly(true)]
            public string _DatabaseName { get; set; }
            /// <summary>
            /// Used for SQL Server and Oracle sides. It opens the run's own connections, and it
            /// also feeds clsExecution.getData in AnalyseTableDependencies, which queries the
            /// destination over a separate connection.
            /// </summary>
            [Browsable(false)]
            public string _ConnectionString { get; set; }
            /// <summary>
            /// Checked before _ConnectionType in nearly every branch, so Excel and Xml win over the
            /// connection type. _ConnectionType therefore matters only for a Database side, and for
            /// choosing which source reader an Excel destination is handed.
            /// </summary>
            [Category("Connection"), DisplayName("Export Type"), ReadOnly(true)]
            public clsGlobal.eExportType _ExportType { get; set; }
            /// <summary>
            /// Used only when this side is the source and _ExportType is Excel. SetSourceConnection
            /// turns it into the OLE DB connection string.
            /// </summary>
            [Browsable(false)]
            public string _ExcelConnectionString { get; set; }

            /// <summary>
            /// One sheet of an Excel destination. SheetName is both the sheet that is written and
            /// the name looked up as a source table or query. The FilePath of the first entry names
            /// the workbook.
            /// </summary>
            [TypeConverter(typeof(ExpandableObjectConverter)), ReadOnly(true)]
            public class ExcelSheetNames
            {
                [Category("Excel Connection"), DisplayName("File Name"), ReadOnly(true)]
                public string FileName { get; set; }

                [Category("Excel Connection"), DisplayName("SheetName"), ReadOnly(true)]
                public string SheetName { get; set; }

                [Category("Excel Connection"), DisplayName("File Path"), ReadOnly(true)]
                public string FilePath { get; set; }
            }

            /// <summary>
            /// For an Excel destination, one sheet is written per entry, in list order, and the
            /// count of entries adds to TotalOperation. SetDestinationConnection reads entry 0, so
            /// the list must have at least one entry.
            /// </summary>
            [Category("Connection"), DisplayName("Excel Sheet List"), ReadOnly(true)]
            public List<ExcelSheetNames> _ExcelSheetNames { get; set; }
            [Category("Connection"), DisplayName("Data Transfer Copy Type"), ReadOnly(true)]
            public eDataCopyType _DataCopyType { get; set; }
            [Category("Connection"), DisplayName("Export FileName"), ReadOnly(true)]
            public string _ExcelExportFileName { get; set; }
        }
        
        /// <summary>
        /// One source table mapped to one destination table. It holds the column lists and
        /// per-table actions from which BuildQuery makes the table's SQL.
        /// </summary>
        public class TableInfo
        {
            /// <summary>
            /// The schema details of one column. Sizes, precisions and scales are kept as strings
            /// and compared as text. "2147483647", "1073741823", "255", "0" and the empty string
            /// are therefore matched exactly, not numerically.
            /// </summary>
            public class TableColumn
            {
                public String ColumnName {get; set;}
                public int ColumnOrdinal { get; set; }
                public String ColumnSize { get; set; }
                public String NumericPrecision { get; set; }
                public String NumericScale { get; set; }
                public bool IsUnique { get; set; }
                public bool IsKey { get; set; }
                /// <summary>
                /// getCreateSQL tests this with ToUpper().Contains("STRING") and passes it to
                /// clsTypeConverter to get Oracle type names.
                /// </summary>
                public String DataType { get; set; }// System.type
                public bool AllowDBNull { get; set; }
                public bool IsAliased { get; set; }
                public bool IsIdentity { get; set; }
                public bool IsAutoIncrement { get; set; }
                public bool IsLong { get; set; }
                public bool IsReadOnly { get; set; }
                public bool IsRowID { get; set; }
                public String ProviderSpecificDataType { get; set; }
                /// <summary>
                /// Used as it stands for the column type in a SQL Server CREATE TABLE. It is also
                /// converted to a SqlDbType for the INSERT parameters in AddSqlCommandParameters.
                /// </summary>
                public String DataTypeName { get; set; }      
            }

            /// <summary>
            /// The per-table action. For deletes it takes effect only when Options._Action is
            /// UseMappedTablesDefaultAction. CreateTableExcel, however, reads it for table creation
            /// whatever the global action is.
            /// </summary>
            public eDataTransferAction _Action { get; set; }
            public string _SourceTableName { get; set; }
            public string _DestinationTableName { get; set; }
            /// <summary>
            /// Drop and create are separate flags. A dropped table is built again only if its
            /// _Action is also CreateDestinationTable and its _CreateSQL is filled. Otherwise the
            /// table no longer exists when the copy starts, and its inserts fail.
            /// </summary>
            public bool _DropAndRecreateDestinationtable { get; set; }
            public bool _EnableIdentityInsert { get; set; }

            /// <summary>
            /// The source columns in source order. They serve as the column list for the INSERT,
            /// the parameters and the values whenever every mapped column is "&lt;IGNORE&gt;".
            /// </summary>
            public List<TableColumn> _ColumnsSource { get; set; }
            public List<TableColumn> _ColumnsDestination { get; set; }
            /// <summary>
            /// Entries named "&lt;IGNORE&gt;", in any letter case, are left out of the INSERT, the
            /// parameters and the values. For an Oracle destination BuildQuery sorts this list by
            /// column size, and AddOracleCommandParameterValues then reads the values by name
            /// instead of by position.
            /// </summary>
            public List<TableColumn> _ColumnsMapped { get; set; }

            public bool _IsMapped { get; set; }
            /// <summary>
            /// The CREATE TABLE text that CreateTableExcel runs as it stands. getCreateSQL can
            /// produce such text, but TransferData never fills this field itself, so the caller
            /// must set it for every table marked for creation.
            /// </summary>
            public string _CreateSQL { get; set; }
            /// <summary>
            /// AnalyseTableDependencies sets this to true for tables found to reference themselves,
            /// or left unplaced by the dependency data. No code here sets it back to false, so a
            /// later analysis of the same TableInfo starts with the flag already set.
            /// </summary>
            public bool _IsSelfReferenceTable { get; set; }
            /// <summary>
            /// Builds a CREATE TABLE statement for a SQL Server or Oracle destination but does not
            /// run it. It reads only its parameters and none of this TableInfo's fields, so it can
            /// describe any column list under any table name. Each column becomes one line from
            /// getColumnSyntax, and the lines are joined with commas inside the parentheses.
            /// </summary>
            public string getCreateSQL(Connection _DestinationConnection, List<TableColumn> _SourceColumns, string _DestinationTableName)
            {
                string SQLString = string.Empty;
                string strsyntax = string.Empty;
                
                // An Excel destination has no CREATE statement, so the result is an empty string.
                if (_DestinationConnection._ExportType == clsGlobal.eExportType.Excel)
                {
                    return SQLString;
                }

                // The table name is inserted exactly as given. It must already carry any schema
                // prefix or quoting the destination needs.
                SQLString = "CREATE TABLE " + _DestinationTableName + "\n" + "(\n";

                // Holds the destination type name of the current column. For an Oracle destination
                // the name is mapped, and for SQL Server it is copied.
                string columnTypeName;

                // Columns are written in list order, which becomes the column order of the new
                // table.
                foreach (TableColumn column in _SourceColumns)
                {
                    if (_DestinationConnection._ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                    {
                        // String columns with size 2147483647, which is Int32.MaxValue, become
                        // CLOB, and those with size 1073741823 become NCLOB. Any other size goes
                        // through the type converter.
                        if (column.ColumnSize == "2147483647" && column.DataType.ToUpper().Contains("STRING"))
                        {
                            columnTypeName = "CLOB";
                        }
                        else if (column.ColumnSize == "1073741823" && column.DataType.ToUpper().Contains("STRING"))
                        {
                            columnTypeName = "NCLOB";
                        }
                        else
                        {
                            columnTypeName = clsTypeConverter.ConvertOracleDbTypeToORACLEDB(clsTypeConverter.ConvertTypeToOracleDbType(column.DataType));
                        }
                    }
                    else
                    {
                        // For a SQL Server destination the source DataTypeName is used as it
                        // stands, with no mapping.
                        columnTypeName = column.DataTypeName;
                    }

                    // Only the first column is written without a leading comma.
                    if (string.IsNullOrEmpty(strsyntax))
                    {
                        strsyntax = "  " + getColumnSyntax(column.ColumnName, columnTypeName, column.ColumnSize, column.NumericPrecision, column.NumericScale, column.AllowDBNull);
                    }
                    else
                    {
                        strsyntax = strsyntax + ",\n" + "  " + getColumnSyntax(column.ColumnName, columnTypeName, column.ColumnSize, column.NumericPrecision, column.NumericScale, column.AllowDBNull);
                    }
                }

                // The result has the form "CREATE TABLE T\n(\n  A INT NULL,\n  B NVARCHAR(50) NOT
                // NULL\n)".
                SQLString = SQLString + strsyntax + "\n" + ")";

                return SQLString;
            }
            /// <summary>
            /// Builds one column line for getCreateSQL, and the ColName parameter doubles as the
            /// result. For example, an Oracle CLOB column matches none of the words below and gives
            /// "Body CLOB NULL". A SQL Server INT column that does not allow nulls gives "Id INT
            /// NOT NULL".
            /// </summary>
            private string getColumnSyntax(string ColName, string dataType, string Size, string Precision, string Scale, bool Nullable)
            {
                // Only type names matching these words take a length or precision. All other types
                // are written bare, followed by NULL or NOT NULL.
                if ((dataType.ToUpper().Contains("CHAR")) || (dataType.ToUpper().Contains("NUMBER")) || (dataType.ToUpper().Contains("BINARY")) || 
                    (dataType.ToUpper().Contains("DECIMAL")) || (dataType.ToUpper().Contains("NUMERIC")) || (dataType.ToUpper().Contains("DOUBLE")) || 
                    dataType.ToUpper().Equals("TIME") || dataType.ToUpper().Equals("RAW") || dataType.ToUpper().Equals("DATETIME2"))
                {
                    // Precision and scale are used only when precision is not empty, 0 or 255 and
                    // scale is not empty or 255. For example, Precision 18 and Scale 2 give "Price
                    // DECIMAL(18,2) NULL".
                    if ((Precision != string.Empty) && (Precision != "255") && (Precision != "0") && (Scale != string.Empty) && (Scale != "255"))
                    {
                        ColName = string.Format("{0} {1}({2},{3}) {4}", ColName, dataType, Precision, Scale, Nullable ? "NULL" : "NOT NULL");
                    }
                    else if ((Size != string.Empty) && (Size != "255") && (Size != "0"))
                    {
                        // With no usable precision, the size is used, and the two large sizes
                        // become MAX. An NVARCHAR column of size 1073741823 that allows nulls
                        // gives "Notes NVARCHAR(MAX) NULL". Size 50 with AllowDBNull false gives
                        // "Name NVARCHAR(50) NOT NULL".
                        ColName = string.Format("{0} {1}({2}) {3}", ColName, dataType, (Size == "2147483647" || Size == "1073741823") ? "MAX" : Size, Nullable ? "NULL" : "NOT NULL");
                    }
                    else
                    {
                        // A matching type with an empty size, or a size of "0" or "255", is
                        // written without a length. For example, "Code CHAR NULL".
                        ColName = string.Format("{0} {1} {2}", ColName, dataType, Nullable ? "NULL" : "NOT NULL");
                    }
                }
                else
                {
                    ColName = string.Format("{0} {1} {2}", ColName, dataType, Nullable ? "NULL" : "NOT NULL");
                }
                
                return ColName;
            }
        }
        
        /// <summary>
        /// The source side of one XML export. CopyData passes the whole object to
        /// XMLBuilder.Generate, together with the open reader, the file path and the row count.
        /// _SourceTableName also names the output file and the source query.
        /// </summary>
        public class XMLTableInfo
        {
            public String _SourceTableName { get; set; }
            public List<string> _ColumnsSource { get; set; }
            public List<string> _ColumnsSelected { get; set; }
            public clsXML.XMLFormat _XMLFormat { get; set; }
        }
        
        /// <summary>
        /// A display-only record of connection details and table counts, with every property marked
        /// read-only. TransferData neither reads nor fills it.
        /// </summary>
        public class MappingSummary
        {
            [ReadOnly(true), Category("_Source Connection"), DisplayName("Connection Type")]
            public clsGlobal.eDBConnectionType ConnectionTypeSource { get; set; }
            [ReadOnly(true), Category("_Source Connection"), DisplayName("Server")]
            public string ServerNameSource { get; set; }
            [ReadOnly(true), Category("_Source Connection"), DisplayName("Database")]
            public string DatabaseNameSource { get; set; }
            [ReadOnly(true), Category("_Source Connection"), DisplayName("Is Excel Connection")]
            public bool IsExcelConnectionSource { get; set; }

            [ReadOnly(true), Category("_Destination Connection"), DisplayName("Connection Type")]
            public clsGlobal.eDBConnectionType ConnectionTypeDestination { get; set; }
            [ReadOnly(true), Category("_Destination Connection"), DisplayName("Server")]
            public string ServerNameDestination { get; set; }
            [ReadOnly(true), Category("_Destination Connection"), DisplayName("Database")]
            public string DatabaseNameDestination { get; set; }
            [ReadOnly(true), Category("_Destination Connection"), DisplayName("Is Excel Connection")]
            public bool IsExcelConnectionDestination { get; set; }

            [ReadOnly(true), Category("Mapping Details"), DisplayName("Total Tables")]
            public int TotalTables { get; set; }
            [ReadOnly(true), Category("Mapping Details"), DisplayName("Total Mapped Tables")]
            public int MappedTables { get; set; }
            [ReadOnly(true), Category("Mapping Details"), DisplayName("Total Un-Mapped Tables")]
            public int UnMappedTables { get; set; }

            [ReadOnly(true), Category("Mapping Options"), DisplayName("Total Destination Tables to be created")]
            public int CreateTables { get; set; }
            [ReadOnly(true), Category("Mapping Options"), DisplayName("Enable Identity Insert Tables")]
            public int TablesWithEnableIdentityOptions { get; set; }
            [ReadOnly(true), Category("Mapping Options"), DisplayName("Append Rows to Destination Tables")]
            public int TablesWithAppendRowsOptions { get; set; }
            [ReadOnly(true), Category("Mapping Options"), DisplayName("Delete Destination Rows")]
            public int TablesWithDeleteRowsOptions { get; set; }
            [ReadOnly(true), Category("Mapping Options"), DisplayName("Drop and Create Destination Tables")]
            public int TablesWithDropCreateOptions { get; set; }
        }

        /// <summary>
        /// Runs one import or export. Create it with an ImportExportObjects, subscribe to the two
        /// events, then call ImportExportData. The counters are set to zero only in the
        /// constructor, so a second ImportExportData call on the same instance adds to the totals
        /// of the first run.
        /// </summary>
        public class TransferData
        {
            #region Events
            /// <summary>
            /// Raised many times per step with the same args object, including once per copied row
            /// through UpdateCopyStatus. Handlers run synchronously on the thread doing the
            /// transfer, so a slow handler slows down the copy.
            /// </summary>
            public delegate void DataTransferHandler(object sender, ImportExportEventArgs e);
            public event DataTransferHandler DataTransfer;
            protected virtual void OnDataTransfer(ImportExportEventArgs importExportarg)
            {
                // With no subscribers nothing is raised, but the args are still cleared below, so
                // the behaviour of the steps does not depend on whether anyone listens.
                if (DataTransfer != null)
                {
                    DataTransfer(this, importExportarg);
                }

                // The shared args object is cleared after every raise, so handlers must copy any
                // value they need during the call. A later raise in the same step carries only
                // what was set since. For example, the closing report in a finally block keeps the
                // Status and Message set after the last raise, but not the Action text set before
                // it.
                importExportarg.Clear();
            }

            /// <summary>
            /// Raised from the finally block of ImportExportData with a fresh args object. Unlike
            /// DataTransfer, its args are not cleared afterwards.
            /// </summary>
            public delegate void DataTransferCompletedHandler(object sender, ImportExportCompletedEventArgs e);
            public event DataTransferCompletedHandler DataTransferCompleted;
            protected virtual void OnDataTransferCompleted(ImportExportCompletedEventArgs importExportCompletearg)
            {
                if (DataTransferCompleted != null)
                {
                    DataTransferCompleted(this, importExportCompletearg);
                }
            }
            #endregion

            #region DatabaseConnection
            /// <summary>
            /// The driver objects for one side. InitializeConnections fills one of _SQL, _ORACLE or
            /// _EXCELOLEDB per side and leaves the rest null, so code must test the same type
            /// conditions before touching a member. For an Excel or Xml destination no member is
            /// filled at all.
            /// </summary>
            public class DatabaseConnections
            {
                public class SQL
                {
                    public System.Data.SqlClient.SqlConnection _SqlConnection { get; set; }
                    public System.Data.SqlClient.SqlCommand _SqlCommand { get; set; }
                    /// <summary>
                    /// The current source reader. OpenSourceDataReader replaces it for each table
                    /// or sheet.
                    /// </summary>
                    public System.Data.SqlClient.SqlDataReader _SqlDataReader { get; set; }
                    /// <summary>
                    /// Set only on the destination side, in Validate, and only when
                    /// _RunInTransaction is true. FinaliseDataTransfer tests it for null before
                    /// committing or rolling back.
                    /// </summary>
                    public System.Data.SqlClient.SqlTransaction _SqlTransaction { get; set; }
                }
                public class ORACLE
                {
                    public Oracle.ManagedDataAccess.Client.OracleConnection _OracleConnection { get; set; }
                    public Oracle.ManagedDataAccess.Client.OracleCommand _OracleCommand { get; set; }
                    public Oracle.ManagedDataAccess.Client.OracleDataReader _OracleDataReader { get; set; }
                    public Oracle.ManagedDataAccess.Client.OracleTransaction _OracleTransaction { get; set; }
                }
                public class EXCELOLEDB
                {
                    public OleDbConnection _OleDbConnection { get; set; }
                    public OleDbCommand _OleDbCommand { get; set; }
                    public OleDbDataReader _OleDbDataReader { get; set; }
                    public OleDbTransaction _OleDbTransaction { get; set; }
                }

                public SQL _SQL { get; set; }
                public ORACLE _ORACLE { get; set; }
                public EXCELOLEDB _EXCELOLEDB { get; set; }
            }

            /// <summary>
            /// Carries one progress line. Action names the step, Success shows a status word or a
            /// percent, Message carries a detail or error text, and IsNewAction flags the first
            /// event of a step or item.
            /// </summary>
            public class ImportExportEventArgs : EventArgs
            {
                /// <summary>
                /// CopyData uses Transferred to mark a finished table, sheet or XML file, and the
                /// steps use Successful to mark a finished step. Both set Success to the same word.
                /// </summary>
                public enum ProgressStatus
                {
                    None,
                    InProgress,
                    Successful,
                    Error,
                    Warning,
                    Computing,
                    Transferred
                }

                private string m_Action = string.Empty;
                private string m_Success = string.Empty;
                private string m_Message = string.Empty;
                private bool m_IsNewAction = false;
                private ProgressStatus m_Status = ProgressStatus.None;

                public ImportExportEventArgs()
                {
                }
                /// <summary>
                /// Writes the fields directly, so the Success passed in survives. The overwrite
                /// that the Status setter makes to Success does not happen here.
                /// </summary>
                public ImportExportEventArgs(string Action, string Success, string Message, bool IsNewaction, ProgressStatus Status)
                {
                    m_Action = Action;
                    m_Success = Success;
                    m_Message = Message;
                    m_IsNewAction = IsNewaction;
                    m_Status = Status;
                }
                public string Action
                {
                    get
                    {
                        return m_Action;
                    }
                    set
                    {
                        m_Action = value;
                    }
                }
                public string Success
                {
                    get
                    {
                        return m_Success;
                    }
                    set
                    {
                        m_Success = value;
                    }
                }
                public string Message
                {
                    get
                    {
                        return m_Message;
                    }
                    set
                    {
                        m_Message = value;
                    }
                }
                /// <summary>
                /// Set true by getAction, and by CopyData for each table, sheet or file. Clear sets
                /// it back to false after the raise, so only the first event of a step or item
                /// carries it.
                /// </summary>
                public bool IsNewAction
                {
                    get
                    {
                        return m_IsNewAction;
                    }
                    set
                    {
                        m_IsNewAction = value;
                    }
                }
                public ProgressStatus Status
                {
                    get
                    {
                        return m_Status;
                    }
                    set
                    {
                        m_Status = value;
                        // Setting Status overwrites Success with a fixed word. Any custom Success
                        // text must therefore be set after Status. None and Computing leave
                        // Success untouched.
                        switch (m_Status)
                        {
                            case ProgressStatus.None:
                                {
                                    break;
                                }
                            case ProgressStatus.Error:
                                {
                                    m_Success = "Error";
                                    break;
                                }
                            case ProgressStatus.InProgress:
                                {
                                    m_Success = "In progress";
                                    break;
                                }
                            case ProgressStatus.Successful:
                                {
                                    m_Success = "Success";
                                    break;
                                }
                            case ProgressStatus.Transferred:
                                {
                                    m_Success = "Success";
                                    break;
                                }
                            case ProgressStatus.Warning:
                                {
                                    m_Success = "Warning";
                                    break;
                                }
                            case ProgressStatus.Computing:
                                {
                                    break;
                                }
                        }
                    }
                }

                /// <summary>
                /// Called by OnDataTransfer after every raise and by ImportExportData before every
                /// task. It writes the fields directly, so Status becomes None without the setter's
                /// side effect on Success.
                /// </summary>
                public void Clear()
                {
                    m_Action = string.Empty;
                    m_Success = string.Empty;
                    m_Message = string.Empty;
                    m_IsNewAction = false;
                    m_Status = ProgressStatus.None;
                }
            }

            public class ImportExportCompletedEventArgs : EventArgs
            {
                public enum eOverallProgressStatus
                {
                    OperationCancelled = 0,
                    CompletedSuccessfully = 1,
                    CompletedWithErrors = 2
                }

                private string m_Action = string.Empty;
                private string m_Success = string.Empty;
                /// <summary>
                /// The default status is CompletedSuccessfully, but Success stays empty until
                /// Status is assigned, because only the setter fills it.
                /// </summary>
                eOverallProgressStatus m_Status = eOverallProgressStatus.CompletedSuccessfully;

                public ImportExportCompletedEventArgs()
                {
                }
                public string Action
                {
                    get
                    {
                        return m_Action;
                    }
                    set
                    {
                        m_Action = value;
                    }
                }
                /// <summary>
                /// Read-only. Its text is derived from Status each time Status is set.
                /// </summary>
                public string Success
                {
                    get
                    {
                        return m_Success;
                    }
                }
                /// <summary>
                /// OperationCancelled empties Success, so a cancelled run shows its state only
                /// through Status and Action.
                /// </summary>
                public eOverallProgressStatus Status
                {
                    get
                    {
                        return m_Status;
                    }
                    set
                    {
                        m_Status = value;
                        switch (m_Status)
                        {
                            case eOverallProgressStatus.OperationCancelled:
                                {
                                    m_Success = string.Empty;
                                    break;
                                }
                            case eOverallProgressStatus.CompletedSuccessfully:
                                {
                                    m_Success = "Completed Successfully";
                                    break;
                                }
                            case eOverallProgressStatus.CompletedWithErrors:
                                {
                                    m_Success = "Completed with Error";
                                    break;
                                }
                        }
                    }
                }
            }
            #endregion

            #region MappedTableQuerry
            /// <summary>
            /// The SQL for one mapped table. BuildQuery builds it once during SetSQLCommands, and
            /// it is looked up by TableInfo afterwards. Members that do not apply to the table stay
            /// null.
            /// </summary>
            public class MappedTableQuery
            {
                /// <summary>
                /// Null unless the table is flagged to drop and recreate. DropTable reads it only
                /// for those tables.
                /// </summary>
                public string _DropQuery { get; set; }
                /// <summary>
                /// Null for Excel and Xml destinations, and also when the table has no usable
                /// column at all.
                /// </summary>
                public string _InsertQuery { get; set; }
                /// <summary>
                /// Null unless a delete applies to this table, either through the global action or
                /// through the table's own action.
                /// </summary>
                public string _DeleteQuery { get; set; }

                /// <summary>
                /// For a named user query this is the query text itself. Otherwise it is a SELECT *
                /// over the table name or over the bracketed sheet name.
                /// </summary>
                public string _SourceSelect { get; set; }
                /// <summary>
                /// A scalar count that getTotalRecords runs before the reader opens. It drives the
                /// progress percent and lets CopyData skip empty tables without opening a reader.
                /// </summary>
                public string _SourceSelectCount { get; set; }
            }
            #endregion

            #region DataFlowTasks
            /// <summary>
            /// The names of the flow steps. Their declaration order means nothing: the run order is
            /// the order in which InitializeDataFlowTask adds them to _DataFlowTaskList, and
            /// ProcessDataFlowTask maps each one to a single method.
            /// </summary>
            private enum eDataFlowTask
            {
                InitializeConnections,
                SetSourceConnection,
                SetDestinationConnection,
                SetSQLCommands,
                Validate,
                DropTable,
                CreateTableExcel,
                EnableConstraintsTriggers,
                AnalyseTableDependencies,
                DeleteRows,
                TransferData,
                DisableConstraintsTriggers,
                FinaliseDataTransfer
            }

            #endregion

            #region Private Property
            /// <summary>
            /// The source driver objects. InitializeConnections creates them and
            /// FinaliseDataTransfer sets this field to null at the end. The finally block of
            /// ImportExportData uses that null to tell whether finalisation has already run.
            /// </summary>
            private DatabaseConnections _SourceDbConnection;
            /// <summary>
            /// The destination driver objects. FinaliseDataTransfer disposes them and sets this
            /// field to null in its own finally block, even when the rest of finalising fails.
            /// </summary>
            private DatabaseConnections _DestinationDbConnection;

            /// <summary>
            /// Created once in the constructor and reused for every DataTransfer event of the run.
            /// </summary>
            private ImportExportEventArgs _ImportExportEventArgs;

            /// <summary>
            /// The steps of this run in execution order, built by InitializeDataFlowTask.
            /// </summary>
            private List<eDataFlowTask> _DataFlowTaskList;

            private ImportExportObjects _ImportExportObjects;
            /// <summary>
            /// The per-table SQL from SetSQLCommands. Keys are TableInfo instances, compared by
            /// reference because TableInfo does not override equality.
            /// </summary>
            private Dictionary<TableInfo, MappedTableQuery> _TableMappedQuery;
            /// <summary>
            /// Mapped tables, children before parents, built by AnalyseTableDependencies.
            /// DeleteRows walks it forwards and CopyData walks it backwards. When it is null or
            /// empty, both fall back to the order of _TableMappedQuery.
            /// </summary>
            private List<TableInfo> _TableMappedDependencyDeleteOrder;
            /// <summary>
            /// The destination names of self-referencing tables whose constraints were switched off
            /// during analysis. FinaliseDataTransfer switches each of them back on.
            /// </summary>
            private List<string> _SelfReferencingMappedTables;
            /// <summary>
            /// The tables on the current recursion path of OracleTableDependencies. Each call
            /// removes what it added, so the set is empty again between top-level calls.
            /// </summary>
            private HashSet<TableInfo> _OracleDependencyPath = new HashSet<TableInfo>();
            #endregion

            /// <summary>
            /// Set in CopyData, for Xml destinations only. When true, FinaliseDataTransfer leaves
            /// the XML builder's data in place, so XMLData can still be used after the run.
            /// </summary>
            public bool ViewXMLDataInExplorer { get; private set; }
            /// <summary>
            /// Taken from the XML builder at the end of the Xml copy, for a caller to display.
            /// </summary>
            public List<clsXML.XMLExplorerPath> XMLData { get; private set; }
            /// <summary>
            /// Set at the start of CopyData, so it keeps its default value until the copy step
            /// runs.
            /// </summary>
            public clsGlobal.eExportType DestinationExportType { get; private set; }
            /// <summary>
            /// Created in InitializeConnections for Excel destinations, prepared in
            /// SetDestinationConnection, written in CopyData, and saved in FinaliseDataTransfer.
            /// </summary>
            private clsExcel.Export _ExportToExcelDestination;
            /// <summary>
            /// Created for Xml destinations. FinaliseDataTransfer releases it unless the XML data
            /// is being kept for viewing.
            /// </summary>
            private clsXML.XMLBuilder _XMLBuilder;

            /// <summary>
            /// A plain flag for a caller to set while the run is going. It is read only at loop
            /// boundaries and in the progress callbacks, so a statement already executing on a
            /// database is not interrupted.
            /// </summary>
            public Boolean CancelOperation { get; set; }

            /// <summary>
            /// The number of successes a clean run should reach, computed in
            /// InitializeDataFlowTask. The other three counters record outcomes as they happen, and
            /// the completion status is derived from them.
            /// </summary>
            public int TotalOperation { get; set; }
            public int TotalSuccess { get; set; }
            public int TotalError { get; set; }
            public int TotalWarning { get; set; }

            /// <summary>
            /// Only stores the run description, creates the shared args and resets the counters. No
            /// connection exists until the InitializeConnections step runs.
            /// </summary>
            public TransferData(ImportExportObjects _ImportExportObjects)
            {
                this._ImportExportObjects = _ImportExportObjects;

                _ImportExportEventArgs = new ImportExportEventArgs();

                TotalOperation = 0;
                TotalSuccess = 0;
                TotalError = 0;
                TotalWarning = 0;
            }

            /// <summary>
            /// Builds _DataFlowTaskList and TotalOperation from the destination type and the
            /// options, and reports itself as one step that counts toward TotalSuccess.
            /// ImportExportData calls it first. A second call replaces the list and counts one more
            /// success.
            /// </summary>
            public void InitializeDataFlowTask()
            {
                try
                {
                    _ImportExportEventArgs.Action = "Initializing Data flow Task";
                    _ImportExportEventArgs.IsNewAction = true;
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.InProgress;
                    OnDataTransfer(_ImportExportEventArgs);

                    // A new list on each call, so tasks never pile up across calls.
                    _DataFlowTaskList = new List<eDataFlowTask>();
                    _DataFlowTaskList.Add(eDataFlowTask.InitializeConnections);
                    _DataFlowTaskList.Add(eDataFlowTask.SetSourceConnection);
                    _DataFlowTaskList.Add(eDataFlowTask.SetDestinationConnection);

                    // Only a database destination gets command building, dependency handling,
                    // drops, creates and deletes. Excel and XML destinations run just Validate,
                    // TransferData and FinaliseDataTransfer.
                    if (_ImportExportObjects._DestinationConnection._ExportType == clsGlobal.eExportType.Database)
                    {
                        _DataFlowTaskList.Add(eDataFlowTask.SetSQLCommands);
                        _DataFlowTaskList.Add(eDataFlowTask.Validate);
                        // Disabling constraints and analysing dependencies are alternatives.
                        // Exactly one of the two is queued before any drop, create, delete or
                        // copy.
                        if (_ImportExportObjects._Options._TransferAnalysis == Options.eDataTransferAnalysis.DisableEnableConstraintsAndtriggers)
                        {
                            // Constraints must be off before rows are dropped, deleted or
                            // inserted. Otherwise foreign keys can reject rows loaded in an
                            // arbitrary order.
                            _DataFlowTaskList.Add(eDataFlowTask.DisableConstraintsTriggers);
                        }
                        else
                        {
                            _DataFlowTaskList.Add(eDataFlowTask.AnalyseTableDependencies);
                        }
                        // These counters only decide whether DropTable, CreateTableExcel and
                        // DeleteRows are worth queuing, and their totals are not used anywhere
                        // else.
                        int tablecount = 0;
                        int deleteRowscount = 0;
                        int droptable = 0;
                        foreach (TableInfo _Table in _ImportExportObjects._SourceDestinationMappedTables)
                        {
                            // Creation is taken from each table's own action even when the global
                            // action is something else, which matches what CreateTableExcel
                            // checks.
                            if (_Table._Action == eDataTransferAction.CreateDestinationTable)
                            {
                                tablecount++;
                            }

                            // Drop counting ignores the global action entirely. A single flagged
                            // table is enough to queue DropTable.
                            if (_Table._DropAndRecreateDestinationtable)
                            {
                                droptable++;
                            }

                            // Per-table delete actions only count when the global action defers to
                            // each table's own setting.
                            if (_ImportExportObjects._Options._Action == eDataTransferAction.UseMappedTablesDefaultAction)
                            {
                                if (_Table._Action == eDataTransferAction.DeleteRowinDestinationTable)
                                {
                                    deleteRowscount++;
                                }
                            }
                        }
                        // Drop is queued ahead of create, so a table marked to drop and recreate
                        // is gone before CreateTableExcel builds it again.
                        if (droptable > 0)
                        {
                            _DataFlowTaskList.Add(eDataFlowTask.DropTable);
                        }
                        if (tablecount > 0)
                        {
                            _DataFlowTaskList.Add(eDataFlowTask.CreateTableExcel);
                        }
                        // A global action of Append or CreateDestinationTable queues no DeleteRows
                        // at all, whatever the tables say. For example, a global Append with one
                        // table set to delete rows deletes nothing.
                        if (_ImportExportObjects._Options._Action == eDataTransferAction.UseMappedTablesDefaultAction)
                        {
                            if (deleteRowscount > 0)
                            {
                                _DataFlowTaskList.Add(eDataFlowTask.DeleteRows);
                            }

                        }
                        //User has specified an action for all tables
                        else if (_ImportExportObjects._Options._Action == eDataTransferAction.DeleteRowinDestinationTable)
                        {
                            _DataFlowTaskList.Add(eDataFlowTask.DeleteRows);
                        }

                        // The copy always runs after any drop, create and delete, so it loads into
                        // tables that are already prepared.
                        _DataFlowTaskList.Add(eDataFlowTask.TransferData);
                        // Constraints and triggers are switched back on only after all data is
                        // copied, and before finalisation commits.
                        if (_ImportExportObjects._Options._TransferAnalysis == Options.eDataTransferAnalysis.DisableEnableConstraintsAndtriggers)
                        {
                            _DataFlowTaskList.Add(eDataFlowTask.EnableConstraintsTriggers);
                        }

                        // FinaliseDataTransfer is always the last task, because it commits or
                        // rolls back and then releases the connections.
                        _DataFlowTaskList.Add(eDataFlowTask.FinaliseDataTransfer);

                        // TotalOperation is the number of flow tasks plus one per mapped table
                        // plus two. For example, 10 tasks and 5 tables give 17. The extra two
                        // match the TotalSuccess increments made by this initialisation step and
                        // by the completion block in ImportExportData.
                        TotalOperation = _DataFlowTaskList.Count + _ImportExportObjects._SourceDestinationMappedTables.Count + 2;                        
                    }
                    else
                    {
                        _DataFlowTaskList.Add(eDataFlowTask.Validate);
                        _DataFlowTaskList.Add(eDataFlowTask.TransferData);
                        _DataFlowTaskList.Add(eDataFlowTask.FinaliseDataTransfer);

                        if (_ImportExportObjects._DestinationConnection._ExportType == clsGlobal.eExportType.Excel) 
                        {
                            // For Excel the per-item count is the number of destination sheets.
                            // For example, 3 tasks and 4 sheets give 9.
                            TotalOperation = _DataFlowTaskList.Count + _ImportExportObjects._DestinationConnection._ExcelSheetNames.Count + 2;
                        }
                        else 
                        {
                            // For XML the per-item count is the number of XML source tables.
                            TotalOperation = _DataFlowTaskList.Count + _ImportExportObjects._XMLSourceMappedTables.Count + 2;
                        }
                    }

                    // The Successful status written here is what the finally block reports.
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Successful;
                    TotalSuccess++;
                }
                catch (Exception ex)
                {
                    // On failure the step is counted as an error, but ImportExportData still goes
                    // on to walk _DataFlowTaskList.
                    _ImportExportEventArgs.Message = ex.Message;
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Error;
                    TotalError++;
                }
                finally
                {
                    OnDataTransfer(_ImportExportEventArgs);
                }
            }

            /// <summary>
            /// The public entry point. It runs synchronously to the end, raising DataTransfer for
            /// each step, and raises DataTransferCompleted from its finally block however the run
            /// ends.
            /// </summary>
            public void ImportExportData()
            {
                try
                {
                    InitializeDataFlowTask();
                    // Tasks run strictly in list order. Any step that fails is counted and
                    // reported, but the loop still moves on to the next task.
                    foreach (eDataFlowTask _FlowTask in _DataFlowTaskList)
                    {
                        // On cancel the loop exits before FinaliseDataTransfer runs. The finally
                        // block below runs it instead.
                        if (CancelOperation)
                        {
                            return;
                        }

                        // Drops anything a previous step left in the shared args, so each step
                        // starts with empty text and a status of None.
                        _ImportExportEventArgs.Clear();
                        ProcessDataFlowTask(_FlowTask);
                    }
                }
                finally
                {
                    // FinaliseDataTransfer is called here only on cancel, while the source is still
                    // held. Without cancel, or after a cancel during finalising, it has already run.
                    if (CancelOperation && _SourceDbConnection != null)
                    {
                        FinaliseDataTransfer();
                    }

                    // This is the closing success that TotalOperation reserves room for. It is
                    // added on every ending, including a cancel.
                    TotalSuccess++;
                    // A fresh args object, so the clearing that OnDataTransfer applies to the
                    // shared one does not affect it.
                    ImportExportCompletedEventArgs _Completed = new ImportExportCompletedEventArgs();
                    if (CancelOperation)
                    {
                        // The wording comes from _ImportExportType. Any type other than Import is
                        // worded as an export.
                        _Completed.Action = _ImportExportObjects._ImportExportType == clsGlobal.eImportExportType.Import? 
                            "Date Import Cancelled" : "Date Export Cancelled";
                    }
                    else
                    {
                        _Completed.Action = _ImportExportObjects._ImportExportType == clsGlobal.eImportExportType.Import ? "Date Import Completed" : "Date Export Completed";
                    }
                    // Errors or warnings outrank cancellation. For example, a cancelled run with
                    // TotalError 1 reports CompletedWithErrors, while a cancelled run with no
                    // errors reports OperationCancelled.
                    _Completed.Status = TotalError > 0 || TotalWarning > 0? 
                        ImportExportCompletedEventArgs.eOverallProgressStatus.CompletedWithErrors :
                        CancelOperation ? ImportExportCompletedEventArgs.eOverallProgressStatus.OperationCancelled
                        : ImportExportCompletedEventArgs.eOverallProgressStatus.CompletedSuccessfully;
                    OnDataTransferCompleted(_Completed);
                }
            }

            /// <summary>
            /// Maps each task to its method. A task value with no case here does nothing and
            /// reports nothing.
            /// </summary>
            private void ProcessDataFlowTask(eDataFlowTask m_DataFlowTask)
            {
                switch (m_DataFlowTask)
                {
                    case eDataFlowTask.InitializeConnections:
                        InitializeConnections();
                        break;
                    case eDataFlowTask.SetSourceConnection:
                        SetSourceConnection();
                        break;
                    case eDataFlowTask.SetDestinationConnection:
                        SetDestinationConnection();
                        break;
                    case eDataFlowTask.SetSQLCommands:
                        SetSQLCommands();
                        break;
                    case eDataFlowTask.Validate:
                        Validate();
                        break;
                    case eDataFlowTask.DisableConstraintsTriggers:
                        EnableDisableConstraintsTriggers(false);
                        break;
                    case eDataFlowTask.AnalyseTableDependencies:
                        AnalyseTableDependencies();
                        break;
                    case eDataFlowTask.DropTable:
                        DropTable();
                        break;
                    case eDataFlowTask.CreateTableExcel:
                        CreateTableExcel();
                        break;
                    case eDataFlowTask.DeleteRows:
                        DeleteRows();
                        break;
                    case eDataFlowTask.TransferData:
                        CopyData();
                        break;
                    case eDataFlowTask.EnableConstraintsTriggers:
                        EnableDisableConstraintsTriggers(true);
                        break;
                    case eDataFlowTask.FinaliseDataTransfer:
                        FinaliseDataTransfer();
                        break;
                }
            }

            /// <summary>
            /// Creates the driver objects for both sides without configuring or opening them.
            /// SetSourceConnection and SetDestinationConnection fill them in, and Validate opens
            /// them.
            /// </summary>
            private void InitializeConnections()
            {
                try
                {
                    _ImportExportEventArgs.Action = getAction(eDataFlowTask.InitializeConnections);
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.InProgress;
                    OnDataTransfer(_ImportExportEventArgs);

                    _SourceDbConnection = new DatabaseConnections();
                    //Source Connection Initizalize
                    if (_ImportExportObjects._SourceConnection._ExportType == clsGlobal.eExportType.Excel)
                    {
                        _SourceDbConnection._EXCELOLEDB = new DatabaseConnections.EXCELOLEDB();
                        _SourceDbConnection._EXCELOLEDB._OleDbCommand = new System.Data.OleDb.OleDbCommand();
                        _SourceDbConnection._EXCELOLEDB._OleDbConnection = new System.Data.OleDb.OleDbConnection();
                    }
                    else if (_ImportExportObjects._SourceConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                    {
                        _SourceDbConnection._SQL = new DatabaseConnections.SQL();
                        _SourceDbConnection._SQL._SqlCommand = new System.Data.SqlClient.SqlCommand();
                        _SourceDbConnection._SQL._SqlConnection = new System.Data.SqlClient.SqlConnection();
                    }
                    else
                    {
                        _SourceDbConnection._ORACLE = new DatabaseConnections.ORACLE();
                        _SourceDbConnection._ORACLE._OracleCommand = new Oracle.ManagedDataAccess.Client.OracleCommand();
                        _SourceDbConnection._ORACLE._OracleConnection = new Oracle.ManagedDataAccess.Client.OracleConnection();
                    }


                    // For Excel and Xml destinations this holder stays empty, and the writer
                    // objects created below take its place.
                    _DestinationDbConnection = new DatabaseConnections();
                    //Destination Connection Initialize
                    if (_ImportExportObjects._DestinationConnection._ExportType == clsGlobal.eExportType.Excel)
                    {
                        _ExportToExcelDestination = new clsExcel.Export();
                        // A new exporter is built on each call, so the handler is attached to a
                        // fresh object. Its progress ticks drive UpdateCopyStatus and the cancel
                        // check during the Excel copy.
                        _ExportToExcelDestination.ExportRowProgress += new clsExcel.Export.ExportProgressDelegete(ExportToExcelDestination_ExportRowProgress);
                    }
                    else if (_ImportExportObjects._DestinationConnection._ExportType == clsGlobal.eExportType.Xml)
                    {
                        _XMLBuilder = new clsXML.XMLBuilder();
                        // The same pattern for XML: the builder's progress events feed
                        // UpdateCopyStatus and receive the cancel flag.
                        _XMLBuilder.XMLGeneratorProgress += new clsXML.XMLBuilder.XMLGeneratorProgressHandler(XMLBuilder_XMLGeneratorProgress);
                    }
                    else if (_ImportExportObjects._DestinationConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                    {
                        _DestinationDbConnection._SQL = new DatabaseConnections.SQL();
                        _DestinationDbConnection._SQL._SqlCommand = new System.Data.SqlClient.SqlCommand();
                        _DestinationDbConnection._SQL._SqlConnection = new System.Data.SqlClient.SqlConnection();
                    }
                    else
                    {
                        _DestinationDbConnection._ORACLE = new DatabaseConnections.ORACLE();
                        _DestinationDbConnection._ORACLE._OracleCommand = new Oracle.ManagedDataAccess.Client.OracleCommand();
                        _DestinationDbConnection._ORACLE._OracleConnection = new Oracle.ManagedDataAccess.Client.OracleConnection();
                    }

                    // Success here only means the objects exist. No server has been contacted yet.
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Successful;
                    TotalSuccess++;
                }
                catch (Exception ex)
                {
                    _ImportExportEventArgs.Message = ex.Message;
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Error;
                    TotalError++;
                }
                finally
                {
                    OnDataTransfer(_ImportExportEventArgs);
                }
            }

            /// <summary>
            /// Returns the drop text without running it. The parameterless DropTable executes what
            /// this returns.
            /// </summary>
            private string DropTable(string TableName)
            {
                if (_ImportExportObjects._DestinationConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    // A SQL Server drop has no cascade clause, so a table still referenced by a
                    // foreign key cannot be dropped unless those constraints are already gone.
                    return string.Format("DROP TABLE {0}", TableName);
                }
                else
                {
                    // In Oracle, CASCADE CONSTRAINTS also drops the foreign keys that point at the
                    // table, so the drop succeeds even when other tables reference it.
                    return string.Format("DROP TABLE {0} CASCADE CONSTRAINTS", TableName);
                }
            }

            /// <summary>
            /// Returns the delete text without running it. Both destination types get the same
            /// "DELETE FROM name" statement, which removes every row but keeps the table and its
            /// definition.
            /// </summary>
            private string DeleteTable(string TableName)
            {
                if (_ImportExportObjects._DestinationConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    return string.Format("DELETE FROM {0}", TableName);
                }
                else
                {
                    return string.Format("DELETE FROM {0}", TableName);
                }
            }

            /// <summary>
            /// Parses a size for sorting. Null or empty gives 0. Text that is not a whole number
            /// makes Convert.ToInt32 throw, which ends SetSQLCommands through its catch and leaves
            /// the remaining tables without queries.
            /// </summary>
            private int ConvertColumnSizeToInteger(string ColumnSize)
            {
                if (string.IsNullOrEmpty(ColumnSize))
                {
                    return 0;
                }
                else { return Convert.ToInt32(ColumnSize); }
            }
            /// <summary>
            /// Builds every statement for one table: the optional drop and delete, the
            /// parameterised INSERT for database destinations, and the source SELECT and COUNT for
            /// every destination type. It runs nothing itself.
            /// </summary>
            private MappedTableQuery BuildQuery(TableInfo _TableInfo)
            {
                MappedTableQuery tableQuery = new MappedTableQuery();

                if (_ImportExportObjects._DestinationConnection._ExportType == clsGlobal.eExportType.Database)
                {
                    // _DropQuery is set only for tables marked to drop and recreate. DropTable
                    // executes only those entries.
                    if (_TableInfo._DropAndRecreateDestinationtable)
                    {
                        tableQuery._DropQuery = DropTable(_TableInfo._DestinationTableName);
                    }

                    // The global delete action outranks each table's own action. Either one gives
                    // the table a _DeleteQuery.
                    if (_ImportExportObjects._Options._Action == eDataTransferAction.DeleteRowinDestinationTable)
                    {
                        tableQuery._DeleteQuery = DeleteTable(_TableInfo._DestinationTableName);
                    }
                    else if (_TableInfo._Action == eDataTransferAction.DeleteRowinDestinationTable)
                    {
                        // A per-table Delete gets a _DeleteQuery even under a global Append or
                        // Create. In that case DeleteRows is never queued, so the query goes
                        // unused.
                        tableQuery._DeleteQuery = DeleteTable(_TableInfo._DestinationTableName);
                    }

                    // OrderBy is a stable sort, so columns of equal size keep their mapped order.
                    // For example, sizes 50, 4, 50 become 4, 50, 50, with the two size-50 columns
                    // in their original order.
                    if (_ImportExportObjects._DestinationConnection._ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                    {
                        // For an Oracle destination the mapped columns are sorted by numeric
                        // column size, smallest first, and a missing size counts as 0. This
                        // replaces _ColumnsMapped on the TableInfo itself. The INSERT text, the
                        // parameter list and the positional value reads all follow this new order
                        // afterwards.
                        _TableInfo._ColumnsMapped = _TableInfo._ColumnsMapped.OrderBy(p => ConvertColumnSizeToInteger(p.ColumnSize)).ToList();
                    }

                    // columnNames collects the destination column list and columns collects the
                    // matching parameter markers. Both grow in the same order, so each marker sits
                    // at the same position as its column.
                    string columnNames = string.Empty;
                    string columns = string.Empty;
                    String ColumnName;

                    // Counts the "<IGNORE>" entries, so the all-ignored case can be detected after
                    // the loop.
                    int _count = 0;
                    for (int i = 0; i < _TableInfo._ColumnsMapped.Count; i++) 
                    {
                        ColumnName = _TableInfo._ColumnsMapped[i].ColumnName;
                        // Columns mapped to "<IGNORE>" are left out of the INSERT, in any letter
                        // case. They are still counted so that an all-ignored table can be
                        // detected.
                        if (!ColumnName.ToUpper().Equals("<IGNORE>"))
                        {
                            // Example for a SQL Server destination with mapped columns Id,
                            // <IGNORE>, Name: columnNames ends as "Id, Name" and columns as "@Id,
                            // @Name".
                            if (columnNames == string.Empty)
                            {
                                columnNames = ColumnName;
                                if (_ImportExportObjects._DestinationConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                                {
                                    // SQL Server parameter markers use "@name" and Oracle markers
                                    // use ":name". The names must match the parameters added in
                                    // AddSqlCommandParameters and AddOracleCommandParameters.
                                    columns = string.Format("@{0}", ColumnName);
                                }
                                else
                                {
                                    columns = string.Format(":{0}", ColumnName);
                                }
                            }
                            else
                            {
                                columnNames += string.Format(", {0}", ColumnName);

                                if (_ImportExportObjects._DestinationConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                                {
                                    columns += string.Format(", @{0}", ColumnName);
                                }
                                else
                                {
                                    columns += string.Format(", :{0}", ColumnName);
                                }
                            }                            
                        }
                        else
                        {
                            _count++;
                        }
                    }

                    // When every mapped column is "<IGNORE>", the INSERT falls back to all source
                    // columns in source order. The parameter builders and value setters apply the
                    // same fallback.
                    if (_count == _TableInfo._ColumnsMapped.Count)
                    {
                        columnNames = string.Empty;
                        columns = string.Empty;

                        // Source column names are used on both sides here, so the destination must
                        // have columns with those same names.
                        for (int i = 0; i < _TableInfo._ColumnsSource.Count; i++)
                        {
                            ColumnName = _TableInfo._ColumnsSource[i].ColumnName;

                            if (columnNames == string.Empty)
                            {
                                columnNames = ColumnName;
                                if (_ImportExportObjects._DestinationConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                                {
                                    columns = string.Format("@{0}", ColumnName);
                                }
                                else
                                {
                                    columns = string.Format(":{0}", ColumnName);
                                }
                            }
                            else
                            {
                                columnNames += string.Format(", {0}", ColumnName);

                                if (_ImportExportObjects._DestinationConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                                {
                                    columns += string.Format(", @{0}", ColumnName);
                                }
                                else
                                {
                                    columns += string.Format(", :{0}", ColumnName);
                                }
                            }
                        }
                    }

                    // With no usable column at all, _InsertQuery stays null.
                    if (columnNames != string.Empty)
                    {
                        // Example: a destination T with Id and Name on SQL Server gives "INSERT
                        // INTO T (Id, Name) VALUES(@Id, @Name)". On Oracle the markers are ":Id,
                        // :Name" instead.
                        tableQuery._InsertQuery = string.Format("INSERT INTO {0} ({1}) VALUES({2})", _TableInfo._DestinationTableName, columnNames, columns);
                    }
                }

                // Excel sheet names are wrapped in brackets, so names with spaces or a trailing
                // "$" work in OLE DB queries.
                if (_ImportExportObjects._SourceConnection._ExportType == clsGlobal.eExportType.Excel)
                {
                    //Source export is Excel file

                    tableQuery._SourceSelect = string.Format("SELECT * FROM [{0}]", _TableInfo._SourceTableName);
                    tableQuery._SourceSelectCount = string.Format("SELECT Count(1) FROM [{0}]", _TableInfo._SourceTableName);
                }
                else if (_ImportExportObjects._SourceQuery != null && _ImportExportObjects._SourceQuery.Count > 0)
                {
                    // Once any source queries exist, every mapped source table name must match a
                    // query name. Find returns null when none matches.
                    ImportExportObjects.SourceQuery _Source = _ImportExportObjects._SourceQuery.Find(qry => qry._QueryName == _TableInfo._SourceTableName);
                    //User defined query
                    tableQuery._SourceSelect = _Source._Query;
                    // A user query is wrapped as a derived table to count its rows. For example,
                    // "SELECT a FROM t" becomes "SELECT Count(1) FROM (SELECT a FROM t)
                    // TableCount".
                    tableQuery._SourceSelectCount = string.Format("SELECT Count(1) FROM ({0}) TableCount", _Source._Query);
                }
                else
                {
                    // The table name is inserted as given, so it must already carry any schema
                    // prefix and quoting that the source needs.
                    tableQuery._SourceSelect = string.Format("SELECT * FROM {0}", _TableInfo._SourceTableName);
                    tableQuery._SourceSelectCount = string.Format("SELECT Count(1) FROM {0}", _TableInfo._SourceTableName);
                }

                return tableQuery;
            }

            /// <summary>
            /// Builds the MappedTableQuery for every mapped table into _TableMappedQuery.
            /// DropTable, DeleteRows and CopyData all read this dictionary, so a failure here
            /// leaves those steps with only part of the queries, or none.
            /// </summary>
            private void SetSQLCommands()
            {
                try
                {
                    _ImportExportEventArgs.Action = getAction(eDataFlowTask.SetSQLCommands);
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Computing;
                    OnDataTransfer(_ImportExportEventArgs);

                    // A new dictionary each time the step runs, so queries from an earlier call
                    // are not reused.
                    _TableMappedQuery = new Dictionary<TableInfo, MappedTableQuery>();
                    int count = 0;
                    int totalcount = _ImportExportObjects._SourceDestinationMappedTables.Count;
                    // Dictionary.Add throws for a key that is already present, so the same
                    // TableInfo instance listed twice ends this step with an error.
                    foreach (TableInfo _Table in _ImportExportObjects._SourceDestinationMappedTables)
                    {
                        if (CancelOperation)
                        {
                            // Cancelling is thrown as an exception, so it passes through the catch
                            // and is counted and shown as an error.
                            throw new Exception("Operation Cancelled");
                        }
                        // TableInfo is the dictionary key, so lookups later on use the same object
                        // instances from _SourceDestinationMappedTables.
                        _TableMappedQuery.Add(_Table, BuildQuery(_Table));
                        // count++ is applied after use, so the reports read 0%, 25%, 50%, 75% for
                        // 4 tables and never reach 100% here. With no tables the loop body never
                        // runs, so there is no division by zero.
                        _ImportExportEventArgs.Success = string.Format("{0}% Complete", count++ * 100 / totalcount);
                        OnDataTransfer(_ImportExportEventArgs);
                    }

                    // The final status after the loop. The finally block raises it once.
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Successful;
                    TotalSuccess++;
                }
                catch (Exception ex)
                {
                    TotalError++;
                    _ImportExportEventArgs.Message = ex.Message;
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    OnDataTransfer(_ImportExportEventArgs);
                }
            }

            /// <summary>
            /// Applies the connection string and command settings to the objects made in
            /// InitializeConnections. No connection is opened here.
            /// </summary>
            private void SetSourceConnection()
            {
                try
                {
                    _ImportExportEventArgs.Action = getAction(eDataFlowTask.SetSourceConnection);
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.InProgress;
                    OnDataTransfer(_ImportExportEventArgs);

                    if (_ImportExportObjects._SourceConnection._ExportType == clsGlobal.eExportType.Excel)
                    {
                        // The OLE DB connection string comes from _ExcelConnectionString, not from
                        // _ConnectionString.
                        _SourceDbConnection._EXCELOLEDB._OleDbConnection.ConnectionString = _ImportExportObjects._SourceConnection._ExcelConnectionString;
                        // A CommandTimeout of 0 means no time limit, so long counts and reads are
                        // not cut off.
                        _SourceDbConnection._EXCELOLEDB._OleDbCommand.CommandTimeout = 0;
                        // Every command text set later on this command is a plain SQL statement,
                        // never a procedure name.
                        _SourceDbConnection._EXCELOLEDB._OleDbCommand.CommandType = CommandType.Text;
                    }
                    else if (_ImportExportObjects._SourceConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                    {
                        _SourceDbConnection._SQL._SqlConnection.ConnectionString = _ImportExportObjects._SourceConnection._ConnectionString;
                        _SourceDbConnection._SQL._SqlCommand.CommandTimeout = 0;
                        _SourceDbConnection._SQL._SqlCommand.CommandType = CommandType.Text;
                    }
                    else
                    {
                        _SourceDbConnection._ORACLE._OracleConnection.ConnectionString = _ImportExportObjects._SourceConnection._ConnectionString;
                        _SourceDbConnection._ORACLE._OracleCommand.CommandTimeout = 0;
                        // Fetch sizes are set to the largest int, so LONG and LOB columns arrive
                        // whole with each row instead of needing separate reads.
                        _SourceDbConnection._ORACLE._OracleCommand.InitialLONGFetchSize = Int32.MaxValue;
                        _SourceDbConnection._ORACLE._OracleCommand.InitialLOBFetchSize = Int32.MaxValue;
                        // Set last. SetDestinationConnection repeats the same settings for an
                        // Oracle destination.
                        _SourceDbConnection._ORACLE._OracleCommand.CommandType = CommandType.Text;
                    }

                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Successful;
                    TotalSuccess++;
                }
                catch (Exception ex)
                {
                    TotalError++;
                    _ImportExportEventArgs.Message = ex.Message;
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    OnDataTransfer(_ImportExportEventArgs);
                }
            }

            /// <summary>
            /// Prepares the destination: the Excel workbook, the XML builder, or the SQL Server or
            /// Oracle connection and command. Database connections are opened later, in Validate.
            /// </summary>
            private void SetDestinationConnection()
            {
                try
                {
                    _ImportExportEventArgs.Action = getAction(eDataFlowTask.SetDestinationConnection);
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.InProgress;
                    OnDataTransfer(_ImportExportEventArgs);

                    if (_ImportExportObjects._DestinationConnection._ExportType == clsGlobal.eExportType.Excel)
                    {
                        _ExportToExcelDestination.AddCellStyle = false;
                        _ExportToExcelDestination.SaveExcelSheet = true;
                        // The first sheet's FilePath names the workbook, and every sheet is
                        // written into that one file.
                        _ExportToExcelDestination.FileName = _ImportExportObjects._DestinationConnection._ExcelSheetNames[0].FilePath;
                        // The workbook is prepared once, here. CopyData writes each sheet through
                        // this same exporter, and FinaliseDataTransfer saves it.
                        _ExportToExcelDestination.InitialiseExcel();
                    }
                    else if (_ImportExportObjects._DestinationConnection._ExportType == clsGlobal.eExportType.Xml)
                    {
                        _XMLBuilder.XmlSaveOption = _ImportExportObjects._Options.XmlSaveOption;
                        _XMLBuilder.CreateNoRecordXmlEntry = _ImportExportObjects._Options.CreateNoRecordXmlEntry;
                        _XMLBuilder.XmlInlcudeSchemaName = _ImportExportObjects._Options.XmlInlcudeSchemaName;
                        // XML options must be set before InitializeXML, because it starts the
                        // builder with them.
                        _XMLBuilder.InitializeXML();
                    }
                    else if (_ImportExportObjects._DestinationConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                    {
                        _DestinationDbConnection._SQL._SqlConnection.ConnectionString = _ImportExportObjects._DestinationConnection._ConnectionString;
                        // No time limit, so long inserts, deletes and table operations on the
                        // destination are not cut off by a timeout.
                        _DestinationDbConnection._SQL._SqlCommand.CommandTimeout = 0;
                        _DestinationDbConnection._SQL._SqlCommand.CommandType = CommandType.Text;
                    }
                    else
                    {
                        _DestinationDbConnection._ORACLE._OracleConnection.ConnectionString = _ImportExportObjects._DestinationConnection._ConnectionString;
                        _DestinationDbConnection._ORACLE._OracleCommand.CommandTimeout = 0;
                        _DestinationDbConnection._ORACLE._OracleCommand.InitialLONGFetchSize = Int32.MaxValue;
                        _DestinationDbConnection._ORACLE._OracleCommand.InitialLOBFetchSize = Int32.MaxValue;
                        _DestinationDbConnection._ORACLE._OracleCommand.CommandType = CommandType.Text;
                    }

                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Successful;
                    TotalSuccess++;
                }
                catch (Exception ex)
                {
                    TotalError++;
                    _ImportExportEventArgs.Message = ex.Message;
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    OnDataTransfer(_ImportExportEventArgs);
                }
            }

            /// <summary>
            /// Opens the source connection and, for database destinations, the destination
            /// connection, then begins the optional transaction. The steps after this one assume
            /// both connections are open.
            /// </summary>
            private void Validate()
            {
                try
                {
                    _ImportExportEventArgs.Action = getAction(eDataFlowTask.Validate);
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.InProgress;
                    OnDataTransfer(_ImportExportEventArgs);

                    if (_ImportExportObjects._SourceConnection._ExportType == clsGlobal.eExportType.Excel)
                    {
                        // Source connections are opened here, in Validate, so a bad connection
                        // string surfaces as a validation error.
                        _SourceDbConnection._EXCELOLEDB._OleDbConnection.Open();
                        // The shared command is bound to the opened connection. Every later
                        // statement on this side, counts and selects alike, goes through this one
                        // command.
                        _SourceDbConnection._EXCELOLEDB._OleDbCommand.Connection = _SourceDbConnection._EXCELOLEDB._OleDbConnection;
                    }
                    else if (_ImportExportObjects._SourceConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                    {
                        _SourceDbConnection._SQL._SqlConnection.Open();
                        _SourceDbConnection._SQL._SqlCommand.Connection = _SourceDbConnection._SQL._SqlConnection;
                    }
                    else
                    {
                        _SourceDbConnection._ORACLE._OracleConnection.Open();
                        _SourceDbConnection._ORACLE._OracleCommand.Connection = _SourceDbConnection._ORACLE._OracleConnection;
                    }

                    // Excel and XML destinations need no open connection here. Their writers are
                    // set up in SetDestinationConnection.
                    if (_ImportExportObjects._DestinationConnection._ExportType == clsGlobal.eExportType.Database)
                    {
                        if (_ImportExportObjects._DestinationConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                        {
                            _DestinationDbConnection._SQL._SqlConnection.Open();
                            _DestinationDbConnection._SQL._SqlCommand.Connection = _DestinationDbConnection._SQL._SqlConnection;
                            if (_ImportExportObjects._Options._RunInTransaction)
                            {
                                // Only the destination runs inside the transaction. Binding it to
                                // the shared command makes every later drop, create, delete and
                                // insert part of it. FinaliseDataTransfer commits or rolls it
                                // back.
                                _DestinationDbConnection._SQL._SqlTransaction = _DestinationDbConnection._SQL._SqlConnection.BeginTransaction(IsolationLevel.ReadCommitted);
                                _DestinationDbConnection._SQL._SqlCommand.Transaction = _DestinationDbConnection._SQL._SqlTransaction;
                            }
                        }
                        else
                        {
                            _DestinationDbConnection._ORACLE._OracleConnection.Open();
                            _DestinationDbConnection._ORACLE._OracleCommand.Connection = _DestinationDbConnection._ORACLE._OracleConnection;
                            if (_ImportExportObjects._Options._RunInTransaction)
                            {
                                _DestinationDbConnection._ORACLE._OracleTransaction = _DestinationDbConnection._ORACLE._OracleConnection.BeginTransaction(IsolationLevel.ReadCommitted);
                                _DestinationDbConnection._ORACLE._OracleCommand.Transaction = _DestinationDbConnection._ORACLE._OracleTransaction;
                            }
                        }
                    }

                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Successful;
                    TotalSuccess++;
                }
                catch (Exception ex)
                {
                    TotalError++;
                    _ImportExportEventArgs.Message = ex.Message;
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    OnDataTransfer(_ImportExportEventArgs);
                }
            }

            /// <summary>
            /// Gives "SET IDENTITY_INSERT T ON;" or "SET IDENTITY_INSERT T OFF;".
            /// </summary>
            private String getIdentityInsertQry(bool Enable, string TableName)
            {
                string state;

                if (Enable)
                {
                    state = "ON";
                }
                else
                {
                    state = "OFF";
                }
                return string.Format("SET IDENTITY_INSERT {0} {1};", TableName, state);
            }

            /// <summary>
            /// A table counts as having identity when any mapped column has IsIdentity set. Ignored
            /// columns count too, because the whole mapped list is checked.
            /// </summary>
            private bool IsTableIdentity(TableInfo _Table)
            {
                bool _result = false;
                foreach (TableInfo.TableColumn _Column in _Table._ColumnsMapped)
                {
                    if (_Column.IsIdentity)
                    {
                        _result = true;
                        break;
                    }
                }

                return _result;
            }

            /// <summary>
            /// Adds TableName to _TableMappedDependencyDeleteOrder after all of its mapped
            /// descendants. The DataTable holds PARENT_TABLE and CHILD_TABLE pairs, and tableCount
            /// is shared by reference across all calls. Example: with A the parent of B and B the
            /// parent of C, a call with A adds C, then B, then A. With a cycle from A to B and back
            /// to A, the second visit to A stops, giving the order B, A.
            /// </summary>
            private void OracleTableDependencies(DataTable _DataTable, String TableName, ref int tableCount)
            {
                // Selects the rows whose parent is this table, so foundRows are its children. The
                // name is placed into the filter text as it stands.
                DataRow[] foundRows = _DataTable.Select("PARENT_TABLE = '" + TableName + "'");

                // Names must match exactly, because == on strings is an exact, case-sensitive
                // comparison.
                TableInfo _Table = _ImportExportObjects._SourceDestinationMappedTables.Find(tab => tab._DestinationTableName == TableName);
                // Parent or child tables that are not among the mapped tables are skipped, so only
                // mapped tables ever reach the order list.
                if (_Table == null)
                {
                    return;
                }

                // Self-referencing tables are left out here. AnalyseTableDependencies appends them
                // at the end of the order and disables their constraints.
                if (_Table._IsSelfReferenceTable)
                {
                    return;
                }

                // A table with no children can be added at once. Otherwise its children go first.
                if (foundRows.Count() == 0)
                {
                    if (!_TableMappedDependencyDeleteOrder.Contains(_Table))
                    {
                        _TableMappedDependencyDeleteOrder.Add(_Table);
                        // tableCount is read before it is incremented. With four mapped tables,
                        // the first table placed reports 0% and the fourth reports 75%.
                        _ImportExportEventArgs.Success = string.Format("{0}% Complete", (tableCount++ * 100) / _ImportExportObjects._SourceDestinationMappedTables.Count);
                        OnDataTransfer(_ImportExportEventArgs);
                    }
                }
                else
                {
                    // A table already on the current recursion path closes a cycle and is not
                    // visited again.
                    if (!_OracleDependencyPath.Add(_Table))
                    {
                        return;
                    }
                    foreach (DataRow row in foundRows)
                    {
                        // This recursion is depth first. Every child table is added before the
                        // parent that owns it, which gives the child-first order that DeleteRows
                        // and CopyData rely on. Tables already in the list are skipped, so a
                        // shared child is added only once.
                        OracleTableDependencies(_DataTable, row["CHILD_TABLE"].ToString(), ref tableCount);
                    }
                    // Removing the table on the way out lets another branch reach it again later.
                    // The Contains checks keep it from being listed twice.
                    _OracleDependencyPath.Remove(_Table);

                    if (!_TableMappedDependencyDeleteOrder.Contains(_Table))
                    {
                        _TableMappedDependencyDeleteOrder.Add(_Table);
                        _ImportExportEventArgs.Success = string.Format("{0}% Complete", (tableCount++ * 100) / _ImportExportObjects._SourceDestinationMappedTables.Count);
                        OnDataTransfer(_ImportExportEventArgs);
                    }
                }
            }

            /// <summary>
            /// Switches the constraints and triggers of one table. The SQL and Oracle script
            /// builders supply the statements. Any database error propagates to the caller.
            /// </summary>
            private void EnableDisableConstraintsTriggers(string TableName, bool IsEnable)
            {
                if (_ImportExportObjects._DestinationConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    if (IsEnable)
                    {
                        _DestinationDbConnection._SQL._SqlCommand.CommandText = clsScript.SQLScript.ObjectOperations.EnableTableConstraints(TableName, "");
                        _DestinationDbConnection._SQL._SqlCommand.ExecuteNonQuery();
                        _DestinationDbConnection._SQL._SqlCommand.CommandText = clsScript.SQLScript.ObjectOperations.EnableTableTriggers(TableName, "");
                        _DestinationDbConnection._SQL._SqlCommand.ExecuteNonQuery();
                    }
                    else
                    {
                        _DestinationDbConnection._SQL._SqlCommand.CommandText = clsScript.SQLScript.ObjectOperations.DisableTableConstraints(TableName, "");
                        _DestinationDbConnection._SQL._SqlCommand.ExecuteNonQuery();
                        _DestinationDbConnection._SQL._SqlCommand.CommandText = clsScript.SQLScript.ObjectOperations.DisableTableTriggers(TableName, "");
                        _DestinationDbConnection._SQL._SqlCommand.ExecuteNonQuery();
                    }
                }
                else
                {
                    if (IsEnable)
                    {
                        _DestinationDbConnection._ORACLE._OracleCommand.CommandText = clsScript.ORACLEScript.ObjectOperations.EnableTableConstraints(TableName);
                        _DestinationDbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                        _DestinationDbConnection._ORACLE._OracleCommand.CommandText = clsScript.ORACLEScript.ObjectOperations.EnableTableTriggers(TableName);
                        _DestinationDbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                    }
                    else
                    {
                        _DestinationDbConnection._ORACLE._OracleCommand.CommandText = clsScript.ORACLEScript.ObjectOperations.DisableTableConstraints(TableName);
                        _DestinationDbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                        _DestinationDbConnection._ORACLE._OracleCommand.CommandText = clsScript.ORACLEScript.ObjectOperations.DisableTableTriggers(TableName);
                        _DestinationDbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                    }
                }
            }

            /// <summary>
            /// Builds _TableMappedDependencyDeleteOrder, a child-first list of mapped tables.
            /// Self-referencing tables are placed at the end with their constraints switched off
            /// until FinaliseDataTransfer.
            /// </summary>
            private void AnalyseTableDependencies()
            {
                if (_ImportExportObjects._DestinationConnection._ExportType == clsGlobal.eExportType.Excel)
                {
                    return;
                }

                try
                {
                    _ImportExportEventArgs.Action = getAction(eDataFlowTask.AnalyseTableDependencies);
                    _ImportExportEventArgs.Success = "In Progress";
                    // The custom text is set first and survives, because Computing does not touch
                    // Success. With InProgress it would have become "In progress".
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Computing;
                    OnDataTransfer(_ImportExportEventArgs);

                    string _SQLTableSyntax;
                    if (_ImportExportObjects._DestinationConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                    {
                        // The query text comes from clsScript and is run against the destination
                        // database.
                        _SQLTableSyntax = clsScript.SQLScript.GenericScripts.GetSelfReferenceTables();
                    }
                    else
                    {
                        _SQLTableSyntax = clsScript.ORACLEScript.GenericScripts.GetSelfReferenceTables();
                    }

                    // This query runs on a separate connection through clsExecution, outside any
                    // destination transaction.
                    DataSet ds = clsExecution.getData(_ImportExportObjects._DestinationConnection._ConnectionType,
                                _ImportExportObjects._DestinationConnection._ConnectionString, _SQLTableSyntax, false);

                    if (ds != null)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            // Created only when the query returns a table. The completeness check
                            // below and FinaliseDataTransfer both read this list.
                            _SelfReferencingMappedTables = new List<string>();
                            foreach (DataRow Row in ds.Tables[0].Rows)
                            {
                                // Column 0 of each row holds a self-referencing table name. Only
                                // tables that are also mapped are flagged.
                                TableInfo _TableInfo = _ImportExportObjects._SourceDestinationMappedTables.Find(tab => tab._DestinationTableName == Row[0].ToString());
                                if (_TableInfo != null)
                                {
                                    // The flag keeps this table out of the ordered list, both in
                                    // the SQL Server loop below and in OracleTableDependencies.
                                    _TableInfo._IsSelfReferenceTable = true;

                                    _SelfReferencingMappedTables.Add(_TableInfo._DestinationTableName);
                                }
                            }
                        }
                    }
                    _TableMappedDependencyDeleteOrder = new List<TableInfo>();

                    // count drives the percentages. totalCount takes the row count here and is
                    // reused below with a different meaning.
                    int count = 0;
                    int totalCount = 0;
                    if (_ImportExportObjects._DestinationConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                    {
                        ds = clsExecution.getData(_ImportExportObjects._DestinationConnection._ConnectionType,
                                _ImportExportObjects._DestinationConnection._ConnectionString, clsScript.SQLScript.GenericScripts.GetTableDepenciesDeleteStatementOrder(), false);
                        if (ds != null)
                        {
                            if (ds.Tables.Count > 0)
                            {
                                totalCount = ds.Tables[0].Rows.Count;
                                foreach (DataRow Row in ds.Tables[0].Rows)
                                {
                                    // Column 1 of each row holds a table name, already in delete
                                    // order as returned by the script. Each mapped table is taken
                                    // once, at its first appearance.
                                    TableInfo _TableInfo = _ImportExportObjects._SourceDestinationMappedTables.Find(tab => tab._DestinationTableName == Row[1].ToString());

                                    if (_TableInfo != null)
                                    {
                                        if (!_TableMappedDependencyDeleteOrder.Contains(_TableInfo))
                                        {
                                            // The cancel check runs only for mapped tables not yet
                                            // listed, so rows for unmapped tables pass without it.
                                            if (CancelOperation)
                                            {
                                                throw new Exception("Operation Cancelled");
                                            }
                                            // Self-referencing tables are kept out here and
                                            // appended after the loop.
                                            if (_TableInfo._IsSelfReferenceTable == false)
                                            {
                                                _TableMappedDependencyDeleteOrder.Add(_TableInfo);

                                                // Example: with 5 mapped tables, the first three
                                                // tables added report 0%, 20% and 40%.
                                                _ImportExportEventArgs.Success = string.Format("{0}% Complete", (count++ * 100 / _ImportExportObjects._SourceDestinationMappedTables.Count));
                                                OnDataTransfer(_ImportExportEventArgs);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                    else
                    {
                        ds = clsExecution.getData(_ImportExportObjects._DestinationConnection._ConnectionType,
                        _ImportExportObjects._DestinationConnection._ConnectionString, clsScript.ORACLEScript.GenericScripts.GetParentChildrenTables(), false);
                        if (ds != null)
                        {
                            if (ds.Tables.Count > 0)
                            {
                                totalCount = ds.Tables[0].Rows.Count;
                                // Each mapped table starts its own walk, and tables placed by an
                                // earlier walk are skipped inside. The order of this list
                                // therefore decides which independent branches come first.
                                foreach (TableInfo _TableInfo in _ImportExportObjects._SourceDestinationMappedTables)
                                {
                                    if (CancelOperation)
                                    {
                                        throw new Exception("Operation Cancelled");
                                    }

                                    // Oracle returns parent and child pairs instead of a ready
                                    // order, so the order is built by recursion from each mapped
                                    // table.
                                    OracleTableDependencies(ds.Tables[0], _TableInfo._DestinationTableName, ref count);
                                }
                            }
                        }
                    }

                    // The ordered tables and the self-referencing tables together cover every
                    // mapped table. Only in that case are the self-referencing tables appended,
                    // with their own constraints disabled for the load.
                    if ((_TableMappedDependencyDeleteOrder.Count + _SelfReferencingMappedTables.Count) == _ImportExportObjects._SourceDestinationMappedTables.Count)
                    {
                        // Example: 5 mapped tables, 3 of them ordered and 2 self-referencing. The
                        // two are appended last, after every ordered table.
                        foreach (string ObjectStr in _SelfReferencingMappedTables)
                        {
                            TableInfo _TableInfo = _ImportExportObjects._SourceDestinationMappedTables.Find(tab => tab._DestinationTableName == ObjectStr);
                            if (_TableInfo != null)
                            {
                                _TableMappedDependencyDeleteOrder.Add(_TableInfo);

                                // This runs on the destination command, so it belongs to the
                                // transaction when one is open. It happens during analysis, before
                                // any delete or copy.
                                EnableDisableConstraintsTriggers(ObjectStr, false);
                                _ImportExportEventArgs.Success = string.Format("{0}% Complete", (count++ * 100 / _ImportExportObjects._SourceDestinationMappedTables.Count));
                                OnDataTransfer(_ImportExportEventArgs);
                            }
                        }
                    }
                    else
                    {
                        // Some mapped tables were not placed by the dependency data. Every table
                        // not yet placed is treated as self-referencing, so it is appended and has
                        // its constraints disabled.
                        if (_TableMappedDependencyDeleteOrder.Count < _ImportExportObjects._SourceDestinationMappedTables.Count)
                        {
                            // Reused as the number of tables already placed, so a partial order
                            // can be told apart from an empty one.
                            totalCount = _TableMappedDependencyDeleteOrder.Count;
                            
                            foreach (TableInfo _TableInfo in _ImportExportObjects._SourceDestinationMappedTables)
                            {
                                if (CancelOperation)
                                {
                                    throw new Exception("Operation Cancelled");
                                }

                                // With no ordered tables at all, every mapped table is treated as
                                // self-referencing and has its constraints disabled.
                                if (totalCount == 0)
                                {
                                    // Every mapped table is appended in list order here, and each
                                    // one has its constraints switched off below.
                                    _TableInfo._IsSelfReferenceTable = true;

                                    _TableMappedDependencyDeleteOrder.Add(_TableInfo);
                                    count++;
                                }
                                else
                                {
                                    if (!_TableMappedDependencyDeleteOrder.Contains(_TableInfo))
                                    {
                                        _TableInfo._IsSelfReferenceTable = true;

                                        _TableMappedDependencyDeleteOrder.Add(_TableInfo);
                                        count++;
                                    }
                                }

                                // Tables already in the ordered list that are not flagged pass
                                // through untouched. Only flagged tables have their constraints
                                // switched off.
                                if (_TableInfo._IsSelfReferenceTable)
                                {
                                    _SelfReferencingMappedTables.Add(_TableInfo._DestinationTableName);

                                    EnableDisableConstraintsTriggers(_TableInfo._DestinationTableName, false);
                                }

                                // Here count is read without incrementing, because the branches
                                // above have already advanced it.
                                _ImportExportEventArgs.Success = string.Format("{0}% Complete", (count * 100 / _ImportExportObjects._SourceDestinationMappedTables.Count));
                                OnDataTransfer(_ImportExportEventArgs);
                            }
                        }
                    }

                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Successful;
                    TotalSuccess++;
                }
                catch (Exception ex)
                {
                    TotalError++;
                    _ImportExportEventArgs.Message = ex.Message;
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    OnDataTransfer(_ImportExportEventArgs);
                }
            }

            /// <summary>
            /// Switches all constraints and all triggers of the destination at once, constraints
            /// first. Progress is shown at 50% and 100%. An Excel destination returns without any
            /// report.
            /// </summary>
            private void EnableDisableConstraintsTriggers(bool Enable)
            {
                if (_ImportExportObjects._DestinationConnection._ExportType == clsGlobal.eExportType.Excel)
                {
                    return;
                }

                try
                {
                    // Both directions share this method. The argument picks both the step title
                    // and the scripts.
                    _ImportExportEventArgs.Action = Enable ? getAction(eDataFlowTask.EnableConstraintsTriggers) : getAction(eDataFlowTask.DisableConstraintsTriggers);
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Computing;
                    OnDataTransfer(_ImportExportEventArgs);

                    if (Enable)
                    {
                        string SQL_script;
                        if (_ImportExportObjects._DestinationConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                        {
                            SQL_script = clsScript.SQLScript.ObjectOperations.EnableAllConstraints();
                            _DestinationDbConnection._SQL._SqlCommand.CommandText = SQL_script;
                            _DestinationDbConnection._SQL._SqlCommand.ExecuteNonQuery();
                            _ImportExportEventArgs.Success = "50% Complete";
                            OnDataTransfer(_ImportExportEventArgs);

                            SQL_script = clsScript.SQLScript.ObjectOperations.EnableAllTriggers();
                            _DestinationDbConnection._SQL._SqlCommand.CommandText = SQL_script;
                            _DestinationDbConnection._SQL._SqlCommand.ExecuteNonQuery();
                            _ImportExportEventArgs.Success = "100% Complete";
                            OnDataTransfer(_ImportExportEventArgs);
                        }
                        else
                        {
                            SQL_script = clsScript.ORACLEScript.ObjectOperations.EnableAllConstraints();
                            _DestinationDbConnection._ORACLE._OracleCommand.CommandText = SQL_script;
                            _DestinationDbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                            _ImportExportEventArgs.Success = "50% Complete";
                            OnDataTransfer(_ImportExportEventArgs);

                            SQL_script = clsScript.ORACLEScript.ObjectOperations.EnableAllTriggers();
                            _DestinationDbConnection._ORACLE._OracleCommand.CommandText = SQL_script;
                            _DestinationDbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                            _ImportExportEventArgs.Success = "100% Complete";
                            OnDataTransfer(_ImportExportEventArgs);
                        }
                    }
                    else
                    {
                        string SQL_script;
                        if (_ImportExportObjects._DestinationConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                        {
                            SQL_script = clsScript.SQLScript.ObjectOperations.DisableAllConstraints();
                            _DestinationDbConnection._SQL._SqlCommand.CommandText = SQL_script;
                            _DestinationDbConnection._SQL._SqlCommand.ExecuteNonQuery();
                            _ImportExportEventArgs.Success = "50% Complete";
                            OnDataTransfer(_ImportExportEventArgs);

                            SQL_script = clsScript.SQLScript.ObjectOperations.DisableAllTriggers();
                            _DestinationDbConnection._SQL._SqlCommand.CommandText = SQL_script;
                            _DestinationDbConnection._SQL._SqlCommand.ExecuteNonQuery();
                            _ImportExportEventArgs.Success = "100% Complete";
                            OnDataTransfer(_ImportExportEventArgs);
                        }

                        else
                        {
                            SQL_script = clsScript.ORACLEScript.ObjectOperations.DisableAllConstraints();
                            _DestinationDbConnection._ORACLE._OracleCommand.CommandText = SQL_script;
                            _DestinationDbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                            _ImportExportEventArgs.Success = "50% Complete";
                            OnDataTransfer(_ImportExportEventArgs);

                            SQL_script = clsScript.ORACLEScript.ObjectOperations.DisableAllTriggers();
                            _DestinationDbConnection._ORACLE._OracleCommand.CommandText = SQL_script;
                            _DestinationDbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                            _ImportExportEventArgs.Success = "100% Complete";
                            OnDataTransfer(_ImportExportEventArgs);
                        }
                    }
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Successful;
                    TotalSuccess++;
                }
                catch (Exception ex)
                {
                    TotalError++;
                    _ImportExportEventArgs.Message = ex.Message;
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    OnDataTransfer(_ImportExportEventArgs);
                }
            }

            /// <summary>
            /// Runs the drop statement of every table flagged to drop and recreate, walking
            /// _TableMappedQuery rather than the dependency order. A failure or cancel stops the
            /// loop, so the tables after it keep their old definition.
            /// </summary>
            private void DropTable()
            {
                if (_ImportExportObjects._DestinationConnection._ExportType == clsGlobal.eExportType.Excel)
                {
                    return;
                }

                try
                {
                    _ImportExportEventArgs.Action = getAction(eDataFlowTask.DropTable);
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Computing;
                    OnDataTransfer(_ImportExportEventArgs);

                    int count = 0;
                    // If the dictionary is empty, the loop body never runs, so the percentage
                    // below never divides by zero.
                    int totalCount = _TableMappedQuery.Count;

                    foreach (KeyValuePair<TableInfo, MappedTableQuery> _query in _TableMappedQuery) 
                    {
                        if (CancelOperation)
                        {
                            throw new Exception("Operation Cancelled");
                        }
                        // Tables without the drop flag are skipped, but they still advance the
                        // progress.
                        if (_query.Key._DropAndRecreateDestinationtable)
                        {
                            // Action is cleared after each raise, so it is set again for every
                            // table dropped.
                            _ImportExportEventArgs.Action = string.Format("Dropping table {0}", _query.Key._DestinationTableName);
                            OnDataTransfer(_ImportExportEventArgs);

                            if (_ImportExportObjects._DestinationConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                            {
                                _DestinationDbConnection._SQL._SqlCommand.CommandText = _query.Value._DropQuery;
                                _DestinationDbConnection._SQL._SqlCommand.ExecuteNonQuery();
                            }
                            else
                            {
                                // On Oracle a DROP TABLE is a DDL statement and commits
                                // implicitly, so a transaction opened in Validate cannot undo it.
                                _DestinationDbConnection._ORACLE._OracleCommand.CommandText = _query.Value._DropQuery;
                                _DestinationDbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                            }
                        }

                        //Update Progress
                        count++;

                        // count is incremented before use here, so 4 tables report 25%, 50%, 75%
                        // and 100%.
                        _ImportExportEventArgs.Success = string.Format("{0}% Complete", count * 100 / totalCount);
                        OnDataTransfer(_ImportExportEventArgs);
                    }

                    // Replaces the step title for the closing report.
                    _ImportExportEventArgs.Action = "Table(s) Dropped";
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Successful;
                    TotalSuccess++;
                }
                catch (Exception ex)
                {
                    TotalError++;
                    _ImportExportEventArgs.Message = ex.Message;
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    OnDataTransfer(_ImportExportEventArgs);
                }
            }

            /// <summary>
            /// Runs the _CreateSQL of each table whose own action is CreateDestinationTable on the
            /// database destination. It follows DropTable in the task list, so flagged tables are
            /// dropped before they are created again.
            /// </summary>
            private void CreateTableExcel()
            {
                try
                {
                    _ImportExportEventArgs.Action = getAction(eDataFlowTask.CreateTableExcel);
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Computing;
                    OnDataTransfer(_ImportExportEventArgs);

                    int count = 0;
                    int totalCount = _ImportExportObjects._SourceDestinationMappedTables.Count;
                    // count tracks every table for progress, while tableCount counts only the
                    // tables created. With 4 tables of which 2 are created, progress shows 0%,
                    // 25%, 50% and 75%, and the message reads "2 tables Created".
                    int tableCount = 0;
                    foreach (TableInfo _Table in _ImportExportObjects._SourceDestinationMappedTables)
                    {
                        if (CancelOperation)
                        {
                            throw new Exception("Operation Cancelled");
                        }

                        // Only tables whose own action is CreateDestinationTable are created. The
                        // global option is not consulted. _CreateSQL must already be filled.
                        if (_Table._Action == eDataTransferAction.CreateDestinationTable)
                        {
                            _ImportExportEventArgs.Action = string.Format("Creating table {0}", _Table._DestinationTableName);
                            // The per-table title is raised before the statement runs, so a
                            // failing CREATE shows the table name ahead of the error report.
                            OnDataTransfer(_ImportExportEventArgs);

                            if (_ImportExportObjects._DestinationConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                            {
                                _DestinationDbConnection._SQL._SqlCommand.CommandText = _Table._CreateSQL;
                                _DestinationDbConnection._SQL._SqlCommand.ExecuteNonQuery();
                            }
                            else
                            {
                                // A CREATE TABLE on Oracle also commits implicitly, like the drop.
                                _DestinationDbConnection._ORACLE._OracleCommand.CommandText = _Table._CreateSQL;
                                _DestinationDbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                            }
                            tableCount++;
                        }

                        //Update Progress
                        _ImportExportEventArgs.Success = string.Format("{0}% Complete", count++ * 100 / totalCount);
                        OnDataTransfer(_ImportExportEventArgs);
                    }

                    _ImportExportEventArgs.Action = "Creating Tables";
                    _ImportExportEventArgs.Message = string.Format("{0} tables Created", tableCount);
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Successful;
                    TotalSuccess++;
                }
                catch (Exception ex)
                {
                    TotalError++;
                    _ImportExportEventArgs.Message = ex.Message;
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    OnDataTransfer(_ImportExportEventArgs);
                }
            }

            /// <summary>
            /// Empties destination tables before the copy. It uses the dependency order when one
            /// exists, so children are emptied before their parents. Otherwise it follows the order
            /// of _TableMappedQuery.
            /// </summary>
            private void DeleteRows()
            {
                if (_ImportExportObjects._DestinationConnection._ExportType == clsGlobal.eExportType.Excel)
                {
                    return;
                }

                try
                {
                    _ImportExportEventArgs.Action = getAction(eDataFlowTask.DeleteRows);
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Computing;
                    OnDataTransfer(_ImportExportEventArgs);

                    // Holds the row count of the last delete. Only the second branch reports it
                    // per table.
                    int rows = 0;
                    int count;
                    int totalCount;
                    // The dependency order is used only when it exists and is not empty. Otherwise
                    // tables are emptied in dictionary order.
                    if (_ImportExportObjects._Options._TransferAnalysis == Options.eDataTransferAnalysis.TransferDatabyDependencies &&
                            _TableMappedDependencyDeleteOrder != null &&
                            _TableMappedDependencyDeleteOrder.Count>0)
                    {
                        totalCount = _TableMappedDependencyDeleteOrder.Count;
                        count = 0;
                        foreach (TableInfo _Table in _TableMappedDependencyDeleteOrder)
                        {
                            if (CancelOperation)
                            {
                                throw new Exception("Operation Cancelled");
                            }
                            //To use defined action for each table i need to check if the table action is to delete the table
                            if (_ImportExportObjects._Options._Action == eDataTransferAction.UseMappedTablesDefaultAction &&
                                _Table._Action == eDataTransferAction.DeleteRowinDestinationTable 
                                || _ImportExportObjects._Options._Action == eDataTransferAction.DeleteRowinDestinationTable)
                            {
                                // && binds tighter than ||, so a table is emptied when the global
                                // action is Delete, or when the global action defers and the
                                // table's own action is Delete. For example, a table set to Delete
                                // under a global Append is left alone.
                                _ImportExportEventArgs.Action = string.Format("Deleting Rows in {0}", _Table._DestinationTableName);
                                OnDataTransfer(_ImportExportEventArgs);

                                if (_ImportExportObjects._DestinationConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                                {
                                    // The lookup uses the same TableInfo instance that serves as
                                    // the dictionary key.
                                    _DestinationDbConnection._SQL._SqlCommand.CommandText = _TableMappedQuery[_Table]._DeleteQuery;
                                    rows = _DestinationDbConnection._SQL._SqlCommand.ExecuteNonQuery();
                                }
                                else
                                {
                                    _DestinationDbConnection._ORACLE._OracleCommand.CommandText = _TableMappedQuery[_Table]._DeleteQuery;
                                    rows = _DestinationDbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                                }
                            }

                            //Update Progress
                            _ImportExportEventArgs.Success = string.Format("{0}% Complete", (count++ * 100) / totalCount);
                            OnDataTransfer(_ImportExportEventArgs);
                        }
                    }
                    else
                    {
                        // Without a usable dependency order, tables are emptied in dictionary
                        // order. This relies on constraints being off, or on the tables having no
                        // foreign keys between them.
                        totalCount = _TableMappedQuery.Count;
                        count = 0;
                        foreach (KeyValuePair<TableInfo, MappedTableQuery> get in _TableMappedQuery)
                        {
                            if (CancelOperation)
                            {
                                throw new Exception("Operation Cancelled");
                            }
                            //To use defined action for each table i need to check if the table action is to delete the table
                            if (_ImportExportObjects._Options._Action == eDataTransferAction.UseMappedTablesDefaultAction &&
                                get.Key._Action == eDataTransferAction.DeleteRowinDestinationTable
                                || _ImportExportObjects._Options._Action == eDataTransferAction.DeleteRowinDestinationTable)
                            {
                                _ImportExportEventArgs.Action = string.Format("Deleting Rows in {0}", get.Key._DestinationTableName);
                                OnDataTransfer(_ImportExportEventArgs);

                                if (_ImportExportObjects._DestinationConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                                {
                                    _DestinationDbConnection._SQL._SqlCommand.CommandText = get.Value._DeleteQuery;
                                    rows = _DestinationDbConnection._SQL._SqlCommand.ExecuteNonQuery();
                                }
                                else
                                {
                                    _DestinationDbConnection._ORACLE._OracleCommand.CommandText = get.Value._DeleteQuery;
                                    rows = _DestinationDbConnection._ORACLE._OracleCommand.ExecuteNonQuery();
                                }
                            }

                            //Update Progress
                            _ImportExportEventArgs.Success = string.Format("{0}% Complete", (count++ * 100) / totalCount);
                            // rows keeps the count from the last table deleted, so tables that are
                            // skipped repeat the previous number.
                            _ImportExportEventArgs.Message = string.Format("{0} Rows deleted", rows);
                            OnDataTransfer(_ImportExportEventArgs);
                        }
                    }

                    // The step title is replaced for the closing report.
                    _ImportExportEventArgs.Action = "Tables Data deleted";
                    // count here is the number of tables visited, including those not emptied.
                    _ImportExportEventArgs.Message = string.Format("{0} Tables data deleted", count);
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Successful;
                    TotalSuccess++;
                }
                catch (Exception ex)
                {
                    TotalError++;
                    _ImportExportEventArgs.Message = ex.Message;
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    OnDataTransfer(_ImportExportEventArgs);
                }
            }

            /// <summary>
            /// Parameters are rebuilt for each table from the mapped column types. Clearing first
            /// removes the previous table's parameters from the shared command.
            /// </summary>
            private void AddSqlCommandParameters(SqlCommand cmd, TableInfo _table)
            {
                cmd.Parameters.Clear();
                int count = 0;
                for (int i = 0; i < _table._ColumnsMapped.Count; i++) 
                {
                    string columnName = _table._ColumnsMapped[i].ColumnName;
                    if (!columnName.ToUpper().Equals("<IGNORE>"))
                    {
                        // The SQL type comes from the mapped column's DataTypeName through
                        // clsTypeConverter.
                        cmd.Parameters.Add(string.Format("@{0}", columnName), clsTypeConverter.ToSqlDbType(_table._ColumnsMapped[i].DataTypeName));
                    }
                    else
                    {
                        count++;
                    }
                }

                // When every mapped column is ignored, the parameters come from the source columns
                // instead, which matches the INSERT built by BuildQuery.
                if (count == _table._ColumnsMapped.Count)
                {
                    for (int i = 0; i < _table._ColumnsSource.Count; i++)
                    {
                        string columnName = _table._ColumnsSource[i].ColumnName;
                        cmd.Parameters.Add(string.Format("@{0}", columnName), clsTypeConverter.ToSqlDbType(_table._ColumnsSource[i].DataTypeName));
                    }
                }
            }
            /// <summary>
            /// ODP.NET binds parameters by position unless BindByName is set. So these parameters
            /// must be added in the same column order used by the INSERT in BuildQuery, which this
            /// loop follows.
            /// </summary>
            private void AddOracleCommandParameters(OracleCommand cmd, TableInfo _table)
            {
                cmd.Parameters.Clear();
                int count = 0; ;
                for (int i = 0; i < _table._ColumnsMapped.Count; i++) 
                {
                    string columnName = _table._ColumnsMapped[i].ColumnName;
                    if (!columnName.ToUpper().Equals("<IGNORE>"))
                    {
                        // No OracleDbType is set, so the driver infers the type from the value
                        // assigned on each row.
                        OracleParameter _parameter = new OracleParameter();
                        _parameter.ParameterName = string.Format(":{0}", columnName);
                        _parameter.Direction = ParameterDirection.Input;

                        cmd.Parameters.Add(_parameter);
                    }
                    else
                    {
                        count++;
                    }
                }

                // The same all-ignored fallback as in BuildQuery, using the source column names.
                if (count == _table._ColumnsMapped.Count)
                {
                    for (int i = 0; i < _table._ColumnsSource.Count; i++)
                    {
                        string columnName = _table._ColumnsSource[i].ColumnName;
                        OracleParameter _parameter = new OracleParameter();
                        _parameter.ParameterName = string.Format(":{0}", columnName);
                        _parameter.Direction = ParameterDirection.Input;

                        cmd.Parameters.Add(_parameter);
                    }
                }
            }

            /// <summary>
            /// Returns the row count from a scalar count query. The source connection is closed and
            /// reopened first. A reader opened with CloseConnection on the previous table may have
            /// closed it, and reopening gives the next count a fresh connection.
            /// </summary>
            private Int32 getTotalRecords(string _Query)
            {
                Int32 TotalRecords = 0;
                if (_ImportExportObjects._SourceConnection._ExportType == clsGlobal.eExportType.Excel)
                {
                    // Any state other than Closed leads to a close and a reopen. For the first
                    // table the connection is still open from Validate, so it is closed and opened
                    // again.
                    if (_SourceDbConnection._EXCELOLEDB._OleDbConnection.State == ConnectionState.Closed)
                    {
                        _SourceDbConnection._EXCELOLEDB._OleDbConnection.Open();
                    }
                    else
                    {
                        _SourceDbConnection._EXCELOLEDB._OleDbConnection.Close();
                        _SourceDbConnection._EXCELOLEDB._OleDbConnection.Open();
                    }

                    _SourceDbConnection._EXCELOLEDB._OleDbCommand.CommandText = _Query;
                    TotalRecords = Convert.ToInt32(_SourceDbConnection._EXCELOLEDB._OleDbCommand.ExecuteScalar());
                }
                else if (_ImportExportObjects._SourceConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    if (_SourceDbConnection._SQL._SqlConnection.State == ConnectionState.Closed)
                    {
                        _SourceDbConnection._SQL._SqlConnection.Open();
                    }
                    else
                    {
                        _SourceDbConnection._SQL._SqlConnection.Close();
                        _SourceDbConnection._SQL._SqlConnection.Open();
                    }

                    _SourceDbConnection._SQL._SqlCommand.CommandText = _Query;
                    TotalRecords = Convert.ToInt32(_SourceDbConnection._SQL._SqlCommand.ExecuteScalar());
                }
                else
                {
                    if (_SourceDbConnection._ORACLE._OracleConnection.State == ConnectionState.Closed)
                    {
                        _SourceDbConnection._ORACLE._OracleConnection.Open();
                    }
                    else
                    {
                        _SourceDbConnection._ORACLE._OracleConnection.Close();
                        _SourceDbConnection._ORACLE._OracleConnection.Open();
                    }

                    _SourceDbConnection._ORACLE._OracleCommand.CommandText = _Query;
                    // The Oracle driver returns COUNT as a decimal, and Convert.ToInt32 turns it
                    // into an int. A count above Int32.MaxValue throws instead.
                    TotalRecords = Convert.ToInt32(_SourceDbConnection._ORACLE._OracleCommand.ExecuteScalar());
                }

                return TotalRecords;
            }

            /// <summary>
            /// Runs the select on the shared source command and stores the reader in the holder,
            /// replacing the previous table's reader. It must follow getTotalRecords, because that
            /// call closes and reopens the connection this reader uses.
            /// </summary>
            private void OpenSourceDataReader(string _Query)
            {
                if (_ImportExportObjects._SourceConnection._ExportType == clsGlobal.eExportType.Excel)
                {
                    _SourceDbConnection._EXCELOLEDB._OleDbCommand.CommandText = _Query;
                    // With CloseConnection, closing this reader also closes the source connection.
                    // getTotalRecords reopens it for the next table.
                    _SourceDbConnection._EXCELOLEDB._OleDbDataReader = _SourceDbConnection._EXCELOLEDB._OleDbCommand.ExecuteReader(CommandBehavior.CloseConnection);
                }
                else if (_ImportExportObjects._SourceConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    _SourceDbConnection._SQL._SqlCommand.CommandText = _Query;
                    _SourceDbConnection._SQL._SqlDataReader = _SourceDbConnection._SQL._SqlCommand.ExecuteReader(CommandBehavior.CloseConnection);
                }
                else
                {
                    _SourceDbConnection._ORACLE._OracleCommand.CommandText = _Query;
                    // The Oracle reader is opened without CloseConnection, so the connection stays
                    // open until getTotalRecords or FinaliseDataTransfer closes it.
                    _SourceDbConnection._ORACLE._OracleDataReader = _SourceDbConnection._ORACLE._OracleCommand.ExecuteReader();
                }
            }
            
            /// <summary>
            /// Values are read from the reader by position i, counting ignored columns too. So the
            /// source SELECT must return columns in the same order as _ColumnsMapped.
            /// </summary>
            private void AddSqlCommandParameterValues(SqlCommand cmd, TableInfo _Table)
            {
                String ColumnName;
                Int32 count;
                if (_ImportExportObjects._SourceConnection._ExportType == clsGlobal.eExportType.Excel)
                {
                    count = 0;

                    // Example: mapped columns Id, <IGNORE>, Name set @Id from position 0 and @Name
                    // from position 2. Position 1 is never read.
                    for (int i = 0; i < _Table._ColumnsMapped.Count; i++)
                    {
                        ColumnName = _Table._ColumnsMapped[i].ColumnName;
                        if (!ColumnName.ToUpper().Equals("<IGNORE>"))
                        {
                            // GetValue returns DBNull.Value for a NULL field, and a parameter
                            // holding that value sends NULL to the destination.
                            cmd.Parameters[string.Format("@{0}", ColumnName)].Value = _SourceDbConnection._EXCELOLEDB._OleDbDataReader.GetValue(i);
                        }
                        else
                        {
                            count++;
                        }
                    }

                    if (count == _Table._ColumnsMapped.Count)
                    {
                        for (int i = 0; i < _Table._ColumnsSource.Count; i++)
                        {
                            ColumnName = _Table._ColumnsSource[i].ColumnName;
                            cmd.Parameters[string.Format("@{0}", ColumnName)].Value = _SourceDbConnection._EXCELOLEDB._OleDbDataReader.GetValue(i);
                        }

                    }
                }
                else if (_ImportExportObjects._SourceConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    count = 0;
                    for (int i = 0; i < _Table._ColumnsMapped.Count; i++)
                    {
                        ColumnName = _Table._ColumnsMapped[i].ColumnName;
                        if (!ColumnName.ToUpper().Equals("<IGNORE>"))
                        {
                            cmd.Parameters[string.Format("@{0}", ColumnName)].Value = _SourceDbConnection._SQL._SqlDataReader.GetValue(i);
                        }
                        else
                        {
                            count++;
                        }
                    }

                    if (count == _Table._ColumnsMapped.Count)
                    {
                        for (int i = 0; i < _Table._ColumnsSource.Count; i++)
                        {
                            ColumnName = _Table._ColumnsSource[i].ColumnName;
                            cmd.Parameters[string.Format("@{0}", ColumnName)].Value = _SourceDbConnection._SQL._SqlDataReader.GetValue(i);
                        }
                    }
                }
                else
                {
                    count = 0;
                    for (int i = 0; i < _Table._ColumnsMapped.Count; i++)
                    {
                        ColumnName = _Table._ColumnsMapped[i].ColumnName;
                        if (!ColumnName.ToUpper().Equals("<IGNORE>"))
                        {
                            cmd.Parameters[string.Format("@{0}", ColumnName)].Value = _SourceDbConnection._ORACLE._OracleDataReader.GetValue(i);
                        }
                        else
                        {
                            count++;
                        }
                    }

                    if (count == _Table._ColumnsMapped.Count)
                    {
                        for (int i = 0; i < _Table._ColumnsSource.Count; i++)
                        {
                            ColumnName = _Table._ColumnsSource[i].ColumnName;
                            cmd.Parameters[string.Format("@{0}", ColumnName)].Value = _SourceDbConnection._ORACLE._OracleDataReader.GetValue(i);
                        }
                    }
                }
            }
            /// <summary>
            /// Mapped values are read by name through GetOrdinal, so source column names must match
            /// the mapped names. The all-ignored fallback reads by position instead.
            /// </summary>
            private void AddOracleCommandParameterValues(OracleCommand cmd, TableInfo _Table)
            {
                String ColumnName;
                Int32 ordinal;
                Int32 count;
                if (_ImportExportObjects._SourceConnection._ExportType == clsGlobal.eExportType.Excel)
                {
                    count = 0;
                    for (int i = 0; i < _Table._ColumnsMapped.Count; i++)
                    {
                        ColumnName = _Table._ColumnsMapped[i].ColumnName;
                        if (!ColumnName.ToUpper().Equals("<IGNORE>"))
                        {
                            // GetOrdinal throws when the name is not a column of the current
                            // result. The exception ends the copy through CopyData's catch.
                            ordinal = _SourceDbConnection._EXCELOLEDB._OleDbDataReader.GetOrdinal(ColumnName);
                            cmd.Parameters[string.Format(":{0}", ColumnName)].Value = _SourceDbConnection._EXCELOLEDB._OleDbDataReader.GetValue(ordinal);
                        }
                        else
                        {
                            count++;
                        }
                    }

                    if (count == _Table._ColumnsMapped.Count)
                    {
                        for (int i = 0; i < _Table._ColumnsSource.Count; i++)
                        {
                            ColumnName = _Table._ColumnsSource[i].ColumnName;
                            // Unlike the mapped path above, this fallback reads values by
                            // position.
                            cmd.Parameters[string.Format(":{0}", ColumnName)].Value = _SourceDbConnection._EXCELOLEDB._OleDbDataReader.GetValue(i);
                        }

                    }
                }
                else if (_ImportExportObjects._SourceConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    count = 0;
                    for (int i = 0; i < _Table._ColumnsMapped.Count; i++)
                    {
                        ColumnName = _Table._ColumnsMapped[i].ColumnName;
                        if (!ColumnName.ToUpper().Equals("<IGNORE>"))
                        {
                            ordinal = _SourceDbConnection._SQL._SqlDataReader.GetOrdinal(ColumnName);
                            cmd.Parameters[string.Format(":{0}", ColumnName)].Value = _SourceDbConnection._SQL._SqlDataReader.GetValue(ordinal);
                        }
                        else
                        {
                            count++;
                        }
                    }

                    if (count == _Table._ColumnsMapped.Count)
                    {
                        for (int i = 0; i < _Table._ColumnsSource.Count; i++)
                        {
                            ColumnName = _Table._ColumnsSource[i].ColumnName;
                            cmd.Parameters[string.Format(":{0}", ColumnName)].Value = _SourceDbConnection._SQL._SqlDataReader.GetValue(i);
                        }
                    }
                }
                else
                {
                    count = 0;
                    for (int i = 0; i < _Table._ColumnsMapped.Count; i++)
                    {
                        ColumnName = _Table._ColumnsMapped[i].ColumnName;
                        if (!ColumnName.ToUpper().Equals("<IGNORE>"))
                        {
                            ordinal = _SourceDbConnection._ORACLE._OracleDataReader.GetOrdinal(ColumnName);
                            cmd.Parameters[string.Format(":{0}", ColumnName)].Value = _SourceDbConnection._ORACLE._OracleDataReader.GetValue(ordinal);
                        }
                        else
                        {
                            count++;
                        }
                    }

                    if (count == _Table._ColumnsMapped.Count)
                    {
                        for (int i = 0; i < _Table._ColumnsSource.Count; i++)
                        {
                            ColumnName = _Table._ColumnsSource[i].ColumnName;
                            cmd.Parameters[string.Format(":{0}", ColumnName)].Value = _SourceDbConnection._ORACLE._OracleDataReader.GetValue(i);
                        }
                    }
                }
            }

            /// <summary>
            /// Callback from the Excel exporter while it writes a sheet.
            /// </summary>
            private void ExportToExcelDestination_ExportRowProgress(int PercentValue, int TotalValue)
            {
                // The cancel flag is pushed into the exporter on every progress tick.
                // UpdateCopyStatus then throws on cancel, and the throw ends that sheet as an
                // error.
                _ExportToExcelDestination.CancelProcess = CancelOperation;
                // The exporter's first value serves both as the row count shown and as the percent
                // numerator.
                UpdateCopyStatus(PercentValue, PercentValue, TotalValue);
            }

            /// <summary>
            /// Callback from the XML builder, following the same pattern as the Excel callback.
            /// </summary>
            void XMLBuilder_XMLGeneratorProgress(int PercentValue, int TotalValue)
            {
                // Passing the flag on lets the builder see a cancel as well.
                _XMLBuilder.CancelProcess = CancelOperation;
                UpdateCopyStatus(PercentValue, PercentValue, TotalValue);
            }

            /// <summary>
            /// Reports row progress. A percent is shown only when TotalValue is above 0. For
            /// example, 30 of 120 gives "25% Complete". A pending cancel is turned into an
            /// exception here, which stops the row loop in progress.
            /// </summary>
            private void UpdateCopyStatus(Int32 RowsAffected, Int32 PercentValue, Int32 TotalValue)
            {
                if (TotalValue > 0)
                {
                    _ImportExportEventArgs.Success = string.Format("{0}% Complete", PercentValue * 100 / TotalValue);
                }
                if (_ImportExportObjects._DestinationConnection._ExportType == clsGlobal.eExportType.Xml)
                {
                    // "entry" is used when TotalValue is 1, which is also the value used for empty
                    // tables.
                    _ImportExportEventArgs.Message = string.Format("{0} xml {1} generated", RowsAffected, TotalValue == 1 ? "entry" : "entries");
                }
                else
                {
                    _ImportExportEventArgs.Message = string.Format("{0} rows transferred", RowsAffected);
                }

                // The shared args are cleared after this raise, so row events after the first
                // carry only Success and Message, and the step title is not repeated.
                OnDataTransfer(_ImportExportEventArgs);
                //during the initialize update, the cancel click is checked to continue the cancel
                if (CancelOperation)
                {
                    // This exception ends the current copy loop. CopyData's catch counts it as an
                    // error.
                    throw new Exception("Operation Cancelled");
                }
            }

            /// <summary>
            /// Builds the count text for the Excel and Xml paths, which do not use BuildQuery. The
            /// name is used as given, so the XML path brackets Excel sheet names before calling.
            /// </summary>
            private string BuildCountQuery(string _TableName)
            {
                string _countQuery = string.Empty;
                // Same lookup rule as in BuildQuery: once source queries exist, each sheet or
                // table name must match a query name.
                if (_ImportExportObjects._SourceQuery != null && _ImportExportObjects._SourceQuery.Count > 0)
                {
                    ImportExportObjects.SourceQuery _Source = _ImportExportObjects._SourceQuery.Find(qry => qry._QueryName == _TableName);
                    _countQuery = string.Format("SELECT Count(1) FROM ({0}) TableCount", _Source._Query);
                }
                else
                {
                    // Without named queries, a sheet or table called Orders gives "SELECT Count(1)
                    // FROM Orders".
                    _countQuery = string.Format("SELECT Count(1) FROM {0}", _TableName);
                }

                return _countQuery;
            }

            /// <summary>
            /// Builds the select text for the Excel and Xml paths. It mirrors BuildCountQuery, so
            /// the count and the rows come from the same source.
            /// </summary>
            private string BuildSelectQuery(string _TableName)
            {
                string _selectQuery = string.Empty;
                if (_ImportExportObjects._SourceQuery != null && _ImportExportObjects._SourceQuery.Count > 0)
                {
                    ImportExportObjects.SourceQuery _Source = _ImportExportObjects._SourceQuery.Find(qry => qry._QueryName == _TableName);
                    _selectQuery = _Source._Query;
                }
                else
                {
                    _selectQuery = string.Format("SELECT * FROM {0}", _TableName);
                }

                return _selectQuery;
            }

            /// <summary>
            /// Copies every sheet, XML table or mapped table. For Excel and XML, a failure is
            /// caught for each item, so the remaining items still run. For a database destination,
            /// the first failure ends the whole copy.
            /// </summary>
            private void CopyData()
            {
                try
                {
                    // This first event reports the step as started and successful at once.
                    _ImportExportEventArgs.Action = "Data Transfer Initialized";
                    _ImportExportEventArgs.IsNewAction = true;
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Successful;
                    OnDataTransfer(_ImportExportEventArgs);

                    // Success for this step is counted here, at the start, so a later failure adds
                    // to TotalError without taking this success back.
                    TotalSuccess++;

                    Int32 RowsAffected = 0;
                    // Set before any branch, so it reflects the destination even when the copy
                    // fails.
                    DestinationExportType = _ImportExportObjects._DestinationConnection._ExportType;
                    if (_ImportExportObjects._DestinationConnection._ExportType == clsGlobal.eExportType.Excel)
                    {
                        // Sheets are written in list order, each from the source table or named
                        // query that shares the sheet's name.
                        foreach (Connection.ExcelSheetNames _DestinationSheetNames in _ImportExportObjects._DestinationConnection._ExcelSheetNames)
                        {
                            if (CancelOperation)
                            {
                                throw new Exception("Operation Cancelled");
                            }

                            // The inner try keeps one failing sheet from stopping the others. Only
                            // the cancel check at the top of the loop escapes to the outer catch.
                            try
                            {
                                _ImportExportEventArgs.IsNewAction = true;
                                _ImportExportEventArgs.Action = string.Format("Copying Data to Excel - {0}", _DestinationSheetNames.SheetName);
                                OnDataTransfer(_ImportExportEventArgs);

                                // The count is taken before the reader opens, because
                                // getTotalRecords reopens the source connection.
                                Int32 TotalRecords = getTotalRecords(BuildCountQuery(_DestinationSheetNames.SheetName));                                
                                OpenSourceDataReader(BuildSelectQuery(_DestinationSheetNames.SheetName));

                                // The sheet name is set before the export call, so the rows land
                                // on that sheet.
                                _ExportToExcelDestination.SheetName = _DestinationSheetNames.SheetName;
                                // An Excel destination reads from a SQL Server or Oracle source.
                                // Any non-SQL source is passed the Oracle reader.
                                if (_ImportExportObjects._SourceConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                                {
                                    _ExportToExcelDestination.ExportDataToExcelAfterInit(_SourceDbConnection._SQL._SqlDataReader, clsExcel.ExportStyle.SheetWise, TotalRecords);
                                }
                                else
                                {
                                    _ExportToExcelDestination.ExportDataToExcelAfterInit(_SourceDbConnection._ORACLE._OracleDataReader, clsExcel.ExportStyle.SheetWise, TotalRecords);
                                }
                                
                                // Transferred sets Success to "Success" for this sheet's closing
                                // report.
                                _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Transferred;
                                TotalSuccess++;
                            }
                            catch (Exception ex)
                            {
                                TotalError++;
                                _ImportExportEventArgs.Message = ex.Message;
                                _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Error;
                            }
                            finally
                            {
                                OnDataTransfer(_ImportExportEventArgs);
                            }
                        }
                    }
                    else if (_ImportExportObjects._DestinationConnection._ExportType == clsGlobal.eExportType.Xml)
                    {
                        // One XML file per entry, in list order.
                        foreach (XMLTableInfo _Table in _ImportExportObjects._XMLSourceMappedTables)
                        {
                            if (CancelOperation)
                            {
                                // This exception type is caught by the outer catch as well, just
                                // like the plain Exception used elsewhere.
                                throw new OperationCanceledException("Operation Cancelled");
                            }

                            try
                            {
                                string SourceTableName = _Table._SourceTableName;
                                if (_ImportExportObjects._SourceConnection._ExportType == clsGlobal.eExportType.Excel)
                                {
                                    // An Excel source sheet name is bracketed for the OLE DB
                                    // query. The file name uses the unbracketed name without its
                                    // schema.
                                    SourceTableName = string.Format("[{0}]", SourceTableName);
                                }

                                string xmlFile = System.IO.Path.Combine(_ImportExportObjects._Options.XMLDirectory, string.Format("{0}.xml", clsGeneral.ToObjectNameNoSchema(_Table._SourceTableName)));

                                _ImportExportEventArgs.IsNewAction = true;
                                _ImportExportEventArgs.Action = string.Format("Generating XML Data - {0}", System.IO.Path.GetFileName(xmlFile));
                                OnDataTransfer(_ImportExportEventArgs);

                                // For an Excel source, the count and the select use the bracketed
                                // name, and otherwise the plain name.
                                Int32 TotalRecords = getTotalRecords(BuildCountQuery(SourceTableName));
                                OpenSourceDataReader(BuildSelectQuery(SourceTableName));

                                System.Data.Common.DbDataReader _DataReader = null;
                                if (_ImportExportObjects._SourceConnection._ExportType == clsGlobal.eExportType.Excel)
                                {
                                    _DataReader = _SourceDbConnection._EXCELOLEDB._OleDbDataReader;
                                }
                                else if (_ImportExportObjects._SourceConnection._ExportType == clsGlobal.eExportType.Database)
                                {
                                    if (_ImportExportObjects._SourceConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                                    {
                                        _DataReader = _SourceDbConnection._SQL._SqlDataReader;
                                    }
                                    else
                                    {
                                        _DataReader = _SourceDbConnection._ORACLE._OracleDataReader;
                                    }
                                }
                                else
                                {
                                    // XML cannot be a source. Only Excel and database readers are
                                    // accepted here.
                                    throw new Exception("Source Export Type cannot be XML.");
                                }
                                // The builder gets the open reader, the table settings, the target
                                // path and the row count. Its progress events come back through
                                // XMLBuilder_XMLGeneratorProgress.
                                _XMLBuilder.Generate(_DataReader, _Table, xmlFile, TotalRecords);
                                
                                _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Transferred;
                                TotalSuccess++;
                            }
                            catch (Exception ex)
                            {
                                TotalError++;
                                _ImportExportEventArgs.Message = ex.Message;
                                _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Error;
                            }
                            finally
                            {
                                OnDataTransfer(_ImportExportEventArgs);
                            }
                        }
                        // The generated XML is kept for viewing when either option asks for it.
                        // FinaliseDataTransfer then leaves the builder's data in place.
                        ViewXMLDataInExplorer = _ImportExportObjects._Options.XmlSaveAndOpenInView || _ImportExportObjects._Options.XmlSaveOption == Options.eXmlSaveOption.OpenInXMLViewer;
                        XMLData = _XMLBuilder.XmlData;
                    }
                    else
                    {
                        // The same condition as in DeleteRows, so both steps follow the same rule
                        // for choosing between the dependency order and the dictionary order.
                        if (_ImportExportObjects._Options._TransferAnalysis == Options.eDataTransferAnalysis.TransferDatabyDependencies &&
                                    _TableMappedDependencyDeleteOrder != null && _TableMappedDependencyDeleteOrder.Count > 0)
                        {
                            // _TableMappedDependencyDeleteOrder lists child tables before their
                            // parents, so it is walked backwards here. Parents are filled before
                            // the children that reference them. DeleteRows walks the same list
                            // forwards, so children are emptied before their parents.
                            for (int k = _TableMappedDependencyDeleteOrder.Count - 1; k >= 0; k--)
                            {
                                if (CancelOperation)
                                {
                                    throw new Exception("Operation Cancelled");
                                }

                                // Reset for each table, so each table reports its own total.
                                RowsAffected = 0;

                                _ImportExportEventArgs.IsNewAction = true;
                                _ImportExportEventArgs.Action = string.Format("Copying Data to {0}", _TableMappedDependencyDeleteOrder[k]._DestinationTableName);
                                OnDataTransfer(_ImportExportEventArgs);

                                TableInfo _Table = _TableMappedDependencyDeleteOrder[k];
                                MappedTableQuery _MappedTableQuery = _TableMappedQuery[_Table];

                                Int32 TotalRecords = getTotalRecords(_MappedTableQuery._SourceSelectCount);
                                // Value counts the rows read and drives the percent. RowsAffected
                                // adds up what each ExecuteNonQuery returns and is the number
                                // shown.
                                Int32 Value = 0;
                                // A table with no rows opens no reader. It reports 0 against a
                                // total of 1, so the percent is shown as 0% without dividing by
                                // zero.
                                if (TotalRecords == 0)
                                {
                                    UpdateCopyStatus(0, 0, 1);
                                }
                                else
                                {
                                    OpenSourceDataReader(_MappedTableQuery._SourceSelect);

                                    if (_ImportExportObjects._DestinationConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                                    {
                                        // The plain INSERT is set first, and the identity batch
                                        // below may replace it.
                                        _DestinationDbConnection._SQL._SqlCommand.CommandText = _MappedTableQuery._InsertQuery;
                                        // The plain INSERT is replaced by the ON, INSERT, OFF
                                        // batch only when the option is set and the table has an
                                        // identity column.
                                        if (_ImportExportObjects._Options._EnableIdentityInsert && IsTableIdentity(_Table))
                                        {
                                            // Identity insert is switched on and off around every
                                            // single row, all in one batch. For example: "SET
                                            // IDENTITY_INSERT T ON;", then the INSERT, then "SET
                                            // IDENTITY_INSERT T OFF;". The session is never left
                                            // with identity insert on for a table after the batch
                                            // runs. Both the global option and at least one mapped
                                            // identity column are needed for this path.
                                            string qry = getIdentityInsertQry(true, _Table._DestinationTableName) + "\n";
                                            qry = qry + _MappedTableQuery._InsertQuery + ";\n";
                                            qry = qry + getIdentityInsertQry(false, _Table._DestinationTableName);
                                            _DestinationDbConnection._SQL._SqlCommand.CommandText = qry;
                                        }
                                        //Check the export type of the connection
                                        if (_ImportExportObjects._SourceConnection._ExportType == clsGlobal.eExportType.Excel)
                                        {
                                            // Parameters are built once per table, and only their
                                            // values change for each row.
                                            AddSqlCommandParameters(_DestinationDbConnection._SQL._SqlCommand, _Table);
                                            while (_SourceDbConnection._EXCELOLEDB._OleDbDataReader.Read())
                                            {
                                                AddSqlCommandParameterValues(_DestinationDbConnection._SQL._SqlCommand, _Table);
                                                RowsAffected = RowsAffected + _DestinationDbConnection._SQL._SqlCommand.ExecuteNonQuery();

                                                Value++;
                                                // On cancel this call throws, which skips the
                                                // remaining tables and lands in the outer catch.
                                                UpdateCopyStatus(RowsAffected, Value, TotalRecords);
                                            }
                                        }
                                        else if (_ImportExportObjects._SourceConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                                        {
                                            AddSqlCommandParameters(_DestinationDbConnection._SQL._SqlCommand, _Table);
                                            while (_SourceDbConnection._SQL._SqlDataReader.Read())
                                            {
                                                AddSqlCommandParameterValues(_DestinationDbConnection._SQL._SqlCommand, _Table);
                                                RowsAffected = RowsAffected + _DestinationDbConnection._SQL._SqlCommand.ExecuteNonQuery();

                                                Value++;
                                                UpdateCopyStatus(RowsAffected, Value, TotalRecords);
                                            }
                                        }
                                        else
                                        {
                                            AddSqlCommandParameters(_DestinationDbConnection._SQL._SqlCommand, _Table);
                                            while (_SourceDbConnection._ORACLE._OracleDataReader.Read())
                                            {
                                                // An Oracle source read into SQL Server parameters
                                                // follows the same positional rule as the other
                                                // sources.
                                                AddSqlCommandParameterValues(_DestinationDbConnection._SQL._SqlCommand, _Table);
                                                RowsAffected = RowsAffected + _DestinationDbConnection._SQL._SqlCommand.ExecuteNonQuery();

                                                Value++;
                                                UpdateCopyStatus(RowsAffected, Value, TotalRecords);
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // The Oracle destination uses the same INSERT with ":name"
                                        // markers and positional parameters.
                                        _DestinationDbConnection._ORACLE._OracleCommand.CommandText = _TableMappedQuery[_Table]._InsertQuery;

                                        //Check the export type of the connection
                                        if (_ImportExportObjects._SourceConnection._ExportType == clsGlobal.eExportType.Excel)
                                        {
                                            AddOracleCommandParameters(_DestinationDbConnection._ORACLE._OracleCommand, _Table);
                                            while (_SourceDbConnection._EXCELOLEDB._OleDbDataReader.Read())
                                            {
                                                AddOracleCommandParameterValues(_DestinationDbConnection._ORACLE._OracleCommand, _Table);
                                                RowsAffected = RowsAffected + _DestinationDbConnection._ORACLE._OracleCommand.ExecuteNonQuery();

                                                Value++;
                                                UpdateCopyStatus(RowsAffected, Value, TotalRecords);
                                            }

                                        }
                                        else if (_ImportExportObjects._SourceConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                                        {
                                            AddOracleCommandParameters(_DestinationDbConnection._ORACLE._OracleCommand, _Table);
                                            while (_SourceDbConnection._SQL._SqlDataReader.Read())
                                            {
                                                AddOracleCommandParameterValues(_DestinationDbConnection._ORACLE._OracleCommand, _Table);
                                                RowsAffected = RowsAffected + _DestinationDbConnection._ORACLE._OracleCommand.ExecuteNonQuery();

                                                Value++;
                                                UpdateCopyStatus(RowsAffected, Value, TotalRecords);
                                            }
                                        }
                                        else
                                        {
                                            AddOracleCommandParameters(_DestinationDbConnection._ORACLE._OracleCommand, _Table);
                                            while (_SourceDbConnection._ORACLE._OracleDataReader.Read())
                                            {
                                                AddOracleCommandParameterValues(_DestinationDbConnection._ORACLE._OracleCommand, _Table);
                                                RowsAffected = RowsAffected + _DestinationDbConnection._ORACLE._OracleCommand.ExecuteNonQuery();

                                                Value++;
                                                UpdateCopyStatus(RowsAffected, Value, TotalRecords);
                                            }
                                        }
                                    }
                                }
                                // Each table that finishes adds one success, matching the
                                // per-table part of TotalOperation.
                                _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Transferred;

                                OnDataTransfer(_ImportExportEventArgs);

                                TotalSuccess++;
                            }
                        }
                        else
                        {
                            // Without a dependency order, tables are copied in dictionary order.
                            // Foreign keys then need constraints disabled or no dependencies
                            // between the tables.
                            foreach (KeyValuePair<TableInfo, MappedTableQuery> _Query in _TableMappedQuery)
                            {
                                // Reset for each table, as in the dependency-ordered loop.
                                RowsAffected = 0;

                                _ImportExportEventArgs.IsNewAction = true;
                                _ImportExportEventArgs.Action = string.Format("Copying Data to {0}", _Query.Key._DestinationTableName);
                                OnDataTransfer(_ImportExportEventArgs);

                                // This loop has no cancel check of its own. A cancel takes effect
                                // through UpdateCopyStatus, either on the next row or on the next
                                // empty table.
                                Int32 TotalRecords = getTotalRecords(_Query.Value._SourceSelectCount);
                                Int32 Value = 0;

                                if (TotalRecords == 0)
                                {
                                    // Same handling for an empty table as in the
                                    // dependency-ordered loop.
                                    UpdateCopyStatus(0, 0, 1);
                                }
                                else
                                {
                                    OpenSourceDataReader(_Query.Value._SourceSelect);

                                    if (_ImportExportObjects._DestinationConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                                    {
                                        _DestinationDbConnection._SQL._SqlCommand.CommandText = _Query.Value._InsertQuery;

                                        if (_ImportExportObjects._Options._EnableIdentityInsert && IsTableIdentity(_Query.Key))
                                        {
                                            string qry = getIdentityInsertQry(true, _Query.Key._DestinationTableName) + "\n";
                                            qry = qry + _Query.Value._InsertQuery + ";\n";
                                            qry = qry + getIdentityInsertQry(false, _Query.Key._DestinationTableName);
                                            _DestinationDbConnection._SQL._SqlCommand.CommandText = qry;
                                        }

                                        //Check the export type of the connection
                                        if (_ImportExportObjects._SourceConnection._ExportType == clsGlobal.eExportType.Excel)
                                        {
                                            AddSqlCommandParameters(_DestinationDbConnection._SQL._SqlCommand, _Query.Key);
                                            while (_SourceDbConnection._EXCELOLEDB._OleDbDataReader.Read())
                                            {
                                                AddSqlCommandParameterValues(_DestinationDbConnection._SQL._SqlCommand, _Query.Key);
                                                RowsAffected = RowsAffected + _DestinationDbConnection._SQL._SqlCommand.ExecuteNonQuery();

                                                Value++;
                                                UpdateCopyStatus(RowsAffected, Value, TotalRecords);
                                            }
                                        }
                                        else if (_ImportExportObjects._SourceConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                                        {
                                            AddSqlCommandParameters(_DestinationDbConnection._SQL._SqlCommand, _Query.Key);
                                            while (_SourceDbConnection._SQL._SqlDataReader.Read())
                                            {
                                                AddSqlCommandParameterValues(_DestinationDbConnection._SQL._SqlCommand, _Query.Key);
                                                RowsAffected = RowsAffected + _DestinationDbConnection._SQL._SqlCommand.ExecuteNonQuery();

                                                Value++;
                                                UpdateCopyStatus(RowsAffected, Value, TotalRecords);
                                            }
                                        }
                                        else
                                        {
                                            AddSqlCommandParameters(_DestinationDbConnection._SQL._SqlCommand, _Query.Key);
                                            while (_SourceDbConnection._ORACLE._OracleDataReader.Read())
                                            {
                                                AddSqlCommandParameterValues(_DestinationDbConnection._SQL._SqlCommand, _Query.Key);
                                                RowsAffected = RowsAffected + _DestinationDbConnection._SQL._SqlCommand.ExecuteNonQuery();

                                                Value++;
                                                UpdateCopyStatus(RowsAffected, Value, TotalRecords);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        _DestinationDbConnection._ORACLE._OracleCommand.CommandText = _Query.Value._InsertQuery;

                                        //Check the export type of the connection
                                        if (_ImportExportObjects._SourceConnection._ExportType == clsGlobal.eExportType.Excel)
                                        {
                                            AddOracleCommandParameters(_DestinationDbConnection._ORACLE._OracleCommand, _Query.Key);
                                            while (_SourceDbConnection._EXCELOLEDB._OleDbDataReader.Read())
                                            {
                                                AddOracleCommandParameterValues(_DestinationDbConnection._ORACLE._OracleCommand, _Query.Key);
                                                RowsAffected = RowsAffected + _DestinationDbConnection._ORACLE._OracleCommand.ExecuteNonQuery();

                                                Value++;
                                                UpdateCopyStatus(RowsAffected, Value, TotalRecords);
                                            }
                                        }
                                        else if (_ImportExportObjects._SourceConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                                        {
                                            AddOracleCommandParameters(_DestinationDbConnection._ORACLE._OracleCommand, _Query.Key);
                                            while (_SourceDbConnection._SQL._SqlDataReader.Read())
                                            {
                                                AddOracleCommandParameterValues(_DestinationDbConnection._ORACLE._OracleCommand, _Query.Key);
                                                RowsAffected = RowsAffected + _DestinationDbConnection._ORACLE._OracleCommand.ExecuteNonQuery();

                                                Value++;
                                                UpdateCopyStatus(RowsAffected, Value, TotalRecords);
                                            }
                                        }
                                        else
                                        {
                                            AddOracleCommandParameters(_DestinationDbConnection._ORACLE._OracleCommand, _Query.Key);
                                            while (_SourceDbConnection._ORACLE._OracleDataReader.Read())
                                            {
                                                AddOracleCommandParameterValues(_DestinationDbConnection._ORACLE._OracleCommand, _Query.Key);
                                                RowsAffected = RowsAffected + _DestinationDbConnection._ORACLE._OracleCommand.ExecuteNonQuery();

                                                Value++;
                                                UpdateCopyStatus(RowsAffected, Value, TotalRecords);
                                            }
                                        }
                                    }
                                }
                                _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Transferred;

                                OnDataTransfer(_ImportExportEventArgs);

                                TotalSuccess++;
                            }
                        }
                    }

                    // Reaching this point means the loops ended without an escaping exception.
                    // Individual Excel sheets or XML files may still have failed and been counted
                    // as errors.
                    _ImportExportEventArgs.IsNewAction = true;
                    _ImportExportEventArgs.Action = "Data Copied";
                    _ImportExportEventArgs.Message = string.Empty;
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Successful;
                }
                catch (Exception ex)
                {
                    // An escaping exception, such as a failed insert or a cancel, ends the whole
                    // step here. Tables after the failing one are not copied, and rows already
                    // inserted stay unless FinaliseDataTransfer rolls back a transaction.
                    TotalError++;
                    _ImportExportEventArgs.Message = ex.Message;
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    OnDataTransfer(_ImportExportEventArgs);
                }
            }

            /// <summary>
            /// Re-enables the constraints of self-referencing tables, commits or rolls back, saves
            /// the Excel workbook, and releases the source and all state. Errors are caught and
            /// counted, so finalisation always reports and never throws.
            /// </summary>
            private void FinaliseDataTransfer()
            {
                try
                {
                    _ImportExportEventArgs.Action = getAction(eDataFlowTask.FinaliseDataTransfer);
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.InProgress;
                    OnDataTransfer(_ImportExportEventArgs);


                    // In the DisableEnableConstraintsAndtriggers mode this list is never filled,
                    // because that mode relies on the EnableConstraintsTriggers step instead.
                    if ((_ImportExportObjects._Options._TransferAnalysis == Options.eDataTransferAnalysis.TransferDatabyDependencies) &&
                        _SelfReferencingMappedTables != null)
                    {
                        foreach (string ObjectStr in _SelfReferencingMappedTables)
                        {
                            // Each table is re-enabled separately, and any failure is swallowed,
                            // so one table cannot stop the others or the commit.
                            try
                            {
                                EnableDisableConstraintsTriggers(ObjectStr, true);
                            }
                            catch { }
                        }
                    }
                    if (_ImportExportObjects._DestinationConnection._ExportType == clsGlobal.eExportType.Database)
                    {
                        try 
                        {
                            // Without a transaction there is nothing to commit, because every
                            // statement took effect as it ran.
                            if (_ImportExportObjects._Options._RunInTransaction)
                            {
                                // Any error counted during the run, from any step, leads to a
                                // rollback of the whole transaction and not a commit.
                                if (TotalError > 0)
                                {
                                    // The throw jumps to the catch below, which rolls the
                                    // transaction back.
                                    throw new Exception("Error Occurred during the transfer process.");
                                }
                                if (_ImportExportObjects._DestinationConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                                {
                                    // The null checks cover runs where Validate failed before the
                                    // transaction began.
                                    if ((_DestinationDbConnection._SQL != null) && (_DestinationDbConnection._SQL._SqlTransaction != null))
                                    {
                                        _DestinationDbConnection._SQL._SqlTransaction.Commit();
                                    }
                                }
                                else
                                {
                                    if ((_DestinationDbConnection._ORACLE != null) && (_DestinationDbConnection._ORACLE._OracleTransaction != null))
                                    {
                                        _DestinationDbConnection._ORACLE._OracleTransaction.Commit();
                                    }
                                }
                            }
                        }
                        catch 
                        {
                            // When errors were already counted, the forced rollback adds nothing
                            // more. Only a commit failure on a clean run adds an error and this
                            // message. For example, TotalError 0 followed by a failing Commit
                            // leaves TotalError at 1 and the message "Transaction could not be
                            // committed.".
                            if (TotalError == 0)
                            {
                                TotalError++;
                                _ImportExportEventArgs.Message = "Transaction could not be committed.";
                            }
                            if (_ImportExportObjects._DestinationConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                            {
                                if ((_DestinationDbConnection._SQL != null) && (_DestinationDbConnection._SQL._SqlTransaction != null))
                                {
                                    _DestinationDbConnection._SQL._SqlTransaction.Rollback();
                                }
                            }
                            else
                            {
                                if ((_DestinationDbConnection._ORACLE != null) && (_DestinationDbConnection._ORACLE._OracleTransaction != null))
                                {
                                    _DestinationDbConnection._ORACLE._OracleTransaction.Rollback();
                                }
                            }
                        }
                    }
                    else if (_ImportExportObjects._DestinationConnection._ExportType == clsGlobal.eExportType.Excel)
                    {
                        // The workbook is written only here, so a run that never reaches
                        // finalisation saves no Excel file.
                        _ExportToExcelDestination.SaveWorkBookAndFinalizeExcel();
                    }

                    if (_ImportExportObjects._SourceConnection._ExportType == clsGlobal.eExportType.Excel )
                    {
                        if (_SourceDbConnection._EXCELOLEDB._OleDbConnection.State == ConnectionState.Open)
                        {
                            _SourceDbConnection._EXCELOLEDB._OleDbConnection.Close();
                        }
                        // Disposing and clearing the source objects means this instance cannot run
                        // a second transfer without initialising the connections again.
                        _SourceDbConnection._EXCELOLEDB._OleDbConnection.Dispose();
                        _SourceDbConnection._EXCELOLEDB._OleDbCommand = null;
                        _SourceDbConnection._EXCELOLEDB = null;
                    }
                    else if (_ImportExportObjects._SourceConnection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                    {
                        if (_SourceDbConnection._SQL._SqlConnection.State == ConnectionState.Open)
                        {
                            _SourceDbConnection._SQL._SqlConnection.Close();
                        }
                        _SourceDbConnection._SQL._SqlConnection.Dispose();
                        _SourceDbConnection._SQL._SqlCommand = null;
                        _SourceDbConnection._SQL = null;
                    }
                    else
                    {
                        if (_SourceDbConnection._ORACLE._OracleConnection.State == ConnectionState.Open)
                        {
                            _SourceDbConnection._ORACLE._OracleConnection.Close();
                        }
                        _SourceDbConnection._ORACLE._OracleConnection.Dispose();
                        _SourceDbConnection._ORACLE._OracleCommand = null;
                        _SourceDbConnection._ORACLE = null;
                    }

                    // The XML data is cleared only when it is not going to be shown. Otherwise
                    // XMLData still refers to it.
                    if (_XMLBuilder != null && !ViewXMLDataInExplorer)
                    {
                        _XMLBuilder.XmlData.Clear();
                        _XMLBuilder = null;
                    }

                    if (_ExportToExcelDestination != null)
                    {
                        _ExportToExcelDestination = null;
                    }
                    if (_TableMappedQuery != null)
                    {
                        _TableMappedQuery.Clear();
                        _TableMappedQuery = null;
                    }
                    if (_TableMappedDependencyDeleteOrder != null)
                    {
                        _TableMappedDependencyDeleteOrder.Clear();
                        _TableMappedDependencyDeleteOrder = null;
                    }
                    if (_SelfReferencingMappedTables != null)
                    {
                        _SelfReferencingMappedTables.Clear();
                        _SelfReferencingMappedTables = null;

                    }
                    // ImportExportData's finally block checks this null to avoid finalising a
                    // second time.
                    _SourceDbConnection = null;

                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Successful;
                    TotalSuccess++;
                }
                catch (Exception ex)
                {
                    // Any failure above, such as saving the workbook, is counted here, and the
                    // rest of the cleanup in the try block is skipped.
                    TotalError++;
                    _ImportExportEventArgs.Message = ex.Message;
                    _ImportExportEventArgs.Status = ImportExportEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    // The destination connection is released whether or not the steps above
                    // failed.
                    if (_DestinationDbConnection != null && _DestinationDbConnection._SQL != null && _DestinationDbConnection._SQL._SqlConnection != null)
                    {
                        // Dispose closes the connection. For SQL Server, closing a connection
                        // rolls back a transaction that was never committed.
                        _DestinationDbConnection._SQL._SqlConnection.Dispose();
                    }
                    if (_DestinationDbConnection != null && _DestinationDbConnection._ORACLE != null && _DestinationDbConnection._ORACLE._OracleConnection != null)
                    {
                        _DestinationDbConnection._ORACLE._OracleConnection.Dispose();
                    }
                    _DestinationDbConnection = null;
                    // The last progress event of the run, raised before the completion event.
                    OnDataTransfer(_ImportExportEventArgs);
                }
            }

            /// <summary>
            /// Returns the display text for a task and marks the event as a new action as a side
            /// effect. Callers rely on that to start a new progress line.
            /// </summary>
            private string getAction(eDataFlowTask m_DataFlowTask)
            {
                // Because of this side effect, calling it only to read a title still flags the
                // next event as a new action.
                _ImportExportEventArgs.IsNewAction = true;
                switch (m_DataFlowTask)
                {

                    case eDataFlowTask.InitializeConnections:
                        return "Initializing Connections";
                    case eDataFlowTask.SetSQLCommands:
                        return "Setting SQL Commands";
                    case eDataFlowTask.SetSourceConnection:
                        return "Setting Source Connections";
                    case eDataFlowTask.SetDestinationConnection:
                          // The XML destination gets its own title for this step.
                          if (_ImportExportObjects._DestinationConnection._ExportType == clsGlobal.eExportType.Xml)
                          {
                              return "Initializing XML Data process";
                          }
                          else
                        {
                          return "Setting Desination Connections";
                          }
                    case eDataFlowTask.Validate:
                        return "Validating";
                    case eDataFlowTask.DisableConstraintsTriggers:
                        return "Disabling Constraints and Triggers";
                    case eDataFlowTask.AnalyseTableDependencies:
                        return "Analysing Table Dependencies";
                    case eDataFlowTask.DropTable:
                        return "Dropping Table(s)";
                    case eDataFlowTask.CreateTableExcel:
                        return "Creating Table(s)";
                    case eDataFlowTask.DeleteRows:
                        return "Deleting Rows in Destination tables";
                    case eDataFlowTask.TransferData:
                        // This text keeps a "{0}" placeholder. CopyData builds its own "Copying
                        // Data to" text instead.
                        return "Copying Data to {0}";
                    case eDataFlowTask.EnableConstraintsTriggers:
                        return "Enabling Constraints and Triggers";
                    case eDataFlowTask.FinaliseDataTransfer:
                        if (_ImportExportObjects._ImportExportType == clsGlobal.eImportExportType.Import)
                            return "Finalizing Data Import";
                        else
                            return "Finalizing Data Export";
                    default:
                        return string.Empty;
                }
            }
        }
        #endregion
    }
}
