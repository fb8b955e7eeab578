/*
 * Exports tabular data to an Excel workbook through clsExcel.Export. The user picks which columns
 * to write and under which output names, and which pages to write. The caller sets the public
 * properties before the form loads. The load handler then builds a DataRetriever for database
 * paging (only when no XML data and no DataTable are supplied) and fills the column grid from the
 * XML table, the DataTable or the source grid, tried in that order. Clicking Export validates the
 * page selection, locks the input controls and sends each batch through dataTable2Excel. Row and
 * batch progress is shown on the second tab. Application.DoEvents calls let a Cancel click set
 * CancelExport, which the page loops and the row-progress handler both read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using VellaTro.ControlClass;
using VellaTro.DataViewList.Classes;
using DataViewList.Classes;

namespace VellaTro.DataViewList.GUI.Forms
{
    public partial class ExportData : Form
    {
        /// <summary>
        /// Read only after construction: Import_ExportData_Load and the export methods decide the
        /// data source from _XmlData, _DataSource and _datagridview, so these must be assigned
        /// before the form is shown.
        /// </summary>
        public string _TableName { get; set; }
        public int _CurrentPageNumber { get; set; }
        public clsGlobal.eDBConnectionType _ConnectionType { get; set; }
        public clsGlobal.eSQLStatementType _SQLStatementType { get; set; }
        public string _ConnectionString { get; set; }
        public string _TableQuery { get; set; }
        public int _NoOfBatches { get; set; }
        public int _MaximumRecordsPerPage { get; set; }
        public bool _AllowPagination { get; set; }
        public DataGridView _datagridview { get; set; }
        public object _DataSource { get; set; }
        public XMLDataTable.XmlData _XmlData { get; set; }

        /// <summary>
        /// Built only by CreateDataRetriever; ExportAllData and ExportSelectedPagesData call it to
        /// fetch each page by record range.
        /// </summary>
        private DataRetriever retriever;
        /// <summary>
        /// While true, the Cancel button only raises CancelExport instead of closing the form;
        /// ExportMyDataToExcel's finally clears both flags.
        /// </summary>
        private bool ExportingDataInProgress;
        private bool CancelExport;
        private clsExcel.Export Export2Excel;

        /// <summary>
        /// Filled by InitialiseProcess and read by ExportSelectedPagesData; each range is stored as
        /// a "start.end" string, e.g. "4.5".
        /// </summary>
        List<int> PageNumbers = new List<int>();
        List<string> PageRanges = new List<string>();
        /// <summary>
        /// Accepts digits separated by commas or hyphens with optional spaces, such as "1, 3, 4-5";
        /// it also lets "1-2-3" through, which the Split('-') length check in InitialiseProcess
        /// then rejects.
        /// </summary>
        private Regex _reg = new System.Text.RegularExpressions.Regex(@"^\s*\d+(\s*[,-]\s*\d+)*\s*$");

        public ExportData()
        {
            InitializeComponent();

            // Subscribed once for the form's lifetime, so every row the exporter writes advances
            // this form's row counter.
            Export2Excel = new clsExcel.Export();
            Export2Excel.ExportRowProgress += new clsExcel.Export.ExportProgressDelegete(Export_ExportRowProgress);
            Export2Excel.SheetName = "Sheet1";
        }

        #region ----------------------- For General Events -----------------
        /// <summary>
        /// Order matters: LoadColumns needs no retriever, but InitialiseControl runs last so the
        /// page options reflect the source and pagination settings.
        /// </summary>
        private void Import_ExportData_Load(object sender, EventArgs e)
        {
            CreateDataRetriever();
            LoadColumns();
            InitialiseControl();
        }
        #endregion


        #region ----------------------- For Methods -----------------
        /// <summary>
        /// Only a plain query source gets a retriever; XML data and a supplied DataTable are
        /// exported without paging through the database.
        /// </summary>
        private void CreateDataRetriever()
        {
            if (_XmlData == null && _DataSource == null)
            {
                retriever = new DataRetriever(_ConnectionType, _ConnectionString, _TableQuery);
            }
        }
        /// <summary>
        /// XML exports always run as a single batch, so the whole page-selection tab is disabled
        /// for them.
        /// </summary>
        private void InitialiseControl()
        {
            if (_XmlData == null)
            {
                rdbPages.Enabled = _AllowPagination;
                // Current Page is offered when pagination is on or when the statement type is
                // EXCELDATA. Otherwise All is forced.
                rdbCurrentPage.Enabled = _AllowPagination || _SQLStatementType == clsGlobal.eSQLStatementType.EXCELDATA;
                if (!(rdbCurrentPage.Enabled)) { rdbAllPages.Checked = true; }
                else { rdbCurrentPage.Checked = true; }
            }
            else
            {
                tabDataPages.Enabled = false;
            }

        }
        /// <summary>
        /// Each grid row holds the source name in cell 0 (read-only), an editable output name in
        /// cell 1 that defaults to the source name, and the output checkbox in cell 2.
        /// </summary>
        private void LoadColumns()
        {
            dgvColumnNames.Rows.Clear();

            if (_XmlData == null)
            {
                DataTable _dt = (DataTable)_DataSource;
                if (_DataSource != null)
                {
                    int ctr = 0;

                    foreach (DataColumn dc in _dt.Columns)
                    {
                        dgvColumnNames.Rows.Add();
                        dgvColumnNames.Rows[ctr].Cells[0].Value = dc.ColumnName;
                        dgvColumnNames.Rows[ctr].Cells[1].Value = dc.ColumnName;
                        ctr++;
                    }
                }
                else
                {
                    if (_datagridview != null)
                    {
                        int ctr = 0;
                        foreach (DataGridViewColumn dgvc in _datagridview.Columns)
                        {
                            dgvColumnNames.Rows.Add();
                            dgvColumnNames.Rows[ctr].Cells[0].Value = dgvc.HeaderText;
                            dgvColumnNames.Rows[ctr].Cells[1].Value = dgvc.HeaderText;
                            ctr++;
                        }
                    }
                    else
                    {
                        // With no source at all the grid stays empty and the boxes are never
                        // checked.
                        return;
                    }
                }
            }
            else
            {
                int ctr = 0;
                foreach (DataColumn dc in _XmlData.XmlDataTable.Columns)
                {
                    dgvColumnNames.Rows.Add();
                    dgvColumnNames.Rows[ctr].Cells[0].Value = dc.ColumnName;
                    dgvColumnNames.Rows[ctr].Cells[1].Value = dc.ColumnName;
                    ctr++;
                }
            }

            CheckColumns(true);
        }

        /// <summary>
        /// The checkbox cells hold the strings "True"/"False", not booleans; AllColumnsSelected and
        /// getExcelColumns compare against true.ToString(), so the stored form must stay a string.
        /// </summary>
        private void CheckColumns(bool SelectAll)
        {
            for (int i = 0; i < dgvColumnNames.Rows.Count; i++)
                dgvColumnNames.Rows[i].Cells[2].Value = SelectAll.ToString();

            dgvColumnNames.Update();
        }

        /// <summary>
        /// Counts rows whose box reads "True"; an empty grid returns true because 0 equals 0.
        /// </summary>
        private bool AllColumnsSelected()
        {
            int ctr = 0;
            for (int i = 0; i < dgvColumnNames.Rows.Count; i++)
                if (dgvColumnNames.Rows[i].Cells[2].Value.ToString() == true.ToString()) ctr++;

            return ctr == dgvColumnNames.Rows.Count;
        }
        #endregion

        private void btnExport_Click(object sender, EventArgs e)
        {
            ExportMyDataToExcel();
        }

        /// <summary>
        /// Setting a ProgressBar's Maximum to 0 also pulls its Value down to 0, so both bars start
        /// empty.
        /// </summary>
        private void ClearContent()
        {
            lblBatchDataError.Text = "0";
            lblBatchdataProcessed.Text = "0";
            lblDataExported.Text = "0";
            lblDataExportedError.Text = "0";
            lblDataLoaded.Text = "0";
            lblNoOfBatches.Text = "0";
            pbBatchDataProcessed.Maximum = 0;
            pbDataExported.Maximum = 0;
            rtbError.Clear();
        }

        /// <summary>
        /// Validates the page choice and sets the batch count before any export starts; it throws
        /// before the UI is locked, so a bad entry leaves the form usable. Example with
        /// _NoOfBatches = 6 and "1, 3, 4-5": the comma split gives "1", " 3" and " 4-5", so
        /// PageNumbers becomes [1, 3], PageRanges becomes ["4.5"] and the batch count is 3.
        /// </summary>
        private void InitialiseProcess()
        {
            ClearContent();

            if (_XmlData == null)
            {
                // txtPages is checked before it is parsed. Exceptions land in ExportMyDataToExcel's
                // catch, which shows the message.
                if (rdbPages.Checked && txtPages.Text == string.Empty)
                {
                    txtPages.Focus();
                    throw new Exception("Selected Data Page is empty.");
                }

                if (rdbPages.Checked && !_reg.IsMatch(txtPages.Text))
                {
                    txtPages.Focus();
                    throw new Exception("Invalid page number and/or page ranges.");
                }

                if (rdbCurrentPage.Checked)
                {
                    lblNoOfBatches.Text = "1";
                    pbBatchDataProcessed.Maximum = 1;
                }
                else if (rdbAllPages.Checked)
                {
                    lblNoOfBatches.Text = _NoOfBatches.ToString();
                    pbBatchDataProcessed.Maximum = _NoOfBatches;
                }
                else if (rdbPages.Checked)
                {
                    var pages = txtPages.Text.Split(',');

                    PageRanges.Clear();
                    PageNumbers.Clear();

                    foreach (var page in pages)
                    {
                        if (page.Contains('-'))
                        {
                            var listRange = page.Split('-');
                            if (listRange.Length != 2)
                            {
                                txtPages.Focus();
                                throw new Exception("Invalid page ranges.");
                            }
                            else if (listRange[0].Contains('-') || listRange[1].Contains('-') || listRange[0].Trim().Contains(' ') || listRange[1].Trim().Contains(' '))
                            {
                                txtPages.Focus();
                                throw new Exception("Invalid page ranges.");
                            }
                            else if (Convert.ToInt32(listRange[0].Trim()) > Convert.ToInt32(listRange[1].Trim()))
                            {
                                txtPages.Focus();
                                throw new Exception("Invalid page ranges.\nThe lower boundary range is greater than the higher boundary range.");
                            }
                            else if (Convert.ToInt32(listRange[0].Trim()) > _NoOfBatches)
                            {
                                txtPages.Focus();
                                throw new Exception("Invalid page ranges.\nThe lower boundary range is greater than the number of data pages.");
                            }
                            else
                                PageRanges.Add(listRange[0].Trim() + '.' + listRange[1].Trim());
                        }
                        else
                        {
                            Int32 _Pagenumber = Convert.ToInt32(page.Trim());
                            if (_Pagenumber > _NoOfBatches)
                            {
                                txtPages.Focus();
                                throw new Exception("Invalid page ranges.\nThe input page exceeds the number of data pages.");
                            }
                            PageNumbers.Add(_Pagenumber);
                        }
                    }

                    // A range counts as one batch however many pages it spans, because
                    // ExportSelectedPagesData fetches it in one call.
                    lblNoOfBatches.Text = (PageRanges.Count + PageNumbers.Count).ToString();
                    pbBatchDataProcessed.Maximum = (PageRanges.Count + PageNumbers.Count);
                }
            }
            else
            {
                lblNoOfBatches.Text = "1";
                pbBatchDataProcessed.Maximum = 1;
            }

            lblDataExportedError.Text = "0";
            lblBatchdataProcessed.Text = "0";
            pbBatchDataProcessed.Value = 0;
        }

        /// <summary>
        /// Only checked rows with a non-null output name are added, in grid row order. The exporter
        /// receives output names, which is why dataTable2Excel renames the table's columns to match
        /// them.
        /// </summary>
        private void getExcelColumns()
        {
            Export2Excel.ExcelColumnList.Clear();
            foreach (DataGridViewRow dgrow in dgvColumnNames.Rows)
            {
                if (dgrow.Cells[2].Value != null && dgrow.Cells[2].Value.ToString() == true.ToString())
                {
                    if (dgrow.Cells[1].Value != null)
                        Export2Excel.ExcelColumnList.Add(new clsExcel.ExcelColumns { ColumName = dgrow.Cells[1].Value.ToString() });
                }
            }
        }

        /// <summary>
        /// Control flow: validate, lock controls, switch to the "Export Process" tab, initialise
        /// Excel and dispatch by source. A cancel is converted into an exception so the catch
        /// reports it, and the workbook is saved only when a file name was entered. The finally
        /// block always finalises Excel and re-enables the controls, even after a validation error.
        /// </summary>
        private void ExportMyDataToExcel()
        {
            try
            {
                InitialiseProcess();

                this.rtbError.Text = "Exporting Data to Excel........" + "\r\n";

                btnExport.Enabled = false;
                btnSelectAll.Enabled = false;
                btnDeselectAll.Enabled = false;
                tabDataPages.Enabled = false;
                tbcImportExport.SelectedIndex = 1;
                dgvColumnNames.Enabled = false;

                this.ExportingDataInProgress = true;
                this.CancelExport = false;

                Export2Excel.InitialiseExcel();

                if (_XmlData != null)
                    ExportXmlData();
                else if (rdbCurrentPage.Checked)
                    ExportDataOnCurrentPage();
                else if (rdbAllPages.Checked)
                    ExportAllData();
                else if (rdbPages.Checked)
                    ExportSelectedPagesData();

                // A cancel raised mid-export skips the save and is shown to the user as an error
                // message.
                if (CancelExport) { throw new Exception("Export Process has been cancelled"); }

                if (txtFileName.Text.Trim() != "")
                {
                    Export2Excel.FileName = txtFileName.Text;
                    Export2Excel.SaveExcelSheet = true;
                    Export2Excel.SaveWorkBookAndFinalizeExcel();
                }

                MessageBox.Show("Data has been exported successfully", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                this.rtbError.Text += "Exporting Data Process Completed." + "\r\n";
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Export Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.rtbError.Text += "Error: " + x.Message + "\r\n";
                this.rtbError.Text += "Data cannot be exported to Excel.\r\n";
            }
            finally
            {
                Export2Excel.FinalizeExcel();

                btnExport.Enabled = true;
                btnSelectAll.Enabled = true;
                btnDeselectAll.Enabled = true;
                tabDataPages.Enabled = true;

                this.ExportingDataInProgress = false;
                this.CancelExport = false;
                dgvColumnNames.Enabled = true;
            }
        }

        /// <summary>
        /// Uses the supplied DataTable when present; otherwise it converts the source grid with
        /// clsGeneral.ToDataTable. Either way this is exactly one batch.
        /// </summary>
        private void ExportDataOnCurrentPage()
        {
            if (_DataSource == null)
                dataTable2Excel(clsGeneral.ToDataTable(_datagridview));
            else
                dataTable2Excel((DataTable)_DataSource);

            // dataTable2Excel sets CancelExport for a null table, so that batch is not counted as
            // processed.
            if (!CancelExport)
            {
                lblBatchdataProcessed.Text = "1";
                pbBatchDataProcessed.Value = 1;
            }
        }

        /// <summary>
        /// Page i covers records M*(i-1)+1 through M*i, where M is _MaximumRecordsPerPage; with M =
        /// 100 and i = 3 that is records 201 to 300. The int.Parse(...ToString()) round trip
        /// returns the same integer.
        /// </summary>
        private void ExportAllData()
        {
            DataTable dtbl;
            for (int i = 1; i <= _NoOfBatches; i++)
            {

                retriever.SupplyPageOfData(int.Parse(((_MaximumRecordsPerPage * (i - 1)) + 1).ToString()), int.Parse((_MaximumRecordsPerPage * i).ToString()));

                dtbl = retriever.Dataset.Tables[0];

                dataTable2Excel(dtbl);

                pbBatchDataProcessed.Value += 1;
                lblBatchdataProcessed.Text = (Convert.ToInt32(lblBatchdataProcessed.Text) + 1).ToString();
                // Lets a pending Cancel click run between pages; the flag is checked only after
                // the current page has been written.
                Application.DoEvents();

                if (CancelExport) return;
            }
        }


        /// <summary>
        /// The row total is set once from XmlTotalRecords, and SetRowCount is false for each file,
        /// so the row bar keeps counting across all files instead of restarting. The whole XML set
        /// then counts as the single batch.
        /// </summary>
        private void ExportXmlData()
        {
            //------------------------For progress ----------------------
            lblDataLoaded.Text = _XmlData.XmlTotalRecords.ToString();
            pbDataExported.Maximum = _XmlData.XmlTotalRecords;

            lblDataExported.Text = "0";
            pbDataExported.Value = 0;
            //------------------------For progress ----------------------
            foreach (string fileName in _XmlData.XmlFileNames)
            {
                dataTable2Excel(_XmlData.GetDataFromXML(fileName), false);

                if (CancelExport) return;
            }

            pbBatchDataProcessed.Value += 1;
            lblBatchdataProcessed.Text = (clsGeneral.ToInteger(lblBatchdataProcessed.Text) + 1).ToString();
            Application.DoEvents();

        }

        /// <summary>
        /// Single pages are exported before ranges, whatever order was typed. For "4-5, 1" page 1
        /// goes first, then one fetch of records M*3+1 through M*5, i.e. 301 to 500 when M is 100.
        /// </summary>
        private void ExportSelectedPagesData()
        {
            DataTable dtbl;

            for (int i = 0; i < PageNumbers.Count; i++)
            {
                retriever.SupplyPageOfData(int.Parse(((_MaximumRecordsPerPage * (PageNumbers[i] - 1)) + 1).ToString()), int.Parse((_MaximumRecordsPerPage * PageNumbers[i]).ToString()));

                dtbl = retriever.Dataset.Tables[0];

                dataTable2Excel(dtbl);

                pbBatchDataProcessed.Value += 1;
                lblBatchdataProcessed.Text = (Convert.ToInt32(lblBatchdataProcessed.Text) + 1).ToString();
                Application.DoEvents();

                if (CancelExport) { return; }
            }

            for (int i = 0; i < PageRanges.Count; i++)
            {
                var pageRange = PageRanges[i].Split('.');

                int startPageNumber = Convert.ToInt32(pageRange[0]);
                int lastPageNumber = Convert.ToInt32(pageRange[1]);

                retriever.SupplyPageOfData(int.Parse(((_MaximumRecordsPerPage * (startPageNumber - 1)) + 1).ToString()), int.Parse((_MaximumRecordsPerPage * lastPageNumber).ToString()));

                dtbl = retriever.Dataset.Tables[0];

                dataTable2Excel(dtbl);

                pbBatchDataProcessed.Value += 1;
                lblBatchdataProcessed.Text = (Convert.ToInt32(lblBatchdataProcessed.Text) + 1).ToString();
                Application.DoEvents();

                if (CancelExport) { return; }
            }
        }

        /// <summary>
        /// Per-batch entry point. Unless SetRowCount is false, it resets the row counter and bar to
        /// this table's row count before the exporter starts raising row progress.
        /// </summary>
        private void dataTable2Excel(DataTable pDataTable, bool SetRowCount = true)
        {
            if (SetRowCount)
            {
                int DataCount = pDataTable.Rows.Count;

                lblDataLoaded.Text = DataCount.ToString();
                pbDataExported.Maximum = DataCount;

                lblDataExported.Text = "0";
                pbDataExported.Value = 0;
            }

            // A missing table is treated as a cancel, which stops the calling loop and makes
            // ExportMyDataToExcel report the export as cancelled.
            if (pDataTable == null) { CancelExport = true; return; }

            clsExcel.ExcelStyle excelstyle = new clsExcel.ExcelStyle();
            excelstyle.HeaderBackColor = Color.Gray;
            excelstyle.HeaderFontBold = true;
            excelstyle.HeaderForeColor = Color.Black;
            Export2Excel.ExcelFormattingStyle = excelstyle;

            getExcelColumns();

            // The sheet matches the output names against the table's column names, so a copy of
            // the table carries the names typed in cell 1.
            pDataTable = pDataTable.Copy();
            // Only columns whose source name exists in the table are renamed. Renaming a column to
            // a name another column still carries makes DataColumnCollection throw, which ends in
            // ExportMyDataToExcel's catch.
            foreach (DataGridViewRow dgrow in dgvColumnNames.Rows)
                if (dgrow.Cells[1].Value != null && pDataTable.Columns.Contains(dgrow.Cells[0].Value.ToString()))
                    pDataTable.Columns[dgrow.Cells[0].Value.ToString()].ColumnName = dgrow.Cells[1].Value.ToString();

            Export2Excel.ExportDataToExcelAfterInit(pDataTable, clsExcel.ExportStyle.RowWise);
        }


        /// <summary>
        /// During an export this only requests cancellation; the loops and the exporter stop at
        /// their next check. Otherwise it closes the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (ExportingDataInProgress) { CancelExport = true; return; }
            this.Close();
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            CheckColumns(true);
        }
        private void btnDeselectAll_Click(object sender, EventArgs e)
        {
            CheckColumns(false);
        }

        /// <summary>
        /// The page text box and its hint are usable only while Pages is chosen; InitialiseProcess
        /// reads txtPages only in that case.
        /// </summary>
        private void rdbPages_CheckedChanged(object sender, EventArgs e)
        {
            txtPages.Enabled = rdbPages.Checked;
            label1.Enabled = rdbPages.Checked;
            if (txtPages.Enabled)
                txtPages.Focus();
        }


        /// <summary>
        /// Advances the row counter by one per event and copies CancelExport into the exporter's
        /// CancelProcess, so a cancel can stop the exporter partway through a table.
        /// </summary>
        private void Export_ExportRowProgress(int CurrentItem, int TotalItem)
        {
            lblDataExported.Text = (Convert.ToInt32(lblDataExported.Text) + 1).ToString();
            pbDataExported.Value += 1;
            Export2Excel.CancelProcess = CancelExport;
            Application.DoEvents();
        }

        /// <summary>
        /// Puts the chosen path into txtFileName; the user may also type a path directly, and an
        /// empty box means ExportMyDataToExcel does not save the workbook.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                txtFileName.Text = saveFileDialog.FileName;
            }
        }


    }
}
