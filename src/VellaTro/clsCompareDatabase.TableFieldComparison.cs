/*
 * Compares the rows of one source table or query with one target table or query and sorts them
 * into common, source-only and target-only sets. These go to export files, to an Excel workbook,
 * or into in-memory DataTables on the shared result object. The method first prepares output
 * names, counts both sides, and handles the cases where either side is empty without any
 * row-by-row lookup. When both sides have rows it reads both in lockstep, and for each row runs a
 * count query against the other database to decide where that row belongs. Status goes out through
 * the shared event args, and the result is appended to ResultData once the main try block ends.
 */
#region Namespace Reference

using System.Collections.Generic;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using Oracle.ManagedDataAccess.Client;
using Microsoft.VisualBasic.FileIO;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Sdk.Sfc;
using VellaTro.ControlClass;

#endregion

namespace VellaTro
{
    public partial class clsCompareDatabase
    {

        public partial class CompareDatabaseProcess
        {

            #region TableFieldComparison

            /// <summary>
            /// Handles one table pair per call and keeps its state in fields of the enclosing
            /// class: _DataResult, the export holders, the event args and the success and error
            /// counters. MappedColumns pairs source columns with target columns and is handed to
            /// getTableColumns and getMappedDataColumnCollection. Errors inside the main try are
            /// caught, stored on the event args and counted in TotalError rather than rethrown. The
            /// export setup before that try runs outside it, so a failure there leaves the method
            /// and no result is added for the pair.
            /// </summary>
            private void TableFieldComparison(string SourceTableName, string TargetTableName, List<ObjectPair> MappedColumns)
            {
                // The action text and IsNewAction are set first, so the Computing event raised
                // further down already carries the names of this pair.
                _CompareDatabaseEventArgs.Action = string.Format("Comparing Data in '{0}' and '{1}'", SourceTableName, TargetTableName);
                _CompareDatabaseEventArgs.IsNewAction = true;
                // Each call gets a fresh result object, and the finally block of each call appends
                // its own object to ResultData, so replacing the field here does not drop earlier
                // results that got that far. All three totals start at zero and are raised only
                // inside the row-by-row comparison loops.
                _DataResult = new OutputResultData() { TotalCommonData = 0, TotalSourceData = 0, TotalTargetData = 0 };

                // Any name that contains a space gets the fixed name Source_Query or Target_Query;
                // otherwise the name goes through clsGeneral.ToObjectNameNoSchema and gets a
                // _Source or _Target suffix. For example, a source named Order Lines becomes
                // Source_Query. These names feed the sheet names, the workbook name and the export
                // folder and file names below.
                string SourceQueryName = SourceTableName.Contains(" ") == true ? "Source_Query" : string.Format("{0}_Source", clsGeneral.ToObjectNameNoSchema(SourceTableName));
                string TargetQueryName = TargetTableName.Contains(" ") == true ? "Target_Query" : string.Format("{0}_Target", clsGeneral.ToObjectNameNoSchema(TargetTableName));
                
                #region Create destination workbook & sheets if  
                // Excel setup takes precedence when both export flags are set, because the file
                // setup sits in an else-if; only one of ResultData2Excel and ResultData2File is
                // prepared per call.
                if (IsExportDataToExcel == true)
                {
                    // The comparison is case-insensitive in the current culture, so dbo.Orders and
                    // DBO.ORDERS count as the same name. Before this point the two query names
                    // always differ, since one is built with Source and the other with Target.
                    if (SourceTableName.Equals(TargetTableName, StringComparison.CurrentCultureIgnoreCase) == true)
                    {
                        // Sheet names are assigned only for outputs that are switched on; a
                        // switched-off output keeps whatever sheet name ResultData2Excel already
                        // held, and that value is still passed to CreateNewWorkSheets further
                        // down.
                        if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords == true) { ResultData2Excel.SourceSheetName = clsGeneral.ToObjectNameNoSchema(SourceQueryName); }
                        if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords == true) { ResultData2Excel.TargetSheetName = clsGeneral.ToObjectNameNoSchema(TargetQueryName); }
                    }
                    else
                    {
                        // With different names on the two sides, the query names are used as sheet
                        // names without a further ToObjectNameNoSchema call.
                        if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords == true) { ResultData2Excel.SourceSheetName = SourceQueryName; }
                        if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords == true) { ResultData2Excel.TargetSheetName = TargetQueryName; }
                    }

