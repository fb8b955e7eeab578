using System.Windows.Forms;
using System.Windows.Forms.DataViewList;
using VellaTro.ControlClass;

namespace VellaTro.QueryBuilder
{
    partial class frmTableJoin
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
	        System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("TABLE NAME 1");
	        System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("AND");
	        System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("TABLE NAME 2");
	        this.tvTables = new System.Windows.Forms.TreeView();
	        this.btnSwap = new System.Windows.Forms.Button();
	        this.label1 = new System.Windows.Forms.Label();
	        this.cboJoinType = new System.Windows.Forms.ComboBox();
	        this.rdbUsing = new System.Windows.Forms.RadioButton();
	        this.rdbON = new System.Windows.Forms.RadioButton();
	        this.btnOK = new System.Windows.Forms.Button();
	        this.btnCancel = new System.Windows.Forms.Button();
	        this.wtbcJoinTable = new System.Windows.Forms.DataViewList.WizardTabControl();
	        this.tpON = new System.Windows.Forms.TabPage();
	        this.rtbONClause = new System.Windows.Forms.RichTextBox();
	        this.tpUSING = new System.Windows.Forms.TabPage();
	        this.lvUsingColumns = new System.Windows.Forms.ListView();
	        this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
	        this.toolStrip1 = new System.Windows.Forms.ToolStrip();
	        this.tsbSelectAll = new System.Windows.Forms.ToolStripButton();
	        this.tsbDeselectAll = new System.Windows.Forms.ToolStripButton();
	        this.tpMapONClause = new System.Windows.Forms.TabPage();
	        this.dgvMapONClause = new System.Windows.Forms.DataGridView();
	        this.Column1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
	        this.Column2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
	        this.rdbMapONStatement = new System.Windows.Forms.RadioButton();
	        this.wtbcJoinTable.SuspendLayout();
	        this.tpON.SuspendLayout();
	        this.tpUSING.SuspendLayout();
	        this.toolStrip1.SuspendLayout();
	        this.tpMapONClause.SuspendLayout();
	        ((System.ComponentModel.ISupportInitialize)(this.dgvMapONClause)).BeginInit();
	        this.SuspendLayout();
	        // 
	        // tvTables
	        // 
	        this.tvTables.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
	            | System.Windows.Forms.AnchorStyles.Right)));
	        this.tvTables.FullRowSelect = true;
	        this.tvTables.Indent = 19;
	        this.tvTables.ItemHeight = 19;
	        this.tvTables.Location = new System.Drawing.Point(7, 3);
	        this.tvTables.Name = "tvTables";
	        treeNode1.Name = "Node0";
	        treeNode1.Text = "TABLE NAME 1";
	        treeNode2.ForeColor = System.Drawing.Color.Navy;
	        treeNode2.Name = "Node1";
	        treeNode2.NodeFont = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        treeNode2.Text = "AND";
	        treeNode3.Name = "Node2";
	        treeNode3.Text = "TABLE NAME 2";
	        this.tvTables.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
	            treeNode1,
	            treeNode2,
	            treeNode3});
	        this.tvTables.Size = new System.Drawing.Size(340, 76);
	        this.tvTables.TabIndex = 0;
	        // 
	        // btnSwap
	        // 
	        this.btnSwap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
	        this.btnSwap.Location = new System.Drawing.Point(272, 84);
	        this.btnSwap.Name = "btnSwap";
	        this.btnSwap.Size = new System.Drawing.Size(75, 23);
	        this.btnSwap.TabIndex = 1;
	        this.btnSwap.Text = "Swap";
	        this.btnSwap.UseVisualStyleBackColor = true;
	        this.btnSwap.Click += new System.EventHandler(this.btnSwap_Click);
	        // 
	        // label1
	        // 
	        this.label1.AutoSize = true;
	        this.label1.Location = new System.Drawing.Point(4, 116);
	        this.label1.Name = "label1";
	        this.label1.Size = new System.Drawing.Size(57, 13);
	        this.label1.TabIndex = 2;
	        this.label1.Text = "Join Type:";
	        // 
	        // cboJoinType
	        // 
	        this.cboJoinType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
	            | System.Windows.Forms.AnchorStyles.Right)));
	        this.cboJoinType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	        this.cboJoinType.FormattingEnabled = true;
	        this.cboJoinType.Items.AddRange(new object[] {
	            "INNER",
	            "CROSS",
	            "LEFT",
	            "RIGHT",
	            "FULL"});
	        this.cboJoinType.Location = new System.Drawing.Point(67, 113);
	        this.cboJoinType.Name = "cboJoinType";
	        this.cboJoinType.Size = new System.Drawing.Size(280, 21);
	        this.cboJoinType.TabIndex = 3;
	        this.cboJoinType.SelectedIndexChanged += new System.EventHandler(this.cboJoinType_SelectedIndexChanged);
	        // 
	        // rdbUsing
	        // 
	        this.rdbUsing.AutoSize = true;
	        this.rdbUsing.Checked = true;
	        this.rdbUsing.Location = new System.Drawing.Point(67, 140);
	        this.rdbUsing.Name = "rdbUsing";
	        this.rdbUsing.Size = new System.Drawing.Size(125, 17);
	        this.rdbUsing.TabIndex = 0;
	        this.rdbUsing.TabStop = true;
	        this.rdbUsing.Text = "Select ON Statement";
	        this.rdbUsing.UseVisualStyleBackColor = true;
	        this.rdbUsing.CheckedChanged += new System.EventHandler(this.rdbUsing_CheckedChanged);
	        // 
	        // rdbON
	        // 
	        this.rdbON.AutoSize = true;
	        this.rdbON.Location = new System.Drawing.Point(67, 163);
	        this.rdbON.Name = "rdbON";
	        this.rdbON.Size = new System.Drawing.Size(122, 17);
	        this.rdbON.TabIndex = 1;
	        this.rdbON.Text = "Input ON Statement";
	        this.rdbON.UseVisualStyleBackColor = true;
	        this.rdbON.CheckedChanged += new System.EventHandler(this.rdbON_CheckedChanged);
	        // 
	        // btnOK
	        // 
	        this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
	        this.btnOK.Location = new System.Drawing.Point(194, 366);
	        this.btnOK.Name = "btnOK";
	        this.btnOK.Size = new System.Drawing.Size(75, 26);
	        this.btnOK.TabIndex = 6;
	        this.btnOK.Text = "OK";
	        this.btnOK.UseVisualStyleBackColor = true;
	        this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
	        // 
	        // btnCancel
	        // 
	        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
	        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
	        this.btnCancel.Location = new System.Drawing.Point(272, 366);
	        this.btnCancel.Name = "btnCancel";
	        this.btnCancel.Size = new System.Drawing.Size(75, 26);
	        this.btnCancel.TabIndex = 7;
	        this.btnCancel.Text = "Cancel";
	        this.btnCancel.UseVisualStyleBackColor = true;
	        // 
	        // wtbcJoinTable
	        // 
	        this.wtbcJoinTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
	            | System.Windows.Forms.AnchorStyles.Left) 
	            | System.Windows.Forms.AnchorStyles.Right)));
	        this.wtbcJoinTable.Controls.Add(this.tpON);
	        this.wtbcJoinTable.Controls.Add(this.tpUSING);
	        this.wtbcJoinTable.Controls.Add(this.tpMapONClause);
	        this.wtbcJoinTable.Location = new System.Drawing.Point(7, 188);
	        this.wtbcJoinTable.Name = "wtbcJoinTable";
	        this.wtbcJoinTable.SelectedIndex = 0;
	        this.wtbcJoinTable.Size = new System.Drawing.Size(340, 175);
	        this.wtbcJoinTable.TabIndex = 4;
	        // 
	        // tpON
	        // 
	        this.tpON.Controls.Add(this.rtbONClause);
	        this.tpON.Location = new System.Drawing.Point(4, 22);
	        this.tpON.Name = "tpON";
	        this.tpON.Padding = new System.Windows.Forms.Padding(3);
	        this.tpON.Size = new System.Drawing.Size(332, 149);
	        this.tpON.TabIndex = 0;
	        this.tpON.Text = "ON";
	        this.tpON.UseVisualStyleBackColor = true;
	        // 
	        // rtbONClause
	        // 
	        this.rtbONClause.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.rtbONClause.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.rtbONClause.Location = new System.Drawing.Point(3, 3);
	        this.rtbONClause.Name = "rtbONClause";
	        this.rtbONClause.Size = new System.Drawing.Size(326, 143);
	        this.rtbONClause.TabIndex = 2;
	        this.rtbONClause.Text = "";
	        // 
	        // tpUSING
	        // 
	        this.tpUSING.Controls.Add(this.lvUsingColumns);
	        this.tpUSING.Controls.Add(this.toolStrip1);
	        this.tpUSING.Location = new System.Drawing.Point(4, 22);
	        this.tpUSING.Name = "tpUSING";
	        this.tpUSING.Padding = new System.Windows.Forms.Padding(3);
	        this.tpUSING.Size = new System.Drawing.Size(332, 149);
	        this.tpUSING.TabIndex = 1;
	        this.tpUSING.Text = "USING";
	        this.tpUSING.UseVisualStyleBackColor = true;
	        // 
	        // lvUsingColumns
	        // 
	        this.lvUsingColumns.CheckBoxes = true;
	        this.lvUsingColumns.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
	            this.columnHeader1});
	        this.lvUsingColumns.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.lvUsingColumns.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
	        this.lvUsingColumns.Location = new System.Drawing.Point(3, 28);
	        this.lvUsingColumns.Name = "lvUsingColumns";
	        this.lvUsingColumns.Size = new System.Drawing.Size(326, 118);
	        this.lvUsingColumns.TabIndex = 1;
	        this.lvUsingColumns.UseCompatibleStateImageBehavior = false;
	        this.lvUsingColumns.View = System.Windows.Forms.View.Details;
	        // 
	        // columnHeader1
	        // 
	        this.columnHeader1.Width = 300;
	        // 
	        // toolStrip1
	        // 
	        this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
	        this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
	            this.tsbSelectAll,
	            this.tsbDeselectAll});
	        this.toolStrip1.Location = new System.Drawing.Point(3, 3);
	        this.toolStrip1.Name = "toolStrip1";
	        this.toolStrip1.Size = new System.Drawing.Size(326, 25);
	        this.toolStrip1.TabIndex = 0;
	        this.toolStrip1.Text = "toolStrip1";
	        // 
	        // tsbSelectAll
	        // 
	        this.tsbSelectAll.Image = global::QueryBuilder.Properties.Resources.table_select_row_icon;
	        this.tsbSelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
	        this.tsbSelectAll.Name = "tsbSelectAll";
	        this.tsbSelectAll.Size = new System.Drawing.Size(75, 22);
	        this.tsbSelectAll.Text = "Select All";
	        this.tsbSelectAll.Click += new System.EventHandler(this.tsbSelectAll_Click);
	        // 
	        // tsbDeselectAll
	        // 
	        this.tsbDeselectAll.Image = global::QueryBuilder.Properties.Resources.edit_clear;
	        this.tsbDeselectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
	        this.tsbDeselectAll.Name = "tsbDeselectAll";
	        this.tsbDeselectAll.Size = new System.Drawing.Size(88, 22);
	        this.tsbDeselectAll.Text = "Deselect All";
	        this.tsbDeselectAll.Click += new System.EventHandler(this.tsbDeselectAll_Click);
	        // 
	        // tpMapONClause
	        // 
	        this.tpMapONClause.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
	        this.tpMapONClause.Controls.Add(this.dgvMapONClause);
	        this.tpMapONClause.Location = new System.Drawing.Point(4, 22);
	        this.tpMapONClause.Name = "tpMapONClause";
	        this.tpMapONClause.Padding = new System.Windows.Forms.Padding(3);
	        this.tpMapONClause.Size = new System.Drawing.Size(332, 149);
	        this.tpMapONClause.TabIndex = 2;
	        this.tpMapONClause.Text = "Map ON Clause";
	        this.tpMapONClause.UseVisualStyleBackColor = true;
	        // 
	        // dgvMapONClause
	        // 
	        this.dgvMapONClause.AllowUserToDeleteRows = false;
	        this.dgvMapONClause.AllowUserToResizeColumns = false;
	        this.dgvMapONClause.AllowUserToResizeRows = false;
	        this.dgvMapONClause.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
	        this.dgvMapONClause.BackgroundColor = System.Drawing.Color.White;
	        this.dgvMapONClause.BorderStyle = System.Windows.Forms.BorderStyle.None;
	        this.dgvMapONClause.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
	        this.dgvMapONClause.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
	        this.dgvMapONClause.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
	            this.Column1,
	            this.Column2});
	        this.dgvMapONClause.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.dgvMapONClause.Location = new System.Drawing.Point(3, 3);
	        this.dgvMapONClause.MultiSelect = false;
	        this.dgvMapONClause.Name = "dgvMapONClause";
	        this.dgvMapONClause.RowHeadersVisible = false;
	        this.dgvMapONClause.ShowCellErrors = false;
	        this.dgvMapONClause.ShowEditingIcon = false;
	        this.dgvMapONClause.ShowRowErrors = false;
	        this.dgvMapONClause.Size = new System.Drawing.Size(324, 141);
	        this.dgvMapONClause.TabIndex = 0;
	        this.dgvMapONClause.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvMapONClause_DataError);
	        // 
	        // Column1
	        // 
	        this.Column1.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
	        this.Column1.HeaderText = "TableName 1 Col";
	        this.Column1.Name = "Column1";
	        // 
	        // Column2
	        // 
	        this.Column2.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
	        this.Column2.HeaderText = "TableName2 Col";
	        this.Column2.Name = "Column2";
	        // 
	        // rdbMapONStatement
	        // 
	        this.rdbMapONStatement.AutoSize = true;
	        this.rdbMapONStatement.Location = new System.Drawing.Point(198, 140);
	        this.rdbMapONStatement.Name = "rdbMapONStatement";
	        this.rdbMapONStatement.Size = new System.Drawing.Size(116, 17);
	        this.rdbMapONStatement.TabIndex = 8;
	        this.rdbMapONStatement.Text = "Map ON Statement";
	        this.rdbMapONStatement.UseVisualStyleBackColor = true;
	        this.rdbMapONStatement.CheckedChanged += new System.EventHandler(this.rdbMapONStatement_CheckedChanged);
	        // 
	        // frmTableJoin
	        // 
	        this.AcceptButton = this.btnOK;
	        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
	        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	        this.CancelButton = this.btnCancel;
	        this.ClientSize = new System.Drawing.Size(354, 396);
	        this.Controls.Add(this.rdbMapONStatement);
	        this.Controls.Add(this.tvTables);
	        this.Controls.Add(this.btnCancel);
	        this.Controls.Add(this.btnOK);
	        this.Controls.Add(this.rdbUsing);
	        this.Controls.Add(this.rdbON);
	        this.Controls.Add(this.wtbcJoinTable);
	        this.Controls.Add(this.cboJoinType);
	        this.Controls.Add(this.label1);
	        this.Controls.Add(this.btnSwap);
	        this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.MaximizeBox = false;
	        this.MinimizeBox = false;
	        this.Name = "frmTableJoin";
	        this.ShowIcon = false;
	        this.ShowInTaskbar = false;
	        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
	        this.Text = "Edit Table Join";
	        this.Load += new System.EventHandler(this.frmTableJoin_Load);
	        this.wtbcJoinTable.ResumeLayout(false);
	        this.tpON.ResumeLayout(false);
	        this.tpUSING.ResumeLayout(false);
	        this.tpUSING.PerformLayout();
	        this.toolStrip1.ResumeLayout(false);
	        this.toolStrip1.PerformLayout();
	        this.tpMapONClause.ResumeLayout(false);
	        ((System.ComponentModel.ISupportInitialize)(this.dgvMapONClause)).EndInit();
	        this.ResumeLayout(false);
	        this.PerformLayout();

        }

        #endregion

        private TreeView tvTables;
        private Button btnSwap;
        private Label label1;
        private ComboBox cboJoinType;
        private WizardTabControl wtbcJoinTable;
        private TabPage tpON;
        private TabPage tpUSING;
        private RadioButton rdbUsing;
        private RadioButton rdbON;
        private Button btnOK;
        private Button btnCancel;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbSelectAll;
        private ToolStripButton tsbDeselectAll;
	    private ListView lvUsingColumns;
	    private RichTextBox rtbONClause;
	    private ColumnHeader columnHeader1;
	    private TabPage tpMapONClause;
	    private RadioButton rdbMapONStatement;
	    private DataGridView dgvMapONClause;
	    private DataGridViewComboBoxColumn Column1;
	    private DataGridViewComboBoxColumn Column2;

    }
}
