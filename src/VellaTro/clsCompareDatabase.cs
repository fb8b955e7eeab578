using System;
using System.Data;
using System.Collections.Generic;

namespace VellaTro
{
    public partial class clsCompareDatabase
    {
        public class CompareDatabaseObjects
        {
            //is Detail Comparison
            public Boolean _IsDetailComparison { get; set; }

            //Source Connection
            public clsCompareDatabase.Connection _SourceConnection { get; set; }

            //Target Connection
            public clsCompareDatabase.Connection _TargetConnection { get; set; }

            //Comparison Type
            public clsCompareDatabase.comparisonType _ComparisonType { get; set; }

            //Comparison Property - Compare All Object
            public CompareAllObjects _CompareAllObjects { get; set; }

            //Comparison Property - Compare Selective Object
            public CompareSelectedObjects _CompareSelectedObjects { get; set; }

            //Comparison Property - Compare Bulk Objects
            public BulkCompareObjects _BulkCompareObjects { get; set; }

            //Comparison Property - Compare Specified Tables
            public CompareDataInSingleTablePair _CompareDataInSingleTableObjects { get; set; }

            //Comparison Property - Compare Specified Tables
            public CompareDataInSelectedTables _CompareDataInSelectedTables { get; set; }

            //DATA COMPARISON OUTPUT OPTION
            public DataOutputOption _DataOutputOption { get; set; }

            //Optimize Data Comparison method
            public Boolean _OptimizeDataComparison { get; set; }

            //List of Paired Source - Target DataType
            public Dictionary<ControlClass.clsTypeConverter.DataTypeDetails, ControlClass.clsTypeConverter.DataTypeDetails> SqlOraclePairDataType { get; set; }
        }


        /// <summary>
        /// Provides parameter properties for Compare Full database Comparison type
        /// </summary>
        public class CompareAllObjects
        {
            public List<ControlClass.clsGlobal.eObjectType> ObjectTypes { get; set; }
        }

        /// <summary>
        /// Provides parameter properties for Compare Selective database Comparison type
        /// </summary>
        public class CompareSelectedObjects
        {
            public ControlClass.clsGlobal.eObjectType objectType { get; set; }
            public List<ObjectPair> compareObjects { get; set; }
        }

        /// <summary>
        /// Provides parameter properties for BULK database Comparison type
        /// This comparison method is to compare all objects in the Source and Target Database that has the same objectname
        /// Used to validate a group of database
        /// </summary>
        public class BulkCompareObjects
        {
            /// <summary>
            /// All six object types are selected by default. Callers can change the list through
            /// the setter.
            /// </summary>
            public BulkCompareObjects()
            {
                ObjectTypes = new List<ControlClass.clsGlobal.eObjectType>();
                ObjectTypes.Add(ControlClass.clsGlobal.eObjectType.Tables);
                ObjectTypes.Add(ControlClass.clsGlobal.eObjectType.Views);
                ObjectTypes.Add(ControlClass.clsGlobal.eObjectType.Functions);
                ObjectTypes.Add(ControlClass.clsGlobal.eObjectType.Procedures);
                ObjectTypes.Add(ControlClass.clsGlobal.eObjectType.Triggers);
                ObjectTypes.Add(ControlClass.clsGlobal.eObjectType.Constraints);
            }
            public List<ControlClass.clsGlobal.eObjectType> ObjectTypes { get; set; }
        }

        /// <summary>
        /// Provides parameter properties for Compare the Data in a Single pair of Tables
        /// </summary>
        public class CompareDataInSingleTablePair
        {
            /// <summary>
            /// The numeric values 0 and 1 are set explicitly, so stored or passed values stay the
            /// same if members are reordered.
            /// </summary>
            public enum comparisonMethod
            {
                //Sort Source & Target Table using sortkeys Columns and compare record by record
                RecordByRecordComparison = 0,

                //Compare Source & Target Table data using the data in both Columns if No Sortkeys exists
                TableFieldsComparison = 1
            }

            //Data Comparison Methods
            public CompareDataInSingleTablePair.comparisonMethod ComparisonMethods { get; set; }

            //Source & Target Table Pair
            public ObjectPair TablePair { get; set; }

            //List of Paired Source - Target SortKeys
            public List<ObjectPair> SortKeysPair { get; set; }

            //List of Paired Source - Target TableColumns
            public List<ObjectPair> TableColumnsPair { get; set; }

