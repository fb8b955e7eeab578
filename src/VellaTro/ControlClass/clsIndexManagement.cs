/*
 * Runs one chosen maintenance process over the selected tables of a SQL Server or Oracle database,
 * such as defragmenting, rebuilding or disabling indexes, updating statistics, or switching
 * constraints or triggers. A caller fills IndexManagementObjects, passes it to IndexManagement,
 * subscribes to its two events and calls PerformIndexManagamentOperation. That method counts the
 * selected tables and dispatches on IndexProcessType to one per-process loop. Each loop walks the
 * selected tables and their selected entries, and a helper builds each statement through clsScript
 * and runs it through clsExecution.ExecuteCmdBool. Progress goes out through one shared event args
 * object that is cleared after every raise, and the counters and cancel flag decide the final
 * completed event.
 */
using System.Linq;

namespace VellaTro.ControlClass
{
    /// <summary>
    /// A container only: it has no fields or methods of its own, just the process enum, the input
    /// types and the worker class IndexManagement nested inside it.
    /// </summary>
    public class clsIndexManagement
    {
        /// <summary>
        /// Selects the work that IndexMaintenanceProcess dispatches to; each of the eleven members
        /// has its own case there. RebuildIndexes and RebuildWithOptions share one loop, and each
        /// enable and disable pair shares one loop, told apart by a bool flag.
        /// </summary>
        public enum eIndexManagementProcess
        {
            /// <summary>
            /// Chooses rebuild or reorganise per index from FragLevelPercent, so that value must be
            /// filled in before the run; an unset double reads 0 and the index is reorganised.
            /// </summary>
            Defragmentation,
            RebuildIndexes,
            ReorganiseIndexes,
            /// <summary>
            /// Works per table, not per index: IndexInfo is never read for this process, so a
            /// selected table is processed even when it has no entries or a null list.
            /// </summary>
            UpdateStatistics,
            /// <summary>
            /// Runs only on SQL Server connections; on any other ConnectionType each selected index
            /// is still counted and reported as disabled, but no command is executed.
            /// </summary>
            DisableIndexes,
            SetIndexOptions,
            /// <summary>
            /// The option text is rendered per index from
            /// RebuildSetIndexOption.getRebuildIndexOption and run only on SQL Server, but it is
            /// built on Oracle connections too, so a null option object fails the table there as
            /// well.
            /// </summary>
            RebuildWithOptions,
            /// <summary>
            /// The constraint and trigger processes have both a SQL Server and an Oracle branch,
            /// while RebuildWithOptions, SetIndexOptions, DisableIndexes and UpdateStatistics act
            /// only on SQL Server.
            /// </summary>
            EnableConstraints,
            DisableConstraints,
            EnableTriggers,
            DisableTriggers
        }

        /// <summary>
        /// Input for one run. The IndexManagement constructor stores it by reference and every
        /// helper reads it again on each call, so a change made during a run takes effect from the
        /// next table or index handled.
        /// </summary>
        public class IndexManagementObjects
        {
            /// <summary>
            /// Passed unchanged to every ExecuteCmdBool call; this class opens no connection of its
            /// own.
            /// </summary>
            public string ConnectionString { get; set; }
            /// <summary>
            /// Only the value SQL selects the SQL Server scripts. Every other value takes the
            /// Oracle branch in helpers that have one and makes the SQL-only helpers do nothing.
            /// </summary>
            public VellaTro.ControlClass.clsGlobal.eDBConnectionType ConnectionType { get; set; }
            public string DatabaseName { get; set; }
            /// <summary>
            /// Walked in list order, both by LoadTableIndexes and by the chosen process loop.
            /// Tables with IsSelected false are skipped without events, but they still pass the
            /// cancel check at the top of each iteration.
            /// </summary>
            public System.Collections.Generic.List<TableInfo> TableList { get; set; }
            /// <summary>
            /// Read by IndexMaintenanceProcess for the dispatch and again inside
            /// RebuildIndexesProcess for every index, where only RebuildIndexes means a plain
            /// rebuild.
            /// </summary>
            public eIndexManagementProcess IndexProcessType { get; set; }
        }

        /// <summary>
        /// One table of the run: its name, whether it is selected, and the entries the chosen
        /// process acts on.
        /// </summary>
        public class TableInfo
        {
            /// <summary>
            /// IndexName also carries constraint or trigger names when the process type is one of
            /// the constraint or trigger operations.
            /// </summary>
            public class TableIndexDetails
            {
                /// <summary>
                /// ON is the first member and so has value 0: an ONOFF property that is never
                /// assigned reads ON. A fresh RebuildSETOption therefore renders "IGNORE_DUP_KEY =
                /// ON, ONLINE = ON, SORT_IN_TEMPDB = ON, PAD_INDEX = ON, STATISTICS_NORECOMPUTE =
                /// ON, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON" unless each property is set to
                /// OFF.
                /// </summary>
                public enum ONOFF
                {
                    ON,
                    OFF
                }
                /// <summary>
                /// Per-index settings that the two methods below turn into option text. The rebuild
                /// loop calls the rebuild renderer for RebuildWithOptions, and the SET loop calls
                /// the SET renderer, once for every selected index.
                /// </summary>
                public class RebuildSETOption
                {
                    /// <summary>
                    /// NONE has value 0 and is the default; the chosen member name is written into
                    /// the partition clause as it stands.
                    /// </summary>
                    public enum DataCompression
                    {
                        NONE,
                        ROW,
                        PAGE
                    }
                    public ONOFF PAD_INDEX { get; set; }
                    /// <summary>
                    /// Written as a plain integer; only values above zero are rendered, and no
                    /// upper bound is checked here.
                    /// </summary>
                    public int FILLFACTOR { get; set; }
                    public ONOFF SORT_IN_TEMPDB { get; set; }
                    public ONOFF IGNORE_DUP_KEY { get; set; }
                    public ONOFF STATISTICS_NORECOMPUTE { get; set; }
                    public ONOFF ONLINE { get; set; }
                    public ONOFF ALLOW_ROW_LOCKS { get; set; }
                    public ONOFF ALLOW_PAGE_LOCKS { get; set; }
                    /// <summary>
                    /// Rendered only when above zero, so the default 0 leaves MAXDOP out of the
                    /// WITH list.
                    /// </summary>
                    public int MAXDOP { get; set; }
                    public DataCompression DATA_COMPRESSION { get; set; }
                    /// <summary>
                    /// Gates the whole DATA_COMPRESSION clause: when it is false, neither the
                    /// compression value nor the partition value is rendered.
                    /// </summary>
                    public bool OnPartition { get; set; }
                    /// <summary>
                    /// Inserted between the parentheses without checks; for example, PAGE with "1,
                    /// 3" renders "DATA_COMPRESSION = PAGE ON PARTITIONS (1, 3)". A null value
                    /// concatenates as empty and gives "()".
                    /// </summary>
                    public string OnPartitionValue { get; set; }

