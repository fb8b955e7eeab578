/*
 * Event handlers for the query builder's SELECT, FROM-relation, WHERE, GROUP BY/HAVING and ORDER
 * BY tabs, plus a helper that turns join settings into an ON condition. Most handlers take the
 * name of a table or column node from a palette tree and insert it into a text box. When the box
 * has a selection, the name replaces it; otherwise it is appended. The SELECT and ORDER BY lists
 * always end in an "<Empty>" placeholder row, which acts as the slot for the next committed
 * expression. Foreign-key lookups query the database according to the connection type and build
 * relation nodes. Each relation node's Tag holds a list of column pairs, which the WHERE handler
 * turns into equality conditions.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VellaTro.ControlClass;
using System.Collections.Generic;
using JoinTables = VellaTro.QueryBuilder.QueryBuilderHelper.JoinTables;

namespace VellaTro.QueryBuilder
{
    public partial class QueryBuilder : UserControl
    {
        #region Controls Events
        #region Select
        /// <summary>
        /// Shows the wait cursor while AddAllFROMTables runs, then enables the remove-all button.
        /// The finally block restores the default cursor even if adding the tables throws.
        /// </summary>
        private void btnAddAllFromTables_Click(System.Object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                AddAllFROMTables();

                if (!this.btnFROMClauseRemoveAllTables.Enabled)
                {
                    this.btnFROMClauseRemoveAllTables.Enabled = true;
                }
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
        /// <summary>
        /// Keeps the buttons and editors in step with the SELECT list selection. Move down needs
        /// Index &lt; Count - 2 because the last row is the placeholder. With three columns plus
        /// the placeholder (Count 4), index 1 can move down but index 2, the last real column,
        /// cannot. Move up only needs Index &gt; 0. Remove is allowed for one real row, or for any
        /// multi-selection even if it includes the placeholder.
        /// </summary>
        private void lvSelectList_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            if (this.lvSelectColumnsList.SelectedItems.Count > 0)
            {
                btnColumnMoveDown.Enabled = this.lvSelectColumnsList.SelectedItems.Count == 1 && this.lvSelectColumnsList.SelectedItems[0].Text != "<Empty>" && this.lvSelectColumnsList.SelectedItems[0].Index < this.lvSelectColumnsList.Items.Count - 2;
                btnColumnMoveUp.Enabled = this.lvSelectColumnsList.SelectedItems.Count == 1 && this.lvSelectColumnsList.SelectedItems[0].Text != "<Empty>" && this.lvSelectColumnsList.SelectedItems[0].Index > 0;
                btnRemoveColumns.Enabled = (this.lvSelectColumnsList.SelectedItems.Count == 1 && this.lvSelectColumnsList.SelectedItems[0].Text != "<Empty>") || this.lvSelectColumnsList.SelectedItems.Count > 1;

                // Only the first selected row fills the editors. Selecting the placeholder clears
                // them, so the next commit fills that slot instead of overwriting a column.
                if (this.lvSelectColumnsList.SelectedItems[0].Text != "<Empty>")
                {
                    txtSELECTExpression.Text = getObjectName(this.lvSelectColumnsList.SelectedItems[0].Text);
                    string _AliasName = getAliasName(this.lvSelectColumnsList.SelectedItems[0].Text);
                    // When getAliasName hands back the row's whole text, the row is treated as
                    // having no alias and the alias box is left blank.
                    txtSELECTAlias.Text = _AliasName == this.lvSelectColumnsList.SelectedItems[0].Text ? string.Empty : _AliasName;
                }
                else
                {
                    this.txtSELECTAlias.Clear();
                    this.txtSELECTExpression.Clear();
                }
            }
            else
            {
                this.btnRemoveColumns.Enabled = false;
                this.btnColumnMoveDown.Enabled = false;
                this.btnColumnMoveUp.Enabled = false;
            }
            // Selecting all the text means the next palette insertion or typed text replaces the
            // loaded expression.
            txtSELECTExpression.SelectAll();
        }
        /// <summary>
        /// Inserts the full name of the selected palette node into the SELECT expression. A
        /// selection in the box is replaced. Otherwise the name is appended, with a separating
        /// space only when the box already holds non-blank text.
        /// </summary>
        private void btnAddObjectToSELECTList_Click(object sender, System.EventArgs e)
        {
            if (this.tvSELECTTableColumns.SelectedNode == null)
            {
                System.Windows.Forms.MessageBox.Show("Expression Palette Object has not been selected.", "Build Query", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }

                if (this.txtSELECTExpression.SelectionLength > 0)
                {
                    txtSELECTExpression.SelectedText = getTableColumnFullName(this.tvSELECTTableColumns.SelectedNode);
                    return;
                }
                if (this.txtSELECTExpression.Text.Trim() != string.Empty)
                {
                    this.txtSELECTExpression.Text += " ";
                }
                this.txtSELECTExpression.Text += getTableColumnFullName(this.tvSELECTTableColumns.SelectedNode);
        }
        /// <summary>
        /// With a selection, the trimmed selected text is inserted after the function's "(". For
        /// example, function text "COUNT()" and selection " a.Id " give "COUNT(a.Id)". Replace acts
        /// on every "(" in the function text. Without a selection, the function text and a trailing
        /// space are appended.
        /// </summary>
        private void btnAddFunctionToSELECTList_Click(object sender, System.EventArgs e)
        {
            if (this.cboSELECTSQLFunctions.SelectedIndex == -1)
            {
                System.Windows.Forms.MessageBox.Show("SQL Function has not been selected.", "Build Query", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }

                if (this.txtSELECTExpression.SelectionLength > 0)
                {
                    string _Selected_Expression = this.txtSELECTExpression.SelectedText;
                    this.txtSELECTExpression.SelectedText = this.cboSELECTSQLFunctions.Text.Replace("(", "(" + _Selected_Expression.Trim());
                }
                else
                {
                    this.txtSELECTExpression.Text += this.cboSELECTSQLFunctions.Text + " ";
                }
        }
        /// <summary>
        /// Switching multi-select mode shows or hides the tree check boxes and the add-checked
        /// button. It also clears all existing checks so no stale check survives the switch.
        /// </summary>
        private void chkMultipleSELECTObject_CheckedChanged(object sender, System.EventArgs e)
        {
            this.tvSELECTTableColumns.CheckBoxes = this.chkMultipleSELECTTabColumns.Checked;
            this.btnAddSELECTTableColumns.Enabled = this.chkMultipleSELECTTabColumns.Checked;
            CheckTreeviewItems(false, this.tvSELECTTableColumns);
        }
        /// <summary>
        /// Removes the last row, which the list keeps as the placeholder, before appending. Then it
        /// adds every checked column node (second level only; checked table nodes add nothing
        /// themselves), puts a fresh placeholder back at the end, and clears the checks.
        /// </summary>
        private void btnAddSELECTDirectly_Click(System.Object sender, System.EventArgs e)
        {
            if (this.lvSelectColumnsList.Items.Count > 0)
            {
                 this.lvSelectColumnsList.Items.Remove(this.lvSelectColumnsList.Items[this.lvSelectColumnsList.Items.Count - 1]);
            }

            foreach (TreeNode _TableNode in this.tvSELECTTableColumns.Nodes)
            {
                foreach (TreeNode _ColumnNode in _TableNode.Nodes)
                {
                    if (_ColumnNode.Checked)
                    {
                        this.lvSelectColumnsList.Items.Add(getTableColumnFullName(_ColumnNode));
                    }
                }
            }
            this.lvSelectColumnsList.Items.Add("<Empty>");
            CheckTreeviewItems(false, this.tvSELECTTableColumns);
        }
        /// <summary>
        /// Only nodes below the root level, meaning columns rather than tables, can be added one at
        /// a time.
        /// </summary>
        private void tvSELECTExpressionPalette_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            btnAddSELECTTableColumn.Enabled = e.Node.Level > 0;
        }
        private void cboSELECTListFunctions_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            btnAddSELECTSQLFunction.Enabled = cboSELECTSQLFunctions.SelectedIndex > -1;
        }
        /// <summary>
        /// Copies a node's check state to its direct children. Setting each child's Checked raises
        /// AfterCheck again, so the state keeps cascading through any deeper levels.
        /// </summary>
        private void tvSELECTExpressionPalette_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (e.Node.Nodes.Count > 0)
            {
                foreach (TreeNode _Node in e.Node.Nodes)
                {
                    _Node.Checked = e.Node.Checked;
                }
            }
        }
        /// <summary>
        /// Commits the expression and alias into the SELECT list. An empty expression is rejected.
        /// Any expression containing "(" must have an alias.
        /// </summary>
        private void btnValidateSELECTExpression_Click(object sender, System.EventArgs e)
        {
            if (txtSELECTExpression.Text == string.Empty)
            {
                System.Windows.Forms.MessageBox.Show("Expression is empty", "Invalid Expression", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }
            else if (txtSELECTExpression.Text.Contains("(") && txtSELECTAlias.Text == string.Empty)
            {
                System.Windows.Forms.MessageBox.Show(string.Format("Must name expression {0} with a column alias.", txtSELECTExpression.Text), "Invalid Expression", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }
            string _SelectValue = null;
            if (txtSELECTAlias.Text == string.Empty)
            {
                _SelectValue = txtSELECTExpression.Text;
            }
            else
            {
                // With an alias, the stored row text is "alias(expression)". For example, alias
                // "Total" and expression "SUM(a.Qty)" give "Total(SUM(a.Qty))". This is the text
                // the selection handler later passes to getObjectName and getAliasName.
                _SelectValue = string.Format("{0}({1})", txtSELECTAlias.Text, txtSELECTExpression.Text);
            }
            // There are three placements. Committing into a selected placeholder fills it and
            // appends a new placeholder. Committing into a selected real row overwrites that row
            // in place. With nothing selected, the last row (the placeholder) is filled and a new
            // placeholder is appended. In every case exactly one placeholder remains at the end.
            if (lvSelectColumnsList.SelectedItems.Count > 0)
            {
                if (lvSelectColumnsList.SelectedItems[0].Text == "<Empty>")
                {
                    lvSelectColumnsList.SelectedItems[0].Text = _SelectValue;
                    this.lvSelectColumnsList.Items.Add("<Empty>");
                }
                else
                {
                    lvSelectColumnsList.SelectedItems[0].Text = _SelectValue;
                }
            }
            else
            {
                this.lvSelectColumnsList.Items[this.lvSelectColumnsList.Items.Count - 1].Text = _SelectValue;
                this.lvSelectColumnsList.Items.Add("<Empty>");
            }
            // Clearing the editors and the selection makes the next commit go to the end of the
            // list by default.
            txtSELECTExpression.Clear();
            txtSELECTAlias.Clear();
            lvSelectColumnsList.SelectedItems.Clear();
        }
        /// <summary>
        /// Removal and reordering go to the shared list helpers. The "WithEmpty" move variants are
        /// used because this list carries the trailing placeholder.
        /// </summary>
        private void btnRemoveColumns_Click(object sender, System.EventArgs e)
        {
            RemoveItemFromList(this.lvSelectColumnsList);
        }
        private void btnColumnMoveUp_Click(object sender, System.EventArgs e)
        {
            MoveListViewItemWithEmptyUP(this.lvSelectColumnsList);
        }
        private void btnColumnMoveDown_Click(object sender, System.EventArgs e)
        {
            MoveListViewItemWithEmptyDOWN(this.lvSelectColumnsList);
        }
        /// <summary>
        /// The add handlers replace any existing selection. If the box loses focus with only a
        /// caret, this selects all its text, so an object or function inserted afterwards replaces
        /// the whole expression instead of being appended.
        /// </summary>
        private void txtSELECTExpression_Leave(object sender, System.EventArgs e)
        {
            if (this.txtSELECTExpression.SelectionLength == 0)
            {
                this.txtSELECTExpression.SelectAll();
            }
        }
        #endregion
        #region From
        /// <summary>
        /// Adds a child node under TableNode for each foreign key of that table whose referenced
        /// table is also selected. The query text depends on the connection type: SQL uses the SQL
        /// script set, and every other type uses the Oracle script set.
        /// </summary>
        private void GetTableRelation(TreeNode TableNode)
        {
            // The finally block restores the default cursor even when the query or the tree update
            // throws.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                string _Query = null;
                if (_ConnectionType == VellaTro.ControlClass.clsGlobal.eDBConnectionType.SQL)
                {
                    _Query = clsScript.SQLScript.Table_Scripts.GetTableForeignKeys(TableNode.Text);
                }
                else
                {
                    _Query = clsScript.ORACLEScript.Table_Scripts.GetTableForeignKeys(TableNode.Text);
                }

                // Only the first result table is read. Each of its rows names one foreign-key
                // constraint of the table.
                DataSet _ds = clsExecution.getData(_ConnectionType, _ConnectionString, _Query, false);

                if (_ds.Tables.Count > 0)
                {
                    foreach (DataRow _DR in _ds.Tables[0].Rows)
                    {
                        // The overload returns null when the referenced table is not among the
                        // selected FROM tables. IsNodeTextExist keeps repeated calls for the same
                        // table from adding the same relation twice.
                        TreeNode _TableRelationNode = GetTableRelation(TableNode, _DR["CONSTRAINT_NAME"].ToString());
                        if (_TableRelationNode != null && !IsNodeTextExist(TableNode, _TableRelationNode.Text))
                        {
                            _TableRelationNode.ImageIndex = 4;
                            _TableRelationNode.SelectedImageIndex = 4;
                            TableNode.Nodes.Add(_TableRelationNode);
                        }
                    }
                }
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
        /// <summary>
        /// Resolves one named constraint into a relation node whose text is "Constraint(RefTable)"
        /// and whose Tag is a list of column pairs. It returns null when no selected FROM table
        /// matches. The SQL and Oracle branches read differently shaped results, so both must keep
        /// filling Column_Table_1 and Column_Table_2 for the WHERE and join code that read the Tag.
        /// </summary>
        private TreeNode GetTableRelation(TreeNode m_Node, string ConstraintName)
        {
            string _Query = null;
            TreeNode _TableRelationNode = null;
            List<JoinTables.TableColumn> _TableColumns = null;

            if (this._ConnectionType == VellaTro.ControlClass.clsGlobal.eDBConnectionType.SQL)
            {
                _Query = clsScript.SQLScript.Table_Scripts.GetTableKeyConstraintsDetails(m_Node.Text);
                DataSet _ds = clsExecution.getData(this._ConnectionType, this._ConnectionString, _Query, false);
                if (_ds.Tables.Count > 0)
                {
                    bool _HasFoundSource = false;
                    // The SQL branch scans the second result table. A matching "FOREIGN KEY" row
                    // supplies the source columns, and a later row with a blank CONSTRAINT_TYPE
                    // describes what they reference.
                    foreach (DataRow _DR in _ds.Tables[1].Rows)
                    {
                        if (_DR["CONSTRAINT_TYPE"].ToString().ToUpper().Equals("FOREIGN KEY") && _DR["CONSTRAINT_NAME"].ToString().Equals(ConstraintName))
                        {
                            _HasFoundSource = true;
                            _TableColumns = new List<JoinTables.TableColumn>();
                            // Source columns come from the comma-separated CONSTRAINT_KEYS and are
                            // prefixed with the alias of this table's node. Column_Table_2 stays
                            // empty until the reference row is parsed.
                            foreach (string column in _DR["CONSTRAINT_KEYS"].ToString().Split(','))
                            {
                                _TableColumns.Add(new JoinTables.TableColumn() { Column_Table_1 = string.Format("{0}.{1}", getAliasName(m_Node.Text), column.Trim()), Column_Table_2 = string.Empty });
                            }
                        }
                        else if (_DR["CONSTRAINT_TYPE"].ToString().Trim().Equals(string.Empty))
                        {
                            if (_HasFoundSource)
                            {
                                // Parses the reference text. For example, "x.y.Orders (Id, Line)"
                                // splits on '.' to give "Orders (Id, Line)". The text before the
                                // first space, "Orders", is the table. The rest, with its
                                // parentheses turned into spaces and trimmed, is "Id, Line". The
                                // text needs at least two dots, and a space after the table name,
                                // for these steps to succeed.
                                string _SourceTable = _DR["CONSTRAINT_KEYS"].ToString().Split('.')[2];
                                string _RefTable = _SourceTable.Substring(0, _SourceTable.IndexOf(' ')).Trim();
                                // The referenced table is matched by getObjectName against each
                                // selected FROM node. The first match supplies the alias used for
                                // the reference columns.
                                foreach (TreeNode _RefSourceNode in this.tvFROMClauseSelected.Nodes)
                                {
                                    if (getObjectName(_RefSourceNode.Text) == _RefTable)
                                    {
                                        string _RefColumns = _SourceTable.Remove(0, _RefTable.Length).Replace("(", " ").Replace(")", " ").Trim();
                                        int index = 0;
                                        // Reference columns are paired by position with the source
                                        // columns collected earlier. The first reference column
                                        // completes the first pair, and so on.
                                        foreach (string column in _RefColumns.Split(','))
                                        {
                                            _TableColumns[index].Column_Table_2 = string.Format("{0}.{1}", getAliasName(_RefSourceNode.Text), column.Trim());
                                            index++;
                                        }

                                        _TableRelationNode = new TreeNode();
                                        _TableRelationNode.Text = string.Format("{0}({1})", ConstraintName, _RefTable);
                                        _TableRelationNode.Tag = _TableColumns;
                                        return _TableRelationNode;
                                    }
                                }
                                // When no selected table matches, the flag is reset, so later
                                // blank rows are ignored until another matching foreign-key row is
                                // found.
                                _HasFoundSource = false;
                            }
                        }
                    }
                }
            }
            else
            {
                // The Oracle branch queries one constraint directly. Each result row carries a
                // source column, a referenced table and a referenced column.
                _Query = clsScript.ORACLEScript.Table_Scripts.GetForeignKeyDetails(m_Node.Text, ConstraintName);
                DataSet _ds = clsExecution.getData(this._ConnectionType, this._ConnectionString, _Query, false);
                if (_ds.Tables.Count > 0)
                {
                   // The pair list is created once, before the rows are scanned. The method
                   // returns on the first row whose referenced table is among the selected FROM
                   // tables, so the Tag holds the pairs added up to that row.
                   _TableColumns = new List<JoinTables.TableColumn>();
                    foreach (DataRow _DR in _ds.Tables[0].Rows)
                    {
                        bool _HasFoundNode = false;
                        {
                            foreach (TreeNode _RefNode in this.tvFROMClauseSelected.Nodes)
                            {
                                // A pair is added for every selected FROM node with the matching
                                // object name. A table listed twice therefore yields two pairs for
                                // the same row.
                                if (getObjectName(_RefNode.Text) == _DR["REFERENCE_TABLE"].ToString())
                                {
                                    // Unlike the SQL branch, these column names carry no alias
                                    // prefix.
                                    _TableColumns.Add(new JoinTables.TableColumn() { Column_Table_1 = _DR["SOURCE_COLUMN"].ToString().Trim(), Column_Table_2 = _DR["REFERENCE_COLUMN"].ToString().Trim() });
                                    _HasFoundNode = true;
                                }
                            }
                        }
                        if (_HasFoundNode)
                        {
                            _TableRelationNode = new TreeNode();
                            _TableRelationNode.Text = string.Format("{0}({1})", ConstraintName, _DR["REFERENCE_TABLE"].ToString());
                            _TableRelationNode.Tag = _TableColumns;
                            return _TableRelationNode;
                        }
                    }
                }
            }
            // Reached only when nothing matched, so the result is null.
            return _TableRelationNode;
        }
        #endregion
        #region Where
        /// <summary>
        /// Handles two kinds of palette node. A relation node, whose Tag is a list of column pairs,
        /// becomes pair conditions joined by AND. For example, (o.Id, c.OrderId) and (o.Line,
        /// c.Line) give "o.Id = c.OrderId AND o.Line = c.Line". Any other node inserts its full
        /// column name.
        /// </summary>
        private void btnAddWhereCondition_Click(System.Object sender, System.EventArgs e)
        {
            if (this.tvWHERECondition.SelectedNode == null)
            {
                System.Windows.Forms.MessageBox.Show("Expression Palette Object has not been selected.", "Build Query", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }
            if (this.tvWHERECondition.SelectedNode.Tag is List<JoinTables.TableColumn>)
            {
                List<JoinTables.TableColumn> _TableColumns = tvWHERECondition.SelectedNode.Tag as List<JoinTables.TableColumn>;
                string _JoinON_WHERE = string.Empty;
                foreach (JoinTables.TableColumn column in _TableColumns)
                {
                    if (_JoinON_WHERE != string.Empty)
                    {
                        _JoinON_WHERE += " AND ";
                    }
                    _JoinON_WHERE += string.Format("{0} = {1}", column.Column_Table_1, column.Column_Table_2);
                }
                // A selection in the condition box is replaced by the join text. Otherwise the
                // join text is appended.
                if (this.rtbWHERECondition.SelectionLength > 0)
                {
                    this.rtbWHERECondition.SelectedText = _JoinON_WHERE;
                    return;
                }
                else
                {
                    // The text is trimmed and then given one trailing space before the join text
                    // is appended.
                    this.rtbWHERECondition.Text = this.rtbWHERECondition.Text.TrimEnd();
                    this.rtbWHERECondition.Text += " ";
                    if (_JoinON_WHERE.Trim() != string.Empty)
                    {
                        this.rtbWHERECondition.Text += _JoinON_WHERE.Trim();
                        return;
                    }
                }
            }
            else
            {
                // Columns go through the same replace-or-append rule. On append, trailing
                // whitespace is trimmed and exactly one space is put before the name.
                if (this.rtbWHERECondition.SelectionLength > 0)
                {
                    this.rtbWHERECondition.SelectedText = getTableColumnFullName(this.tvWHERECondition.SelectedNode);
                    return;
                }
                else
                {
                    this.rtbWHERECondition.Text = this.rtbWHERECondition.Text.TrimEnd();
                    this.rtbWHERECondition.Text += " " + getTableColumnFullName(this.tvWHERECondition.SelectedNode);
                }
            }
        }
        /// <summary>
        /// In AfterSelect, SelectedNode is the node just selected. The button is enabled only for
        /// nodes below table level.
        /// </summary>
        private void tvWHERECondition_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            btnAddWhereCondition.Enabled = this.tvWHERECondition.SelectedNode.Level > 0;
        }
        /// <summary>
        /// The spaces around the operator keep it apart from the terms on either side. A selection
        /// is replaced by the operator; otherwise the operator is appended.
        /// </summary>
        private void btnWHERE_AND_Click(System.Object sender, System.EventArgs e)
        {
            if (this.rtbWHERECondition.SelectionLength > 0)
            {
                this.rtbWHERECondition.SelectedText = " AND ";
            }
            else
            {
                this.rtbWHERECondition.Text += " AND ";
            }
        }
        private void btnWHERE_OR_Click(object sender, System.EventArgs e)
        {
            if (this.rtbWHERECondition.SelectionLength > 0)
            {
                this.rtbWHERECondition.SelectedText = " OR ";
            }
            else
            {
                this.rtbWHERECondition.Text += " OR ";
            }
        }
        /// <summary>
        /// Wraps the selected text in parentheses. Without a selection it appends an empty "( )"
        /// pair to fill in.
        /// </summary>
        private void btnWHEREBracket_Click(System.Object sender, System.EventArgs e)
        {
            if (this.rtbWHERECondition.SelectionLength > 0)
            {
                string _WhereCondition = this.rtbWHERECondition.SelectedText;
                this.rtbWHERECondition.SelectedText = "(" + _WhereCondition + ")";
            }
            else
            {
                this.rtbWHERECondition.Text += "( )";
            }
        }
        /// <summary>
        /// Uses the same function-insertion rule as the SELECT tab: the trimmed selection goes
        /// after every "(" in the function text, or the text plus a space is appended.
        /// </summary>
        private void btnMoveSQLFunction_Click(object sender, System.EventArgs e)
        {
            if (this.cboWHERESQLFunctions.SelectedIndex == -1)
            {
                System.Windows.Forms.MessageBox.Show("SQL Function has not been selected.", "Build Query", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }

            if (this.rtbWHERECondition.SelectionLength > 0)
            {
                string _WHERECondition = this.rtbWHERECondition.SelectedText;
                this.rtbWHERECondition.SelectedText = this.cboWHERESQLFunctions.Text.Replace("(", "(" + _WHERECondition.Trim());
            }
            else
            {
                this.rtbWHERECondition.Text += cboWHERESQLFunctions.Text + " ";
            }
        }
        #endregion
        #region GroupBy
        /// <summary>
        /// Only column nodes, below table level, can be added to GROUP BY.
        /// </summary>
        private void tvGroupByAvailable_AfterSelect(System.Object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            this.btnAddGroupBy.Enabled = e.Node.Level > 0;
        }
        /// <summary>
        /// The GROUP BY list holds no placeholder row. Move up uses the plain helper, while move
        /// down uses the placeholder-aware one.
        /// </summary>
        private void btnGroupByMoveUp_Click(System.Object sender, System.EventArgs e)
        {
            MoveListViewItemUP(lvGroupBySelected);
        }
        private void btnGroupByMoveDown_Click(System.Object sender, System.EventArgs e)
        {
            MoveListViewItemWithEmptyDOWN(this.lvGroupBySelected);
        }
        /// <summary>
        /// With no placeholder, move down is allowed while Index &lt; Count - 1. With three rows,
        /// index 1 can move down and index 2 cannot. Any selection enables remove.
        /// </summary>
        private void lvGroupBySelected_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            if (lvGroupBySelected.SelectedItems.Count > 0)
            {
                this.btnGroupByMoveDown.Enabled = this.lvGroupBySelected.SelectedItems.Count == 1 && this.lvGroupBySelected.SelectedItems[0].Index < this.lvGroupBySelected.Items.Count - 1;
                this.btnGroupByMoveUp.Enabled = this.lvGroupBySelected.SelectedItems.Count == 1 && this.lvGroupBySelected.SelectedItems[0].Index > 0;
                this.btnRemoveGroupBy.Enabled = true;
            }
            else
            {
                this.btnGroupByMoveDown.Enabled = false;
                this.btnGroupByMoveUp.Enabled = false;
                this.btnRemoveGroupBy.Enabled = false;
            }
        }
        /// <summary>
        /// The add button is enabled only from AfterSelect on a column node, so SelectedNode is
        /// expected to be set here. Names already in the list are skipped.
        /// </summary>
        private void btnAddGroupBy_Click(System.Object sender, System.EventArgs e)
        {
            string _TableColumnName = getTableColumnFullName(this.tvGroupByAvailable.SelectedNode);

            if (!IsListViewItemTextExist(this.lvGroupBySelected, _TableColumnName))
            {
                this.lvGroupBySelected.Items.Add(_TableColumnName);
            }
            this.btnRemoveAllGroupBy.Enabled = true;
        }
        /// <summary>
        /// Adds every column (second-level node) of every table. Names already present are skipped,
        /// so pressing the button twice adds nothing new.
        /// </summary>
        private void btnAddAllGroupBy_Click(System.Object sender, System.EventArgs e)
        {
            foreach (TreeNode _TableNode in this.tvGroupByAvailable.Nodes)
            {
                foreach (TreeNode m_Node in _TableNode.Nodes)
                {
                    string _TableColumnName = getTableColumnFullName(m_Node);
                    if (!IsListViewItemTextExist(this.lvGroupBySelected, _TableColumnName))
                    {
                        this.lvGroupBySelected.Items.Add(_TableColumnName);
                    }
                }
            }
            this.btnRemoveAllGroupBy.Enabled = true;
        }
        private void btnRemoveAllGroupBy_Click(System.Object sender, System.EventArgs e)
        {
            this.lvGroupBySelected.Items.Clear();
            this.btnRemoveAllGroupBy.Enabled = false;
            this.btnRemoveGroupBy.Enabled = false;

        }
        /// <summary>
        /// Removes every selected row. The buttons are disabled here only when the list ends up
        /// empty.
        /// </summary>
        private void btnRemoveGroupBy_Click(System.Object sender, System.EventArgs e)
        {
            foreach (ListViewItem _LVI in this.lvGroupBySelected.SelectedItems)
            {
                this.lvGroupBySelected.Items.Remove(_LVI);
            }
            if (this.lvGroupBySelected.Items.Count == 0)
            {
                this.btnRemoveAllGroupBy.Enabled = false;
                this.btnRemoveGroupBy.Enabled = false;
            }
        }
        /// <summary>
        /// Rebuilds the HAVING tab from the current GROUP BY list. The label shows the grouped
        /// columns joined by ", ", for example "a.Id, a.Name". The palette tree is cleared and then
        /// refilled by AddTablesAndColumns.
        /// </summary>
        private void AddHavingSQL()
        {
            this.tvHavingTableObjects.Nodes.Clear();
            this.lblHavingGroupBy.Text = string.Empty;
            foreach (ListViewItem _LVI in this.lvGroupBySelected.Items)
            {
                if (this.lblHavingGroupBy.Text == string.Empty)
                {
                    this.lblHavingGroupBy.Text = _LVI.Text;
                }
                else
                {
                    this.lblHavingGroupBy.Text += ", " + _LVI.Text;
                }
            }
            AddTablesAndColumns(this.tvHavingTableObjects);
        }
        /// <summary>
        /// A selection in the HAVING box is replaced by the column name. Unlike WHERE, appending to
        /// non-blank text adds " AND " first and then the name with a trailing space. For example,
        /// "SUM(a.Qty) &gt; 5" becomes "SUM(a.Qty) &gt; 5 AND b.Id ".
        /// </summary>
        private void btnAddHaving_Click(object sender, System.EventArgs e)
        {
            if (this.tvHavingTableObjects.SelectedNode == null)
            {
                System.Windows.Forms.MessageBox.Show("Expression Palette Object has not been selected.", "Build Query", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }

            if (this.rtbHavingCondition.SelectionLength > 0)
            {
                this.rtbHavingCondition.SelectedText = getTableColumnFullName(this.tvHavingTableObjects.SelectedNode);
                return;
            }
            if (this.rtbHavingCondition.Text.Trim() != string.Empty)
            {
                this.rtbHavingCondition.Text += " AND ";
            }
            this.rtbHavingCondition.Text += getTableColumnFullName(this.tvHavingTableObjects.SelectedNode) + " ";
        }
        /// <summary>
        /// Uses the same function-insertion rule as the SELECT and WHERE tabs.
        /// </summary>
        private void btnAddHavingSQLFunction_Click(object sender, System.EventArgs e)
        {
            if (this.cboHavingSQLFunction.SelectedIndex == -1)
            {
                System.Windows.Forms.MessageBox.Show("SQL Function has not been selected.", "Build Query", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }

            if (this.rtbHavingCondition.SelectionLength > 0)
            {
                string _HavingCondition = this.rtbHavingCondition.SelectedText;
                this.rtbHavingCondition.SelectedText = this.cboHavingSQLFunction.Text.Replace("(", "(" + _HavingCondition.Trim());
            }
            else
            {
                this.rtbHavingCondition.Text += this.cboHavingSQLFunction.Text + " ";
            }
        }
        /// <summary>
        /// Inserts the operator with surrounding spaces, replacing a selection or appending.
        /// </summary>
        private void btnHavingAND_Click(object sender, System.EventArgs e)
        {
            if (this.rtbHavingCondition.SelectionLength > 0)
            {
                this.rtbHavingCondition.SelectedText = " AND ";
            }
            else
            {
                this.rtbHavingCondition.Text += " AND ";
            }
        }
        private void btnHavingOR_Click(object sender, System.EventArgs e)
        {
            if (this.rtbHavingCondition.SelectionLength > 0)
            {
                this.rtbHavingCondition.SelectedText = " OR ";
            }
            else
            {
                this.rtbHavingCondition.Text += " OR ";
            }
        }
        /// <summary>
        /// Wraps the selection in parentheses, or appends an empty "( )" pair.
        /// </summary>
        private void btnHavingBracket_Click(object sender, System.EventArgs e)
        {
            if (this.rtbHavingCondition.SelectionLength > 0)
            {
                this.rtbHavingCondition.SelectedText = "(" + this.rtbHavingCondition.SelectedText + ")";
            }
            else
            {
                this.rtbHavingCondition.Text += "( )";
            }
        }
        #endregion

        #region OrderBy
        /// <summary>
        /// Removal and reordering go to the placeholder-aware helpers because the ORDER BY list
        /// ends in "&lt;Empty&gt;".
        /// </summary>
        private void btnRemoveORDERBY_Click(object sender, System.EventArgs e)
        {
            RemoveItemFromList(this.lvORDERByList);
        }
        private void btnORDERBYMoveUp_Click(System.Object sender, System.EventArgs e)
        {
            MoveListViewItemWithEmptyUP(this.lvORDERByList);
        }
        private void btnORDERBYMoveDOWN_Click(System.Object sender, System.EventArgs e)
        {
            MoveListViewItemWithEmptyDOWN(this.lvORDERByList);
        }
        /// <summary>
        /// Splits the row text on single spaces and looks up the second word among the direction
        /// combo's items. For "a.Name DESC" that word is "DESC". Items.IndexOf returns -1 for a
        /// word that is not an item, which clears the selection. An expression that itself contains
        /// a space supplies its own second word here.
        /// </summary>
        public void SetOrder(string OrderByValue)
        {
            string[] _arrayOrderBy = OrderByValue.Split(' ');

            if (_arrayOrderBy.Length > 1)
            {
                string _Order = _arrayOrderBy[1].Trim();
                this.cboORDERBY.SelectedIndex = this.cboORDERBY.Items.IndexOf(_Order);
            }
            else
            {
                this.cboORDERBY.SelectedIndex = -1;
            }
        }
        /// <summary>
        /// Returns the first space-separated word of the row. For "a.Name DESC" that is "a.Name".
        /// </summary>
        public string getOrderBy(string OrderByValue)
        {
            string[] _arrayOrderBy = OrderByValue.Split(' ');

            return _arrayOrderBy[0].Trim();
        }
        /// <summary>
        /// Uses the same Count - 2 move-down rule as the SELECT list, because of the trailing
        /// placeholder. Here, unlike the SELECT list, an empty selection also clears the editors.
        /// </summary>
        private void lvORDERByList_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            if (this.lvORDERByList.SelectedItems.Count > 0)
            {
                this.btnORDERBYMoveDOWN.Enabled = this.lvORDERByList.SelectedItems.Count == 1 && this.lvORDERByList.SelectedItems[0].Text != "<Empty>" && this.lvORDERByList.SelectedItems[0].Index < this.lvORDERByList.Items.Count - 2;
                this.btnORDERBYMoveUp.Enabled = this.lvORDERByList.SelectedItems.Count == 1 && this.lvORDERByList.SelectedItems[0].Text != "<Empty>" && this.lvORDERByList.SelectedItems[0].Index > 0;
                this.btnRemoveORDERBY.Enabled = (this.lvORDERByList.SelectedItems.Count == 1 && this.lvORDERByList.SelectedItems[0].Text != "<Empty>") || this.lvORDERByList.SelectedItems.Count > 1; 
                
                if (this.lvORDERByList.SelectedItems[0].Text != "<Empty>")
                {
                    this.txtORDERBYExpression.Text = getOrderBy(this.lvORDERByList.SelectedItems[0].Text);
                    this.SetOrder(this.lvORDERByList.SelectedItems[0].Text);
                }
                else
                {
                    this.txtORDERBYExpression.Clear();
                    this.cboORDERBY.SelectedIndex = -1;
                }
            }
            else
            {
                this.txtORDERBYExpression.Clear();
                this.cboORDERBY.SelectedIndex = -1;
            }
            this.txtORDERBYExpression.SelectAll();
        }
        /// <summary>
        /// Selects all the text on leaving, as in the SELECT tab, so the next inserted column or
        /// function replaces the whole expression.
        /// </summary>
        private void txtORDERBYExpression_Leave(object sender, System.EventArgs e)
        {
            if (this.txtORDERBYExpression.SelectionLength == 0)
            {
                this.txtORDERBYExpression.SelectAll();
            }
        }
        /// <summary>
        /// Commits the ORDER BY expression. No alias is needed. The direction is appended only when
        /// one is chosen, for example "a.Name" and "DESC" give "a.Name DESC". Placement into the
        /// list follows the same placeholder rules as the SELECT list.
        /// </summary>
        private void cboValidateORDERBY_Click(object sender, System.EventArgs e)
        {
            if (txtORDERBYExpression.Text == string.Empty)
            {
                System.Windows.Forms.MessageBox.Show("Expression is empty", "Invalid Expression", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }
            string _OrderBy = null;
            if (this.cboORDERBY.SelectedIndex == -1)
            {
                _OrderBy = this.txtORDERBYExpression.Text.Trim();
            }
            else
            {
                _OrderBy = string.Format("{0} {1}", this.txtORDERBYExpression.Text.Trim(), this.cboORDERBY.Text.Trim());
            }
            if (this.lvORDERByList.SelectedItems.Count > 0)
            {
                if (lvORDERByList.SelectedItems[0].Text == "<Empty>")
                {
                    this.lvORDERByList.SelectedItems[0].Text = _OrderBy;
                    this.lvORDERByList.Items.Add("<Empty>");
                }
                else
                {
                    this.lvORDERByList.SelectedItems[0].Text = _OrderBy;
                }
            }
            else
            {
                this.lvORDERByList.Items[this.lvORDERByList.Items.Count - 1].Text = _OrderBy;
                this.lvORDERByList.Items.Add("<Empty>");
            }

            txtORDERBYExpression.Clear();
            cboORDERBY.SelectedIndex = -1;
            lvORDERByList.SelectedItems.Clear();
        }
        /// <summary>
        /// Switching multi-select mode toggles the tree check boxes and the add-checked button, and
        /// clears any existing checks.
        /// </summary>
        private void chkMultipleSelectORDERBY_CheckedChanged(object sender, System.EventArgs e)
        {
            this.tvORDERBY.CheckBoxes = this.chkMultipleSelectORDERBY.Checked;

            btnAddSelectedORDERBY.Enabled = this.chkMultipleSelectORDERBY.Checked;
            CheckTreeviewItems(false, this.tvORDERBY);
        }
        /// <summary>
        /// Unlike the SELECT tab, appending adds the column name with no separating space.
        /// </summary>
        private void btnAddORDERBY_Click(object sender, System.EventArgs e)
        {
            if (this.tvORDERBY.SelectedNode == null)
            {
                System.Windows.Forms.MessageBox.Show("Expression Palette Object has not been selected.", "Build Query", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }

            if (this.txtORDERBYExpression.SelectionLength > 0)
            {
                this.txtORDERBYExpression.SelectedText = getTableColumnFullName(this.tvORDERBY.SelectedNode);
                return;
            }
            this.txtORDERBYExpression.Text += getTableColumnFullName(this.tvORDERBY.SelectedNode);
        }
        /// <summary>
        /// Removes the last row (the placeholder), appends each checked column node, restores the
        /// placeholder at the end, and clears the checks.
        /// </summary>
        private void btnAddSelectedORDERBY_Click(System.Object sender, System.EventArgs e)
        {
            if (this.lvORDERByList.Items.Count > 0)
            {
                this.lvORDERByList.Items.Remove(this.lvORDERByList.Items[this.lvORDERByList.Items.Count - 1]);
            }

            foreach (TreeNode _TableNode in this.tvORDERBY.Nodes)
            {
                foreach (TreeNode _ColumnNode in _TableNode.Nodes)
                {
                    if (_ColumnNode.Checked)
                    {
                        this.lvORDERByList.Items.Add(getTableColumnFullName(_ColumnNode));
                    }
                }
            }
            this.lvORDERByList.Items.Add("<Empty>");
            CheckTreeviewItems(false, this.tvORDERBY);
        }
        /// <summary>
        /// Uses the same function-insertion rule as the other tabs.
        /// </summary>
        private void btnAddORDERBYSQLFunction_Click(object sender, System.EventArgs e)
        {
            if (this.cboORDERBYSQLFunction.SelectedIndex == -1)
            {
                System.Windows.Forms.MessageBox.Show("SQL Function has not been selected.", "Build Query", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }
            if (this.txtORDERBYExpression.SelectionLength > 0)
            {
                string _OrderByCondition = this.txtORDERBYExpression.SelectedText;
                this.txtORDERBYExpression.SelectedText = this.cboORDERBYSQLFunction.Text.Replace("(", "(" + _OrderByCondition.Trim());
            }
            else
            {
                this.txtORDERBYExpression.Text += this.cboORDERBYSQLFunction.Text + " ";
            }
        }
        /// <summary>
        /// Only column nodes can be added individually.
        /// </summary>
        private void tvORDERBY_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            this.btnAddORDERBY.Enabled = e.Node.Level > 0;
        }
        #endregion

        #region BUILD SQL
        /// <summary>
        /// Returns the join condition without a leading ON keyword. With ON type and non-empty
        /// ONClauseText, that text is used as given. Otherwise the condition is built from column
        /// pairs, so ON type with empty text falls back to the mapped columns.
        /// </summary>
        private string BuildONClause(JoinTables _JoinTables, string TableAlias1, string TableAlias2)
        {
            string _JoinONClause = null;
            if (_JoinTables.JoinONType == JoinTables.ONType.ON && !string.IsNullOrEmpty(_JoinTables.ONClauseText))
            {
                _JoinONClause = _JoinTables.ONClauseText;
                // The check ignores case, so "on a.Id = b.Id" is stripped too. Substring(2) keeps
                // the space after the keyword, giving " a.Id = b.Id".
                if (_JoinONClause.ToUpper().Trim().StartsWith("ON "))
                {
                    _JoinONClause = _JoinONClause.Trim().Substring(2);
                }
            }
            else
            {
                string _Table1, _Table2;
                List<JoinTables.TableColumn> _JoinTableColumns = null;
                // Uses the Using columns when any exist, and falls back to the mapped columns
                // otherwise, as frmTableJoin does.
                if (_JoinTables.JoinONType == JoinTables.ONType.Using && _JoinTables.ONClauseColumns.Count > 0)
                {
                    _JoinTableColumns = _JoinTables.ONClauseColumns;
                }
                else
                {
                    _JoinTableColumns = _JoinTables.MapONClauseColumns;
                }
                _JoinONClause = string.Empty;
                // Only pairs with IsSelected set are used. Each side is prefixed with its table
                // alias, so aliases "o" and "c" and the pair (Id, OrderId) give "o.Id =
                // c.OrderId". Pairs are joined by " AND ", and if no pair is selected the result
                // is an empty string.
                foreach (JoinTables.TableColumn column in _JoinTableColumns)
                {
                    if (column.IsSelected)
                    {
                        if (_JoinONClause != string.Empty)
                        {
                            _JoinONClause += " AND ";
                        }
                        _Table1 = string.Format("{0}.{1}", TableAlias1, column.Column_Table_1);
                        _Table2 = string.Format("{0}.{1}", TableAlias2, column.Column_Table_2);
                        _JoinONClause += string.Format("{0} = {1}", _Table1, _Table2);
                    }
                }
            }
            return _JoinONClause;
        }
        #endregion
        #endregion
    }
}
