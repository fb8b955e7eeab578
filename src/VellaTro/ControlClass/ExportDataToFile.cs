/*
 * Writes rows from an Oracle or SQL Server data reader to a text file, either as comma-separated
 * values or as fixed-width columns padded with spaces. The constructor opens the file, and a
 * header method must run before any rows, because in fixed-width mode it fills the per-column
 * width list that the row writers index by position. Rows are written either one at a time through
 * WriteDataRowToFile, with the caller advancing the reader, or all at once through
 * WriteDataHeaderAndAllRowsToFile, which reads to the end, raises a progress event per row and
 * stops when CancelProcess is set. A reader that is not an OracleDataReader goes down the SQL
 * Server branch. FinaliseExportToFile closes the writer, so buffered text reaches the file only
 * then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using System.IO;

namespace VellaTro.ControlClass
{
  public class ExportDataToFile
    {

      private string _filePath;
      private StreamWriter _Streamwriter;
      /// <summary>
      /// Filled by the header writers in fixed-width mode only, one entry per written column in
      /// header order; row writers read it by column position, so it must be filled before any row
      /// is written.
      /// </summary>
      private List<int> _ColumnWidth;
      private bool _IsCSVFile;

      /// <summary>
      /// iCurrentItem starts at 0 for the first row written, and iTotalItems is passed through
      /// unchanged from the caller.
      /// </summary>
      public delegate void ExportProgressDelegete(Object Sender, int iCurrentItem, int iTotalItems);
      public event ExportProgressDelegete ExportRowProgress;
      /// <summary>
      /// Checked only in WriteDataHeaderAndAllRowsToFile, after each row and its progress event, so
      /// a handler can set it and stop the loop.
      /// </summary>
      public bool CancelProcess { get; set; }

      /// <summary>
      /// Written after every field, including the last one on a line; QuoteCSVField also checks
      /// values against it.
      /// </summary>
      private string _CSVDelimeter = ",";

      /// <summary>
      /// Opening with append set to false creates or truncates the file, and the writer stays open
      /// until FinaliseExportToFile.
      /// </summary>
      public ExportDataToFile(string FilePath, bool IsCSVFile)
      {
          _filePath = FilePath;
          _IsCSVFile = IsCSVFile;
          _Streamwriter = new StreamWriter(_filePath, false);
          _ColumnWidth = new List<int>();
      }

      /// <summary>
      /// With MaindataTable, the header follows that table's column order and includes only columns
      /// whose name also appears in the reader; without it, every reader column is written in
      /// reader order.
      /// </summary>
      public void WriteDataHeaderToFile(Object DataReader, DataTable MaindataTable = null)
      {
          DataTable DataReadershemaTable = null;
          string strColumnName;
          int iColumnWidth;
          if (DataReader is OracleDataReader) /* if data reader is an Oracle data reader */
          {
              /* convert object instance to proper data reader */
              OracleDataReader cOracleDataReader = DataReader as OracleDataReader;
              // The schema table has one row per reader field in ordinal order, so Rows[iCount]
              // describes field iCount.
              DataReadershemaTable = cOracleDataReader.GetSchemaTable();
              if (MaindataTable != null)
              {
                  foreach (DataColumn item in MaindataTable.Columns)
                  {
                      for (int iCount = 0; iCount < cOracleDataReader.FieldCount; iCount++)
                      {
                          strColumnName = DataReadershemaTable.Rows[iCount]["ColumnName"].ToString();
                          // The match ignores case under the current culture, and the break keeps
                          // only the first matching reader column.
                          if (item.ColumnName.Equals(strColumnName, StringComparison.CurrentCultureIgnoreCase))
                          {
                              if (_IsCSVFile)
                              {
                                  _Streamwriter.Write(strColumnName + _CSVDelimeter);
                                  break;
                              }

                              // The width is the reported column size plus the name length, capped
                              // at 255. For example, size 20 with "CUSTOMER_NAME" (13 characters)
                              // gives 33, and size 250 gives 263, which is cut to 255. A sum below
                              // 1 falls back to the name length plus 10.
                              iColumnWidth = clsGeneral.ToInteger(DataReadershemaTable.Rows[iCount]["ColumnSize"]);
                              
                              // Widen the column by the length of the column name
                              iColumnWidth = iColumnWidth + strColumnName.Length;
                              if (iColumnWidth > 255) iColumnWidth = 255;
                              else if (iColumnWidth < 1) 
                                  iColumnWidth = strColumnName.Length + 10;

                              _ColumnWidth.Add(iColumnWidth);
                              // Each cell takes its width plus one separating space, and the data
                              // rows use the same layout so that values line up under the names.
                              _Streamwriter.Write(strColumnName.PadRight(iColumnWidth) + " ");
                              break;
                          }
                      }
                  }
              }
              else
              {
                  for (int iCount = 0; iCount < cOracleDataReader.FieldCount; iCount++)
                  {
                      strColumnName = DataReadershemaTable.Rows[iCount]["ColumnName"].ToString();
                      if (_IsCSVFile)
                      {
                          _Streamwriter.Write(strColumnName + _CSVDelimeter);
                      }
                      else
                      {
                          iColumnWidth = clsGeneral.ToInteger(DataReadershemaTable.Rows[iCount]["ColumnSize"]);
                          
                          // Widen the column by the length of the column name
                          iColumnWidth = iColumnWidth + strColumnName.Length;
                          if (iColumnWidth > 255) iColumnWidth = 255;
                          else if (iColumnWidth < 1) iColumnWidth = strColumnName.Length + 10;

                          _ColumnWidth.Add(iColumnWidth);
                          _Streamwriter.Write(strColumnName.PadRight(iColumnWidth) + " ");
                      }
                  }
              }
          }
          else
          {
              SqlDataReader cSQLDataReader = DataReader as SqlDataReader;
              DataReadershemaTable = cSQLDataReader.GetSchemaTable();
              if (MaindataTable != null)
              {
                  foreach (DataColumn item in MaindataTable.Columns)
                  {
                      for (int iCount = 0; iCount < cSQLDataReader.FieldCount; iCount++)
                      {
                          strColumnName = DataReadershemaTable.Rows[iCount]["ColumnName"].ToString();
                          if (item.ColumnName.Equals(strColumnName, StringComparison.CurrentCultureIgnoreCase))
                          {
                              if (_IsCSVFile)
                              {
                                  _Streamwriter.Write(strColumnName + _CSVDelimeter);
                                  break;
                              }

                              iColumnWidth = clsGeneral.ToInteger(DataReadershemaTable.Rows[iCount]["ColumnSize"]);
                              
                              // Widen the column by the length of the column name
                              iColumnWidth = iColumnWidth + strColumnName.Length;
                              if (iColumnWidth > 255) iColumnWidth = 255;
                              else if (iColumnWidth < 1) iColumnWidth = strColumnName.Length + 10;

                              _ColumnWidth.Add(iColumnWidth);
                              _Streamwriter.Write(strColumnName.PadRight(iColumnWidth) + " ");
                              break;
                          }
                      }
                  }
              }
              else
              {
                  for (int iCount = 0; iCount < cSQLDataReader.FieldCount; iCount++)
                  {
                      strColumnName = DataReadershemaTable.Rows[iCount]["ColumnName"].ToString();
                      if (_IsCSVFile)
                      {
                          _Streamwriter.Write(strColumnName + _CSVDelimeter);
                      }
                      else
                      {
                          iColumnWidth = clsGeneral.ToInteger(DataReadershemaTable.Rows[iCount]["ColumnSize"]);

                          // Widen the column by the length of the column name
                          iColumnWidth = iColumnWidth + strColumnName.Length;
                          if (iColumnWidth > 255) iColumnWidth = 255;
                          else if (iColumnWidth < 1) iColumnWidth = strColumnName.Length + 10;

                          _ColumnWidth.Add(iColumnWidth);
                          _Streamwriter.Write(strColumnName.PadRight(iColumnWidth) + " ");
                      }
                  }
              }
          }

          // In fixed-width mode the name line is ended, and a run of dashes as long as each
          // recorded width is written beneath it, followed by a space.
          if (!_IsCSVFile)
          {
              _Streamwriter.WriteLine(); 
              for (int iCount = 0; iCount < _ColumnWidth.Count; iCount++)
              {
                  _Streamwriter.Write(new string('-', _ColumnWidth[iCount]) + " ");
              }
          }
          _Streamwriter.WriteLine(); 
      }

      /// <summary>
      /// Names are padded only to their own length, and nothing is added to _ColumnWidth, so the
      /// dash line below follows the name lengths.
      /// </summary>
      public void WriteDataHeaderToFile(DataColumnCollection dataTableColumn)
      {
          foreach (DataColumn item in dataTableColumn)
          {
              if (_IsCSVFile)
              {
                  _Streamwriter.Write(item.ColumnName + _CSVDelimeter);
                  continue;
              }

              _Streamwriter.Write(item.ColumnName.PadRight(item.ColumnName.Length) + " ");
          }
          if (!_IsCSVFile)
          {
              _Streamwriter.WriteLine();
              for (int iCount = 0; iCount < dataTableColumn.Count; iCount++)
              {
                  _Streamwriter.Write(new string('-', dataTableColumn[iCount].ColumnName.Length));
              }
          }
          _Streamwriter.WriteLine();
      }

      /// <summary>
      /// Writes only the reader's current row, so the caller must call Read first. Fields are found
      /// by name through GetOrdinal, so the reader's column order does not matter, but in
      /// fixed-width mode the header must have been written for the same table.
      /// </summary>
      public void WriteDataRowToFile(Object DataReader, DataTable MaindataTable)
      {
          if (DataReader is OracleDataReader) /* if data reader is an Oracle data reader */
          {
              /* convert object instance to proper data reader */
              OracleDataReader dr = DataReader as OracleDataReader;

              // Iterate through columns available in the main data table and read from Oracle data reader
              for (int iCount = 0; iCount < MaindataTable.Columns.Count; iCount++)
              {
                  if (_IsCSVFile)
                  {
                      _Streamwriter.Write(QuoteCSVField(clsGeneral.ToStringNew(dr.GetValue(dr.GetOrdinal(MaindataTable.Columns[iCount].ColumnName)))) + _CSVDelimeter);
                  }
                  else
                  {
                      _Streamwriter.Write(clsGeneral.ToStringNew(dr.GetValue(dr.GetOrdinal(MaindataTable.Columns[iCount].ColumnName))).PadRight(_ColumnWidth[iCount]) + " ");
                  }
              }
          }
          else
          {
              SqlDataReader dr = DataReader as SqlDataReader;
              // Iterate through columns available in the main data table and read from SQL data reader
              for (int iCount = 0; iCount < MaindataTable.Columns.Count; iCount++)
              {
                  if (_IsCSVFile)
                  {
                      _Streamwriter.Write(QuoteCSVField(clsGeneral.ToStringNew(dr.GetValue(dr.GetOrdinal(MaindataTable.Columns[iCount].ColumnName)))) + _CSVDelimeter);
                  }
                  else
                  { _Streamwriter.Write(clsGeneral.ToStringNew(dr.GetValue(dr.GetOrdinal(MaindataTable.Columns[iCount].ColumnName))).PadRight(_ColumnWidth[iCount]) + " "); }
              }
          }
          _Streamwriter.WriteLine();
      }

      public void WriteDataHeaderAndAllRowsToFile(Object DataReader, int TotalRecords)
      {
          // The header is written without a table, so widths follow reader ordinals and line up
          // with the by-ordinal reads below. TotalRecords is only passed on to the progress event.
          WriteDataHeaderToFile(DataReader);

          // Iterate through the records in Data Reader
          // Record Progress Indicator
          int iCount = 0;
          if (DataReader is OracleDataReader) /* if data reader is an Oracle data reader */
          {
              /* convert object instance to proper data reader */
              OracleDataReader dr = DataReader as OracleDataReader;

              while (dr.Read())
              {
                  for (int iColumn = 0; iColumn < dr.FieldCount; iColumn++)
                  {
                      if (_IsCSVFile)
                      {
                          _Streamwriter.Write(QuoteCSVField(clsGeneral.ToStringNew(dr.GetValue(iColumn))) + _CSVDelimeter);
                      }
                      else
                      {
                          _Streamwriter.Write(clsGeneral.ToStringNew(dr.GetValue(iColumn)).PadRight(_ColumnWidth[iColumn]) + " ");
                      }
                  }
                  _Streamwriter.WriteLine();
                  if (ExportRowProgress != null)
                      ExportRowProgress.Invoke(this, iCount++, TotalRecords);

                  // The row and its progress event are finished before the flag is checked, and
                  // the reader is left open when the loop stops.
                  if (CancelProcess) break;
              }
          }
          else
          {
              SqlDataReader dr = DataReader as SqlDataReader;

              /*Fetch all records from data reader and write in to the file*/
              while (dr.Read())
              {
                  for (int iColumn = 0; iColumn < dr.FieldCount; iColumn++)
                  {
                      if (_IsCSVFile)
                      {
                          _Streamwriter.Write(QuoteCSVField(clsGeneral.ToStringNew(dr.GetValue(iColumn))) + _CSVDelimeter);
                      }
                      else
                      {
                          _Streamwriter.Write(clsGeneral.ToStringNew(dr.GetValue(iColumn)).PadRight(_ColumnWidth[iColumn]) + " ");
                      }
                  }

                  _Streamwriter.WriteLine();
                  if (ExportRowProgress != null)
                      ExportRowProgress.Invoke(this, iCount++, TotalRecords);

                  if (CancelProcess) break;
              }
          }
      }

      /// <summary>
      /// After this call the instance can no longer write.
      /// </summary>
      public void FinaliseExportToFile()
      {
          _Streamwriter.Close();
          _Streamwriter.Dispose();
      }

      /// <summary>
      /// A value holding the delimiter, a quote or a line break is put in quotes, with its quotes
      /// doubled, so that it stays one CSV field.
      /// </summary>
      private string QuoteCSVField(string value)
      {
          if (string.IsNullOrEmpty(value)) return value;
          // For example, abc is returned unchanged, a,b becomes "a,b", and say "hi" becomes "say
          // ""hi""" with its inner quotes doubled.
          if (!value.Contains(_CSVDelimeter) && value.IndexOfAny(new[] { '"', '\r', '\n' }) < 0) return value;
          return "\"" + value.Replace("\"", "\"\"") + "\"";
      }

    }
}