                    /// <summary>
                    /// Builds the WITH list for ALTER INDEX ... REBUILD from these settings, e.g.
                    /// FILLFACTOR 80, MAXDOP 0, all ONOFF at default OFF and OnPartition false
                    /// gives "FILLFACTOR = 80, ONLINE = OFF, SORT_IN_TEMPDB = OFF, PAD_INDEX = OFF,
                    /// STATISTICS_NORECOMPUTE = OFF, ALLOW_ROW_LOCKS = OFF, ALLOW_PAGE_LOCKS =
                    /// OFF".
                    /// </summary>
                    public string getRebuildIndexOption()
                    {
                        // Fragments are joined in the order they are added, so the WITH list
                        // always follows this fixed order, whichever options are set.
                        System.Collections.Generic.List<string> resultList = new System.Collections.Generic.List<string>();
                        // Zero or negative FILLFACTOR is left out so the server default applies.
                        if (FILLFACTOR > 0)
                        {
                            resultList.Add("FILLFACTOR = " + FILLFACTOR.ToString());
                        }

                        // IGNORE_DUP_KEY is emitted only when ON; OFF is never written.
                        if (IGNORE_DUP_KEY == ONOFF.ON)
                        {
                            resultList.Add("IGNORE_DUP_KEY = ON");
                        }

                        // Enum names are written as the option values, so the ONOFF members must
                        // stay spelled ON and OFF.
                        resultList.Add("ONLINE = " + ONLINE.ToString());
                        // These six settings are always written, so the returned text is never
                        // empty, even when FILLFACTOR, MAXDOP and the partition clause are all
                        // left out.
                        resultList.Add("SORT_IN_TEMPDB = " + SORT_IN_TEMPDB.ToString());
                        resultList.Add("PAD_INDEX = " + PAD_INDEX.ToString());
                        resultList.Add("STATISTICS_NORECOMPUTE = " + STATISTICS_NORECOMPUTE.ToString());
                        resultList.Add("ALLOW_ROW_LOCKS = " + ALLOW_ROW_LOCKS.ToString());
                        resultList.Add("ALLOW_PAGE_LOCKS = " + ALLOW_PAGE_LOCKS.ToString());
                        // MAXDOP 0 or less is omitted.
                        if (MAXDOP > 0)
                        {
                            resultList.Add("MAXDOP = " + MAXDOP.ToString());
                        }
                        // DATA_COMPRESSION is written only together with a partition clause;
                        // without OnPartition the compression setting is ignored, and
                        // OnPartitionValue is inserted as given.
                        if (OnPartition == true)
                        {
                            resultList.Add("DATA_COMPRESSION = " + DATA_COMPRESSION.ToString() + " ON PARTITIONS (" + OnPartitionValue + ")");
                        }

                        // Entries are separated by comma and space. FILLFACTOR 90, MAXDOP 4 and
                        // everything else OFF give "FILLFACTOR = 90, ONLINE = OFF, SORT_IN_TEMPDB
                        // = OFF, PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, ALLOW_ROW_LOCKS =
                        // OFF, ALLOW_PAGE_LOCKS = OFF, MAXDOP = 4".
                        return System.String.Join(", ", resultList.ToArray());
                    }

                    /// <summary>
                    /// Builds the SET list for ALTER INDEX ... SET; only these options are
                    /// included, e.g. defaults give "STATISTICS_NORECOMPUTE = OFF, ALLOW_ROW_LOCKS
                    /// = OFF, ALLOW_PAGE_LOCKS = OFF".
                    /// </summary>
                    public string getSETIndexOption()
                    {
                        // FILLFACTOR, ONLINE, SORT_IN_TEMPDB, PAD_INDEX, MAXDOP and the
                        // compression settings are not read here, so changing them has no effect
                        // on SetIndexOptions.
                        System.Collections.Generic.List<string> resultList = new System.Collections.Generic.List<string>();

                        if (IGNORE_DUP_KEY == ONOFF.ON)
                        {
                            // Placed first when present: IGNORE_DUP_KEY ON with the rest OFF gives
                            // "IGNORE_DUP_KEY = ON, STATISTICS_NORECOMPUTE = OFF, ALLOW_ROW_LOCKS
                            // = OFF, ALLOW_PAGE_LOCKS = OFF".
                            resultList.Add("IGNORE_DUP_KEY = ON");
                        }
                        
                        resultList.Add("STATISTICS_NORECOMPUTE = " + STATISTICS_NORECOMPUTE.ToString());
                        resultList.Add("ALLOW_ROW_LOCKS = " + ALLOW_ROW_LOCKS.ToString());
                        resultList.Add("ALLOW_PAGE_LOCKS = " + ALLOW_PAGE_LOCKS.ToString());

                        // Always holds at least the three statistics and lock entries, so the
                        // result is never empty.
                        return System.String.Join(", ", resultList.ToArray());
                    }
                }


                /// <summary>
                /// Passed to the helpers, which return without running anything when it is blank.
                /// The loops still count such an entry and include it in the progress percentage.
                /// </summary>
                public string IndexName { get; set; }
                public string IndexType { get; set; }
                /// <summary>
                /// Only selected entries are acted on and counted. The number of selected entries,
                /// taken before each index loop, is the divisor for the percentage.
                /// </summary>
                public bool IsSelected { get; set; }
                /// <summary>
                /// Used by Defragmentation to choose between rebuild and reorganise.
                /// </summary>
                public double FragLevelPercent { get; set; }
                /// <summary>
                /// Needed for RebuildWithOptions and SetIndexOptions; a null value there throws and
                /// the table is reported as an error.
                /// </summary>
                public RebuildSETOption RebuildSetIndexOption { get; set; }
            }

            /// <summary>
            /// Passed to the script builders as it stands; the Oracle index and trigger scripts do
            /// not take it.
            /// </summary>
            public string TableName { get; set; }
            /// <summary>
            /// An unselected table raises no events and adds nothing to TotalOperation or
            /// TotalSuccess.
            /// </summary>
            public bool IsSelected { get; set; }
            /// <summary>
            /// Read by every process except UpdateStatistics. A null list makes the LINQ Count call
            /// throw, and the per-table catch reports that as an error for the table.
            /// </summary>
            public System.Collections.Generic.List<TableIndexDetails> IndexInfo { get; set; }
        }

        /// <summary>
        /// Holds one run's state: the input object, a single reused event args instance, the four
        /// counters and the cancel flag. Events are raised directly from the loops, so handlers run
        /// on the thread that called PerformIndexManagamentOperation and block it until they
        /// return.
        /// </summary>
        public class IndexManagement
        {
            /// <summary>
            /// Progress payload for one step; Success is free text that Status also rewrites.
            /// </summary>
            public class IndexManagementEventArgs : System.EventArgs
            {
                /// <summary>
                /// The loops in this class assign only Successful, IndexProcessed and Error. The
                /// other values are available to callers and to the Success mapping in the Status
                /// setter.
                /// </summary>
                public enum ProgressStatus
                {
                    None,
                    InProgress,
                    Successful,
                    Error,
                    Warning,
                    Computing,
                    IndexProcessed
                }

                public IndexManagementEventArgs() { }
                /// <summary>
                /// Assigns the backing fields directly and bypasses the Status setter, so the
                /// Success text given here is kept even when Status is Error or Successful.
                /// </summary>
                public IndexManagementEventArgs(string Action, string Success, string Message, bool IsNewaction, ProgressStatus Status)
                {
                    m_Action = Action;
                    m_Success = Success;
                    m_Message = Message;
                    m_IsNewAction = IsNewaction;
                    m_Status = Status;
                }

                /// <summary>
                /// These defaults equal what Clear restores, so a fresh instance and a cleared one
                /// look the same to a handler.
                /// </summary>
                private bool m_IsNewAction = false;
                private ProgressStatus m_Status = ProgressStatus.None;
                private string m_Action = string.Empty;
                private string m_Success = string.Empty;
                private string m_Message = string.Empty;

                public string Action
                {
                    get { return m_Action; }
                    set { m_Action = value; }
                }

                /// <summary>
                /// The loops write text such as "0% Complete" or "50% Complete" here; a later
                /// Status assignment before the same raise replaces it.
                /// </summary>
                public string Success
                {
                    get { return m_Success; }

                    set { m_Success = value; }
                }

                /// <summary>
                /// Carries per-entry counts such as "2 indexes rebuilt", or the exception message
                /// on Error; the process-complete event sets it empty.
                /// </summary>
                public string Message
                {
                    get { return m_Message; }
                    set { m_Message = value; }
                }

                /// <summary>
                /// Set true for the process start, table start and process end events. Clear resets
                /// it after every raise, so per-index progress events and the IndexProcessed event
                /// go out with false.
                /// </summary>
                public bool IsNewAction
                {
                    get { return m_IsNewAction; }
                    set { m_IsNewAction = value; }
                }

                public ProgressStatus Status
                {
                    get { return m_Status; }
                    // Setting Status overwrites Success for Error, InProgress, Successful,
                    // IndexProcessed and Warning, so any Success text set before this assignment
                    // is lost; None and Computing leave Success as it was.
                    set
                    {
                        m_Status = value;
                        switch (m_Status)
                        {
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
                            case ProgressStatus.IndexProcessed:
                                {
                                    m_Success = "Success";
                                    break;
                                }
                            case ProgressStatus.Warning:
                                {
                                    m_Success = "Warning";
                                    break;
                                }
                        }
                    }
                }