            //Table Record limit from the top to compare
            public int SourceTableOffset { get; set; }

            //Table Record limit from the top to compare
            public int TargetTableOffset { get; set; }
        }

        /// <summary>
        /// Provides parameter properties for Comparing Data in Selected Tables
        /// </summary>
        public class CompareDataInSelectedTables
        {
            public List<ObjectPair> SourceTargetTables { get; set; }
        }


        /// <summary>
        /// Provides parameter properties for Data Comparison Output 
        /// </summary>
        public class DataOutputOption
        {
            /// <summary>
            /// The values are explicit. Only Excel and File set an export flag during
            /// initialization. Access and Screen are handled only through other members.
            /// </summary>
            public enum DataOutputtype
            {
                Excel = 0,
                File = 1,   
                Access = 2,
                Screen = 3
            };

            //Output directory path excluding the filename
            public string FileDirectory { get; set; }

            //File extension e.g. .xls
            public string FileExtension { get; set; }

            //Show Common Records
            public Boolean ShowCommonRecords { get; set; }

            //Show Source Records
            public Boolean ShowSourceRecords { get; set; }

            //show Target Records
            public Boolean ShowTargetRecords { get; set; }

            //Show distinct values 
            public Boolean ShowDistinctValues { get; set; }

            //Comparison Data Output Type
            public DataOutputtype DataOutputType { get; set; }
            public Boolean IsCSVFile
            {
                get
                {
                    // This accepts the extension with or without the leading dot, in any case. It
                    // throws if FileExtension is null.
                    return (FileExtension.Equals("CSV", StringComparison.CurrentCultureIgnoreCase) || FileExtension.Equals(".CSV", StringComparison.CurrentCultureIgnoreCase));
                }
            }
        }


        /// <summary>
        /// Provides parameter properties for object pairs between source and target database
        /// </summary>
        public class ObjectPair
        {
            public string SourceObjects { get; set; }
            public string TargetObjects { get; set; }
        }


        /// <summary>
        /// Provides parameter properties for creating database connection class for source and target
        /// </summary>
        public class Connection
        {
            public ControlClass.clsGlobal.eDBConnectionType _ConnectionType { get; set; }
            public string _ServerName { get; set; }
            public string _DatabaseName { get; set; }
            public string _ConnectionString { get; set; }
        }

        /// <summary>
        /// Paired DataRow of Source and Target
        /// </summary>
        public class TableDataRow
        {
            //Source DataRow
            public DataRow MainDataRow { get; set; }
            
            //Mapped to Target DataRow
            public DataRow MappedDataRow_Source { get; set; }
            
            //Mapped to Source DataRow
            public DataRow MappedDataRow_Target { get; set; }
        }

        public class OutputResultObject
        {
            //Object type compared
            public ControlClass.clsGlobal.eObjectType _ObjectType { get; set; }

            //Total number of objects present in the Source Database
            public int TotalSourceObjects { get; set; }

            //Total number of objects present in the Target Database
            public int TotalTargetObjects { get; set; }

            //List of objects present in Source and Target Database
            public List<string> ObjectsExistInBoth { get; set; }

            //List of objects present in Source Database only
            public List<string> ObjectsExistInSourceOnly { get; set; }

            //List of objects present in Target Database only
            public List<string> ObjectsExistInTargetOnly { get; set; }

            //List of objects present in Source and Target Database with identical structure
            public List<ObjectPair> ObjectsExistInBothWithIdenticalStructure { get; set; }
            
            //List of objects present in Source and Target Database but structural differences exists
            public List<ObjectStructure> ObjectsExistInBothWithDiffStructure { get; set; }

        }

        public class OutputResultData
        {
            //Result Data In Source & Target
            public DataTable CommonData_Source { get; set; }
            public DataTable CommonData_Target { get; set; }

            //Uncommon Records in Source
            public DataTable SourceDataOnly { get; set; }
            
            //Records in Target but Not in Source
            public DataTable TargetDataOnly { get; set; }

            //List of Error Messages Comparison Data
            public List<string> ErrorMessage_CommonData { get; set; }
            
            //List of Error Messages Uncommon Records
            public List<string> ErrorMessage_SourceData { get; set; }
            
            //List of Error Messages Records in Target but Not in Source
            public List<string> ErrorMessage_TargetData { get; set; }

            //Table Name
            public clsCompareDatabase.ObjectPair TablePair { get; set; }

