namespace VellaTro.DataViewList.GUI.Forms
{
    partial class ExportData
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tbcImportExport = new System.Windows.Forms.TabControl();
            this.tbpExport = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dgvColumnNames = new System.Windows.Forms.DataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnDeselectAll = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabDataPages = new System.Windows.Forms.TabControl();
            this.tpDataPages = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.rdbAllPages = new System.Windows.Forms.RadioButton();
            this.txtPages = new System.Windows.Forms.TextBox();
            this.rdbCurrentPage = new System.Windows.Forms.RadioButton();
            this.rdbPages = new System.Windows.Forms.RadioButton();
            this.tbpProcessExport = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rtbError = new System.Windows.Forms.RichTextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblDataExportedError = new System.Windows.Forms.Label();
            this.lblDataExported = new System.Windows.Forms.Label();
            this.lblDataLoaded = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.pbDataExported = new System.Windows.Forms.ProgressBar();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblBatchDataError = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblBatchdataProcessed = new System.Windows.Forms.Label();
            this.lblNoOfBatches = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.pbBatchDataProcessed = new System.Windows.Forms.ProgressBar();
            this.label5 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.tbcImportExport.SuspendLayout();
            this.tbpExport.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvColumnNames)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabDataPages.SuspendLayout();
            this.tpDataPages.SuspendLayout();
            this.tbpProcessExport.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbcImportExport
            // 
            this.tbcImportExport.Controls.Add(this.tbpExport);
            this.tbcImportExport.Controls.Add(this.tbpProcessExport);
            this.tbcImportExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcImportExport.Location = new System.Drawing.Point(0, 0);
            this.tbcImportExport.Name = "tbcImportExport";
            this.tbcImportExport.SelectedIndex = 0;
            this.tbcImportExport.Size = new System.Drawing.Size(499, 492);
            this.tbcImportExport.TabIndex = 0;
            // 
            // tbpExport
            // 
            this.tbpExport.Controls.Add(this.panel3);
            this.tbpExport.Controls.Add(this.panel4);
            this.tbpExport.Controls.Add(this.panel2);
            this.tbpExport.Location = new System.Drawing.Point(4, 22);
            this.tbpExport.Name = "tbpExport";
            this.tbpExport.Padding = new System.Windows.Forms.Padding(3);
            this.tbpExport.Size = new System.Drawing.Size(491, 466);
            this.tbpExport.TabIndex = 0;
            this.tbpExport.Text = "Export Data";
            this.tbpExport.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.dgvColumnNames);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(485, 307);
            this.panel3.TabIndex = 17;
            // 
            // dgvColumnNames
            // 
            this.dgvColumnNames.AllowUserToAddRows = false;
            this.dgvColumnNames.AllowUserToDeleteRows = false;
            this.dgvColumnNames.AllowUserToOrderColumns = true;
            this.dgvColumnNames.AllowUserToResizeColumns = false;
            this.dgvColumnNames.AllowUserToResizeRows = false;
            this.dgvColumnNames.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvColumnNames.BackgroundColor = System.Drawing.Color.White;
            this.dgvColumnNames.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvColumnNames.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.dgvColumnNames.ColumnHeadersHeight = 30;
            this.dgvColumnNames.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvColumnNames.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.Column3,
            this.Column1});
            this.dgvColumnNames.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvColumnNames.Location = new System.Drawing.Point(0, 0);
            this.dgvColumnNames.MultiSelect = false;
            this.dgvColumnNames.Name = "dgvColumnNames";
            this.dgvColumnNames.RowHeadersVisible = false;
            this.dgvColumnNames.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvColumnNames.ShowCellErrors = false;
            this.dgvColumnNames.ShowCellToolTips = false;
            this.dgvColumnNames.ShowEditingIcon = false;
            this.dgvColumnNames.ShowRowErrors = false;
            this.dgvColumnNames.Size = new System.Drawing.Size(483, 305);
            this.dgvColumnNames.TabIndex = 14;
            // 
            // Column2
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column2.HeaderText = "COLUMN NAME";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "OUTPUT COLUMN";
            this.Column3.Name = "Column3";
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.Column1.HeaderText = "OUTPUT";
            this.Column1.Name = "Column1";
            this.Column1.Width = 53;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnSelectAll);
            this.panel4.Controls.Add(this.btnDeselectAll);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(3, 310);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(485, 40);
            this.panel4.TabIndex = 15;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlLight;
            this.btnSelectAll.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectAll.Location = new System.Drawing.Point(70, 3);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(70, 22);
            this.btnSelectAll.TabIndex = 16;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlLight;
            this.btnDeselectAll.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeselectAll.Location = new System.Drawing.Point(0, 3);
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.Size = new System.Drawing.Size(70, 22);
            this.btnDeselectAll.TabIndex = 15;
            this.btnDeselectAll.Text = "Deselect All";
            this.btnDeselectAll.UseVisualStyleBackColor = true;
            this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tabDataPages);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(3, 350);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(485, 113);
            this.panel2.TabIndex = 0;
            // 
            // tabDataPages
            // 
            this.tabDataPages.Controls.Add(this.tpDataPages);
            this.tabDataPages.Controls.Add(this.tabPage1);
            this.tabDataPages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabDataPages.Location = new System.Drawing.Point(0, 0);
            this.tabDataPages.Name = "tabDataPages";
            this.tabDataPages.SelectedIndex = 0;
            this.tabDataPages.Size = new System.Drawing.Size(485, 113);
            this.tabDataPages.TabIndex = 14;
            // 
            // tpDataPages
            // 
            this.tpDataPages.Controls.Add(this.label1);
            this.tpDataPages.Controls.Add(this.rdbAllPages);
            this.tpDataPages.Controls.Add(this.txtPages);
            this.tpDataPages.Controls.Add(this.rdbCurrentPage);
            this.tpDataPages.Controls.Add(this.rdbPages);
            this.tpDataPages.Location = new System.Drawing.Point(4, 22);
            this.tpDataPages.Name = "tpDataPages";
            this.tpDataPages.Padding = new System.Windows.Forms.Padding(3);
            this.tpDataPages.Size = new System.Drawing.Size(477, 87);
            this.tpDataPages.TabIndex = 0;
            this.tpDataPages.Text = "Data Pages";
            this.tpDataPages.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Enabled = false;
            this.label1.Location = new System.Drawing.Point(178, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(293, 45);
            this.label1.TabIndex = 12;
            this.label1.Text = "Type page numbers and/or page ranges separated by commas. E.g. 1, 3, 4-5";
            // 
            // rdbAllPages
            // 
            this.rdbAllPages.AutoSize = true;
            this.rdbAllPages.Location = new System.Drawing.Point(14, 15);
            this.rdbAllPages.Name = "rdbAllPages";
            this.rdbAllPages.Size = new System.Drawing.Size(36, 17);
            this.rdbAllPages.TabIndex = 0;
            this.rdbAllPages.Text = "All";
            this.rdbAllPages.UseVisualStyleBackColor = true;
            // 
            // txtPages
            // 
            this.txtPages.Enabled = false;
            this.txtPages.Location = new System.Drawing.Point(181, 14);
            this.txtPages.Name = "txtPages";
            this.txtPages.Size = new System.Drawing.Size(290, 21);
            this.txtPages.TabIndex = 3;
            // 
            // rdbCurrentPage
            // 
            this.rdbCurrentPage.Checked = true;
            this.rdbCurrentPage.Location = new System.Drawing.Point(14, 45);
            this.rdbCurrentPage.Name = "rdbCurrentPage";
            this.rdbCurrentPage.Size = new System.Drawing.Size(74, 17);
            this.rdbCurrentPage.TabIndex = 1;
            this.rdbCurrentPage.TabStop = true;
            this.rdbCurrentPage.Text = "Current Page";
            this.rdbCurrentPage.UseVisualStyleBackColor = true;
            // 
            // rdbPages
            // 
            this.rdbPages.AutoSize = true;
            this.rdbPages.Location = new System.Drawing.Point(130, 15);
            this.rdbPages.Name = "rdbPages";
            this.rdbPages.Size = new System.Drawing.Size(54, 17);
            this.rdbPages.TabIndex = 2;
            this.rdbPages.Text = "Pages";
            this.rdbPages.UseVisualStyleBackColor = true;
            this.rdbPages.CheckedChanged += new System.EventHandler(this.rdbPages_CheckedChanged);
            // 
            // tbpProcessExport
            // 
            this.tbpProcessExport.Controls.Add(this.groupBox3);
            this.tbpProcessExport.Controls.Add(this.groupBox2);
            this.tbpProcessExport.Controls.Add(this.groupBox1);
            this.tbpProcessExport.Location = new System.Drawing.Point(4, 22);
            this.tbpProcessExport.Name = "tbpProcessExport";
            this.tbpProcessExport.Padding = new System.Windows.Forms.Padding(3);
            this.tbpProcessExport.Size = new System.Drawing.Size(491, 466);
            this.tbpProcessExport.TabIndex = 2;
            this.tbpProcessExport.Text = "Export Process";
            this.tbpProcessExport.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rtbError);
            this.groupBox3.Location = new System.Drawing.Point(8, 282);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(475, 178);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Export Process Log";
            // 
            // rtbError
            // 
            this.rtbError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbError.Location = new System.Drawing.Point(3, 17);
            this.rtbError.Name = "rtbError";
            this.rtbError.Size = new System.Drawing.Size(469, 158);
            this.rtbError.TabIndex = 0;
            this.rtbError.Text = "";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblDataExportedError);
            this.groupBox2.Controls.Add(this.lblDataExported);
            this.groupBox2.Controls.Add(this.lblDataLoaded);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.pbDataExported);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Location = new System.Drawing.Point(8, 144);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(475, 132);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Data Loaded and Exported Per Batch";
            // 
            // lblDataExportedError
            // 
            this.lblDataExportedError.AutoSize = true;
            this.lblDataExportedError.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDataExportedError.ForeColor = System.Drawing.Color.Red;
            this.lblDataExportedError.Location = new System.Drawing.Point(132, 74);
            this.lblDataExportedError.Name = "lblDataExportedError";
            this.lblDataExportedError.Size = new System.Drawing.Size(14, 13);
            this.lblDataExportedError.TabIndex = 8;
            this.lblDataExportedError.Text = "0";
            // 
            // lblDataExported
            // 
            this.lblDataExported.AutoSize = true;
            this.lblDataExported.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDataExported.ForeColor = System.Drawing.Color.Navy;
            this.lblDataExported.Location = new System.Drawing.Point(133, 50);
            this.lblDataExported.Name = "lblDataExported";
            this.lblDataExported.Size = new System.Drawing.Size(14, 13);
            this.lblDataExported.TabIndex = 7;
            this.lblDataExported.Text = "0";
            // 
            // lblDataLoaded
            // 
            this.lblDataLoaded.AutoSize = true;
            this.lblDataLoaded.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDataLoaded.Location = new System.Drawing.Point(133, 26);
            this.lblDataLoaded.Name = "lblDataLoaded";
            this.lblDataLoaded.Size = new System.Drawing.Size(14, 13);
            this.lblDataLoaded.TabIndex = 6;
            this.lblDataLoaded.Text = "0";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(16, 74);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(35, 13);
            this.label16.TabIndex = 5;
            this.label16.Text = "Error:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(16, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(81, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Data Exported:";
            // 
            // pbDataExported
            // 
            this.pbDataExported.Location = new System.Drawing.Point(16, 98);
            this.pbDataExported.Name = "pbDataExported";
            this.pbDataExported.Size = new System.Drawing.Size(453, 23);
            this.pbDataExported.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(16, 26);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Data Loaded:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblBatchDataError);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.lblBatchdataProcessed);
            this.groupBox1.Controls.Add(this.lblNoOfBatches);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.pbBatchDataProcessed);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Location = new System.Drawing.Point(8, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(475, 132);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Load Data in Batches";
            // 
            // lblBatchDataError
            // 
            this.lblBatchDataError.AutoSize = true;
            this.lblBatchDataError.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBatchDataError.ForeColor = System.Drawing.Color.Red;
            this.lblBatchDataError.Location = new System.Drawing.Point(133, 73);
            this.lblBatchDataError.Name = "lblBatchDataError";
            this.lblBatchDataError.Size = new System.Drawing.Size(14, 13);
            this.lblBatchDataError.TabIndex = 5;
            this.lblBatchDataError.Text = "0";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(16, 73);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(35, 13);
            this.label14.TabIndex = 4;
            this.label14.Text = "Error:";
            // 
            // lblBatchdataProcessed
            // 
            this.lblBatchdataProcessed.AutoSize = true;
            this.lblBatchdataProcessed.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBatchdataProcessed.ForeColor = System.Drawing.Color.Navy;
            this.lblBatchdataProcessed.Location = new System.Drawing.Point(133, 49);
            this.lblBatchdataProcessed.Name = "lblBatchdataProcessed";
            this.lblBatchdataProcessed.Size = new System.Drawing.Size(14, 13);
            this.lblBatchdataProcessed.TabIndex = 3;
            this.lblBatchdataProcessed.Text = "0";
            // 
            // lblNoOfBatches
            // 
            this.lblNoOfBatches.AutoSize = true;
            this.lblNoOfBatches.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNoOfBatches.Location = new System.Drawing.Point(133, 25);
            this.lblNoOfBatches.Name = "lblNoOfBatches";
            this.lblNoOfBatches.Size = new System.Drawing.Size(14, 13);
            this.lblNoOfBatches.TabIndex = 2;
            this.lblNoOfBatches.Text = "0";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 49);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(116, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Batch Data Processed:";
            // 
            // pbBatchDataProcessed
            // 
            this.pbBatchDataProcessed.Location = new System.Drawing.Point(16, 97);
            this.pbBatchDataProcessed.Name = "pbBatchDataProcessed";
            this.pbBatchDataProcessed.Size = new System.Drawing.Size(453, 23);
            this.pbBatchDataProcessed.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 25);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(104, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "No of Data Batches:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnExport);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 492);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(499, 30);
            this.panel1.TabIndex = 1;
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(331, 2);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(81, 26);
            this.btnExport.TabIndex = 1;
            this.btnExport.Text = "Export Data";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(412, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(81, 26);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnBrowse);
            this.tabPage1.Controls.Add(this.txtFileName);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(477, 87);
            this.tabPage1.TabIndex = 1;
            this.tabPage1.Text = "Save Excel As";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Excel FileName:";
            // 
            // txtFileName
            // 
            this.txtFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileName.Location = new System.Drawing.Point(94, 31);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(346, 21);
            this.txtFileName.TabIndex = 1;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Location = new System.Drawing.Point(443, 30);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(27, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "Excel Workbook (.xlsx)|*.xlsx|Excel 97- Excel 2003 Workbook (.xls)|*.xls|Microsoft " +
                "Excel 5.0/95 Workbook (.xls)|*.xls";
            this.saveFileDialog.InitialDirectory = "C:\\";
            this.saveFileDialog.RestoreDirectory = true;
            // 
            // ExportData
            // 
            this.AcceptButton = this.btnExport;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 522);
            this.Controls.Add(this.tbcImportExport);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportData";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export Data";
            this.Load += new System.EventHandler(this.Import_ExportData_Load);
            this.tbcImportExport.ResumeLayout(false);
            this.tbpExport.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvColumnNames)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabDataPages.ResumeLayout(false);
            this.tpDataPages.ResumeLayout(false);
            this.tpDataPages.PerformLayout();
            this.tbpProcessExport.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tbcImportExport;
        private System.Windows.Forms.TabPage tbpExport;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabPage tbpProcessExport;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ProgressBar pbBatchDataProcessed;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RichTextBox rtbError;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ProgressBar pbDataExported;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblBatchdataProcessed;
        private System.Windows.Forms.Label lblNoOfBatches;
        private System.Windows.Forms.Label lblBatchDataError;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblDataExportedError;
        private System.Windows.Forms.Label lblDataExported;
        private System.Windows.Forms.Label lblDataLoaded;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.DataGridView dgvColumnNames;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnDeselectAll;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.RadioButton rdbPages;
        private System.Windows.Forms.RadioButton rdbCurrentPage;
        private System.Windows.Forms.RadioButton rdbAllPages;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPages;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column1;
        private System.Windows.Forms.TabControl tabDataPages;
        private System.Windows.Forms.TabPage tpDataPages;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
    }
}