                /// <summary>
                /// Called by OnIndexProcess after each raise. It writes the fields directly, so no
                /// Success mapping runs and Status returns to None.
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
            /// Overall result raised once per run; Success is derived only from Status.
            /// </summary>
            public class IndexManagementCompletedEventArgs : System.EventArgs
            {
                /// <summary>
                /// PerformIndexManagamentOperation picks one value from TotalError, TotalWarning
                /// and CancelOperation, and the Status setter derives Success from it.
                /// </summary>
                public enum eOverallProgressStatus
                {
                    OperationCancelled,
                    CompletedSuccessfully,
                    CompletedWithErrors
                }
                public IndexManagementCompletedEventArgs()
                {
                }
                private string m_Action = string.Empty;
                /// <summary>
                /// Only the Status setter writes this field, so Success stays empty until Status is
                /// assigned and is empty again for OperationCancelled.
                /// </summary>
                private string m_Success = string.Empty;
                /// <summary>
                /// Defaults to CompletedSuccessfully but Success stays empty until Status is
                /// assigned.
                /// </summary>
                private eOverallProgressStatus m_Status = eOverallProgressStatus.CompletedSuccessfully;

                public string Action
                {
                    get { return m_Action; }

                    set { m_Action = value; }
                }

                /// <summary>
                /// Read-only for callers; assign Status to change it.
                /// </summary>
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

            /// <summary>
            /// Raised for every step. Handlers get the shared args instance, which is cleared as
            /// soon as they return, so anything needed later must be copied out during the call.
            /// </summary>
            public event IndexManagementHandler IndexManagementOperation;
            public delegate void IndexManagementHandler(object sender, IndexManagementEventArgs e);
            /// <summary>
            /// Raised once per PerformIndexManagamentOperation call, from its finally block, with a
            /// new args instance each time.
            /// </summary>
            public event IndexManagementCompletedHandler IndexManagementOperationCompleted;
            public delegate void IndexManagementCompletedHandler(object sender, IndexManagementCompletedEventArgs e);

            /// <summary>
            /// A single args instance reused for every progress event in the run; each loop sets
            /// Action, Success, Message, IsNewAction and Status on it just before raising.
            /// </summary>
            private IndexManagementEventArgs _IndexManagementEventArgs;
            private IndexManagementObjects _IndexManagementObjects;
            /// <summary>
            /// Checked between tables and between indexes; an index command already running is not
            /// interrupted.
            /// </summary>
            public bool CancelOperation { get; set; }

            /// <summary>
            /// Set by LoadTableIndexes and not changed afterwards; it is the expected number of
            /// steps, which a caller can compare with the other counters.
            /// </summary>
            public int TotalOperation { get; set; }
            /// <summary>
            /// Counts the process start, each table that finishes, and one more in the finally
            /// block of PerformIndexManagamentOperation. With 3 selected tables and no errors it
            /// reaches 1 + 3 + 1 = 5, equal to TotalOperation.
            /// </summary>
            public int TotalSuccess { get; set; }
            /// <summary>
            /// Counts a failed load, each failed table, and one more when a process loop ends
            /// through its outer catch, as cancellation between tables does. Any nonzero value
            /// makes the completed status CompletedWithErrors.
            /// </summary>
            public int TotalError { get; set; }
            /// <summary>
            /// Only read here, when choosing the completed status; a nonzero value set by a caller
            /// turns the result into CompletedWithErrors.
            /// </summary>
            public int TotalWarning { get; set; }

            /// <summary>
            /// Counters start at zero; the instance keeps adding to them, so a second run on the
            /// same object continues from the earlier totals.
            /// </summary>
            public IndexManagement(IndexManagementObjects _IndexMaintenanceObjects)
            {
                // The object is kept by reference, so later edits made by the caller are seen by
                // the run.
                this._IndexManagementObjects = _IndexMaintenanceObjects;
                this._IndexManagementEventArgs = new IndexManagementEventArgs();
                TotalOperation = 0;
                TotalSuccess = 0;
                TotalError = 0;
                TotalWarning = 0;
            }

            protected virtual void OnIndexProcess(IndexManagementEventArgs IndexMaintenanceOperationArg)
            {
                if (IndexManagementOperation != null)
                {
                    // A handler that throws leaves this method before Clear runs, so the shared
                    // args keep their values. Inside a per-table try, that exception is counted as
                    // the table's error.
                    IndexManagementOperation(this, IndexMaintenanceOperationArg);
                }
                // The same args instance is reused for every event, so it is cleared right after
                // handlers run; a handler that keeps the reference will see it emptied, and the
                // next event starts with empty Action, Success, Message and IsNewAction false
                // unless the caller sets them again.
                IndexMaintenanceOperationArg.Clear();
            }

            protected virtual void OnIndexProcessCompleted(IndexManagementCompletedEventArgs IndexMaintenanceOperationCompleteArg)
            {
                if (IndexManagementOperationCompleted != null)
                {
                    // The completed args are not cleared after raising, because each run makes a
                    // new instance.
                    IndexManagementOperationCompleted(this, IndexMaintenanceOperationCompleteArg);
                }
            }

            /// <summary>
            /// Entry point: counts the selected tables, runs the chosen process and always raises
            /// the completed event.
            /// </summary>
            public void PerformIndexManagamentOperation()
            {
                try
                {
                    //Load List of tables and Indexes
                    this.LoadTableIndexes();
                    // LoadTableIndexes catches its own errors, so the process step always runs
                    // after it, even when counting failed.
                    this.IndexMaintenanceProcess();
                }
                finally
                {
                    // Runs in the finally block, so the completed event is raised and TotalSuccess
                    // is bumped even when loading or processing threw; exceptions not caught
                    // inside still propagate to the caller after the event.
                    TotalSuccess = TotalSuccess + 1;
                    IndexManagementCompletedEventArgs _MgmtComplete = new IndexManagementCompletedEventArgs();
                   
                    // Action depends only on CancelOperation, while Status also looks at the
                    // counters. A cancelled run with a table error therefore reads "Index
                    // Operation Cancelled" with CompletedWithErrors.
                    if (CancelOperation)
                    {
                        _MgmtComplete.Action = "Index Operation Cancelled";
                    }
                    else
                    {
                        _MgmtComplete.Action = "Index Operation Completed";
                    }

                    // Errors or warnings take priority over cancellation: a cancelled run that
                    // also recorded an error reports CompletedWithErrors, not OperationCancelled.
                    _MgmtComplete.Status = (TotalError > 0 || TotalWarning > 0) ? IndexManagementCompletedEventArgs.eOverallProgressStatus.CompletedWithErrors : ((this.CancelOperation) ? IndexManagementCompletedEventArgs.eOverallProgressStatus.OperationCancelled : IndexManagementCompletedEventArgs.eOverallProgressStatus.CompletedSuccessfully);
                    // The cancel check between tables throws and adds to TotalError.
                    // OperationCancelled is therefore reported only when the flag turns true after
                    // the check made for the last table, for example during the last table's index
                    // loop.
                    this.OnIndexProcessCompleted(_MgmtComplete);
                }
            }

            #region Supporting Procedures
            /// <summary>
            /// Counts selected tables into TotalOperation; it runs no database command and does not
            /// fill TableList.
            /// </summary>
            private void LoadTableIndexes()
            {
                try
                {
                    // A null TableList throws here; the error is reported and the process step
                    // that follows then throws too.
                    foreach (TableInfo _TableInfo in this._IndexManagementObjects.TableList)
                    {
                        if (_TableInfo.IsSelected == true)
                        {
                            TotalOperation = TotalOperation + 1;
                        }
                    }

                    // Example: 3 selected tables give TotalOperation = 5, the two extra counting
                    // the load step and the start of the chosen process.
                    TotalOperation = TotalOperation + 2; // +2 because it includes the 'Loading tables Indexes' and the other one is the start of the Defragmentation Procedure as well
                }
                catch (System.Exception ex)
                {
                    // On failure the partial count stays and the +2 is not added; for example, a
                    // null TableList leaves TotalOperation at 0.
                    TotalError = TotalError + 1;
                    _IndexManagementEventArgs.Message = ex.Message;
                    _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Error;
                    // The shared args are still empty at this point, so this error event carries
                    // only the message and Success "Error".
                    this.OnIndexProcess(_IndexManagementEventArgs);
                }
            }