            //Total Common Data
            public int TotalCommonData { get; set; }

            //Total Source Data
            public int TotalSourceData { get; set; }

            //Total Target Data
            public int TotalTargetData { get; set; }

            /// <summary>
            /// Every table, list and the pair start empty instead of null, so results can be added
            /// without null checks.
            /// </summary>
            public OutputResultData()
            {
                CommonData_Source = new DataTable();
                CommonData_Target = new DataTable();

                SourceDataOnly = new DataTable();
                TargetDataOnly = new DataTable();

                ErrorMessage_CommonData = new List<string>();
                ErrorMessage_SourceData = new List<string>();
                ErrorMessage_TargetData = new List<string>();
                TablePair = new ObjectPair();
            }
        }

        public class OutputResultData2File
        {
            //Writer of common data to file
            public ControlClass.ExportDataToFile _ExportData2File_Common { get; set; }

            //Writer of Source only data to file
            public ControlClass.ExportDataToFile _ExportData2File_Source { get; set; }

            //Writer of Target only data to file
            public ControlClass.ExportDataToFile _ExportData2File_Target { get; set; }
        }

        public class OutputResultData2Excel
        {
            //Excel object responsible for processing and transfering data to an excel worksheet
            public ControlClass.clsExcel.Export2 _ExportData2Excel { get; set; }
            public string WorkBookFileName { get; set; }
            public string CommonSheetName { get; set; }
            public string TargetSheetName { get; set; }
            public string SourceSheetName { get; set; }
        }

        public class ObjectStructure
        {
            //Source Object Name
            public string SourceObjectName { get; set; }
            
            //Target Object Name
            public string TargetObjectName { get; set; }

            //Structure Difference in Source
            public List<string> StructureDiffInSource { get; set; }
            
            //Structure Difference in Target
            public List<string> StructureDiffInTarget { get; set; }
            
            //Structure Difference Comments
            public List<string> StructureDiffComments { get; set; }
        }

        /// <summary>
        /// Compare Database Process class
        /// </summary>
        public partial class CompareDatabaseProcess
        {
            public event CompareDatabaseHandler DatabaseCompareEvent;

            public event CompareDatabaseCompletedHandler DatabaseCompareEventCompleted;

            /// <summary>
            /// This parameter object is shared by reference with the caller. It is not copied, so
            /// changes the caller makes later are seen here.
            /// </summary>
            private CompareDatabaseObjects _CompareDatabaseObjects;
            private CompareDatabaseEventArgs _CompareDatabaseEventArgs;
            private List<clsCompareDatabase.CompareDatabaseProcess.eDataFlowTask> _DataFlowTaskList;
            private ControlClass.clsManagement.DBObjectDetails.SQLObjectDetails _ForeignKeyDetails; //Foreign key Details

            public Boolean CancelOperation { get; set; }
            public int TotalOperation { get; set; }
            public int TotalSuccess { get; set; }
            public int TotalError { get; set; }
            public int TotalWarning { get; set; }

            //Compare Data properties
            public OutputResultData _DataResult { get; set; }

            //Comparison Result Compare All & Selected Tables
            public List<clsCompareDatabase.OutputResultObject> ResultBuilder { get; set; }

            //Table Data Comparison output
            public List<OutputResultData> ResultData { get; set; }

            //Flag to indicate if result data will be exported to File
            private Boolean IsExportDataToFile;

            //Flag to indicate if result data will be exported to an Excel
            private Boolean IsExportDataToExcel;

            //SQL Helper component
            private ControlClass.SqlHelperClass _SqlHelper;

            //if Output is to Access Database
            private string AccessConnectionString;

            //if Output is to Excel
            private clsCompareDatabase.OutputResultData2Excel ResultData2Excel;

            //if Output is to File
            private clsCompareDatabase.OutputResultData2File ResultData2File;

            /// <summary>
            /// All counters start at zero. Comparison results stay null until
            /// InitializeDatabaseObjects runs for the chosen comparison type.
            /// </summary>
            public CompareDatabaseProcess(CompareDatabaseObjects _CompareDatabaseObjects)
            {
                this._CompareDatabaseObjects = _CompareDatabaseObjects;
                _CompareDatabaseEventArgs = new CompareDatabaseEventArgs();
                TotalOperation = 0;
                TotalSuccess = 0;
                TotalError = 0;
                TotalWarning = 0;
            }
            
