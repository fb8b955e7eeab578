/*
 * Builds a SQL SELECT statement in a wizard-style WinForms control that moves through FROM,
 * SELECT, WHERE, GROUP BY, HAVING and ORDER BY pages to a final query page. Selecting a node in
 * the tvObjects navigation tree validates the page being left. It then loads data for the page
 * being entered through LoadPageObjects and switches the wizard tab to the same index, so node
 * order and tab order must match. Table, column and foreign-key trees are filled lazily from the
 * database, using scripts picked by _ConnectionType and run with _ConnectionString; blank
 * placeholder children mark nodes not yet expanded. Tables chosen for the FROM clause may appear
 * as "alias(table)" text, which small helpers split, count and number to keep aliases unique.
 * _ConnectionType is copied to the editor during Load, and the other settings and _BuildViewSQL
 * are read by InitialiseScriptGenerator, so callers set them before those run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using VellaTro.ControlClass;
using VellaTro.QueryEditor.MultiQueryForm;

namespace VellaTro.QueryBuilder
{
    #region public class QueryBuilder : UserControl
    public partial class QueryBuilder : UserControl
    {
        private string _HeaderScript;
        private string _FooterScript;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// Wizard pages, one per clause plus the query page; tab indexes must line up with
        /// tvObjects node indexes, and InitialiseScriptGenerator removes the ORDER BY tab in view
        /// mode.
        /// </summary>
        private System.Windows.Forms.DataViewList.WizardTabControl wtcObjectScriptGen;
        private System.Windows.Forms.TabPage tpSQLQuery;
        private System.Windows.Forms.TabPage tpFROMclause;
        private System.Windows.Forms.Button btnAddFROMAdd;
        private System.Windows.Forms.Button btnFROMClauseRemoveTable;
        private System.Windows.Forms.Button btnFROMClauseRemoveAllTables;
        /// <summary>
        /// Tables available for the FROM clause, filled by GetTables with one root node per table
        /// and a blank child as an expand marker.
        /// </summary>
        private System.Windows.Forms.TreeView tvFROMClauseAvailable;
        private System.Windows.Forms.Button btnAddAllFromTables;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TabPage tpSELECTclause;
        private System.Windows.Forms.TabPage tpWHEREclause;
        private System.Windows.Forms.TabPage tpGROUPBYClause;
        private System.Windows.Forms.TabPage tpHAVINGclause;
        private System.Windows.Forms.TabPage tpORDERBYclause;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Panel panel4;
        /// <summary>
        /// Navigation tree whose node Index is used directly as the page index by
        /// tvObjects_BeforeSelect and LoadPageObjects.
        /// </summary>
        private System.Windows.Forms.TreeView tvObjects;
        private System.Windows.Forms.ToolStripLabel tslSelection;
        private System.Windows.Forms.TextBox txtFROMClauseAlias;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnJoin;
        private System.Windows.Forms.Button btnEditJoin;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView tvSELECTTableColumns;
        private System.Windows.Forms.RichTextBox rtbWHERECondition;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnWHEREBracket;
        private System.Windows.Forms.Button btnWHERE_OR;
        private System.Windows.Forms.Button btnWHERE_AND;
        private System.Windows.Forms.ComboBox cboWHERESQLFunctions;
        private System.Windows.Forms.TreeView tvWHERECondition;
        private System.Windows.Forms.Button btnMoveSQLFunction;
        private System.Windows.Forms.Button btnAddWhereCondition;
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// Chosen GROUP BY columns; LoadPageObjects opens the HAVING page only while this list has
        /// at least one item.
        /// </summary>
        private System.Windows.Forms.ListView lvGroupBySelected;
        private System.Windows.Forms.Button btnGroupByMoveDown;
        private System.Windows.Forms.Button btnGroupByMoveUp;
        private System.Windows.Forms.Button btnAddAllGroupBy;
        private System.Windows.Forms.Button btnRemoveGroupBy;
        private System.Windows.Forms.TreeView tvGroupByAvailable;
        private System.Windows.Forms.Button btnAddGroupBy;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblHavingGroupBy;
        private System.Windows.Forms.ImageList imgIcons;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        /// <summary>
        /// Tables chosen for the FROM clause. Root nodes are single tables, as plain names or
        /// "alias(table)", or join nodes whose first two children are the joined tables. The alias
        /// and occurrence helpers below scan this tree.
        /// </summary>
        private TreeViewMS.TreeViewMS tvFROMClauseSelected;
        private System.Windows.Forms.Button btnAddQuery;
        private System.Windows.Forms.Button btnEditQuery;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Chosen SELECT items; SelectListConstainsAggFunction scans their text to decide whether
        /// the GROUP BY and HAVING pages may open.
        /// </summary>
        private System.Windows.Forms.ListView lvSelectColumnsList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button btnColumnMoveDown;
        private System.Windows.Forms.Button btnColumnMoveUp;
        private System.Windows.Forms.Button btnRemoveColumns;
        private System.Windows.Forms.Button btnValidateSELECTExpression;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.SplitContainer splitSELECTExpPalette;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtSELECTExpression;
        private System.Windows.Forms.TextBox txtSELECTAlias;
        private System.Windows.Forms.ComboBox cboSELECTSQLFunctions;
        private System.Windows.Forms.Button btnAddSELECTSQLFunction;
        private System.Windows.Forms.Button btnAddSELECTTableColumn;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnAddSELECTTableColumns;
        private System.Windows.Forms.CheckBox chkMultipleSELECTTabColumns;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Button btnORDERBYMoveDOWN;
        private System.Windows.Forms.Button btnORDERBYMoveUp;
        private System.Windows.Forms.Button btnRemoveORDERBY;
        private System.Windows.Forms.ListView lvORDERByList;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox cboORDERBY;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Button cboValidateORDERBY;
        private System.Windows.Forms.TextBox txtORDERBYExpression;
        private System.Windows.Forms.CheckBox chkMultipleSelectORDERBY;
        private System.Windows.Forms.Button btnAddSelectedORDERBY;
        private System.Windows.Forms.ComboBox cboORDERBYSQLFunction;
        private System.Windows.Forms.Button btnAddORDERBYSQLFunction;
        private System.Windows.Forms.Button btnAddORDERBY;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TreeView tvORDERBY;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.Button btnRemoveAllGroupBy;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.SplitContainer splitHavingClause;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.RichTextBox rtbHavingCondition;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnHavingBracket;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button btnHavingOR;
        private System.Windows.Forms.TreeView tvHavingTableObjects;
        private System.Windows.Forms.Button btnHavingAND;
        private System.Windows.Forms.Button btnAddHaving;
        private System.Windows.Forms.ComboBox cboHavingSQLFunction;
        private System.Windows.Forms.Button btnAddHavingSQLFunction;
        private System.Windows.Forms.ToolStrip tsSQLQuery;
        private System.Windows.Forms.ToolStripButton tsbVerifySyntax;
        private System.Windows.Forms.ToolStripButton tsbCopytoClipboard;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbViewData;
        private System.Windows.Forms.ToolStripButton tsbAutoValidate;
        private System.Windows.Forms.CheckBox chkDistinct;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.NumericUpDown nupTOPNValues;
        /// <summary>
        /// Query editor on the last page; its text changes are routed to rtbSQLQuery_TextChanged
        /// once Load has run.
        /// </summary>
        private VellaTro.QueryEditor.MultiQueryForm.Editor editorSQLQuery;
        private System.Windows.Forms.TextBox txtSearchFromTables;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnNext;

        #region "QueryBuilder() : UserControl"

        /// <summary>
        /// Only runs InitializeComponent; emptying the trees and wiring the editor happen later in
        /// QueryBuilder_Load.
        /// </summary>
        public QueryBuilder()
        {
            InitializeComponent();
        }

        #endregion

        #region "event QueryBuilder_Load()"

        /// <summary>
        /// Empties the table trees, the GROUP BY list and the SELECT function list, turns on double
        /// buffering for the trees and list views, and hooks up the query editor. GetTables and
        /// LoadSQLFunctions skip controls that already hold items, so this clearing makes the first
        /// visit to a page fill the cleared controls from the database.
        /// </summary>
        private void QueryBuilder_Load(object sender, EventArgs e)
        {
            tvFROMClauseAvailable.Nodes.Clear();
            tvSELECTTableColumns.Nodes.Clear();
            tvFROMClauseSelected.Nodes.Clear();

            cboSELECTSQLFunctions.Items.Clear();
            tvWHERECondition.Nodes.Clear();

            tvGroupByAvailable.Nodes.Clear();
            lvGroupBySelected.Items.Clear();

            tvHavingTableObjects.Nodes.Clear();

            tvORDERBY.Nodes.Clear();

            //// set the treeviews to doublebuffered
            clsGeneral.MakeTreeviewDoubleBuffered(tvFROMClauseAvailable);
            clsGeneral.MakeTreeviewDoubleBuffered(tvSELECTTableColumns);
            clsGeneral.MakeTreeviewDoubleBuffered(tvFROMClauseSelected);
            clsGeneral.MakeTreeviewDoubleBuffered(tvWHERECondition);
            clsGeneral.MakeTreeviewDoubleBuffered(tvGroupByAvailable);
            clsGeneral.MakeListviewDoubleBuffered(lvGroupBySelected);
            clsGeneral.MakeTreeviewDoubleBuffered(tvHavingTableObjects);
            clsGeneral.MakeListviewDoubleBuffered(lvORDERByList);
            clsGeneral.MakeTreeviewDoubleBuffered(tvORDERBY);

            tsSQLQuery.Visible = true;
            // Text edits in the editor's inner control are routed to rtbSQLQuery_TextChanged from
            // here on.
            this.editorSQLQuery.EditorControl.TextChanged +=rtbSQLQuery_TextChanged;
            // _ConnectionType is copied into the editor once, here, so it must be set before Load;
            // a later change to the property is not passed on by this line. It is assigned before
            // InitialiseSyntaxHighlight so the value is in place when that call runs.
            this.editorSQLQuery._ConnectionType = _ConnectionType;
            this.editorSQLQuery.InitialiseSyntaxHighlight();
        }

        #endregion

        /// <summary>
        /// True when building a view: the ORDER BY node and tab are removed, and LoadPageObjects
        /// shifts page indexes from 5 upward by one.
        /// </summary>
        public bool _BuildViewSQL { get; set; }
        /// <summary>
        /// Passed to every clsExecution.getData call here and to QueryBuilderHelper when join
        /// details are built.
        /// </summary>
        public string _ConnectionString { get; set; }
        /// <summary>
        /// Chooses between the SQL and Oracle script builders; every value other than SQL takes the
        /// Oracle branch in the loaders below.
        /// </summary>
        public clsGlobal.eDBConnectionType _ConnectionType { get; set; }
        /// <summary>
        /// A non-empty script makes InitialiseScriptGenerator open on the last page instead of the
        /// FROM page.
        /// </summary>
        public string _Script { get; set; }
        /// <summary>
        /// Sets up navigation once the properties are set. It trims ORDER BY in view mode, selects
        /// the first or last navigation node, then makes sure the available tables are loaded.
        /// Assigning SelectedNode raises the tree's BeforeSelect event, so the chosen page goes
        /// through the same validate-and-load path as a click.
        /// </summary>
        public void InitialiseScriptGenerator()
        {
            if (_BuildViewSQL)
            {
                // Index 5 is the ORDER BY navigation node; it must match the tab removed next so
                // node and tab indexes stay aligned. Running this twice would remove a second
                // node.
                tvObjects.Nodes.RemoveAt(5);
                wtcObjectScriptGen.TabPages.Remove(tpORDERBYclause);
            }
            
            // When a script is already supplied, open on the last page so the finished query is
            // shown first.
            if (!string.IsNullOrEmpty(_Script))
            {
                //// Get Last Tab Index
                tvObjects.SelectedNode = tvObjects.Nodes[tvObjects.Nodes.Count - 1];
            }
            else
            {
                // Node 0 is the FROM page, whose load also calls GetTables on
                // tvFROMClauseAvailable.
                tvObjects.SelectedNode = tvObjects.Nodes[0];
            }

            // Returns at once if selecting the start page already filled the tree; otherwise, for
            // example when the last page was chosen, the available tables are loaded here.
            this.GetTables(tvFROMClauseAvailable);
        }

        #region private void GetTables(TreeView tview)

        /// <summary>
        /// Loads the table list into the given tree as root nodes with image 0, each with a blank
        /// child so it can be expanded. Any tree can use this loader, but a tree that already has
        /// nodes is never reloaded.
        /// </summary>
        private void GetTables(TreeView tview)
        {
            // Tables load only once per tree; a filled tree is kept as is.
            if (tview.Nodes.Count > 0)
            {
                return;
            }

            // The wait cursor is set outside the try, and finally puts back the default cursor
            // whether the query succeeds or throws.
            this.Cursor = Cursors.WaitCursor;

            try
            {
                string sScript;
                if (this._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    sScript = clsScript.SQLScript.Table_Scripts.GetTables(true, false);
                }
                else
                {
                    sScript = clsScript.ORACLEScript.Table_Scripts.GetTables(true, false);
                }

                // Failures from getData propagate to the caller after finally has collapsed the
                // tree and reset the cursor.
                DataSet dsTabels = clsExecution.getData(this._ConnectionType, this._ConnectionString, sScript, false);
                // With no result table the tree stays empty, so the next call queries again.
                if (dsTabels.Tables.Count > 0)
                {
                    foreach (DataRow drTables in dsTabels.Tables[0].Rows)
                    {
                        // The first column of each row becomes the node text, which
                        // GetTableColumns and GetTableForeignKey later read back as the table
                        // name.
                        TreeNode newNode = tview.Nodes.Add(drTables[0].ToString());
                        newNode.ImageIndex = 0;
                        newNode.SelectedImageIndex = 0;
                        // A blank child gives the node an expand marker; GetTableColumns treats a
                        // blank first child as "not loaded yet" and replaces it with the real
                        // columns.
                        newNode.Nodes.Add(string.Empty); //// adding blank node
                    }
                }
            }
            finally
            {
                // CollapseAll runs in finally so the tree is left collapsed even if the query
                // fails.
                tview.CollapseAll();
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region private void GetTableColumns(TreeNode SelectedTreeNode,bool ShowForeignKeyConstraints=true)

        /// <summary>
        /// Expands a table node into its columns (image 1) and then its foreign-key constraints
        /// (image 2). A node whose first child is real is left alone, while a node with a blank
        /// first child or no children is cleared and loaded. Expanding the same node twice
        /// therefore queries only once.
        /// </summary>
        private void GetTableColumns(TreeNode SelectedTreeNode, bool ShowForeignKeyConstraints = true)
        {
            //// verify if nodes count > 0 && empty
            if (SelectedTreeNode.Nodes.Count > 0 && SelectedTreeNode.Nodes[0].Text != string.Empty)
            {
                return;
            }
            else
            {
                // Clear drops the blank placeholder, along with any other children, before the
                // real nodes are added.
                SelectedTreeNode.Nodes.Clear();
            }

            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Node text may be "alias(table)"; the table name is taken from inside the
                // brackets for the column query.
                string sTableName = getObjectName(SelectedTreeNode.Text);
                string tAliasName = getAliasName(SelectedTreeNode.Text);

                // Nodes tagged with a SubQuery get their columns from the subquery result, not
                // from the database, and skip foreign keys.
                QueryBuilderHelper.SubQuery SubQueryData = SelectedTreeNode.Tag as QueryBuilderHelper.SubQuery;
                // For a subquery node, each column of QueryColumns becomes a child node named
                // after the column.
                if (SubQueryData != null)
                {
                    foreach (DataColumn dc in SubQueryData.QueryColumns)
                    {
                        TreeNode newColNode = SelectedTreeNode.Nodes.Add(string.Format("{0}", dc.ColumnName));
                        newColNode.ImageIndex = 1;
                        newColNode.SelectedImageIndex = 1;
                    }
                    // Returning inside the try still runs finally, so the cursor is restored on
                    // this path too.
                    return;
                }

                string sScript;
                if (this._ConnectionType == clsGlobal.eDBConnectionType.SQL)
                {
                    sScript = clsScript.SQLScript.Table_Scripts.GetColumnDetails(sTableName, string.Empty);
                }
                else
                {
                    sScript = clsScript.ORACLEScript.Table_Scripts.GetColumnDetails(sTableName, string.Empty);
                }


                DataSet dsColumns = clsExecution.getData(this._ConnectionType, this._ConnectionString, sScript, false);
                if (dsColumns.Tables.Count > 0)
                {
                    foreach (DataRow drColumns in dsColumns.Tables[0].Rows)
                    {
                        // Column names are read from the COLUMN_NAME field by name, so the
                        // script's result must have that column.
                        TreeNode newColNode = SelectedTreeNode.Nodes.Add(drColumns["COLUMN_NAME"].ToString());
                        newColNode.ImageIndex = 1;
                        newColNode.SelectedImageIndex = 1;
                    }
                }

                // Pass false to list columns only; constraint nodes then do not appear under the
                // table.
                if (ShowForeignKeyConstraints)
                {
                    GetTableForeignKey(SelectedTreeNode);
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region private void GetTableForeignKey(TreeNode SelectedTreeNode)

        /// <summary>
        /// Appends one node per distinct constraint name under a table node; each is tagged "FK"
        /// and given a blank child, and a leading placeholder is then dropped. GetTableColumns
        /// calls this after adding column nodes, so the duplicate check also compares constraint
        /// names against column names.
        /// </summary>
        private void GetTableForeignKey(TreeNode SelectedTreeNode)
        {
            string sScript;
            if (this._ConnectionType == clsGlobal.eDBConnectionType.SQL)
            {
                sScript = clsScript.SQLScript.Table_Scripts.GetTableForeignKeys(SelectedTreeNode.Text);
            }
            else
            {
                sScript = clsScript.ORACLEScript.Table_Scripts.GetTableForeignKeys(SelectedTreeNode.Text);
            }


            DataSet dsColumns = clsExecution.getData(this._ConnectionType, this._ConnectionString, sScript, false);
            if (dsColumns.Tables.Count > 0)
            {
                foreach (DataRow drColumns in dsColumns.Tables[0].Rows)
                {
                    // A constraint may appear on several rows (one per key column); only the first
                    // adds a node.
                    if (!IsNodeTextExist(SelectedTreeNode, drColumns["CONSTRAINT_NAME"].ToString()))
                    {
                        // CONSTRAINT_NAME is read twice per row, once for the duplicate check and
                        // once for the node text.
                        TreeNode newColNode = SelectedTreeNode.Nodes.Add(drColumns["CONSTRAINT_NAME"].ToString());
                        newColNode.ImageIndex = 2;
                        newColNode.SelectedImageIndex = 2;
                        // The "FK" tag marks constraint nodes; the column nodes added by
                        // GetTableColumns carry no tag.
                        newColNode.Tag = "FK";
                        // Blank child so the constraint can be expanded later into its referenced
                        // tables by GetForeignKeyTables.
                        newColNode.Nodes.Add(String.Empty);
                    }
                }
            }

            // Drops the placeholder if one is still first; assumes at least one child exists here.
            if (SelectedTreeNode.Nodes[0].Text == string.Empty)
            {
                SelectedTreeNode.Nodes.RemoveAt(0);
            }
        }

        #endregion

        #region private void GetForeignKeyTables(TreeNode SelectedTreeNode)

        /// <summary>
        /// Expands a foreign-key constraint node into the tables it references. The parent node's
        /// text supplies the table name and the node's own text the constraint name. As in
        /// GetTableColumns, a node whose first child is real is not reloaded.
        /// </summary>
        private void GetForeignKeyTables(TreeNode SelectedTreeNode)
        {
            //// verify if nodes count > 0 && empty
            if (SelectedTreeNode.Nodes.Count > 0 && SelectedTreeNode.Nodes[0].Text != string.Empty)
            {
                return;
            }
            else
            {
                SelectedTreeNode.Nodes.Clear();
            }

            string sScript;
            if (this._ConnectionType == clsGlobal.eDBConnectionType.SQL)
            {
                // The SQL script describes the parent table's key constraints; the loop below
                // reads the second table of its result.
                sScript = clsScript.SQLScript.Table_Scripts.GetTableKeyConstraintsDetails(SelectedTreeNode.Parent.Text);

                //// Get Foreign constraints
                DataSet dsFKTables = clsExecution.getData(this._ConnectionType, this._ConnectionString, sScript, false);
                if (dsFKTables.Tables.Count > 0)
                {
                    // Set when the FOREIGN KEY row for this constraint is seen; the next row with
                    // a blank CONSTRAINT_TYPE carries its key text, and is paired with it.
                    bool iFound = false;
                    //// Get Referenced Table
                    foreach (DataRow drFKTable in dsFKTables.Tables[1].Rows)
                    {
                        // The type is compared case-insensitively after ToUpper, and the
                        // constraint name exactly as it appears in the node text.
                        if (drFKTable["CONSTRAINT_TYPE"].ToString().ToUpper().Equals("FOREIGN KEY") && drFKTable["CONSTRAINT_NAME"].ToString().Equals(SelectedTreeNode.Text))
                        {
                            iFound = true;
                        }
                        else if (drFKTable["CONSTRAINT_TYPE"].ToString().Trim().Equals(string.Empty))
                        {
                            if (iFound)
                            {
                                //// Get Keys => foreign.TableId   -> foreign.Id NOT NULL
                                string KeyDetails = drFKTable["CONSTRAINT_KEYS"].ToString().Split('.')[2];
                                string ForeignKeyRow = KeyDetails.Substring(0, KeyDetails.IndexOf(' ')).Trim();
                                if (!IsNodeTextExist(SelectedTreeNode, ForeignKeyRow))
                                {
                                    //// Add table in node
                                    TreeNode newTableNode = SelectedTreeNode.Nodes.Add(ForeignKeyRow);
                                    newTableNode.ImageIndex = 0;
                                    newTableNode.SelectedImageIndex = 0;
                                    // Each referenced table gets a blank child so it shows an
                                    // expand marker like any other table node.
                                    newTableNode.Nodes.Add(string.Empty);
                                }
                                // Reset so only the first key row after the matching constraint is
                                // used.
                                iFound = false;
                            }
                        }
                    }
                }
            }
            else
            {
                // Oracle returns referenced tables directly in REFERENCE_TABLE, so no row pairing
                // is needed.
                sScript = clsScript.ORACLEScript.Table_Scripts.GetForeignKeyDetails(SelectedTreeNode.Parent.Text, SelectedTreeNode.Text);
                DataSet dsFKTables = clsExecution.getData(this._ConnectionType, this._ConnectionString, sScript, false);
                if (dsFKTables.Tables.Count > 0)
                {
                    // Each row's REFERENCE_TABLE is added once; repeated rows naming the same
                    // table are skipped by the child-text check.
                    foreach (DataRow drFKTable in dsFKTables.Tables[0].Rows)
                    {
                        if (!IsNodeTextExist(SelectedTreeNode, drFKTable["REFERENCE_TABLE"].ToString()))
                        {
                            //// Add table in node
                            TreeNode newTableNode = SelectedTreeNode.Nodes.Add(drFKTable["REFERENCE_TABLE"].ToString());
                            newTableNode.ImageIndex = 0;
                            newTableNode.SelectedImageIndex = 0;
                            newTableNode.Nodes.Add(string.Empty);
                        }
                    }
                }
            }
        }

        #endregion

        #region private bool IsNodeTextExist(TreeNode tNode, string NodeText)

        /// <summary>
        /// Checks direct children only, with an exact, case-sensitive comparison; a node with no
        /// children gives false.
        /// </summary>
        private bool IsNodeTextExist(TreeNode tNode, string NodeText)
        {
            bool IsExist = false;
            foreach (TreeNode node in tNode.Nodes)
            {
                if (node.Text == NodeText)
                {
                    IsExist = true;
                    break;
                }
            }

            return IsExist;
        }

        #endregion

        #region private bool IsListViewItemTextExist(ListView lv, string lvText)

        /// <summary>
        /// Uses the same exact, case-sensitive rule for list items; an empty list gives false.
        /// </summary>
        private bool IsListViewItemTextExist(ListView lv, string lvText)
        {
            bool IsExist = false;
            foreach (ListViewItem lvItem in lv.Items)
            {
                if (lvItem.Text == lvText)
                {
                    IsExist = true;
                    break;
                }
            }

            return IsExist;
        }

        #endregion

        #region private bool IsTablesJOINExist(TreeView tv, string Table1, string Table2)

        /// <summary>
        /// Reports whether a join between the two tables already sits among the root nodes, with
        /// the tables in either order. Join nodes are recognised by a non-null Tag plus " JOIN" in
        /// their text, and their first two children hold the two table texts.
        /// </summary>
        private bool IsTablesJOINExist(TreeView tv, string Table1, string Table2)
        {
            bool IsExist = false;
            foreach (TreeNode node in tv.Nodes)
            {
                //// JOIN tables have a tag set
                if (node.Tag != null && node.Text.Contains(" JOIN"))
                {
                    if ((node.Nodes[0].Text.Equals(Table1) && node.Nodes[1].Text.Equals(Table2)) ||
                        (node.Nodes[0].Text.Equals(Table2) && node.Nodes[1].Text.Equals(Table1)))
                    {
                        IsExist = true;
                        break;
                    }
                }
            }

            return IsExist;
        }

        #endregion

        #region private bool IsNodeTextExist(TreeView tview, string NodeText)

        /// <summary>
        /// Searches two levels only, root nodes and their direct children; deeper nodes such as
        /// columns under a joined table are not examined.
        /// </summary>
        private bool IsNodeTextExist(TreeView tview, string NodeText)
        {
            bool IsExist = false;

            foreach(TreeNode node in tview.Nodes)
            {
                // Children are checked before the root node itself, so a match at either level
                // returns true.
                if (IsNodeTextExist(node, NodeText))
                {
                    IsExist = true;
                    break;
                }
                else
                {
                    //// check if node Text is found in the root nodes
                    if (node.Text == NodeText)
                    {
                        IsExist = true;
                        break;
                    }
                }
            }

            return IsExist;
        }

        #endregion

        #region private int getNodeTextOccurenceText(TreeNode pNode, string NodeText)

        /// <summary>
        /// Counts leaves under pNode whose text names the table, either plainly or as the bracketed
        /// part of "alias(table)". Example: a join node with children "Orders" and "o1(Orders)"
        /// gives 2 for "Orders".
        /// </summary>
        private int getNodeTextOccurenceText(TreeNode pNode, string NodeText)
        {
            int iOccurence = 0;

            if (pNode.Nodes.Count > 0)
            {
                foreach (TreeNode node in pNode.Nodes)
                {
                    iOccurence = iOccurence + getNodeTextOccurenceText(node, NodeText);
                }
            }
            else
            {
                // Leaf nodes match the plain name or an "alias(name)" form; only leaves are
                // counted, so a table inside a join counts but the join node does not.
                if (pNode.Text.Equals(NodeText) || pNode.Text.EndsWith("(" + NodeText +")"))
                {
                    iOccurence++;
                }
            }

            return iOccurence;
        }

        #endregion

        #region private int OccurenceOfNodeText(TreeView tview, string NodeText)

        /// <summary>
        /// Counts uses of a table across the whole tree: roots with children are walked by
        /// getNodeTextOccurenceText, and childless roots are tested here. getValidatedFullName uses
        /// the result as the first alias number to try.
        /// </summary>
        private int OccurenceOfNodeText(TreeView tview, string NodeText)
        {
            int iOccurence = 0;

            foreach (TreeNode node in tview.Nodes)
            {
                if (node.Nodes.Count > 0)
                {
                    iOccurence = iOccurence + getNodeTextOccurenceText(node, NodeText);
                }
                else
                {
                    // Root leaves use Contains while nested leaves use EndsWith, so the two levels
                    // match slightly differently.
                    if (node.Text == NodeText || node.Text.Contains("(" + NodeText +")"))
                    {
                        iOccurence++;
                    }
                }
            }

            return iOccurence;
        }

        #endregion

        #region private bool AliasNameExist(TreeView tview, string AliasName)

        /// <summary>
        /// Reports whether an alias is already taken among root nodes or their direct children.
        /// When it is, this method shows an error box itself, so callers only need the returned
        /// flag.
        /// </summary>
        private bool AliasNameExist(TreeView tview, string AliasName)
        {
            // An empty alias never counts as a clash, so tables without an alias always pass.
            if (AliasName == string.Empty)
            {
                return false;
            }

            bool IsExist = false;
            // Child nodes store aliases as "alias(table)", so the search text ends in "(" to avoid
            // matching a longer alias with the same start.
            string SearchText = string.Format("{0}(", AliasName);

            foreach (TreeNode node in tview.Nodes)
            {
                if (node.Nodes.Count > 0)
                {
                    foreach (TreeNode ChildNode in node.Nodes)
                    {
                        if (ChildNode.Text.StartsWith(SearchText))
                        {
                            IsExist = true;
                            break;
                        }
                    }

                    if (IsExist == true)
                    {
                        break;
                    }
                }
                else
                {
                    // Root nodes are matched by prefix with no "(", so an alias that starts a
                    // longer root name also counts as a clash.
                    if (node.Text.StartsWith(AliasName))
                    {
                        IsExist = true;
                        break;
                    }
                }
            }

            if (IsExist)
            {
                MessageBox.Show("Alias " + AliasName + " is already in use.", "Add Table Alias",MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return IsExist;
        }

        #endregion

        #region private string getValidatedFullName(string AliasName, string TableName)

        /// <summary>
        /// Gives the text to add for a table in the FROM selection: the plain name on first use,
        /// otherwise a numbered alias built from AliasName. On first use the AliasName argument is
        /// not used at all.
        /// </summary>
        private string getValidatedFullName(string AliasName, string TableName)
        {
            // With no earlier use of the table the plain name is returned with no alias added.
            int tblOccurence = OccurenceOfNodeText(tvFROMClauseSelected, TableName);
            if (tblOccurence == 0)
            {
                return TableName;
            }

            bool AliasExist = false;
            string NewAliasName = AliasName;
            // Appends an increasing number until the alias is unused. Example: alias "t" with
            // table already used once tries "t1(", then "t2(" if taken, returning "t2(table)".
            while (true)
            {
                AliasExist = false;
                // The first number tried equals the count of existing uses, so a table already
                // used twice starts at "t2(".
                NewAliasName = string.Format("{0}{1}(", AliasName, tblOccurence);

                // This scan matches the one in AliasNameExist, but looks for the numbered prefix.
                foreach (TreeNode node in tvFROMClauseSelected.Nodes)
                {
                    if (node.Nodes.Count > 0)
                    {
                        foreach (TreeNode ChildNode in node.Nodes)
                        {
                            if (ChildNode.Text.StartsWith(NewAliasName))
                            {
                                AliasExist = true;
                                break;
                            }
                        }

                        if (AliasExist == true)
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (node.Text.StartsWith(NewAliasName))
                        {
                            AliasExist = true;
                            break;
                        }
                    }
                }

                if (!AliasExist)
                {
                    break;
                }

                // Each failed try raises the number by one; the loop ends at the first number that
                // no node's text starts with.
                tblOccurence = tblOccurence + 1;
            }

            // NewAliasName already ends with "(", so the result has the form "alias1(table)".
            return string.Format("{0}{1})", NewAliasName, TableName);
        }

        #endregion

        #region private void LoadPageObjects(int SelectedPageIndex)

        /// <summary>
        /// Loads what a wizard page needs when it is entered, and refuses entry by throwing with a
        /// message meant for the user. Indexes not listed fall to default and load nothing.
        /// </summary>
        private void LoadPageObjects(int SelectedPageIndex)
        {
            if (_BuildViewSQL)
            {
                // In view mode the ORDER BY node and tab are removed, so index 5 is the SQL Query
                // page; adding 1 maps it to case 6. Example: index 5 becomes 6 and the query is
                // generated.
                if (SelectedPageIndex >= 5) //// Skip ORDER BY if active
                {
                    SelectedPageIndex = SelectedPageIndex + 1;
                }
            }

            switch (SelectedPageIndex)
            {
                default:
                    break;

                case 0: //// FROM clause
                    this.GetTables(tvFROMClauseAvailable);
                    break;

                case 1: //// SELECT Clause
                    // LoadSQLFunctions fills the function lists only on the first call, so
                    // revisiting the page adds no duplicates.
                    LoadSQLFunctions();
                    AddTablesAndColumns(tvSELECTTableColumns);
                    break;

                case 2: //// WHERE Clause
                    LoadSQLFunctions();
                    AddTablesAndColumns(tvWHERECondition);
                    break;

                case 3: //// GROUP BY Clause
                    // GROUP BY only opens when a SELECT item holds an aggregate call; otherwise
                    // its lists are cleared and the page is refused.
                    if (SelectListConstainsAggFunction())
                    {
                        // These controls are enabled again here because an earlier refused visit
                        // may have disabled them.
                        AddTablesAndColumns(tvGroupByAvailable);
                        tvGroupByAvailable.Enabled = true;
                        lvGroupBySelected.Enabled = true;
                        btnAddAllGroupBy.Enabled = true;
                    }
                    else
                    {
                        tvGroupByAvailable.Enabled = false;
                        lvGroupBySelected.Enabled = false;

                        btnGroupByMoveDown.Enabled = false;
                        btnGroupByMoveUp.Enabled = false;
                        btnAddAllGroupBy.Enabled = false;
                        btnAddGroupBy.Enabled = false;
                        btnRemoveAllGroupBy.Enabled = false;
                        btnRemoveGroupBy.Enabled = false;

                        lvGroupBySelected.Items.Clear();
                        tvGroupByAvailable.Nodes.Clear();

                        // The page's lists are emptied before throwing, so a later visit with an
                        // aggregate rebuilds them; tvObjects_BeforeSelect catches this and cancels
                        // the move.
                        throw new Exception("There are no aggregate function in the SELECT List.");
                    }
                    break;

                case 4://// HAVING clause
                    if (SelectListConstainsAggFunction())
                    {
                        // HAVING needs both an aggregate in the SELECT list and at least one GROUP
                        // BY column.
                        if (lvGroupBySelected.Items.Count > 0)
                        {
                            this.LoadSQLFunctions();
                            AddHavingSQL();
                            splitHavingClause.Enabled = true;
                        }
                        else
                        {
                            splitHavingClause.Enabled = false;
                            tvHavingTableObjects.Nodes.Clear();
                            rtbHavingCondition.Clear();

                            // Clearing the condition means HAVING text written earlier is lost
                            // once no GROUP BY columns remain.
                            throw new Exception("SQL Group By has not been specified.");
                        }
                    }
                    else
                    {
                        splitHavingClause.Enabled = false;

                        throw new Exception("There are no aggregate function in the SELECT List.");
                    }

                    break;

                case 5: //// ORDER BY Clause
                    LoadSQLFunctions();
                    AddTablesAndColumns(tvORDERBY);
                    break;

                case 6://// SQL Query
                    // Case 6 is reached from index 6 in full mode and from index 5 in view mode.
                    GenerateSQLQuery();
                    break;

            }
        }

        #endregion

        #region private bool SelectListConstainsAggFunction()

        /// <summary>
        /// Decides whether the SELECT list uses an aggregate by testing each item's upper-cased
        /// text for a function name followed by "(". Example: "COUNT(t1.Id)" matches "COUNT(",
        /// while "t1.Count" does not, since no bracket follows. An empty list gives false.
        /// </summary>
        private bool SelectListConstainsAggFunction()
        {
            bool IsExist = false;
            // Matching looks for the name followed by "(" anywhere in the item text,
            // case-insensitively, so a name ending in e.g. "SUM(" also matches.
            string[] AggAlias = { "AVG", "COUNT", "FIRST", "LAST", "MAX", "MIN", "SUM" };
            foreach (ListViewItem item in lvSelectColumnsList.Items)
            {
                foreach (string AliasName in AggAlias)
                {
                    if (item.Text.ToUpper().Contains(AliasName + "("))
                    {
                        // Returns at the first match; the remaining items are not checked.
                        return true;
                    }
                }
            }
            return IsExist;
        }

        #endregion

        #region private void LoadSQLFunctions()

        /// <summary>
        /// Fills the four SQL function lists from QueryBuilderHelper for the current connection
        /// type, with a new helper per list. Each list is filled on the first call and left alone
        /// after that, so pages can call this on every visit.
        /// </summary>
        private void LoadSQLFunctions()
        {
            
            // Each list is filled once per control; a non-empty list is left as is.
            if (cboSELECTSQLFunctions.Items.Count == 0)
            {
                cboSELECTSQLFunctions.Items.AddRange(new QueryBuilderHelper().SQLFunctions(this._ConnectionType).ToArray());
            }

            if (cboWHERESQLFunctions.Items.Count == 0)
            {
                cboWHERESQLFunctions.Items.AddRange(new QueryBuilderHelper().SQLFunctions(this._ConnectionType).ToArray());
            }

            if (cboHavingSQLFunction.Items.Count == 0)
            {
                cboHavingSQLFunction.Items.AddRange(new QueryBuilderHelper().SQLFunctions(this._ConnectionType).ToArray());
            }

            if (cboORDERBYSQLFunction.Items.Count == 0)
            {
                cboORDERBYSQLFunction.Items.AddRange(new QueryBuilderHelper().SQLFunctions(this._ConnectionType).ToArray());
            }
        }

        #endregion

        #region private bool ListViewItemExist(ListView lview, string SearchText)

        /// <summary>
        /// Uses an exact, case-sensitive match on item text and stops at the first hit; an empty
        /// list gives false.
        /// </summary>
        private bool ListViewItemExist(ListView lview, string SearchText)
        {
            foreach (ListViewItem item in lview.Items)
            {
                if (item.Text == SearchText)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region private TreeNode FindNode(TreeView tview, string NodeText)

        /// <summary>
        /// Looks only at root nodes and returns the first with matching text, or null when none
        /// matches, so callers must handle null.
        /// </summary>
        private TreeNode FindNode(TreeView tview, string NodeText)
        {
            TreeNode tNode = null;
            foreach (TreeNode node in tview.Nodes)
            {
                if (node.Text == NodeText)
                {
                    tNode = node;
                    break;
                }
            }

            return tNode;
        }

        #endregion

        #region private string getAliasName(string FullName)

        /// <summary>
        /// Example: "t1(Orders)" gives "t1", and "Orders" gives "Orders".
        /// </summary>
        private string getAliasName(string FullName)
        {
            if (FullName.Contains("("))
            {
                // Text before the first "(" is the alias; text without a bracket is returned
                // whole, so a plain table name is its own alias.
                FullName = FullName.Substring(0, FullName.IndexOf("("));
            }

            return FullName;
        }

        #endregion

        #region private string getObjectName(string FullName)

        private string getObjectName(string FullName)
        {
            if (FullName.Contains("("))
            {
                int leftID = FullName.IndexOf("(");
                // The first "(" and the last ")" are used, so "t1(f(x))" keeps the inner brackets
                // and gives "f(x)".
                int rightID = FullName.LastIndexOf(")");
                
                // Takes text between the first "(" and the last ")". Example: "t1(Orders)" gives
                // "Orders". A "(" without a later ")" would throw.
                FullName = FullName.Substring(leftID+1, (rightID - leftID)-1);
            }

            return FullName;
        }

        #endregion

        #region public QueryBuilderHelper.JoinTables getJoinTables(string SourceTableAlias, string ReferenceTableAlias, string SourceTable, string ReferenceTable)

        /// <summary>
        /// Builds join details for two tables. The aliases and names go into Table_1 and Table_2,
        /// and a QueryBuilderHelper created with the current connection completes the ON clause
        /// data. Callers get the filled object back.
        /// </summary>
        public QueryBuilderHelper.JoinTables getJoinTables(string SourceTableAlias, string ReferenceTableAlias, string SourceTable, string ReferenceTable)
        {
            QueryBuilderHelper qbHelper = new QueryBuilderHelper(this._ConnectionType, this._ConnectionString);
            
            QueryBuilderHelper.JoinTables jTables = new QueryBuilderHelper.JoinTables()
            {
                ONClauseColumns = new List<QueryBuilderHelper.JoinTables.TableColumn>(),
                MapONClauseColumns = new List<QueryBuilderHelper.JoinTables.TableColumn>(),
                ONClauseText = string.Empty,
                Table_1 = new QueryBuilderHelper.JoinTables.Table() { _TableName = SourceTable, _TableAliasName = SourceTableAlias },
                Table_2 = new QueryBuilderHelper.JoinTables.Table() { _TableName = ReferenceTable, _TableAliasName = ReferenceTableAlias }
            };
            // The helper fills jTables in place; the ON clause lists start empty so it can add to
            // them.
            qbHelper.getJoinTables(ref jTables);

            return jTables;
        }

        #endregion

        #region private void CheckTreeviewItems(bool Check, TreeView tvItem)

        /// <summary>
        /// Sets Checked on root nodes only; child nodes keep their state.
        /// </summary>
        private void CheckTreeviewItems(bool Check, TreeView tvItem)
        {
            foreach (TreeNode node in tvItem.Nodes)
            {
                node.Checked = Check;
            }
        }

        #endregion

        #region private string getTableColumnFullName(TreeNode Node)

        private string getTableColumnFullName(TreeNode Node)
        {
            // Root nodes are tables or expressions and are returned without a prefix; child nodes
            // are qualified with the parent's alias, e.g. "t1.Id".
            if (Node.Level == 0)
            {
                return Node.Text;
            }

            // With a plain parent such as "Orders" the alias is the table name itself, giving
            // "Orders.Id".
            string Table_AliasName = getAliasName(Node.Parent.Text);

            return string.Format("{0}.{1}", Table_AliasName, Node.Text);
        }

        #endregion

        #region private void QueryBuilder_Resize(object sender, EventArgs e)

        /// <summary>
        /// On each resize, the first column of each of the three selection lists is sized to its
        /// header and then narrowed by 50 pixels. Each list must have at least one column for this
        /// to run.
        /// </summary>
        private void QueryBuilder_Resize(object sender, EventArgs e)
        {
            lvSelectColumnsList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            // 50 pixels are taken from the header width after autosizing, presumably to leave room
            // for the scroll bar.
            lvSelectColumnsList.Columns[0].Width = lvSelectColumnsList.Columns[0].Width - 50;

            lvGroupBySelected.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            lvGroupBySelected.Columns[0].Width = lvGroupBySelected.Columns[0].Width - 50;

            lvORDERByList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            lvORDERByList.Columns[0].Width = lvORDERByList.Columns[0].Width - 50;
        }

        #endregion

        #region private void MoveListViewItemWithEmptyUP(ListView lvList)

        /// <summary>
        /// Moves the first selected item up one place by removing and reinserting it; the top item
        /// stays put. Example: an item at index 3 ends at index 2.
        /// </summary>
        private void MoveListViewItemWithEmptyUP(ListView lvList)
        {
            // Assumes at least one item is selected; with none, SelectedItems[0] throws.
            ListViewItem lvSelItem = lvList.SelectedItems[0];
            int iItemIndex = lvSelItem.Index - 1;
            if (iItemIndex < 0)
            {
                return;
            }

            lvList.Items.Remove(lvSelItem);
            lvList.Items.Insert(iItemIndex, lvSelItem);
        }

        #endregion

        #region private void MoveListViewItemWithEmptyDOWN(ListView lvList)

        /// <summary>
        /// Moves the first selected item down one place while the last row stays fixed. Example:
        /// with four items and "&lt;Empty&gt;" at index 3, an item at index 1 moves to 2, but an
        /// item at index 2 stays.
        /// </summary>
        private void MoveListViewItemWithEmptyDOWN(ListView lvList)
        {
            ListViewItem lvSelItem = lvList.SelectedItems[0];

            int iItemIndex = lvSelItem.Index + 1;
            // The last item is treated as a fixed "<Empty>" row, so the item before it cannot move
            // down past it.
            if (iItemIndex >= (lvList.Items.Count -1))
            {
                return;
            }

            lvList.Items.Remove(lvSelItem);
            lvList.Items.Insert(iItemIndex, lvSelItem);
        }

        #endregion

        #region private void MoveListViewItemUP(ListView lv)

        /// <summary>
        /// Uses the same steps as MoveListViewItemWithEmptyUP, for lists without a fixed last row,
        /// and also needs a selected item.
        /// </summary>
        private void MoveListViewItemUP(ListView lv)
        {
            ListViewItem lvSelItem = lv.SelectedItems[0];
            int iItemIndex = lvSelItem.Index - 1;
            if (iItemIndex < 0)
            {
                return;
            }
            
            lv.Items.Remove(lvSelItem);
            lv.Items.Insert(iItemIndex, lvSelItem);
        }

        #endregion

        #region private void MoveListViewItemDOWN(ListView lv)

        /// <summary>
        /// Example: in a three-item list, the item at index 1 moves to 2, and the item at index 2
        /// stays.
        /// </summary>
        private void MoveListViewItemDOWN(ListView lv)
        {
            ListViewItem lvSelItem = lv.SelectedItems[0];

            int iItemIndex = lvSelItem.Index + 1;
            // Unlike the variant with an empty row, any item but the last may move down.
            if (iItemIndex >= lv.Items.Count)
            {
                return;
            }

            // Removing the item first shifts later items up by one, so inserting at the old index
            // plus one places it just after its former neighbour.
            lv.Items.Remove(lvSelItem);
            lv.Items.Insert(iItemIndex, lvSelItem);
        }

        #endregion

        #region private void RemoveItemFromList(ListView lvList)

        /// <summary>
        /// Removes selected items other than the "&lt;Empty&gt;" row.
        /// </summary>
        private void RemoveItemFromList(ListView lvList)
        {
            foreach (ListViewItem item in lvList.SelectedItems)
            {
                // The "<Empty>" row is never removed, so lists that keep one as the last row
                // always keep it.
                if (item.Text != "<Empty>")
                {
                    lvList.Items.Remove(item);
                }
            }
        }

        #endregion

        #region private void tvObjects_BeforeSelect(object sender, TreeViewCancelEventArgs e)

        /// <summary>
        /// Handles a navigation click before the selection moves. It validates the page being left,
        /// loads the target page and switches the wizard tab.
        /// </summary>
        private void tvObjects_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                // Validation runs on the node being left (SelectedNode), not on e.Node, the node
                // being entered.
                if (this.isValidated((sender as TreeView).SelectedNode))
                {
                    // Shows the target page's name in the tool strip label.
                    tslSelection.Text = e.Node.Text;
                    // The page index follows the navigation node's position, so navigation nodes
                    // and wizard tabs must stay in the same order; LoadPageObjects shifts indexes
                    // at 5 and above when the ORDER BY tab is absent.
                    LoadPageObjects(e.Node.Index);
                    // The tab changes only after LoadPageObjects returns, so a page whose load
                    // throws is never shown.
                    wtcObjectScriptGen.SelectedIndex = e.Node.Index;
                }
            }
            catch(Exception Er)
            {
                // Any exception from loading a page cancels the move, so GROUP BY and HAVING
                // refuse entry by throwing with a message that is shown to the user here.
                e.Cancel = true;
                MessageBox.Show(Er.Message, "Validate Expression", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion
    }
    #endregion
}