                    // The common sheet always gets the fixed name Common Data, whatever the table
                    // names are.
                    if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords == true) { ResultData2Excel.CommonSheetName = "Common Data"; }

                    // The workbook path is FileDirectory, a backslash, then
                    // SourceDatabase.SourceQuery_AND_TargetDatabase.TargetQuery. With directory
                    // C:\Out, databases Sales and Archive, and query names that come out as
                    // Orders_Source and Orders_Target, the path so far is
                    // C:\Out\Sales.Orders_Source_AND_Archive.Orders_Target, still without an
                    // extension.
                    ResultData2Excel.WorkBookFileName = string.Format(@"{0}\{1}.{2}_AND_{3}.{4}", 
                                                                        _CompareDatabaseObjects._DataOutputOption.FileDirectory, 
                                                                        _CompareDatabaseObjects._SourceConnection._DatabaseName, 
                                                                        clsGeneral.ToObjectNameNoSchema(SourceQueryName), 
                                                                        _CompareDatabaseObjects._TargetConnection._DatabaseName, 
                                                                        clsGeneral.ToObjectNameNoSchema(TargetQueryName)
                                                                        );
                    // An extension that already contains a dot is appended as it stands, so .xlsx
                    // gives ...Orders_Target.xlsx; one without a dot, such as xlsx, is joined with
                    // a dot and gives the same path.
                    if (_CompareDatabaseObjects._DataOutputOption.FileExtension.Contains(".") == true)
                      ResultData2Excel.WorkBookFileName += _CompareDatabaseObjects._DataOutputOption.FileExtension;
                    else
                        ResultData2Excel.WorkBookFileName = string.Format(@"{0}.{1}", ResultData2Excel.WorkBookFileName, _CompareDatabaseObjects._DataOutputOption.FileExtension);

                }
                else if (IsExportDataToFile == true)
                {
                    // A new file-export holder is created for every table pair, so the exporters
                    // built below belong to this pair alone.
                    ResultData2File = new OutputResultData2File();

                    // The extension is normalised to start with a dot: csv becomes .csv, while
                    // .csv stays as it is.
                    string FileExtension = _CompareDatabaseObjects._DataOutputOption.FileExtension.Contains(".") ? _CompareDatabaseObjects._DataOutputOption.FileExtension : string.Format(@".{0}", _CompareDatabaseObjects._DataOutputOption.FileExtension);
                    // All files of a pair go into one sub-folder named after both query names with
                    // their dots removed, for example C:\Out\Orders_Source AND Orders_Target. Dots
                    // are removed from the folder name only; the file names below keep the query
                    // names unchanged.
                    string FileDirectory = string.Format(@"{0}\{1} AND {2}", _CompareDatabaseObjects._DataOutputOption.FileDirectory, SourceQueryName.Replace(".", string.Empty), TargetQueryName.Replace(".", string.Empty));
                    // The folder is created when missing and reused when it already exists;
                    // Directory.CreateDirectory also creates any missing parent folders of
                    // FileDirectory.
                    if (Directory.Exists(FileDirectory) != true)
                    {
                        Directory.CreateDirectory(FileDirectory);
                    }

                    // The common file has a fixed name, while the source and target files carry
                    // _01 and _02 after their query names, e.g. Orders_Source_01.csv and
                    // Orders_Target_02.csv in the folder above.
                    string CommonFile = string.Format(@"{0}\COMMON_DATA{1}", FileDirectory, FileExtension);
                    string SourceFile = string.Format(@"{0}\{1}_01{2}", FileDirectory, SourceQueryName, FileExtension);
                    string TargetFile = string.Format(@"{0}\{1}_02{2}", FileDirectory, TargetQueryName, FileExtension);


                    // An exporter is built only for an output that is switched on, and each path
                    // goes through getFileNameNotInUse first. Every later use of these three
                    // exporters in this method, including the FinaliseExportToFile calls in the
                    // finally block, is guarded by the matching Show flag.
                    if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords == true) ResultData2File._ExportData2File_Common = new ExportDataToFile(getFileNameNotInUse(CommonFile), _CompareDatabaseObjects._DataOutputOption.IsCSVFile);
                    if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords == true) ResultData2File._ExportData2File_Source = new ExportDataToFile(getFileNameNotInUse(SourceFile), _CompareDatabaseObjects._DataOutputOption.IsCSVFile);
                    if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords == true) ResultData2File._ExportData2File_Target = new ExportDataToFile(getFileNameNotInUse(TargetFile), _CompareDatabaseObjects._DataOutputOption.IsCSVFile);
                }
                #endregion

                // Both readers are tracked as IDisposable outside the try so the finally block can
                // dispose whichever was opened, whatever branch ran and whether or not an
                // exception occurred. Each reader is recorded right after it is opened, before
                // anything reads from it.
                IDisposable SourceReaderToClose = null;
                IDisposable TargetReaderToClose = null;

                try
                {
                    // The pair names are stored on the result first, so a result appended after an
                    // error still names the tables it belongs to.
                    _DataResult.TablePair.SourceObjects = SourceTableName;
                    _DataResult.TablePair.TargetObjects = TargetTableName;
                    // SelectionCountScript is rebuilt for every row that needs a lookup in the
                    // other database.
                    string SelectionCountScript;
                    int SourceDataCount = 0;
                    int TargetDataCount = 0;
                    int MaxDataCount = 0;
                    // Counter counts loop passes, not rows: one pass reads at most one row from
                    // each side.
                    int Counter = 0;

                    #region Computing Table Records
                    // Computing status is published before the two count queries run, which for
                    // large tables may take a while.
                    _CompareDatabaseEventArgs.Status = CompareDatabaseEventArgs.ProgressStatus.Computing;
                    OnCompareDatabase(_CompareDatabaseEventArgs);
                    // Both counts use the same distinct setting as the data queries built below,
                    // so for unchanged data the counts match what the readers return. true marks
                    // the source side and false the target side, the same convention every helper
                    // in this method follows.
                    SourceDataCount = getRecordCount(SourceTableName, true, _CompareDatabaseObjects._DataOutputOption.ShowDistinctValues);
                    TargetDataCount = getRecordCount(TargetTableName, false, _CompareDatabaseObjects._DataOutputOption.ShowDistinctValues);

                    // MaxDataCount is the larger count: 120 source rows and 80 target rows give
                    // 120. It is the total reported with progress, and when the counts match the
                    // readers it equals the number of loop passes.
                    if (TargetDataCount > SourceDataCount)
                        MaxDataCount = TargetDataCount;
                    else
                        MaxDataCount = SourceDataCount;
                    #endregion

                    #region Create destination workbook 
                    // CreateNewWorkSheets is called only when at least one side has rows; with
                    // both sides empty no sheets are created for the pair.
                    if (MaxDataCount > 0 && IsExportDataToExcel == true)
                    {
                        // The three sheet names go in one array in the order source, target,
                        // common, including the names of outputs that are switched off.
                        ResultData2Excel._ExportData2Excel.CreateNewWorkSheets(ResultData2Excel.WorkBookFileName, new string[] { ResultData2Excel.SourceSheetName, ResultData2Excel.TargetSheetName, ResultData2Excel.CommonSheetName });
                    }
                    #endregion

                    // Each query is built once per pair and opens the reader for its side.
                    // TargetDataQuery is also the base of the count script that looks each source
                    // row up in the target.
                    string SourceDataQuery = BuildQuery(SourceTableName, null, true, _CompareDatabaseObjects._DataOutputOption.ShowDistinctValues);
                    string TargetDataQuery = BuildQuery(TargetTableName, null, false, _CompareDatabaseObjects._DataOutputOption.ShowDistinctValues);

                    #region Source & Target table records are EMPTY
                    // The case is chosen on the counts alone: both empty, only the source with
                    // rows, only the target with rows, or else both; that last case is split by
                    // connection type below.
                    if (SourceDataCount == 0 && TargetDataCount == 0)
                    {
                        // With both sides empty no reader is opened and no rows are written, but
                        // exporters created during setup are still finalised in the finally block.
                        UpdateStatus(0, 0, 0, "Data compared");
                    }
                    #endregion

                    #region Source table record = TOTAL RECORD 
                    else if (SourceDataCount > 0 && TargetDataCount == 0)
                    {
                        #region Displaying data
                        // With an export target, rows are streamed from a reader straight into the
                        // output; without one, the whole table is loaded into SourceDataOnly in
                        // memory.
                        if (IsExportDataToFile == true || IsExportDataToExcel == true)
                        {
                            object SourceDataReader;
                            // The reader is held as object because the Oracle and SQL helpers
                            // return different reader types, so the export methods it is passed to
                            // take it as object.
                            if (_CompareDatabaseObjects._SourceConnection._ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                            {
                                SourceDataReader = clsExecution.getORACLEDataReader(_CompareDatabaseObjects._SourceConnection._ConnectionString, SourceDataQuery);
                            }
                            else
                            {
                                SourceDataReader = clsExecution.getSQLDataReader(_CompareDatabaseObjects._SourceConnection._ConnectionString, SourceDataQuery);
                            }
                            SourceReaderToClose = SourceDataReader as IDisposable;


                            if (IsExportDataToFile == true)
                            {
                                // The progress handler goes only on the source exporter, the one
                                // output that receives rows on this path.
                                if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords == true) ResultData2File._ExportData2File_Source.ExportRowProgress += new ExportDataToFile.ExportProgressDelegete(ExportRowProgress);

                                if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords == true)
                                {
                                    // The other outputs get headers only, built from the table
                                    // schema. Their files and sheets then exist with columns even
                                    // though no rows go into them. The common header uses the
                                    // source table, as common rows are always taken from the
                                    // source side.
                                    ResultData2File._ExportData2File_Common.WriteDataHeaderToFile(getTableDataSchema(SourceTableName, true).Columns);
                                }
                                // The target output gets only a header, built from
                                // getTableDataSchema, because no target reader is opened on this
                                // path.
                                if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords == true)
                                {
                                    ResultData2File._ExportData2File_Target.WriteDataHeaderToFile(getTableDataSchema(TargetTableName, false).Columns);
                                }

                                // The source output receives its header and then every row of the
                                // reader, with SourceDataCount passed along.
                                if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords == true)
                                {
                                    ResultData2File._ExportData2File_Source.WriteDataHeaderAndAllRowsToFile(SourceDataReader, SourceDataCount);
                                }
                            }
                            else
                            {
                                // In Excel mode one exporter serves all sheets, so the progress
                                // handler is attached to that exporter as a whole, whichever
                                // sheets are switched on.
                                ResultData2Excel._ExportData2Excel.ExportRowProgress += new clsExcel.Export2.ExportProgressDelegete(ExportRowProgress);

                                if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords == true)
                                {
                                    // Header-only sheets are built from the schemas: the common
                                    // sheet from the source table, as in the file case, and the
                                    // target sheet from the target table.
                                    ResultData2Excel._ExportData2Excel.ExportDataColumn2Excel(ResultData2Excel.CommonSheetName, getTableDataSchema(SourceTableName, true));
                                }
                                if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords == true)
                                {
                                    ResultData2Excel._ExportData2Excel.ExportDataColumn2Excel(ResultData2Excel.TargetSheetName, getTableDataSchema(TargetTableName, false));
                                }

                                // The source sheet receives its columns and all reader rows, with
                                // the known row count.
                                if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords == true)
                                {
                                    ResultData2Excel._ExportData2Excel.ExportDataColumnAndAllRows2Excel(ResultData2Excel.SourceSheetName, SourceDataReader, SourceDataCount);
                                }

                            }
                            
                        }
                        else
                        {
                            // Without export, getTableData loads the whole source table into
                            // SourceDataOnly; the Show flags are not consulted on this path.
                            _DataResult.SourceDataOnly = getTableData(SourceTableName, true);
                        }

                        // The source count is reported as the first figure with zero for the other
                        // two. TotalSourceData on the result stays at zero here, because only the
                        // comparison loops raise the totals.
                        UpdateStatus(SourceDataCount, 0, 0, "Data compared");
                        #endregion
                    }
                    #endregion

                    #region Target table record = TOTAL RECORD 
                    else if (TargetDataCount > 0 && SourceDataCount == 0)
                    {
                        #region Displaying data
                        // Mirrors the source-only case with the roles swapped: the reader is
                        // opened on the target connection and only the target output receives
                        // rows.
                        if (IsExportDataToFile == true || IsExportDataToExcel == true)
                        {
                            object TargetDataReader;
                            if (_CompareDatabaseObjects._TargetConnection._ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                            {
                                TargetDataReader = clsExecution.getORACLEDataReader(_CompareDatabaseObjects._TargetConnection._ConnectionString, TargetDataQuery);
                            }
                            else
                            {
                                TargetDataReader = clsExecution.getSQLDataReader(_CompareDatabaseObjects._TargetConnection._ConnectionString, TargetDataQuery);
                            }
                            TargetReaderToClose = TargetDataReader as IDisposable;

                            if (IsExportDataToFile == true)
                            {
                                // As on the source side, the progress handler is attached only to
                                // the exporter that receives rows.
                                if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords == true) ResultData2File._ExportData2File_Target.ExportRowProgress += new ExportDataToFile.ExportProgressDelegete(ExportRowProgress);

                                if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords == true)
                                {
                                    // With the source empty, the common header here comes from the
                                    // target table schema.
                                    ResultData2File._ExportData2File_Common.WriteDataHeaderToFile(getTableDataSchema(TargetTableName, false).Columns);
                                }
                                // The source output gets a header from the source table schema and
                                // no rows.
                                if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords == true)
                                {
                                    ResultData2File._ExportData2File_Source.WriteDataHeaderToFile(getTableDataSchema(SourceTableName, true).Columns);
                                }
                                if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords == true)
                                {
                                    // The target output receives its header and all reader rows,
                                    // with TargetDataCount passed along.
                                    ResultData2File._ExportData2File_Target.WriteDataHeaderAndAllRowsToFile(TargetDataReader, TargetDataCount);
                                }
                            }
                            else
                            {
                                // One Excel exporter serves all sheets, so the handler is attached
                                // to it regardless of which sheets are on.
                                ResultData2Excel._ExportData2Excel.ExportRowProgress += new clsExcel.Export2.ExportProgressDelegete(ExportRowProgress);

                                if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords == true)
                                {
                                    ResultData2Excel._ExportData2Excel.ExportDataColumn2Excel(ResultData2Excel.CommonSheetName, getTableDataSchema(TargetTableName, false));
                                }
                                if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords == true)
                                {
                                    // The source sheet is built with columns only, from the source
                                    // schema.
                                    ResultData2Excel._ExportData2Excel.ExportDataColumn2Excel(ResultData2Excel.SourceSheetName, getTableDataSchema(SourceTableName, true));
                                }
                                if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords == true)
                                {
                                    // The target sheet receives columns and every reader row.
                                    ResultData2Excel._ExportData2Excel.ExportDataColumnAndAllRows2Excel(ResultData2Excel.TargetSheetName, TargetDataReader, TargetDataCount);
                                }

                            }
                        }
                        else
                        {
                            // Without export the whole target table is loaded into TargetDataOnly,
                            // regardless of the Show flags.
                            _DataResult.TargetDataOnly = getTableData(TargetTableName, false);
                        } 

                        // The target count goes in the same first position the source count used
                        // in the source-only case, with zeros for the rest.
                        UpdateStatus(TargetDataCount, 0, 0, "Data compared");
                        #endregion
                    }
                    #endregion

                    else if (_CompareDatabaseObjects._SourceConnection._ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                    {
                        #region Source Connection Type is ORACLE 
                        #region Displaying Source Data Schema
                        // From here on both sides have rows. The source reader is opened first as
                        // an OracleDataReader; the target reader is opened inside the nested
                        // branch, and both stay open together until the finally block.
                        OracleDataReader SourceDataReader = clsExecution.getORACLEDataReader(_CompareDatabaseObjects._SourceConnection._ConnectionString, SourceDataQuery);
                        SourceReaderToClose = SourceDataReader;
                        // getTableColumns runs before any header is written or any row read,
                        // because the same two tables it receives are handed on afterwards to the
                        // header writers, getMappedDataColumnCollection and getDataRow.
                        getTableColumns(SourceDataReader, _CompareDatabaseObjects._SourceConnection._ConnectionType, _DataResult.SourceDataOnly, _DataResult.CommonData_Source, MappedColumns, true);
                        
                        // Only the source and common headers are written here. The common header
                        // is built from the source reader and CommonData_Source, matching the
                        // rows, since common rows are always written from the source reader.
                        if (IsExportDataToFile == true)
                        {
                            if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords == true)
                            {
                                ResultData2File._ExportData2File_Source.WriteDataHeaderToFile(SourceDataReader, _DataResult.SourceDataOnly);
                            }
                            if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords == true)
                            {
                                // The common file header is written once, here, before the target
                                // side is set up.
                                ResultData2File._ExportData2File_Common.WriteDataHeaderToFile(SourceDataReader, _DataResult.CommonData_Source);
                            }
                        }
                        else if (IsExportDataToExcel == true)
                        {
                            // In Excel mode the headers come from the tables alone; the reader is
                            // not passed.
                            if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords == true)
                            {
                                ResultData2Excel._ExportData2Excel.ExportDataColumn2Excel(ResultData2Excel.SourceSheetName, _DataResult.SourceDataOnly);
                            }
                            if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords == true)
                            {
                                // The common sheet columns come from CommonData_Source, the table
                                // common rows are later added to or written against.
                                ResultData2Excel._ExportData2Excel.ExportDataColumn2Excel(ResultData2Excel.CommonSheetName, _DataResult.CommonData_Source);
                            }
                        }

                        #endregion

                        #region Target Connection Type is ORACLE
                        // Each of the four type combinations repeats the same comparison loop with
                        // readers of their concrete types; this one has Oracle on both sides.
                        if (_CompareDatabaseObjects._TargetConnection._ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                        {
                            #region Displaying Target Data Schema
                            // The target reader opens while the source reader is still positioned
                            // before its first row.
                            OracleDataReader TargetDataReader = clsExecution.getORACLEDataReader(_CompareDatabaseObjects._TargetConnection._ConnectionString, TargetDataQuery);
                            TargetReaderToClose = TargetDataReader;
                            // Target columns go into TargetDataOnly and CommonData_Target, with
                            // false marking the target side.
                            getTableColumns(TargetDataReader, _CompareDatabaseObjects._TargetConnection._ConnectionType, _DataResult.TargetDataOnly, _DataResult.CommonData_Target, MappedColumns, false);

                            // Only the target header is written here; the common header already
                            // came from the source side.
                            if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords == true)
                            {
                                if (IsExportDataToFile == true)
                                {
                                    ResultData2File._ExportData2File_Target.WriteDataHeaderToFile(TargetDataReader, _DataResult.TargetDataOnly);
                                }
                                else if (IsExportDataToExcel == true)
                                {
                                    ResultData2Excel._ExportData2Excel.ExportDataColumn2Excel(ResultData2Excel.TargetSheetName, _DataResult.TargetDataOnly);
                                }
                            }
                            #endregion
                            
                            #region Comparing & Get Difference Data
                            // Both flags start as true so the loop body runs at least once; after
                            // that each holds the result of the last Read on its reader.
                            bool SourceContinue = true;
                            bool TargetContinue = true;
                            // Both lookup column sets are taken from CommonData_Source as filled
                            // by getTableColumns above, so they depend on the source column setup
                            // having run; the last argument follows the true-for-source
                            // convention.
                            var MappedTargetColumns = getMappedDataColumnCollection(_DataResult.CommonData_Source, MappedColumns, false);
                            var MappedSourceColumns = getMappedDataColumnCollection(_DataResult.CommonData_Source, MappedColumns, true); 
                            // _SqlHelper is shared state. The mixed-type branches below switch its
                            // ConnectionType to the source type only around the script for
                            // target-row lookups, so the value set here is what source-row lookups
                            // against the target use.
                            _SqlHelper.ConnectionType = _CompareDatabaseObjects._TargetConnection._ConnectionType;

                            while (SourceContinue || TargetContinue)
                            {
                                // Cancellation is checked once per pass, before reading. It is
                                // raised as a plain exception, which the outer catch turns into
                                // Error status with this message; the finally block still closes
                                // the readers and the export files.
                                if (CancelOperation == true)
                                {
                                    throw new Exception("Operation is cancelled.");
                                }

                                // Both readers are advanced before anything is classified, and each
                                // row read is looked up in the other database.
                                SourceContinue = SourceDataReader.Read();
                                TargetContinue = TargetDataReader.Read();
                                // The loop ends only when both readers are used up; while one side
                                // still has rows, the other side's flag is false and its block is
                                // skipped.
                                if (!SourceContinue && !TargetContinue)
                                    break;

                                // Data holds the row built for the current side and is reset after
                                // each side, so a source row is never carried into the target
                                // block.
                                TableDataRow Data;
                                if (SourceContinue == true)
                                {  // executed at least once, there are records remaining in source --> GET RECORDS IN SOURCE
                                    // Only when the target has no rows at all does every source
                                    // row count as source only without a count query. Once the
                                    // target reader is used up, source rows still go through the
                                    // lookup below, as they may still exist in the target.
                                    if (TargetDataCount == 0)
                                    {  // has no more rows (has no records because "reader" is still not empty)
                                        try
                                        {
                                            if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords == true)
                                            {
                                                if (IsExportDataToFile == true)
                                                {
                                                    ResultData2File._ExportData2File_Source.WriteDataRowToFile(SourceDataReader, _DataResult.SourceDataOnly);
                                                }
                                                else if (IsExportDataToExcel == true)
                                                {
                                                    ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.SourceSheetName, SourceDataReader, _DataResult.SourceDataOnly);
                                                }
                                                else
                                                {
                                                    Data = getDataRow(SourceDataReader, _CompareDatabaseObjects._SourceConnection._ConnectionType,
                                                                _DataResult.SourceDataOnly, _DataResult.CommonData_Source, _DataResult.CommonData_Target, true);
                                                    _DataResult.SourceDataOnly.Rows.Add(Data.MainDataRow);
                                                }
                                            }
                                            
                                            _DataResult.TotalSourceData++;
                                        }
                                        catch (Exception ex)
                                        {
                                            _DataResult.ErrorMessage_SourceData.Add(ex.Message);
                                            throw;
                                        }
                                    }
                                    else
                                    {  //  is has more rows
                                        // getDataRow builds a TableDataRow from the current source
                                        // row: its MainDataRow goes to SourceDataOnly,
                                        // MappedDataRow_Source to CommonData_Source, and
                                        // MappedDataRow_Target feeds the lookup below.
                                        Data = getDataRow(SourceDataReader, _CompareDatabaseObjects._SourceConnection._ConnectionType, _DataResult.SourceDataOnly, _DataResult.CommonData_Source, _DataResult.CommonData_Target, true);

                                        // The count script is built from TargetDataQuery, the
                                        // values in MappedDataRow_Target and the mapped target
                                        // columns, and is run on the target connection next.
                                        SelectionCountScript = _SqlHelper.GenerateSelectionCountSQLScript(TargetDataQuery, Data.MappedDataRow_Target, MappedTargetColumns);
                                        // One such count query runs for every source row;
                                        // clsGeneral.ToInteger turns the scalar into the number of
                                        // matching target rows.
                                        int TargetRecord = clsGeneral.ToInteger(clsExecution.ExecuteCmdScalar(_CompareDatabaseObjects._TargetConnection._ConnectionType, _CompareDatabaseObjects._TargetConnection._ConnectionString, SelectionCountScript, false));
                                        // Any count above zero makes the row common, whether the
                                        // target has one match or several: a count of 3 still adds
                                        // one to TotalCommonData for this source row.
                                        if (TargetRecord > 0)
                                        {  // GET COMMON RECORDS
                                            try
                                            {
                                                // TotalCommonData rises even when the common output
                                                // is switched off; the Show flag only decides
                                                // whether the row is written or kept.
                                                if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords == true)
                                                {
                                                    if (IsExportDataToFile == true)
                                                    {
                                                        // The common file row is written from the source
                                                        // reader, so common output always shows source
                                                        // values.
                                                        ResultData2File._ExportData2File_Common.WriteDataRowToFile(SourceDataReader, _DataResult.CommonData_Source);
                                                    }
                                                    else if (IsExportDataToExcel == true)
                                                    {
                                                        ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.CommonSheetName, SourceDataReader, _DataResult.CommonData_Source);
                                                    }
                                                    else
                                                    {
                                                        // In memory, the common table receives the
                                                        // source-side mapped row, not MainDataRow.
                                                        _DataResult.CommonData_Source.Rows.Add(Data.MappedDataRow_Source );
                                                    }
                                                }

                                                _DataResult.TotalCommonData++;
                                            }
                                            catch (Exception ex)
                                            {
                                                // The message is recorded on the result before
                                                // rethrowing, so the result appended in the finally
                                                // block keeps the row-level reason, and the outer
                                                // catch sets the Error status.
                                                _DataResult.ErrorMessage_CommonData.Add(ex.Message);
                                                throw;
                                            }
                                        }
                                        else
                                        {  // GET SOURCE ONLY RECORDS
                                            // A zero count makes the row source-only;
                                            // TotalSourceData rises whether or not the source
                                            // output is switched on.
                                            try
                                            {
                                                if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords == true)
                                                {
                                                    if (IsExportDataToFile == true)
                                                    {
                                                        ResultData2File._ExportData2File_Source.WriteDataRowToFile(SourceDataReader, _DataResult.SourceDataOnly);
                                                    }
                                                    else if (IsExportDataToExcel == true)
                                                    {
                                                        ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.SourceSheetName, SourceDataReader, _DataResult.SourceDataOnly);
                                                    }
                                                    else
                                                    {
                                                        _DataResult.SourceDataOnly.Rows.Add(Data.MainDataRow);
                                                    }
                                                }

                                                _DataResult.TotalSourceData++;
                                            }
                                            catch (Exception ex)
                                            {
                                                _DataResult.ErrorMessage_SourceData.Add(ex.Message);
                                                throw;
                                            }
                                        }
                                    }

                                    Data = null;
                                }

                                if (TargetContinue == true)
                                { // executed at least once, there are records remaining in target --> GET RECORDS IN TARGET
                                    // As for source rows, only an empty source makes every target
                                    // row target only without a count query.
                                    if (SourceDataCount == 0)
                                    {  // has no more rows (has no records because "reader" is still not empty)
                                        try
                                        {
                                            if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords == true)
                                            {
                                                if (IsExportDataToFile == true)
                                                {
                                                    ResultData2File._ExportData2File_Target.WriteDataRowToFile(TargetDataReader, _DataResult.TargetDataOnly);
                                                }
                                                else if (IsExportDataToExcel == true)
                                                {
                                                    ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.TargetSheetName, TargetDataReader, _DataResult.TargetDataOnly);
                                                }
                                                else
                                                {
                                                    Data = getDataRow(TargetDataReader, _CompareDatabaseObjects._TargetConnection._ConnectionType,
                                                                _DataResult.TargetDataOnly, _DataResult.CommonData_Source, _DataResult.CommonData_Target, false);
                                                    _DataResult.TargetDataOnly.Rows.Add(Data.MainDataRow);
                                                }
                                            }
                                            _DataResult.TotalTargetData++;
                                        }
                                        catch (Exception ex)
                                        {
                                            _DataResult.ErrorMessage_TargetData.Add(ex.Message);
                                            throw;
                                        }
                                    }
                                    else
                                    {  //  is has more rows
                                        // Target rows go through getDataRow with false, and the
                                        // lookup below uses MappedDataRow_Source against the
                                        // source connection.
                                        Data = getDataRow(TargetDataReader, _CompareDatabaseObjects._TargetConnection._ConnectionType, _DataResult.TargetDataOnly, _DataResult.CommonData_Source, _DataResult.CommonData_Target, false);

                                        // Unlike the source-row lookup, this script starts from
                                        // SourceTableName rather than from a built query. No
                                        // connection type switch is needed here, since both sides
                                        // are Oracle in this branch.
                                        SelectionCountScript = _SqlHelper.GenerateSelectionCountSQLScript(SourceTableName, Data.MappedDataRow_Source, MappedSourceColumns);
                                        int SourceRecord = clsGeneral.ToInteger(clsExecution.ExecuteCmdScalar(_CompareDatabaseObjects._SourceConnection._ConnectionType, _CompareDatabaseObjects._SourceConnection._ConnectionString, SelectionCountScript, false));
                                        // Only a zero count is acted on: a target row with a match
                                        // is neither written nor counted, because common rows are
                                        // counted from the source side alone. With 5 matching
                                        // pairs, TotalCommonData rises by 5 through the source
                                        // rows and the 5 target rows add nothing.
                                        if (SourceRecord == 0)
                                        {  // GET TARGET ONLY RECORDS
                                            try
                                            {
                                                if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords == true)
                                                {
                                                    if (IsExportDataToFile == true)
                                                    {
                                                        ResultData2File._ExportData2File_Target.WriteDataRowToFile(TargetDataReader, _DataResult.TargetDataOnly);
                                                    }
                                                    else if (IsExportDataToExcel == true)
                                                    {
                                                        ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.TargetSheetName, TargetDataReader, _DataResult.TargetDataOnly);
                                                    }
                                                    else
                                                    {
                                                        _DataResult.TargetDataOnly.Rows.Add(Data.MainDataRow);
                                                    }
                                                }

                                                // TotalTargetData counts target-only rows and rises
                                                // whether or not the target output is switched on.
                                                _DataResult.TotalTargetData++;
                                            }
                                            catch (Exception ex)
                                            {
                                                _DataResult.ErrorMessage_TargetData.Add(ex.Message);
                                                throw;
                                            }
                                        }
                                    }

                                    Data = null;
                                }

                                // Each pass consumes one row from every side that still has rows.
                                // With 120 source and 80 target rows there are 120 passes, the
                                // last 40 reading only source rows, and Counter ends at 120.
                                Counter++;
                                UpdateStatus(Counter, Counter, MaxDataCount, "Data compared");
                            }
                            // A last status is sent after the loop with the final pass count, so
                            // the reported figure is current whether the loop ended by its
                            // condition or by break.
                            UpdateStatus(Counter, Counter, MaxDataCount, "Data compared");
                            #endregion
                        }
                            #endregion

                        #region Target Connection Type is MSSQL
                        else
                        {
                            // Oracle source with a non-Oracle target: the target reader is a
                            // SqlDataReader. The loop follows the Oracle-Oracle one, except that
                            // the helper's connection type is switched around the target-row
                            // lookup.
                            SqlDataReader TargetDataReader = clsExecution.getSQLDataReader(_CompareDatabaseObjects._TargetConnection._ConnectionString, TargetDataQuery);
                            TargetReaderToClose = TargetDataReader;

                            #region Displaying Target Data Schema
                            // As on the source side, column setup precedes the target header and
                            // the loop.
                            getTableColumns(TargetDataReader, _CompareDatabaseObjects._TargetConnection._ConnectionType, _DataResult.TargetDataOnly, _DataResult.CommonData_Target, MappedColumns, false);

                            if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords == true)
                            {
                                if (IsExportDataToFile == true)
                                {
                                    ResultData2File._ExportData2File_Target.WriteDataHeaderToFile(TargetDataReader, _DataResult.TargetDataOnly);
                                }
                                else if (IsExportDataToExcel == true)
                                {
                                    ResultData2Excel._ExportData2Excel.ExportDataColumn2Excel(ResultData2Excel.TargetSheetName, _DataResult.TargetDataOnly);
                                }
                            }
                            #endregion

                            #region Comparing & Get Difference Data
                            bool SourceContinue = true;
                            bool TargetContinue = true;
                            // The lookup column sets again come from CommonData_Source, set up by
                            // the source-side getTableColumns call.
                            var MappedTargetColumns = getMappedDataColumnCollection(_DataResult.CommonData_Source, MappedColumns, false);
                            var MappedSourceColumns = getMappedDataColumnCollection(_DataResult.CommonData_Source, MappedColumns, true);
                            // The helper starts on the target type, which source-row lookups into
                            // this non-Oracle target use.
                            _SqlHelper.ConnectionType = _CompareDatabaseObjects._TargetConnection._ConnectionType;

                            while (SourceContinue || TargetContinue)
                            {
                                if (CancelOperation == true)
                                {
                                    throw new Exception("Operation is cancelled.");
                                }

                                // The two readers come from different providers but are advanced
                                // together, one row each per pass.
                                SourceContinue = SourceDataReader.Read();
                                TargetContinue = TargetDataReader.Read();
                                if (!SourceContinue && !TargetContinue)
                                    break;

                                TableDataRow Data;
                                if (SourceContinue == true)
                                { // executed at least once, there are records remaining in source --> GET RECORDS IN SOURCE
                                    if (TargetDataCount == 0)
                                    {  // has no more rows (has no records because "reader" is still not empty)
                                        try
                                        {
                                            if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords == true)
                                            {
                                                if (IsExportDataToFile == true)
                                                {
                                                    ResultData2File._ExportData2File_Source.WriteDataRowToFile(SourceDataReader, _DataResult.SourceDataOnly);
                                                }
                                                else if (IsExportDataToExcel == true)
                                                {
                                                    ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.SourceSheetName, SourceDataReader, _DataResult.SourceDataOnly);
                                                }
                                                else
                                                {
                                                    Data = getDataRow(SourceDataReader, _CompareDatabaseObjects._SourceConnection._ConnectionType,
                                                                _DataResult.SourceDataOnly, _DataResult.CommonData_Source, _DataResult.CommonData_Target, true);
                                                    _DataResult.SourceDataOnly.Rows.Add(Data.MainDataRow);
                                                }
                                            }
                                            
                                            _DataResult.TotalSourceData++;
                                        }
                                        catch (Exception ex)
                                        {
                                            _DataResult.ErrorMessage_SourceData.Add(ex.Message);
                                            throw;
                                        }
                                    }
                                    else
                                    {  //  is has more rows
                                        Data = getDataRow(SourceDataReader, _CompareDatabaseObjects._SourceConnection._ConnectionType, _DataResult.SourceDataOnly, _DataResult.CommonData_Source, _DataResult.CommonData_Target, true);

                                        // Source rows are looked up in the target with the helper
                                        // still on the target type.
                                        SelectionCountScript = _SqlHelper.GenerateSelectionCountSQLScript(TargetDataQuery, Data.MappedDataRow_Target, MappedTargetColumns);
                                        int TargetRecord = clsGeneral.ToInteger(clsExecution.ExecuteCmdScalar(_CompareDatabaseObjects._TargetConnection._ConnectionType, _CompareDatabaseObjects._TargetConnection._ConnectionString, SelectionCountScript, false));
                                        if (TargetRecord > 0)
                                        {  // GET COMMON RECORDS
                                            try
                                            {
                                                if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords == true)
                                                {
                                                    if (IsExportDataToFile == true)
                                                    {
                                                        // Common rows are written from the source reader, as
                                                        // in the Oracle-Oracle branch.
                                                        ResultData2File._ExportData2File_Common.WriteDataRowToFile(SourceDataReader, _DataResult.CommonData_Source);
                                                    }
                                                    else if (IsExportDataToExcel == true)
                                                    {
                                                        ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.CommonSheetName, SourceDataReader, _DataResult.CommonData_Source);
                                                    }
                                                    else
                                                    {
                                                        _DataResult.CommonData_Source.Rows.Add(Data.MappedDataRow_Source);
                                                    }
                                                }

                                                _DataResult.TotalCommonData++;
                                            }
                                            catch (Exception ex)
                                            {
                                                _DataResult.ErrorMessage_CommonData.Add(ex.Message);
                                                throw;
                                            }
                                        }
                                        else
                                        {  // GET SOURCE ONLY RECORDS
                                            try
                                            {
                                                if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords == true)
                                                {
                                                    if (IsExportDataToFile == true)
                                                    {
                                                        ResultData2File._ExportData2File_Source.WriteDataRowToFile(SourceDataReader, _DataResult.SourceDataOnly);
                                                    }
                                                    else if (IsExportDataToExcel == true)
                                                    {
                                                        ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.SourceSheetName, SourceDataReader, _DataResult.SourceDataOnly);
                                                    }
                                                    else
                                                    {
                                                        _DataResult.SourceDataOnly.Rows.Add(Data.MainDataRow);
                                                    }
                                                }

                                                _DataResult.TotalSourceData++;
                                            }
                                            catch (Exception ex)
                                            {
                                                _DataResult.ErrorMessage_SourceData.Add(ex.Message);
                                                throw;
                                            }
                                        }
                                    
                                    }

                                    Data = null;
                                }
                                
                                if (TargetContinue == true)
                                { // executed at least once, there are records remaining in target --> GET RECORDS IN TARGET
                                    if (SourceDataCount == 0)
                                    {  // has no more rows (has no records because "reader" is still not empty)
                                        try
                                        {
                                            if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords == true)
                                            {
                                                if (IsExportDataToFile == true)
                                                {
                                                    ResultData2File._ExportData2File_Target.WriteDataRowToFile(TargetDataReader, _DataResult.TargetDataOnly);
                                                }
                                                else if (IsExportDataToExcel == true)
                                                {
                                                    ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.TargetSheetName, TargetDataReader, _DataResult.TargetDataOnly);
                                                }
                                                else
                                                {
                                                    Data = getDataRow(TargetDataReader, _CompareDatabaseObjects._TargetConnection._ConnectionType,
                                                                _DataResult.TargetDataOnly, _DataResult.CommonData_Source, _DataResult.CommonData_Target, false);
                                                    _DataResult.TargetDataOnly.Rows.Add(Data.MainDataRow);
                                                }
                                            }
                                            _DataResult.TotalTargetData++;
                                        }
                                        catch (Exception ex)
                                        {
                                            _DataResult.ErrorMessage_TargetData.Add(ex.Message);
                                            throw;
                                        }
                                    }
                                    else
                                    {  //  is has more rows
                                        // Target rows are built with false and looked up in the
                                        // Oracle source below.
                                        Data = getDataRow(TargetDataReader, _CompareDatabaseObjects._TargetConnection._ConnectionType, _DataResult.TargetDataOnly, _DataResult.CommonData_Source, _DataResult.CommonData_Target, false);

                                        // Target rows are looked up in the Oracle source, so the
                                        // helper is switched to the source type only while the
                                        // script is built and set back at once; the next
                                        // source-row lookup then again gets a target-type script.
                                        _SqlHelper.ConnectionType = _CompareDatabaseObjects._SourceConnection._ConnectionType;
                                        SelectionCountScript = _SqlHelper.GenerateSelectionCountSQLScript(SourceTableName, Data.MappedDataRow_Source, MappedSourceColumns);
                                        _SqlHelper.ConnectionType = _CompareDatabaseObjects._TargetConnection._ConnectionType;
                                        // The count runs on the source connection with the source
                                        // connection type, matching the script just built.
                                        int SourceRecord = clsGeneral.ToInteger(clsExecution.ExecuteCmdScalar(_CompareDatabaseObjects._SourceConnection._ConnectionType, _CompareDatabaseObjects._SourceConnection._ConnectionString, SelectionCountScript, false));
                                        if (SourceRecord == 0)
                                        {  // GET TARGET ONLY RECORDS
                                            try
                                            {
                                                if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords == true)
                                                {
                                                    if (IsExportDataToFile == true)
                                                    {
                                                        ResultData2File._ExportData2File_Target.WriteDataRowToFile(TargetDataReader, _DataResult.TargetDataOnly);
                                                    }
                                                    else if (IsExportDataToExcel == true)
                                                    {
                                                        ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.TargetSheetName, TargetDataReader, _DataResult.TargetDataOnly);
                                                    }
                                                    else
                                                    {
                                                        _DataResult.TargetDataOnly.Rows.Add(Data.MainDataRow);
                                                    }
                                                }

                                                _DataResult.TotalTargetData++;
                                            }
                                            catch (Exception ex)
                                            {
                                                _DataResult.ErrorMessage_TargetData.Add(ex.Message);
                                                throw;
                                            }
                                        }
                                    }

                                    Data = null;
                                }

                                // Progress goes out after every pass, with the pass count and
                                // MaxDataCount as total.
                                Counter++;
                                UpdateStatus(Counter, Counter, MaxDataCount, "Data compared");
                            }
                            UpdateStatus(Counter, Counter, MaxDataCount, "Data compared");
                            #endregion
                        }
                        #endregion
                        #endregion
                    }
                    else
                    {
                        #region Source Connection Type is MSSQL

                        #region Displaying Source Data Schema
                        // Non-Oracle source: the source reader is a SqlDataReader, opened with the
                        // same query and set up in the same order as in the Oracle branch.
                        SqlDataReader SourceDataReader = clsExecution.getSQLDataReader(_CompareDatabaseObjects._SourceConnection._ConnectionString, SourceDataQuery);
                        SourceReaderToClose = SourceDataReader;
                        // As before, getTableColumns must run before the headers and before
                        // getMappedDataColumnCollection reads CommonData_Source.
                        getTableColumns(SourceDataReader, _CompareDatabaseObjects._SourceConnection._ConnectionType, _DataResult.SourceDataOnly, _DataResult.CommonData_Source, MappedColumns, true);

                        if (IsExportDataToFile == true)
                        {
                            if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords == true)
                            {
                                // The source file header is built from the reader and
                                // SourceDataOnly; the common header follows from
                                // CommonData_Source.
                                ResultData2File._ExportData2File_Source.WriteDataHeaderToFile(SourceDataReader, _DataResult.SourceDataOnly);
                            }
                            if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords == true)
                            {
                                ResultData2File._ExportData2File_Common.WriteDataHeaderToFile(SourceDataReader, _DataResult.CommonData_Source);
                            }
                        }
                        else if (IsExportDataToExcel == true)
                        {
                            if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords == true)
                            {
                                // Excel headers are built from the tables that getTableColumns
                                // just prepared.
                                ResultData2Excel._ExportData2Excel.ExportDataColumn2Excel(ResultData2Excel.SourceSheetName, _DataResult.SourceDataOnly);
                            }
                            if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords == true)
                            {
                                ResultData2Excel._ExportData2Excel.ExportDataColumn2Excel(ResultData2Excel.CommonSheetName, _DataResult.CommonData_Source);
                            }
                        }

                        #endregion

                        #region Target Connection Type is ORACLE
                        // Non-Oracle source with an Oracle target: the target reader is an
                        // OracleDataReader.
                        if (_CompareDatabaseObjects._TargetConnection._ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                        {
                            #region Displaying Target Data Schema
                            OracleDataReader TargetDataReader = clsExecution.getORACLEDataReader(_CompareDatabaseObjects._TargetConnection._ConnectionString, TargetDataQuery);
                            TargetReaderToClose = TargetDataReader;
                            // Target columns go into TargetDataOnly and CommonData_Target, with
                            // false for the target side.
                            getTableColumns(TargetDataReader, _CompareDatabaseObjects._TargetConnection._ConnectionType, _DataResult.TargetDataOnly, _DataResult.CommonData_Target, MappedColumns, false);

                            if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords == true)
                            {
                                if (IsExportDataToFile == true)
                                {
                                    ResultData2File._ExportData2File_Target.WriteDataHeaderToFile(TargetDataReader, _DataResult.TargetDataOnly);
                                }
                                else if (IsExportDataToExcel == true)
                                {
                                    ResultData2Excel._ExportData2Excel.ExportDataColumn2Excel(ResultData2Excel.TargetSheetName, _DataResult.TargetDataOnly);
                                }
                            }
                            #endregion

                            #region Comparing & Get Difference Data
                            bool SourceContinue = true;
                            bool TargetContinue = true;
                            // The lookup column sets again come from CommonData_Source only.
                            var MappedTargetColumns = getMappedDataColumnCollection(_DataResult.CommonData_Source, MappedColumns, false);
                            var MappedSourceColumns = getMappedDataColumnCollection(_DataResult.CommonData_Source, MappedColumns, true);
                            // The helper starts on the Oracle target type, which source-row
                            // lookups use.
                            _SqlHelper.ConnectionType = _CompareDatabaseObjects._TargetConnection._ConnectionType;

                            while (SourceContinue || TargetContinue)
                            {
                                if (CancelOperation == true)
                                {
                                    throw new Exception("Operation is cancelled.");
                                }

                                // Both readers advance once per pass, as in the other branches.
                                SourceContinue = SourceDataReader.Read();
                                TargetContinue = TargetDataReader.Read();
                                if (!SourceContinue && !TargetContinue)
                                    break;

                                TableDataRow Data;
                                if (SourceContinue == true)
                                {  // executed at least once, there are records remaining in source --> GET RECORDS IN SOURCE
                                    if (TargetDataCount == 0)
                                    {  // has no more rows (has no records because "reader" is still not empty)
                                        try
                                        {
                                            if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords == true)
                                            {
                                                if (IsExportDataToFile == true)
                                                {
                                                    ResultData2File._ExportData2File_Source.WriteDataRowToFile(SourceDataReader, _DataResult.SourceDataOnly);
                                                }
                                                else if (IsExportDataToExcel == true)
                                                {
                                                    ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.SourceSheetName, SourceDataReader, _DataResult.SourceDataOnly);
                                                }
                                                else
                                                {
                                                    Data = getDataRow(SourceDataReader, _CompareDatabaseObjects._SourceConnection._ConnectionType,
                                                                _DataResult.SourceDataOnly, _DataResult.CommonData_Source, _DataResult.CommonData_Target, true);
                                                    _DataResult.SourceDataOnly.Rows.Add(Data.MainDataRow);
                                                }
                                            }

                                            _DataResult.TotalSourceData++;
                                        }
                                        catch (Exception ex)
                                        {
                                            _DataResult.ErrorMessage_SourceData.Add(ex.Message);
                                            throw;
                                        }
                                    }
                                    else
                                    {  //  is has more rows
                                        Data = getDataRow(SourceDataReader, _CompareDatabaseObjects._SourceConnection._ConnectionType, _DataResult.SourceDataOnly, _DataResult.CommonData_Source, _DataResult.CommonData_Target, true);

                                        // Source rows are looked up in the Oracle target with the
                                        // helper on the target type set before the loop.
                                        SelectionCountScript = _SqlHelper.GenerateSelectionCountSQLScript(TargetDataQuery, Data.MappedDataRow_Target, MappedTargetColumns);
                                        int TargetRecord = clsGeneral.ToInteger(clsExecution.ExecuteCmdScalar(_CompareDatabaseObjects._TargetConnection._ConnectionType, _CompareDatabaseObjects._TargetConnection._ConnectionString, SelectionCountScript, false));
                                        if (TargetRecord > 0)
                                        {  // GET COMMON RECORDS
                                            try
                                            {
                                                if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords == true)
                                                {
                                                    if (IsExportDataToFile == true)
                                                    {
                                                        ResultData2File._ExportData2File_Common.WriteDataRowToFile(SourceDataReader, _DataResult.CommonData_Source);
                                                    }
                                                    else if (IsExportDataToExcel == true)
                                                    {
                                                        ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.CommonSheetName, SourceDataReader, _DataResult.CommonData_Source);
                                                    }
                                                    else
                                                    {
                                                        // In memory, common rows again go into
                                                        // CommonData_Source only.
                                                        _DataResult.CommonData_Source.Rows.Add(Data.MappedDataRow_Source );
                                                    }
                                                }

                                                _DataResult.TotalCommonData++;
                                            }
                                            catch (Exception ex)
                                            {
                                                _DataResult.ErrorMessage_CommonData.Add(ex.Message);
                                                throw;
                                            }
                                        }
                                        else
                                        {  // GET SOURCE ONLY RECORDS
                                            try
                                            {
                                                if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords == true)
                                                {
                                                    if (IsExportDataToFile == true)
                                                    {
                                                        ResultData2File._ExportData2File_Source.WriteDataRowToFile(SourceDataReader, _DataResult.SourceDataOnly);
                                                    }
                                                    else if (IsExportDataToExcel == true)
                                                    {
                                                        ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.SourceSheetName, SourceDataReader, _DataResult.SourceDataOnly);
                                                    }
                                                    else
                                                    {
                                                        _DataResult.SourceDataOnly.Rows.Add(Data.MainDataRow);
                                                    }
                                                }

                                                _DataResult.TotalSourceData++;
                                            }
                                            catch (Exception ex)
                                            {
                                                _DataResult.ErrorMessage_SourceData.Add(ex.Message);
                                                throw;
                                            }
                                        }
                                    }

                                    Data = null;
                                }

                                if (TargetContinue == true)
                                { // executed at least once, there are records remaining in target --> GET RECORDS IN TARGET
                                    if (SourceDataCount == 0)
                                    {  // has no more rows (has no records because "reader" is still not empty)
                                        try
                                        {
                                            if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords == true)
                                            {
                                                if (IsExportDataToFile == true)
                                                {
                                                    ResultData2File._ExportData2File_Target.WriteDataRowToFile(TargetDataReader, _DataResult.TargetDataOnly);
                                                }
                                                else if (IsExportDataToExcel == true)
                                                {
                                                    ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.TargetSheetName, TargetDataReader, _DataResult.TargetDataOnly);
                                                }
                                                else
                                                {
                                                    Data = getDataRow(TargetDataReader, _CompareDatabaseObjects._TargetConnection._ConnectionType,
                                                                _DataResult.TargetDataOnly, _DataResult.CommonData_Source, _DataResult.CommonData_Target, false);
                                                    _DataResult.TargetDataOnly.Rows.Add(Data.MainDataRow);
                                                }
                                            }

                                            _DataResult.TotalTargetData++;
                                        }
                                        catch (Exception ex)
                                        {
                                            _DataResult.ErrorMessage_TargetData.Add(ex.Message);
                                            throw;
                                        }
                                    }
                                    else
                                    {  //  is has more rows
                                        // Target rows are built with false and then looked up in
                                        // the non-Oracle source.
                                        Data = getDataRow(TargetDataReader, _CompareDatabaseObjects._TargetConnection._ConnectionType, _DataResult.TargetDataOnly, _DataResult.CommonData_Source, _DataResult.CommonData_Target, false);

                                        // Same switch as in the other mixed branch, here to the
                                        // non-Oracle source type, and back to Oracle right after
                                        // the script is built.
                                        _SqlHelper.ConnectionType = _CompareDatabaseObjects._SourceConnection._ConnectionType;
                                        SelectionCountScript = _SqlHelper.GenerateSelectionCountSQLScript(SourceTableName, Data.MappedDataRow_Source, MappedSourceColumns);
                                        _SqlHelper.ConnectionType = _CompareDatabaseObjects._TargetConnection._ConnectionType;
                                        // The count runs on the source connection with its own
                                        // type, matching the script.
                                        int SourceRecord = clsGeneral.ToInteger(clsExecution.ExecuteCmdScalar(_CompareDatabaseObjects._SourceConnection._ConnectionType, _CompareDatabaseObjects._SourceConnection._ConnectionString, SelectionCountScript, false));
                                        if (SourceRecord == 0)
                                        {  // GET TARGET ONLY RECORDS
                                            try
                                            {
                                                if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords == true)
                                                {
                                                    if (IsExportDataToFile == true)
                                                    {
                                                        ResultData2File._ExportData2File_Target.WriteDataRowToFile(TargetDataReader, _DataResult.TargetDataOnly);
                                                    }
                                                    else if (IsExportDataToExcel == true)
                                                    {
                                                        ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.TargetSheetName, TargetDataReader, _DataResult.TargetDataOnly);
                                                    }
                                                    else
                                                    {
                                                        _DataResult.TargetDataOnly.Rows.Add(Data.MainDataRow);
                                                    }
                                                }

                                                _DataResult.TotalTargetData++;
                                            }
                                            catch (Exception ex)
                                            {
                                                _DataResult.ErrorMessage_TargetData.Add(ex.Message);
                                                throw;
                                            }
                                        }
                                    }

                                    Data = null;
                                }

                                // Progress after every pass, as in the other branches.
                                Counter++;
                                UpdateStatus(Counter, Counter, MaxDataCount, "Data compared"); 
                            }
                            UpdateStatus(Counter, Counter, MaxDataCount, "Data compared");
                            #endregion
                        }
                            #endregion

                        #region Target Connection Type is MSSQL
                        else
                        {
                            // Neither side is Oracle here, so both readers are SqlDataReader and
                            // the helper's type is not switched during the loop.
                            SqlDataReader TargetDataReader = clsExecution.getSQLDataReader(_CompareDatabaseObjects._TargetConnection._ConnectionString, TargetDataQuery);
                            TargetReaderToClose = TargetDataReader;

                            #region Displaying Target Data Schema
                            // Target column setup precedes the target header and the loop, as in
                            // every branch.
                            getTableColumns(TargetDataReader, _CompareDatabaseObjects._TargetConnection._ConnectionType, _DataResult.TargetDataOnly, _DataResult.CommonData_Target, MappedColumns, false);

                            if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords == true)
                            {
                                if (IsExportDataToFile == true)
                                {
                                    ResultData2File._ExportData2File_Target.WriteDataHeaderToFile(TargetDataReader, _DataResult.TargetDataOnly);
                                }
                                else if (IsExportDataToExcel == true)
                                {
                                    ResultData2Excel._ExportData2Excel.ExportDataColumn2Excel(ResultData2Excel.TargetSheetName, _DataResult.TargetDataOnly);
                                }
                            }
                            #endregion
                            
                            #region Comparing & Get Difference Data
                            bool SourceContinue = true;
                            bool TargetContinue = true;
                            // The lookup column sets come from CommonData_Source in this branch as
                            // well.
                            var MappedTargetColumns = getMappedDataColumnCollection(_DataResult.CommonData_Source, MappedColumns, false);
                            var MappedSourceColumns = getMappedDataColumnCollection(_DataResult.CommonData_Source, MappedColumns, true);
                            _SqlHelper.ConnectionType = _CompareDatabaseObjects._TargetConnection._ConnectionType;
                            // Here Data lives outside the loop, so it is cleared by hand after
                            // each side instead of going out of scope at the end of each pass.
                            TableDataRow Data = null;
                            while (SourceContinue || TargetContinue)
                            {
                                if (CancelOperation == true)
                                {
                                    throw new Exception("Operation is cancelled.");
                                }

                                SourceContinue = SourceDataReader.Read();
                                TargetContinue = TargetDataReader.Read();
                                // Same lockstep read as the other branches: one row from each side
                                // per pass, each looked up in the other database.
                                if (!SourceContinue && !TargetContinue)
                                    break;

                                if (SourceContinue == true)
                                {  // executed at least once, there are records remaining in source --> GET RECORDS IN SOURCE
                                    if (TargetDataCount == 0)
                                    {  // has no more rows (has no records because "reader" is still not empty)
                                        try
                                        {
                                            if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords == true)
                                            {
                                                if (IsExportDataToFile == true)
                                                {
                                                    ResultData2File._ExportData2File_Source.WriteDataRowToFile(SourceDataReader, _DataResult.SourceDataOnly);
                                                }
                                                else if (IsExportDataToExcel == true)
                                                {
                                                    ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.SourceSheetName, SourceDataReader, _DataResult.SourceDataOnly);
                                                }
                                                else
                                                {
                                                    Data = getDataRow(SourceDataReader, _CompareDatabaseObjects._SourceConnection._ConnectionType, _DataResult.SourceDataOnly, _DataResult.CommonData_Source, _DataResult.CommonData_Target, true);
                                                    _DataResult.SourceDataOnly.Rows.Add(Data.MainDataRow);
                                                }
                                            }

                                            _DataResult.TotalSourceData++;
                                        }
                                        catch (Exception ex)
                                        {
                                            _DataResult.ErrorMessage_SourceData.Add(ex.Message);
                                            throw;
                                        }
                                    }
                                    else
                                    {  //  is has more rows
                                        // The source row is built with true for the source side.
                                        Data = getDataRow(SourceDataReader, _CompareDatabaseObjects._SourceConnection._ConnectionType, _DataResult.SourceDataOnly, _DataResult.CommonData_Source, _DataResult.CommonData_Target, true);

                                        // Source lookups in the target use the helper's target
                                        // type, as in the other branches.
                                        SelectionCountScript = _SqlHelper.GenerateSelectionCountSQLScript(TargetDataQuery, Data.MappedDataRow_Target, MappedTargetColumns);
                                        int TargetRecord = clsGeneral.ToInteger(clsExecution.ExecuteCmdScalar(_CompareDatabaseObjects._TargetConnection._ConnectionType, _CompareDatabaseObjects._TargetConnection._ConnectionString, SelectionCountScript, false));
                                        if (TargetRecord > 0)
                                        {  // GET COMMON RECORDS
                                            try
                                            {
                                                if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords == true)
                                                {
                                                    if (IsExportDataToFile == true)
                                                    {
                                                        ResultData2File._ExportData2File_Common.WriteDataRowToFile(SourceDataReader, _DataResult.CommonData_Source);
                                                    }
                                                    else if (IsExportDataToExcel == true)
                                                    {
                                                        ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.CommonSheetName, SourceDataReader, _DataResult.CommonData_Source);
                                                    }
                                                    else
                                                    {
                                                        // In memory, the common table receives the
                                                        // source-side mapped row.
                                                        _DataResult.CommonData_Source.Rows.Add(Data.MappedDataRow_Source);
                                                    }
                                                }

                                                _DataResult.TotalCommonData++;
                                            }
                                            catch (Exception ex)
                                            {
                                                _DataResult.ErrorMessage_CommonData.Add(ex.Message);
                                                throw;
                                            }
                                        }
                                        else
                                        {  // GET SOURCE ONLY RECORDS
                                            try
                                            {
                                                if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords == true)
                                                {
                                                    if (IsExportDataToFile == true)
                                                    {
                                                        ResultData2File._ExportData2File_Source.WriteDataRowToFile(SourceDataReader, _DataResult.SourceDataOnly);
                                                    }
                                                    else if (IsExportDataToExcel == true)
                                                    {
                                                        ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.SourceSheetName, SourceDataReader, _DataResult.SourceDataOnly);
                                                    }
                                                    else
                                                    {
                                                        _DataResult.SourceDataOnly.Rows.Add(Data.MainDataRow);
                                                    }
                                                }

                                                _DataResult.TotalSourceData++;
                                            }
                                            catch (Exception ex)
                                            {
                                                _DataResult.ErrorMessage_SourceData.Add(ex.Message);
                                                throw;
                                            }
                                        }
                                    }

                                    // Clearing the three row fields before dropping Data leaves
                                    // the TableDataRow with no references to the rows once this
                                    // side is done; rows already added to a result table stay
                                    // there.
                                    if (Data != null)
                                    {
                                        Data.MainDataRow = null;
                                        Data.MappedDataRow_Source = null;
                                        Data.MappedDataRow_Target = null;
                                        Data = null;
                                    } 
                                }
                                
                                if (TargetContinue == true)
                                { // executed at least once, there are records remaining in target --> GET RECORDS IN TARGET
                                    if (SourceDataCount == 0)
                                    {  // has no more rows (has no records because "reader" is still not empty)
                                        try
                                        {
                                            if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords == true)
                                            {
                                                if (IsExportDataToFile == true)
                                                {
                                                    ResultData2File._ExportData2File_Target.WriteDataRowToFile(TargetDataReader, _DataResult.TargetDataOnly);
                                                }
                                                else if (IsExportDataToExcel == true)
                                                {
                                                    ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.TargetSheetName, TargetDataReader, _DataResult.TargetDataOnly);
                                                }
                                                else
                                                {
                                                    Data = getDataRow(TargetDataReader, _CompareDatabaseObjects._TargetConnection._ConnectionType, _DataResult.TargetDataOnly, _DataResult.CommonData_Source, _DataResult.CommonData_Target, false);
                                                    _DataResult.TargetDataOnly.Rows.Add(Data.MainDataRow);
                                                }
                                            }

                                            _DataResult.TotalTargetData++;
                                        }
                                        catch (Exception ex)
                                        {
                                            _DataResult.ErrorMessage_TargetData.Add(ex.Message);
                                            throw;
                                        }
                                    }
                                    else
                                    {  //  is has more rows
                                        // Target rows are built with false and looked up in the
                                        // source below.
                                        Data = getDataRow(TargetDataReader, _CompareDatabaseObjects._TargetConnection._ConnectionType, _DataResult.TargetDataOnly, _DataResult.CommonData_Source, _DataResult.CommonData_Target, false);

                                        // No connection type switch is made here: the helper keeps
                                        // the target type while the source-side script is built,
                                        // and both sides are non-Oracle in this branch.
                                        SelectionCountScript = _SqlHelper.GenerateSelectionCountSQLScript(SourceTableName, Data.MappedDataRow_Source, MappedSourceColumns);
                                        int SourceRecord = clsGeneral.ToInteger(clsExecution.ExecuteCmdScalar(_CompareDatabaseObjects._SourceConnection._ConnectionType, _CompareDatabaseObjects._SourceConnection._ConnectionString, SelectionCountScript, false));
                                        if (SourceRecord == 0)
                                        {  // GET TARGET ONLY RECORDS
                                            try
                                            {
                                                if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords == true)
                                                {
                                                    if (IsExportDataToFile == true)
                                                    {
                                                        ResultData2File._ExportData2File_Target.WriteDataRowToFile(TargetDataReader, _DataResult.TargetDataOnly);
                                                    }
                                                    else if (IsExportDataToExcel == true)
                                                    {
                                                        ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.TargetSheetName, TargetDataReader, _DataResult.TargetDataOnly);
                                                    }
                                                    else
                                                    {
                                                        _DataResult.TargetDataOnly.Rows.Add(Data.MainDataRow);
                                                    }
                                                }

                                                _DataResult.TotalTargetData++;
                                            }
                                            catch (Exception ex)
                                            {
                                                _DataResult.ErrorMessage_TargetData.Add(ex.Message);
                                                throw;
                                            }
                                        }
                                    }

                                    // The target row references are cleared the same way before
                                    // the pass ends.
                                    if (Data != null)
                                    {
                                        Data.MainDataRow = null;
                                        Data.MappedDataRow_Source = null;
                                        Data.MappedDataRow_Target = null;
                                        Data = null;
                                    } 
                                }

                                // Progress after every pass, with the pass count and MaxDataCount
                                // as total.
                                Counter++;
                                UpdateStatus(Counter, Counter, MaxDataCount, "Data compared");
                                GC.SuppressFinalize(false);
                                // A garbage collection is forced at the end of every pass, in this
                                // branch only, after the row references above have been cleared.
                                GC.Collect();
                            }
                            // The final status after the loop uses the last pass count.
                            UpdateStatus(Counter, Counter, MaxDataCount, "Data compared");
                            #endregion
                        }
                        #endregion
                        #endregion
                    }

                    // Reaching here means the chosen branch completed: status becomes Compared and
                    // one success is counted. The status is published only by the event raised in
                    // the finally block.
                    _CompareDatabaseEventArgs.Status = CompareDatabaseEventArgs.ProgressStatus.Compared;
                    TotalSuccess++;
                }
                catch (Exception ex)
                {
                    // Any exception from the try ends here, including cancellation and rethrown
                    // row errors: its message goes on the event args, TotalError rises, and
                    // nothing is rethrown, so the call returns normally.
                    _CompareDatabaseEventArgs.Status = CompareDatabaseEventArgs.ProgressStatus.Error;
                    _CompareDatabaseEventArgs.Message = ex.Message;
                    TotalError++;
                }
                finally
                {
                    // Readers are disposed first, so an open reader is closed even if finalising
                    // an exporter or the event handler below throws.
                    if (SourceReaderToClose != null) SourceReaderToClose.Dispose();
                    if (TargetReaderToClose != null) TargetReaderToClose.Dispose();

                    // The final event carries either Compared or Error and is raised before the
                    // export files are finalised.
                    OnCompareDatabase(_CompareDatabaseEventArgs);
                    // close the files of the outputs that are switched on
                    if (IsExportDataToFile)
                    {
                        // Each finalise call is guarded by the same Show flag that decided whether
                        // its exporter was built; Excel output has no step here.
                        if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords) ResultData2File._ExportData2File_Common.FinaliseExportToFile();
                        if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords) ResultData2File._ExportData2File_Source.FinaliseExportToFile();
                        if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords) ResultData2File._ExportData2File_Target.FinaliseExportToFile();
                    }

                    // With the optimise option on, tables that ended up empty are disposed and set
                    // to null, so code reading ResultData must allow for null tables on the
                    // result.
                    if (_CompareDatabaseObjects._OptimizeDataComparison == true)
                    {
                        if (_DataResult.CommonData_Source.Rows.Count == 0)
                        {
                            _DataResult.CommonData_Source.Dispose();
                            _DataResult.CommonData_Source = null;
                        }
                        // CommonData_Target is released under this option even when it has rows;
                        // within this method rows are added only to CommonData_Source.
                        _DataResult.CommonData_Target.Dispose();
                        _DataResult.CommonData_Target = null;
                        // The source-only and target-only tables are kept only when they hold at
                        // least one row.
                        if (_DataResult.SourceDataOnly.Rows.Count == 0)
                        {
                            _DataResult.SourceDataOnly.Dispose();
                            _DataResult.SourceDataOnly = null;
                        }
                        if (_DataResult.TargetDataOnly.Rows.Count == 0)
                        {
                            _DataResult.TargetDataOnly.Dispose();
                            _DataResult.TargetDataOnly = null;
                        }
                    }
                    // The result is appended for every pair that reached the try, successful or
                    // not, so an errored pair still appears with its totals so far and its error
                    // messages.
                    ResultData.Add(_DataResult);
                }
            }

            #endregion
        }

    }
}