            protected virtual void OnCompareDatabase(CompareDatabaseEventArgs CompareDatabasearg)
            {
                if (DatabaseCompareEvent != null)
                    DatabaseCompareEvent(this, CompareDatabasearg);
                // Clear runs after every notification, so each event carries only what was set
                // since the one before. Callers must set Action, Status and Message again before
                // each raise.
                CompareDatabasearg.Clear();
            }
            protected virtual void OnDataTransferCompleted(CompareDatabaseCompletedEventArgs CompareDatabaseCompletearg)
            {
                if (DatabaseCompareEventCompleted != null)
                    DatabaseCompareEventCompleted(this, CompareDatabaseCompletearg);
            }

            /// <summary>
            /// Assign a list of task to be used in the process flow
            /// </summary>
            public void InitializeDataFlowTask()
            {
                try
                {
                    _CompareDatabaseEventArgs.Action = "Initializing Data flow Task";
                    _CompareDatabaseEventArgs.IsNewAction = true;
                    _CompareDatabaseEventArgs.Status =CompareDatabaseEventArgs.ProgressStatus.InProgress;
                    OnCompareDatabase(_CompareDatabaseEventArgs);

                    _DataFlowTaskList = new List<eDataFlowTask>();
                    _DataFlowTaskList.Add(eDataFlowTask.InitializeComparisonObjects);
                    _DataFlowTaskList.Add(eDataFlowTask.CompareDatabase);
                    _DataFlowTaskList.Add(eDataFlowTask.FinaliseCompareProcess);

                    // The three tasks count as 6 operations, taken as the total the progress
                    // counters are measured against. The comparison steps add their own counts
                    // later.
                    TotalOperation += 6;
                    _CompareDatabaseEventArgs.Status = CompareDatabaseEventArgs.ProgressStatus.Successful;
                    TotalSuccess += 1;
                }
                catch (Exception ex)
                {
                    _CompareDatabaseEventArgs.Message = ex.Message;
                    _CompareDatabaseEventArgs.Status = CompareDatabaseEventArgs.ProgressStatus.Error;
                    TotalError += 1;
                }
                finally
                {
                    // The finally raises the event whether the task list was built or not. If it
                    // failed, _DataFlowTaskList stays null and the foreach in DatabaseComparison
                    // throws.
                    OnCompareDatabase(_CompareDatabaseEventArgs);
                }
            }

            /// <summary>
            /// Initialize all objects to be used in the process flow
            /// </summary>
            public void InitializeDatabaseObjects()
            {
                _CompareDatabaseEventArgs.Action = getAction(eDataFlowTask.InitializeComparisonObjects);
                _CompareDatabaseEventArgs.Status =CompareDatabaseEventArgs.ProgressStatus.InProgress;
                OnCompareDatabase(_CompareDatabaseEventArgs);

                // Object comparisons need ResultBuilder and the foreign key details. Data
                // comparisons need _SqlHelper and ResultData. Any other type creates nothing, and
                // later steps that use these would get null.
                switch (_CompareDatabaseObjects._ComparisonType)
                {
                    case comparisonType.CompareAllObjects:
                    case comparisonType.CompareSelectiveObjects:
                    case comparisonType.BulkCompareObjects:
                        //Create an Objects of foreign key class
                        _ForeignKeyDetails = new ControlClass.clsManagement.DBObjectDetails.SQLObjectDetails();
                        ResultBuilder = new List<OutputResultObject>();
                        break;
                    case comparisonType.CompareDataInSingleTable:
                    case comparisonType.CompareDataInSelectedTables:
                        _SqlHelper = new ControlClass.SqlHelperClass();
                        // An empty delimiter means the generated scripts do not quote object
                        // names.
                        _SqlHelper.Delimeter = string.Empty; //Make sure the object name are delimeted by Dedault Nothing when preparing the script

                        // The export flags and the Excel exporter are only set when optimized
                        // comparison is on. Otherwise both flags stay false.
                        if (_CompareDatabaseObjects._OptimizeDataComparison)
                        {
                            IsExportDataToExcel = (_CompareDatabaseObjects._DataOutputOption.DataOutputType == clsCompareDatabase.DataOutputOption.DataOutputtype.Excel);
                            IsExportDataToFile = (_CompareDatabaseObjects._DataOutputOption.DataOutputType == clsCompareDatabase.DataOutputOption.DataOutputtype.File);

                            // Only the exporter object is created here. Workbook and sheet names
                            // in ResultData2Excel stay null, and ResultData2File is never created
                            // in this method.
                            if (IsExportDataToExcel)
                            {
                                ResultData2Excel = new OutputResultData2Excel();
                                ResultData2Excel._ExportData2Excel = new ControlClass.clsExcel.Export2();
                            }
                        }

                        ResultData = new List<OutputResultData>();
                        break;
                }

                // Unlike the other steps there is no try/catch here, so a failure propagates to
                // DatabaseComparison, which also skips the completed-status update for this step.
                _CompareDatabaseEventArgs.Status = CompareDatabaseEventArgs.ProgressStatus.Successful;
                TotalSuccess += 1;
                OnCompareDatabase(_CompareDatabaseEventArgs);
            }

