namespace VellaTro.DataViewList.GUI.Forms
{
    partial class TransferDataScriptGen
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransferDataScriptGen));
            this.tbcExecution = new System.Windows.Forms.TabControl();
            this.tpRecords = new System.Windows.Forms.TabPage();
            this.panel5 = new System.Windows.Forms.Panel();
            this.dgvTransferData = new System.Windows.Forms.DataGridView();
            this.tpMapping = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tabMappingPage = new System.Windows.Forms.TabControl();
            this.tpAutoMapping = new System.Windows.Forms.TabPage();
            this.dgvTransferDataColumns = new System.Windows.Forms.DataGridView();
            this.colSourceColumns = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSourceDataType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMap = new System.Windows.Forms.DataGridViewImageColumn();
            this.colTargetColumns = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colTargetDataType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colIsKey = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tsAutoMapping = new System.Windows.Forms.ToolStrip();
            this.tsbAutoMapping = new System.Windows.Forms.ToolStripSplitButton();
            this.tsmAutoMapByColumnsOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAutoMapByColumnsAndDataTypes = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbClearMapping = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAutSetPrimaryKeys = new System.Windows.Forms.ToolStripButton();
            this.tpInputMapping = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvTableColumns = new System.Windows.Forms.TreeView();
            this.img16X16 = new System.Windows.Forms.ImageList(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnFind = new System.Windows.Forms.Button();
            this.txtSearchColumns = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.rtbSQLInputMapping = new System.Windows.Forms.RichTextBox();
            this.tsInputMapping = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tsbClearSQL = new System.Windows.Forms.ToolStripButton();
            this.label10 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.grpTargetConnection = new System.Windows.Forms.GroupBox();
            this.cboTableName = new VellaTro.Components.MultiColumnComboBox();
            this.lblDatabaseName = new System.Windows.Forms.Label();
            this.lblServerName = new System.Windows.Forms.Label();
            this.lblConnectionType = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rdbUseAutoMapping = new System.Windows.Forms.RadioButton();
            this.rdbUseInputMapping = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.cboStatementType = new System.Windows.Forms.ComboBox();
            this.tbpProcessStatus = new System.Windows.Forms.TabPage();
            this.tabControl3 = new System.Windows.Forms.TabControl();
            this.tbpProcessLog = new System.Windows.Forms.TabPage();
            this.rtbErrors = new System.Windows.Forms.RichTextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblRecordsExecuted = new System.Windows.Forms.Label();
            this.lblExecutionType = new System.Windows.Forms.Label();
            this.lblErrors = new System.Windows.Forms.Label();
            this.lblRecordsToExecute = new System.Windows.Forms.Label();
            this.pbStatus = new System.Windows.Forms.ProgressBar();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnTransferData = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnGenerateScript = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbClearSelection = new System.Windows.Forms.ToolStripButton();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tbcExecution.SuspendLayout();
            this.tpRecords.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransferData)).BeginInit();
            this.tpMapping.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabMappingPage.SuspendLayout();
            this.tpAutoMapping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransferDataColumns)).BeginInit();
            this.tsAutoMapping.SuspendLayout();
            this.tpInputMapping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tsInputMapping.SuspendLayout();
            this.panel6.SuspendLayout();
            this.grpTargetConnection.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tbpProcessStatus.SuspendLayout();
            this.tabControl3.SuspendLayout();
            this.tbpProcessLog.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbcExecution
            // 
            this.tbcExecution.Controls.Add(this.tpRecords);
            this.tbcExecution.Controls.Add(this.tpMapping);
            this.tbcExecution.Controls.Add(this.tbpProcessStatus);
            this.tbcExecution.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcExecution.Location = new System.Drawing.Point(0, 25);
            this.tbcExecution.Name = "tbcExecution";
            this.tbcExecution.SelectedIndex = 0;
            this.tbcExecution.Size = new System.Drawing.Size(752, 570);
            this.tbcExecution.TabIndex = 0;
            this.tbcExecution.SelectedIndexChanged += new System.EventHandler(this.tbcExecution_SelectedIndexChanged);
            // 
            // tpRecords
            // 
            this.tpRecords.Controls.Add(this.panel5);
            this.tpRecords.Location = new System.Drawing.Point(4, 22);
            this.tpRecords.Name = "tpRecords";
            this.tpRecords.Padding = new System.Windows.Forms.Padding(3);
            this.tpRecords.Size = new System.Drawing.Size(744, 544);
            this.tpRecords.TabIndex = 4;
            this.tpRecords.Text = "Records";
            this.tpRecords.UseVisualStyleBackColor = true;
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.dgvTransferData);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(3, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(738, 538);
            this.panel5.TabIndex = 4;
            // 
            // dgvTransferData
            // 
            this.dgvTransferData.AllowUserToAddRows = false;
            this.dgvTransferData.AllowUserToDeleteRows = false;
            this.dgvTransferData.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvTransferData.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTransferData.BackgroundColor = System.Drawing.Color.White;
            this.dgvTransferData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTransferData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTransferData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTransferData.Location = new System.Drawing.Point(0, 0);
            this.dgvTransferData.Name = "dgvTransferData";
            this.dgvTransferData.ReadOnly = true;
            this.dgvTransferData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTransferData.Size = new System.Drawing.Size(736, 536);
            this.dgvTransferData.TabIndex = 1;
            this.dgvTransferData.SelectionChanged += new System.EventHandler(this.dgvTransferData_SelectionChanged);
            // 
            // tpMapping
            // 
            this.tpMapping.Controls.Add(this.panel3);
            this.tpMapping.Controls.Add(this.panel6);
            this.tpMapping.Location = new System.Drawing.Point(4, 22);
            this.tpMapping.Name = "tpMapping";
            this.tpMapping.Padding = new System.Windows.Forms.Padding(3);
            this.tpMapping.Size = new System.Drawing.Size(744, 544);
            this.tpMapping.TabIndex = 3;
            this.tpMapping.Text = "Column Mapping";
            this.tpMapping.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tabMappingPage);
            this.panel3.Controls.Add(this.label10);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 151);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(738, 390);
            this.panel3.TabIndex = 13;
            // 
            // tabMappingPage
            // 
            this.tabMappingPage.Controls.Add(this.tpAutoMapping);
            this.tabMappingPage.Controls.Add(this.tpInputMapping);
            this.tabMappingPage.Controls.Add(this.tabPage1);
            this.tabMappingPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMappingPage.Location = new System.Drawing.Point(0, 0);
            this.tabMappingPage.Name = "tabMappingPage";
            this.tabMappingPage.SelectedIndex = 0;
            this.tabMappingPage.Size = new System.Drawing.Size(738, 390);
            this.tabMappingPage.TabIndex = 6;
            // 
            // tpAutoMapping
            // 
            this.tpAutoMapping.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tpAutoMapping.Controls.Add(this.dgvTransferDataColumns);
            this.tpAutoMapping.Controls.Add(this.tsAutoMapping);
            this.tpAutoMapping.Location = new System.Drawing.Point(4, 22);
            this.tpAutoMapping.Name = "tpAutoMapping";
            this.tpAutoMapping.Padding = new System.Windows.Forms.Padding(3);
            this.tpAutoMapping.Size = new System.Drawing.Size(730, 364);
            this.tpAutoMapping.TabIndex = 0;
            this.tpAutoMapping.Text = "Auto Mapping";
            this.tpAutoMapping.UseVisualStyleBackColor = true;
            // 
            // dgvTransferDataColumns
            // 
            this.dgvTransferDataColumns.AllowUserToAddRows = false;
            this.dgvTransferDataColumns.AllowUserToDeleteRows = false;
            this.dgvTransferDataColumns.AllowUserToResizeColumns = false;
            this.dgvTransferDataColumns.AllowUserToResizeRows = false;
            this.dgvTransferDataColumns.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvTransferDataColumns.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTransferDataColumns.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTransferDataColumns.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTransferDataColumns.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTransferDataColumns.ColumnHeadersHeight = 25;
            this.dgvTransferDataColumns.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSourceColumns,
            this.colSourceDataType,
            this.colMap,
            this.colTargetColumns,
            this.colTargetDataType,
            this.colIsKey});
            this.dgvTransferDataColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTransferDataColumns.Location = new System.Drawing.Point(3, 28);
            this.dgvTransferDataColumns.MultiSelect = false;
            this.dgvTransferDataColumns.Name = "dgvTransferDataColumns";
            this.dgvTransferDataColumns.ShowCellErrors = false;
            this.dgvTransferDataColumns.ShowCellToolTips = false;
            this.dgvTransferDataColumns.ShowEditingIcon = false;
            this.dgvTransferDataColumns.Size = new System.Drawing.Size(722, 331);
            this.dgvTransferDataColumns.TabIndex = 4;
            this.dgvTransferDataColumns.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgExcelColumns_CellEndEdit);
            this.dgvTransferDataColumns.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvTransferDataColumns_DataError);
            // 
            // colSourceColumns
            // 
            this.colSourceColumns.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.colSourceColumns.DefaultCellStyle = dataGridViewCellStyle3;
            this.colSourceColumns.FillWeight = 128.934F;
            this.colSourceColumns.HeaderText = "Source Columns";
            this.colSourceColumns.Name = "colSourceColumns";
            this.colSourceColumns.ReadOnly = true;
            this.colSourceColumns.Width = 108;
            // 
            // colSourceDataType
            // 
            this.colSourceDataType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.colSourceDataType.DefaultCellStyle = dataGridViewCellStyle4;
            this.colSourceDataType.HeaderText = "Source Type";
            this.colSourceDataType.Name = "colSourceDataType";
            this.colSourceDataType.Width = 120;
            // 
            // colMap
            // 
            this.colMap.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colMap.HeaderText = "";
            this.colMap.Image = global::DataViewList.Properties.Resources.Map;
            this.colMap.Name = "colMap";
            this.colMap.ReadOnly = true;
            this.colMap.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colMap.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colMap.ToolTipText = "Map Columns";
            this.colMap.Width = 30;
            // 
            // colTargetColumns
            // 
            this.colTargetColumns.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colTargetColumns.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colTargetColumns.HeaderText = "Target Columns";
            this.colTargetColumns.Name = "colTargetColumns";
            this.colTargetColumns.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colTargetColumns.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colTargetDataType
            // 
            this.colTargetDataType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colTargetDataType.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colTargetDataType.HeaderText = "Target Type";
            this.colTargetDataType.Items.AddRange(new object[] {
            "Boolean",
            "Byte",
            "DateTime",
            "Double",
            "Integer",
            "String"});
            this.colTargetDataType.Name = "colTargetDataType";
            this.colTargetDataType.Width = 110;
            // 
            // colIsKey
            // 
            this.colIsKey.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colIsKey.FillWeight = 71.06599F;
            this.colIsKey.HeaderText = "Is Key";
            this.colIsKey.Name = "colIsKey";
            this.colIsKey.Width = 45;
            // 
            // tsAutoMapping
            // 
            this.tsAutoMapping.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsAutoMapping.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAutoMapping,
            this.tsbClearMapping,
            this.toolStripSeparator2,
            this.tsbAutSetPrimaryKeys});
            this.tsAutoMapping.Location = new System.Drawing.Point(3, 3);
            this.tsAutoMapping.Name = "tsAutoMapping";
            this.tsAutoMapping.Size = new System.Drawing.Size(722, 25);
            this.tsAutoMapping.TabIndex = 5;
            this.tsAutoMapping.Text = "toolStrip2";
            // 
            // tsbAutoMapping
            // 
            this.tsbAutoMapping.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmAutoMapByColumnsOnly,
            this.tsmAutoMapByColumnsAndDataTypes});
            this.tsbAutoMapping.Enabled = false;
            this.tsbAutoMapping.Image = global::DataViewList.Properties.Resources.Mapping;
            this.tsbAutoMapping.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAutoMapping.Name = "tsbAutoMapping";
            this.tsbAutoMapping.Size = new System.Drawing.Size(92, 22);
            this.tsbAutoMapping.Text = "Auto Map";
            this.tsbAutoMapping.ButtonClick += new System.EventHandler(this.tsmAutoMapByColumnsOnly_Click);
            // 
            // tsmAutoMapByColumnsOnly
            // 
            this.tsmAutoMapByColumnsOnly.Name = "tsmAutoMapByColumnsOnly";
            this.tsmAutoMapByColumnsOnly.Size = new System.Drawing.Size(278, 22);
            this.tsmAutoMapByColumnsOnly.Text = "Auto Map by Columns Only";
            this.tsmAutoMapByColumnsOnly.Click += new System.EventHandler(this.tsmAutoMapByColumnsOnly_Click);
            // 
            // tsmAutoMapByColumnsAndDataTypes
            // 
            this.tsmAutoMapByColumnsAndDataTypes.Name = "tsmAutoMapByColumnsAndDataTypes";
            this.tsmAutoMapByColumnsAndDataTypes.Size = new System.Drawing.Size(278, 22);
            this.tsmAutoMapByColumnsAndDataTypes.Text = "Auto Map by Columns and Data Types";
            this.tsmAutoMapByColumnsAndDataTypes.Click += new System.EventHandler(this.tsmAutoMapByColumnsAndDataTypes_Click);
            // 
            // tsbClearMapping
            // 
            this.tsbClearMapping.Enabled = false;
            this.tsbClearMapping.Image = global::DataViewList.Properties.Resources.edit_clear;
            this.tsbClearMapping.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClearMapping.Name = "tsbClearMapping";
            this.tsbClearMapping.Size = new System.Drawing.Size(105, 22);
            this.tsbClearMapping.Text = "Clear Mapping";
            this.tsbClearMapping.Click += new System.EventHandler(this.tsbClearMapping_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbAutSetPrimaryKeys
            // 
            this.tsbAutSetPrimaryKeys.CheckOnClick = true;
            this.tsbAutSetPrimaryKeys.Enabled = false;
            this.tsbAutSetPrimaryKeys.Image = global::DataViewList.Properties.Resources.key;
            this.tsbAutSetPrimaryKeys.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAutSetPrimaryKeys.Name = "tsbAutSetPrimaryKeys";
            this.tsbAutSetPrimaryKeys.Size = new System.Drawing.Size(143, 22);
            this.tsbAutSetPrimaryKeys.Text = "Auto Set Primary Keys";
            this.tsbAutSetPrimaryKeys.CheckedChanged += new System.EventHandler(this.tsbAutSetPrimaryKeys_CheckedChanged);
            // 
            // tpInputMapping
            // 
            this.tpInputMapping.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tpInputMapping.Controls.Add(this.splitContainer1);
            this.tpInputMapping.Location = new System.Drawing.Point(4, 22);
            this.tpInputMapping.Name = "tpInputMapping";
            this.tpInputMapping.Padding = new System.Windows.Forms.Padding(3);
            this.tpInputMapping.Size = new System.Drawing.Size(730, 364);
            this.tpInputMapping.TabIndex = 1;
            this.tpInputMapping.Text = "Input Mapping";
            this.tpInputMapping.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tvTableColumns);
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.rtbSQLInputMapping);
            this.splitContainer1.Panel2.Controls.Add(this.tsInputMapping);
            this.splitContainer1.Size = new System.Drawing.Size(722, 356);
            this.splitContainer1.SplitterDistance = 227;
            this.splitContainer1.TabIndex = 0;
            // 
            // tvTableColumns
            // 
            this.tvTableColumns.AllowDrop = true;
            this.tvTableColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvTableColumns.HideSelection = false;
            this.tvTableColumns.ImageIndex = 0;
            this.tvTableColumns.ImageList = this.img16X16;
            this.tvTableColumns.Location = new System.Drawing.Point(0, 26);
            this.tvTableColumns.Name = "tvTableColumns";
            this.tvTableColumns.SelectedImageIndex = 0;
            this.tvTableColumns.Size = new System.Drawing.Size(227, 330);
            this.tvTableColumns.TabIndex = 3;
            this.tvTableColumns.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvTableColumns_ItemDrag);
            // 
            // img16X16
            // 
            this.img16X16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img16X16.ImageStream")));
            this.img16X16.TransparentColor = System.Drawing.Color.Transparent;
            this.img16X16.Images.SetKeyName(0, "database_table.png");
            this.img16X16.Images.SetKeyName(1, "application_view_columns.png");
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnFind);
            this.panel2.Controls.Add(this.txtSearchColumns);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(227, 26);
            this.panel2.TabIndex = 1;
            // 
            // btnFind
            // 
            this.btnFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFind.Image = global::DataViewList.Properties.Resources.find;
            this.btnFind.Location = new System.Drawing.Point(195, 1);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(29, 23);
            this.btnFind.TabIndex = 3;
            this.btnFind.Text = "Find Column";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // txtSearchColumns
            // 
            this.txtSearchColumns.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearchColumns.Location = new System.Drawing.Point(37, 2);
            this.txtSearchColumns.Name = "txtSearchColumns";
            this.txtSearchColumns.Size = new System.Drawing.Size(156, 21);
            this.txtSearchColumns.TabIndex = 2;
            // 
            // label11
            // 
            this.label11.Dock = System.Windows.Forms.DockStyle.Left;
            this.label11.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.Navy;
            this.label11.Location = new System.Drawing.Point(0, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(37, 26);
            this.label11.TabIndex = 1;
            this.label11.Text = "Find";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rtbSQLInputMapping
            // 
            this.rtbSQLInputMapping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbSQLInputMapping.EnableAutoDragDrop = true;
            this.rtbSQLInputMapping.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbSQLInputMapping.Location = new System.Drawing.Point(0, 25);
            this.rtbSQLInputMapping.Name = "rtbSQLInputMapping";
            this.rtbSQLInputMapping.Size = new System.Drawing.Size(491, 331);
            this.rtbSQLInputMapping.TabIndex = 0;
            this.rtbSQLInputMapping.Text = "";
            this.rtbSQLInputMapping.TextChanged += new System.EventHandler(this.rtbSQLInputMapping_TextChanged);
            // 
            // tsInputMapping
            // 
            this.tsInputMapping.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsInputMapping.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tsbClearSQL});
            this.tsInputMapping.Location = new System.Drawing.Point(0, 0);
            this.tsInputMapping.Name = "tsInputMapping";
            this.tsInputMapping.Size = new System.Drawing.Size(491, 25);
            this.tsInputMapping.TabIndex = 1;
            this.tsInputMapping.Text = "toolStrip3";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel1.ForeColor = System.Drawing.Color.Navy;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(62, 22);
            this.toolStripLabel1.Text = "Input SQL";
            // 
            // tsbClearSQL
            // 
            this.tsbClearSQL.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbClearSQL.Image = global::DataViewList.Properties.Resources.edit_clear;
            this.tsbClearSQL.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClearSQL.Name = "tsbClearSQL";
            this.tsbClearSQL.Size = new System.Drawing.Size(78, 22);
            this.tsbClearSQL.Text = "Clear SQL";
            this.tsbClearSQL.Click += new System.EventHandler(this.tsbClearSQL_Click);
            // 
            // label10
            // 
            this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.Maroon;
            this.label10.Location = new System.Drawing.Point(0, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(738, 390);
            this.label10.TabIndex = 5;
            this.label10.Text = "SQL Statement Type has not been selected. \r\nSource and Target Columns cannot be mapped.";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.grpTargetConnection);
            this.panel6.Controls.Add(this.groupBox2);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(3, 3);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(738, 148);
            this.panel6.TabIndex = 15;
            // 
            // grpTargetConnection
            // 
            this.grpTargetConnection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpTargetConnection.Controls.Add(this.cboTableName);
            this.grpTargetConnection.Controls.Add(this.lblDatabaseName);
            this.grpTargetConnection.Controls.Add(this.lblServerName);
            this.grpTargetConnection.Controls.Add(this.lblConnectionType);
            this.grpTargetConnection.Controls.Add(this.label9);
            this.grpTargetConnection.Controls.Add(this.label7);
            this.grpTargetConnection.Controls.Add(this.label6);
            this.grpTargetConnection.Controls.Add(this.label1);
            this.grpTargetConnection.Location = new System.Drawing.Point(383, 0);
            this.grpTargetConnection.Name = "grpTargetConnection";
            this.grpTargetConnection.Size = new System.Drawing.Size(352, 148);
            this.grpTargetConnection.TabIndex = 0;
            this.grpTargetConnection.TabStop = false;
            this.grpTargetConnection.Text = "Target Connection";
            // 
            // cboTableName
            // 
            this.cboTableName.AutoComplete = true;
            this.cboTableName.AutoDropdown = true;
            this.cboTableName.BackColorEven = System.Drawing.Color.White;
            this.cboTableName.BackColorOdd = System.Drawing.Color.White;
            this.cboTableName.ColumnNames = "";
            this.cboTableName.ColumnWidthDefault = 75;
            this.cboTableName.ColumnWidths = "75;150";
            this.cboTableName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboTableName.FormattingEnabled = true;
            this.cboTableName.LinkedColumnIndex = 0;
            this.cboTableName.LinkedTextBox = null;
            this.cboTableName.Location = new System.Drawing.Point(117, 118);
            this.cboTableName.Name = "cboTableName";
            this.cboTableName.Size = new System.Drawing.Size(223, 22);
            this.cboTableName.TabIndex = 14;
            this.cboTableName.SelectedIndexChanged += new System.EventHandler(this.cboTableName_SelectedIndexChanged);
            // 
            // lblDatabaseName
            // 
            this.lblDatabaseName.AutoSize = true;
            this.lblDatabaseName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDatabaseName.Location = new System.Drawing.Point(117, 88);
            this.lblDatabaseName.Name = "lblDatabaseName";
            this.lblDatabaseName.Size = new System.Drawing.Size(0, 13);
            this.lblDatabaseName.TabIndex = 6;
            // 
            // lblServerName
            // 
            this.lblServerName.AutoSize = true;
            this.lblServerName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServerName.Location = new System.Drawing.Point(117, 58);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new System.Drawing.Size(0, 13);
            this.lblServerName.TabIndex = 5;
            // 
            // lblConnectionType
            // 
            this.lblConnectionType.AutoSize = true;
            this.lblConnectionType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConnectionType.Location = new System.Drawing.Point(117, 28);
            this.lblConnectionType.Name = "lblConnectionType";
            this.lblConnectionType.Size = new System.Drawing.Size(0, 13);
            this.lblConnectionType.TabIndex = 4;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(13, 121);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(63, 13);
            this.label9.TabIndex = 3;
            this.label9.Text = "Table Name";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 89);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(83, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Database Name";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 57);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Server Name";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Connection Type";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.cboStatementType);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(377, 148);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Mapping";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rdbUseAutoMapping);
            this.groupBox3.Controls.Add(this.rdbUseInputMapping);
            this.groupBox3.Location = new System.Drawing.Point(16, 19);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(344, 76);
            this.groupBox3.TabIndex = 22;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Mapping Types";
            // 
            // rdbUseAutoMapping
            // 
            this.rdbUseAutoMapping.AutoSize = true;
            this.rdbUseAutoMapping.Checked = true;
            this.rdbUseAutoMapping.Location = new System.Drawing.Point(12, 20);
            this.rdbUseAutoMapping.Name = "rdbUseAutoMapping";
            this.rdbUseAutoMapping.Size = new System.Drawing.Size(112, 17);
            this.rdbUseAutoMapping.TabIndex = 20;
            this.rdbUseAutoMapping.TabStop = true;
            this.rdbUseAutoMapping.Text = "Use Auto Mapping";
            this.rdbUseAutoMapping.UseVisualStyleBackColor = true;
            this.rdbUseAutoMapping.CheckedChanged += new System.EventHandler(this.rdbUseInputMapping_CheckedChanged);
            // 
            // rdbUseInputMapping
            // 
            this.rdbUseInputMapping.AutoSize = true;
            this.rdbUseInputMapping.Location = new System.Drawing.Point(12, 48);
            this.rdbUseInputMapping.Name = "rdbUseInputMapping";
            this.rdbUseInputMapping.Size = new System.Drawing.Size(115, 17);
            this.rdbUseInputMapping.TabIndex = 21;
            this.rdbUseInputMapping.Text = "Use Input Mapping";
            this.rdbUseInputMapping.UseVisualStyleBackColor = true;
            this.rdbUseInputMapping.CheckedChanged += new System.EventHandler(this.rdbUseInputMapping_CheckedChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(13, 109);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(106, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "SQL Statement Type";
            // 
            // cboStatementType
            // 
            this.cboStatementType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStatementType.Enabled = false;
            this.cboStatementType.FormattingEnabled = true;
            this.cboStatementType.Items.AddRange(new object[] {
            "SELECT STATEMENT",
            "INSERT STATEMENT",
            "UPDATE STATEMENT",
            "DELETE STATEMENT"});
            this.cboStatementType.Location = new System.Drawing.Point(125, 105);
            this.cboStatementType.Name = "cboStatementType";
            this.cboStatementType.Size = new System.Drawing.Size(235, 21);
            this.cboStatementType.TabIndex = 11;
            this.cboStatementType.SelectedIndexChanged += new System.EventHandler(this.cboStatementType_SelectedIndexChanged);
            // 
            // tbpProcessStatus
            // 
            this.tbpProcessStatus.Controls.Add(this.tabControl3);
            this.tbpProcessStatus.Controls.Add(this.panel4);
            this.tbpProcessStatus.Location = new System.Drawing.Point(4, 22);
            this.tbpProcessStatus.Name = "tbpProcessStatus";
            this.tbpProcessStatus.Padding = new System.Windows.Forms.Padding(3);
            this.tbpProcessStatus.Size = new System.Drawing.Size(744, 544);
            this.tbpProcessStatus.TabIndex = 1;
            this.tbpProcessStatus.Text = "Process Status";
            this.tbpProcessStatus.UseVisualStyleBackColor = true;
            // 
            // tabControl3
            // 
            this.tabControl3.Controls.Add(this.tbpProcessLog);
            this.tabControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl3.Location = new System.Drawing.Point(3, 161);
            this.tabControl3.Name = "tabControl3";
            this.tabControl3.SelectedIndex = 0;
            this.tabControl3.Size = new System.Drawing.Size(738, 380);
            this.tabControl3.TabIndex = 10;
            // 
            // tbpProcessLog
            // 
            this.tbpProcessLog.Controls.Add(this.rtbErrors);
            this.tbpProcessLog.Location = new System.Drawing.Point(4, 22);
            this.tbpProcessLog.Name = "tbpProcessLog";
            this.tbpProcessLog.Padding = new System.Windows.Forms.Padding(3);
            this.tbpProcessLog.Size = new System.Drawing.Size(730, 354);
            this.tbpProcessLog.TabIndex = 0;
            this.tbpProcessLog.Text = "Error Log";
            this.tbpProcessLog.UseVisualStyleBackColor = true;
            // 
            // rtbErrors
            // 
            this.rtbErrors.BackColor = System.Drawing.Color.White;
            this.rtbErrors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbErrors.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbErrors.Location = new System.Drawing.Point(3, 3);
            this.rtbErrors.Name = "rtbErrors";
            this.rtbErrors.ReadOnly = true;
            this.rtbErrors.Size = new System.Drawing.Size(724, 348);
            this.rtbErrors.TabIndex = 1;
            this.rtbErrors.Text = "";
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.lblRecordsExecuted);
            this.panel4.Controls.Add(this.lblExecutionType);
            this.panel4.Controls.Add(this.lblErrors);
            this.panel4.Controls.Add(this.lblRecordsToExecute);
            this.panel4.Controls.Add(this.pbStatus);
            this.panel4.Controls.Add(this.label5);
            this.panel4.Controls.Add(this.label4);
            this.panel4.Controls.Add(this.label3);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(738, 158);
            this.panel4.TabIndex = 9;
            // 
            // lblRecordsExecuted
            // 
            this.lblRecordsExecuted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRecordsExecuted.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecordsExecuted.ForeColor = System.Drawing.Color.Navy;
            this.lblRecordsExecuted.Location = new System.Drawing.Point(464, 43);
            this.lblRecordsExecuted.Name = "lblRecordsExecuted";
            this.lblRecordsExecuted.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblRecordsExecuted.Size = new System.Drawing.Size(255, 13);
            this.lblRecordsExecuted.TabIndex = 20;
            this.lblRecordsExecuted.Text = "0";
            // 
            // lblExecutionType
            // 
            this.lblExecutionType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExecutionType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExecutionType.Location = new System.Drawing.Point(464, 72);
            this.lblExecutionType.Name = "lblExecutionType";
            this.lblExecutionType.Size = new System.Drawing.Size(255, 13);
            this.lblExecutionType.TabIndex = 19;
            this.lblExecutionType.Text = "Execute_Type";
            this.lblExecutionType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblErrors
            // 
            this.lblErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblErrors.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErrors.ForeColor = System.Drawing.Color.Red;
            this.lblErrors.Location = new System.Drawing.Point(464, 101);
            this.lblErrors.Name = "lblErrors";
            this.lblErrors.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblErrors.Size = new System.Drawing.Size(255, 13);
            this.lblErrors.TabIndex = 18;
            this.lblErrors.Text = "0";
            // 
            // lblRecordsToExecute
            // 
            this.lblRecordsToExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRecordsToExecute.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecordsToExecute.Location = new System.Drawing.Point(464, 14);
            this.lblRecordsToExecute.Name = "lblRecordsToExecute";
            this.lblRecordsToExecute.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblRecordsToExecute.Size = new System.Drawing.Size(255, 13);
            this.lblRecordsToExecute.TabIndex = 17;
            this.lblRecordsToExecute.Text = "0";
            // 
            // pbStatus
            // 
            this.pbStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbStatus.Location = new System.Drawing.Point(17, 123);
            this.pbStatus.Name = "pbStatus";
            this.pbStatus.Size = new System.Drawing.Size(699, 20);
            this.pbStatus.TabIndex = 16;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 72);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(85, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Execution Type:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 101);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Error:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Records to Execute:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Records Executed:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnTransferData);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnGenerateScript);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 595);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(752, 36);
            this.panel1.TabIndex = 1;
            // 
            // btnTransferData
            // 
            this.btnTransferData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTransferData.Image = global::DataViewList.Properties.Resources.database_import_icon;
            this.btnTransferData.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTransferData.Location = new System.Drawing.Point(571, 5);
            this.btnTransferData.Name = "btnTransferData";
            this.btnTransferData.Size = new System.Drawing.Size(103, 28);
            this.btnTransferData.TabIndex = 6;
            this.btnTransferData.Text = "    &Transfer Data";
            this.btnTransferData.UseVisualStyleBackColor = true;
            this.btnTransferData.Visible = false;
            this.btnTransferData.Click += new System.EventHandler(this.btnTransferData_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Image = global::DataViewList.Properties.Resources.Actions_dialog_cancel_icon;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(674, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnGenerateScript
            // 
            this.btnGenerateScript.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGenerateScript.Image = global::DataViewList.Properties.Resources.script_icon;
            this.btnGenerateScript.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGenerateScript.Location = new System.Drawing.Point(561, 5);
            this.btnGenerateScript.Name = "btnGenerateScript";
            this.btnGenerateScript.Size = new System.Drawing.Size(113, 28);
            this.btnGenerateScript.TabIndex = 3;
            this.btnGenerateScript.Text = "   &Generate Script";
            this.btnGenerateScript.UseVisualStyleBackColor = true;
            this.btnGenerateScript.Visible = false;
            this.btnGenerateScript.Click += new System.EventHandler(this.btnGenerateScript_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbConfig,
            this.toolStripSeparator1,
            this.tsbClearSelection});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(752, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbConfig
            // 
            this.tsbConfig.Image = global::DataViewList.Properties.Resources.Configuration;
            this.tsbConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbConfig.Name = "tsbConfig";
            this.tsbConfig.Size = new System.Drawing.Size(101, 22);
            this.tsbConfig.Text = "Configuration";
            this.tsbConfig.Click += new System.EventHandler(this.tsbConfig_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbClearSelection
            // 
            this.tsbClearSelection.Enabled = false;
            this.tsbClearSelection.Image = global::DataViewList.Properties.Resources.ClearTable;
            this.tsbClearSelection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClearSelection.Name = "tsbClearSelection";
            this.tsbClearSelection.Size = new System.Drawing.Size(105, 22);
            this.tsbClearSelection.Text = "Clear Selection";
            this.tsbClearSelection.Click += new System.EventHandler(this.tsbClearSelection_Click);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn1.Image")));
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewImageColumn1.ToolTipText = "Map Columns";
            this.dataGridViewImageColumn1.Width = 30;
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(730, 364);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "Output Script";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // TransferDataScriptGen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(752, 631);
            this.Controls.Add(this.tbcExecution);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.Name = "TransferDataScriptGen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Generate Script From Excel";
            this.Load += new System.EventHandler(this.GenerateScriptFromExcel_Load);
            this.tbcExecution.ResumeLayout(false);
            this.tpRecords.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransferData)).EndInit();
            this.tpMapping.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tabMappingPage.ResumeLayout(false);
            this.tpAutoMapping.ResumeLayout(false);
            this.tpAutoMapping.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransferDataColumns)).EndInit();
            this.tsAutoMapping.ResumeLayout(false);
            this.tsAutoMapping.PerformLayout();
            this.tpInputMapping.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tsInputMapping.ResumeLayout(false);
            this.tsInputMapping.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.grpTargetConnection.ResumeLayout(false);
            this.grpTargetConnection.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tbpProcessStatus.ResumeLayout(false);
            this.tabControl3.ResumeLayout(false);
            this.tbpProcessLog.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TabControl tbcExecution;
        private System.Windows.Forms.TabPage tbpProcessStatus;
        private System.Windows.Forms.DataGridView dgvTransferDataColumns;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnGenerateScript;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cboStatementType;
        private System.Windows.Forms.Button btnTransferData;
        private System.Windows.Forms.TabControl tabControl3;
        private System.Windows.Forms.TabPage tbpProcessLog;
        private System.Windows.Forms.RichTextBox rtbErrors;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label lblRecordsExecuted;
        private System.Windows.Forms.Label lblExecutionType;
        private System.Windows.Forms.Label lblErrors;
        private System.Windows.Forms.Label lblRecordsToExecute;
        private System.Windows.Forms.ProgressBar pbStatus;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage tpMapping;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TabPage tpRecords;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbConfig;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.DataGridView dgvTransferData;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.GroupBox grpTargetConnection;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbClearSelection;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblDatabaseName;
        private System.Windows.Forms.Label lblServerName;
        private System.Windows.Forms.Label lblConnectionType;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSourceColumns;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSourceDataType;
        private System.Windows.Forms.DataGridViewImageColumn colMap;
        private System.Windows.Forms.DataGridViewComboBoxColumn colTargetColumns;
        private System.Windows.Forms.DataGridViewComboBoxColumn colTargetDataType;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colIsKey;
        private System.Windows.Forms.TabControl tabMappingPage;
        private System.Windows.Forms.TabPage tpAutoMapping;
        private System.Windows.Forms.TabPage tpInputMapping;
        private System.Windows.Forms.ToolStrip tsAutoMapping;
        private System.Windows.Forms.ToolStripSplitButton tsbAutoMapping;
        private System.Windows.Forms.ToolStripMenuItem tsmAutoMapByColumnsOnly;
        private System.Windows.Forms.ToolStripMenuItem tsmAutoMapByColumnsAndDataTypes;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbAutSetPrimaryKeys;
        private System.Windows.Forms.ToolStripButton tsbClearMapping;
        private System.Windows.Forms.RadioButton rdbUseInputMapping;
        private System.Windows.Forms.RadioButton rdbUseAutoMapping;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.RichTextBox rtbSQLInputMapping;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ImageList img16X16;
        private System.Windows.Forms.TextBox txtSearchColumns;
        private System.Windows.Forms.TreeView tvTableColumns;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.ToolStrip tsInputMapping;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton tsbClearSQL;
        private VellaTro.Components.MultiColumnComboBox cboTableName;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TabPage tabPage1;
    }
}