            /// <summary>
            /// Each process method raises its start event and adds to TotalSuccess before its try
            /// block. An exception at that point is not caught by the process and reaches
            /// PerformIndexManagamentOperation.
            /// </summary>
            private void IndexMaintenanceProcess()
            {
                // Any process type not listed does nothing, and the run still completes
                // successfully.
                switch (_IndexManagementObjects.IndexProcessType)
                {
                    case eIndexManagementProcess.ReorganiseIndexes:
                        {
                            this.ReorganiseIndexesProcess();
                        }
                        break;
                    case eIndexManagementProcess.UpdateStatistics:
                        {
                            this.UpdateIndexStatisticsProcess();
                        }
                        break;
                    case eIndexManagementProcess.Defragmentation:
                        {
                            this.DefragmentationProcess();
                        }
                        break;
                    case eIndexManagementProcess.RebuildIndexes:
                    // Both share one loop; the loop itself decides whether options are applied.
                    case eIndexManagementProcess.RebuildWithOptions:
                        {
                            this.RebuildIndexesProcess();
                        }
                        break;
                    case eIndexManagementProcess.DisableIndexes:
                        {
                            this.DisableIndexProcess();
                        }
                        break;
                    case eIndexManagementProcess.SetIndexOptions:
                        {
                            this.SetIndexOptionProcess();
                        }
                        break;
                    case eIndexManagementProcess.DisableConstraints:
                        {
                            this.DisableEnableConstraintsProcess(false);
                        }
                        break;
                    case eIndexManagementProcess.EnableConstraints:
                        {
                            this.DisableEnableConstraintsProcess(true);
                        }
                        break;
                    case eIndexManagementProcess.DisableTriggers:
                        {
                            this.DisableEnableTriggersProcess(false);
                        }
                        break;
                    case eIndexManagementProcess.EnableTriggers:
                        {
                            this.DisableEnableTriggersProcess(true);
                        }
                        break;
                }
            }

            /// <summary>
            /// For example, 30 or 29.5 reorganises and 30.5 rebuilds; a NaN value compares false
            /// and reorganises.
            /// </summary>
            private void DefragTableIndex(string TableName, string IndexName, double FragValue)
            {
                // Fragmentation above 30 percent rebuilds; 30 or less, including 0, reorganises
                // (coalesces on Oracle).
                if (FragValue > 30)
                {
                    this.RebuildIndex(TableName, IndexName);
                }
                else
                {
                    this.ReorganiseIndex(TableName, IndexName);
                }
            }

            private void RebuildIndex(string TableName, string IndexName)
            {
                // Blank or whitespace-only names are skipped silently without counting as an
                // error; a null name throws on Trim and is reported by the caller's catch.
                if (IndexName.Trim() == string.Empty)
                {
                    return;
                }

                string ExecStr = string.Empty;

                // The online rebuild is tried first; any failure, whatever its cause, falls back
                // to an offline rebuild, and a failure there propagates to the per-table catch in
                // the caller.
                if (_IndexManagementObjects.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    try
                    {
                        ExecStr = ControlClass.clsScript.SQLScript.ObjectOperations.RebuildIndexOnline(TableName, IndexName);
                        // The return value of ExecuteCmdBool is not read here, so only an
                        // exception sends the rebuild to the offline attempt.
                        VellaTro.ControlClass.clsExecution.ExecuteCmdBool(ControlClass.clsGlobal.eDBConnectionType.SQL, _IndexManagementObjects.ConnectionString, ExecStr);
                    }
                    catch (System.Exception)
                    {
                        // If this second attempt throws, the exception leaves RebuildIndex, and
                        // the caller's per-table catch skips the remaining indexes of that table.
                        ExecStr = ControlClass.clsScript.SQLScript.ObjectOperations.RebuildIndexoffline(TableName, IndexName);
                        VellaTro.ControlClass.clsExecution.ExecuteCmdBool(ControlClass.clsGlobal.eDBConnectionType.SQL, _IndexManagementObjects.ConnectionString, ExecStr);
                    }
                }
                else
                {
                    // Oracle scripts take only the index name, so TableName is not used on this
                    // branch.
                    try
                    {
                        ExecStr = ControlClass.clsScript.ORACLEScript.ObjectOperations.RebuildIndexOnline(IndexName);
                        VellaTro.ControlClass.clsExecution.ExecuteCmdBool(ControlClass.clsGlobal.eDBConnectionType.ORACLE, _IndexManagementObjects.ConnectionString, ExecStr);
                    }
                    catch (System.Exception)
                    {
                        ExecStr = ControlClass.clsScript.ORACLEScript.ObjectOperations.RebuildIndexoffline(IndexName);
                        VellaTro.ControlClass.clsExecution.ExecuteCmdBool(ControlClass.clsGlobal.eDBConnectionType.ORACLE, _IndexManagementObjects.ConnectionString, ExecStr);
                    }
                }
            }

            /// <summary>
            /// Runs one statement with no fallback. A failure propagates to the calling loop's
            /// per-table catch, so the remaining selected indexes of that table are skipped.
            /// </summary>
            private void ReorganiseIndex(string TableName, string IndexName)
            {
                if (IndexName.Trim() == string.Empty)
                {
                    return;
                }

                string ExecStr = string.Empty;
                if (_IndexManagementObjects.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    ExecStr = ControlClass.clsScript.SQLScript.ObjectOperations.ReorganiseIndex(TableName, IndexName);
                    VellaTro.ControlClass.clsExecution.ExecuteCmdBool(ControlClass.clsGlobal.eDBConnectionType.SQL, _IndexManagementObjects.ConnectionString, ExecStr);
                }
                else
                {
                    // Takes only the index name, so TableName is not passed on the Oracle branch.
                    ExecStr = ControlClass.clsScript.ORACLEScript.ObjectOperations.CoalesceIndex(IndexName);
                    VellaTro.ControlClass.clsExecution.ExecuteCmdBool(ControlClass.clsGlobal.eDBConnectionType.ORACLE, _IndexManagementObjects.ConnectionString, ExecStr);
                }
            }

            /// <summary>
            /// Acts on a whole table. Unlike the index helpers it has no blank-name check, so an
            /// empty TableName reaches the script builder unchanged.
            /// </summary>
            private void UpdateIndexStatistics(string TableName)
            {
                string ExecStr = string.Empty;
                // Only SQL Server is handled; on Oracle nothing runs yet the table is still
                // reported as processed.
                if (_IndexManagementObjects.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    ExecStr = ControlClass.clsScript.SQLScript.ObjectOperations.UpdateIndexStatistics(TableName);
                    VellaTro.ControlClass.clsExecution.ExecuteCmdBool(ControlClass.clsGlobal.eDBConnectionType.SQL, _IndexManagementObjects.ConnectionString, ExecStr);
                }
            }

            /// <summary>
            /// SETOption is the text from getSETIndexOption and is passed to the script builder as
            /// it stands.
            /// </summary>
            private void SetIndexOption(string TableName, string IndexName, string SETOption)
            {
                if (IndexName.Trim() == string.Empty)
                {
                    return;
                }

                string ExecStr = string.Empty;
                // SQL Server only; on Oracle the call is a no-op but still counted as done by the
                // caller.
                if (_IndexManagementObjects.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    ExecStr = ControlClass.clsScript.SQLScript.ObjectOperations.SetIndexOption(TableName, IndexName, SETOption);
                    VellaTro.ControlClass.clsExecution.ExecuteCmdBool(ControlClass.clsGlobal.eDBConnectionType.SQL, _IndexManagementObjects.ConnectionString, ExecStr);
                }
            }

            /// <summary>
            /// rebuildOption is the WITH list text from getRebuildIndexOption; the caller builds it
            /// before this method's blank-name check runs.
            /// </summary>
            private void RebuildIndexwithOption(string TableName, string IndexName, string rebuildOption)
            {
                if (IndexName.Trim() == string.Empty)
                {
                    return;
                }

                string ExecStr = string.Empty;
                // SQL Server only; Oracle connections skip the rebuild silently.
                if (_IndexManagementObjects.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    ExecStr = ControlClass.clsScript.SQLScript.ObjectOperations.RebuildIndexwthOption(TableName, IndexName, rebuildOption);
                    VellaTro.ControlClass.clsExecution.ExecuteCmdBool(ControlClass.clsGlobal.eDBConnectionType.SQL, _IndexManagementObjects.ConnectionString, ExecStr);
                }
            }