            public void DatabaseComparison()
            {
                try
                {
                    InitializeDataFlowTask();

                    // The tasks run in list order: initialization must come first because it
                    // creates ResultBuilder, ResultData or _SqlHelper for the compare step.
                    foreach (eDataFlowTask _Task in _DataFlowTaskList)
                    {
                        // Cancel is only checked between tasks. A task already running watches
                        // CancelOperation on its own.
                        if (CancelOperation)
                            return;
                        else
                        {
                            _CompareDatabaseEventArgs.Clear();
                            ProcessDataFlowTask(_Task);
                        }
                    }
                }
                finally
                {
                    // When cancelled, the loop returns before the FinaliseCompareProcess task, so
                    // it is called here. Without a cancel it already ran as the last task.
                    if (CancelOperation)
                        FinaliseCompareProcess();

                    // The finally always adds one success, even after a cancel or an error.
                    TotalSuccess += 1;
                    //Send notification to listener that entire process is completed
                    CompareDatabaseCompletedEventArgs _CompareDatabaseCompletedEventArgs = new CompareDatabaseCompletedEventArgs();
                    if (CancelOperation)
                        _CompareDatabaseCompletedEventArgs.Action = "Database Comparison Process Cancelled";
                    else
                        _CompareDatabaseCompletedEventArgs.Action = "Database Comparison Process Completed";

                    // Errors or warnings take priority over a cancel, so a cancelled run that had
                    // any error reports CompletedWithErrors instead of OperationCancelled.
                    if (TotalError > 0 || TotalWarning > 0)
                        _CompareDatabaseCompletedEventArgs.Status = CompareDatabaseCompletedEventArgs.eOverallProgressStatus.CompletedWithErrors;
                    else if (CancelOperation)
                        _CompareDatabaseCompletedEventArgs.Status = CompareDatabaseCompletedEventArgs.eOverallProgressStatus.OperationCancelled;
                    else
                        _CompareDatabaseCompletedEventArgs.Status = CompareDatabaseCompletedEventArgs.eOverallProgressStatus.CompletedSuccessfully;

                    // The completed event is raised even when an exception is leaving
                    // DatabaseComparison, because it sits in the finally with no catch.
                    OnDataTransferCompleted(_CompareDatabaseCompletedEventArgs);
                }
            }

            private void ProcessDataFlowTask(eDataFlowTask m_DataFlowTask)
            {
                switch (m_DataFlowTask)
                {
                    case eDataFlowTask.InitializeComparisonObjects:
                        InitializeDatabaseObjects();
                        break;

                    case eDataFlowTask.CompareDatabase:
                        DatabaseCompareProcess();
                        break;

                    case eDataFlowTask.FinaliseCompareProcess:
                        FinaliseCompareProcess();
                        break;
                        
                    default:
                        break;
                }
            }

            private void UpdateStatus(int Rows, int PercentValue, int TotalValue, string Message = "")
            {
                // PercentValue is a count of items done, not a percent. For example 30 of 120
                // gives (30 * 100) / 120 = 25, shown as "25% Complete". A TotalValue of 0 skips
                // the text to avoid dividing by zero.
                if (TotalValue > 0)
                    _CompareDatabaseEventArgs.Success = string.Format("{0}% Complete", (PercentValue * 100) / TotalValue);

                // The message is "{Rows} {Message}", for example "12 Object(s) Loaded". An empty
                // Message leaves the previous message as it was.
                if (Message != string.Empty)
                    _CompareDatabaseEventArgs.Message = string.Format("{0} {1}", Rows, Message); 

                OnCompareDatabase(_CompareDatabaseEventArgs);
                // The listener is notified before the cancel check, so a cancel set from the event
                // handler takes effect here by throwing. Callers turn that exception into an error
                // entry.
                if (CancelOperation)
                    throw new Exception("Operation Cancelled");
            }

