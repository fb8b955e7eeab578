/*
 * Holds the data-comparison helpers of the compare process: progress reporting with cancellation,
 * SQL text building, dispatch of one table-pair comparison, and choice of an output file name.
 * CompareTableData either runs the configured single-table pair with its chosen method, or reads
 * both table schemas, requires shared columns and runs a field comparison keyed on them. Progress
 * and cancellation go through the shared CancelOperation flag and the shared
 * _CompareDatabaseEventArgs. Query text is put together by string formatting from table and column
 * names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VellaTro.ControlClass;
using System.IO;

namespace VellaTro
{
    public partial class clsCompareDatabase
    {
        public partial class CompareDatabaseProcess
        {
            /// <summary>
            /// Progress callback for exporters. Each call passes the current CancelOperation value
            /// to the exporter so it can stop on its own, raises a progress event, and then throws
            /// if cancelled.
            /// </summary>
            private void ExportRowProgress(object sender, int iCurrentItem, int iTotalItems)
            {
                // For the Excel exporter, the flag is set on ResultData2Excel._ExportData2Excel,
                // not on the sender object itself.
                if (sender is VellaTro.ControlClass.clsExcel.Export2)
                {
                    ResultData2Excel._ExportData2Excel.CancelProcess = CancelOperation;
                }
                else if (sender is VellaTro.ControlClass.ExportDataToFile)
                {
                    (sender as VellaTro.ControlClass.ExportDataToFile).CancelProcess = CancelOperation;
                }

                // Guards against division by zero. Integer division truncates, so 45 of 200 items
                // gives 4500 / 200 = 22, shown as "22% Complete".
                if (iTotalItems > 0)
                {
                    _CompareDatabaseEventArgs.Success = String.Format("{0}% Complete", iCurrentItem * 100 / iTotalItems);
                }

                _CompareDatabaseEventArgs.Message = String.Format("{0} Data Compared", iCurrentItem);
                OnCompareDatabase(_CompareDatabaseEventArgs);

                // The throw comes after the event is raised, so listeners still get the last
                // progress before the export unwinds.
                if (CancelOperation)
                {
                    throw new Exception("Operation Cancelled");
                }
            }

            /// <summary>
            /// Builds an equality join condition with one term per mapped pair, using the same
            /// column name on both aliases. IsSource picks the source or the target name. For
            /// aliases A and B with columns Id and Code, the result is " A.Id = B.Id AND A.Code =
            /// B.Code". An empty list gives an empty string.
            /// </summary>
            private string BuildWhereClause(string TableAlias1, string TableAlias2, List<VellaTro.clsCompareDatabase.ObjectPair> MappedColumns, bool IsSource)
            {
                string WhereClause = String.Empty;
                foreach (VellaTro.clsCompareDatabase.ObjectPair pair in MappedColumns)
                {
                    string ColumnName;
                    if (IsSource)
                        ColumnName = pair.SourceObjects;
                    else
                        ColumnName = pair.TargetObjects;

                    if (WhereClause == string.Empty)
                    {
                        WhereClause = String.Format(" {0}.{2} = {1}.{2}", TableAlias1, TableAlias2, ColumnName);
                    }
                    else
                    {
                        WhereClause += String.Format(" AND {0}.{2} = {1}.{2}", TableAlias1, TableAlias2, ColumnName);
                    }
                }

                return WhereClause;
            }

            /// <summary>
            /// A null pair means single-table mode, where the pair, method, columns, sort keys and
            /// offsets all come from the configured single-table settings.
            /// </summary>
            private void CompareTableData(clsCompareDatabase.ObjectPair tablePair = null)
            {
                if (CancelOperation)
                {
                    throw new Exception("Operation is cancelled.");
                }
                DataSet ds1 = null;
                DataSet ds2 = null;
                try
                {
                    if (tablePair == null)
                    {
                        tablePair = _CompareDatabaseObjects._CompareDataInSingleTableObjects.TablePair;
                        switch (_CompareDatabaseObjects._CompareDataInSingleTableObjects.ComparisonMethods)
                        {
                            case clsCompareDatabase.CompareDataInSingleTablePair.comparisonMethod.RecordByRecordComparison:
                                RecordByRecordComparison(tablePair.SourceObjects, tablePair.TargetObjects,
                                    _CompareDatabaseObjects._CompareDataInSingleTableObjects.TableColumnsPair,
                                    _CompareDatabaseObjects._CompareDataInSingleTableObjects.SortKeysPair,
                                    _CompareDatabaseObjects._CompareDataInSingleTableObjects.SourceTableOffset,
                                    _CompareDatabaseObjects._CompareDataInSingleTableObjects.TargetTableOffset);
                                return;
                            case clsCompareDatabase.CompareDataInSingleTablePair.comparisonMethod.TableFieldsComparison:
                                TableFieldComparison(tablePair.SourceObjects, tablePair.TargetObjects, _CompareDatabaseObjects._CompareDataInSingleTableObjects.TableColumnsPair);
                                return;
                        }
                        // Reached when the configured method is neither of the two handled cases,
                        // so nothing is compared.
                        return;
                    }

                    ds1 = ControlClass.clsExecution.getTableSchema(_CompareDatabaseObjects._SourceConnection._ConnectionType, _CompareDatabaseObjects._SourceConnection._ConnectionString, String.Format("SELECT * FROM {0}", tablePair.SourceObjects));
                    ds2 = ControlClass.clsExecution.getTableSchema(_CompareDatabaseObjects._TargetConnection._ConnectionType, _CompareDatabaseObjects._TargetConnection._ConnectionString, String.Format("SELECT * FROM {0}", tablePair.TargetObjects));
                    // Stops early with a named error when the two tables share no columns, since
                    // there would be nothing to compare.
                    if (getCommonColumns(ds1.Tables[0], ds2.Tables[0]).Count == 0)
                    {
                        throw new Exception(String.Format("There are no common columns found in the source and target tables '{0}' and '{1}' respectively.", tablePair.SourceObjects, tablePair.TargetObjects));
                    }

                    // The keys found from both schemas become the column pairs for the field
                    // comparison.
                    List<clsCompareDatabase.ObjectPair> PairKeys = getTableFieldKeys(ds1.Tables[0], ds2.Tables[0]);
                    TableFieldComparison(tablePair.SourceObjects, tablePair.TargetObjects, PairKeys);
                }
                finally
                {
                    ds1 = null;
                    ds2 = null;
                }
            }

            /// <summary>
            /// Returns a SELECT over the table, ordered by the sort keys for the chosen side. When
            /// ShowDistinctValues is set, the rows are wrapped in SELECT DISTINCT.
            /// </summary>
            private string BuildQuery(string tableName, List<VellaTro.clsCompareDatabase.ObjectPair> SortKeys, bool IsSource, bool IsDistinct)
            {
                string OrderbyClause = String.Empty;
                if (SortKeys != null)
                {
                    List<string> OrderbyList = ConvertObjectPairList_To_StringList(SortKeys, IsSource);
                    if (OrderbyList.Count > 0)
                    {
                        OrderbyClause = String.Format("ORDER BY {0}", string.Join(", ", OrderbyList.ToArray()));
                    }
                }

                string InnerTableQuery;
                if (_CompareDatabaseObjects._DataOutputOption.ShowDistinctValues)
                {
                    // A name that still contains a space after trimming is treated as a query and
                    // wrapped as a derived table. For example, "SELECT a FROM t" without distinct
                    // becomes "SELECT * FROM (SELECT a FROM t) MyTable ", and "Orders" sorted by
                    // Id becomes "SELECT * FROM Orders ORDER BY Id".
                    if (!tableName.Trim().Contains(" "))
                    {
                        InnerTableQuery = String.Format("(SELECT Distinct * FROM {0}) MyTable", tableName);
                    }
                    else
                    {
                        InnerTableQuery = String.Format("(SELECT Distinct * FROM ({0}) MyInnerTable) MyTable", tableName);
                    }
                }
                else
                {
                    if (!tableName.Trim().Contains(" "))
                    {
                        InnerTableQuery = tableName;
                    }
                    else
                    {
                        InnerTableQuery = String.Format("({0}) MyTable", tableName);
                    }
                }

                return String.Format("SELECT * FROM {0} {1}", InnerTableQuery, OrderbyClause);
            }

            /// <summary>
            /// Returns a path that is free to write. An existing file is deleted first. If the
            /// delete throws, the method retries recursively with "1.txt" appended to the base name
            /// in the same folder. For example, a locked out.csv leads to out1.txt, then out11.txt,
            /// and so on.
            /// </summary>
            public string getFileNameNotInUse(string FileName)
            {
                if (File.Exists(FileName))
                {
                    try
                    {
                        File.Delete(FileName);
                    }
                    catch
                    {
                        string FilePath = Path.GetDirectoryName(FileName);
                        string FileNameOnly = Path.GetFileNameWithoutExtension(FileName);
                        FileName = getFileNameNotInUse(String.Format(@"{0}\{1}1.txt", FilePath, FileNameOnly));
                    }
                }
                return FileName;
            }
        }
    }
}
