/*
 * Builds SQL clause text from the query builder's controls and keeps the FROM tree in step with
 * what the user adds, joins, edits and removes. Each top-level node of tvFROMClauseSelected is a
 * plain table, a subquery (its Tag holds a SubQuery) or a join caption (its Tag holds a
 * JoinTables, and its children are the joined sides). BuildFROMStatement, BuildSELECTStatement and
 * BuildORDERBYStatement read the tree and list views back into text, and isValidated combines them
 * to run a syntax check for one clause. When a FROM alias is renamed, UpdateAliasNames rewrites
 * the old qualifier in the column, WHERE, GROUP BY, HAVING and ORDER BY controls. The join dialogs
 * work on JoinTables objects, and AddJoinTableNodes turns the result back into tree nodes.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using VellaTro.ControlClass;

namespace VellaTro.QueryBuilder
{
    public partial class QueryBuilder : UserControl
    {
        #region Methods

        /// <summary>
        /// Builds the FROM list from the top-level nodes of the selected tree. A top-level node
        /// with children is a join node, so its leaf tables, including those of nested joins, are
        /// emitted instead of the node itself. Every entry is comma-separated; the FROM keyword is
        /// added at the end, even when the list is empty.
        /// </summary>
        private string BuildFROMStatement()
        {
            // Entries are appended one at a time, and the separator goes in front of each entry
            // except the first, so the list never ends with a comma.
            string SQLStatement = string.Empty;

            /*Build main selected FROM tables.*/
            foreach (TreeNode TableNode in tvFROMClauseSelected.Nodes)
            {
                // A join node's own text is a caption such as "INNER JOIN", not a table, so only
                // its leaf nodes, including those under nested joins, are written out.
                if (TableNode.Nodes.Count > 0)
                {
                    // The recursion flattens nested joins in tree order: a join node holding table
                    // A and a nested join of B and C yields A, B, C.
                    foreach (TreeNode joinTableNode in GetJoinLeafNodes(TableNode))
                    {
                        // A leaf tagged with a SubQuery becomes a parenthesised derived table,
                        // with the node text as its name.
                        if (joinTableNode.Tag is QueryBuilderHelper.SubQuery)
                        {
                            QueryBuilderHelper.SubQuery _SubQueries = joinTableNode.Tag as QueryBuilderHelper.SubQuery;
                            if (SQLStatement != string.Empty)
                                SQLStatement += ", \n";

                            // For example, Query "SELECT id FROM t" on a node named "q1" gives
                            // "\t(SELECT id FROM t) q1".
                            SQLStatement += string.Format("\t({0}) {1}", _SubQueries.Query, joinTableNode.Text);
                        }
                        else
                        {
                            if (SQLStatement != string.Empty)
                                SQLStatement += ", \n";

                            // When getObjectName and getAliasName return the same value, the node
                            // text is written unchanged. Otherwise the entry is "object alias"
                            // with no AS, so if "c(Customers)" splits into Customers and c, the
                            // result is "\tCustomers c".
                            if (getObjectName(joinTableNode.Text) == getAliasName(joinTableNode.Text))
                                SQLStatement += "\t" + joinTableNode.Text;
                            else
                                SQLStatement += string.Format("\t{0} {1}", getObjectName(joinTableNode.Text), getAliasName(joinTableNode.Text));
                        }
                    }
                }
                else
                {
                    // A childless top-level node gets the same subquery or table treatment as a
                    // join leaf.
                    if (TableNode.Tag is QueryBuilderHelper.SubQuery)
                    {
                        QueryBuilderHelper.SubQuery _SubQueries = TableNode.Tag as QueryBuilderHelper.SubQuery;
                        if (SQLStatement != string.Empty)
                            SQLStatement += ", \n";

                        SQLStatement += string.Format("\t({0}) {1}", _SubQueries.Query, TableNode.Text);
                    }
                    else
                    {
                        if (SQLStatement != string.Empty)
                            SQLStatement += ", \n";

                        if (getObjectName(TableNode.Text) == getAliasName(TableNode.Text))
                            SQLStatement += "\t" + TableNode.Text;
                        else
                            SQLStatement += string.Format("\t{0} {1}", getObjectName(TableNode.Text), getAliasName(TableNode.Text));
                    }
                }
            }

            // With an empty tree this returns "FROM \n" with nothing after it.
            SQLStatement = string.Format("FROM \n{0}", SQLStatement);

            return SQLStatement;
        }

        /// <summary>
        /// Depth-first walk that returns only childless descendants, from left to right. The parent
        /// itself is never included, and a parent with no children yields an empty list.
        /// </summary>
        private List<TreeNode> GetJoinLeafNodes(TreeNode parent)
        {
            List<TreeNode> leaves = new List<TreeNode>();
            foreach (TreeNode child in parent.Nodes)
            {
                if (child.Nodes.Count > 0)
                    leaves.AddRange(GetJoinLeafNodes(child));
                else
                    leaves.Add(child);
            }
            return leaves;
        }

        private string BuildSELECTStatement()
        {
            // clearObjects leaves a single "<Empty>" row in this list view. Columns are therefore
            // read only when there is more than one row, and a list holding just the placeholder
            // produces an empty column part.
            List<string> SelectColumns = new List<string>();

            /*Build main displayed column list*/
            if (lvSelectColumnsList.Items.Count > 1)
            {
                foreach (ListViewItem lvItem in lvSelectColumnsList.Items)
                {
                    if (lvItem.Text != "<Empty>")
                    {
                        // A column whose object and alias parts differ gets an explicit AS, unlike
                        // the table entries in FROM.
                        if (getObjectName(lvItem.Text) == getAliasName(lvItem.Text))
                            SelectColumns.Add("\t" + lvItem.Text);
                        else
                            SelectColumns.Add(string.Format("\t{0} AS {1}", getObjectName(lvItem.Text), getAliasName(lvItem.Text)));
                    }
                }
            }

            string SQL_Distinct = chkDistinct.Checked ? "DISTINCT" : string.Empty;
            string SQL_TOP_N_Values = string.Empty;

            // TOP is added only for the SQL Server connection and only for a positive value.
            // The decimal from the up-down control is converted to int, so 10 becomes "TOP 10".
            if (_ConnectionType == clsGlobal.eDBConnectionType.SQL && nupTOPNValues.Value > 0)
                SQL_TOP_N_Values = "TOP " + Convert.ToInt32(nupTOPNValues.Value);

            // With DISTINCT on, TOP 10 and columns a and b, this yields "SELECT DISTINCT TOP 10
            // \n\ta, \n\tb ". Options that are off leave blank slots, so the text holds extra
            // spaces, such as "SELECT   \n " when nothing is set.
            return string.Format("SELECT {0} {1} \n{2} ", SQL_Distinct,SQL_TOP_N_Values, string.Join(", \n", SelectColumns));
        }

        /// <summary>
        /// Returns an empty string when the list holds only the placeholder row, so callers can
        /// append the result without checking it first.
        /// </summary>
        private string BuildORDERBYStatement()
        {
            List<string> ORDERByColumns = new List<string>();
            string SQLStatement = string.Empty;

            /*Build main displayed order by column list*/
            if (lvORDERByList.Items.Count > 1)
            {
                foreach (ListViewItem lvItem in lvORDERByList.Items)
                {
                    if (lvItem.Text != "<Empty>")
                        ORDERByColumns.Add(lvItem.Text);
                }

                // Items go on one line separated by ", ", for example "ORDER BY \n\tid, name DESC
                // ".
                SQLStatement = string.Format("ORDER BY \n\t{0} ", string.Join(", ", ORDERByColumns));
            }

            return SQLStatement;
        }

        /*
         * Validate and throw error if any errors occur on the selected
         * SQLStatement portion.
         */
        private bool isValidated(TreeNode treeNode)
        {
            // No check runs when the FROM tree is empty or auto-validation is switched off,
            // because every clause statement built below needs a FROM list.
            if (tvFROMClauseSelected.Nodes.Count == 0 || !tsbAutoValidate.Checked)
                return true;

            string SQLStatement = string.Empty;
            List<string> List = new List<string>();

            // The clause is chosen by the node's position among its siblings. Any index not
            // handled here, including 0, falls through to the final else and returns true.
            if (treeNode.Index == 1) // FROM clause selected.
                return true;
            else if (treeNode.Index == 2) // WHERE clause selected
            {
                if (rtbWHERECondition.Text.Trim() != string.Empty)
                {
                    string Temp = rtbWHERECondition.Text;

                    // The keyword is tested on the trimmed, upper-cased text, so "a = 1" becomes
                    // "WHERE a = 1" while "where a = 1" is left as typed.
                    if (!Temp.ToUpper().Trim().StartsWith("WHERE"))
                        Temp = string.Format("WHERE {0}", Temp);

                    // FROM is rebuilt from the current tree, so the check always reflects the
                    // tables selected at the moment.
                    SQLStatement = string.Format("SELECT * {0} {1}", BuildFROMStatement(), Temp);
                }
                else
                    return true;
            }
            else if (treeNode.Index == 3) // GROUP BY clause selected
            {
                if (lvGroupBySelected.Items.Count > 0)
                {
                    foreach (ListViewItem lvItem in lvGroupBySelected.Items)
                        List.Add(lvItem.Text);

                    // GROUP BY is checked inside a full statement that uses the current SELECT
                    // column list, so columns and grouping are tested together.
                    SQLStatement = string.Format("{0} {1} GROUP BY {2}", BuildSELECTStatement(), BuildFROMStatement(), string.Join(", ", List));
                }
                else
                    return true;
            }
            else if (treeNode.Index == 4) // HAVING clause selected
            {
                if (rtbHavingCondition.Text.Trim() != string.Empty)
                {
                    string Temp = rtbHavingCondition.Text;

                    // Unlike the WHERE check, this match requires the keyword followed by a space
                    // before the text counts as already prefixed.
                    if (!Temp.ToUpper().Trim().StartsWith("HAVING "))
                        Temp = string.Format("HAVING {0}", Temp);

                    // HAVING is checked together with the current GROUP BY items, since a HAVING
                    // clause is tested as part of a grouped statement.
                    foreach (ListViewItem lvItem in lvGroupBySelected.Items)
                        List.Add(lvItem.Text);

                    SQLStatement = string.Format("{0} {1} GROUP BY {2} {3}",
                        BuildSELECTStatement(), BuildFROMStatement(), string.Join(", ", List), Temp);
                }
                else
                    return true;
            }
            else if (!_BuildViewSQL && treeNode.Index == 5) // ORDER BY clause selected
            {
                // This branch is reached only when _BuildViewSQL is false, and it is checked only
                // when the list holds more than its placeholder row.
                if (lvORDERByList.Items.Count > 1)
                {
                    SQLStatement = string.Format("SELECT * {0} {1} ",
                        BuildFROMStatement(), BuildORDERBYStatement());
                }
                else
                    return true;
            }
            else
                return true;


            // The connection type, connection string and assembled statement all go to
            // VerifySyntax. This method returns true once that call returns.
            clsExecution.VerifySyntax(_ConnectionType, _ConnectionString, SQLStatement);

            return true;
        }

        /// <summary>
        /// The old alias and its dot are escaped, so characters such as "." match literally. The
        /// lookbehind (?&lt;!\w) stops matches inside longer names: replacing "c" with "x" in "c.id
        /// + abc.id" gives "x.id + abc.id". The replacement is built by a lambda, so a "$" in the
        /// new alias is not read as a substitution.
        /// </summary>
        private static string ReplaceAliasQualifier(string text, string OldAliasName, string NewAliasName)
        {
            return Regex.Replace(text, @"(?<!\w)" + Regex.Escape(OldAliasName + "."), m => NewAliasName + ".");
        }

        /*
         * Update the alias name references in all clause after
         * name change or after alias name change
         */
        private void UpdateAliasNames(string OldAliasName, string NewAliasName, string TableName)
        {
            // An empty alias means the table name itself is the qualifier. Renaming from no alias
            // to "c" on Customers therefore turns "Customers." into "c.", and clearing the alias
            // turns "c." back into "Customers.".
            if (NewAliasName == string.Empty)
                NewAliasName = TableName;

            if (OldAliasName == string.Empty)
                OldAliasName = TableName;

            /*Update column list*/
            foreach (ListViewItem item in lvSelectColumnsList.Items)
            {
                // This is a replacement of whole "old." qualifiers with "new.", applied to every
                // occurrence in the column, WHERE, GROUP BY, HAVING and ORDER BY texts. The
                // placeholder rows are left as they are.
                if (item.Text != "<Empty>")
                    item.Text = ReplaceAliasQualifier(item.Text, OldAliasName, NewAliasName);
            }

            /*Update where clause*/
            rtbWHERECondition.Text = ReplaceAliasQualifier(rtbWHERECondition.Text, OldAliasName, NewAliasName);

            /*Update group by list*/
            foreach (ListViewItem item in lvGroupBySelected.Items)
                item.Text = ReplaceAliasQualifier(item.Text, OldAliasName, NewAliasName);

            /*Update having clause*/
            rtbHavingCondition.Text = ReplaceAliasQualifier(rtbHavingCondition.Text, OldAliasName, NewAliasName);

            /*Update order by list*/
            foreach (ListViewItem item in lvORDERByList.Items)
            {
                // The "<Empty>" placeholder row is skipped, as in the column list.
                if (item.Text != "<Empty>")
                    item.Text = ReplaceAliasQualifier(item.Text, OldAliasName, NewAliasName);
            }
        }

        /// <summary>
        /// Resets every clause editor to its starting state. The SELECT and ORDER BY lists get
        /// their "&lt;Empty&gt;" placeholder row back, which the Count &gt; 1 tests in the builders
        /// depend on, while the GROUP BY list is left with no rows.
        /// </summary>
        private void clearObjects()
        {
            /*Clear column list*/
            lvSelectColumnsList.Items.Clear();
            lvSelectColumnsList.Items.Add("<Empty>");
            txtSELECTAlias.Clear();
            txtSELECTExpression.Clear();
            chkDistinct.Checked = false;
            nupTOPNValues.Value = 0;
            chkMultipleSELECTTabColumns.Checked = false;

            /*Clear having clause*/
            rtbHavingCondition.Clear();

            /*Clear sql editor*/
            editorSQLQuery.Clear();

            /*Clear where clause*/
            rtbWHERECondition.Clear();

            /*Clear group by list*/
            lvGroupBySelected.Items.Clear();

            /*Clear order by list*/
            lvORDERByList.Items.Clear();
            lvORDERByList.Items.Add("<Empty>");
            txtORDERBYExpression.Clear();
            // SelectedIndex -1 leaves the sort combo with no selection.
            cboORDERBY.SelectedIndex = -1;
        }

        /// <summary>
        /// Public function to extract the final query.
        /// </summary>
        /// <returns>The query as a string.</returns>
        public string GetSQLQuery()
        {
            return BuildSQLQuery().ToString();
        }

        #region JOIN Methods

        //		Possible combinations for JOIN tables
        //        1.  Table/SubQuery JOIN Table/SubQuery
        //        2.Table/SubQuery JOIN(Table/SubQuery JOIN Table/SubQuery)
        //                3.(Table/SubQuery JOIN Table/SubQuery) JOIN Table/SubQuery
        //                5.(Table/SubQuery JOIN Table/SubQuery) JOIN(Table/SubQuery JOIN Table/SubQuery)

        private void AddJoinTablesToList(TreeView tview, QueryBuilderHelper.JoinTables _JoinTables)
        {
            // Recursively walks a JoinTables object and adds one node to tview for each side that
            // is not itself a join, handling Table_1 before Table_2 so the order matches the
            // join's left-to-right order.
            TreeNode Node;

            if (_JoinTables.Table_1.IsJoinTable)
                AddJoinTablesToList(tview, _JoinTables.Table_1._JoinTables);
            else
            {
                if (_JoinTables.Table_1.IsSubQueryTable)
                {
                    Node = new TreeNode();
                    Node.Text = _JoinTables.Table_1._SubQueries.QueryName;
                    Node.Tag = _JoinTables.Table_1._SubQueries;
                    AddTablesColumnsList(tview, Node);
                }
                else
                {
                    Node = new TreeNode();
                    // A side shows as "alias(table)" when the two differ, for example alias c on
                    // Customers gives "c(Customers)". Otherwise it shows just the name.
                    Node.Text = (_JoinTables.Table_1._TableAliasName.Equals(_JoinTables.Table_1._TableName) ? _JoinTables.Table_1._TableAliasName :
                        string.Format("{0}({1})", _JoinTables.Table_1._TableAliasName, _JoinTables.Table_1._TableName));
                    // A plain table side is tagged with the whole JoinTables object, while a
                    // subquery side is tagged with its own SubQuery.
                    Node.Tag = _JoinTables;
                    AddTablesColumnsList(tview, Node);
                }
            }

            if (_JoinTables.Table_2.IsJoinTable)
                AddJoinTablesToList(tview, _JoinTables.Table_2._JoinTables);
            else
            {
                if (_JoinTables.Table_2.IsSubQueryTable)
                {
                    Node = new TreeNode();
                    Node.Text = _JoinTables.Table_2._SubQueries.QueryName;
                    Node.Tag = _JoinTables.Table_2._SubQueries;
                    AddTablesColumnsList(tview, Node);
                }
                else
                {
                    Node = new TreeNode();
                    Node.Text = (_JoinTables.Table_2._TableAliasName.Equals(_JoinTables.Table_2._TableName) ? _JoinTables.Table_2._TableAliasName :
                        string.Format("{0}({1})", _JoinTables.Table_2._TableAliasName, _JoinTables.Table_2._TableName));
                    Node.Tag = _JoinTables;
                    AddTablesColumnsList(tview, Node);
                }
            }
        }

        /// <summary>
        /// Copies the source node's text and tag into a new top-level node of tview with image 0,
        /// then lets GetTableColumns fill in its children. The source node is not moved, so the
        /// FROM tree is left as it is.
        /// </summary>
        private void AddTablesColumnsList(TreeView tview, TreeNode Node)
        {
            TreeNode _Node = tview.Nodes.Add(Node.Text);
            _Node.ImageIndex = 0;
            _Node.SelectedImageIndex = 0;
            _Node.Tag = Node.Tag;
            GetTableColumns(_Node, false);
        }

        private void AddTablesAndColumns(TreeView tview)
        {
            // The target tree is rebuilt from scratch on each call, and an empty FROM tree leaves
            // it empty.
            tview.Nodes.Clear();

            if (tvFROMClauseSelected.Nodes.Count == 0)
                return;          

            // Only the top-level FROM nodes are visited, through NextNode. Join nodes are expanded
            // through their JoinTables tag, and plain tables and subqueries are added as they
            // stand.
            for (TreeNode mainNode = tvFROMClauseSelected.Nodes[0]; mainNode != null; mainNode = mainNode.NextNode)
            {
                if (mainNode.Tag is QueryBuilderHelper.JoinTables)
                    AddJoinTablesToList(tview, mainNode.Tag as QueryBuilderHelper.JoinTables);
                else
                    AddTablesColumnsList(tview, mainNode);
            }
        }
        #endregion JOIN Methods

        #endregion Methods

        #region Event Handlers

        #region Add Objects and Table Search Events

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Both buttons share one search routine, and the flag chooses the direction.
            SearchTableInFromTreeView(true);
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            SearchTableInFromTreeView(false);
        }

        private void SearchTableInFromTreeView(bool NextItem)
        {
            TreeNode selNode;

            // The search starts at the selected node or, failing that, at the first root. An empty
            // tree returns without a message.
            if (tvFROMClauseAvailable.SelectedNode != null)
                selNode = tvFROMClauseAvailable.SelectedNode;
            else
            {
                if (tvFROMClauseAvailable.Nodes.Count > 0)
                    selNode = tvFROMClauseAvailable.Nodes[0];
                else
                    return;
            }

            // When SearchDataInTreeview returns false, a message names the search text.
            if (!clsGeneral.SearchDataInTreeview(selNode, txtSearchFromTables.Text, NextItem, false))
                MessageBox.Show(string.Format("Search string '{0}' not found", txtSearchFromTables.Text));
        }

        private void tvAddObjectsAvailable_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // An untagged node loads its columns when expanded. A node whose Tag text is "FK"
            // loads foreign-key tables instead.
            if (e.Node.Tag == null)
                GetTableColumns(e.Node, true);
            else
            {
                if (e.Node.Tag.ToString() == "FK")
                    GetForeignKeyTables(e.Node);
            }
        }

        private void tvFROMClauseAvailable_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // In the FROM source tree, untagged nodes load foreign keys on expand rather than
            // columns.
            if (e.Node.Tag == null)
                GetTableForeignKey(e.Node);
            else
            {
                if (e.Node.Tag.ToString() == "FK")
                    GetForeignKeyTables(e.Node);
            }
        }
        #endregion  Add Objects and Table Search Events

        #region FROM Clause Events

        private void btnFROMClauseRemoveAllTables_Click(object sender, EventArgs e)
        {
            // Both the node collection and the multi-selection list are emptied. clearObjects then
            // resets the other clauses, since their text may refer to tables that are now gone.
            tvFROMClauseSelected.Nodes.Clear();
            tvFROMClauseSelected.SelectedNodes.Clear();
            btnFROMClauseRemoveAllTables.Enabled = false;
            btnFROMClauseRemoveTable.Enabled = false;
            clearObjects();
        }

        private void RemoveParent(TreeNode node)
        {
        }

        private void btnFROMClauseRemoveTable_Click(object sender, EventArgs e)
        {
            List<TreeNode> _removedNodes = new List<TreeNode>();

            try
            {
                // Removal always happens at the top level. A selected child inside a join causes
                // its root ancestor, the one whose Parent is null, to be queued, so the whole join
                // goes. A selected root queues itself.
                foreach (TreeNode node in tvFROMClauseSelected.SelectedNodes)
                {
                    if (node.Parent != null)
                    {
                        for (TreeNode _Node = node.Parent; _Node != null; _Node = _Node.Parent)
                        {
                            if (_Node.Parent == null)
                                _removedNodes.Add(_Node);
                        } 
                    }
                    else
                        _removedNodes.Add(node);
                }

                // Nodes are collected first and then removed here, outside the loop over
                // SelectedNodes.
                while (_removedNodes.Count > 0)
                {
                    tvFROMClauseSelected.Nodes.Remove(_removedNodes[0]);
                    _removedNodes.RemoveAt(0);
                }
            }
            finally
            {
                // This runs even when removal throws. Once the tree is empty, both remove buttons
                // are disabled and the clause editors are reset.
                if (tvFROMClauseSelected.Nodes.Count == 0)
                {
                    btnFROMClauseRemoveTable.Enabled = false;
                    btnFROMClauseRemoveAllTables.Enabled = false;
                    clearObjects();
                }

                tvFROMClauseSelected.Invalidate();
                tvFROMClauseSelected.Refresh();
                _removedNodes = null;
            }
        }

        /// <summary>
        /// Adds to the FROM tree whatever is selected in the source tree. An untagged root becomes
        /// a plain entry. An untagged deeper node becomes an INNER JOIN with its grandparent. A
        /// tagged node becomes an INNER JOIN between its first child and its parent.
        /// </summary>
        private void AddFROMTables()
        {
            if (tvFROMClauseAvailable.SelectedNode == null)
                return;

            string FieldFullName;

            if (tvFROMClauseAvailable.SelectedNode.Tag == null)
            {
                if (tvFROMClauseAvailable.SelectedNode.Level == 0)
                {
                    // For a root table, getValidatedFullName gets the alias and object parts
                    // parsed from the node text.
                    FieldFullName = getValidatedFullName(getAliasName(tvFROMClauseAvailable.SelectedNode.Text), getObjectName(tvFROMClauseAvailable.SelectedNode.Text));
                    TreeNode Node = tvFROMClauseSelected.Nodes.Add(FieldFullName);
                    Node.ImageIndex = 0;
                    Node.SelectedImageIndex = 0;
                }
                else
                {
                    string T1 = getObjectName(tvFROMClauseAvailable.SelectedNode.Text);
                    string a1 = getAliasName(tvFROMClauseAvailable.SelectedNode.Text);

                    // The other side of the join is read from the text of the selected node's
                    // grandparent.
                    string T2 = getObjectName(tvFROMClauseAvailable.SelectedNode.Parent.Parent.Text);
                    string a2 = getAliasName(tvFROMClauseAvailable.SelectedNode.Parent.Parent.Text);

                    // When IsTablesJOINExist reports that these two tables are already joined,
                    // nothing is added, so repeating the same action does not duplicate the join.
                    if (!IsTablesJOINExist(tvFROMClauseSelected, T1, T2))
                    {
                        // The join node is an "INNER JOIN" caption with image 3 and a bold font.
                        // Its Tag gets the JoinTables from getJoinTables, and its children are the
                        // selected table first and the grandparent second.
                        TreeNode Node1 = tvFROMClauseSelected.Nodes.Add("INNER JOIN");
                        Node1.ImageIndex = 3;
                        Node1.SelectedImageIndex = 3;
                        Node1.NodeFont = new System.Drawing.Font("Tahoma", 8, System.Drawing.FontStyle.Bold);
                        Node1.Tag = getJoinTables(a1, a2, T1, T2);
                        Node1.Text = Node1.Text;
                        FieldFullName = getValidatedFullName(a1, T1);
                        TreeNode Node2 = Node1.Nodes.Add(FieldFullName);
                        Node2.ImageIndex = 0;
                        Node2.SelectedImageIndex = 0;
                        FieldFullName = getValidatedFullName(a2, T2);
                        TreeNode Node3 = Node1.Nodes.Add(FieldFullName);
                        Node3.ImageIndex = 0;
                        Node3.SelectedImageIndex = 0;
                    }
                }
            }
            else
            {
                // An empty first child means the related tables have not been loaded yet.
                // GetForeignKeyTables fills them in before Nodes[0] is read below.
                if (tvFROMClauseAvailable.SelectedNode.Nodes[0].Text == string.Empty)
                    GetForeignKeyTables(tvFROMClauseAvailable.SelectedNode);

                string o1 = getObjectName(tvFROMClauseAvailable.SelectedNode.Nodes[0].Text);
                string a1 = getAliasName(tvFROMClauseAvailable.SelectedNode.Nodes[0].Text);
                string o2 = getObjectName(tvFROMClauseAvailable.SelectedNode.Parent.Text);
                string a2 = getAliasName(tvFROMClauseAvailable.SelectedNode.Parent.Text);

                if (!IsTablesJOINExist(tvFROMClauseSelected, o1, o2))
                {
                    TreeNode Node1 = tvFROMClauseSelected.Nodes.Add("INNER JOIN");
                    Node1.ImageIndex = 3;
                    Node1.SelectedImageIndex = 3;
                    Node1.NodeFont = new System.Drawing.Font("Tahoma", 8, System.Drawing.FontStyle.Bold);
                    // Here the arguments and the child nodes are in parent-first order, the
                    // opposite of the branch above.
                    Node1.Tag = getJoinTables(a2, a1, o2, o1);
                    Node1.Text = Node1.Text;
                    FieldFullName = getValidatedFullName(a2, o2);
                    TreeNode Node2 = Node1.Nodes.Add(FieldFullName);
                    Node2.ImageIndex = 0;
                    Node2.SelectedImageIndex = 0;
                    FieldFullName = getValidatedFullName(a1, o1);
                    TreeNode Node3 = Node1.Nodes.Add(FieldFullName);
                    Node3.ImageIndex = 0;
                    Node3.SelectedImageIndex = 0;
                }
            }

            // Everything is expanded so that a new join's children show at once.
            tvFROMClauseSelected.ExpandAll();
        }

        /// <summary>
        /// Adds every root of the source tree as a plain FROM entry, with its alias and object name
        /// passed through getValidatedFullName.
        /// </summary>
        private void AddAllFROMTables()
        {
            if (tvFROMClauseAvailable.Nodes.Count == 0)
                return;

            string FieldFullName;

            foreach (TreeNode availableNode in tvFROMClauseAvailable.Nodes)
            {
                if (availableNode.Level == 0)
                {
                    FieldFullName = getValidatedFullName(getAliasName(availableNode.Text), getObjectName(availableNode.Text));
                    TreeNode Node = tvFROMClauseSelected.Nodes.Add(FieldFullName);
                    Node.ImageIndex = 0;
                    Node.SelectedImageIndex = 0;
                }
            }
        }

        private void btnFROMClauseAddTable_Click(object sender, EventArgs e)
        {
            // The wait cursor is restored in finally even when AddFROMTables throws.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            try
            {
                AddFROMTables();

                /*turn on tool menu*/
                if (!btnFROMClauseRemoveAllTables.Enabled)
                    btnFROMClauseRemoveAllTables.Enabled = true;
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Recomputes the button and alias-box state from the current multi-selection. Join edit
        /// needs one node whose text contains " JOIN". Query edit needs one top-level SubQuery
        /// node. Joining needs exactly two nodes. The alias box needs one childless node that is
        /// not an editable subquery.
        /// </summary>
        private void tvFROMClauseSelected_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (tvFROMClauseSelected.SelectedNodes.Count > 0)
            {
                btnEditJoin.Enabled = (tvFROMClauseSelected.SelectedNode.Text.Contains(" JOIN")
                    && tvFROMClauseSelected.SelectedNodes.Count == 1);

                btnEditQuery.Enabled = (tvFROMClauseSelected.SelectedNode.Tag is QueryBuilderHelper.SubQuery
                    && tvFROMClauseSelected.SelectedNodes.Count == 1 && tvFROMClauseSelected.SelectedNode.Level == 0);

                if (tvFROMClauseSelected.SelectedNodes.Count == 2)
                {
                    // Both nodes must be top level, because btnJoin_Click removes and replaces
                    // root nodes.
                    btnJoin.Enabled = ((tvFROMClauseSelected.SelectedNodes[0] as TreeNode).Level == 0
                        && (tvFROMClauseSelected.SelectedNodes[1] as TreeNode).Level == 0
                        && (tvFROMClauseSelected.SelectedNodes[0] as TreeNode).Nodes.Count >= 0
                        && (tvFROMClauseSelected.SelectedNodes[1] as TreeNode).Nodes.Count >= 0);
                }
                else
                    btnJoin.Enabled = false;

                txtFROMClauseAlias.Enabled = (tvFROMClauseSelected.SelectedNodes.Count == 1
                    && tvFROMClauseSelected.SelectedNode.Nodes.Count == 0 && !btnEditQuery.Enabled);

                if (txtFROMClauseAlias.Enabled)
                {
                    // Only text containing "(" carries an alias, as in "c(Customers)". Plain names
                    // clear the box.
                    if (tvFROMClauseSelected.SelectedNode.Text.Contains("("))
                        txtFROMClauseAlias.Text = getAliasName(tvFROMClauseSelected.SelectedNode.Text);
                    else
                        txtFROMClauseAlias.Text = string.Empty;
                }
                else
                    txtFROMClauseAlias.Text = string.Empty;

                btnFROMClauseRemoveTable.Enabled = true;
            }
            else
            {
                btnEditJoin.Enabled = false;
                btnJoin.Enabled = false;
                txtFROMClauseAlias.Enabled = false;
                txtFROMClauseAlias.Text = string.Empty;
                btnFROMClauseRemoveTable.Enabled = false;
            }
        }

        /// <summary>
        /// A new SubQuery goes to the dialog in add mode. On OK, a top-level node with image 6 is
        /// added, tagged with the dialog's SubQuery and named through getValidatedFullName with
        /// QueryName as both alias and name.
        /// </summary>
        private void btnAddQuery_Click(object sender, EventArgs e)
        {
            QueryBuilderHelper.SubQuery subQuery = new QueryBuilderHelper.SubQuery();

            frmSubQuery _frmSubQuery = new frmSubQuery
            {
                _SubQuery = subQuery,
                _SubQueryType = frmSubQuery.SubQueryType.add,
                _ConnectionString = _ConnectionString,
                _ConnectionType = _ConnectionType
            };

            if (_frmSubQuery.ShowDialog() == DialogResult.OK)
            {
                string FieldFullName = getValidatedFullName(subQuery.QueryName, subQuery.QueryName);
                TreeNode Node = tvFROMClauseSelected.Nodes.Add(FieldFullName);
                Node.ImageIndex = 6;
                Node.SelectedImageIndex = 6;
                Node.Tag = _frmSubQuery._SubQuery;
                btnFROMClauseRemoveAllTables.Enabled = true;
            }
        }

        private void btnEditQuery_Click(object sender, EventArgs e)
        {
            TreeNode Node = tvFROMClauseSelected.SelectedNode;

            if (Node == null)
                return;

            if (Node.Tag == null)
                return;

            // The button is enabled only for a single top-level node tagged with a SubQuery, so
            // the cast is expected to succeed when the click comes from it.
            frmSubQuery _frmSubQuery = new frmSubQuery
            {
                _SubQuery = (Node.Tag as QueryBuilderHelper.SubQuery),
                _SubQueryType = frmSubQuery.SubQueryType.@edit,
                _ConnectionString = _ConnectionString,
                _ConnectionType = _ConnectionType
            };

            if (_frmSubQuery.ShowDialog() == DialogResult.OK)
            {
                // The node text takes the possibly renamed QueryName, and that text is the name
                // BuildFROMStatement writes after the derived table.
                Node.Tag = _frmSubQuery._SubQuery;
                Node.Text = _frmSubQuery._SubQuery.QueryName;
            }
        }

        /// <summary>
        /// Rebuilds the selected node's text from its table name and the alias box, then rewrites
        /// qualifiers in the other clauses. For example, "c(Customers)" with "x" in the box becomes
        /// "x(Customers)", and "c.id" becomes "x.id" elsewhere. An empty box drops the alias.
        /// </summary>
        private void ChangeFROMTableAliasName()
        {
            TreeNode Node = tvFROMClauseSelected.SelectedNode;

            if (Node == null)
                return;

            // Both parts are parsed before the node text is overwritten, because afterwards the
            // old alias is no longer available.
            string TableName = getObjectName(Node.Text);
            string PrevAliasName = getAliasName(Node.Text);

            if (txtFROMClauseAlias.Text == string.Empty)
                Node.Text = TableName;
            else
                Node.Text = string.Format("{0}({1})", txtFROMClauseAlias.Text, TableName);

            UpdateAliasNames(PrevAliasName, txtFROMClauseAlias.Text, TableName);
        }

        #endregion FROM Clause Events

        #region JOIN Events

        /// <summary>
        /// Merges the two selected top-level nodes into one join through the join dialog, replacing
        /// them with a single caption node whose children mirror the resulting JoinTables.
        /// </summary>
        private void btnJoin_Click(object sender, EventArgs e)
        {
            QueryBuilderHelper.JoinTables _JoinTables = new QueryBuilderHelper.JoinTables();
            TreeNode Table1_Node = (tvFROMClauseSelected.SelectedNodes[0] as TreeNode);
            TreeNode Table2_Node = (tvFROMClauseSelected.SelectedNodes[1] as TreeNode);

            /*Table first-level logic in the FROM Statement*/
            if (Table1_Node.Index > Table2_Node.Index)
            {
                // The nodes are swapped so that Table_1 is the earlier sibling, which keeps the
                // join in the tree's top-to-bottom order.
                TreeNode temp = Table1_Node;
                Table1_Node = Table2_Node;
                Table2_Node = temp;
            }

            // Each as-cast leaves null when the node's Tag is not a JoinTables, as it is for a
            // plain table or a subquery.
            _JoinTables.Table_1._JoinTables = Table1_Node.Tag as QueryBuilderHelper.JoinTables;
            _JoinTables.Table_2._JoinTables = Table2_Node.Tag as QueryBuilderHelper.JoinTables;

            /*Define TABLE 1*/
            if (_JoinTables.Table_1.IsJoinTable)
            {
                // A nested-join side gets a descriptive name built from its join type and the
                // aliases of its two sides, such as "<type> JOIN (a AND b)". The alias is set to
                // the same text, so no "alias(name)" form is produced for it.
                _JoinTables.Table_1._TableName = string.Format("{0} JOIN ({1} AND {2})", _JoinTables.Table_1._JoinTables.JoinTableType.ToString(),
                _JoinTables.Table_1._JoinTables.Table_1._TableAliasName, _JoinTables.Table_1._JoinTables.Table_2._TableAliasName);

                _JoinTables.Table_1._TableAliasName = _JoinTables.Table_1._TableName;
            }
            else
            {
                // A plain side takes its object and alias parts from the node text.
                _JoinTables.Table_1._TableName = getObjectName(Table1_Node.Text);
                _JoinTables.Table_1._TableAliasName = getAliasName(Table1_Node.Text);
            }

            /*Define TABLE 2*/
            if (_JoinTables.Table_2.IsJoinTable)
            {
                _JoinTables.Table_2._TableName = string.Format("{0} JOIN ({1} AND {2})", _JoinTables.Table_2._JoinTables.JoinTableType.ToString(),
                _JoinTables.Table_2._JoinTables.Table_1._TableAliasName, _JoinTables.Table_2._JoinTables.Table_2._TableAliasName);

                _JoinTables.Table_2._TableAliasName = _JoinTables.Table_2._TableName;
            }
            else
            {
                _JoinTables.Table_2._TableName = getObjectName(Table2_Node.Text);
                _JoinTables.Table_2._TableAliasName = getAliasName(Table2_Node.Text);
            }

            // The index is taken after the swap, so the new join node takes the earlier node's
            // position.
            int mainNodeIndex = Table1_Node.Index;

            // SubQuery tags are carried over so that AddJoinTableNodes can put them back on the
            // leaf nodes, where BuildFROMStatement turns them into derived tables.
            _JoinTables.Table_1._SubQueries = Table1_Node.Tag as QueryBuilderHelper.SubQuery;
            _JoinTables.Table_2._SubQueries = Table2_Node.Tag as QueryBuilderHelper.SubQuery;

            frmTableJoin _frmTableJoin = new frmTableJoin
            {
                _JoinTables = _JoinTables,
                _JoinOperationType = frmTableJoin.JoinOperationType.add,
                _ConnectionString = _ConnectionString,
                _ConnectionType = _ConnectionType
            };

            // The tree changes only when the dialog returns OK. Cancelling leaves both original
            // nodes in place.
            if (_frmTableJoin.ShowDialog() == DialogResult.OK)
            {
                /*Add parent node*/
                TreeNode mainNode = new TreeNode(_JoinTables.JoinTableType.ToString() + " JOIN", 3, 3);

                try
                {
                    mainNode.NodeFont = new System.Drawing.Font("Tahoma", 8, System.Drawing.FontStyle.Bold);
                    mainNode.Tag = _frmTableJoin._JoinTables;
                    AddJoinTableNodes(_frmTableJoin._JoinTables, mainNode);
                    // Removing the earlier node shifts the later one, but mainNodeIndex points at
                    // a slot before the later node. With the nodes at 1 and 3, for example, both
                    // are removed and the join is inserted at 1.
                    tvFROMClauseSelected.Nodes.Remove(Table1_Node);
                    tvFROMClauseSelected.Nodes.Remove(Table2_Node);
                    tvFROMClauseSelected.Nodes.Insert(mainNodeIndex, mainNode);
                }
                catch
                {
                    // Any exception while rebuilding ends the handler here, and the finally block
                    // below still runs.
                    return;
                }
                finally
                {
                    tvFROMClauseSelected.ExpandAll();
                    tvFROMClauseSelected.SelectedNodes.Clear();
                    mainNode.Text = mainNode.Text; //execute refresh
                    btnJoin.Enabled = false;
                }
            }
        }

        /*Args: JoinTables - table to build treenode ; ParentNode - parent node to add the child node*/
        private void AddJoinTableNodes(QueryBuilderHelper.JoinTables joinTables, TreeNode ParentNode)
        {
            // Recursively mirrors a JoinTables object under ParentNode. A nested-join side becomes
            // a bold caption node with image 3, tagged with its JoinTables and filled by
            // recursion. A plain side becomes a leaf with image 0, shown as "alias(name)" or the
            // bare name.
            if (joinTables.Table_1.IsJoinTable)
            {
                TreeNode Node1 = ParentNode.Nodes.Add(string.Empty, joinTables.Table_1._JoinTables.JoinTableType.ToString() + " JOIN", 3, 3);
                Node1.NodeFont = new System.Drawing.Font("Tahoma", 8, System.Drawing.FontStyle.Bold);
                Node1.Tag = joinTables.Table_1._JoinTables;
                AddJoinTableNodes(joinTables.Table_1._JoinTables, Node1);
            }
            else
            {
                string TableName = (joinTables.Table_1._TableName != joinTables.Table_1._TableAliasName) ? string.Format("{0}({1})",
                    joinTables.Table_1._TableAliasName, joinTables.Table_1._TableName) : joinTables.Table_1._TableName;

                TreeNode Node1 = ParentNode.Nodes.Add(TableName);
                Node1.ImageIndex = 0;
                Node1.SelectedImageIndex = 0;
                // The leaf's Tag is the side's SubQuery, which stays null for a plain table, so
                // BuildFROMStatement can tell derived tables apart.
                Node1.Tag = joinTables.Table_1._SubQueries;
                Node1.Text = Node1.Text;
            }

            if (joinTables.Table_2.IsJoinTable)
            {
                TreeNode Node2 = ParentNode.Nodes.Add(string.Empty, joinTables.Table_2._JoinTables.JoinTableType.ToString() + " JOIN", 3, 3);
                Node2.NodeFont = new System.Drawing.Font("Tahoma", 8, System.Drawing.FontStyle.Bold);
                Node2.Tag = joinTables.Table_2._JoinTables;
                AddJoinTableNodes(joinTables.Table_2._JoinTables, Node2);
            }
            else
            {
                string TableName = (joinTables.Table_2._TableName != joinTables.Table_2._TableAliasName) ? string.Format("{0}({1})",
                    joinTables.Table_2._TableAliasName, joinTables.Table_2._TableName) : joinTables.Table_2._TableName;

                TreeNode Node2 = ParentNode.Nodes.Add(TableName);
                Node2.ImageIndex = 0;
                Node2.SelectedImageIndex = 0;
                Node2.Tag = joinTables.Table_2._SubQueries;
                Node2.Text = Node2.Text;
            }
        }

        /// <summary>
        /// Follows the Table_1 chain when IsFirstTable is true, or the Table_2 chain otherwise,
        /// down through nested joins to the outermost leaf on that side. For (A JOIN B) JOIN C, the
        /// first side gives A and the second gives C.
        /// </summary>
        private string getJoinTableName(QueryBuilderHelper.JoinTables joinTable, bool IsFirstTable)
        {
            string TableName;

            if (IsFirstTable)
            {
                if (joinTable.Table_1.IsJoinTable)
                    TableName = getJoinTableName(joinTable.Table_1._JoinTables, true);
                else
                    TableName = joinTable.Table_1._TableName;
            }
            else
            {
                if (joinTable.Table_2.IsJoinTable)
                    TableName = getJoinTableName(joinTable.Table_2._JoinTables, false);
                else
                    TableName = joinTable.Table_2._TableName;
            }

            return TableName;
        }

        /// <summary>
        /// Follows the same chain as getJoinTableName but returns the alias stored at the leaf.
        /// </summary>
        private string getJoinTableAliasName(QueryBuilderHelper.JoinTables joinTable, bool IsFirstTable)
        {
            string TableName;

            if (IsFirstTable)
            {
                if (joinTable.Table_1.IsJoinTable)
                    TableName = getJoinTableAliasName(joinTable.Table_1._JoinTables, true);
                else
                    TableName = joinTable.Table_1._TableAliasName;
            }
            else
            {
                if (joinTable.Table_2.IsJoinTable)
                    TableName = getJoinTableAliasName(joinTable.Table_2._JoinTables, false);
                else
                    TableName = joinTable.Table_2._TableAliasName;
            }

            return TableName;
        }

        /// <summary>
        /// Refreshes the side names of the selected join before opening the dialog in edit mode,
        /// then rebuilds the node's children from the edited result.
        /// </summary>
        private void btnEditJoin_Click(object sender, EventArgs e)
        {
            TreeNode Node = tvFROMClauseSelected.SelectedNode;

            if (Node == null)
                return;

            if (Node.Tag == null)
                return;

            QueryBuilderHelper.JoinTables _JoinTables = Node.Tag as QueryBuilderHelper.JoinTables;

            // When the Tag is not a JoinTables, the side names are not refreshed before the dialog
            // opens.
            if (_JoinTables != null)
            {
                if (_JoinTables.Table_1.IsJoinTable)
                {
                    _JoinTables.Table_1._TableName = string.Format("{0} JOIN ({1} AND {2})", _JoinTables.Table_1._JoinTables.JoinTableType.ToString(),
                    _JoinTables.Table_1._JoinTables.Table_1._TableAliasName, _JoinTables.Table_1._JoinTables.Table_2._TableAliasName);

                    _JoinTables.Table_1._TableAliasName = _JoinTables.Table_1._TableName;
                }
                else
                {
                    // For a plain side, getJoinTableName returns that side's own stored name,
                    // which is then parsed again through getObjectName. The alias goes through
                    // getAliasName in the same way.
                    _JoinTables.Table_1._TableName = getObjectName(getJoinTableName(_JoinTables, true));
                    _JoinTables.Table_1._TableAliasName = getAliasName(getJoinTableAliasName(_JoinTables, true));
                }

                /*Define TABLE 2*/
                if (_JoinTables.Table_2.IsJoinTable)
                {
                    _JoinTables.Table_2._TableName = string.Format("{0} JOIN ({1} AND {2})", _JoinTables.Table_2._JoinTables.JoinTableType.ToString(),
                    _JoinTables.Table_2._JoinTables.Table_1._TableAliasName, _JoinTables.Table_2._JoinTables.Table_2._TableAliasName);

                    _JoinTables.Table_2._TableAliasName = _JoinTables.Table_2._TableName;
                }
                else
                {
                    _JoinTables.Table_2._TableName = getObjectName(getJoinTableName(_JoinTables, false));
                    _JoinTables.Table_2._TableAliasName = getAliasName(getJoinTableAliasName(_JoinTables, false));
                }
            }

            frmTableJoin _frmTableJoin = new frmTableJoin
            {
                _JoinTables = _JoinTables,
                _JoinOperationType = frmTableJoin.JoinOperationType.@edit,
                _ConnectionString = _ConnectionString,
                _ConnectionType = _ConnectionType
            };

            if (_frmTableJoin.ShowDialog() == DialogResult.OK)
            {
                Node.Tag = _frmTableJoin._JoinTables;
                Node.Text = _frmTableJoin._JoinTables.JoinTableType.ToString() + " JOIN";
                // The old children are cleared before rebuilding, so the subtree matches the
                // edited JoinTables with no leftover nodes.
                Node.Nodes.Clear();
                AddJoinTableNodes(_frmTableJoin._JoinTables, Node);
                Node.ExpandAll();
            }
        }

        #endregion JOIN Events

        /// <summary>
        /// Leaving the alias box renames only when AliasNameExist returns false for the parsed
        /// alias. Otherwise focus goes back to the box so a different alias can be entered.
        /// </summary>
        private void txtFROMClauseAlias_Leave(object sender, EventArgs e)
        {
            //if user out the focus from text box and alias name not exist change alias name
            if (!AliasNameExist(tvFROMClauseSelected, getAliasName(txtFROMClauseAlias.Text)))
            {
                ChangeFROMTableAliasName();
            }
            else
            {
                txtFROMClauseAlias.Focus();
            }
        }

        #endregion Event Handlers        
    }
}