            #region Main Function

            /// <summary>
            /// Any exception from a comparison step, including the cancel exception from
            /// UpdateStatus, is reported as an error event and counted in TotalError, not rethrown.
            /// </summary>
            private void DatabaseCompareProcess()
            {
                try
                {
                    _CompareDatabaseEventArgs.Action = "Database Comparison process Initialized";
                    _CompareDatabaseEventArgs.IsNewAction = true;
                    _CompareDatabaseEventArgs.Status = CompareDatabaseEventArgs.ProgressStatus.Successful;
                    OnCompareDatabase(_CompareDatabaseEventArgs);
                    TotalSuccess += 1;

                    switch (_CompareDatabaseObjects._ComparisonType)
                    {
                        case comparisonType.CompareAllObjects:
                            CompareAllObjects();
                            break;
                        case comparisonType.CompareSelectiveObjects:
                            CompareSelectiveObjects();
                            break;
                        case comparisonType.BulkCompareObjects:
                            BulkCompareObjects();
                            break;
                        case comparisonType.CompareDataInSingleTable:
                            CompareDataInSingleTable();
                            break;
                        case comparisonType.CompareDataInSelectedTables:
                            CompareDataInSelectedTables();
                            break;
                        default:
                            break;
                    }

                    TotalSuccess += 1;
                }
                catch (Exception ex)
                {
                    _CompareDatabaseEventArgs.Status = CompareDatabaseEventArgs.ProgressStatus.Error;
                    _CompareDatabaseEventArgs.Message = ex.Message;
                    OnCompareDatabase(_CompareDatabaseEventArgs);
                    TotalError += 1;
                }
            }