            /// <summary>
            /// Returns silently for a blank name, so the loop still counts such an entry as
            /// disabled.
            /// </summary>
            private void DisableIndex(string TableName, string IndexName)
            {
                if (IndexName.Trim() == string.Empty)
                {
                    return;
                }
                string ExecStr = string.Empty;
                // SQL Server only; Oracle connections skip the disable silently.
                if (_IndexManagementObjects.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    ExecStr = ControlClass.clsScript.SQLScript.ObjectOperations.DisableIndex(TableName, IndexName);
                    VellaTro.ControlClass.clsExecution.ExecuteCmdBool(ControlClass.clsGlobal.eDBConnectionType.SQL, _IndexManagementObjects.ConnectionString, ExecStr);
                }
            }

            /// <summary>
            /// EnableConstraint picks the enable or the disable script on both platforms, and both
            /// builders receive the table name and the constraint name.
            /// </summary>
            private void DisableEnableConstraint(string TableName, string ConstraintName, bool EnableConstraint)
            {
                if (ConstraintName.Trim() == string.Empty)
                {
                    return;
                }

                string ExecStr = string.Empty;
                if (_IndexManagementObjects.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    ExecStr = (EnableConstraint) ? ControlClass.clsScript.SQLScript.ObjectOperations.EnableTableConstraints(TableName, ConstraintName) : ControlClass.clsScript.SQLScript.ObjectOperations.DisableTableConstraints(TableName, ConstraintName);
                    VellaTro.ControlClass.clsExecution.ExecuteCmdBool(ControlClass.clsGlobal.eDBConnectionType.SQL, _IndexManagementObjects.ConnectionString, ExecStr);
                }
                else
                {
                    ExecStr = (EnableConstraint) ? ControlClass.clsScript.ORACLEScript.ObjectOperations.EnableTableConstraints(TableName, ConstraintName) : ControlClass.clsScript.ORACLEScript.ObjectOperations.DisableTableConstraints(TableName, ConstraintName);
                    VellaTro.ControlClass.clsExecution.ExecuteCmdBool(ControlClass.clsGlobal.eDBConnectionType.ORACLE, _IndexManagementObjects.ConnectionString, ExecStr);
                }
            }

            /// <summary>
            /// Same shape as DisableEnableConstraint, except that the Oracle branch identifies the
            /// trigger by its name alone.
            /// </summary>
            private void DisableEnableTriggers(string TableName, string TriggerName, bool EnableTrigger)
            {
                if (TriggerName.Trim() == string.Empty)
                {
                    return;
                }

                string ExecStr = string.Empty;
                if (_IndexManagementObjects.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    ExecStr = (EnableTrigger) ? ControlClass.clsScript.SQLScript.ObjectOperations.EnableTableTriggers(TableName, TriggerName) : ControlClass.clsScript.SQLScript.ObjectOperations.DisableTableTriggers(TableName, TriggerName);
                    VellaTro.ControlClass.clsExecution.ExecuteCmdBool(ControlClass.clsGlobal.eDBConnectionType.SQL, _IndexManagementObjects.ConnectionString, ExecStr);
                }
                else
                {
                    // Oracle trigger scripts take only the trigger name, so TableName is unused on
                    // this branch.
                    ExecStr = (EnableTrigger) ? ControlClass.clsScript.ORACLEScript.ObjectOperations.EnableTriggers(TriggerName) : ControlClass.clsScript.ORACLEScript.ObjectOperations.DisableTriggers(TriggerName);
                    VellaTro.ControlClass.clsExecution.ExecuteCmdBool(ControlClass.clsGlobal.eDBConnectionType.ORACLE, _IndexManagementObjects.ConnectionString, ExecStr);
                }
            }
            #endregion

