/*
 * Compares one source table or query with one target table or query row by row and sends each row
 * to a common, source-only or target-only output. It raises a Computing event, names the output
 * sheets or files, and opens one data reader per side through clsExecution. It then walks both
 * readers in step, pairs the nth row of each side and tests the pair with CurrentRecordEqual. Rows
 * go to text files, an Excel workbook or in-memory DataTables in _DataResult, chosen by the export
 * flags. A failure or cancellation is caught once and counted in TotalError, and the finally block
 * still stores the result in ResultData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Oracle.ManagedDataAccess.Client;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using VellaTro.ControlClass;

namespace VellaTro
{
    public partial class clsCompareDatabase
    {
        public partial class CompareDatabaseProcess
        {
            /// <summary>
            /// SourceOffset and TargetOffset give the row in each ordered result where pairing
            /// starts: a value of n skips n − 1 rows, and 1 or less skips none. TableColumnsPair is
            /// handed to the column setup and to CurrentRecordEqual. SortKeysPair is handed to
            /// BuildQuery for both queries. Pairing is by position, so it depends on the two
            /// readers returning rows in corresponding order. The method returns nothing: its
            /// result is the OutputResultData appended to ResultData, plus the TotalSuccess or
            /// TotalError counter it raises.
            /// </summary>
            private void RecordByRecordComparison(string SourceTableName, string TargetTableName, List<ObjectPair> TableColumnsPair, List<ObjectPair> SortKeysPair, int SourceOffset, int TargetOffset)
            {
                // Marks the start of this table pair as a new action with Computing status before
                // any query runs. The same event-args object is raised again from the finally
                // block, carrying the final Compared or Error status.
                _CompareDatabaseEventArgs.Action = string.Format("Comparing Data in '{0}' and '{1}'", SourceTableName, TargetTableName);
                _CompareDatabaseEventArgs.IsNewAction = true;
                _CompareDatabaseEventArgs.Status = CompareDatabaseProcess.CompareDatabaseEventArgs.ProgressStatus.Computing;
                OnCompareDatabase(_CompareDatabaseEventArgs);

                // RowCount and RowIndex both count loop iterations that read at least one row.
                // They advance together and are passed to UpdateStatus.
                int RowCount = 0;
                // The sheet names also serve as base names for the text files and the output
                // folder in the file branch below.
                string strSourceSheetName = string.Empty;
                string strTargetSheetName = string.Empty;

                // A fresh OutputResultData is made for every table pair, and its three counters
                // start at zero. Only the comparison loop raises them. The object is appended to
                // ResultData in the finally block whether the comparison succeeds, fails or is
                // cancelled.
                _DataResult = new OutputResultData();
                _DataResult.TotalCommonData = 0;
                _DataResult.TotalSourceData = 0;
                _DataResult.TotalTargetData = 0;

                // A name that contains a space is treated as query text rather than an object
                // name, so a fixed sheet name is used instead of one built from the text. A SELECT
                // statement as source gets "Source_Query". A plain table name gets the value
                // returned by ToObjectNameNoSchema followed by "_Source".
                if (SourceTableName.Contains(" "))
                {
                    strSourceSheetName = "Source_Query";
                }
                else
                {
                    strSourceSheetName = string.Format("{0}_Source", VellaTro.ControlClass.clsGeneral.ToObjectNameNoSchema(SourceTableName));
                }

                // Same rule for the target side: "Target_Query" for query text, otherwise the
                // ToObjectNameNoSchema result followed by "_Target".
                if (TargetTableName.Contains(" "))
                {
                    strTargetSheetName = "Target_Query";
                }
                else
                {
                    strTargetSheetName = string.Format("{0}_Target", VellaTro.ControlClass.clsGeneral.ToObjectNameNoSchema(TargetTableName));
                }        

                // determine output for Excel
                if (IsExportDataToExcel)
                {
                    // When both sides name the same object, compared case-insensitively with the
                    // current culture, the sheet names pass through ToObjectNameNoSchema a second
                    // time. Otherwise the names built above are used unchanged. Only the sheets
                    // whose Show flag is on get a name here.
                    if (SourceTableName.Equals(TargetTableName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords)
                        {
                            ResultData2Excel.SourceSheetName = VellaTro.ControlClass.clsGeneral.ToObjectNameNoSchema(strSourceSheetName);
                        }

                        if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords)
                        {
                            ResultData2Excel.TargetSheetName = VellaTro.ControlClass.clsGeneral.ToObjectNameNoSchema(strTargetSheetName);
                        }
                    }
                    else
                    {
                        if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords)
                        {
                            ResultData2Excel.SourceSheetName = strSourceSheetName;
                        }

                        if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords)
                        {
                            ResultData2Excel.TargetSheetName = strTargetSheetName;
                        }
                    }

                    // determine output for common data
                    if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords)
                    {
                        // The common sheet has a fixed name that does not depend on the table
                        // names.
                        ResultData2Excel.CommonSheetName = "Common Data";
                    }

                    // The workbook path is the output directory, then the source database name and
                    // source sheet name, then "_AND_", then the target database name and target
                    // sheet name. With two queries the path is "<directory>\<source
                    // database>.Source_Query_AND_<target database>.Target_Query" before the
                    // extension is added.
                    ResultData2Excel.WorkBookFileName = string.Format("{0}\\{1}.{2}_AND_{3}.{4}", _CompareDatabaseObjects._DataOutputOption.FileDirectory, _CompareDatabaseObjects._SourceConnection._DatabaseName, VellaTro.ControlClass.clsGeneral.ToObjectNameNoSchema(strSourceSheetName), _CompareDatabaseObjects._TargetConnection._DatabaseName, VellaTro.ControlClass.clsGeneral.ToObjectNameNoSchema(strTargetSheetName));

                    // The extension is accepted with or without a leading dot. ".xlsx" is appended
                    // as it is, while "xlsx" is appended after an added dot, so both give a name
                    // ending in ".xlsx".
                    if (_CompareDatabaseObjects._DataOutputOption.FileExtension.Contains("."))
                    {
                        ResultData2Excel.WorkBookFileName += _CompareDatabaseObjects._DataOutputOption.FileExtension;
                    }
                    else
                    {
                        ResultData2Excel.WorkBookFileName = string.Format("{0}.{1}", ResultData2Excel.WorkBookFileName, _CompareDatabaseObjects._DataOutputOption.FileExtension);
                    }                                        
                }
                else if (IsExportDataToFile)
                {
                    // Text-file export gets a new OutputResultData2File for every table pair, so
                    // exporters from an earlier pair are replaced here.
                    ResultData2File = new OutputResultData2File();
                    // Output goes into one subfolder per table pair, named from both sheet names
                    // with every dot removed and joined by " AND ". For two queries the folder is
                    // "<directory>\Source_Query AND Target_Query".
                    string strDirectoryPath = string.Format("{0}\\{1} AND {2}", _CompareDatabaseObjects._DataOutputOption.FileDirectory, strSourceSheetName.Replace(".", string.Empty), strTargetSheetName.Replace(".", string.Empty));

                    // Directory.CreateDirectory also creates any missing parent folders. The
                    // Exists check only skips the call when the folder is already there.
                    if (!System.IO.Directory.Exists(strDirectoryPath))
                    {
                        System.IO.Directory.CreateDirectory(strDirectoryPath);
                    }

                    string strFileNameExtension;

                    // Gives the extension a leading dot: "csv" becomes ".csv", and ".csv" stays as
                    // it is.
                    if (_CompareDatabaseObjects._DataOutputOption.FileExtension.Contains("."))
                    {
                        strFileNameExtension = _CompareDatabaseObjects._DataOutputOption.FileExtension;
                    }
                    else 
                    {
                        strFileNameExtension = "." + _CompareDatabaseObjects._DataOutputOption.FileExtension;
                    }

                    // One file name per output category. Continuing the two-query example with
                    // extension "csv", the names are COMMON_DATA.csv, Source_Query_01.csv and
                    // Target_Query_02.csv inside the pair folder.
                    string strCommonFileName = string.Format("{0}\\COMMON_DATA{1}", strDirectoryPath, strFileNameExtension);
                    string strSourceFileName = string.Format("{0}\\{1}_01{2}", strDirectoryPath, strSourceSheetName, strFileNameExtension);
                    string strTargetFileName = string.Format("{0}\\{1}_02{2}", strDirectoryPath, strTargetSheetName, strFileNameExtension);

                    // Each exporter is created only when its Show flag is on, and every later use
                    // of that exporter sits behind the same flag, including FinaliseExportToFile
                    // in the finally block. The built name first passes through
                    // getFileNameNotInUse, and IsCSVFile is handed to the exporter.
                    if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords)
                    {                        
                        ResultData2File._ExportData2File_Common = new ExportDataToFile(getFileNameNotInUse(strCommonFileName), _CompareDatabaseObjects._DataOutputOption.IsCSVFile);
                    }

                    if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords)
                    {                        
                        ResultData2File._ExportData2File_Source = new ExportDataToFile(getFileNameNotInUse(strSourceFileName), _CompareDatabaseObjects._DataOutputOption.IsCSVFile);

                    }

                    if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords)
                    {                        
                        ResultData2File._ExportData2File_Target = new ExportDataToFile(getFileNameNotInUse(strTargetFileName), _CompareDatabaseObjects._DataOutputOption.IsCSVFile);                        
                    }
                }                

                // Readers opened for this table pair, closed in the finally block.
                List<IDisposable> openReaders = new List<IDisposable>();

                // Everything from query building to the last row runs inside this try. Any
                // exception, cancellation included, is caught below, which sets this pair's status
                // to Error and raises TotalError. The finally block still disposes the readers and
                // stores the result.
                try
                {
                    // Records which two objects this result belongs to before any query runs, so a
                    // pair that fails still carries its names in ResultData.
                    _DataResult.TablePair.SourceObjects = SourceTableName;
                    _DataResult.TablePair.TargetObjects = TargetTableName;
                    // Both queries come from BuildQuery with the same SortKeysPair, and the
                    // boolean tells it which side it builds for. ShowDistinctValues is passed to
                    // both queries and to both record counts below.
                    string strSourceSQLStatement = BuildQuery(SourceTableName, SortKeysPair, true, _CompareDatabaseObjects._DataOutputOption.ShowDistinctValues);
                    string strTargetSQLStatement = BuildQuery(TargetTableName, SortKeysPair, false, _CompareDatabaseObjects._DataOutputOption.ShowDistinctValues);                    
                    
                    int RowIndex = 0;
                    // TotalRecords becomes the larger of the two row counts, because the loop runs
                    // until the longer side is used up. For example, 100 source rows and 90 target
                    // rows give TotalRecords = 100.
                    int TotalRecords = getRecordCount(SourceTableName, true, _CompareDatabaseObjects._DataOutputOption.ShowDistinctValues);

                    int iTotalCount = getRecordCount(TargetTableName, false, _CompareDatabaseObjects._DataOutputOption.ShowDistinctValues);
                    if (iTotalCount > TotalRecords)
                    {
                        TotalRecords = iTotalCount;
                    }

                    // create total work sheets
                    if (TotalRecords > 0 && IsExportDataToExcel)
                    {                        
                        // Worksheets are created only when at least one side has rows. The array
                        // holds the source, target and common sheet names in that order, as
                        // ResultData2Excel currently holds them.
                        ResultData2Excel._ExportData2Excel.CreateNewWorkSheets(ResultData2Excel.WorkBookFileName, new string[] {ResultData2Excel.SourceSheetName, ResultData2Excel.TargetSheetName, ResultData2Excel.CommonSheetName});                        
                    }

                    // if the source connection is Oracle, use OracleDataReader
                    if (_CompareDatabaseObjects._SourceConnection._ConnectionType == clsGlobal.eDBConnectionType.ORACLE) 
                    {
                        // The reader type follows the connection type: ORACLE gets an
                        // OracleDataReader, and every other type uses the SqlDataReader branch
                        // further down. With the matching test on the target, this gives four
                        // branches that run the same loop with different reader types. The reader
                        // goes into openReaders at once, so the finally block disposes it even if
                        // a later step throws.
                        OracleDataReader orSource = clsExecution.getORACLEDataReader(_CompareDatabaseObjects._SourceConnection._ConnectionString, strSourceSQLStatement);
                        openReaders.Add(orSource);
                        // sort the column count for source data Table
                        getTableColumns(orSource, _CompareDatabaseObjects._SourceConnection._ConnectionType, _DataResult.SourceDataOnly, _DataResult.CommonData_Source, TableColumnsPair, true);

                        #region Output the headers to the worksheet/text file
                        // Headers are written from the tables getTableColumns has just filled:
                        // SourceDataOnly for source-only output and CommonData_Source for common
                        // output. Common output takes its columns, and in the loop its rows, from
                        // the source reader only.
                        if (IsExportDataToFile)
                        {
                            if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords)
                            {
                                ResultData2File._ExportData2File_Source.WriteDataHeaderToFile(orSource, _DataResult.SourceDataOnly);
                            }

                            if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords)
                            {
                                ResultData2File._ExportData2File_Common.WriteDataHeaderToFile(orSource, _DataResult.CommonData_Source);
                            }
                        }
                        else if (IsExportDataToExcel)
                        {
                            // For Excel only the column table is passed, so the sheet header comes
                            // from the DataTable columns and not from the reader.
                            if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords)
                            {
                                ResultData2Excel._ExportData2Excel.ExportDataColumn2Excel(ResultData2Excel.SourceSheetName, _DataResult.SourceDataOnly);
                            }

                            if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords)
                            {
                                ResultData2Excel._ExportData2Excel.ExportDataColumn2Excel(ResultData2Excel.CommonSheetName, _DataResult.CommonData_Source);
                            }
                        }
                        #endregion

                        // check if the target data is in Oracle, use Orable Data Reader
                        if (_CompareDatabaseObjects._TargetConnection._ConnectionType == clsGlobal.eDBConnectionType.ORACLE) 
                        {
                            // The target reader is registered in openReaders right after opening,
                            // just like the source reader.
                            OracleDataReader orTarget = clsExecution.getORACLEDataReader(_CompareDatabaseObjects._TargetConnection._ConnectionString, strTargetSQLStatement);
                            openReaders.Add(orTarget);
                            // The target side gets the same column setup with the target tables
                            // and false as the last argument. CommonData_Target is handed over
                            // here, but this method writes no rows to it.
                            getTableColumns(orTarget, _CompareDatabaseObjects._TargetConnection._ConnectionType, _DataResult.TargetDataOnly, _DataResult.CommonData_Target, TableColumnsPair, false);

                            #region Export to file or excel
                            // output header for file or worksheet
                            if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords)
                            {
                                // Only the target-only header is written for the target, because
                                // the common output already took its header from the source side.
                                if (IsExportDataToFile)
                                {
                                    ResultData2File._ExportData2File_Target.WriteDataHeaderToFile(orTarget, _DataResult.TargetDataOnly);
                                }
                                else if (IsExportDataToExcel)
                                {
                                    ResultData2Excel._ExportData2Excel.ExportDataColumn2Excel(ResultData2Excel.TargetSheetName, _DataResult.TargetDataOnly);
                                }
                            }
                            #endregion

                            // Both flags start true, so with offsets of 1 or less the skip loops
                            // do nothing and the while loop is entered.
                            bool SourceHasRows = true, TargetHasRows = true;
                            // Skips SourceOffset − 1 source rows, since the counter starts at 1.
                            // SourceOffset = 3 reads and discards two rows, so the first compared
                            // source row is the third. If the source runs out while skipping,
                            // SourceHasRows ends false.
                            for (int i = 1; i < SourceOffset; i++)
                            {
                                SourceHasRows = orSource.Read();
                            }

                            // Same skip for the target. TargetOffset = 1 skips nothing, so in the
                            // example above source row 3 is paired with target row 1.
                            for (int i = 1; i < TargetOffset; i ++)
                            {
                                TargetHasRows = orTarget.Read();
                            }

                            // Adjusts the progress total by the offset difference: TotalRecords =
                            // 100 with SourceOffset = 3 and TargetOffset = 1 gives 100 − (3 − 1) =
                            // 98. The expression is SourceOffset − TargetOffset, so a larger
                            // target offset raises the total.
                            TotalRecords -= SourceOffset - TargetOffset;

                            // Loops while either side had a row on the previous pass. The
                            // condition is tested before the new reads, so the real end test is
                            // the break after both reads below.
                            while (SourceHasRows | TargetHasRows)
                            {
                                // Cancellation is checked once per row pair. The exception thrown
                                // here is caught by the outer catch, so a cancelled pair ends with
                                // Error status, the message "Operation is cancelled." and a raised
                                // TotalError. Rows already written stay in their outputs.
                                if (CancelOperation)
                                {
                                    throw new Exception("Operation is cancelled.");
                                }

                                // Both readers advance on every pass, so rows are paired purely by
                                // position. The nth row read from the source is compared with the
                                // nth row read from the target; they are not matched by key value.
                                SourceHasRows = orSource.Read();
                                TargetHasRows = orTarget.Read();

                                // nothing read, exit
                                if (!SourceHasRows && !TargetHasRows)
                                {
                                    // Breaking here keeps the final empty read from counting as a
                                    // row, so RowIndex and RowCount are not raised for it.
                                    break;
                                }                                

                                // Three cases follow: both sides have a row, only the source has
                                // one, or only the target has one. With source rows A, B, C and
                                // target rows A, X, C, the pairs (A, A) and (C, C) are common, and
                                // (B, X) sends B to source-only and X to target-only. That gives 2
                                // common, 1 source-only and 1 target-only.
                                if (SourceHasRows & TargetHasRows)  // read two date, compare the data
                                {
                                    // CurrentRecordEqual is given both readers and
                                    // TableColumnsPair. On a match only the source row is written,
                                    // to the common output, and the target row is not output
                                    // anywhere.
                                    if (CurrentRecordEqual(orSource, orTarget, TableColumnsPair))
                                    {
                                        try
                                        {
                                            #region Output Common Data
                                            // Each row has three possible destinations chosen by
                                            // the export flags: a text file, an Excel sheet, or,
                                            // when neither export is on, a DataRow added to the
                                            // matching in-memory table in _DataResult.
                                            if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords)
                                            {
                                                if (IsExportDataToFile)
                                                {
                                                    // The source reader supplies the values and
                                                    // CommonData_Source supplies the column layout for
                                                    // the common file.
                                                    ResultData2File._ExportData2File_Common.WriteDataRowToFile(orSource, _DataResult.CommonData_Source);
                                                }
                                                else if (IsExportDataToExcel)
                                                {
                                                    ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.CommonSheetName, orSource, _DataResult.CommonData_Source);
                                                }
                                                else
                                                {
                                                    // In-memory mode: getDataRow is given the reader,
                                                    // the connection type of that reader's side and the
                                                    // destination table. The DataRow it returns is added
                                                    // to that same table, so _DataResult grows by one
                                                    // row per output row.
                                                    DataRow newrow = getDataRow(orSource, _CompareDatabaseObjects._SourceConnection._ConnectionType, _DataResult.CommonData_Source);
                                                    _DataResult.CommonData_Source.Rows.Add(newrow);
                                                }
                                            }
                                            #endregion
                                            // The counter is raised whether or not
                                            // ShowCommonRecords is on, so TotalCommonData counts
                                            // matches even when no common rows are output.
                                            _DataResult.TotalCommonData++;
                                        }
                                        catch (Exception ex)
                                        {
                                            // The message goes into the common-data error list and
                                            // the exception is rethrown. One failed write
                                            // therefore ends this pair's comparison through the
                                            // outer catch.
                                            _DataResult.ErrorMessage_CommonData.Add(ex.Message);
                                            throw;
                                        }
                                    }
                                    else
                                    {
                                        #region Output Source Data
                                        // A mismatched pair is split: the source row goes to
                                        // source-only output here and the target row to
                                        // target-only output below. One mismatch therefore raises
                                        // both TotalSourceData and TotalTargetData by 1.
                                        try
                                        {
                                            if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords)
                                            {
                                                if (IsExportDataToFile)
                                                {
                                                    ResultData2File._ExportData2File_Source.WriteDataRowToFile(orSource, _DataResult.SourceDataOnly);
                                                }
                                                else if (IsExportDataToExcel)
                                                {
                                                    ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.SourceSheetName, orSource, _DataResult.SourceDataOnly);
                                                }
                                                else
                                                {
                                                    DataRow newrow = getDataRow(orSource, _CompareDatabaseObjects._SourceConnection._ConnectionType, _DataResult.SourceDataOnly);
                                                    _DataResult.SourceDataOnly.Rows.Add(newrow);
                                                }
                                            }
                                            // Like the common counter, TotalSourceData is raised
                                            // even when ShowSourceRecords is off.
                                            _DataResult.TotalSourceData++;
                                        }
                                        catch (Exception ex)
                                        {
                                            _DataResult.ErrorMessage_SourceData.Add(ex.Message);
                                            throw;
                                        }
                                        #endregion

                                        #region Output the Target Data
                                        // The target half of a mismatch runs only after the source
                                        // half succeeds. A failure in the source write rethrows
                                        // before this block is reached.
                                        try
                                        {
                                            if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords)
                                            {
                                                if (IsExportDataToFile)
                                                {
                                                    ResultData2File._ExportData2File_Target.WriteDataRowToFile(orTarget, _DataResult.TargetDataOnly);
                                                }
                                                else if (IsExportDataToExcel)
                                                {
                                                    ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.TargetSheetName, orTarget, _DataResult.TargetDataOnly);
                                                }
                                                else
                                                {
                                                    DataRow newrow = getDataRow(orTarget, _CompareDatabaseObjects._TargetConnection._ConnectionType, _DataResult.TargetDataOnly);
                                                    _DataResult.TargetDataOnly.Rows.Add(newrow);
                                                }
                                            }
                                            _DataResult.TotalTargetData++;
                                        }
                                        catch (Exception ex)
                                        {
                                            _DataResult.ErrorMessage_TargetData.Add(ex.Message);
                                            throw;
                                        }
                                        #endregion
                                    }
                                }
                                else if (SourceHasRows)
                                {
                                    #region Output Source Data
                                    // The target is used up, so each remaining source row counts
                                    // as source-only. Source A, B, C against target B, C gives
                                    // mismatched pairs (A, B) and (B, C), then C alone: 0 common,
                                    // 3 source-only and 2 target-only. One missing row shifts
                                    // every later pair.
                                    try
                                    {
                                        if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords)
                                        {
                                            if (IsExportDataToFile)
                                            {
                                                ResultData2File._ExportData2File_Source.WriteDataRowToFile(orSource, _DataResult.SourceDataOnly);
                                            }
                                            else if (IsExportDataToExcel)
                                            {
                                                ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.SourceSheetName, orSource, _DataResult.SourceDataOnly);
                                            }
                                            else
                                            {
                                                DataRow newrow = getDataRow(orSource, _CompareDatabaseObjects._SourceConnection._ConnectionType, _DataResult.SourceDataOnly);
                                                _DataResult.SourceDataOnly.Rows.Add(newrow);
                                            }
                                        }
                                        _DataResult.TotalSourceData++;
                                    }
                                    catch (Exception ex)
                                    {
                                        _DataResult.ErrorMessage_SourceData.Add(ex.Message);
                                        throw;
                                    }
                                    #endregion
                                }
                                else if (TargetHasRows)
                                {
                                    #region Output the Target Data
                                    // The source is used up, so each remaining target row counts
                                    // as target-only, mirroring the source-only case above.
                                    try
                                    {
                                        if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords)
                                        {
                                            if (IsExportDataToFile)
                                            {
                                                ResultData2File._ExportData2File_Target.WriteDataRowToFile(orTarget, _DataResult.TargetDataOnly);
                                            }
                                            else if (IsExportDataToExcel)
                                            {
                                                ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.TargetSheetName, orTarget, _DataResult.TargetDataOnly);
                                            }
                                            else
                                            {
                                                DataRow newrow = getDataRow(orTarget, _CompareDatabaseObjects._TargetConnection._ConnectionType, _DataResult.TargetDataOnly);
                                                _DataResult.TargetDataOnly.Rows.Add(newrow);
                                            }
                                        }
                                        _DataResult.TotalTargetData++;
                                    }
                                    catch (Exception ex)
                                    {
                                        _DataResult.ErrorMessage_TargetData.Add(ex.Message);
                                        throw;
                                    }
                                    #endregion
                                }                                
                                // Both counters advance once per pass that read at least one row,
                                // whatever the outcome, so they always hold the same value.
                                RowCount++;
                                RowIndex++;

                                // Progress is reported after every row pair, with TotalRecords as
                                // the expected total.
                                UpdateStatus(RowIndex, RowCount, TotalRecords, "row(s) compared");
                            }

                            // Runs after the loop ends by the break or by the loop test, and
                            // reports the last RowIndex and RowCount once more.
                            UpdateStatus(RowIndex, RowCount, TotalRecords, "row(s) compared");
                        }
                        else // target connection is using SQLServerDataReader
                        {
                            // Same steps as the Oracle target branch, with an SqlDataReader for
                            // the target. Only the reader type differs, so a change to the loop
                            // logic has to be made in all four copies.
                            SqlDataReader orTarget = clsExecution.getSQLDataReader(_CompareDatabaseObjects._TargetConnection._ConnectionString, strTargetSQLStatement);
                            openReaders.Add(orTarget);
                            getTableColumns(orTarget, _CompareDatabaseObjects._TargetConnection._ConnectionType, _DataResult.TargetDataOnly, _DataResult.CommonData_Target, TableColumnsPair, false);

                            #region Output Record to File or Excel
                            if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords)
                            {
                                if (IsExportDataToFile)
                                {
                                    ResultData2File._ExportData2File_Target.WriteDataHeaderToFile(orTarget, _DataResult.TargetDataOnly);
                                }
                                else if (IsExportDataToExcel)
                                {
                                    ResultData2Excel._ExportData2Excel.ExportDataColumn2Excel(ResultData2Excel.TargetSheetName, _DataResult.TargetDataOnly);
                                }
                            }
                            #endregion

                            // As in the other branches, the true starting values let offsets of 1
                            // or less go straight into the loop, and a skip loop that runs out of
                            // rows leaves its flag false.
                            bool SourceHasRows = true, TargetHasRows = true;
                            for (int i = 1; i < SourceOffset; i++)
                            {
                                SourceHasRows = orSource.Read();
                            }

                            for (int i = 1; i < TargetOffset; i++)
                            {
                                TargetHasRows = orTarget.Read();
                            }

                            // Same total adjustment as above: a total of 100 with offsets 3 and 1
                            // becomes 98.
                            TotalRecords -= SourceOffset - TargetOffset;

                            while (SourceHasRows | TargetHasRows)
                            {
                                // check if user has initialised the cancel process
                                if (CancelOperation)
                                {
                                    throw new Exception("Operation is cancelled.");
                                }

                                // source or target has values read, not end of source or target file
                                SourceHasRows = orSource.Read();
                                // Both sides are read before any test, so a pair is only formed
                                // from rows read on the same pass. After one side ends, its Read
                                // is still called on every pass while the other side drains.
                                TargetHasRows = orTarget.Read();

                                // nothing read, exit
                                if (!SourceHasRows && !TargetHasRows)
                                {
                                    break;
                                }

                                if (SourceHasRows & TargetHasRows)  // read two date, compare the data first
                                {
                                    // A match writes only the source row, under the common
                                    // category, using the common-data columns taken from the
                                    // source side.
                                    if (CurrentRecordEqual(orSource, orTarget, TableColumnsPair))   // data are identical
                                    {
                                        try
                                        {
                                            #region Output Common Data
                                            if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords)
                                            {
                                                if (IsExportDataToFile)
                                                {
                                                    ResultData2File._ExportData2File_Common.WriteDataRowToFile(orSource, _DataResult.CommonData_Source);
                                                }
                                                else if (IsExportDataToExcel)
                                                {
                                                    ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.CommonSheetName, orSource, _DataResult.CommonData_Source);
                                                }
                                                else
                                                {
                                                    DataRow newrow = getDataRow(orSource, _CompareDatabaseObjects._SourceConnection._ConnectionType, _DataResult.CommonData_Source);
                                                    _DataResult.CommonData_Source.Rows.Add(newrow);
                                                }
                                            }
                                            #endregion

                                            _DataResult.TotalCommonData++;
                                        }
                                        catch (Exception ex)
                                        {
                                            // This error list is kept per category in _DataResult.
                                            // It survives the rethrow, because _DataResult is
                                            // still added to ResultData in the finally block.
                                            _DataResult.ErrorMessage_CommonData.Add(ex.Message);
                                            throw;
                                        }
                                    }
                                    else    // data different, display seperately 
                                    {
                                        #region Output Source Data
                                        try
                                        {
                                            if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords)
                                            {
                                                if (IsExportDataToFile)
                                                {
                                                    ResultData2File._ExportData2File_Source.WriteDataRowToFile(orSource, _DataResult.SourceDataOnly);
                                                }
                                                else if (IsExportDataToExcel)
                                                {
                                                    ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.SourceSheetName, orSource, _DataResult.SourceDataOnly);
                                                }
                                                else
                                                {
                                                    DataRow newrow = getDataRow(orSource, _CompareDatabaseObjects._SourceConnection._ConnectionType, _DataResult.SourceDataOnly);
                                                    _DataResult.SourceDataOnly.Rows.Add(newrow);
                                                }
                                            }
                                            // When the loop finishes, TotalCommonData +
                                            // TotalSourceData equals the number of passes in which
                                            // the source had a row, because each such pass raises
                                            // exactly one of the two.
                                            _DataResult.TotalSourceData++;
                                        }
                                        catch (Exception ex)
                                        {
                                            _DataResult.ErrorMessage_SourceData.Add(ex.Message);
                                            throw;
                                        }
                                        #endregion

                                        #region Output the Target Data
                                        try
                                        {
                                            if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords)
                                            {
                                                if (IsExportDataToFile)
                                                {
                                                    ResultData2File._ExportData2File_Target.WriteDataRowToFile(orTarget, _DataResult.TargetDataOnly);
                                                }
                                                else if (IsExportDataToExcel)
                                                {
                                                    ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.TargetSheetName, orTarget, _DataResult.TargetDataOnly);
                                                }
                                                else
                                                {
                                                    DataRow newrow = getDataRow(orTarget, _CompareDatabaseObjects._TargetConnection._ConnectionType, _DataResult.TargetDataOnly);
                                                    _DataResult.TargetDataOnly.Rows.Add(newrow);
                                                }
                                            }
                                            // Likewise TotalCommonData + TotalTargetData equals
                                            // the number of passes in which the target had a row.
                                            _DataResult.TotalTargetData++;
                                        }
                                        catch (Exception ex)
                                        {
                                            _DataResult.ErrorMessage_TargetData.Add(ex.Message);
                                            throw;
                                        }
                                        #endregion
                                    }
                                }
                                else if (SourceHasRows) // has source data, not target data
                                {
                                    #region Output Source Data
                                    try
                                    {
                                        if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords)
                                        {
                                            if (IsExportDataToFile)
                                            {
                                                ResultData2File._ExportData2File_Source.WriteDataRowToFile(orSource, _DataResult.SourceDataOnly);
                                            }
                                            else if (IsExportDataToExcel)
                                            {
                                                ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.SourceSheetName, orSource, _DataResult.SourceDataOnly);
                                            }
                                            else
                                            {
                                                DataRow newrow = getDataRow(orSource, _CompareDatabaseObjects._SourceConnection._ConnectionType, _DataResult.SourceDataOnly);
                                                // The in-memory source-only table receives rows from
                                                // this path and from the mismatch path above, in
                                                // reading order.
                                                _DataResult.SourceDataOnly.Rows.Add(newrow);
                                            }
                                        }
                                        _DataResult.TotalSourceData++;
                                    }
                                    catch (Exception ex)
                                    {
                                        _DataResult.ErrorMessage_SourceData.Add(ex.Message);
                                        throw;
                                    }
                                    #endregion
                                }
                                else if (TargetHasRows)  // has target data, not source data
                                {
                                    #region Output the Target Data
                                    try
                                    {
                                        if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords)
                                        {
                                            if (IsExportDataToFile)
                                            {
                                                ResultData2File._ExportData2File_Target.WriteDataRowToFile(orTarget, _DataResult.TargetDataOnly);
                                            }
                                            else if (IsExportDataToExcel)
                                            {
                                                ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.TargetSheetName, orTarget, _DataResult.TargetDataOnly);
                                            }
                                            else
                                            {
                                                // The in-memory target-only table likewise collects
                                                // both mismatched target rows and the trailing
                                                // target rows.
                                                DataRow newrow = getDataRow(orTarget, _CompareDatabaseObjects._TargetConnection._ConnectionType, _DataResult.TargetDataOnly);
                                                _DataResult.TargetDataOnly.Rows.Add(newrow);
                                            }
                                        }
                                        _DataResult.TotalTargetData++;
                                    }
                                    catch (Exception ex)
                                    {
                                        _DataResult.ErrorMessage_TargetData.Add(ex.Message);
                                        throw;
                                    }
                                    #endregion
                                }
                                // RowIndex and RowCount stay equal throughout, and both are handed
                                // to UpdateStatus.
                                RowCount++;
                                RowIndex++;

                                // shows the progress
                                UpdateStatus(RowIndex, RowCount, TotalRecords, "row(s) compared");
                            }

                            // Final progress report for the Oracle source with SQL Server target.
                            UpdateStatus(RowIndex, RowCount, TotalRecords, "row(s) compared");
                        }
                    }
                    else // source connection is not using Oracle
                    {
                        // Every source connection type other than ORACLE is read through
                        // clsExecution.getSQLDataReader. The reader is added to openReaders
                        // straight after opening, so the finally block disposes it.
                        SqlDataReader orSource = clsExecution.getSQLDataReader(_CompareDatabaseObjects._SourceConnection._ConnectionString, strSourceSQLStatement);                       
                        openReaders.Add(orSource);
                        
                        // sort the column count for source data Table
                        getTableColumns(orSource, _CompareDatabaseObjects._SourceConnection._ConnectionType, _DataResult.SourceDataOnly, _DataResult.CommonData_Source, TableColumnsPair, true);
                        
                        #region Output the headers to the worksheet/text file
                        // Same header step as the Oracle source branch, but the common header is
                        // written before the source header. Each goes to its own exporter or
                        // sheet.
                        if (IsExportDataToFile)
                        {
                            if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords)
                            {
                                ResultData2File._ExportData2File_Common.WriteDataHeaderToFile(orSource, _DataResult.CommonData_Source);
                            }

                            if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords)
                            {
                                ResultData2File._ExportData2File_Source.WriteDataHeaderToFile(orSource, _DataResult.SourceDataOnly);
                            }                            
                        }
                        else if (IsExportDataToExcel)
                        {
                            if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords)
                            {
                                ResultData2Excel._ExportData2Excel.ExportDataColumn2Excel(ResultData2Excel.CommonSheetName, _DataResult.CommonData_Source);
                            }

                            if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords)
                            {
                                ResultData2Excel._ExportData2Excel.ExportDataColumn2Excel(ResultData2Excel.SourceSheetName, _DataResult.SourceDataOnly);
                            }
                        }
                        #endregion

                        // determine whether use ORACLE or not
                        if (_CompareDatabaseObjects._TargetConnection._ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                        {
                            // Mixed pairing: a SQL Server source is compared with an Oracle
                            // target, so CurrentRecordEqual receives an SqlDataReader and an
                            // OracleDataReader in this branch.
                            OracleDataReader orTarget = clsExecution.getORACLEDataReader(_CompareDatabaseObjects._TargetConnection._ConnectionString, strTargetSQLStatement);
                            openReaders.Add(orTarget);
                            
                            /* get the table columns from the Oracle data reader */
                            getTableColumns(orTarget, _CompareDatabaseObjects._TargetConnection._ConnectionType, _DataResult.TargetDataOnly, _DataResult.CommonData_Target, TableColumnsPair, false);

                            #region Export to file or excel
                            // output header for file or worksheet
                            if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords)
                            {
                                if (IsExportDataToFile)
                                {
                                    ResultData2File._ExportData2File_Target.WriteDataHeaderToFile(orTarget, _DataResult.TargetDataOnly);
                                }
                                else if (IsExportDataToExcel)
                                {
                                    ResultData2Excel._ExportData2Excel.ExportDataColumn2Excel(ResultData2Excel.TargetSheetName, _DataResult.TargetDataOnly);
                                }
                            }
                            #endregion

                            // With an offset of 0 or less the skip loop body never runs, which is
                            // the same as an offset of 1.
                            bool SourceHasRows = true, TargetHasRows = true;
                            for (int i = 1; i < SourceOffset; i++)
                            {
                                SourceHasRows = orSource.Read();
                            }

                            for (int i = 1; i < TargetOffset; i++)
                            {
                                TargetHasRows = orTarget.Read();
                            }

                            // A negative difference raises the total: SourceOffset = 1 and
                            // TargetOffset = 4 turn 100 into 100 − (1 − 4) = 103.
                            TotalRecords -= SourceOffset - TargetOffset;

                            while (SourceHasRows | TargetHasRows)
                            {
                                // check if user has initialised the cancel process
                                if (CancelOperation)
                                {
                                    throw new Exception("Operation is cancelled.");
                                }

                                // source or target has values read, not end of source or target file
                                SourceHasRows = orSource.Read();
                                TargetHasRows = orTarget.Read();

                                // nothing read, exit
                                if (!SourceHasRows && !TargetHasRows)
                                {
                                    break;
                                }

                                if (SourceHasRows & TargetHasRows)  // read two date, compare the data first
                                {
                                    // One comparison decides the category of both rows at once.
                                    // True gives one common entry; false gives one source-only and
                                    // one target-only entry.
                                    if (CurrentRecordEqual(orSource, orTarget, TableColumnsPair))   // data are identical
                                    {
                                        try
                                        {
                                            #region Output Common Data
                                            if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords)
                                            {
                                                if (IsExportDataToFile)
                                                {
                                                    ResultData2File._ExportData2File_Common.WriteDataRowToFile(orSource, _DataResult.CommonData_Source);
                                                }
                                                else if (IsExportDataToExcel)
                                                {
                                                    ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.CommonSheetName, orSource, _DataResult.CommonData_Source);
                                                }
                                                else
                                                {
                                                    DataRow newrow = getDataRow(orSource, _CompareDatabaseObjects._SourceConnection._ConnectionType, _DataResult.CommonData_Source);
                                                    _DataResult.CommonData_Source.Rows.Add(newrow);
                                                }
                                            }
                                            #endregion

                                            _DataResult.TotalCommonData++;
                                        }
                                        catch (Exception ex)
                                        {
                                            // A failed common write is recorded here and then ends
                                            // the pair through the outer catch, leaving the counts
                                            // as they stood before this row.
                                            _DataResult.ErrorMessage_CommonData.Add(ex.Message);
                                            throw;
                                        }
                                    }
                                    else    // data different, display seperately 
                                    {
                                        #region Output Source Data
                                        try
                                        {
                                            if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords)
                                            {
                                                if (IsExportDataToFile)
                                                {
                                                    ResultData2File._ExportData2File_Source.WriteDataRowToFile(orSource, _DataResult.SourceDataOnly);
                                                }
                                                else if (IsExportDataToExcel)
                                                {
                                                    ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.SourceSheetName, orSource, _DataResult.SourceDataOnly);
                                                }
                                                else
                                                {
                                                    DataRow newrow = getDataRow(orSource, _CompareDatabaseObjects._SourceConnection._ConnectionType, _DataResult.SourceDataOnly);
                                                    _DataResult.SourceDataOnly.Rows.Add(newrow);
                                                }
                                            }
                                            _DataResult.TotalSourceData++;
                                        }
                                        catch (Exception ex)
                                        {
                                            _DataResult.ErrorMessage_SourceData.Add(ex.Message);
                                            throw;
                                        }
                                        #endregion

                                        #region Output the Target Data
                                        try
                                        {
                                            if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords)
                                            {
                                                if (IsExportDataToFile)
                                                {
                                                    ResultData2File._ExportData2File_Target.WriteDataRowToFile(orTarget, _DataResult.TargetDataOnly);
                                                }
                                                else if (IsExportDataToExcel)
                                                {
                                                    ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.TargetSheetName, orTarget, _DataResult.TargetDataOnly);
                                                }
                                                else
                                                {
                                                    DataRow newrow = getDataRow(orTarget, _CompareDatabaseObjects._TargetConnection._ConnectionType, _DataResult.TargetDataOnly);
                                                    _DataResult.TargetDataOnly.Rows.Add(newrow);
                                                }
                                            }
                                            _DataResult.TotalTargetData++;
                                        }
                                        catch (Exception ex)
                                        {
                                            _DataResult.ErrorMessage_TargetData.Add(ex.Message);
                                            throw;
                                        }
                                        #endregion
                                    }
                                }
                                else if (SourceHasRows) // has source data, not target data
                                {
                                    #region Output Source Data
                                    // Trailing source rows after the Oracle target ends take this
                                    // path, one per pass.
                                    try
                                    {
                                        if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords)
                                        {
                                            if (IsExportDataToFile)
                                            {
                                                ResultData2File._ExportData2File_Source.WriteDataRowToFile(orSource, _DataResult.SourceDataOnly);
                                            }
                                            else if (IsExportDataToExcel)
                                            {
                                                ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.SourceSheetName, orSource, _DataResult.SourceDataOnly);
                                            }
                                            else
                                            {
                                                DataRow newrow = getDataRow(orSource, _CompareDatabaseObjects._SourceConnection._ConnectionType, _DataResult.SourceDataOnly);
                                                _DataResult.SourceDataOnly.Rows.Add(newrow);
                                            }
                                        }
                                        _DataResult.TotalSourceData++;
                                    }
                                    catch (Exception ex)
                                    {
                                        _DataResult.ErrorMessage_SourceData.Add(ex.Message);
                                        throw;
                                    }
                                    #endregion
                                }
                                else if (TargetHasRows)  // has target data, not source data
                                {
                                    #region Output the Target Data
                                    // Trailing target rows after the SQL Server source ends take
                                    // this path, one per pass.
                                    try
                                    {
                                        if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords)
                                        {
                                            if (IsExportDataToFile)
                                            {
                                                ResultData2File._ExportData2File_Target.WriteDataRowToFile(orTarget, _DataResult.TargetDataOnly);
                                            }
                                            else if (IsExportDataToExcel)
                                            {
                                                ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.TargetSheetName, orTarget, _DataResult.TargetDataOnly);
                                            }
                                            else
                                            {
                                                DataRow newrow = getDataRow(orTarget, _CompareDatabaseObjects._TargetConnection._ConnectionType, _DataResult.TargetDataOnly);
                                                _DataResult.TargetDataOnly.Rows.Add(newrow);
                                            }
                                        }
                                        _DataResult.TotalTargetData++;
                                    }
                                    catch (Exception ex)
                                    {
                                        _DataResult.ErrorMessage_TargetData.Add(ex.Message);
                                        throw;
                                    }
                                    #endregion
                                }
                                // Counters advance for every pass that read a row, including the
                                // trailing one-sided passes.
                                RowCount++;
                                RowIndex++;

                                // shows the progress
                                UpdateStatus(RowIndex, RowCount, TotalRecords, "row(s) compared");
                            }

                            // Final progress report for the SQL Server source with Oracle target.
                            UpdateStatus(RowIndex, RowCount, TotalRecords, "row(s) compared");
                        }
                        else // both source connection and target connection are using SQLServerDataReader
                        {
                            // Both sides are on SQL Server, each with its own connection string,
                            // so the two readers are opened independently.
                            SqlDataReader orTarget = clsExecution.getSQLDataReader(_CompareDatabaseObjects._TargetConnection._ConnectionString, strTargetSQLStatement);
                            openReaders.Add(orTarget);
                            
                            getTableColumns(orTarget, _CompareDatabaseObjects._TargetConnection._ConnectionType, _DataResult.TargetDataOnly, _DataResult.CommonData_Target, TableColumnsPair, false);

                            #region Output Record to File or Excel
                            if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords)
                            {
                                if (IsExportDataToFile)
                                {
                                    ResultData2File._ExportData2File_Target.WriteDataHeaderToFile(orTarget, _DataResult.TargetDataOnly);
                                }
                                else if (IsExportDataToExcel)
                                {
                                    ResultData2Excel._ExportData2Excel.ExportDataColumn2Excel(ResultData2Excel.TargetSheetName, _DataResult.TargetDataOnly);
                                }
                            }
                            #endregion

                            bool SourceHasRows = true, TargetHasRows = true;
                            for (int i = 1; i < SourceOffset; i++)
                            {
                                SourceHasRows = orSource.Read();
                            }

                            for (int i = 1; i < TargetOffset; i++)
                            {
                                TargetHasRows = orTarget.Read();
                            }

                            // Same offset adjustment of the progress total as in the other three
                            // branches.
                            TotalRecords -= SourceOffset - TargetOffset;

                            while (SourceHasRows | TargetHasRows)
                            {
                                // check if user has initialised the cancel process
                                if (CancelOperation)
                                {
                                    throw new Exception("Operation is cancelled.");
                                }

                                // source or target has values read, not end of source or target file
                                SourceHasRows = orSource.Read();
                                // Each pass consumes at most one row from each side, so a side
                                // with extra rows is drained one row per pass after the other
                                // ends.
                                TargetHasRows = orTarget.Read();

                                // nothing read, exit
                                if (!SourceHasRows && !TargetHasRows)
                                {
                                    break;
                                }

                                if (SourceHasRows & TargetHasRows)  // read two date, compare the data first
                                {
                                    // When the data are identical, only the source row reaches the
                                    // common output, and TotalCommonData rises by one per matched
                                    // pair.
                                    if (CurrentRecordEqual(orSource, orTarget, TableColumnsPair))   // data are identical
                                    {
                                        try
                                        {
                                            #region Output Common Data
                                            if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords)
                                            {
                                                if (IsExportDataToFile)
                                                {
                                                    ResultData2File._ExportData2File_Common.WriteDataRowToFile(orSource, _DataResult.CommonData_Source);
                                                }
                                                else if (IsExportDataToExcel)
                                                {
                                                    ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.CommonSheetName, orSource, _DataResult.CommonData_Source);
                                                }
                                                else
                                                {
                                                    DataRow newrow = getDataRow(orSource, _CompareDatabaseObjects._SourceConnection._ConnectionType, _DataResult.CommonData_Source);
                                                    _DataResult.CommonData_Source.Rows.Add(newrow);
                                                }
                                            }
                                            #endregion

                                            _DataResult.TotalCommonData++;
                                        }
                                        catch (Exception ex)
                                        {
                                            _DataResult.ErrorMessage_CommonData.Add(ex.Message);
                                            throw;
                                        }
                                    }
                                    else    // data different, display seperately 
                                    {
                                        #region Output Source Data
                                        try
                                        {
                                            if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords)
                                            {
                                                if (IsExportDataToFile)
                                                {
                                                    ResultData2File._ExportData2File_Source.WriteDataRowToFile(orSource, _DataResult.SourceDataOnly);
                                                }
                                                else if (IsExportDataToExcel)
                                                {
                                                    ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.SourceSheetName, orSource, _DataResult.SourceDataOnly);
                                                }
                                                else
                                                {
                                                    DataRow newrow = getDataRow(orSource, _CompareDatabaseObjects._SourceConnection._ConnectionType, _DataResult.SourceDataOnly);
                                                    _DataResult.SourceDataOnly.Rows.Add(newrow);
                                                }
                                            }
                                            _DataResult.TotalSourceData++;
                                        }
                                        catch (Exception ex)
                                        {
                                            _DataResult.ErrorMessage_SourceData.Add(ex.Message);
                                            throw;
                                        }
                                        #endregion

                                        #region Output the Target Data
                                        try
                                        {
                                            if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords)
                                            {
                                                if (IsExportDataToFile)
                                                {
                                                    ResultData2File._ExportData2File_Target.WriteDataRowToFile(orTarget, _DataResult.TargetDataOnly);
                                                }
                                                else if (IsExportDataToExcel)
                                                {
                                                    ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.TargetSheetName, orTarget, _DataResult.TargetDataOnly);
                                                }
                                                else
                                                {
                                                    // The in-memory target-only table uses the target
                                                    // connection type, because the row comes from the
                                                    // target reader.
                                                    DataRow newrow = getDataRow(orTarget, _CompareDatabaseObjects._TargetConnection._ConnectionType, _DataResult.TargetDataOnly);
                                                    _DataResult.TargetDataOnly.Rows.Add(newrow);
                                                }
                                            }
                                            _DataResult.TotalTargetData++;
                                        }
                                        catch (Exception ex)
                                        {
                                            _DataResult.ErrorMessage_TargetData.Add(ex.Message);
                                            throw;
                                        }
                                        #endregion
                                    }
                                }
                                else if (SourceHasRows) // has source data, not target data
                                {
                                    #region Output Source Data
                                    try
                                    {
                                        if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords)
                                        {
                                            if (IsExportDataToFile)
                                            {
                                                ResultData2File._ExportData2File_Source.WriteDataRowToFile(orSource, _DataResult.SourceDataOnly);
                                            }
                                            else if (IsExportDataToExcel)
                                            {
                                                ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.SourceSheetName, orSource, _DataResult.SourceDataOnly);
                                            }
                                            else
                                            {
                                                DataRow newrow = getDataRow(orSource, _CompareDatabaseObjects._SourceConnection._ConnectionType, _DataResult.SourceDataOnly);
                                                // Source rows that come after the end of the target
                                                // are added to the same in-memory source-only table
                                                // as mismatched rows.
                                                _DataResult.SourceDataOnly.Rows.Add(newrow);
                                            }
                                        }
                                        _DataResult.TotalSourceData++;
                                    }
                                    catch (Exception ex)
                                    {
                                        _DataResult.ErrorMessage_SourceData.Add(ex.Message);
                                        throw;
                                    }
                                    #endregion
                                }
                                else if (TargetHasRows)  // has target data, not source data
                                {
                                    #region Output the Target Data
                                    try
                                    {
                                        if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords)
                                        {
                                            if (IsExportDataToFile)
                                            {
                                                ResultData2File._ExportData2File_Target.WriteDataRowToFile(orTarget, _DataResult.TargetDataOnly);
                                            }
                                            else if (IsExportDataToExcel)
                                            {
                                                ResultData2Excel._ExportData2Excel.ExportDataRow2Excel(ResultData2Excel.TargetSheetName, orTarget, _DataResult.TargetDataOnly);
                                            }
                                            else
                                            {
                                                DataRow newrow = getDataRow(orTarget, _CompareDatabaseObjects._TargetConnection._ConnectionType, _DataResult.TargetDataOnly);
                                                // Target rows that come after the end of the source
                                                // are added to the same in-memory target-only table
                                                // as mismatched rows.
                                                _DataResult.TargetDataOnly.Rows.Add(newrow);
                                            }
                                        }
                                        _DataResult.TotalTargetData++;
                                    }
                                    catch (Exception ex)
                                    {
                                        _DataResult.ErrorMessage_TargetData.Add(ex.Message);
                                        throw;
                                    }
                                    #endregion
                                }
                                RowCount++;
                                RowIndex++;

                                // shows the progress
                                UpdateStatus(RowIndex, RowCount, TotalRecords, "row(s) compared");
                            }

                            // Final progress report for the case where both sides are on SQL
                            // Server.
                            UpdateStatus(RowIndex, RowCount, TotalRecords, "row(s) compared");
                        }
                    }

                    // Reached only when the chosen branch finishes without an exception. The
                    // status becomes Compared and the pair counts toward TotalSuccess, however
                    // many differences were found.
                    _CompareDatabaseEventArgs.Status = CompareDatabaseProcess.CompareDatabaseEventArgs.ProgressStatus.Compared;
                    TotalSuccess++;
                }
                catch (Exception ex)
                {
                    // Cancellation and every rethrown write error end up here: the status becomes
                    // Error, the message goes to the event args, and TotalError is raised. The
                    // exception is not rethrown, so this method returns normally.
                    _CompareDatabaseEventArgs.Status = CompareDatabaseProcess.CompareDatabaseEventArgs.ProgressStatus.Error;
                    _CompareDatabaseEventArgs.Message = ex.Message;
                    TotalError++;
                }
                finally
                {
                    // Closes the data readers opened for this table pair. A reader that failed
                    // to open is null.
                    foreach (IDisposable reader in openReaders)
                    {
                        // Readers are disposed first, before the final event is raised and before
                        // the file exports are finalised.
                        if (reader != null) reader.Dispose();
                    }

                    // Raises the final event for this pair, carrying the Compared or Error status
                    // set in the try or the catch above.
                    OnCompareDatabase(_CompareDatabaseEventArgs);
                    // close worksheet or file
                    if (IsExportDataToFile)
                    {
                        // Each file exporter is finalised under the same Show flag that created it
                        // at the start of this method, whether the comparison succeeded or failed.
                        if (_CompareDatabaseObjects._DataOutputOption.ShowCommonRecords)
                        {
                            ResultData2File._ExportData2File_Common.FinaliseExportToFile();
                        }

                        if (_CompareDatabaseObjects._DataOutputOption.ShowSourceRecords)
                        {
                            ResultData2File._ExportData2File_Source.FinaliseExportToFile();
                        }

                        if (_CompareDatabaseObjects._DataOutputOption.ShowTargetRecords)
                        {
                            ResultData2File._ExportData2File_Target.FinaliseExportToFile();
                        }
                    }
                    // The result for this pair is appended after the event and finalisation, on
                    // success, on error and on cancellation. It holds the counts, the error
                    // messages and any in-memory rows gathered so far.
                    ResultData.Add(_DataResult);
                }
            }



        }
    }
}