            #region All & Selected Objects Comparison
            private void CompareAllObjects()
            {
                try
                {
                    // The operation total grows by one per object type before any type is
                    // processed, so a cancel part way leaves the total higher than the work done.
                    TotalOperation += _CompareDatabaseObjects._CompareAllObjects.ObjectTypes.Count;
                    foreach (ControlClass.clsGlobal.eObjectType _Type in _CompareDatabaseObjects._CompareAllObjects.ObjectTypes)
                    {
                        // A cancel stops here before the next type loads. A running type stops
                        // through the checks in LoadObjects.
                        if (CancelOperation)
                            break;
                        else
                            CompareObjects(LoadObjects(_Type));
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }

            private void CompareSelectiveObjects()
            {
                TotalOperation += 1;
                _CompareDatabaseEventArgs.Action = string.Format("Loading {0}", ControlClass.clsGeneral.ToStringNew(_CompareDatabaseObjects._CompareSelectedObjects.objectType));
                _CompareDatabaseEventArgs.IsNewAction = true;
                _CompareDatabaseEventArgs.Status = CompareDatabaseEventArgs.ProgressStatus.InProgress;
                OnCompareDatabase(_CompareDatabaseEventArgs);
                // The count of selected pairs is reported as loaded. Passing 0 as TotalValue means
                // no percent is shown.
                UpdateStatus(_CompareDatabaseObjects._CompareSelectedObjects.compareObjects.Count, 0, 0, "Object(s) Loaded");
                _CompareDatabaseEventArgs.Status = CompareDatabaseEventArgs.ProgressStatus.Successful;
                TotalSuccess += 1;
                OnCompareDatabase(_CompareDatabaseEventArgs);
                CompareObjects(_CompareDatabaseObjects._CompareSelectedObjects);
            }
            #endregion

            #region Bulk Comparison
            /// <summary>
            /// Unlike CompareAllObjects this loop has no cancel check between types. Each
            /// LoadObjects call still checks the flag and throws inside its own catch.
            /// </summary>
            private void BulkCompareObjects()
            {
                TotalOperation += _CompareDatabaseObjects._BulkCompareObjects.ObjectTypes.Count;

                foreach (ControlClass.clsGlobal.eObjectType _Type in _CompareDatabaseObjects._BulkCompareObjects.ObjectTypes)
                {
                    CompareObjects(LoadObjects(_Type));
                }
            }
            #endregion

            #region LoadObjects

            /// <summary>
            /// Function to Load all Objects from a Source or Target Database based on Object Type
            /// </summary>
            /// <param name="_ObjectType"></param>
            /// <param name="_Connection"></param>
            /// <returns></returns>
            private DataTable LoadObjects(ControlClass.clsGlobal.eObjectType _ObjectType, Connection _Connection)
            {
                DataTable _ds = new DataTable();
                try
                {
                    string _Sql = string.Empty;
                    switch (_ObjectType)
                    {
                            #region Load all objects based on _ObjectType
                        case ControlClass.clsGlobal.eObjectType.Tables:

                            // Any connection type other than MSSQL gets the Oracle script.
                            if (_Connection._ConnectionType == ControlClass.clsGlobal.eDBConnectionType.SQL)
                                _Sql = ControlClass.clsScript.SQLScript.Table_Scripts.GetTables(true, false);
                            else
                                _Sql = ControlClass.clsScript.ORACLEScript.Table_Scripts.GetTables(true, false);

                            break;

                        case ControlClass.clsGlobal.eObjectType.Views:

                            if (_Connection._ConnectionType == ControlClass.clsGlobal.eDBConnectionType.SQL)
                                _Sql = ControlClass.clsScript.SQLScript.Views_Scripts.GetViews(true, false);
                            else
                                _Sql = ControlClass.clsScript.ORACLEScript.Views_Scripts.GetViews(true, false);

                            break;

                        case ControlClass.clsGlobal.eObjectType.Procedures:

                            if (_Connection._ConnectionType == ControlClass.clsGlobal.eDBConnectionType.SQL)
                                _Sql = ControlClass.clsScript.SQLScript.procedure.GetProcedure(true, false);
                            else
                                _Sql = ControlClass.clsScript.ORACLEScript.procedure.GetProcedure(true, false);

                            break;

                        case ControlClass.clsGlobal.eObjectType.Functions:

                            if (_Connection._ConnectionType == ControlClass.clsGlobal.eDBConnectionType.SQL)
                                _Sql = ControlClass.clsScript.SQLScript.Function.GetFunction(true, false);
                            else
                                _Sql = ControlClass.clsScript.ORACLEScript.Function.GetFunction(true, false);

                            break;

                        case ControlClass.clsGlobal.eObjectType.Constraints:

                            if (_Connection._ConnectionType == ControlClass.clsGlobal.eDBConnectionType.SQL)
                                _Sql = ControlClass.clsScript.SQLScript.Table_Scripts.GetAllTableForeignkeyCheckAndUniqueConstraints(string.Empty);
                            else
                                _Sql = ControlClass.clsScript.ORACLEScript.Table_Scripts.GetAllTableForeignkeyCheckAndUniqueConstraints(string.Empty);
                            break;

                        case ControlClass.clsGlobal.eObjectType.Triggers:

                            if (_Connection._ConnectionType == ControlClass.clsGlobal.eDBConnectionType.SQL)
                                _Sql = ControlClass.clsScript.SQLScript.Table_Scripts.GetAllTableTriggers();
                            else
                                _Sql = ControlClass.clsScript.ORACLEScript.Table_Scripts.GetAllTableTriggers();

                            break;
                            #endregion
                    }

                    // An object type with no case above leaves _Sql empty, and that empty string
                    // is still passed to getTableData, which then fails.
                    _ds = ControlClass.clsExecution.getTableData(_Connection._ConnectionType, _Connection._ConnectionString, _Sql, true);
                }
                catch { throw; }
                
                return _ds;
            }

            /// <summary>
            /// This builds the pair list for one object type: first source objects with their match
            /// or an empty target, then target-only objects. A load error reports Error and returns
            /// the pairs gathered so far, which may be empty.
            /// </summary>
            private clsCompareDatabase.CompareSelectedObjects LoadObjects(ControlClass.clsGlobal.eObjectType _ObjectType)
            {
                CompareSelectedObjects _SelectedObjects = new CompareSelectedObjects();
                _CompareDatabaseEventArgs.Action = string.Format("Loading {0}", ControlClass.clsGeneral.ToStringNew(_ObjectType));
                _CompareDatabaseEventArgs.IsNewAction = true;
                _CompareDatabaseEventArgs.Status = CompareDatabaseEventArgs.ProgressStatus.InProgress;
                OnCompareDatabase(_CompareDatabaseEventArgs);
                try
                {
                    _SelectedObjects.objectType = _ObjectType;
                    _SelectedObjects.compareObjects = new List<clsCompareDatabase.ObjectPair>();

                    // Both loads throw on failure, and the catch below records it as an error. An
                    // empty source makes every target object target-only, and the reverse.
                    DataTable _SourceTable = LoadObjects(_ObjectType, _CompareDatabaseObjects._SourceConnection);
                    DataTable _TargetTable = LoadObjects(_ObjectType, _CompareDatabaseObjects._TargetConnection);

                    Boolean IsFound = false;
                    int TotalSourceObjectCount = 0;

                    foreach (DataRow _SourceRow in _SourceTable.Rows)
                    {
                        IsFound = false;
                        foreach (DataRow _TargetRow in _TargetTable.Rows)
                        {
                            // UpdateStatus raises the same exception on cancel. Either way the
                            // catch below records it as an error and returns the pairs gathered so
                            // far.
                            if (CancelOperation)
                                throw new Exception("Operation Cancelled");

                            // Matching ignores schema and case, and the inner loop stops at the
                            // first hit, so a source name matching several target rows is paired
                            // with only the first of them.
                            if (ControlClass.clsGeneral.ToObjectNameNoSchema(ControlClass.clsGeneral.ToStringNew(_SourceRow[0])).Equals(ControlClass.clsGeneral.ToObjectNameNoSchema(ControlClass.clsGeneral.ToStringNew(_TargetRow[0])), StringComparison.CurrentCultureIgnoreCase))
                            {
                                _SelectedObjects.compareObjects.Add(new clsCompareDatabase.ObjectPair() { SourceObjects = ControlClass.clsGeneral.ToStringNew(_SourceRow[0]), TargetObjects = ControlClass.clsGeneral.ToStringNew( _TargetRow[0]) });
                                IsFound = true;
                                break;
                            }
                        }

                        // A source object with no name match is still listed, with an empty
                        // TargetObjects, so later steps see it as existing in the source only.
                        if (!IsFound)
                            _SelectedObjects.compareObjects.Add(new clsCompareDatabase.ObjectPair() { SourceObjects = ControlClass.clsGeneral.ToStringNew(_SourceRow[0]), TargetObjects = string.Empty });
                        else
                        {
                            // TotalSourceObjectCount only counts matched source rows and added
                            // target-only rows, not source-only rows, and is never read after the
                            // loop.
                            TotalSourceObjectCount += 1;
                            UpdateStatus(_SelectedObjects.compareObjects.Count, 0, 0, "Object(s) Loaded");
                        }
                    }

                    foreach (DataRow Targetrow in _TargetTable.Rows)
                    {
                        if (CancelOperation)
                            throw new Exception("Operation Cancelled");

                        // This check compares full names, schema included, against TargetObjects,
                        // while pairing above ignored the schema. Source-only pairs hold an empty
                        // TargetObjects, which never equals a non-empty target name.
                        if (_SelectedObjects.compareObjects.FindAll(fnd => fnd.TargetObjects.Equals(ControlClass.clsGeneral.ToStringNew(Targetrow[0]), StringComparison.CurrentCultureIgnoreCase)).Count == 0)
                        {
                            // A target object not paired with any source object is added with an
                            // empty SourceObjects, marking it as target-only.
                            _SelectedObjects.compareObjects.Add(new clsCompareDatabase.ObjectPair() { SourceObjects = string.Empty, TargetObjects = ControlClass.clsGeneral.ToStringNew(Targetrow[0]) });
                            TotalSourceObjectCount += 1;
                            UpdateStatus(_SelectedObjects.compareObjects.Count, 0, 0, "Object(s) Loaded");
                        }
                    }

                    UpdateStatus(_SelectedObjects.compareObjects.Count, 0, 0, "Object(s) Loaded");
                    _CompareDatabaseEventArgs.Status = CompareDatabaseEventArgs.ProgressStatus.Successful;
                    TotalSuccess += 1;
                }
                catch (Exception ex)
                {
                    _CompareDatabaseEventArgs.Message = ex.Message;
                    _CompareDatabaseEventArgs.Status = CompareDatabaseEventArgs.ProgressStatus.Error;
                    TotalError += 1;
                }
                finally
                {
                    // The finally always raises the event once more, with Successful or Error and
                    // any exception message.
                    OnCompareDatabase(_CompareDatabaseEventArgs);
                }
                return _SelectedObjects;
            }
#endregion

#endregion
        }
    }
}