            #region IndexMaintenanceProcess
            /// <summary>
            /// Raises a start event, then for each selected table a table-start event at 0%, one
            /// progress event per selected index and an IndexProcessed event. The finally block
            /// raises the last event, completion or error. An index error ends its table with an
            /// Error event, and the loop moves on to the next table.
            /// </summary>
            private void DefragmentationProcess()
            {
                _IndexManagementEventArgs.Action = "Index Defragmentation Process Initialized";
                _IndexManagementEventArgs.IsNewAction = true;
                _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Successful;
                this.OnIndexProcess(_IndexManagementEventArgs);
                // Counts the start step toward TotalSuccess before any table is touched.
                TotalSuccess = TotalSuccess + 1;

                try
                {
                    foreach (TableInfo _TableInfo in this._IndexManagementObjects.TableList)
                    {
                        // Cancellation between tables throws so the outer catch reports "Operation
                        // Cancelled" as an error and counts it in TotalError.
                        if (this.CancelOperation == true)
                        {
                            // Thrown outside the per-table try, so the outer catch ends the whole
                            // loop: the remaining tables are skipped and the completion text is
                            // never set.
                            throw new System.Exception("Operation Cancelled");
                        }
                        try
                        {
                            if (_TableInfo.IsSelected == true)
                            {
                                // Reset for each table, so the percentage starts again from zero
                                // at every table.
                                int CountOfIndex = 0;
                                _IndexManagementEventArgs.IsNewAction = true;
                                _IndexManagementEventArgs.Action = string.Format("Defragging indexes in {0}", _TableInfo.TableName);
                                _IndexManagementEventArgs.Success = string.Format("{0}% Complete", 0);
                                this.OnIndexProcess(_IndexManagementEventArgs);

                                // Selected indexes are counted once up front, so the percentage
                                // below is measured against that fixed total.
                                int _CountOfSelectedIndex = _TableInfo.IndexInfo.Count(cnt => cnt.IsSelected == true);
                                foreach (TableInfo.TableIndexDetails _IndexDetails in _TableInfo.IndexInfo)
                                {
                                    // Cancelling inside a table only breaks the index loop; the
                                    // table is still reported as processed and counted as a
                                    // success.
                                    if (this.CancelOperation == true)
                                    {
                                        break;
                                    }
                                    if (_IndexDetails.IsSelected == true)
                                    {
                                        // An exception from the helper jumps to the per-table
                                        // catch, so CountOfIndex stops and no IndexProcessed event
                                        // is raised for this table.
                                        this.DefragTableIndex(_TableInfo.TableName, _IndexDetails.IndexName, _IndexDetails.FragLevelPercent);
                                        CountOfIndex = CountOfIndex + 1;
                                        _IndexManagementEventArgs.Message = string.Format("{0} indexes defragged", CountOfIndex);
                                        // Integer percentage, e.g. 2 of 3 selected gives 66; the
                                        // divisor is never zero here because this line only runs
                                        // when at least one index is selected.
                                        _IndexManagementEventArgs.Success = string.Format("{0}% Complete", ((CountOfIndex * 100) / _CountOfSelectedIndex));
                                        this.OnIndexProcess(_IndexManagementEventArgs);
                                    }

                                }
                                // Also sent when no index was selected, so a table with nothing to
                                // do is reported as processed.
                                _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.IndexProcessed;
                                // The previous raise cleared the shared args, so this event
                                // carries an empty Action and Message, Success "Success" from the
                                // Status setter, and IsNewAction false.
                                this.OnIndexProcess(_IndexManagementEventArgs);
                                TotalSuccess = TotalSuccess + 1;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // After a table error the loop continues with the next table; work
                            // already done on earlier indexes of this table is not undone.
                            TotalError = TotalError + 1;
                            _IndexManagementEventArgs.Message = ex.Message;
                            _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Error;
                            // Action was cleared by an earlier raise, so this error event usually
                            // shows only the exception message.
                            this.OnIndexProcess(_IndexManagementEventArgs);
                        }
                    }

                    // Reached only when the loop finishes; the finally block then raises whichever
                    // event was prepared, completion or error.
                    _IndexManagementEventArgs.IsNewAction = true;
                    _IndexManagementEventArgs.Action = "Index Defragmentation Process Complete";
                    _IndexManagementEventArgs.Message = string.Empty;
                    _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Successful;
                }
                catch (System.Exception ex)
                {
                    // Also reached when an event handler throws inside the per-table catch; the
                    // message then comes from that handler's exception.
                    TotalError = TotalError + 1;
                    _IndexManagementEventArgs.Message = ex.Message;
                    _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    // Raised in every outcome, so listeners always get a final event for the
                    // process.
                    this.OnIndexProcess(_IndexManagementEventArgs);
                }
            }

            /// <summary>
            /// Follows the same event and counting pattern as DefragmentationProcess. Every
            /// selected index is rebuilt, with or without options, whatever its fragmentation
            /// value.
            /// </summary>
            private void RebuildIndexesProcess()
            {
                _IndexManagementEventArgs.Action = "Rebuild Index Process Initialized";
                _IndexManagementEventArgs.IsNewAction = true;
                _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Successful;
                this.OnIndexProcess(_IndexManagementEventArgs);
                TotalSuccess = TotalSuccess + 1;

                try
                {
                    foreach (TableInfo _TableInfo in this._IndexManagementObjects.TableList)
                    {
                        if (this.CancelOperation == true)
                        {
                            throw new System.Exception("Operation Cancelled");
                        }

                        if (_TableInfo.IsSelected == true)
                        {
                            try
                            {
                                int CountOfIndex = 0;
                                _IndexManagementEventArgs.IsNewAction = true;
                                _IndexManagementEventArgs.Action = string.Format("rebuilding indexes in {0}", _TableInfo.TableName);
                                _IndexManagementEventArgs.Success = string.Format("{0}% Complete", 0);
                                this.OnIndexProcess(_IndexManagementEventArgs);

                                int _CountOfSelectedIndex = _TableInfo.IndexInfo.Count(cnt => cnt.IsSelected == true);
                                foreach (TableInfo.TableIndexDetails _IndexDetails in _TableInfo.IndexInfo)
                                {
                                    if (this.CancelOperation == true)
                                    {
                                        break;
                                    }
                                    if (_IndexDetails.IsSelected == true)
                                    {
                                        // Any type other than RebuildIndexes reaching here is
                                        // treated as RebuildWithOptions.
                                        if (_IndexManagementObjects.IndexProcessType == eIndexManagementProcess.RebuildIndexes)
                                        {
                                            this.RebuildIndex(_TableInfo.TableName, _IndexDetails.IndexName);
                                        }
                                        else
                                        {
                                            // The option text is built even on Oracle connections,
                                            // where RebuildIndexwithOption then runs nothing; a
                                            // null RebuildSetIndexOption throws before the helper
                                            // is called.
                                            this.RebuildIndexwithOption(_TableInfo.TableName, _IndexDetails.IndexName, _IndexDetails.RebuildSetIndexOption.getRebuildIndexOption());

                                        }
                                        CountOfIndex = CountOfIndex + 1;
                                        _IndexManagementEventArgs.Message = string.Format("{0} indexes rebuilt", CountOfIndex);
                                        // Integer division: with 3 selected indexes the events
                                        // read 33, 66 and 100 percent.
                                        _IndexManagementEventArgs.Success = string.Format("{0}% Complete", ((CountOfIndex * 100) / _CountOfSelectedIndex));
                                        this.OnIndexProcess(_IndexManagementEventArgs);
                                    }

                                }
                                _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.IndexProcessed;
                                this.OnIndexProcess(_IndexManagementEventArgs);
                                TotalSuccess = TotalSuccess + 1;
                            }
                            catch (System.Exception ex)
                            {
                                TotalError = TotalError + 1;
                                _IndexManagementEventArgs.Message = ex.Message;
                                _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Error;
                                this.OnIndexProcess(_IndexManagementEventArgs);
                            }
                        }
                    }

                    _IndexManagementEventArgs.IsNewAction = true;
                    _IndexManagementEventArgs.Action = "Rebuild Index Process Complete";
                    _IndexManagementEventArgs.Message = string.Empty;
                    _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Successful;
                }
                catch (System.Exception ex)
                {
                    TotalError = TotalError + 1;
                    _IndexManagementEventArgs.Message = ex.Message;
                    _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    this.OnIndexProcess(_IndexManagementEventArgs);
                }
            }

            /// <summary>
            /// Same pattern as the rebuild loop, but with the reorganise helper; on Oracle the
            /// helper coalesces, and the labels and messages say so.
            /// </summary>
            private void ReorganiseIndexesProcess()
            {
                // Oracle has no reorganise, so its labels say coalesce to match the command used.
                if (_IndexManagementObjects.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    _IndexManagementEventArgs.Action = "Reorganise Index Process Initialized";
                }
                else
                {
                    _IndexManagementEventArgs.Action = "Coalesce Index Process Initialized";
                }
                _IndexManagementEventArgs.IsNewAction = true;
                _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Successful;
                this.OnIndexProcess(_IndexManagementEventArgs);
                TotalSuccess = TotalSuccess + 1;

                try
                {
                    foreach (TableInfo _TableInfo in this._IndexManagementObjects.TableList)
                    {
                        if (this.CancelOperation == true)
                        {
                            throw new System.Exception("Operation Cancelled");
                        }

                        if (_TableInfo.IsSelected == true)
                        {
                            try
                            {
                                int CountOfIndex = 0;
                                _IndexManagementEventArgs.IsNewAction = true;
                                if (_IndexManagementObjects.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                                {
                                    _IndexManagementEventArgs.Action = string.Format("Reorganising indexes in {0}", _TableInfo.TableName);
                                }
                                else
                                {
                                    _IndexManagementEventArgs.Action = string.Format("Coalescing indexes in {0}", _TableInfo.TableName);
                                }
                                _IndexManagementEventArgs.Success = string.Format("{0}% Complete", 0);
                                this.OnIndexProcess(_IndexManagementEventArgs);

                                int _CountOfSelectedIndex = _TableInfo.IndexInfo.Count(cnt => cnt.IsSelected == true);
                                foreach (TableInfo.TableIndexDetails _IndexDetails in _TableInfo.IndexInfo)
                                {
                                    if (this.CancelOperation == true)
                                    {
                                        break;
                                    }
                                    if (_IndexDetails.IsSelected == true)
                                    {
                                        // Unlike RebuildIndex, a failure here is not retried; the
                                        // table ends with an Error event.
                                        this.ReorganiseIndex(_TableInfo.TableName, _IndexDetails.IndexName);
                                        CountOfIndex = CountOfIndex + 1;
                                        if (_IndexManagementObjects.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                                        {
                                            _IndexManagementEventArgs.Message = string.Format("{0} indexes reorganised", CountOfIndex);
                                        }
                                        else
                                        {
                                            _IndexManagementEventArgs.Message = string.Format("{0} indexes coalesced", CountOfIndex);
                                        }
                                        // With 4 selected indexes the events read 25, 50, 75 and
                                        // 100 percent Complete.
                                        _IndexManagementEventArgs.Success = string.Format("{0}% Complete", ((CountOfIndex * 100) / _CountOfSelectedIndex));
                                        this.OnIndexProcess(_IndexManagementEventArgs);
                                    }

                                }
                                _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.IndexProcessed;
                                this.OnIndexProcess(_IndexManagementEventArgs);
                                TotalSuccess = TotalSuccess + 1;
                            }
                            catch (System.Exception ex)
                            {
                                TotalError = TotalError + 1;
                                _IndexManagementEventArgs.Message = ex.Message;
                                _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Error;
                                this.OnIndexProcess(_IndexManagementEventArgs);
                            }
                        }
                    }

                    _IndexManagementEventArgs.IsNewAction = true;
                    if (_IndexManagementObjects.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                    {
                        _IndexManagementEventArgs.Action = "Reorganise Index Process Complete";
                    }
                    else
                    {
                        _IndexManagementEventArgs.Action = "Coalesce Index Process Complete";
                    }
                    _IndexManagementEventArgs.Message = string.Empty;
                    _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Successful;
                }
                catch (System.Exception ex)
                {
                    TotalError = TotalError + 1;
                    _IndexManagementEventArgs.Message = ex.Message;
                    _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    this.OnIndexProcess(_IndexManagementEventArgs);
                }
            }

            /// <summary>
            /// Runs one statement per selected table and has no index loop, so no percentage events
            /// are raised. Each table goes out as a start event, then an IndexProcessed or an Error
            /// event.
            /// </summary>
            private void UpdateIndexStatisticsProcess()
            {
                _IndexManagementEventArgs.Action = "Update Table Statistics Process Initialized";
                _IndexManagementEventArgs.IsNewAction = true;
                _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Successful;
                this.OnIndexProcess(_IndexManagementEventArgs);
                TotalSuccess = TotalSuccess + 1;

                try
                {
                    foreach (TableInfo _TableInfo in this._IndexManagementObjects.TableList)
                    {
                        if (this.CancelOperation == true)
                        {
                            throw new System.Exception("Operation Cancelled");
                        }
                        try
                        {
                            if (_TableInfo.IsSelected == true)
                            {
                                _IndexManagementEventArgs.IsNewAction = true;
                                _IndexManagementEventArgs.Action = string.Format("Updating Index Statistics in {0}", _TableInfo.TableName);
                                // This text is kept only until Status is set, which overwrites
                                // Success with "Success".
                                _IndexManagementEventArgs.Success = "In Progress";
                                this.OnIndexProcess(_IndexManagementEventArgs);
                                // On Oracle this does nothing, but the table is still reported
                                // processed.
                                this.UpdateIndexStatistics(_TableInfo.TableName);
                                // Raised after the statement returns; the Status setter turns
                                // Success into "Success", and the Action text was cleared by the
                                // raise above.
                                _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.IndexProcessed;
                                this.OnIndexProcess(_IndexManagementEventArgs);
                                TotalSuccess = TotalSuccess + 1;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            TotalError = TotalError + 1;
                            _IndexManagementEventArgs.Message = ex.Message;
                            _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Error;
                            this.OnIndexProcess(_IndexManagementEventArgs);
                        }
                    }

                    _IndexManagementEventArgs.IsNewAction = true;
                    _IndexManagementEventArgs.Action = "Update Table Statistics Process Complete";
                    _IndexManagementEventArgs.Message = string.Empty;
                    _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Successful;
                }
                catch (System.Exception ex)
                {
                    TotalError = TotalError + 1;
                    _IndexManagementEventArgs.Message = ex.Message;
                    _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    this.OnIndexProcess(_IndexManagementEventArgs);
                }
            }

            /// <summary>
            /// Applies getSETIndexOption text to each selected index. The text comes from each
            /// entry's own RebuildSetIndexOption, so indexes in one table can get different
            /// settings.
            /// </summary>
            private void SetIndexOptionProcess()
            {
                _IndexManagementEventArgs.Action = "SET Index Option Process Initialized";
                _IndexManagementEventArgs.IsNewAction = true;
                _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Successful;
                this.OnIndexProcess(_IndexManagementEventArgs);
                TotalSuccess = TotalSuccess + 1;

                try
                {
                    foreach (TableInfo _TableInfo in this._IndexManagementObjects.TableList)
                    {
                        if (this.CancelOperation == true)
                        {
                            throw new System.Exception("Operation Cancelled");
                        }

                        if (_TableInfo.IsSelected == true)
                        {
                            try
                            {
                                int CountOfIndex = 0;
                                _IndexManagementEventArgs.IsNewAction = true;
                                _IndexManagementEventArgs.Action = string.Format("Setting index options in {0}", _TableInfo.TableName);
                                _IndexManagementEventArgs.Success = string.Format("{0}% Complete", 0);
                                this.OnIndexProcess(_IndexManagementEventArgs);
                                int _CountOfSelectedIndex = _TableInfo.IndexInfo.Count(cnt => cnt.IsSelected == true);
                                foreach (TableInfo.TableIndexDetails _IndexDetails in _TableInfo.IndexInfo)
                                {
                                    if (this.CancelOperation == true)
                                    {
                                        break;
                                    }
                                    if (_IndexDetails.IsSelected == true)
                                    {
                                        // getSETIndexOption runs before SetIndexOption on every
                                        // platform, so a null RebuildSetIndexOption fails the
                                        // table even on Oracle, where nothing would be executed.
                                        this.SetIndexOption(_TableInfo.TableName, _IndexDetails.IndexName, _IndexDetails.RebuildSetIndexOption.getSETIndexOption());
                                        CountOfIndex = CountOfIndex + 1;
                                        _IndexManagementEventArgs.Message = string.Format("{0} indexes option set", CountOfIndex);
                                        // The divisor is the selected count taken before the loop;
                                        // for example, 2 of 5 gives 40.
                                        _IndexManagementEventArgs.Success = string.Format("{0}% Complete", ((CountOfIndex * 100) / _CountOfSelectedIndex));
                                        this.OnIndexProcess(_IndexManagementEventArgs);
                                    }

                                }
                                _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.IndexProcessed;
                                this.OnIndexProcess(_IndexManagementEventArgs);
                                TotalSuccess = TotalSuccess + 1;
                            }
                            catch (System.Exception ex)
                            {
                                TotalError = TotalError + 1;
                                _IndexManagementEventArgs.Message = ex.Message;
                                _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Error;
                                this.OnIndexProcess(_IndexManagementEventArgs);
                            }
                        }
                    }

                    _IndexManagementEventArgs.IsNewAction = true;
                    _IndexManagementEventArgs.Action = "SET Index Option Process Complete";
                    _IndexManagementEventArgs.Message = string.Empty;
                    _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Successful;
                }
                catch (System.Exception ex)
                {
                    TotalError = TotalError + 1;
                    _IndexManagementEventArgs.Message = ex.Message;
                    _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    this.OnIndexProcess(_IndexManagementEventArgs);
                }
            }

            /// <summary>
            /// Same pattern as the other index loops, but disabling runs only on SQL Server; on
            /// Oracle each selected index is still counted and reported as disabled.
            /// </summary>
            private void DisableIndexProcess()
            {
                _IndexManagementEventArgs.Action = "Disable Index Process Initialized";
                _IndexManagementEventArgs.IsNewAction = true;
                _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Successful;
                this.OnIndexProcess(_IndexManagementEventArgs);
                TotalSuccess = TotalSuccess + 1;

                try
                {
                    foreach (TableInfo _TableInfo in this._IndexManagementObjects.TableList)
                    {
                        if (this.CancelOperation == true)
                        {
                            throw new System.Exception("Operation Cancelled");
                        }
                        if (_TableInfo.IsSelected == true)
                        {
                            try
                            {
                                int CountOfIndex = 0;
                                _IndexManagementEventArgs.IsNewAction = true;
                                _IndexManagementEventArgs.Action = string.Format("Disabling indexes in {0}", _TableInfo.TableName);
                                _IndexManagementEventArgs.Success = string.Format("{0}% Complete", 0);
                                this.OnIndexProcess(_IndexManagementEventArgs);

                                int _CountOfSelectedIndex = _TableInfo.IndexInfo.Count(cnt => cnt.IsSelected == true);
                                // Unlike the other loops, cancellation is not checked per index
                                // here, so all selected indexes of the current table are disabled
                                // before the cancel takes effect.
                                foreach (TableInfo.TableIndexDetails _IndexDetails in _TableInfo.IndexInfo)
                                {
                                    if (_IndexDetails.IsSelected == true)
                                    {
                                        this.DisableIndex(_TableInfo.TableName, _IndexDetails.IndexName);
                                        CountOfIndex = CountOfIndex + 1;
                                        _IndexManagementEventArgs.Message = string.Format("{0} indexes disabled", CountOfIndex);
                                        _IndexManagementEventArgs.Success = string.Format("{0}% Complete", ((CountOfIndex * 100) / _CountOfSelectedIndex));
                                        this.OnIndexProcess(_IndexManagementEventArgs);
                                    }

                                }
                                _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.IndexProcessed;
                                this.OnIndexProcess(_IndexManagementEventArgs);
                                TotalSuccess = TotalSuccess + 1;
                            }
                            catch (System.Exception ex)
                            {
                                TotalError = TotalError + 1;
                                _IndexManagementEventArgs.Message = ex.Message;
                                _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Error;
                                this.OnIndexProcess(_IndexManagementEventArgs);
                            }
                        }
                    }

                    _IndexManagementEventArgs.IsNewAction = true;
                    _IndexManagementEventArgs.Action = "Disable Index Process Complete";
                    _IndexManagementEventArgs.Message = string.Empty;
                    _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Successful;
                }
                catch (System.Exception ex)
                {
                    TotalError = TotalError + 1;
                    _IndexManagementEventArgs.Message = ex.Message;
                    _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    this.OnIndexProcess(_IndexManagementEventArgs);
                }
            }

            /// <summary>
            /// Treats each selected IndexInfo entry as a constraint. The flag chooses both the
            /// statements and every label, and applies alike to all selected tables.
            /// </summary>
            private void DisableEnableConstraintsProcess(bool EnableConstraint)
            {
                if (EnableConstraint == true)
                {
                    _IndexManagementEventArgs.Action = "Enable Constraint Process Initialized";
                }
                else
                {
                    _IndexManagementEventArgs.Action = "Disable Constraint Process Initialized";
                }
                _IndexManagementEventArgs.IsNewAction = true;
                _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Successful;
                this.OnIndexProcess(_IndexManagementEventArgs);
                // Counted even when no table is selected; an empty selection still ends with the
                // completion event.
                TotalSuccess = TotalSuccess + 1;

                try
                {
                    foreach (TableInfo _TableInfo in this._IndexManagementObjects.TableList)
                    {
                        if (this.CancelOperation == true)
                        {
                            throw new System.Exception("Operation Cancelled");
                        }
                        if (_TableInfo.IsSelected == true)
                        {
                            try
                            {
                                int CountOfConstraint = 0;
                                _IndexManagementEventArgs.IsNewAction = true;
                                if (EnableConstraint == true)
                                {
                                    _IndexManagementEventArgs.Action = string.Format("Enabling constraints in {0}", _TableInfo.TableName);
                                }
                                else
                                {
                                    _IndexManagementEventArgs.Action = string.Format("Disabling constraints in {0}", _TableInfo.TableName);
                                }
                                _IndexManagementEventArgs.Success = string.Format("{0}% Complete", 0);
                                this.OnIndexProcess(_IndexManagementEventArgs);

                                // A table with no selected constraints never reaches the division
                                // below, yet still gets an IndexProcessed event and a TotalSuccess
                                // count.
                                int _CountOfSelectedConst = _TableInfo.IndexInfo.Count(cnt => cnt.IsSelected == true);
                                // No cancel check per constraint; cancellation is only seen before
                                // the next table.
                                foreach (TableInfo.TableIndexDetails _ConstraintDetails in _TableInfo.IndexInfo)
                                {
                                    if (_ConstraintDetails.IsSelected == true)
                                    {
                                        // A failing constraint ends this table; constraints
                                        // already switched stay switched.
                                        this.DisableEnableConstraint(_TableInfo.TableName, _ConstraintDetails.IndexName, EnableConstraint);
                                        CountOfConstraint = CountOfConstraint + 1;
                                        if (EnableConstraint == true)
                                        {
                                            _IndexManagementEventArgs.Message = string.Format("{0} constraints enabled", CountOfConstraint);
                                        }
                                        else
                                        {
                                            _IndexManagementEventArgs.Message = string.Format("{0} constraints disabled", CountOfConstraint);
                                        }
                                        _IndexManagementEventArgs.Success = string.Format("{0}% Complete", ((CountOfConstraint * 100) / _CountOfSelectedConst));
                                        this.OnIndexProcess(_IndexManagementEventArgs);
                                    }

                                }
                                _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.IndexProcessed;
                                this.OnIndexProcess(_IndexManagementEventArgs);
                                TotalSuccess = TotalSuccess + 1;
                            }
                            catch (System.Exception ex)
                            {
                                TotalError = TotalError + 1;
                                _IndexManagementEventArgs.Message = ex.Message;
                                _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Error;
                                this.OnIndexProcess(_IndexManagementEventArgs);
                            }
                        }
                    }

                    _IndexManagementEventArgs.IsNewAction = true;
                    if (EnableConstraint == true)
                    {
                        _IndexManagementEventArgs.Action = "Enable Constraint Process Complete";
                    }
                    else
                    {
                        _IndexManagementEventArgs.Action = "Disable Constraint Process Complete";
                    }
                    _IndexManagementEventArgs.Message = string.Empty;
                    _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Successful;
                }
                catch (System.Exception ex)
                {
                    TotalError = TotalError + 1;
                    _IndexManagementEventArgs.Message = ex.Message;
                    _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    // Raises the completion text when the loop ran to its end, or the cancel or
                    // error message set by the outer catch.
                    this.OnIndexProcess(_IndexManagementEventArgs);
                }


            }

            /// <summary>
            /// Mirrors DisableEnableConstraintsProcess for triggers, with the same event sequence,
            /// counters and cancel handling.
            /// </summary>
            private void DisableEnableTriggersProcess(bool EnableTriggers)
            {
                if (EnableTriggers == true)
                {
                    _IndexManagementEventArgs.Action = "Enable Trigger Process Initialized";
                }
                else
                {
                    _IndexManagementEventArgs.Action = "Disable Trigger Process Initialized";
                }
                _IndexManagementEventArgs.IsNewAction = true;
                _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Successful;
                this.OnIndexProcess(_IndexManagementEventArgs);
                TotalSuccess = TotalSuccess + 1;

                try
                {
                    foreach (TableInfo _TableInfo in this._IndexManagementObjects.TableList)
                    {
                        if (this.CancelOperation == true)
                        {
                            throw new System.Exception("Operation Cancelled");
                        }
                        if (_TableInfo.IsSelected == true)
                        {
                            try
                            {
                                int CountOfTrigger = 0;
                                _IndexManagementEventArgs.IsNewAction = true;
                                if (EnableTriggers == true)
                                {
                                    _IndexManagementEventArgs.Action = string.Format("Enabling Triggers in {0}", _TableInfo.TableName);
                                }
                                else
                                {
                                    _IndexManagementEventArgs.Action = string.Format("Disabling Triggers in {0}", _TableInfo.TableName);
                                }
                                _IndexManagementEventArgs.Success = string.Format("{0}% Complete", 0);
                                this.OnIndexProcess(_IndexManagementEventArgs);

                                // The number of selected trigger entries, used as the divisor
                                // below; for example, 2 triggers give 50 and then 100 percent.
                                int _CountOfSelectedConst = _TableInfo.IndexInfo.Count(cnt => cnt.IsSelected == true);
                                // No cancel check per trigger; cancellation is only seen before
                                // the next table.
                                foreach (TableInfo.TableIndexDetails _TriggerDetails in _TableInfo.IndexInfo)
                                {
                                    if (_TriggerDetails.IsSelected == true)
                                    {
                                        // Oracle triggers are addressed by name alone, so here the
                                        // table name affects only SQL Server statements and the
                                        // labels.
                                        this.DisableEnableTriggers(_TableInfo.TableName, _TriggerDetails.IndexName, EnableTriggers);
                                        CountOfTrigger = CountOfTrigger + 1;
                                        if (EnableTriggers == true)
                                        {
                                            _IndexManagementEventArgs.Message = string.Format("{0} Triggers enabled", CountOfTrigger);
                                        }
                                        else
                                        {
                                            _IndexManagementEventArgs.Message = string.Format("{0} Triggers disabled", CountOfTrigger);
                                        }
                                        _IndexManagementEventArgs.Success = string.Format("{0}% Complete", ((CountOfTrigger * 100) / _CountOfSelectedConst));
                                        this.OnIndexProcess(_IndexManagementEventArgs);
                                    }

                                }
                                _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.IndexProcessed;
                                this.OnIndexProcess(_IndexManagementEventArgs);
                                TotalSuccess = TotalSuccess + 1;
                            }
                            catch (System.Exception ex)
                            {
                                TotalError = TotalError + 1;
                                _IndexManagementEventArgs.Message = ex.Message;
                                _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Error;
                                this.OnIndexProcess(_IndexManagementEventArgs);
                            }
                        }
                    }

                    _IndexManagementEventArgs.IsNewAction = true;
                    if (EnableTriggers == true)
                    {
                        _IndexManagementEventArgs.Action = "Enable Trigger Process Complete";
                    }
                    else
                    {
                        _IndexManagementEventArgs.Action = "Disable Trigger Process Complete";
                    }
                    _IndexManagementEventArgs.Message = string.Empty;
                    _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Successful;
                }
                catch (System.Exception ex)
                {
                    TotalError = TotalError + 1;
                    _IndexManagementEventArgs.Message = ex.Message;
                    _IndexManagementEventArgs.Status = IndexManagementEventArgs.ProgressStatus.Error;
                }
                finally
                {
                    // Raises the completion text when the loop ran to its end, or the cancel or
                    // error message set by the outer catch.
                    this.OnIndexProcess(_IndexManagementEventArgs);
                }
            }

            #endregion
        }
    }
}
