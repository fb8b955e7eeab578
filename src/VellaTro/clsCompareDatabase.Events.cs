/*
 * Defines the progress and completion event arguments raised by the database comparison process,
 * along with the row-matching and finalising steps that feed them. Progress goes out through one
 * shared instance, _CompareDatabaseEventArgs. getAction sets its Action text and marks it as a new
 * action, assigning Status rewrites its Success text, and OnCompareDatabase raises it.
 * FinaliseCompareProcess follows this order: it raises the event once as in progress and once with
 * the outcome, and counts that outcome in TotalSuccess or TotalError. The CurrentRecordEqual
 * overloads decide whether the current source row and target row match on every mapped column
 * pair.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Oracle.ManagedDataAccess.Client;
using Microsoft.SqlServer.Management.Smo;
using VellaTro.ControlClass;

using System.Data;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace VellaTro
{
    public partial class clsCompareDatabase
    {
        #region "Class Data Members"

        public partial class CompareDatabaseProcess
        {
            #region "Class Public Events and Delegations"

            //event handlers for the CompareDatabaseEventArgs
            public delegate void CompareDatabaseHandler(object sender, CompareDatabaseEventArgs e);



            // EventArgs for the CompareDatabaseHandler
            public class CompareDatabaseEventArgs : EventArgs
            {
                private string m_Action = string.Empty;
                private string m_Success = string.Empty;
                private string m_Message = string.Empty;
                private Boolean m_IsNewAction;
                private ProgressStatus m_Status;

                public CompareDatabaseEventArgs()
                {
                }

                /// <summary>
                /// The fields are assigned directly, so the Status setter's mapping does not run
                /// here. The Success text passed in stays as given, even if it does not agree with
                /// Status.
                /// </summary>
                public CompareDatabaseEventArgs(string Action, string Success, string Message, bool IsNewaction, ProgressStatus Status)
                {
                    this.m_Action = Action;
                    this.m_Success = Success;
                    this.m_Message = Message;
                    this.m_IsNewAction = IsNewaction;
                    this.m_Status = Status;
                }

                public string Action
                {
                    get { return m_Action; }
                    set { m_Action = value; }
                }

                public string Success
                {
                    get { return m_Success; }
                    set { m_Success = value; }
                }

                public string Message
                {
                    get { return m_Message; }
                    set { m_Message = value; }
                }

                public Boolean IsNewAction
                {
                    get { return m_IsNewAction; }
                    set { m_IsNewAction = value; }
                }

                /// <summary>
                /// Setting Status also sets Success: InProgress gives "In progress", Successful and
                /// Compared both give "Success", Error gives "Error" and Warning gives "Warning".
                /// None and Computing leave the earlier Success text in place. For example, Error
                /// followed by Computing still reads "Error".
                /// </summary>
                public ProgressStatus Status
                {
                    get { return m_Status; }
                    set
                    {
                        m_Status = value;
                        switch (m_Status)
                        {
                            case ProgressStatus.InProgress:
                                m_Success = "In progress";
                                break;
                            case ProgressStatus.Successful:
                            case ProgressStatus.Compared:
                                m_Success = "Success";
                                break;
                            case ProgressStatus.Error:
                                m_Success = "Error";
                                break;
                            case ProgressStatus.Warning:
                                m_Success = "Warning";
                                break;
                        }
                    }
                }

                public enum ProgressStatus
                {
                    None,
                    InProgress,
                    Successful,
                    Error,
                    Warning,
                    Computing,
                    Compared
                }

                /// <summary>
                /// Clears the fields directly, without the Status setter, so Success ends up empty
                /// and Status ends up None.
                /// </summary>
                public void Clear()
                {
                    this.m_Action = string.Empty;
                    this.m_Success = string.Empty;
                    this.m_Message = string.Empty;
                    this.m_IsNewAction = false;
                    this.m_Status = ProgressStatus.None;
                }
            }

            /// <summary>
            /// getAction turns each step into the Action text that the progress event shows.
            /// </summary>
            private enum eDataFlowTask
            {
                InitializeComparisonObjects,
                CompareDatabase,
                FinaliseCompareProcess
            }

            public delegate void CompareDatabaseCompletedHandler(object sender, CompareDatabaseCompletedEventArgs e);



            /// <summary>
            /// Success is read-only here. It changes only when Status is assigned.
            /// </summary>
            public class CompareDatabaseCompletedEventArgs : EventArgs
            {
                private string m_Action = string.Empty;
                private string m_Success = string.Empty;

                public enum eOverallProgressStatus
                {
                    OperationCancelled,
                    CompletedSuccessfully,
                    CompletedWithErrors
                }

                /// <summary>
                /// The field initializer skips the Status setter, so Success stays empty until
                /// Status is set. This holds even for CompletedSuccessfully.
                /// </summary>
                private eOverallProgressStatus m_Status = eOverallProgressStatus.CompletedSuccessfully;

                public CompareDatabaseCompletedEventArgs()
                {
                }

                public string Action
                {
                    get { return m_Action; }
                    set { m_Action = value; }
                }

                public string Success
                {
                    get { return m_Success; }
                }

                public eOverallProgressStatus Status
                {
                    get { return m_Status; }
                    set
                    {
                        m_Status = value;
                        switch (m_Status)
                        {
                            // A cancelled run sets Success to empty text rather than to a message.
                            case eOverallProgressStatus.OperationCancelled:
                                m_Success = String.Empty;
                                break;
                            case eOverallProgressStatus.CompletedSuccessfully:
                                m_Success = "Completed Successfully";
                                break;
                            case eOverallProgressStatus.CompletedWithErrors:
                                m_Success = "Completed with Error";
                                break;
                        }
                    }
                }
            }
            #endregion
            #region "Private Functional Members"
            /// <summary>
            /// Both readers are Oracle, so the values are compared with plain Object.Equals and
            /// must have the same CLR type and value. Each column is looked up by name on every
            /// call. An empty pair list returns true, and the loop stops at the first pair that
            /// differs.
            /// </summary>
            private bool CurrentRecordEqual(OracleDataReader _SourceReader, OracleDataReader _TargetReader, List<ObjectPair> _TableColumnsPair)
            {
                Boolean _bolCurflag = true;

                foreach (ObjectPair _pair in _TableColumnsPair)
                {
                    // GetOrdinal throws if a mapped column name is not in that reader's result, so
                    // every pair name must appear in its query.
                    if (!_SourceReader.GetValue(_SourceReader.GetOrdinal(_pair.SourceObjects)).Equals(_TargetReader.GetValue(_TargetReader.GetOrdinal(_pair.TargetObjects))))
                    {
                        _bolCurflag = false;
                        break;
                    }
                }

                return _bolCurflag;
            }

            /// <summary>
            /// Object.Equals, except that numbers and flags of different CLR types, such as an
            /// Oracle decimal and a SQL Server int or bit, are compared by value.
            /// </summary>
            private static bool ProviderValuesEqual(object SourceValue, object TargetValue)
            {
                // Same-type matches, and DBNull against DBNull, succeed here first. For example,
                // decimal 5 and int 5 fail this test but match through the decimal conversion
                // below. Boolean true against numeric 1 also matches, because
                // Convert.ToDecimal(true) is 1.
                if (SourceValue.Equals(TargetValue)) return true;
                // Strings never match across types, so the text "5" does not match the number 5,
                // even though Convert.ToDecimal would parse it.
                if (SourceValue is string || TargetValue is string) return false;
                try
                {
                    // Values with no decimal conversion, such as DBNull against 0 or a DateTime,
                    // throw InvalidCastException. That exception is caught below and counts as a
                    // mismatch.
                    return Convert.ToDecimal(SourceValue) == Convert.ToDecimal(TargetValue);
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Across an Oracle source and a SQL Server target, where the providers' CLR types
            /// often differ for the same column, values are compared by ProviderValuesEqual.
            /// </summary>
            private bool CurrentRecordEqual(OracleDataReader _SourceReader, SqlDataReader _TargetReader, List<ObjectPair> _TableColumnsPair)
            {
                Boolean _bolCurflag = true;

                foreach (ObjectPair _pair in _TableColumnsPair)
                {
                    if (!ProviderValuesEqual(_SourceReader.GetValue(_SourceReader.GetOrdinal(_pair.SourceObjects)), _TargetReader.GetValue(_TargetReader.GetOrdinal(_pair.TargetObjects))))
                    {
                        _bolCurflag = false;
                        break;
                    }
                }

                return _bolCurflag;
            }

            /// <summary>
            /// This is the mirror of the Oracle-source overload, with a SQL Server source and an
            /// Oracle target compared through ProviderValuesEqual.
            /// </summary>
            private bool CurrentRecordEqual(SqlDataReader _SourceReader, OracleDataReader _TargetReader, List<ObjectPair> _TableColumnsPair)
            {
                Boolean _bolCurflag = true;

                foreach (ObjectPair _pair in _TableColumnsPair)
                {
                    if (!ProviderValuesEqual(_SourceReader.GetValue(_SourceReader.GetOrdinal(_pair.SourceObjects)), _TargetReader.GetValue(_TargetReader.GetOrdinal(_pair.TargetObjects))))
                    {
                        _bolCurflag = false;
                        break;
                    }
                }
                return _bolCurflag;
            }

            /// <summary>
            /// Both readers are SQL Server, so the values are compared with plain Object.Equals and
            /// must match in CLR type as well as in value.
            /// </summary>
            private bool CurrentRecordEqual(SqlDataReader _SourceReader, SqlDataReader _TargetReader, List<ObjectPair> _TableColumnsPair)
            {
                Boolean _bolCurflag = true;

                foreach (ObjectPair _pair in _TableColumnsPair)
                {
                    if (!_SourceReader.GetValue(_SourceReader.GetOrdinal(_pair.SourceObjects)).Equals(_TargetReader.GetValue(_TargetReader.GetOrdinal(_pair.TargetObjects))))
                    {
                        _bolCurflag = false;
                        break;
                    }
                }
                return _bolCurflag;
            }
            #endregion

            /// <summary>
            /// This is the last step of a comparison run. It closes the Excel export when one was
            /// requested and reports the outcome through the shared progress event arguments.
            /// </summary>
            private void FinaliseCompareProcess()
            {
                try
                {
                    // getAction also sets IsNewAction to true before the first event is raised.
                    _CompareDatabaseEventArgs.Action = getAction(eDataFlowTask.FinaliseCompareProcess);

                    _CompareDatabaseEventArgs.Status = CompareDatabaseEventArgs.ProgressStatus.InProgress;

                    OnCompareDatabase(_CompareDatabaseEventArgs);

                    // The Excel export is finalized only when the run was exporting to Excel.
                    if (IsExportDataToExcel == true)
                    {
                        ResultData2Excel._ExportData2Excel.FinalizeExcel();
                    }

                    // After the first collection, its finalizers run. The second wait and collect
                    // then reclaim objects that were released only by those finalizers.
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    GC.Collect();

                    // Successful is set only after the Excel finalize and the collections have
                    // completed without an exception.
                    _CompareDatabaseEventArgs.Status = CompareDatabaseEventArgs.ProgressStatus.Successful;

                    TotalSuccess += 1;
                }
                catch (Exception ex)
                {
                    // A failed Excel save or close is reported like any other failed step.
                    _CompareDatabaseEventArgs.Status = CompareDatabaseEventArgs.ProgressStatus.Error;
                    _CompareDatabaseEventArgs.Message = ex.Message;
                    TotalError++;
                }
                finally
                {
                    // Always raised, with either the Successful or the Error status.
                    OnCompareDatabase(_CompareDatabaseEventArgs);
                }
            }

            /// <summary>
            /// Every call sets IsNewAction to true, including calls that return empty text.
            /// </summary>
            private string getAction(eDataFlowTask m_DataFlowTask)
            {
                _CompareDatabaseEventArgs.IsNewAction = true;

                switch (m_DataFlowTask)
                {
                    case eDataFlowTask.InitializeComparisonObjects:
                        return "Initializing Database Operation";

                    case eDataFlowTask.CompareDatabase:
                        // The CompareDatabase text depends on the comparison type held by
                        // _CompareDatabaseObjects at the time of the call.
                        switch (_CompareDatabaseObjects._ComparisonType)
                        {
                            case comparisonType.CompareAllObjects:
                                return "Comparing all objects in the selected Object Types";

                            case comparisonType.CompareSelectiveObjects:
                                return "Comparing Selected objects";

                            case comparisonType.BulkCompareObjects:
                                return "Comparing all objects in all Object Types";

                            case comparisonType.CompareDataInSingleTable:
                                return "Comparing Data in a single table pair";

                            case comparisonType.CompareDataInSelectedTables:
                                return "Comparing Data in a selected tables";
                        }

                        // A comparison type outside the five cases falls through to the empty
                        // string at the end.
                        break;

                    case eDataFlowTask.FinaliseCompareProcess:
                        return "Finalizing Database Comparison Process";
                }

                return string.Empty;
            }

            #region "Function Procedure Comparison"
            /// <summary>
            /// Names the properties of a function or procedure parameter.
            /// </summary>
            private enum eFunctionProcedureObjectType { Sequence, ParameterName, DataType, Output, DefaultValue, Length, Precision, Scale }

            #endregion

            #region "Table Comparison"
            /// <summary>
            /// Names the column properties of a table.
            /// </summary>
            private enum eTableObjectType
            {
                ColumnID,
                ColumnName,
                DataType,
                Nullable,
                DefaultColumn,
                Length,
                Precision,
                Scale,
                IsIdentity
            }
            #endregion
        }

        #endregion

        #region "Class Using Enumerations"


        /// <summary>
        /// getAction maps each of these five values to its own progress text.
        /// </summary>
        public enum comparisonType
        {
            CompareAllObjects,
            CompareSelectiveObjects,
            BulkCompareObjects,
            CompareDataInSingleTable,
            CompareDataInSelectedTables
        }

        #endregion


    }
}
