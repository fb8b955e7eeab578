/*
 * Drives a dialog that takes rows from a caller's grid, or from query results held in XML files,
 * and maps their columns onto a target database table. It then either writes a statement per row
 * as a script or runs those statements against the target connection. Load reads the source into
 * dvSelectedTable and fills the mapping grid and column tree. The user maps columns in one of two
 * ways: choosing a target column for each source column (auto mapping), or writing a SQL template
 * with {Column_Type} placeholders (input mapping). InitialiseProcess validates these choices and,
 * for auto mapping, builds DB_Table and MappedRowIndexes, which the row loops then read. The loops
 * run on the UI thread and call Application.DoEvents, so a Cancel click can set CancelOperation
 * between rows.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using VellaTro.ControlClass;
using VellaTro.DataViewList.Classes;
using VellaTro.Components;
using System.Linq;
using System.Text;
using TableQueryRecordsConfig = VellaTro.DataViewList.Classes.General.TableQueryRecordsConfig;
using XmlData = global::DataViewList.Classes.XMLDataTable.XmlData;

namespace VellaTro.DataViewList.GUI.Forms
{
    public partial class TransferDataScriptGen : Form
    {
        /// <summary>
        /// Set by the caller before Load. GenerateScript shows the Generate Script button.
        /// TransferData shows Transfer Data, and InitialiseProcessDetails then removes SELECT
        /// STATEMENT from the statement list.
        /// </summary>
        public enum eExecutionType
        {
            GenerateScript = 0,
            TransferData = 1
        }

        /// <summary>
        /// Tells whether the grid rows came from an Excel sheet or a database table. It sets the
        /// source column header, the window title and, in InitialiseProcessDetails, whether the Is
        /// Key column starts visible.
        /// </summary>
        public enum eTableType
        {
            Excel_Table = 0,
            Actual_Table = 1
        }

        /// <summary>
        /// Decides which grid rows GetContentAsDataTable copies: Page takes every row of
        /// dataGridView, and RecordsSelection takes only rows holding at least one selected cell.
        /// </summary>
        public enum eViewType
        {
            Page,
            RecordsSelection
        }

        /// <summary>
        /// Source grid read by GetContentAsDataTable when xmlData is null. It has to be set before
        /// the form loads; otherwise GetContentAsDataTable returns null from its catch and Load
        /// reports an error.
        /// </summary>
        public DataGridView dataGridView { get; set; }
        public eExecutionType ExecutionType { get; set; }
        public eTableType TableType { get; set; }
        /// <summary>
        /// Source table name. InitialiseData shows it without its schema in the source column
        /// header, and the configuration dialog receives it the first time it is set up.
        /// </summary>
        public string TableName { get; set; }
        /// <summary>
        /// Connection used to run statements when no target table is chosen in cboTableName. With a
        /// table chosen, the connection string comes from the connection list at ConnectionIndex
        /// instead.
        /// </summary>
        public string ConnectionString { get; set; }
        public DataColumn[] PrimaryKeycolumns { get; set; }

        /// <summary>
        /// Position in the SQL or Oracle connection list, chosen by ConnectionType. A negative
        /// value means no target connection, so SetTargetConnection leaves the labels, the table
        /// list and _TableQueryConfiguration unset.
        /// </summary>
        public int ConnectionIndex { get; set; }
        public clsGlobal.eDBConnectionType ConnectionType { get; set; }
        public eViewType ViewType { get; set; }


        /// <summary>
        /// When set, the source is query output spread over XML files. The Records tab is dropped,
        /// the mapping grid is built from XmlDataTable's columns, and each run loads the files one
        /// by one through GetDataFromXML.
        /// </summary>
        public XmlData xmlData { get; set; }

        /// <summary>
        /// Grid row indexes, stored as strings, of the mapping rows that take part in a run.
        /// InitialiseProcess refills it, and the auto-mapping row loops parse each entry back with
        /// Convert.ToInt32.
        /// </summary>
        private ArrayList MappedRowIndexes = new ArrayList();
        /// <summary>
        /// Configuration dialog kept for the life of the form, so its settings and its Configured
        /// flag carry over between openings.
        /// </summary>
        private Config Configuration = new Config();
        /// <summary>
        /// Target table columns and schema, replaced each time LoadTableColumns runs. The target
        /// combo items, AutoSetPrimaryKeys, SetColumnDataType and the DB_Table clone all read it,
        /// so it must exist before any target column is mapped.
        /// </summary>
        private DataRetriever retriever;
        private ScriptForm Scriptform;
        /// <summary>
        /// Empty working copy of the target (or source) schema. InitialiseProcess trims it to the
        /// mapped columns and gives it a primary key; each row loop creates rows from it with
        /// NewRow and hands them to the SQL helper.
        /// </summary>
        private DataTable DB_Table;
        /// <summary>
        /// InProgress is true while a run is active, which makes Cancel stop the run instead of
        /// closing the form. CancelOperation is set by Cancel and read after each row and before
        /// each XML file. Each run's finally block resets both.
        /// </summary>
        private bool InProgress, CancelOperation;
        private SqlHelperClass _sqlHelperTransferGen;
        /// <summary>
        /// Created in SetTargetConnection only when ConnectionIndex is not negative. It carries the
        /// target connection, the table name and the output choice; SetColumnsInView for XML data
        /// and the script output switch both read it.
        /// </summary>
        private TableQueryRecordsConfig _TableQueryConfiguration;
        /// <summary>
        /// Source rows copied from dataGridView, and also the DataSource of dgvTransferData.
        /// Successful transfers delete rows from it and failed rows get a RowError, so afterwards
        /// the Records tab shows what is left.
        /// </summary>
        private DataTable dvSelectedTable;
        /// <summary>
        /// Set by the most recent auto-map action. While it is true, ValidateProcess does not flag
        /// type mismatches between source and target; it stays false until an auto-map has run.
        /// </summary>
        private bool MapColumnsOnly;

        /// <summary>
        /// Running count of failed rows across all tables in one run. Each run method resets it,
        /// and the script loops use it as the row number in error-log lines.
        /// </summary>
        private int ErrorCount;

        /// <summary>
        /// Wires up what the designer does not: the shared RowPostPaint handler and double
        /// buffering for both grids, and the drag events that let column nodes be dropped into the
        /// SQL template box.
        /// </summary>
        public TransferDataScriptGen()
        {
            InitializeComponent();
            _sqlHelperTransferGen = new SqlHelperClass();
            dgvTransferDataColumns.RowPostPaint += new DataGridViewRowPostPaintEventHandler(Classes.General.DatagridView_RowPostPaint);
            dgvTransferData.RowPostPaint += new DataGridViewRowPostPaintEventHandler(Classes.General.DatagridView_RowPostPaint);

            Classes.General.MakeGridViewDoubleBuffered(dgvTransferData);
            Classes.General.MakeGridViewDoubleBuffered(dgvTransferDataColumns);

            rtbSQLInputMapping.DragDrop += new DragEventHandler(this.OnDragDrop);
            rtbSQLInputMapping.DragEnter += new DragEventHandler(this.OnDragEnter);
            rtbSQLInputMapping.DragOver += new DragEventHandler(this.OnDragOver);

            tsAutoMapping.Visible = true;
            tsInputMapping.Visible = true;

        }

        /// <summary>
        /// Prepares the source side. For grid data it binds dvSelectedTable (visible columns only)
        /// to the Records grid. For XML data it hides Clear Mapping and removes the Records tab,
        /// which makes Column Mapping tab index 0.
        /// </summary>
        private void InitialiseData()
        {
            if (xmlData == null)
            {
                dgvTransferData.DataSource = GetContentAsDataTable(true);

                // The header becomes the table name without schema plus " Columns", upper-cased,
                // or EXCEL COLUMNS for Excel sources.
                string hdTxt = TableType == eTableType.Actual_Table ? clsGeneral.ToObjectNameNoSchema(TableName) + " Columns" : "Excel Columns";

                dgvTransferDataColumns.Columns["colSourceColumns"].HeaderText = hdTxt.ToUpper();
            }
            else
            {
                tsbClearMapping.Visible = false;

                tbcExecution.TabPages.RemoveAt(0);//remove the records tabpage

                dgvTransferDataColumns.Columns["colSourceColumns"].HeaderText = "Query Columns";
            }

            // Leaves only the Auto Mapping page. The radio is already checked from the designer,
            // so setting Checked raises no CheckedChanged, and the pages have to be set here.
            tabMappingPage.TabPages.Clear();
            tabMappingPage.TabPages.Add(tpAutoMapping);
            rdbUseAutoMapping.Checked = true;
        }

        /// <summary>
        /// The order matters: SetTargetConnection creates _TableQueryConfiguration, InitialiseData
        /// fills dvSelectedTable, and SetColumnsInView and InitialiseProcessDetails read both. Any
        /// exception skips the remaining steps and is shown as a message.
        /// </summary>
        private void GenerateScriptFromExcel_Load(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                SetTargetConnection();

                InitialiseData();

                SetConfigurationSettings();

                SetColumnsInView();

                InitialiseProcessDetails();
            }
            catch (Exception ex)
            {
                clsGeneral.DisplayErrorMessage(ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Applies the global grid colors and header style to the Records grid only; the mapping
        /// grid keeps its designer styling.
        /// </summary>
        private void SetConfigurationSettings()
        {
            dgvTransferData.BackgroundColor = clsGlobal.Configuration.GridBackgroundColor;
            dgvTransferData.GridColor = clsGlobal.Configuration.GridLineColor;
            dgvTransferData.EnableHeadersVisualStyles = clsGlobal.Configuration.EnableGridHeaderVisualStyle;
            dgvTransferData.AlternatingRowsDefaultCellStyle.BackColor = clsGlobal.Configuration.GridAlternateRowColor;            
        }

        /// <summary>
        /// Fills the target labels from the connection list that ConnectionType selects, loads the
        /// table list, enables the statement type, and creates _TableQueryConfiguration pointing at
        /// the same connection. With a negative index, only the connection type label is set.
        /// </summary>
        private void SetTargetConnection()
        {
            lblConnectionType.Text = ConnectionType.ToString();

            if (ConnectionIndex > -1)
            {
                if (ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                {
                    lblServerName.Text = clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[ConnectionIndex].GetServerName();
                    lblDatabaseName.Text = clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[ConnectionIndex].UserName;
                }
                else
                {
                    lblServerName.Text = clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[ConnectionIndex].ServerName;
                    lblDatabaseName.Text = clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[ConnectionIndex].Database;
                }

                LoadTables();

                cboStatementType.Enabled = true;

                _TableQueryConfiguration = new TableQueryRecordsConfig();
                _TableQueryConfiguration.Target_Connection._ConnectionIndex = ConnectionIndex;
                _TableQueryConfiguration.Target_Connection._ConnectionType = ConnectionType;
                _TableQueryConfiguration.UseTargetConnection = true;
            }
        }

       
        /// <summary>
        /// Queries the target for its table names and fills cboTableName with schema and table
        /// pairs. Each name is split into schema and name, and a name without a schema gets the
        /// server label as its schema. A failure leaves the combo empty and shows no message.
        /// </summary>
        private void LoadTables()
        {
            cboTableName.ClearDataSource();

            if (ConnectionIndex < 0) return;
            DataSet ds = new DataSet();
            this.Cursor = Cursors.WaitCursor;
            try
            {
                String ConString;
                String SQLStr;

                if (ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    ConString = clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[ConnectionIndex].GetConnectionString();
                    SQLStr = clsScript.SQLScript.Table_Scripts.GetTables(true, false);

                    ds = clsExecution.getData(ConnectionType, ConString, SQLStr, false);
                }
                else
                {
                    ConString = clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[ConnectionIndex].GetConnectionString();
                    SQLStr = clsScript.ORACLEScript.Table_Scripts.GetTables(true, false);

                    ds = clsExecution.getData(ConnectionType, ConString, SQLStr, false);
                }

                List<SchemaTableItem> list = new List<SchemaTableItem>();
                foreach (DataRow row in ds.Tables[0].Rows)
                {   
                    var value = clsGeneral.ToObjectNameNoSchema(row[0].ToString());
                    var ownerstring = clsGeneral.ToSchemafrmObjectSchema(row[0].ToString());
                    if (clsGeneral.IsEmpty(ownerstring)) ownerstring = lblServerName.Text;
                    list.Add(new SchemaTableItem(ownerstring, value));
                }

                cboTableName.DataSource = list;
                cboTableName.DisplayMember = "TableName";
                cboTableName.ValueMember = "Schema";
                // Starts with no table chosen, so the target columns stay unloaded until a table
                // is picked.
                cboTableName.SelectedIndex = -1;
            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns early when there is no database label or no table text. Otherwise it builds a
        /// new retriever for the chosen table and shows the target columns. It then resets each
        /// row's target, type and key, and refills the target choices with a leading empty item
        /// that lets a row stay unmapped.
        /// </summary>
        private void LoadTableColumns()
        {

            if (lblDatabaseName.Text == string.Empty || cboTableName.Text.Trim() == string.Empty) return;

            if (ConnectionType == clsGlobal.eDBConnectionType.SQL)
                retriever = new DataRetriever(ConnectionType, clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[ConnectionIndex].GetConnectionString(), cboTableName.Value(false));
            else
                retriever = new DataRetriever(ConnectionType, clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[ConnectionIndex].GetConnectionString(), cboTableName.Value(true));

            dgvTransferDataColumns.Columns["colMap"].Visible = true;
            dgvTransferDataColumns.Columns["colTargetColumns"].Visible = true;
            dgvTransferDataColumns.Columns["colTargetDataType"].Visible = true;

            DataGridViewComboBoxColumn columnTargetColumns = (DataGridViewComboBoxColumn)dgvTransferDataColumns.Columns["colTargetColumns"];
            // The old target names are dropped here and each row's cells are reset just below, so
            // no row keeps a column from the previous table.
            columnTargetColumns.Items.Clear();

            foreach (DataGridViewRow row in dgvTransferDataColumns.Rows)
            {
                row.Cells["colTargetColumns"].Value = null;
                row.Cells["colTargetDataType"].Value = null;
                row.Cells["colIsKey"].Value = false;
            }

            columnTargetColumns.Items.Add(string.Empty);
            foreach (DataColumn col in retriever.Columns)
                columnTargetColumns.Items.Add(col.ColumnName);
        }
               

       
        /// <summary>
        /// Builds dvSelectedTable and returns it. For grid data it copies columns by Name with
        /// their ValueType and keeps the header text as Caption; hidden columns are skipped when
        /// IgnoreHideColumns is set, and unnamed columns are always skipped. For XML data it copies
        /// only the column schema, because rows are read file by file later. It returns null when
        /// there are no columns or on any exception.
        /// </summary>
        public DataTable GetContentAsDataTable(bool IgnoreHideColumns=false)
        {
            try
            {
                if (xmlData == null)
                {
                    // Returning here leaves dvSelectedTable as it was.
                    if (dataGridView.ColumnCount == 0) return null;

                    dvSelectedTable = new DataTable();

                    foreach (DataGridViewColumn dataColumn in dataGridView.Columns)
                    {
                        if (IgnoreHideColumns && dataColumn.Visible == false) continue;
                        if (dataColumn.Name == string.Empty) continue;
                        dvSelectedTable.Columns.Add(dataColumn.Name, dataColumn.ValueType);
                        dvSelectedTable.Columns[dataColumn.Name].Caption = dataColumn.HeaderText;
                    }

                    if (dvSelectedTable.Columns.Count == 0) return null;

                    if (ViewType == eViewType.Page)
                    {
                        foreach (DataGridViewRow dataGridViewRow in dataGridView.Rows)
                        {
                            DataRow datarow = dvSelectedTable.NewRow();
                            foreach (DataColumn dc in dvSelectedTable.Columns)
                            {
                                datarow[dc.ColumnName] = dataGridViewRow.Cells[dc.ColumnName].Value;
                            }
                            dvSelectedTable.Rows.Add(datarow);

                        } //End rows loop
                    }
                    else if (ViewType == eViewType.RecordsSelection)
                    {
                        // Marks as selected, in the caller's grid, each row that holds a selected
                        // cell, so picking single cells still yields whole rows. For example,
                        // cells selected in rows 2 and 5 copy both full rows. This changes that
                        // grid's selection.
                        int RowIndex;
                        for (int i = 0; i < dataGridView.SelectedCells.Count; i++)
                        {
                            RowIndex = dataGridView.SelectedCells[i].RowIndex;
                            dataGridView.Rows[RowIndex].Selected = true;
                        }


                        foreach (DataGridViewRow dataGridViewRow in dataGridView.SelectedRows)
                        {
                            DataRow datarow = dvSelectedTable.NewRow();
                            foreach (DataColumn dc in dvSelectedTable.Columns)
                            {
                                datarow[dc.ColumnName] = dataGridViewRow.Cells[dc.ColumnName].Value;
                            }
                            dvSelectedTable.Rows.Add(datarow);

                        } //End rows loop
                    }

                }
                else
                {
                    dvSelectedTable = new DataTable();
                    foreach (DataColumn dataColumn in xmlData.XmlDataTable.Columns)
                    {
                        dvSelectedTable.Columns.Add(dataColumn.ColumnName, dataColumn.DataType);
                        dvSelectedTable.Columns[dataColumn.ColumnName].Caption = dataColumn.ColumnName;
                    }      
                }

                return dvSelectedTable;
            }
            catch
            {
                return null;
            }
        }
       
        /// <summary>
        /// Rebuilds the mapping grid and the column tree from the source columns, with one grid row
        /// and one tree node per column in column order, so grid row i stands for source column i.
        /// Clearing the rows first also drops every target, type and key choice. Each node's Tag
        /// holds its DataColumn, which the placeholder code relies on.
        /// </summary>
        private void SetColumnsInView()
        {
            if (xmlData == null)
            {
                // Nothing to show when the grid source could not be read.
                if (dvSelectedTable == null) return;
                dgvTransferDataColumns.Rows.Clear();

                tvTableColumns.Nodes.Clear();

                for (int i = 0; i < dvSelectedTable.Columns.Count; i++)
                {
                    dgvTransferDataColumns.Rows.Add();
                    dgvTransferDataColumns.Rows[i].Cells["colSourceColumns"].Value = dvSelectedTable.Columns[i].ColumnName;
                    dgvTransferDataColumns.Rows[i].Cells["colSourceDataType"].Value = GetColumnDataType(dvSelectedTable.Columns[i].DataType);

                    TreeNode mNode = tvTableColumns.Nodes.Add(dvSelectedTable.Columns[i].ColumnName);
                    // Image 1 of img16X16 marks a column node; image 0 is the tree's default.
                    mNode.ImageIndex = 1;
                    mNode.SelectedImageIndex = 1;
                    mNode.Tag = dvSelectedTable.Columns[i];

                }
            }
            else
            {
                // XML columns are shown only when a target configuration exists, which means
                // ConnectionIndex was not negative.
                if (_TableQueryConfiguration == null) return;
                dgvTransferDataColumns.Rows.Clear();

                tvTableColumns.Nodes.Clear();

                for (int i = 0; i < xmlData.XmlDataTable.Columns.Count; i++)
                {
                    dgvTransferDataColumns.Rows.Add();
                    dgvTransferDataColumns.Rows[i].Cells["colSourceColumns"].Value = xmlData.XmlDataTable.Columns[i].ColumnName;
                    dgvTransferDataColumns.Rows[i].Cells["colSourceDataType"].Value = GetColumnDataType(xmlData.XmlDataTable.Columns[i].DataType);

                    TreeNode mNode = tvTableColumns.Nodes.Add(xmlData.XmlDataTable.Columns[i].ColumnName);
                    mNode.ImageIndex = 1;
                    mNode.SelectedImageIndex = 1;
                    mNode.Tag = xmlData.XmlDataTable.Columns[i];
                }
            }
        }

        /// <summary>
        /// Turns a CLR type into one of the six labels offered by colTargetDataType by comparing
        /// the upper-cased type name. For example, Int64 gives Integer, Decimal gives Double,
        /// Byte[] gives Byte, and unlisted types such as Guid or String give String. The auto-map
        /// and mismatch checks compare the labels produced here.
        /// </summary>
        private string GetColumnDataType(Type type)
        {
            string type2Set;

            if (type.Name.ToUpper().Equals("DECIMAL") || type.Name.ToUpper().Equals("DOUBLE"))
            {
                type2Set = "Double";
            }
            else if (type.Name.ToUpper().Equals("SINGLE") || type.Name.ToUpper().Equals("INT16") ||
                type.Name.ToUpper().Equals("INT32") || type.Name.ToUpper().Equals("INT64") ||
                type.Name.ToUpper().Equals("UINT16") || type.Name.ToUpper().Equals("UINT32") || type.Name.ToUpper().Equals("UINT64"))
            {
                type2Set = "Integer";
            }
            else if (type.Name.ToUpper().Equals("BOOLEAN"))
            {
                type2Set = "Boolean";
            }
            else if (type.Name.ToUpper().Equals("DATETIME") || type.Name.ToUpper().Equals("DATE"))
            {
                type2Set = "DateTime";
            }
            else if (type.Name.ToUpper().Equals("BYTE") || type.Name.ToUpper().Equals("BYTE[]"))
            {
                type2Set = "Byte";
            }
            else
            {
                type2Set = "String";
            }

            return type2Set;
        }

        /// <summary>
        /// Reverse of the overload above: turns a label (or raw type name) into a CLR type. Every
        /// integer label maps to Int32, so Integer and Int64 both give Int32, and unknown text
        /// gives String. ValidateProcess compares two results of this method, and InitialiseProcess
        /// uses it to retype DB_Table columns.
        /// </summary>
        private Type GetColumnDataType(string type)
        {
            Type type2Convert;

            if (type.ToUpper().Equals("DECIMAL") || type.ToUpper().Equals("DOUBLE"))
            {
                type2Convert = Type.GetType("System.Double");
            }
            else if (type.ToUpper().Equals("INTEGER") || type.ToUpper().Equals("SINGLE") || type.ToUpper().Equals("INT16") ||
                type.ToUpper().Equals("INT32") || type.ToUpper().Equals("INT64") ||
                type.ToUpper().Equals("UINT16") || type.ToUpper().Equals("UINT32") || type.ToUpper().Equals("UINT64"))
            {
                type2Convert = Type.GetType("System.Int32");
            }
            else if (type.ToUpper().Equals("BOOLEAN"))
            {
                type2Convert = Type.GetType("System.Boolean");
            }
            else if (type.ToUpper().Equals("DATETIME") || type.ToUpper().Equals("DATE"))
            {
                type2Convert = Type.GetType("System.DateTime");
            }
            else if (type.ToUpper().Equals("BYTE") || type.ToUpper().Equals("BYTE[]"))
            {
                type2Convert = Type.GetType("System.Byte");
            }
            else
            {
                type2Convert = Type.GetType("System.String");
            }

            return type2Convert;
        }

        /// <summary>
        /// Resets the status tab. The progress maximum is the source row count, or XmlTotalRecords
        /// for XML data, and the counters start at zero. It then sets the window title and shows
        /// the action button that matches ExecutionType.
        /// </summary>
        private void InitialiseProcessDetails()
        {
            lblErrors.Text = "0";
            pbStatus.Maximum = xmlData == null ? dvSelectedTable.Rows.Count : xmlData.XmlTotalRecords;
            pbStatus.Value = 0;
            lblRecordsToExecute.Text = pbStatus.Maximum.ToString();
            lblRecordsExecuted.Text = "0";

            if (ExecutionType == eExecutionType.GenerateScript)
            {
                if (xmlData == null)
                {
                    if (TableType == eTableType.Actual_Table)
                        this.Text = "Generate Script from Table Data";
                    else if (TableType == eTableType.Excel_Table)
                        this.Text = "Generate Script from Excel Data";
                }
                else
                {
                    this.Text = "Generate Script from Query Data";
                }

                lblExecutionType.Text = "Generate Script";
                btnGenerateScript.Visible = true;

            }
            else
            {
                if (xmlData == null)
                {
                    if (TableType == eTableType.Actual_Table)
                        this.Text = "Transfer Data from Table";
                    else if (TableType == eTableType.Excel_Table)
                        this.Text = "Transfer Data from Excel";

                }
                else
                {
                    this.Text = "Transfer Data from Query";
                }


                btnTransferData.Visible = true;
                // Transfers run INSERT, UPDATE or DELETE statements, so the SELECT choice is
                // removed before the user can pick it.
                cboStatementType.Items.Remove("SELECT STATEMENT");
                lblExecutionType.Text = "Transfer Data";
            }

            // The key column starts visible only for Excel sources;
            // cboStatementType_SelectedIndexChanged later sets its visibility again from the
            // statement type.
            dgvTransferDataColumns.Columns["colIsKey"].Visible = TableType == eTableType.Excel_Table;

        }

        /// <summary>
        /// Adjusts the mapping grid to the statement type. The Is Key column and Auto Set Primary
        /// Keys are shown or enabled for every choice except INSERT. Checking the key button raises
        /// its CheckedChanged when it was unchecked, which fills keys at once. Auto Map needs both
        /// a table and a statement type.
        /// </summary>
        private void cboStatementType_SelectedIndexChanged(object sender, EventArgs e)
        {
            dgvTransferDataColumns.Visible = cboStatementType.SelectedIndex > -1;
            tsbClearMapping.Enabled = cboStatementType.SelectedIndex > -1;
            dgvTransferDataColumns.Columns["colIsKey"].Visible = !cboStatementType.Text.ToUpper().Equals("INSERT STATEMENT");
            tsbAutSetPrimaryKeys.Enabled = !cboStatementType.Text.ToUpper().Equals("INSERT STATEMENT") && cboStatementType.SelectedIndex > -1;

            if (tsbAutSetPrimaryKeys.Enabled) tsbAutSetPrimaryKeys.Checked = true;

            if (cboTableName.Text == string.Empty && cboStatementType.SelectedIndex == -1)
            {
                // Indexes 3 to 5 are colTargetColumns, colTargetDataType and colIsKey. They are
                // hidden while neither a table nor a statement type is chosen, and
                // LoadTableColumns shows the first two again.
                for (int m = 3; m < dgvTransferDataColumns.Columns.Count; m++)
                    dgvTransferDataColumns.Columns[m].Visible = false;
            }

            tsbAutoMapping.Enabled = cboTableName.SelectedIndex > -1 && cboStatementType.SelectedIndex > -1;
            
        }

        /// <summary>
        /// When the key button is checked, ticks Is Key on each mapped row whose target column
        /// belongs to the primary key of retriever's table. It only sets ticks: keys on other rows
        /// stay as they are until LoadTableColumns resets them or SetColumnsInView rebuilds the
        /// rows.
        /// </summary>
        private void AutoSetPrimaryKeys()
        {
            if (!tsbAutSetPrimaryKeys.Checked) return;

            for (int i = 0; i < dgvTransferDataColumns.Rows.Count; i++)
            {
                DataGridViewComboBoxCell mComboCell = (DataGridViewComboBoxCell)dgvTransferDataColumns.Rows[i].Cells["colTargetColumns"];
                // Skips rows mapped to nothing or to the leading empty item, since retriever has
                // no such column.
                if(mComboCell.Value == null || mComboCell.Value.ToString() == string.Empty) continue;

               if(retriever.Columns[mComboCell.Value.ToString()].Table.PrimaryKey.Contains(retriever.Columns[mComboCell.Value.ToString()]))
               {
                   ((DataGridViewCheckBoxCell)dgvTransferDataColumns.Rows[i].Cells["colIsKey"]).Value = true;
               }

            
            }
        }

        /// <summary>
        /// Acts only when the edited cell is in column 3, colTargetColumns. Picking a target fills
        /// the row's type label from retriever's column type, and picking the empty item clears it;
        /// for example, choosing a Decimal target column sets Double.
        /// </summary>
        private void SetColumnDataType(int colIndex,int RowIndex)
        {
            DataGridViewComboBoxCell mCombotargetCell = (DataGridViewComboBoxCell)dgvTransferDataColumns.Rows[RowIndex].Cells["colTargetColumns"];
            DataGridViewComboBoxCell mComboDataTypeCell = (DataGridViewComboBoxCell)dgvTransferDataColumns.Rows[RowIndex].Cells["colTargetDataType"];

            if (colIndex != 3) return;

            if(mCombotargetCell.Value == null || mCombotargetCell.Value.ToString() == string.Empty)
            mComboDataTypeCell.Value = null;
            else
                mComboDataTypeCell.Value = GetColumnDataType(retriever.Columns[mCombotargetCell.Value.ToString()].DataType);

        }

        /// <summary>
        /// Re-applies automatic keys after any cell edit, then syncs the target type when the
        /// edited cell was a target column.
        /// </summary>
        private void dgExcelColumns_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            AutoSetPrimaryKeys();

            SetColumnDataType(e.ColumnIndex,e.RowIndex);
        }

        /// <summary>
        /// Auto mapping builds statements through the SQL helper; input mapping fills the user's
        /// template.
        /// </summary>
        private void btnGenerateScript_Click(object sender, EventArgs e)
        {
            if (rdbUseAutoMapping.Checked)
                GenerateScript4AutoMapping();
            else
                GenerateScript4InputMapping();
        }

        /// <summary>
        /// Copies the date, time and delimiter settings from the global configuration into the SQL
        /// helper, picking the SQL Server or Oracle time format by target connection type.
        /// _TableQueryConfiguration must already exist.
        /// </summary>
        private void SetSQLGeneratorProperties()
        {
            _sqlHelperTransferGen.ConnectionType = _TableQueryConfiguration.Target_Connection._ConnectionType;
            _sqlHelperTransferGen.DateFormat = clsGlobal.Configuration.DateFormat;

            if (_sqlHelperTransferGen.ConnectionType == clsGlobal.eDBConnectionType.SQL)
                _sqlHelperTransferGen.TimeFormat = clsGlobal.Configuration.TimeFormatSQL;
            else
                _sqlHelperTransferGen.TimeFormat = clsGlobal.Configuration.TimeFormatORACLE;

            _sqlHelperTransferGen.Delimeter = clsGlobal.Configuration.Delimter;
        }

        /// <summary>
        /// Starts a run. For auto mapping it validates the mapping, then builds DB_Table and
        /// MappedRowIndexes from the grid; for input mapping it only checks that the template is
        /// not empty. A validation exception leaves the previous DB_Table untouched and ends the
        /// caller's run through its catch. Finally the counters and error log are reset.
        /// </summary>
        private void InitialiseProcess()
        {
            InProgress = true;
            CancelOperation = false;

            if (rdbUseAutoMapping.Checked)
            {
                SetSQLGeneratorProperties();

                ValidateProcess();

                DataGridViewComboBoxCell mComboCell;
                DataGridViewTextBoxCell mTextCell;
                DataGridViewCheckBoxCell mKeyCell;
                DataGridViewComboBoxCell mDataTypeCell;
                List<DataColumn> primarykeycols = new List<DataColumn>();
                ArrayList MappedColumnNames = new ArrayList();
                MappedRowIndexes.Clear();

                // With a target table, the mapped names are target columns, so the target schema
                // is cloned. Without one, the source table's own schema is used and the source
                // column names are the mapped names.
                if (cboTableName.Text != string.Empty)
                    DB_Table = retriever.TableSchema.Clone();
                else
                    DB_Table = dvSelectedTable.Clone();

                // Clone copies constraints too. Removing them here means the only key is the one
                // built from the Is Key ticks below.
                DB_Table.Constraints.Clear();

                for (int i = 0; i < dgvTransferDataColumns.Rows.Count; i++)
                {
                    dgvTransferDataColumns.Rows[i].ErrorText = string.Empty;

                    if (cboTableName.Text != string.Empty)
                    {
                        mComboCell = (DataGridViewComboBoxCell)dgvTransferDataColumns.Rows[i].Cells["colTargetColumns"];

                        if(!clsGeneral.IsNull(mComboCell.Value))
                        {
                            // MappedRowIndexes and MappedColumnNames grow together, one entry per
                            // mapped grid row, in grid order. The row loops write each mapped
                            // row's value into the DB_Table column it maps to.
                            MappedRowIndexes.Add(i.ToString());
                            MappedColumnNames.Add(mComboCell.Value.ToString());

                            if (!cboStatementType.Text.ToUpper().Equals("INSERT STATEMENT"))
                            {
                                mKeyCell = (DataGridViewCheckBoxCell)dgvTransferDataColumns.Rows[i].Cells["colIsKey"];

                                if (!clsGeneral.IsNull(mKeyCell.Value) && Convert.ToBoolean(mKeyCell.Value))
                                {
                                    primarykeycols.Add(DB_Table.Columns[mComboCell.Value.ToString()]);
                                }
                            }

                            // The clone has no rows yet, so DataType can still be changed. A
                            // chosen target type overrides the schema's own type, and
                            // GetDBObjectData then converts each value to it.
                            if (dgvTransferDataColumns.Columns["colTargetDataType"].Visible)
                            {
                                mDataTypeCell = (DataGridViewComboBoxCell)dgvTransferDataColumns.Rows[i].Cells["colTargetDataType"];

                                if (!clsGeneral.IsNull(mDataTypeCell.Value))
                                    DB_Table.Columns[mComboCell.Value.ToString()].DataType = GetColumnDataType(mDataTypeCell.Value.ToString());
                            }

                        }

                    }
                    else
                    {
                        // With no target table, a row takes part when its source name is set, and
                        // its source column is used unchanged.
                        mTextCell = (DataGridViewTextBoxCell)dgvTransferDataColumns.Rows[i].Cells["colSourceColumns"];

                        if(!clsGeneral.IsNull(mTextCell.Value))
                        {
                            MappedRowIndexes.Add(i.ToString());
                            MappedColumnNames.Add(mTextCell.Value.ToString());

                            if (!cboStatementType.Text.ToUpper().Equals("INSERT STATEMENT"))
                            {
                                mKeyCell = (DataGridViewCheckBoxCell)dgvTransferDataColumns.Rows[i].Cells["colIsKey"];

                                if (!clsGeneral.IsNull(mKeyCell.Value) && Convert.ToBoolean(mKeyCell.Value))
                                {
                                    primarykeycols.Add(DB_Table.Columns[mTextCell.Value.ToString()]);
                                }
                            }

                            if (dgvTransferDataColumns.Columns["colTargetDataType"].Visible)
                            {
                                mDataTypeCell = (DataGridViewComboBoxCell)dgvTransferDataColumns.Rows[i].Cells["colTargetDataType"];

                                if (!clsGeneral.IsNull(mDataTypeCell.Value))
                                    DB_Table.Columns[mTextCell.Value.ToString()].DataType = GetColumnDataType(mDataTypeCell.Value.ToString());
                            }

                        }

                    }

                }

                // Builds a primary key from the ticked columns; the true argument makes it the
                // table's primary key, which the SELECT, UPDATE and DELETE generators receive
                // through DB_Table.PrimaryKey.
                if (primarykeycols.Count > 0) DB_Table.Constraints.Add("MainTable_PKey", primarykeycols.ToArray(), true);

                // Removes each DB_Table column that no mapped name matches, keeping the order of
                // the rest. Example: with columns A, B, C, D and mapped names B and D, A is
                // removed, B is kept (j becomes 1), C is removed, and the loop stops at two
                // columns.
                int j = 0;

                while (DB_Table.Columns.Count > MappedColumnNames.Count)
                {
                    bool colfound = false;
                    for (int i = 0; i < MappedColumnNames.Count; i++)
                    {
                        if (DB_Table.Columns[j].ColumnName == MappedColumnNames[i].ToString())
                        {
                            colfound = true;
                            break;
                        }
                    }

                    if (colfound) j++;
                    else DB_Table.Columns.RemoveAt(j);

                }

            }
            else
            {
                ValidateProcess();
            }

            // Counters restart for each run, and the maximum is read again so that rows removed
            // with Clear Selection are not counted.
            lblErrors.Text = "0";
            pbStatus.Maximum = xmlData == null ? dvSelectedTable.Rows.Count : xmlData.XmlTotalRecords;
            pbStatus.Value = 0;
            lblRecordsToExecute.Text = pbStatus.Maximum.ToString();
            lblRecordsExecuted.Text = "0";
            rtbErrors.Clear();

        }

        /// <summary>
        /// Converts one source value to the type of the given DataColumn before it is stored in a
        /// DB_Table row or passed to ToSQLString. The text NULL, in any case, becomes DBNull, and
        /// so does empty text when the column allows nulls. Numeric types go through Convert, so
        /// "12.5" for a Double column gives 12.5, while "abc" for an Int32 column throws
        /// FormatException, which the row loop logs as a failed row.
        /// </summary>
        private object GetDBObjectData(object _Data, DataColumn _DColumn)
        {
            if (clsGeneral.IsNull(_Data)) return _Data;

            if (clsGeneral.ToStringNew(_Data).Equals("NULL", StringComparison.CurrentCultureIgnoreCase))
                return System.DBNull.Value;

            if (clsGeneral.IsEmpty(clsGeneral.ToStringNew(_Data)) && _DColumn.AllowDBNull)
                return System.DBNull.Value;

            object ConvertedData = System.DBNull.Value;

            if (_DColumn.DataType.Name.ToUpper().Equals("DECIMAL") || _DColumn.DataType.Name.ToUpper().Equals("DOUBLE"))
                ConvertedData = Convert.ToDecimal(_Data);
            else if (_DColumn.DataType.Name.ToUpper().Equals("SINGLE") || _DColumn.DataType.Name.ToUpper().Equals("INT16") ||
                    _DColumn.DataType.Name.ToUpper().Equals("INT32") || _DColumn.DataType.Name.ToUpper().Equals("INT64") ||
                    _DColumn.DataType.Name.ToUpper().Equals("UINT16") || _DColumn.DataType.Name.ToUpper().Equals("UINT32") ||
                    _DColumn.DataType.Name.ToUpper().Equals("UINT64"))
                ConvertedData = Convert.ToInt32(_Data);
            else if (_DColumn.DataType.Name.ToUpper().Equals("BOOLEAN"))
                ConvertedData = Convert.ToBoolean(_Data);
            else if (_DColumn.DataType.Name.ToUpper().Equals("DATETIME"))
                ConvertedData = _Data;
            else if (_DColumn.DataType.Name.ToUpper().Equals("DATE"))
                ConvertedData = string.Format("{0:d}", _Data);
            else if (_DColumn.DataType.Name.ToUpper().Equals("BYTE") || _DColumn.DataType.Name.ToUpper().Equals("BYTE[]"))
                ConvertedData = Convert.ToByte(_Data);
            else if (_Data != System.DBNull.Value)
                ConvertedData = _Data.ToString();

            return ConvertedData;

        }

        /// <summary>
        /// Generates a script with auto mapping. InitialiseProcess prepares DB_Table, the status
        /// tab is shown, a header line is written, and then each source row adds a statement. Grid
        /// data is handled in one pass and XML data file by file; a cancel noticed before the next
        /// file returns without any output. The finished text goes to a query window, a file or the
        /// clipboard, as _TableQueryConfiguration says.
        /// </summary>
        private void GenerateScript4AutoMapping()
        {

            this.Cursor = Cursors.WaitCursor;
            try
            {
                StringBuilder mScriptText = new StringBuilder();
                InitialiseProcess();

                tbcExecution.SelectedTab = tbpProcessStatus;

                _sqlHelperTransferGen.OutputType = SqlHelperClass.SqlOutputType.GenerateScript;

                lblExecutionType.Text = "Generating Scripts";

                // The header names the statement kind and the table: UPDATE STATEMENT, for
                // example, gives "----UPDATE SCRIPTS FOR [" followed by the upper-cased table
                // value and a closing bracket.
                mScriptText.Append("----" + cboStatementType.Text.ToUpper().Replace(" STATEMENT", "") +
                    " SCRIPTS FOR [").Append(cboTableName.Value(ConnectionType == clsGlobal.eDBConnectionType.ORACLE).ToUpper()).Append("]-----------------------------------");
                mScriptText.Append(Environment.NewLine).Append(Environment.NewLine);

                ErrorCount = 0;
                // Snapshot of the trimmed DB_Table columns, passed to every generator call as the
                // column list.
                ArrayList MainColumns = new ArrayList(DB_Table.Columns);

                if (xmlData == null)
                {
                    GenerateAutoMappingScriptfromDatatable(dvSelectedTable, ref mScriptText, MainColumns);
                }
                else
                {                    
                    foreach (string mXMLFile in xmlData.XmlFileNames)
                    {
                        if (CancelOperation) return;
                        DataTable xmlTable = xmlData.GetDataFromXML(mXMLFile);
                        GenerateAutoMappingScriptfromDatatable(xmlTable, ref mScriptText, MainColumns);
                    }
                }

                Boolean IsFileSaved;
                // Any other OutputScript value produces no output.
                switch (_TableQueryConfiguration.OutputScript)
                {
                    case TableQueryRecordsConfig.eOutputScript.ScriptToQueryWindow:
                        Scriptform = new ScriptForm();                   
                        Scriptform.rtbGeneratedScript.Text = mScriptText.ToString();
                        Scriptform.ShowDialog();
                        break;

                    case TableQueryRecordsConfig.eOutputScript.ScriptToFile:
                       IsFileSaved = clsGeneral.SaveText2File(mScriptText, _TableQueryConfiguration.OutputScriptFileName);
                        if(IsFileSaved)
                        MessageBox.Show("Generated Scripts have been saved.\nFileName: " + _TableQueryConfiguration.OutputScriptFileName, "Generate Script",
                                     MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;

                    case TableQueryRecordsConfig.eOutputScript.ScriptToClipboard:
                        Clipboard.SetText(mScriptText.ToString(), System.Windows.Forms.TextDataFormat.Text);
                        MessageBox.Show("Generated Scripts have been copied to clipboard.", "Generate Script",
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;

                }
               
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                CancelOperation = false;
                InProgress = false;
            }
        }


        /// <summary>
        /// Appends a statement for each row of dTable to scriptBuilder. Each row fills a new
        /// DB_Table row through MappedRowIndexes, converting values with GetDBObjectData, and the
        /// statement type text picks the generator; SELECT, UPDATE and DELETE also get
        /// DB_Table.PrimaryKey. A failing row is logged under its error number, marked with
        /// RowError and adds nothing, and every row advances the progress bar.
        /// </summary>
        public void GenerateAutoMappingScriptfromDatatable(System.Data.DataTable dTable, ref System.Text.StringBuilder scriptBuilder,ArrayList DB_Columns)
        {
            for (int i = 0; i < dTable.Rows.Count; i++)
            {
                DataRow dRow = DB_Table.NewRow();

                try
                {
                    int ColIndex;
                    object LoadedData;

                    // dRow is filled by name: each mapped grid row feeds the DB_Table column it
                    // maps to. Cells[0] is colSourceColumns, the source column name used to read
                    // the value.
                    for (int j = 0; j < MappedRowIndexes.Count; j++)
                    {
                        ColIndex = Convert.ToInt32(MappedRowIndexes[j]);
                        LoadedData = dTable.Rows[i][dgvTransferDataColumns.Rows[ColIndex].Cells[0].Value.ToString()];
                        // With a target table, the value goes into the chosen target column;
                        // without one, it keeps its source name.
                        string targetName = cboTableName.Text != string.Empty ? dgvTransferDataColumns.Rows[ColIndex].Cells["colTargetColumns"].Value.ToString() : dgvTransferDataColumns.Rows[ColIndex].Cells[0].Value.ToString();
                        dRow[targetName] = GetDBObjectData(LoadedData, DB_Table.Columns[targetName]);
                    }

                    if (cboStatementType.Text.ToUpper().Equals("SELECT STATEMENT"))
                    {
                        scriptBuilder.Append(_sqlHelperTransferGen.GenerateSelectionSQLScript(cboTableName.Value(ConnectionType == clsGlobal.eDBConnectionType.ORACLE), dRow, DB_Columns, DB_Table.PrimaryKey));
                    }
                    else if (cboStatementType.Text.ToUpper().Equals("INSERT STATEMENT"))
                    {
                        scriptBuilder.Append(_sqlHelperTransferGen.GenerateDataRowInsertSQLScript(cboTableName.Value(ConnectionType == clsGlobal.eDBConnectionType.ORACLE), dRow, DB_Columns));
                    }
                    else if (cboStatementType.Text.ToUpper().Equals("DELETE STATEMENT"))
                    {
                        scriptBuilder.Append(_sqlHelperTransferGen.GenerateDataRowDeleteSQLScript(cboTableName.Value(ConnectionType == clsGlobal.eDBConnectionType.ORACLE), dRow, DB_Columns, DB_Table.PrimaryKey));
                    }
                    else if (cboStatementType.Text.ToUpper().Equals("UPDATE STATEMENT"))
                    {
                        scriptBuilder.Append(_sqlHelperTransferGen.GenerateDataRowUpdateSQLScript(cboTableName.Value(ConnectionType == clsGlobal.eDBConnectionType.ORACLE), dRow, DB_Columns, DB_Table.PrimaryKey));
                    }

                    // The counters live in the label text itself and are parsed back on each
                    // update.
                    lblRecordsExecuted.Text = (clsGeneral.ToInteger(lblRecordsExecuted.Text) + 1).ToString();
                }
                catch (Exception ex)
                {
                    ErrorCount = ErrorCount + 1;
                    rtbErrors.Text += "Row " + (ErrorCount).ToString() + ": " + ex.Message + "\n";
                    // For grid data dTable is dvSelectedTable, so the error also shows on the
                    // matching row of the Records grid.
                    dTable.Rows[i].RowError = ex.Message;
                    lblErrors.Text = (clsGeneral.ToInteger(lblErrors.Text) + 1).ToString();
                }

                pbStatus.Value = pbStatus.Value + 1;
                // Lets the form handle queued clicks, such as Cancel, between rows; the check
                // below then ends the loop.
                Application.DoEvents();

                if (CancelOperation) return;
            }
        }


        /// <summary>
        /// Follows the same flow as GenerateScript4AutoMapping, except that each row becomes a copy
        /// of the SQL template with its placeholders filled, and no DB_Table is built.
        /// </summary>
        private void GenerateScript4InputMapping()
        {
            
            this.Cursor = Cursors.WaitCursor;
            try
            {
                _sqlHelperTransferGen.OutputType = SqlHelperClass.SqlOutputType.GenerateScript;
                StringBuilder mScriptText = new StringBuilder();
                InitialiseProcess();

                tbcExecution.SelectedTab = tbpProcessStatus;
                lblExecutionType.Text = "Generating Scripts";

                mScriptText.Append("----" + cboStatementType.Text.ToUpper().Replace(" STATEMENT", "") +
                    " SCRIPTS FOR [").Append(cboTableName.Value(ConnectionType == clsGlobal.eDBConnectionType.ORACLE).ToUpper()).Append("]-----------------------------------");
                mScriptText.Append(Environment.NewLine).Append(Environment.NewLine);

                ErrorCount = 0;

                if (xmlData == null)
                {
                    GenerateInputMappingScriptfromDatatable(dvSelectedTable, ref mScriptText);
                }
                else
                {                    
                    foreach (string mXMLFile in xmlData.XmlFileNames)
                    {
                        if (CancelOperation) return;
                        DataTable xmlTable = xmlData.GetDataFromXML(mXMLFile);
                        GenerateInputMappingScriptfromDatatable(xmlTable, ref mScriptText);
                    }
                }

                Boolean IsFileSaved;
                switch (_TableQueryConfiguration.OutputScript)
                {
                    case TableQueryRecordsConfig.eOutputScript.ScriptToQueryWindow:
                        Scriptform = new ScriptForm();                       
                        Scriptform.rtbGeneratedScript.Text = mScriptText.ToString();
                        Scriptform.ShowDialog();
                        break;

                    case TableQueryRecordsConfig.eOutputScript.ScriptToFile:
                        IsFileSaved = clsGeneral.SaveText2File(mScriptText, _TableQueryConfiguration.OutputScriptFileName);
                        if(IsFileSaved)
                        MessageBox.Show("Generated Scripts have been saved.\nFileName: " + _TableQueryConfiguration.OutputScriptFileName, "Generate Script",
                                     MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;

                    case TableQueryRecordsConfig.eOutputScript.ScriptToClipboard:
                        Clipboard.SetText(mScriptText.ToString(), System.Windows.Forms.TextDataFormat.Text);
                        MessageBox.Show("Generated Scripts have been copied to clipboard.", "Generate Script",
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                CancelOperation = false;
                InProgress = false;
            }
        }


        /// <summary>
        /// For each row, takes the template from rtbSQLInputMapping and replaces each placeholder
        /// found there with the row's value, rendered as SQL text by ToSQLString. For example, with
        /// an Int32 column Qty holding 4, "{Qty_Int32}" is replaced by the helper's text for 4. The
        /// filled template is appended with a line break, and errors are logged and counted as in
        /// the auto-mapping loop.
        /// </summary>
        public void GenerateInputMappingScriptfromDatatable(System.Data.DataTable dTable, ref System.Text.StringBuilder scriptBuilder)
        {
           
            for (int i = 0; i < dTable.Rows.Count; i++)
            {
                try
                {
                    object LoadedData;

                    string mInputScript = rtbSQLInputMapping.Text;

                    // The column list is recomputed from the template for every row. Each Column
                    // comes from a tree node's Tag and only its name is used to read dTable, so
                    // each XML file needs the same column names; a missing one fails that row.
                    foreach (DataColumn Column in getColumnsUsedInInputMapping())
                    {
                        LoadedData = dTable.Rows[i][Column.ColumnName];
                        
                        LoadedData = GetDBObjectData(LoadedData, Column);

                        string mData = _sqlHelperTransferGen.ToSQLString(LoadedData, Column.DataType, Column.ColumnName);
                        // Replace matches the placeholder exactly as EncodeTableColumn builds it.
                        mInputScript = mInputScript.Replace(EncodeTableColumn(Column), mData);
                    }

                   
                    scriptBuilder.Append(mInputScript).Append(Environment.NewLine);                  
                    lblRecordsExecuted.Text = (clsGeneral.ToInteger(lblRecordsExecuted.Text) + 1).ToString();
                }
                catch (Exception ex)
                {
                    ErrorCount = ErrorCount + 1;

                    rtbErrors.Text += "Row " + (ErrorCount).ToString() + ": " + ex.Message + "\n";
                    dTable.Rows[i].RowError = ex.Message;
                    lblErrors.Text = (clsGeneral.ToInteger(lblErrors.Text) + 1).ToString();
                }

                pbStatus.Value = pbStatus.Value + 1;
                Application.DoEvents();

                if (CancelOperation) return;
            }
        }


        /// <summary>
        /// Runs a transfer with auto mapping. After InitialiseProcess it picks the connection
        /// string (the list entry when a table is chosen, the ConnectionString property otherwise)
        /// and executes every row. Success is reported only when the executed count text equals the
        /// to-execute count text.
        /// </summary>
        private void ExecuteRecords4AutoMapping()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                InitialiseProcess();
                _sqlHelperTransferGen.OutputType = SqlHelperClass.SqlOutputType.Execute;
                tbcExecution.SelectedTab = tbpProcessStatus;
                ArrayList MainColumns = new ArrayList(DB_Table.Columns);
                string ConString = "";

                if (ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                {
                    if (cboTableName.Text != string.Empty)
                        ConString = clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[ConnectionIndex].GetConnectionString();
                    else
                        ConString = ConnectionString;
                }
                else
                {
                    if (cboTableName.Text != string.Empty)
                        ConString = clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[ConnectionIndex].GetConnectionString();
                    else
                        ConString = ConnectionString;
                }

                ErrorCount = 0;
                if (xmlData == null)
                {

                    ExecuteAutoMappingRecordsfromDatatable(dvSelectedTable, MainColumns, ConString);
                }
                else
                {                   
                    foreach (string mXMLFile in xmlData.XmlFileNames)
                    {
                        if (CancelOperation) return;
                        DataTable xmlTable = xmlData.GetDataFromXML(mXMLFile);
                        ExecuteAutoMappingRecordsfromDatatable(xmlTable, MainColumns, ConString);
                    }
                }


                if (lblRecordsExecuted.Text == lblRecordsToExecute.Text)
                {
                    MessageBox.Show("Execution process completed successfully");
                }
                else
                {
                    MessageBox.Show("Execution process completed with errors");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                CancelOperation = false;
                InProgress = false;
            }
        }

        /// <summary>
        /// Executes a statement for each row of dTable, built as in script generation but with
        /// parameters. i advances only on failure, because a transferred row is deleted. For rows
        /// in the Added state, as GetContentAsDataTable creates them, Delete removes the row and
        /// the next one moves into index i. Example: with rows r0, r1, r2 where r1 fails, r0 is
        /// deleted, r1 fails at index 0 and i becomes 1, and r2 is deleted, leaving only r1 with
        /// its RowError.
        /// </summary>
        public void ExecuteAutoMappingRecordsfromDatatable(System.Data.DataTable dTable, ArrayList DB_Columns, string ConnectionString)
        {
            int i = 0;
            while (i < dTable.Rows.Count)
            {
                DataRow dRow = DB_Table.NewRow();

                try
                {
                    int ColIndex;
                    object LoadedData;

                    // Same pairing as in script generation: each mapped grid row feeds the
                    // DB_Table column it maps to, and Cells[0] holds the source column name.
                    for (int j = 0; j < MappedRowIndexes.Count; j++)
                    {
                        ColIndex = Convert.ToInt32(MappedRowIndexes[j]);
                        string colName = dgvTransferDataColumns.Rows[ColIndex].Cells[0].Value.ToString();
                       
                        LoadedData = dTable.Rows[i][colName];
                        string targetName = cboTableName.Text != string.Empty ? dgvTransferDataColumns.Rows[ColIndex].Cells["colTargetColumns"].Value.ToString() : colName;
                        dRow[targetName] = GetDBObjectData(LoadedData, DB_Table.Columns[targetName]);
                    }

                    string mExecuteCMD;

                    if (cboStatementType.Text.ToUpper().Equals("SELECT STATEMENT"))
                    {
                        mExecuteCMD = _sqlHelperTransferGen.GenerateSelectionSQLScript(cboTableName.Value(ConnectionType == clsGlobal.eDBConnectionType.ORACLE), dRow, DB_Columns, DB_Table.PrimaryKey);
                    }
                    else if (cboStatementType.Text.ToUpper().Equals("INSERT STATEMENT"))
                    {
                        mExecuteCMD = _sqlHelperTransferGen.GenerateDataRowInsertSQLScript(cboTableName.Value(ConnectionType == clsGlobal.eDBConnectionType.ORACLE), dRow, DB_Columns);
                    }
                    else if (cboStatementType.Text.ToUpper().Equals("DELETE STATEMENT"))
                    {
                        mExecuteCMD = _sqlHelperTransferGen.GenerateDataRowDeleteSQLScript(cboTableName.Value(ConnectionType == clsGlobal.eDBConnectionType.ORACLE), dRow, DB_Columns, DB_Table.PrimaryKey);
                    }
                    else if (cboStatementType.Text.ToUpper().Equals("UPDATE STATEMENT"))
                    {
                        mExecuteCMD = _sqlHelperTransferGen.GenerateDataRowUpdateSQLScript(cboTableName.Value(ConnectionType == clsGlobal.eDBConnectionType.ORACLE), dRow, DB_Columns, DB_Table.PrimaryKey);
                    }
                    else
                    {
                        mExecuteCMD = string.Empty;
                    }

                    // The helper exposes ParameterNames for the statement it just built. Each
                    // value is read raw from the source row under that name, not from the
                    // converted dRow, and the name gets "@" in front for SQL Server.
                    List<System.Data.Common.DbParameter> dbParams = new List<System.Data.Common.DbParameter>();
                    if (ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                    {
                        foreach (string param_name in _sqlHelperTransferGen.ParameterNames)
                        {
                            dbParams.Add(new Oracle.ManagedDataAccess.Client.OracleParameter(param_name, dTable.Rows[i][param_name]));
                        }
                    }
                    else
                    {
                        foreach (string param_name in _sqlHelperTransferGen.ParameterNames)
                        {
                            dbParams.Add(new System.Data.SqlClient.SqlParameter("@" + param_name, dTable.Rows[i][param_name]));
                        }
                    }


                    // A result of -1 or lower counts as a failed row, which then stays in dTable
                    // with RowError set.
                    if (clsExecution.ExecuteCmd(ConnectionType, ConnectionString, mExecuteCMD, dbParams.ToArray()) > -1)
                    {
                        lblRecordsExecuted.Text = (Convert.ToInt32(lblRecordsExecuted.Text) + 1).ToString();
                        dTable.Rows[i].Delete();
                    }
                    else
                    {
                        ErrorCount = ErrorCount + 1;
                        lblErrors.Text = (Convert.ToInt32(lblErrors.Text) + 1).ToString();

                        // The logged row number is i plus the running error count.
                        rtbErrors.Text += "Row " + (i + ErrorCount).ToString() + ": Records cannot be Transferred\n";
                        dTable.Rows[i].RowError = "Records cannot be Transferred";
                        i++;
                    }
                }
                catch (Exception ex)
                {
                    ErrorCount = ErrorCount + 1;
                    rtbErrors.Text += "Row " + (i + ErrorCount).ToString() + ": " + ex.Message + "\n";
                    lblErrors.Text = (Convert.ToInt32(lblErrors.Text) + 1).ToString();
                    dTable.Rows[i].RowError = ex.Message;
                    i++;
                }

                pbStatus.Value = pbStatus.Value + 1;
                Application.DoEvents();

                if (CancelOperation) return;
            }
        }

        /// <summary>
        /// Transfer with input mapping: each row's filled template is executed directly on the
        /// chosen connection, without parameters. The choice of connection and the final message
        /// follow ExecuteRecords4AutoMapping.
        /// </summary>
        private void ExecuteRecords4InputMapping()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                InitialiseProcess();

                tbcExecution.SelectedTab = tbpProcessStatus;
                string ConString = "";

                if (ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                {
                    if (cboTableName.Text != string.Empty)
                        ConString = clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[ConnectionIndex].GetConnectionString();
                    else
                        ConString = ConnectionString;
                }
                else
                {
                    if (cboTableName.Text != string.Empty)
                        ConString = clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[ConnectionIndex].GetConnectionString();
                    else
                        ConString = ConnectionString;
                }

                ErrorCount = 0;
                if (xmlData == null)
                {

                    ExecuteInputMappingRecordsfromDatatable(dvSelectedTable, ConString);
                }
                else
                {                   
                    foreach (string mXMLFile in xmlData.XmlFileNames)
                    {
                        if (CancelOperation) return;
                        DataTable xmlTable = xmlData.GetDataFromXML(mXMLFile);
                        ExecuteInputMappingRecordsfromDatatable(xmlTable, ConString);
                    }
                }


                if (lblRecordsExecuted.Text == lblRecordsToExecute.Text)
                {
                    MessageBox.Show("Execution process completed successfully");
                }
                else
                {
                    MessageBox.Show("Execution process completed with errors");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                CancelOperation = false;
                InProgress = false;
            }
        }

        /// <summary>
        /// Fills the template for each row exactly as the input-mapping script loop does, then
        /// executes it. Index handling matches ExecuteAutoMappingRecordsfromDatatable: on success
        /// the row is deleted and i stays, and on failure RowError is set and i moves on.
        /// </summary>
        public void ExecuteInputMappingRecordsfromDatatable(System.Data.DataTable dTable, string ConnectionString)
        {
            int i = 0;
            while (i < dTable.Rows.Count)
            {
                try
                { 
                    object LoadedData = null;

                    string mInputScript = rtbSQLInputMapping.Text;
                   
                    foreach (DataColumn Column in getColumnsUsedInInputMapping())
                    {
                            
                        LoadedData = dTable.Rows[i][Column.ColumnName];
                        LoadedData = GetDBObjectData(LoadedData, Column);

                        string mData = _sqlHelperTransferGen.ToSQLString(LoadedData, Column.DataType, Column.ColumnName);
                        mInputScript = mInputScript.Replace(EncodeTableColumn(Column), mData);
                    }

                 

                    if (clsExecution.ExecuteCmd(ConnectionType, ConnectionString, mInputScript, null) > -1)
                    {
                        lblRecordsExecuted.Text = (Convert.ToInt32(lblRecordsExecuted.Text) + 1).ToString();
                        dTable.Rows[i].Delete();
                    }
                    else
                    {
                        ErrorCount = ErrorCount + 1;
                        lblErrors.Text = (Convert.ToInt32(lblErrors.Text) + 1).ToString();

                        rtbErrors.Text += "Row " + (i + ErrorCount).ToString() + ": Records cannot be Transferred\n";
                        dTable.Rows[i].RowError = "Records cannot be Transferred";
                        i++;
                    }
                }
                catch (Exception ex)
                {
                    ErrorCount = ErrorCount + 1;
                    rtbErrors.Text += "Row " + (i + ErrorCount).ToString() + ": " + ex.Message + "\n";
                    lblErrors.Text = (Convert.ToInt32(lblErrors.Text) + 1).ToString();
                    dTable.Rows[i].RowError = ex.Message;
                    i++;
                }

                pbStatus.Value = pbStatus.Value + 1;
                Application.DoEvents();

                if (CancelOperation) return;
            }
        }

        /// <summary>
        /// Returns the DataColumn of each tree node whose placeholder appears in the template,
        /// comparing without case, in tree order. For example, a template containing WHERE ID =
        /// {ID_Int32} selects the ID node when its column is Int32.
        /// </summary>
        private List<DataColumn> getColumnsUsedInInputMapping()
        {
            List<DataColumn> mColumns = new List<DataColumn>();
            foreach (TreeNode node in tvTableColumns.Nodes)
            {
                if (rtbSQLInputMapping.Text.ToUpper().Contains(EncodeTableColumn(node).ToUpper()))               
                 mColumns.Add(node.Tag as DataColumn);
            }

            return mColumns;
        }

        /// <summary>
        /// Dispatches on the mapping-type radio, the same way Generate Script does.
        /// </summary>
        private void btnTransferData_Click(object sender, EventArgs e)
        {
            if (rdbUseAutoMapping.Checked)
                ExecuteRecords4AutoMapping();
            else
                ExecuteRecords4InputMapping();
        }

        /// <summary>
        /// During a run this only sets CancelOperation, which the loops read after each row once
        /// Application.DoEvents lets this click through; otherwise it closes the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (InProgress)
            {
                CancelOperation = true;
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Checks the settings before a run and throws an Exception whose message the caller shows,
        /// so a throw ends the run before any row is processed. Input mapping needs only a
        /// non-empty template. Auto mapping needs a connection type and a table, a database for
        /// transfers, a statement type and a target type on each mapped row. It asks the user
        /// before going on without keys or with type mismatches.
        /// </summary>
        private void ValidateProcess()
        {
            if (rdbUseInputMapping.Checked)
            {
                if(clsGeneral.IsEmpty(rtbSQLInputMapping.Text.Trim()))
                {
                    rtbSQLInputMapping.Focus();
                    throw new Exception("Input Script is empty.");
                }
                return;
                
            }

            if (lblConnectionType.Text == string.Empty || ((this.ExecutionType == eExecutionType.TransferData &&
                lblDatabaseName.Text == string.Empty) || cboTableName.Text.Trim() == string.Empty))
            {
                throw new Exception("Connection has not been set. To do that kindly click the configuration button and configure the connection and other properties.");               
            }

            if (cboStatementType.SelectedIndex == -1)
            {
                throw new Exception("Statement type has not been selected.");
            }

            Type type2Convert;
            int noNullColumnSelected = 0, primarykeys = 0, colMistmatch = 0;
            
            // Counts ticked keys, rows with neither a source nor a target, and mapped rows whose
            // source and target type labels differ. Mismatches are marked on the row, but they are
            // ignored after a columns-only auto-map.
            for (int i = 0; i < dgvTransferDataColumns.Rows.Count; i++)
            {
                // Convert.ToBoolean treats an unset key cell (null) as false.
                if ( Convert.ToBoolean(((DataGridViewCheckBoxCell)dgvTransferDataColumns.Rows[i].Cells["colIsKey"]).Value))
                    primarykeys++;

                DataGridViewComboBoxCell mTargetColumnCell = (DataGridViewComboBoxCell)dgvTransferDataColumns.Rows[i].Cells["colTargetColumns"];

                if (clsGeneral.IsNull(dgvTransferDataColumns.Rows[i].Cells["colSourceColumns"].Value) && clsGeneral.IsNull(mTargetColumnCell.Value))
                {
                    noNullColumnSelected++;
                }
                else if (!clsGeneral.IsNull(mTargetColumnCell.Value))
                {
                    Type sourceType = GetColumnDataType(dgvTransferDataColumns.Rows[i].Cells["colSourceDataType"].Value.ToString());

                    object disType = dgvTransferDataColumns.Rows[i].Cells["colTargetDataType"].Value;
                    if (clsGeneral.IsNull(disType))
                    {
                        dgvTransferDataColumns.Rows[i].ErrorText = "Target Datatype has not been specified for this row.";
                        throw new Exception(dgvTransferDataColumns.Rows[i].ErrorText);
                    }

                    type2Convert = GetColumnDataType(disType.ToString());
                    // Example: source label Integer against target label Double compares Int32
                    // with Double, which counts as a mismatch unless the last auto-map was by
                    // columns only.
                    if (sourceType != type2Convert && !MapColumnsOnly)
                    {
                        dgvTransferDataColumns.Rows[i].ErrorText = "Column DataType Mismatch detected in this row";
                        colMistmatch++;
                    }

                }

               
            }

            // Raised when no row has either a source name or a target name.
            if (noNullColumnSelected == dgvTransferDataColumns.Rows.Count)
                throw new Exception("None of the Main Columns has been selected.");

            // The key question is asked only while the key button is enabled, which means a
            // statement type other than INSERT is chosen.
            if (primarykeys == 0 && tsbAutSetPrimaryKeys.Enabled)
            {
                if (MessageBox.Show("No Primary Key has been assigned to the selected columns.\n Do you want to continue the process", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    throw new Exception("Process has been terminated.");
                }
            }

            if (colMistmatch > 0)
            {
                if (MessageBox.Show("One or more rows' column datatype mismatch were detected.\n Do you want to continue the process", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    throw new Exception("Process has been terminated.");
                }
                else
                {
                    // Continuing clears the mismatch marks from every row.
                    for (int i = 0; i < dgvTransferDataColumns.Rows.Count; i++)
                    {
                        dgvTransferDataColumns.Rows[i].ErrorText = string.Empty;
                    }
                }

            }
            
        }

        /// <summary>
        /// Copies the target connection chosen in the configuration dialog into ConnectionIndex and
        /// the labels, then selects the matching table in cboTableName by schema and name. When the
        /// stored name has no schema, the database label is used as the schema. If the index
        /// changes, cboTableName_SelectedIndexChanged reloads the target columns.
        /// </summary>
        private void LoadConfigurationConnection()
        {
            if(_TableQueryConfiguration.UseTargetConnection)
            {
               ConnectionIndex =  _TableQueryConfiguration.Target_Connection._ConnectionIndex;
               lblConnectionType.Text = _TableQueryConfiguration.Target_Connection._ConnectionType.ToString();
               cboTableName.Text = clsGeneral.ToObjectNameNoSchema(clsGeneral.ToStringNew(_TableQueryConfiguration.Target_Connection._TableName));

                if (_TableQueryConfiguration.Target_Connection._ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                {
                    lblServerName.Text = clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[ConnectionIndex].GetServerName();
                    lblDatabaseName.Text = clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[ConnectionIndex].UserName;
                }
                else if (_TableQueryConfiguration.Target_Connection._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    lblServerName.Text = clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[ConnectionIndex].ServerName;
                    lblDatabaseName.Text = clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[ConnectionIndex].Database;
                }

                string mSchema = clsGeneral.ToSchemafrmObjectSchema(_TableQueryConfiguration.TableName);

                cboTableName.SelectedIndex = clsGeneral.IndexOfSchemaTableItem(cboTableName.DataSource as List<SchemaTableItem>, clsGeneral.IsEmpty(mSchema) ? lblDatabaseName.Text : mSchema, clsGeneral.ToObjectNameNoSchema(_TableQueryConfiguration.TableName), false);
            }
        }


        /// <summary>
        /// Until the dialog has been confirmed once, seeds Config with insert defaults, the
        /// connection type and the table name; every opening passes the execution mode and
        /// _TableQueryConfiguration. On OK it reloads the target from the configuration, clears the
        /// statement type (whose handler resets the buttons) and reloads the target columns.
        /// </summary>
        private void tsbConfig_Click(object sender, EventArgs e)
        {
            if (!Configuration.Configured)
            {
                Configuration.addmodifyType = AddModifyDeleteData.AddModifyType.AddRecords;
                Configuration.ConnectionType = ConnectionType;
                Configuration.SQLStatementType = clsGlobal.eSQLStatementType.INSERT;
                Configuration.TableName = TableName;
            }

            Configuration.IsgenerateScript = ExecutionType == eExecutionType.GenerateScript;
            Configuration.ConfigTableQueryConfiguration = _TableQueryConfiguration;
            if (Configuration.ShowDialog() == DialogResult.OK)
            {
                Configuration.Configured = true;
                LoadConfigurationConnection();
                cboStatementType.SelectedIndex = -1;               
                LoadTableColumns();
            }
        }

        /// <summary>
        /// Clear Selection belongs to the first tab and is hidden during a run. For XML data the
        /// first tab is Column Mapping, since the Records tab was removed.
        /// </summary>
        private void tbcExecution_SelectedIndexChanged(object sender, EventArgs e)
        {
            toolStripSeparator1.Visible = tbcExecution.SelectedIndex == 0 && !InProgress;
            tsbClearSelection.Visible = tbcExecution.SelectedIndex == 0 && !InProgress;
        }

        /// <summary>
        /// Removes the selected records from dvSelectedTable after confirmation. The underlying
        /// DataRows are collected first, because removing them while walking SelectedRows would
        /// change that collection. When no rows remain, both action buttons are disabled.
        /// </summary>
        private void tsbClearSelection_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show("Do you want to clear selected records?", "Clear Records",
                        System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;

            this.Cursor = Cursors.WaitCursor;
            List<DataRow> mDataRows = new List<DataRow>();
            try
            {
                if (dgvTransferData.SelectedRows != null)
                {
                    for (int i = 0; i < dgvTransferData.SelectedRows.Count; i++)
                    {
                        mDataRows.Add(((DataRowView)dgvTransferData.SelectedRows[i].DataBoundItem).Row);
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Record(s) has not been selected.", "Clear Records",
                                     System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

                    return;
                }


                foreach (DataRow mDataRow in mDataRows)
                {
                    dvSelectedTable.Rows.Remove(mDataRow);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Clear Records",
                                  System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                btnTransferData.Enabled = dgvTransferData.Rows.Count > 0;
                btnGenerateScript.Enabled = dgvTransferData.Rows.Count > 0;

            }
        }

        private void dgvTransferData_SelectionChanged(object sender, EventArgs e)
        {
            tsbClearSelection.Enabled = false;
            // Enabled only while whole rows are selected.
            if (dgvTransferData.SelectedRows != null)
                tsbClearSelection.Enabled = dgvTransferData.SelectedRows.Count > 0;
        }
        

        /// <summary>
        /// Handles grid data errors, such as a combo cell whose value is no longer among its items
        /// after the target list changes, so that the grid's default error dialog is not shown.
        /// </summary>
        private void dgvTransferDataColumns_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Clears each row's target and type, then looks for a target column whose name matches the
        /// source name, ignoring case. With MapColumnsOnly false, the target's type label must also
        /// equal the source label. Example: source OrderId (Integer) and target ORDERID of Int64
        /// (also Integer) map either way, while a Decimal target (Double) maps only by columns.
        /// Keys are applied afterwards, and the finally block stores the mode for ValidateProcess
        /// even if mapping throws.
        /// </summary>
        private void AutoColumnMapping(bool MapColumnsOnly)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                DataGridViewComboBoxColumn columnTargetColumns = (DataGridViewComboBoxColumn)dgvTransferDataColumns.Columns["colTargetColumns"];
                DataGridViewComboBoxColumn columnTargetDataType = (DataGridViewComboBoxColumn)dgvTransferDataColumns.Columns["colTargetDataType"];

                foreach (DataGridViewRow row in dgvTransferDataColumns.Rows)
                {
                    row.Cells["colTargetColumns"].Value = null;
                    row.Cells["colTargetDataType"].Value = null;

                    foreach (string item in columnTargetColumns.Items)
                    {
                        if (MapColumnsOnly == true)
                        {
                            if (row.Cells["colSourceColumns"].Value.ToString().ToUpper().Equals(item.ToUpper()))
                            {
                                row.Cells["colTargetColumns"].Value = item;
                                row.Cells["colTargetDataType"].Value = GetColumnDataType(retriever.Columns[item].DataType);
                                break;
                            }

                        }
                        else
                        {
                            // The leading empty item has no column in retriever, so it is skipped
                            // before the type lookup.
                            if (!string.IsNullOrEmpty(item))
                            {
                                string targetType = GetColumnDataType(retriever.Columns[item].DataType);
                                if (row.Cells["colSourceColumns"].Value.ToString().ToUpper().Equals(item.ToUpper()) &&
                                    row.Cells["colSourceDataType"].Value.ToString().ToUpper().Equals(targetType.ToUpper()))
                                {
                                    row.Cells["colTargetColumns"].Value = item;
                                    row.Cells["colTargetDataType"].Value = targetType;
                                    break;
                                }
                            }
                        }
                       

                    }
                }

                AutoSetPrimaryKeys();
            }
            finally
            {
                this.MapColumnsOnly = MapColumnsOnly;
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// With a target configuration, changing the table reloads the target columns, stores the
        /// table in the configuration and updates Auto Map and Find. Clearing the selection
        /// rebuilds the source rows, which drops every mapping.
        /// </summary>
        private void cboTableName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_TableQueryConfiguration != null)
            {
                LoadTableColumns();

                _TableQueryConfiguration.Target_Connection._TableName = cboTableName.Value(ConnectionType == clsGlobal.eDBConnectionType.ORACLE);

                _TableQueryConfiguration.TableName = _TableQueryConfiguration.Target_Connection._TableName;

                tsbAutoMapping.Enabled = cboTableName.SelectedIndex > -1 && cboStatementType.SelectedIndex > -1;
                txtSearchColumns.Enabled = cboTableName.SelectedIndex > -1;
                btnFind.Enabled = cboTableName.SelectedIndex > -1;
            }

            if (cboTableName.SelectedIndex == -1)
                SetColumnsInView();
        }

        /// <summary>
        /// Clears the mapping by rebuilding the rows; the column tree is rebuilt too.
        /// </summary>
        private void tsbClearMapping_Click(object sender, EventArgs e)
        {

            SetColumnsInView();
        }

        /// <summary>
        /// The split button's own click is wired here as well, so the default Auto Map action
        /// matches by column names only.
        /// </summary>
        private void tsmAutoMapByColumnsOnly_Click(object sender, EventArgs e)
        {
            AutoColumnMapping(true);
        }

        private void tsmAutoMapByColumnsAndDataTypes_Click(object sender, EventArgs e)
        {
            AutoColumnMapping(false);
        }

        /// <summary>
        /// Unchecking leaves the current ticks in place, because AutoSetPrimaryKeys returns at once
        /// when the button is unchecked.
        /// </summary>
        private void tsbAutSetPrimaryKeys_CheckedChanged(object sender, EventArgs e)
        {
            AutoSetPrimaryKeys();
        }

        /// <summary>
        /// Searches from the selected node and, if that finds nothing, searches again from the
        /// first node, so a search can wrap round.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            if (!clsGeneral.SearchDataInTreeview(tvTableColumns.SelectedNode, txtSearchColumns.Text, true, false))
            {
                clsGeneral.SearchDataInTreeview(tvTableColumns.Nodes[0], txtSearchColumns.Text, true, false);
            }
        }

        /// <summary>
        /// Both radio buttons share this handler, so it may run twice per switch; clearing the
        /// pages first means exactly one mapping page is shown either way. Input mapping disables
        /// the statement type, the configuration button and the target group, since its SQL comes
        /// from the template.
        /// </summary>
        private void rdbUseInputMapping_CheckedChanged(object sender, EventArgs e)
        {
            tabMappingPage.TabPages.Clear();
            if (rdbUseAutoMapping.Checked)
            {
                tabMappingPage.TabPages.Add(tpAutoMapping);
                label8.Enabled = true;
                cboStatementType.Enabled = true;
                tsbConfig.Enabled = true;
                grpTargetConnection.Enabled = true;
            }
            else
            {
                tabMappingPage.TabPages.Add(tpInputMapping);
                label8.Enabled = false;
                cboStatementType.Enabled = false;
                tsbConfig.Enabled = false;
                grpTargetConnection.Enabled = false;

            }
        }

        /// <summary>
        /// Puts the dragged TreeNode itself into the drag data, which OnDragDrop reads back by its
        /// type name.
        /// </summary>
        private void tvTableColumns_ItemDrag(object sender, ItemDragEventArgs e)
        {
            tvTableColumns.DoDragDrop(e.Item, DragDropEffects.All);

        }

        /// <summary>
        /// Inserts the dropped node's placeholder, in bold navy, at the caret that OnDragOver
        /// placed. It then resets the insertion style to regular black so that later typing is
        /// plain.
        /// </summary>
        protected void OnDragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                TreeNode _Node = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");

                string mText = string.Empty;
                if (_Node != null)
                    mText = EncodeTableColumn(_Node);
                else if (e.Data.GetDataPresent(typeof(string)))
                    mText = clsGeneral.ToStringNew((string)e.Data.GetData(typeof(string)));
                else
                    return;

                rtbSQLInputMapping.SelectionColor = Color.Navy;
                rtbSQLInputMapping.SelectionFont = new Font(rtbSQLInputMapping.Font, FontStyle.Bold);
                rtbSQLInputMapping.SelectedText = mText;
                rtbSQLInputMapping.SelectionLength = 0;
                rtbSQLInputMapping.SelectionColor = Color.Black;
                rtbSQLInputMapping.SelectionFont = new Font(rtbSQLInputMapping.Font, FontStyle.Regular);                
               
              
            }
        }

        /// <summary>
        /// Builds the placeholder for a tree node: node Qty with an Int32 column gives
        /// "{Qty_Int32}". The Tag must hold a DataColumn, and the result must match the DataColumn
        /// overload below, since one inserts placeholders and the other replaces them.
        /// </summary>
        private string EncodeTableColumn(TreeNode mNode)
        {
            return "{" + string.Format("{0}_{1}", mNode.Text, (mNode.Tag as DataColumn).DataType.Name) + "}";
        }

        private string EncodeTableColumn(DataColumn mColumn)
        {
            return "{" + string.Format("{0}_{1}", mColumn.ColumnName, mColumn.DataType.Name) + "}";
        }

        /// <summary>
        /// Moves the caret to the mouse position on each drag move, so the drop lands under the
        /// pointer, and focuses the box so the caret shows.
        /// </summary>
        protected void OnDragOver(object sender, DragEventArgs e)
        {
            rtbSQLInputMapping.SelectionStart = clsGeneral.GetCaretIndexFromPoint(rtbSQLInputMapping, e.X, e.Y);
            rtbSQLInputMapping.SelectionLength = 0;
            rtbSQLInputMapping.Focus();
        }

        /// <summary>
        /// Allows tree-node drags and gives file drops the Copy effect; any other data keeps the
        /// default effect, which refuses the drop.
        /// </summary>
        protected void OnDragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                e.Effect = DragDropEffects.All;
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void tsbClearSQL_Click(object sender, EventArgs e)
        {
            rtbSQLInputMapping.Clear();

        }

        /// <summary>
        /// Resets the insertion style to the box's own color and font after every change, so only
        /// dropped placeholder text keeps the bold navy style.
        /// </summary>
        private void rtbSQLInputMapping_TextChanged(object sender, EventArgs e)
        {
            rtbSQLInputMapping.SelectionColor = rtbSQLInputMapping.ForeColor;
            rtbSQLInputMapping.SelectionFont = rtbSQLInputMapping.Font;  
        }

        

        
    }
}
