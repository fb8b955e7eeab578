namespace VellaTro.QueryBuilder
{
    partial class QueryBuilder
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("FROM");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("SELECT");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("WHERE");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("GROUP BY");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("HAVING");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("ORDER BY");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("SQL Query");
            this.imgIcons = new System.Windows.Forms.ImageList(this.components);
            this.panel4 = new System.Windows.Forms.Panel();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tvObjects = new System.Windows.Forms.TreeView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tslSelection = new System.Windows.Forms.ToolStripLabel();
            this.wtcObjectScriptGen = new System.Windows.Forms.DataViewList.WizardTabControl();
            this.tpSQLQuery = new System.Windows.Forms.TabPage();
            this.editorSQLQuery = new VellaTro.QueryEditor.MultiQueryForm.Editor();
            this.tsSQLQuery = new System.Windows.Forms.ToolStrip();
            this.tsbAutoValidate = new System.Windows.Forms.ToolStripButton();
            this.tsbViewData = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCopytoClipboard = new System.Windows.Forms.ToolStripButton();
            this.tsbVerifySyntax = new System.Windows.Forms.ToolStripButton();
            this.tpORDERBYclause = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.btnRemoveORDERBY = new System.Windows.Forms.Button();
            this.btnORDERBYMoveDOWN = new System.Windows.Forms.Button();
            this.btnORDERBYMoveUp = new System.Windows.Forms.Button();
            this.lvORDERByList = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.cboValidateORDERBY = new System.Windows.Forms.Button();
            this.cboORDERBY = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtORDERBYExpression = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.btnAddORDERBYSQLFunction = new System.Windows.Forms.Button();
            this.cboORDERBYSQLFunction = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.btnAddORDERBY = new System.Windows.Forms.Button();
            this.btnAddSelectedORDERBY = new System.Windows.Forms.Button();
            this.chkMultipleSelectORDERBY = new System.Windows.Forms.CheckBox();
            this.tvORDERBY = new System.Windows.Forms.TreeView();
            this.label24 = new System.Windows.Forms.Label();
            this.tpHAVINGclause = new System.Windows.Forms.TabPage();
            this.splitHavingClause = new System.Windows.Forms.SplitContainer();
            this.rtbHavingCondition = new System.Windows.Forms.RichTextBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.btnHavingBracket = new System.Windows.Forms.Button();
            this.btnHavingOR = new System.Windows.Forms.Button();
            this.btnHavingAND = new System.Windows.Forms.Button();
            this.btnAddHavingSQLFunction = new System.Windows.Forms.Button();
            this.cboHavingSQLFunction = new System.Windows.Forms.ComboBox();
            this.btnAddHaving = new System.Windows.Forms.Button();
            this.tvHavingTableObjects = new System.Windows.Forms.TreeView();
            this.label17 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.lblHavingGroupBy = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.tpGROUPBYClause = new System.Windows.Forms.TabPage();
            this.btnGroupByMoveDown = new System.Windows.Forms.Button();
            this.btnGroupByMoveUp = new System.Windows.Forms.Button();
            this.lvGroupBySelected = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.label16 = new System.Windows.Forms.Label();
            this.btnRemoveAllGroupBy = new System.Windows.Forms.Button();
            this.btnRemoveGroupBy = new System.Windows.Forms.Button();
            this.btnAddAllGroupBy = new System.Windows.Forms.Button();
            this.btnAddGroupBy = new System.Windows.Forms.Button();
            this.tvGroupByAvailable = new System.Windows.Forms.TreeView();
            this.label15 = new System.Windows.Forms.Label();
            this.tpWHEREclause = new System.Windows.Forms.TabPage();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.rtbWHERECondition = new System.Windows.Forms.RichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.btnWHEREBracket = new System.Windows.Forms.Button();
            this.btnWHERE_OR = new System.Windows.Forms.Button();
            this.btnWHERE_AND = new System.Windows.Forms.Button();
            this.btnMoveSQLFunction = new System.Windows.Forms.Button();
            this.cboWHERESQLFunctions = new System.Windows.Forms.ComboBox();
            this.btnAddWhereCondition = new System.Windows.Forms.Button();
            this.tvWHERECondition = new System.Windows.Forms.TreeView();
            this.label13 = new System.Windows.Forms.Label();
            this.tpSELECTclause = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.nupTOPNValues = new System.Windows.Forms.NumericUpDown();
            this.chkDistinct = new System.Windows.Forms.CheckBox();
            this.btnRemoveColumns = new System.Windows.Forms.Button();
            this.btnColumnMoveDown = new System.Windows.Forms.Button();
            this.btnColumnMoveUp = new System.Windows.Forms.Button();
            this.lvSelectColumnsList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.splitSELECTExpPalette = new System.Windows.Forms.SplitContainer();
            this.btnValidateSELECTExpression = new System.Windows.Forms.Button();
            this.txtSELECTAlias = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtSELECTExpression = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnAddSELECTSQLFunction = new System.Windows.Forms.Button();
            this.cboSELECTSQLFunctions = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btnAddSELECTTableColumn = new System.Windows.Forms.Button();
            this.btnAddSELECTTableColumns = new System.Windows.Forms.Button();
            this.chkMultipleSELECTTabColumns = new System.Windows.Forms.CheckBox();
            this.tvSELECTTableColumns = new System.Windows.Forms.TreeView();
            this.label10 = new System.Windows.Forms.Label();
            this.tpFROMclause = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.btnEditQuery = new System.Windows.Forms.Button();
            this.btnAddQuery = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.btnEditJoin = new System.Windows.Forms.Button();
            this.btnJoin = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFROMClauseAlias = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tvFROMClauseSelected = new TreeViewMS.TreeViewMS();
            this.label8 = new System.Windows.Forms.Label();
            this.btnFROMClauseRemoveAllTables = new System.Windows.Forms.Button();
            this.btnFROMClauseRemoveTable = new System.Windows.Forms.Button();
            this.btnAddAllFromTables = new System.Windows.Forms.Button();
            this.btnAddFROMAdd = new System.Windows.Forms.Button();
            this.tvFROMClauseAvailable = new System.Windows.Forms.TreeView();
            this.panel8 = new System.Windows.Forms.Panel();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.txtSearchFromTables = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panel4.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.wtcObjectScriptGen.SuspendLayout();
            this.tpSQLQuery.SuspendLayout();
            this.tsSQLQuery.SuspendLayout();
            this.tpORDERBYclause.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.tpHAVINGclause.SuspendLayout();
            this.splitHavingClause.Panel1.SuspendLayout();
            this.splitHavingClause.Panel2.SuspendLayout();
            this.splitHavingClause.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.tpGROUPBYClause.SuspendLayout();
            this.tpWHEREclause.SuspendLayout();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tpSELECTclause.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.splitSELECTExpPalette.Panel1.SuspendLayout();
            this.splitSELECTExpPalette.Panel2.SuspendLayout();
            this.splitSELECTExpPalette.SuspendLayout();
            this.tpFROMclause.SuspendLayout();
            this.panel8.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgIcons
            // 
            this.imgIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imgIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imgIcons.Images.Add("table", new System.Drawing.Bitmap(16, 16));
            this.imgIcons.Images.Add("column", new System.Drawing.Bitmap(16, 16));
            this.imgIcons.Images.Add("foreign_key", new System.Drawing.Bitmap(16, 16));
            this.imgIcons.Images.Add("join", new System.Drawing.Bitmap(16, 16));
            this.imgIcons.Images.Add("relation", new System.Drawing.Bitmap(16, 16));
            this.imgIcons.Images.Add("spare", new System.Drawing.Bitmap(16, 16));
            this.imgIcons.Images.Add("sub_query", new System.Drawing.Bitmap(16, 16));
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.tvObjects);
            this.panel4.Controls.Add(this.toolStrip2);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(150, 561);
            this.panel4.TabIndex = 0;
            // 
            // toolStrip2
            // 
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(150, 25);
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(80, 22);
            this.toolStripLabel1.Text = "Query Clauses";
            // 
            // tvObjects
            // 
            this.tvObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvObjects.FullRowSelect = true;
            this.tvObjects.HideSelection = false;
            this.tvObjects.Location = new System.Drawing.Point(0, 25);
            this.tvObjects.Name = "tvObjects";
            this.tvObjects.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode7});
            this.tvObjects.ShowLines = false;
            this.tvObjects.ShowPlusMinus = false;
            this.tvObjects.ShowRootLines = false;
            this.tvObjects.Size = new System.Drawing.Size(150, 536);
            this.tvObjects.TabIndex = 1;
            this.tvObjects.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvObjects_BeforeSelect);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.wtcObjectScriptGen);
            this.panel3.Controls.Add(this.toolStrip1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(150, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(650, 561);
            this.panel3.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslSelection});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(650, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tslSelection
            // 
            this.tslSelection.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tslSelection.Name = "tslSelection";
            this.tslSelection.Size = new System.Drawing.Size(40, 22);
            this.tslSelection.Text = "FROM";
            // 
            // wtcObjectScriptGen
            // 
            this.wtcObjectScriptGen.Controls.Add(this.tpFROMclause);
            this.wtcObjectScriptGen.Controls.Add(this.tpSELECTclause);
            this.wtcObjectScriptGen.Controls.Add(this.tpWHEREclause);
            this.wtcObjectScriptGen.Controls.Add(this.tpGROUPBYClause);
            this.wtcObjectScriptGen.Controls.Add(this.tpHAVINGclause);
            this.wtcObjectScriptGen.Controls.Add(this.tpORDERBYclause);
            this.wtcObjectScriptGen.Controls.Add(this.tpSQLQuery);
            this.wtcObjectScriptGen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wtcObjectScriptGen.Location = new System.Drawing.Point(0, 25);
            this.wtcObjectScriptGen.Name = "wtcObjectScriptGen";
            this.wtcObjectScriptGen.SelectedIndex = 0;
            this.wtcObjectScriptGen.Size = new System.Drawing.Size(650, 536);
            this.wtcObjectScriptGen.TabIndex = 1;
            // 
            // tpSQLQuery
            // 
            this.tpSQLQuery.Controls.Add(this.editorSQLQuery);
            this.tpSQLQuery.Controls.Add(this.tsSQLQuery);
            this.tpSQLQuery.Location = new System.Drawing.Point(4, 22);
            this.tpSQLQuery.Name = "tpSQLQuery";
            this.tpSQLQuery.Padding = new System.Windows.Forms.Padding(3);
            this.tpSQLQuery.Size = new System.Drawing.Size(642, 510);
            this.tpSQLQuery.TabIndex = 6;
            this.tpSQLQuery.Text = "SQL Query";
            this.tpSQLQuery.UseVisualStyleBackColor = true;
            // 
            // editorSQLQuery
            // 
            this.editorSQLQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorSQLQuery.Location = new System.Drawing.Point(3, 28);
            this.editorSQLQuery.Name = "editorSQLQuery";
            this.editorSQLQuery.Size = new System.Drawing.Size(636, 476);
            this.editorSQLQuery.TabIndex = 1;
            // 
            // tsSQLQuery
            // 
            this.tsSQLQuery.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsSQLQuery.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbVerifySyntax,
            this.tsbCopytoClipboard,
            this.toolStripSeparator1,
            this.tsbViewData,
            this.tsbAutoValidate});
            this.tsSQLQuery.Location = new System.Drawing.Point(3, 3);
            this.tsSQLQuery.Name = "tsSQLQuery";
            this.tsSQLQuery.Size = new System.Drawing.Size(636, 25);
            this.tsSQLQuery.TabIndex = 0;
            this.tsSQLQuery.Text = "tsSQLQuery";
            // 
            // tsbAutoValidate
            // 
            this.tsbAutoValidate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbAutoValidate.Checked = true;
            this.tsbAutoValidate.CheckOnClick = true;
            this.tsbAutoValidate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbAutoValidate.Name = "tsbAutoValidate";
            this.tsbAutoValidate.Size = new System.Drawing.Size(80, 22);
            this.tsbAutoValidate.Text = "Auto Validate";
            // 
            // tsbViewData
            // 
            this.tsbViewData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbViewData.Enabled = false;
            this.tsbViewData.Name = "tsbViewData";
            this.tsbViewData.Size = new System.Drawing.Size(80, 22);
            this.tsbViewData.Text = "View Data";
            this.tsbViewData.Click += new System.EventHandler(this.tsbViewData_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCopytoClipboard
            // 
            this.tsbCopytoClipboard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbCopytoClipboard.Enabled = false;
            this.tsbCopytoClipboard.Name = "tsbCopytoClipboard";
            this.tsbCopytoClipboard.Size = new System.Drawing.Size(80, 22);
            this.tsbCopytoClipboard.Text = "Copy to Clipboard";
            this.tsbCopytoClipboard.Click += new System.EventHandler(this.tsbCopytoClipboard_Click);
            // 
            // tsbVerifySyntax
            // 
            this.tsbVerifySyntax.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbVerifySyntax.Enabled = false;
            this.tsbVerifySyntax.Name = "tsbVerifySyntax";
            this.tsbVerifySyntax.Size = new System.Drawing.Size(80, 22);
            this.tsbVerifySyntax.Text = "Verify Syntax";
            this.tsbVerifySyntax.Click += new System.EventHandler(this.tsbVerifySyntax_Click);
            // 
            // tpORDERBYclause
            // 
            this.tpORDERBYclause.Controls.Add(this.splitContainer2);
            this.tpORDERBYclause.Location = new System.Drawing.Point(4, 22);
            this.tpORDERBYclause.Name = "tpORDERBYclause";
            this.tpORDERBYclause.Padding = new System.Windows.Forms.Padding(3);
            this.tpORDERBYclause.Size = new System.Drawing.Size(642, 510);
            this.tpORDERBYclause.TabIndex = 5;
            this.tpORDERBYclause.Text = "ORDER BY";
            this.tpORDERBYclause.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.btnRemoveORDERBY);
            this.splitContainer2.Panel1.Controls.Add(this.btnORDERBYMoveDOWN);
            this.splitContainer2.Panel1.Controls.Add(this.btnORDERBYMoveUp);
            this.splitContainer2.Panel1.Controls.Add(this.lvORDERByList);
            this.splitContainer2.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer2.Size = new System.Drawing.Size(636, 504);
            this.splitContainer2.SplitterDistance = 270;
            this.splitContainer2.TabIndex = 0;
            // 
            // btnRemoveORDERBY
            // 
            this.btnRemoveORDERBY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveORDERBY.Enabled = false;
            this.btnRemoveORDERBY.Location = new System.Drawing.Point(530, 82);
            this.btnRemoveORDERBY.Name = "btnRemoveORDERBY";
            this.btnRemoveORDERBY.Size = new System.Drawing.Size(90, 23);
            this.btnRemoveORDERBY.TabIndex = 4;
            this.btnRemoveORDERBY.Text = "Remove";
            this.btnRemoveORDERBY.UseVisualStyleBackColor = true;
            this.btnRemoveORDERBY.Click += new System.EventHandler(this.btnRemoveORDERBY_Click);
            // 
            // btnORDERBYMoveDOWN
            // 
            this.btnORDERBYMoveDOWN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnORDERBYMoveDOWN.Enabled = false;
            this.btnORDERBYMoveDOWN.Location = new System.Drawing.Point(530, 53);
            this.btnORDERBYMoveDOWN.Name = "btnORDERBYMoveDOWN";
            this.btnORDERBYMoveDOWN.Size = new System.Drawing.Size(90, 23);
            this.btnORDERBYMoveDOWN.TabIndex = 3;
            this.btnORDERBYMoveDOWN.Text = "Down";
            this.btnORDERBYMoveDOWN.UseVisualStyleBackColor = true;
            this.btnORDERBYMoveDOWN.Click += new System.EventHandler(this.btnORDERBYMoveDOWN_Click);
            // 
            // btnORDERBYMoveUp
            // 
            this.btnORDERBYMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnORDERBYMoveUp.Enabled = false;
            this.btnORDERBYMoveUp.Location = new System.Drawing.Point(530, 24);
            this.btnORDERBYMoveUp.Name = "btnORDERBYMoveUp";
            this.btnORDERBYMoveUp.Size = new System.Drawing.Size(90, 23);
            this.btnORDERBYMoveUp.TabIndex = 2;
            this.btnORDERBYMoveUp.Text = "Up";
            this.btnORDERBYMoveUp.UseVisualStyleBackColor = true;
            this.btnORDERBYMoveUp.Click += new System.EventHandler(this.btnORDERBYMoveUp_Click);
            // 
            // lvORDERByList
            // 
            this.lvORDERByList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lvORDERByList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.lvORDERByList.FullRowSelect = true;
            this.lvORDERByList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvORDERByList.HideSelection = false;
            this.lvORDERByList.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            new System.Windows.Forms.ListViewItem("<Empty>")});
            this.lvORDERByList.Location = new System.Drawing.Point(3, 24);
            this.lvORDERByList.Name = "lvORDERByList";
            this.lvORDERByList.Size = new System.Drawing.Size(520, 240);
            this.lvORDERByList.TabIndex = 1;
            this.lvORDERByList.UseCompatibleStateImageBehavior = false;
            this.lvORDERByList.View = System.Windows.Forms.View.Details;
            this.lvORDERByList.SelectedIndexChanged += new System.EventHandler(this.lvORDERByList_SelectedIndexChanged);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Column / Expression";
            this.columnHeader2.Width = 490;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.splitContainer3);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(636, 210);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Expression";
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.splitContainer3.Panel1.Controls.Add(this.btnAddORDERBY);
            this.splitContainer3.Panel1.Controls.Add(this.btnAddSelectedORDERBY);
            this.splitContainer3.Panel1.Controls.Add(this.chkMultipleSelectORDERBY);
            this.splitContainer3.Panel1.Controls.Add(this.tvORDERBY);
            this.splitContainer3.Panel1.Controls.Add(this.label24);
            this.splitContainer3.Panel2.Controls.Add(this.cboValidateORDERBY);
            this.splitContainer3.Panel2.Controls.Add(this.cboORDERBY);
            this.splitContainer3.Panel2.Controls.Add(this.label22);
            this.splitContainer3.Panel2.Controls.Add(this.txtORDERBYExpression);
            this.splitContainer3.Panel2.Controls.Add(this.label21);
            this.splitContainer3.Panel2.Controls.Add(this.btnAddORDERBYSQLFunction);
            this.splitContainer3.Panel2.Controls.Add(this.cboORDERBYSQLFunction);
            this.splitContainer3.Panel2.Controls.Add(this.label11);
            this.splitContainer3.Size = new System.Drawing.Size(630, 190);
            this.splitContainer3.SplitterDistance = 258;
            this.splitContainer3.TabIndex = 0;
            // 
            // cboValidateORDERBY
            // 
            this.cboValidateORDERBY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cboValidateORDERBY.Location = new System.Drawing.Point(243, 136);
            this.cboValidateORDERBY.Name = "cboValidateORDERBY";
            this.cboValidateORDERBY.Size = new System.Drawing.Size(75, 23);
            this.cboValidateORDERBY.TabIndex = 5;
            this.cboValidateORDERBY.Text = "Validate";
            this.cboValidateORDERBY.UseVisualStyleBackColor = true;
            this.cboValidateORDERBY.Click += new System.EventHandler(this.cboValidateORDERBY_Click);
            // 
            // cboORDERBY
            // 
            this.cboORDERBY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cboORDERBY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboORDERBY.FormattingEnabled = true;
            this.cboORDERBY.Items.AddRange(new object[] {
            "ASC", "DESC"});
            this.cboORDERBY.Location = new System.Drawing.Point(45, 138);
            this.cboORDERBY.Name = "cboORDERBY";
            this.cboORDERBY.Size = new System.Drawing.Size(100, 21);
            this.cboORDERBY.TabIndex = 4;
            // 
            // label22
            // 
            this.label22.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(3, 141);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(100, 13);
            this.label22.TabIndex = 0;
            this.label22.Text = "Order:";
            // 
            // txtORDERBYExpression
            // 
            this.txtORDERBYExpression.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtORDERBYExpression.Location = new System.Drawing.Point(3, 66);
            this.txtORDERBYExpression.Multiline = true;
            this.txtORDERBYExpression.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtORDERBYExpression.Name = "txtORDERBYExpression";
            this.txtORDERBYExpression.Size = new System.Drawing.Size(315, 64);
            this.txtORDERBYExpression.TabIndex = 3;
            this.txtORDERBYExpression.Leave += new System.EventHandler(this.txtORDERBYExpression_Leave);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(3, 50);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(100, 13);
            this.label21.TabIndex = 0;
            this.label21.Text = "Expression:";
            // 
            // btnAddORDERBYSQLFunction
            // 
            this.btnAddORDERBYSQLFunction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddORDERBYSQLFunction.Location = new System.Drawing.Point(258, 21);
            this.btnAddORDERBYSQLFunction.Name = "btnAddORDERBYSQLFunction";
            this.btnAddORDERBYSQLFunction.Size = new System.Drawing.Size(60, 23);
            this.btnAddORDERBYSQLFunction.TabIndex = 2;
            this.btnAddORDERBYSQLFunction.Text = "Add";
            this.btnAddORDERBYSQLFunction.UseVisualStyleBackColor = true;
            this.btnAddORDERBYSQLFunction.Click += new System.EventHandler(this.btnAddORDERBYSQLFunction_Click);
            // 
            // cboORDERBYSQLFunction
            // 
            this.cboORDERBYSQLFunction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboORDERBYSQLFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboORDERBYSQLFunction.FormattingEnabled = true;
            this.cboORDERBYSQLFunction.Location = new System.Drawing.Point(3, 22);
            this.cboORDERBYSQLFunction.Name = "cboORDERBYSQLFunction";
            this.cboORDERBYSQLFunction.Size = new System.Drawing.Size(250, 21);
            this.cboORDERBYSQLFunction.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(3, 6);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(100, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "SQL Function:";
            // 
            // btnAddORDERBY
            // 
            this.btnAddORDERBY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddORDERBY.Enabled = false;
            this.btnAddORDERBY.Location = new System.Drawing.Point(178, 163);
            this.btnAddORDERBY.Name = "btnAddORDERBY";
            this.btnAddORDERBY.Size = new System.Drawing.Size(75, 23);
            this.btnAddORDERBY.TabIndex = 4;
            this.btnAddORDERBY.Text = "Add";
            this.btnAddORDERBY.UseVisualStyleBackColor = true;
            this.btnAddORDERBY.Click += new System.EventHandler(this.btnAddORDERBY_Click);
            // 
            // btnAddSelectedORDERBY
            // 
            this.btnAddSelectedORDERBY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddSelectedORDERBY.Enabled = false;
            this.btnAddSelectedORDERBY.Location = new System.Drawing.Point(96, 163);
            this.btnAddSelectedORDERBY.Name = "btnAddSelectedORDERBY";
            this.btnAddSelectedORDERBY.Size = new System.Drawing.Size(80, 23);
            this.btnAddSelectedORDERBY.TabIndex = 3;
            this.btnAddSelectedORDERBY.Text = "Add Checked";
            this.btnAddSelectedORDERBY.UseVisualStyleBackColor = true;
            this.btnAddSelectedORDERBY.Click += new System.EventHandler(this.btnAddSelectedORDERBY_Click);
            // 
            // chkMultipleSelectORDERBY
            // 
            this.chkMultipleSelectORDERBY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkMultipleSelectORDERBY.AutoSize = true;
            this.chkMultipleSelectORDERBY.Location = new System.Drawing.Point(3, 166);
            this.chkMultipleSelectORDERBY.Name = "chkMultipleSelectORDERBY";
            this.chkMultipleSelectORDERBY.Size = new System.Drawing.Size(70, 17);
            this.chkMultipleSelectORDERBY.TabIndex = 2;
            this.chkMultipleSelectORDERBY.Text = "Multiple";
            this.chkMultipleSelectORDERBY.UseVisualStyleBackColor = true;
            this.chkMultipleSelectORDERBY.CheckedChanged += new System.EventHandler(this.chkMultipleSelectORDERBY_CheckedChanged);
            // 
            // tvORDERBY
            // 
            this.tvORDERBY.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tvORDERBY.HideSelection = false;
            this.tvORDERBY.ImageIndex = 0;
            this.tvORDERBY.ImageList = this.imgIcons;
            this.tvORDERBY.Location = new System.Drawing.Point(3, 24);
            this.tvORDERBY.Name = "tvORDERBY";
            this.tvORDERBY.SelectedImageIndex = 0;
            this.tvORDERBY.Size = new System.Drawing.Size(250, 136);
            this.tvORDERBY.TabIndex = 1;
            this.tvORDERBY.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvORDERBY_AfterSelect);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(3, 6);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(100, 13);
            this.label24.TabIndex = 0;
            this.label24.Text = "Tables / Columns:";
            // 
            // tpHAVINGclause
            // 
            this.tpHAVINGclause.Controls.Add(this.splitHavingClause);
            this.tpHAVINGclause.Controls.Add(this.panel7);
            this.tpHAVINGclause.Location = new System.Drawing.Point(4, 22);
            this.tpHAVINGclause.Name = "tpHAVINGclause";
            this.tpHAVINGclause.Padding = new System.Windows.Forms.Padding(3);
            this.tpHAVINGclause.Size = new System.Drawing.Size(642, 510);
            this.tpHAVINGclause.TabIndex = 4;
            this.tpHAVINGclause.Text = "HAVING";
            this.tpHAVINGclause.UseVisualStyleBackColor = true;
            // 
            // splitHavingClause
            // 
            this.splitHavingClause.Enabled = false;
            this.splitHavingClause.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitHavingClause.Location = new System.Drawing.Point(0, 0);
            this.splitHavingClause.Name = "splitHavingClause";
            this.splitHavingClause.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.splitHavingClause.Panel1.Controls.Add(this.btnAddHaving);
            this.splitHavingClause.Panel1.Controls.Add(this.tvHavingTableObjects);
            this.splitHavingClause.Panel1.Controls.Add(this.label17);
            this.splitHavingClause.Panel2.Controls.Add(this.rtbHavingCondition);
            this.splitHavingClause.Panel2.Controls.Add(this.panel6);
            this.splitHavingClause.Size = new System.Drawing.Size(636, 464);
            this.splitHavingClause.SplitterDistance = 208;
            this.splitHavingClause.TabIndex = 0;
            // 
            // rtbHavingCondition
            // 
            this.rtbHavingCondition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbHavingCondition.DetectUrls = false;
            this.rtbHavingCondition.Location = new System.Drawing.Point(0, 62);
            this.rtbHavingCondition.Name = "rtbHavingCondition";
            this.rtbHavingCondition.Size = new System.Drawing.Size(420, 402);
            this.rtbHavingCondition.TabIndex = 1;
            this.rtbHavingCondition.Text = "";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.label14);
            this.panel6.Controls.Add(this.btnHavingBracket);
            this.panel6.Controls.Add(this.btnHavingOR);
            this.panel6.Controls.Add(this.btnHavingAND);
            this.panel6.Controls.Add(this.btnAddHavingSQLFunction);
            this.panel6.Controls.Add(this.cboHavingSQLFunction);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(420, 62);
            this.panel6.TabIndex = 0;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(200, 39);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(100, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "HAVING condition:";
            // 
            // btnHavingBracket
            // 
            this.btnHavingBracket.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHavingBracket.Location = new System.Drawing.Point(133, 34);
            this.btnHavingBracket.Name = "btnHavingBracket";
            this.btnHavingBracket.Size = new System.Drawing.Size(60, 23);
            this.btnHavingBracket.TabIndex = 4;
            this.btnHavingBracket.Text = "( )";
            this.btnHavingBracket.UseVisualStyleBackColor = true;
            this.btnHavingBracket.Click += new System.EventHandler(this.btnHavingBracket_Click);
            // 
            // btnHavingOR
            // 
            this.btnHavingOR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHavingOR.Location = new System.Drawing.Point(68, 34);
            this.btnHavingOR.Name = "btnHavingOR";
            this.btnHavingOR.Size = new System.Drawing.Size(60, 23);
            this.btnHavingOR.TabIndex = 3;
            this.btnHavingOR.Text = "OR";
            this.btnHavingOR.UseVisualStyleBackColor = true;
            this.btnHavingOR.Click += new System.EventHandler(this.btnHavingOR_Click);
            // 
            // btnHavingAND
            // 
            this.btnHavingAND.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHavingAND.Location = new System.Drawing.Point(3, 34);
            this.btnHavingAND.Name = "btnHavingAND";
            this.btnHavingAND.Size = new System.Drawing.Size(60, 23);
            this.btnHavingAND.TabIndex = 2;
            this.btnHavingAND.Text = "AND";
            this.btnHavingAND.UseVisualStyleBackColor = true;
            this.btnHavingAND.Click += new System.EventHandler(this.btnHavingAND_Click);
            // 
            // btnAddHavingSQLFunction
            // 
            this.btnAddHavingSQLFunction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddHavingSQLFunction.Location = new System.Drawing.Point(208, 7);
            this.btnAddHavingSQLFunction.Name = "btnAddHavingSQLFunction";
            this.btnAddHavingSQLFunction.Size = new System.Drawing.Size(85, 23);
            this.btnAddHavingSQLFunction.TabIndex = 1;
            this.btnAddHavingSQLFunction.Text = "Add Function";
            this.btnAddHavingSQLFunction.UseVisualStyleBackColor = true;
            this.btnAddHavingSQLFunction.Click += new System.EventHandler(this.btnAddHavingSQLFunction_Click);
            // 
            // cboHavingSQLFunction
            // 
            this.cboHavingSQLFunction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.cboHavingSQLFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHavingSQLFunction.FormattingEnabled = true;
            this.cboHavingSQLFunction.Location = new System.Drawing.Point(3, 8);
            this.cboHavingSQLFunction.Name = "cboHavingSQLFunction";
            this.cboHavingSQLFunction.Size = new System.Drawing.Size(200, 21);
            this.cboHavingSQLFunction.TabIndex = 0;
            // 
            // btnAddHaving
            // 
            this.btnAddHaving.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddHaving.Location = new System.Drawing.Point(128, 432);
            this.btnAddHaving.Name = "btnAddHaving";
            this.btnAddHaving.Size = new System.Drawing.Size(75, 23);
            this.btnAddHaving.TabIndex = 2;
            this.btnAddHaving.Text = "Add";
            this.btnAddHaving.UseVisualStyleBackColor = true;
            this.btnAddHaving.Click += new System.EventHandler(this.btnAddHaving_Click);
            // 
            // tvHavingTableObjects
            // 
            this.tvHavingTableObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tvHavingTableObjects.HideSelection = false;
            this.tvHavingTableObjects.ImageIndex = 0;
            this.tvHavingTableObjects.ImageList = this.imgIcons;
            this.tvHavingTableObjects.Location = new System.Drawing.Point(3, 24);
            this.tvHavingTableObjects.Name = "tvHavingTableObjects";
            this.tvHavingTableObjects.SelectedImageIndex = 0;
            this.tvHavingTableObjects.Size = new System.Drawing.Size(200, 400);
            this.tvHavingTableObjects.TabIndex = 1;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(3, 6);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(100, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "Tables / Columns:";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.lblHavingGroupBy);
            this.panel7.Controls.Add(this.label19);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(636, 40);
            this.panel7.TabIndex = 0;
            // 
            // lblHavingGroupBy
            // 
            this.lblHavingGroupBy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHavingGroupBy.Location = new System.Drawing.Point(70, 6);
            this.lblHavingGroupBy.Name = "lblHavingGroupBy";
            this.lblHavingGroupBy.Size = new System.Drawing.Size(560, 30);
            this.lblHavingGroupBy.TabIndex = 1;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(3, 6);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(100, 13);
            this.label19.TabIndex = 0;
            this.label19.Text = "GROUP BY:";
            // 
            // tpGROUPBYClause
            // 
            this.tpGROUPBYClause.Controls.Add(this.btnGroupByMoveDown);
            this.tpGROUPBYClause.Controls.Add(this.btnGroupByMoveUp);
            this.tpGROUPBYClause.Controls.Add(this.lvGroupBySelected);
            this.tpGROUPBYClause.Controls.Add(this.label16);
            this.tpGROUPBYClause.Controls.Add(this.btnRemoveAllGroupBy);
            this.tpGROUPBYClause.Controls.Add(this.btnRemoveGroupBy);
            this.tpGROUPBYClause.Controls.Add(this.btnAddAllGroupBy);
            this.tpGROUPBYClause.Controls.Add(this.btnAddGroupBy);
            this.tpGROUPBYClause.Controls.Add(this.tvGroupByAvailable);
            this.tpGROUPBYClause.Controls.Add(this.label15);
            this.tpGROUPBYClause.Location = new System.Drawing.Point(4, 22);
            this.tpGROUPBYClause.Name = "tpGROUPBYClause";
            this.tpGROUPBYClause.Padding = new System.Windows.Forms.Padding(3);
            this.tpGROUPBYClause.Size = new System.Drawing.Size(642, 510);
            this.tpGROUPBYClause.TabIndex = 3;
            this.tpGROUPBYClause.Text = "GROUP BY";
            this.tpGROUPBYClause.UseVisualStyleBackColor = true;
            // 
            // btnGroupByMoveDown
            // 
            this.btnGroupByMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGroupByMoveDown.Enabled = false;
            this.btnGroupByMoveDown.Location = new System.Drawing.Point(558, 55);
            this.btnGroupByMoveDown.Name = "btnGroupByMoveDown";
            this.btnGroupByMoveDown.Size = new System.Drawing.Size(75, 23);
            this.btnGroupByMoveDown.TabIndex = 8;
            this.btnGroupByMoveDown.Text = "Down";
            this.btnGroupByMoveDown.UseVisualStyleBackColor = true;
            this.btnGroupByMoveDown.Click += new System.EventHandler(this.btnGroupByMoveDown_Click);
            // 
            // btnGroupByMoveUp
            // 
            this.btnGroupByMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGroupByMoveUp.Enabled = false;
            this.btnGroupByMoveUp.Location = new System.Drawing.Point(558, 26);
            this.btnGroupByMoveUp.Name = "btnGroupByMoveUp";
            this.btnGroupByMoveUp.Size = new System.Drawing.Size(75, 23);
            this.btnGroupByMoveUp.TabIndex = 7;
            this.btnGroupByMoveUp.Text = "Up";
            this.btnGroupByMoveUp.UseVisualStyleBackColor = true;
            this.btnGroupByMoveUp.Click += new System.EventHandler(this.btnGroupByMoveUp_Click);
            // 
            // lvGroupBySelected
            // 
            this.lvGroupBySelected.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lvGroupBySelected.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3});
            this.lvGroupBySelected.FullRowSelect = true;
            this.lvGroupBySelected.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvGroupBySelected.HideSelection = false;
            this.lvGroupBySelected.Location = new System.Drawing.Point(322, 26);
            this.lvGroupBySelected.Name = "lvGroupBySelected";
            this.lvGroupBySelected.Size = new System.Drawing.Size(230, 470);
            this.lvGroupBySelected.TabIndex = 6;
            this.lvGroupBySelected.UseCompatibleStateImageBehavior = false;
            this.lvGroupBySelected.View = System.Windows.Forms.View.Details;
            this.lvGroupBySelected.SelectedIndexChanged += new System.EventHandler(this.lvGroupBySelected_SelectedIndexChanged);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Column";
            this.columnHeader3.Width = 200;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(322, 8);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(100, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "GROUP BY Columns:";
            // 
            // btnRemoveAllGroupBy
            // 
            this.btnRemoveAllGroupBy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemoveAllGroupBy.Enabled = false;
            this.btnRemoveAllGroupBy.Location = new System.Drawing.Point(274, 210);
            this.btnRemoveAllGroupBy.Name = "btnRemoveAllGroupBy";
            this.btnRemoveAllGroupBy.Size = new System.Drawing.Size(40, 23);
            this.btnRemoveAllGroupBy.TabIndex = 5;
            this.btnRemoveAllGroupBy.Text = "<<";
            this.btnRemoveAllGroupBy.UseVisualStyleBackColor = true;
            this.btnRemoveAllGroupBy.Click += new System.EventHandler(this.btnRemoveAllGroupBy_Click);
            // 
            // btnRemoveGroupBy
            // 
            this.btnRemoveGroupBy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemoveGroupBy.Enabled = false;
            this.btnRemoveGroupBy.Location = new System.Drawing.Point(274, 180);
            this.btnRemoveGroupBy.Name = "btnRemoveGroupBy";
            this.btnRemoveGroupBy.Size = new System.Drawing.Size(40, 23);
            this.btnRemoveGroupBy.TabIndex = 4;
            this.btnRemoveGroupBy.Text = "<";
            this.btnRemoveGroupBy.UseVisualStyleBackColor = true;
            this.btnRemoveGroupBy.Click += new System.EventHandler(this.btnRemoveGroupBy_Click);
            // 
            // btnAddAllGroupBy
            // 
            this.btnAddAllGroupBy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddAllGroupBy.Location = new System.Drawing.Point(274, 150);
            this.btnAddAllGroupBy.Name = "btnAddAllGroupBy";
            this.btnAddAllGroupBy.Size = new System.Drawing.Size(40, 23);
            this.btnAddAllGroupBy.TabIndex = 3;
            this.btnAddAllGroupBy.Text = ">>";
            this.btnAddAllGroupBy.UseVisualStyleBackColor = true;
            this.btnAddAllGroupBy.Click += new System.EventHandler(this.btnAddAllGroupBy_Click);
            // 
            // btnAddGroupBy
            // 
            this.btnAddGroupBy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddGroupBy.Enabled = false;
            this.btnAddGroupBy.Location = new System.Drawing.Point(274, 120);
            this.btnAddGroupBy.Name = "btnAddGroupBy";
            this.btnAddGroupBy.Size = new System.Drawing.Size(40, 23);
            this.btnAddGroupBy.TabIndex = 2;
            this.btnAddGroupBy.Text = ">";
            this.btnAddGroupBy.UseVisualStyleBackColor = true;
            this.btnAddGroupBy.Click += new System.EventHandler(this.btnAddGroupBy_Click);
            // 
            // tvGroupByAvailable
            // 
            this.tvGroupByAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.tvGroupByAvailable.HideSelection = false;
            this.tvGroupByAvailable.ImageIndex = 0;
            this.tvGroupByAvailable.ImageList = this.imgIcons;
            this.tvGroupByAvailable.Location = new System.Drawing.Point(6, 26);
            this.tvGroupByAvailable.Name = "tvGroupByAvailable";
            this.tvGroupByAvailable.SelectedImageIndex = 0;
            this.tvGroupByAvailable.Size = new System.Drawing.Size(260, 470);
            this.tvGroupByAvailable.TabIndex = 1;
            this.tvGroupByAvailable.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvGroupByAvailable_AfterSelect);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 8);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(100, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Available Columns:";
            // 
            // tpWHEREclause
            // 
            this.tpWHEREclause.Controls.Add(this.splitContainer4);
            this.tpWHEREclause.Location = new System.Drawing.Point(4, 22);
            this.tpWHEREclause.Name = "tpWHEREclause";
            this.tpWHEREclause.Padding = new System.Windows.Forms.Padding(3);
            this.tpWHEREclause.Size = new System.Drawing.Size(642, 510);
            this.tpWHEREclause.TabIndex = 2;
            this.tpWHEREclause.Text = "WHERE";
            this.tpWHEREclause.UseVisualStyleBackColor = true;
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.splitContainer4.Panel1.Controls.Add(this.btnAddWhereCondition);
            this.splitContainer4.Panel1.Controls.Add(this.tvWHERECondition);
            this.splitContainer4.Panel1.Controls.Add(this.label13);
            this.splitContainer4.Panel2.Controls.Add(this.rtbWHERECondition);
            this.splitContainer4.Panel2.Controls.Add(this.panel1);
            this.splitContainer4.Size = new System.Drawing.Size(636, 504);
            this.splitContainer4.SplitterDistance = 208;
            this.splitContainer4.TabIndex = 0;
            // 
            // rtbWHERECondition
            // 
            this.rtbWHERECondition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbWHERECondition.DetectUrls = false;
            this.rtbWHERECondition.Location = new System.Drawing.Point(0, 62);
            this.rtbWHERECondition.Name = "rtbWHERECondition";
            this.rtbWHERECondition.Size = new System.Drawing.Size(420, 442);
            this.rtbWHERECondition.TabIndex = 1;
            this.rtbWHERECondition.Text = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.btnWHEREBracket);
            this.panel1.Controls.Add(this.btnWHERE_OR);
            this.panel1.Controls.Add(this.btnWHERE_AND);
            this.panel1.Controls.Add(this.btnMoveSQLFunction);
            this.panel1.Controls.Add(this.cboWHERESQLFunctions);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(420, 62);
            this.panel1.TabIndex = 0;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(200, 39);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(100, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "WHERE condition:";
            // 
            // btnWHEREBracket
            // 
            this.btnWHEREBracket.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnWHEREBracket.Location = new System.Drawing.Point(133, 34);
            this.btnWHEREBracket.Name = "btnWHEREBracket";
            this.btnWHEREBracket.Size = new System.Drawing.Size(60, 23);
            this.btnWHEREBracket.TabIndex = 4;
            this.btnWHEREBracket.Text = "( )";
            this.btnWHEREBracket.UseVisualStyleBackColor = true;
            this.btnWHEREBracket.Click += new System.EventHandler(this.btnWHEREBracket_Click);
            // 
            // btnWHERE_OR
            // 
            this.btnWHERE_OR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnWHERE_OR.Location = new System.Drawing.Point(68, 34);
            this.btnWHERE_OR.Name = "btnWHERE_OR";
            this.btnWHERE_OR.Size = new System.Drawing.Size(60, 23);
            this.btnWHERE_OR.TabIndex = 3;
            this.btnWHERE_OR.Text = "OR";
            this.btnWHERE_OR.UseVisualStyleBackColor = true;
            this.btnWHERE_OR.Click += new System.EventHandler(this.btnWHERE_OR_Click);
            // 
            // btnWHERE_AND
            // 
            this.btnWHERE_AND.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnWHERE_AND.Location = new System.Drawing.Point(3, 34);
            this.btnWHERE_AND.Name = "btnWHERE_AND";
            this.btnWHERE_AND.Size = new System.Drawing.Size(60, 23);
            this.btnWHERE_AND.TabIndex = 2;
            this.btnWHERE_AND.Text = "AND";
            this.btnWHERE_AND.UseVisualStyleBackColor = true;
            this.btnWHERE_AND.Click += new System.EventHandler(this.btnWHERE_AND_Click);
            // 
            // btnMoveSQLFunction
            // 
            this.btnMoveSQLFunction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMoveSQLFunction.Location = new System.Drawing.Point(208, 7);
            this.btnMoveSQLFunction.Name = "btnMoveSQLFunction";
            this.btnMoveSQLFunction.Size = new System.Drawing.Size(85, 23);
            this.btnMoveSQLFunction.TabIndex = 1;
            this.btnMoveSQLFunction.Text = "Add Function";
            this.btnMoveSQLFunction.UseVisualStyleBackColor = true;
            this.btnMoveSQLFunction.Click += new System.EventHandler(this.btnMoveSQLFunction_Click);
            // 
            // cboWHERESQLFunctions
            // 
            this.cboWHERESQLFunctions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.cboWHERESQLFunctions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWHERESQLFunctions.FormattingEnabled = true;
            this.cboWHERESQLFunctions.Location = new System.Drawing.Point(3, 8);
            this.cboWHERESQLFunctions.Name = "cboWHERESQLFunctions";
            this.cboWHERESQLFunctions.Size = new System.Drawing.Size(200, 21);
            this.cboWHERESQLFunctions.TabIndex = 0;
            // 
            // btnAddWhereCondition
            // 
            this.btnAddWhereCondition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddWhereCondition.Enabled = false;
            this.btnAddWhereCondition.Location = new System.Drawing.Point(128, 472);
            this.btnAddWhereCondition.Name = "btnAddWhereCondition";
            this.btnAddWhereCondition.Size = new System.Drawing.Size(75, 23);
            this.btnAddWhereCondition.TabIndex = 2;
            this.btnAddWhereCondition.Text = "Add";
            this.btnAddWhereCondition.UseVisualStyleBackColor = true;
            this.btnAddWhereCondition.Click += new System.EventHandler(this.btnAddWhereCondition_Click);
            // 
            // tvWHERECondition
            // 
            this.tvWHERECondition.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tvWHERECondition.HideSelection = false;
            this.tvWHERECondition.ImageIndex = 0;
            this.tvWHERECondition.ImageList = this.imgIcons;
            this.tvWHERECondition.Location = new System.Drawing.Point(3, 24);
            this.tvWHERECondition.Name = "tvWHERECondition";
            this.tvWHERECondition.SelectedImageIndex = 0;
            this.tvWHERECondition.Size = new System.Drawing.Size(200, 440);
            this.tvWHERECondition.TabIndex = 1;
            this.tvWHERECondition.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvWHERECondition_AfterSelect);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(3, 6);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(100, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "Tables / Columns:";
            // 
            // tpSELECTclause
            // 
            this.tpSELECTclause.Controls.Add(this.splitContainer1);
            this.tpSELECTclause.Location = new System.Drawing.Point(4, 22);
            this.tpSELECTclause.Name = "tpSELECTclause";
            this.tpSELECTclause.Padding = new System.Windows.Forms.Padding(3);
            this.tpSELECTclause.Size = new System.Drawing.Size(642, 510);
            this.tpSELECTclause.TabIndex = 1;
            this.tpSELECTclause.Text = "SELECT";
            this.tpSELECTclause.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.groupBox3);
            this.splitContainer1.Panel1.Controls.Add(this.chkDistinct);
            this.splitContainer1.Panel1.Controls.Add(this.btnRemoveColumns);
            this.splitContainer1.Panel1.Controls.Add(this.btnColumnMoveDown);
            this.splitContainer1.Panel1.Controls.Add(this.btnColumnMoveUp);
            this.splitContainer1.Panel1.Controls.Add(this.lvSelectColumnsList);
            this.splitContainer1.Panel1.Controls.Add(this.label3);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Size = new System.Drawing.Size(636, 504);
            this.splitContainer1.SplitterDistance = 270;
            this.splitContainer1.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.nupTOPNValues);
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Location = new System.Drawing.Point(530, 146);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(100, 50);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Rows";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 21);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(100, 13);
            this.label23.TabIndex = 0;
            this.label23.Text = "TOP:";
            // 
            // nupTOPNValues
            // 
            this.nupTOPNValues.Location = new System.Drawing.Point(40, 18);
            this.nupTOPNValues.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nupTOPNValues.Name = "nupTOPNValues";
            this.nupTOPNValues.Size = new System.Drawing.Size(50, 21);
            this.nupTOPNValues.TabIndex = 1;
            // 
            // chkDistinct
            // 
            this.chkDistinct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkDistinct.AutoSize = true;
            this.chkDistinct.Location = new System.Drawing.Point(536, 120);
            this.chkDistinct.Name = "chkDistinct";
            this.chkDistinct.Size = new System.Drawing.Size(70, 17);
            this.chkDistinct.TabIndex = 5;
            this.chkDistinct.Text = "DISTINCT";
            this.chkDistinct.UseVisualStyleBackColor = true;
            // 
            // btnRemoveColumns
            // 
            this.btnRemoveColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveColumns.Enabled = false;
            this.btnRemoveColumns.Location = new System.Drawing.Point(530, 82);
            this.btnRemoveColumns.Name = "btnRemoveColumns";
            this.btnRemoveColumns.Size = new System.Drawing.Size(90, 23);
            this.btnRemoveColumns.TabIndex = 4;
            this.btnRemoveColumns.Text = "Remove";
            this.btnRemoveColumns.UseVisualStyleBackColor = true;
            this.btnRemoveColumns.Click += new System.EventHandler(this.btnRemoveColumns_Click);
            // 
            // btnColumnMoveDown
            // 
            this.btnColumnMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnColumnMoveDown.Enabled = false;
            this.btnColumnMoveDown.Location = new System.Drawing.Point(530, 53);
            this.btnColumnMoveDown.Name = "btnColumnMoveDown";
            this.btnColumnMoveDown.Size = new System.Drawing.Size(90, 23);
            this.btnColumnMoveDown.TabIndex = 3;
            this.btnColumnMoveDown.Text = "Down";
            this.btnColumnMoveDown.UseVisualStyleBackColor = true;
            this.btnColumnMoveDown.Click += new System.EventHandler(this.btnColumnMoveDown_Click);
            // 
            // btnColumnMoveUp
            // 
            this.btnColumnMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnColumnMoveUp.Enabled = false;
            this.btnColumnMoveUp.Location = new System.Drawing.Point(530, 24);
            this.btnColumnMoveUp.Name = "btnColumnMoveUp";
            this.btnColumnMoveUp.Size = new System.Drawing.Size(90, 23);
            this.btnColumnMoveUp.TabIndex = 2;
            this.btnColumnMoveUp.Text = "Up";
            this.btnColumnMoveUp.UseVisualStyleBackColor = true;
            this.btnColumnMoveUp.Click += new System.EventHandler(this.btnColumnMoveUp_Click);
            // 
            // lvSelectColumnsList
            // 
            this.lvSelectColumnsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lvSelectColumnsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvSelectColumnsList.FullRowSelect = true;
            this.lvSelectColumnsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvSelectColumnsList.HideSelection = false;
            this.lvSelectColumnsList.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            new System.Windows.Forms.ListViewItem("<Empty>")});
            this.lvSelectColumnsList.Location = new System.Drawing.Point(3, 24);
            this.lvSelectColumnsList.Name = "lvSelectColumnsList";
            this.lvSelectColumnsList.Size = new System.Drawing.Size(520, 240);
            this.lvSelectColumnsList.TabIndex = 1;
            this.lvSelectColumnsList.UseCompatibleStateImageBehavior = false;
            this.lvSelectColumnsList.View = System.Windows.Forms.View.Details;
            this.lvSelectColumnsList.SelectedIndexChanged += new System.EventHandler(this.lvSelectList_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Column / Expression";
            this.columnHeader1.Width = 490;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "SELECT List:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.splitSELECTExpPalette);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(636, 210);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Expression";
            // 
            // splitSELECTExpPalette
            // 
            this.splitSELECTExpPalette.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitSELECTExpPalette.Location = new System.Drawing.Point(0, 0);
            this.splitSELECTExpPalette.Name = "splitSELECTExpPalette";
            this.splitSELECTExpPalette.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.splitSELECTExpPalette.Panel1.Controls.Add(this.btnAddSELECTTableColumn);
            this.splitSELECTExpPalette.Panel1.Controls.Add(this.btnAddSELECTTableColumns);
            this.splitSELECTExpPalette.Panel1.Controls.Add(this.chkMultipleSELECTTabColumns);
            this.splitSELECTExpPalette.Panel1.Controls.Add(this.tvSELECTTableColumns);
            this.splitSELECTExpPalette.Panel1.Controls.Add(this.label10);
            this.splitSELECTExpPalette.Panel2.Controls.Add(this.btnValidateSELECTExpression);
            this.splitSELECTExpPalette.Panel2.Controls.Add(this.txtSELECTAlias);
            this.splitSELECTExpPalette.Panel2.Controls.Add(this.label18);
            this.splitSELECTExpPalette.Panel2.Controls.Add(this.txtSELECTExpression);
            this.splitSELECTExpPalette.Panel2.Controls.Add(this.label6);
            this.splitSELECTExpPalette.Panel2.Controls.Add(this.btnAddSELECTSQLFunction);
            this.splitSELECTExpPalette.Panel2.Controls.Add(this.cboSELECTSQLFunctions);
            this.splitSELECTExpPalette.Panel2.Controls.Add(this.label9);
            this.splitSELECTExpPalette.Size = new System.Drawing.Size(630, 190);
            this.splitSELECTExpPalette.SplitterDistance = 258;
            this.splitSELECTExpPalette.TabIndex = 0;
            // 
            // btnValidateSELECTExpression
            // 
            this.btnValidateSELECTExpression.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnValidateSELECTExpression.Location = new System.Drawing.Point(243, 136);
            this.btnValidateSELECTExpression.Name = "btnValidateSELECTExpression";
            this.btnValidateSELECTExpression.Size = new System.Drawing.Size(75, 23);
            this.btnValidateSELECTExpression.TabIndex = 5;
            this.btnValidateSELECTExpression.Text = "Validate";
            this.btnValidateSELECTExpression.UseVisualStyleBackColor = true;
            this.btnValidateSELECTExpression.Click += new System.EventHandler(this.btnValidateSELECTExpression_Click);
            // 
            // txtSELECTAlias
            // 
            this.txtSELECTAlias.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSELECTAlias.Location = new System.Drawing.Point(45, 138);
            this.txtSELECTAlias.Name = "txtSELECTAlias";
            this.txtSELECTAlias.Size = new System.Drawing.Size(180, 21);
            this.txtSELECTAlias.TabIndex = 4;
            // 
            // label18
            // 
            this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(3, 141);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(100, 13);
            this.label18.TabIndex = 0;
            this.label18.Text = "Alias:";
            // 
            // txtSELECTExpression
            // 
            this.txtSELECTExpression.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSELECTExpression.Location = new System.Drawing.Point(3, 66);
            this.txtSELECTExpression.Multiline = true;
            this.txtSELECTExpression.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSELECTExpression.Name = "txtSELECTExpression";
            this.txtSELECTExpression.Size = new System.Drawing.Size(315, 64);
            this.txtSELECTExpression.TabIndex = 3;
            this.txtSELECTExpression.Leave += new System.EventHandler(this.txtSELECTExpression_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Expression:";
            // 
            // btnAddSELECTSQLFunction
            // 
            this.btnAddSELECTSQLFunction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddSELECTSQLFunction.Enabled = false;
            this.btnAddSELECTSQLFunction.Location = new System.Drawing.Point(258, 21);
            this.btnAddSELECTSQLFunction.Name = "btnAddSELECTSQLFunction";
            this.btnAddSELECTSQLFunction.Size = new System.Drawing.Size(60, 23);
            this.btnAddSELECTSQLFunction.TabIndex = 2;
            this.btnAddSELECTSQLFunction.Text = "Add";
            this.btnAddSELECTSQLFunction.UseVisualStyleBackColor = true;
            this.btnAddSELECTSQLFunction.Click += new System.EventHandler(this.btnAddFunctionToSELECTList_Click);
            // 
            // cboSELECTSQLFunctions
            // 
            this.cboSELECTSQLFunctions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboSELECTSQLFunctions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSELECTSQLFunctions.FormattingEnabled = true;
            this.cboSELECTSQLFunctions.Location = new System.Drawing.Point(3, 22);
            this.cboSELECTSQLFunctions.Name = "cboSELECTSQLFunctions";
            this.cboSELECTSQLFunctions.Size = new System.Drawing.Size(250, 21);
            this.cboSELECTSQLFunctions.TabIndex = 1;
            this.cboSELECTSQLFunctions.SelectedIndexChanged += new System.EventHandler(this.cboSELECTListFunctions_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 6);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "SQL Function:";
            // 
            // btnAddSELECTTableColumn
            // 
            this.btnAddSELECTTableColumn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddSELECTTableColumn.Enabled = false;
            this.btnAddSELECTTableColumn.Location = new System.Drawing.Point(178, 163);
            this.btnAddSELECTTableColumn.Name = "btnAddSELECTTableColumn";
            this.btnAddSELECTTableColumn.Size = new System.Drawing.Size(75, 23);
            this.btnAddSELECTTableColumn.TabIndex = 4;
            this.btnAddSELECTTableColumn.Text = "Add";
            this.btnAddSELECTTableColumn.UseVisualStyleBackColor = true;
            this.btnAddSELECTTableColumn.Click += new System.EventHandler(this.btnAddObjectToSELECTList_Click);
            // 
            // btnAddSELECTTableColumns
            // 
            this.btnAddSELECTTableColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddSELECTTableColumns.Enabled = false;
            this.btnAddSELECTTableColumns.Location = new System.Drawing.Point(96, 163);
            this.btnAddSELECTTableColumns.Name = "btnAddSELECTTableColumns";
            this.btnAddSELECTTableColumns.Size = new System.Drawing.Size(80, 23);
            this.btnAddSELECTTableColumns.TabIndex = 3;
            this.btnAddSELECTTableColumns.Text = "Add Checked";
            this.btnAddSELECTTableColumns.UseVisualStyleBackColor = true;
            this.btnAddSELECTTableColumns.Click += new System.EventHandler(this.btnAddSELECTDirectly_Click);
            // 
            // chkMultipleSELECTTabColumns
            // 
            this.chkMultipleSELECTTabColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkMultipleSELECTTabColumns.AutoSize = true;
            this.chkMultipleSELECTTabColumns.Location = new System.Drawing.Point(3, 166);
            this.chkMultipleSELECTTabColumns.Name = "chkMultipleSELECTTabColumns";
            this.chkMultipleSELECTTabColumns.Size = new System.Drawing.Size(70, 17);
            this.chkMultipleSELECTTabColumns.TabIndex = 2;
            this.chkMultipleSELECTTabColumns.Text = "Multiple";
            this.chkMultipleSELECTTabColumns.UseVisualStyleBackColor = true;
            this.chkMultipleSELECTTabColumns.CheckedChanged += new System.EventHandler(this.chkMultipleSELECTObject_CheckedChanged);
            // 
            // tvSELECTTableColumns
            // 
            this.tvSELECTTableColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tvSELECTTableColumns.HideSelection = false;
            this.tvSELECTTableColumns.ImageIndex = 0;
            this.tvSELECTTableColumns.ImageList = this.imgIcons;
            this.tvSELECTTableColumns.Location = new System.Drawing.Point(3, 24);
            this.tvSELECTTableColumns.Name = "tvSELECTTableColumns";
            this.tvSELECTTableColumns.SelectedImageIndex = 0;
            this.tvSELECTTableColumns.Size = new System.Drawing.Size(250, 136);
            this.tvSELECTTableColumns.TabIndex = 1;
            this.tvSELECTTableColumns.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvSELECTExpressionPalette_AfterSelect);
            this.tvSELECTTableColumns.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvSELECTExpressionPalette_AfterCheck);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 6);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(100, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Tables / Columns:";
            // 
            // tpFROMclause
            // 
            this.tpFROMclause.Controls.Add(this.label5);
            this.tpFROMclause.Controls.Add(this.btnEditQuery);
            this.tpFROMclause.Controls.Add(this.btnAddQuery);
            this.tpFROMclause.Controls.Add(this.label4);
            this.tpFROMclause.Controls.Add(this.btnEditJoin);
            this.tpFROMclause.Controls.Add(this.btnJoin);
            this.tpFROMclause.Controls.Add(this.label2);
            this.tpFROMclause.Controls.Add(this.txtFROMClauseAlias);
            this.tpFROMclause.Controls.Add(this.label1);
            this.tpFROMclause.Controls.Add(this.tvFROMClauseSelected);
            this.tpFROMclause.Controls.Add(this.label8);
            this.tpFROMclause.Controls.Add(this.btnFROMClauseRemoveAllTables);
            this.tpFROMclause.Controls.Add(this.btnFROMClauseRemoveTable);
            this.tpFROMclause.Controls.Add(this.btnAddAllFromTables);
            this.tpFROMclause.Controls.Add(this.btnAddFROMAdd);
            this.tpFROMclause.Controls.Add(this.tvFROMClauseAvailable);
            this.tpFROMclause.Controls.Add(this.panel8);
            this.tpFROMclause.Controls.Add(this.label7);
            this.tpFROMclause.Location = new System.Drawing.Point(4, 22);
            this.tpFROMclause.Name = "tpFROMclause";
            this.tpFROMclause.Padding = new System.Windows.Forms.Padding(3);
            this.tpFROMclause.Size = new System.Drawing.Size(642, 510);
            this.tpFROMclause.TabIndex = 0;
            this.tpFROMclause.Text = "FROM";
            this.tpFROMclause.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(312, 478);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Ctrl+click two tables to join them.";
            // 
            // btnEditQuery
            // 
            this.btnEditQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEditQuery.Enabled = false;
            this.btnEditQuery.Location = new System.Drawing.Point(461, 446);
            this.btnEditQuery.Name = "btnEditQuery";
            this.btnEditQuery.Size = new System.Drawing.Size(75, 23);
            this.btnEditQuery.TabIndex = 12;
            this.btnEditQuery.Text = "Edit Query";
            this.btnEditQuery.UseVisualStyleBackColor = true;
            this.btnEditQuery.Click += new System.EventHandler(this.btnEditQuery_Click);
            // 
            // btnAddQuery
            // 
            this.btnAddQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddQuery.Location = new System.Drawing.Point(380, 446);
            this.btnAddQuery.Name = "btnAddQuery";
            this.btnAddQuery.Size = new System.Drawing.Size(75, 23);
            this.btnAddQuery.TabIndex = 11;
            this.btnAddQuery.Text = "Add Query";
            this.btnAddQuery.UseVisualStyleBackColor = true;
            this.btnAddQuery.Click += new System.EventHandler(this.btnAddQuery_Click);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(312, 451);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Sub Query:";
            // 
            // btnEditJoin
            // 
            this.btnEditJoin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEditJoin.Enabled = false;
            this.btnEditJoin.Location = new System.Drawing.Point(461, 418);
            this.btnEditJoin.Name = "btnEditJoin";
            this.btnEditJoin.Size = new System.Drawing.Size(75, 23);
            this.btnEditJoin.TabIndex = 10;
            this.btnEditJoin.Text = "Edit Join";
            this.btnEditJoin.UseVisualStyleBackColor = true;
            this.btnEditJoin.Click += new System.EventHandler(this.btnEditJoin_Click);
            // 
            // btnJoin
            // 
            this.btnJoin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnJoin.Enabled = false;
            this.btnJoin.Location = new System.Drawing.Point(380, 418);
            this.btnJoin.Name = "btnJoin";
            this.btnJoin.Size = new System.Drawing.Size(75, 23);
            this.btnJoin.TabIndex = 9;
            this.btnJoin.Text = "Join";
            this.btnJoin.UseVisualStyleBackColor = true;
            this.btnJoin.Click += new System.EventHandler(this.btnJoin_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(312, 423);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Join:";
            // 
            // txtFROMClauseAlias
            // 
            this.txtFROMClauseAlias.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtFROMClauseAlias.Enabled = false;
            this.txtFROMClauseAlias.Location = new System.Drawing.Point(380, 390);
            this.txtFROMClauseAlias.Name = "txtFROMClauseAlias";
            this.txtFROMClauseAlias.Size = new System.Drawing.Size(160, 21);
            this.txtFROMClauseAlias.TabIndex = 8;
            this.txtFROMClauseAlias.Leave += new System.EventHandler(this.txtFROMClauseAlias_Leave);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(312, 393);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Alias:";
            // 
            // tvFROMClauseSelected
            // 
            this.tvFROMClauseSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tvFROMClauseSelected.HideSelection = false;
            this.tvFROMClauseSelected.ImageIndex = 0;
            this.tvFROMClauseSelected.ImageList = this.imgIcons;
            this.tvFROMClauseSelected.Location = new System.Drawing.Point(312, 26);
            this.tvFROMClauseSelected.Name = "tvFROMClauseSelected";
            this.tvFROMClauseSelected.SelectedImageIndex = 0;
            this.tvFROMClauseSelected.Size = new System.Drawing.Size(324, 356);
            this.tvFROMClauseSelected.TabIndex = 7;
            this.tvFROMClauseSelected.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvFROMClauseSelected_AfterSelect);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(312, 8);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Selected Tables:";
            // 
            // btnFROMClauseRemoveAllTables
            // 
            this.btnFROMClauseRemoveAllTables.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFROMClauseRemoveAllTables.Enabled = false;
            this.btnFROMClauseRemoveAllTables.Location = new System.Drawing.Point(264, 210);
            this.btnFROMClauseRemoveAllTables.Name = "btnFROMClauseRemoveAllTables";
            this.btnFROMClauseRemoveAllTables.Size = new System.Drawing.Size(40, 23);
            this.btnFROMClauseRemoveAllTables.TabIndex = 6;
            this.btnFROMClauseRemoveAllTables.Text = "<<";
            this.btnFROMClauseRemoveAllTables.UseVisualStyleBackColor = true;
            this.btnFROMClauseRemoveAllTables.Click += new System.EventHandler(this.btnFROMClauseRemoveAllTables_Click);
            // 
            // btnFROMClauseRemoveTable
            // 
            this.btnFROMClauseRemoveTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFROMClauseRemoveTable.Enabled = false;
            this.btnFROMClauseRemoveTable.Location = new System.Drawing.Point(264, 180);
            this.btnFROMClauseRemoveTable.Name = "btnFROMClauseRemoveTable";
            this.btnFROMClauseRemoveTable.Size = new System.Drawing.Size(40, 23);
            this.btnFROMClauseRemoveTable.TabIndex = 5;
            this.btnFROMClauseRemoveTable.Text = "<";
            this.btnFROMClauseRemoveTable.UseVisualStyleBackColor = true;
            this.btnFROMClauseRemoveTable.Click += new System.EventHandler(this.btnFROMClauseRemoveTable_Click);
            // 
            // btnAddAllFromTables
            // 
            this.btnAddAllFromTables.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddAllFromTables.Location = new System.Drawing.Point(264, 150);
            this.btnAddAllFromTables.Name = "btnAddAllFromTables";
            this.btnAddAllFromTables.Size = new System.Drawing.Size(40, 23);
            this.btnAddAllFromTables.TabIndex = 4;
            this.btnAddAllFromTables.Text = ">>";
            this.btnAddAllFromTables.UseVisualStyleBackColor = true;
            this.btnAddAllFromTables.Click += new System.EventHandler(this.btnAddAllFromTables_Click);
            // 
            // btnAddFROMAdd
            // 
            this.btnAddFROMAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddFROMAdd.Location = new System.Drawing.Point(264, 120);
            this.btnAddFROMAdd.Name = "btnAddFROMAdd";
            this.btnAddFROMAdd.Size = new System.Drawing.Size(40, 23);
            this.btnAddFROMAdd.TabIndex = 3;
            this.btnAddFROMAdd.Text = ">";
            this.btnAddFROMAdd.UseVisualStyleBackColor = true;
            this.btnAddFROMAdd.Click += new System.EventHandler(this.btnFROMClauseAddTable_Click);
            // 
            // tvFROMClauseAvailable
            // 
            this.tvFROMClauseAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.tvFROMClauseAvailable.HideSelection = false;
            this.tvFROMClauseAvailable.ImageIndex = 0;
            this.tvFROMClauseAvailable.ImageList = this.imgIcons;
            this.tvFROMClauseAvailable.Location = new System.Drawing.Point(6, 54);
            this.tvFROMClauseAvailable.Name = "tvFROMClauseAvailable";
            this.tvFROMClauseAvailable.SelectedImageIndex = 0;
            this.tvFROMClauseAvailable.Size = new System.Drawing.Size(250, 446);
            this.tvFROMClauseAvailable.TabIndex = 2;
            this.tvFROMClauseAvailable.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvFROMClauseAvailable_AfterExpand);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.btnNext);
            this.panel8.Controls.Add(this.btnPrevious);
            this.panel8.Controls.Add(this.txtSearchFromTables);
            this.panel8.Location = new System.Drawing.Point(6, 26);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(250, 24);
            this.panel8.TabIndex = 1;
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Location = new System.Drawing.Point(224, 0);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(26, 23);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = ">";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrevious.Location = new System.Drawing.Point(196, 0);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(26, 23);
            this.btnPrevious.TabIndex = 1;
            this.btnPrevious.Text = "<";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // txtSearchFromTables
            // 
            this.txtSearchFromTables.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearchFromTables.Location = new System.Drawing.Point(0, 1);
            this.txtSearchFromTables.Name = "txtSearchFromTables";
            this.txtSearchFromTables.Size = new System.Drawing.Size(192, 21);
            this.txtSearchFromTables.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Available Tables:";
            // 
            // QueryBuilder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "QueryBuilder";
            this.Size = new System.Drawing.Size(800, 561);
            this.Load += new System.EventHandler(this.QueryBuilder_Load);
            this.Resize += new System.EventHandler(this.QueryBuilder_Resize);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.tpFROMclause.ResumeLayout(false);
            this.tpFROMclause.PerformLayout();
            this.splitSELECTExpPalette.Panel1.ResumeLayout(false);
            this.splitSELECTExpPalette.Panel1.PerformLayout();
            this.splitSELECTExpPalette.Panel2.ResumeLayout(false);
            this.splitSELECTExpPalette.Panel2.PerformLayout();
            this.splitSELECTExpPalette.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.tpSELECTclause.ResumeLayout(false);
            this.tpSELECTclause.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel1.PerformLayout();
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.Panel2.PerformLayout();
            this.splitContainer4.ResumeLayout(false);
            this.tpWHEREclause.ResumeLayout(false);
            this.tpWHEREclause.PerformLayout();
            this.tpGROUPBYClause.ResumeLayout(false);
            this.tpGROUPBYClause.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.splitHavingClause.Panel1.ResumeLayout(false);
            this.splitHavingClause.Panel1.PerformLayout();
            this.splitHavingClause.Panel2.ResumeLayout(false);
            this.splitHavingClause.Panel2.PerformLayout();
            this.splitHavingClause.ResumeLayout(false);
            this.tpHAVINGclause.ResumeLayout(false);
            this.tpHAVINGclause.PerformLayout();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.Panel2.PerformLayout();
            this.splitContainer3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.tpORDERBYclause.ResumeLayout(false);
            this.tpORDERBYclause.PerformLayout();
            this.tsSQLQuery.ResumeLayout(false);
            this.tsSQLQuery.PerformLayout();
            this.tpSQLQuery.ResumeLayout(false);
            this.tpSQLQuery.PerformLayout();
            this.wtcObjectScriptGen.ResumeLayout(false);
            this.wtcObjectScriptGen.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
