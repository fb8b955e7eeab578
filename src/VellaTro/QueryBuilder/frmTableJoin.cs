/*
 * Edits one join between two sides, Table_1 and Table_2, each of which is a plain table, a
 * subquery or another join, and writes the result back into the shared _JoinTables object. Load
 * fills the join first (only in add mode). It then runs LoadMapONClauseColumns, which fills the
 * mapping grid and each side's _TableColumns, and then InitialiseJoinTables, whose
 * InitialiseNestedJoins reads those _TableColumns, so that order has to stay. OK stores the chosen
 * ON mode's data into _JoinTables. It then builds a "SELECT 1 FROM" statement through the
 * recursive GetJoinStatement and passes it to clsExecution.VerifySyntax before closing.
 */
using System;
using System.Windows.Forms;
using VellaTro.ControlClass;
using System.Collections.Generic;

namespace VellaTro.QueryBuilder
{
    public partial class frmTableJoin : Form
    {
        /// <summary>
        /// Passed to QueryBuilderHelper, clsExecution.getTableData and clsExecution.VerifySyntax,
        /// so it must be set before the form loads.
        /// </summary>
        public string _ConnectionString { set; get; }
        
        /// <summary>
        /// The join being edited, changed in place by every handler. It must be set before Load,
        /// which reads both of its sides.
        /// </summary>
        public QueryBuilderHelper.JoinTables _JoinTables { get; set; }

        /// <summary>
        /// Only add makes Load ask QueryBuilderHelper.getJoinTables to fill _JoinTables; edit uses
        /// the object as given.
        /// </summary>
        public JoinOperationType _JoinOperationType { get; set; }

        public enum JoinOperationType
        {
            add, edit
        }

        /// <summary>
        /// ORACLE selects the Oracle column scripts; every other value selects the SQL scripts.
        /// </summary>
        public clsGlobal.eDBConnectionType _ConnectionType { get; set; }


        /// <summary>
        /// InitializeComponent leaves rdbUsing checked; clearing it here means InitialiseJoinTables
        /// decides which radio button ends up checked.
        /// </summary>
        public frmTableJoin()
        {
            InitializeComponent();
            rdbUsing.Checked = false;
        }

       
        /// <summary>
        /// Rebuilds the USING list and shows the controls for the join's current JoinONType. It
        /// calls InitialiseNestedJoins first, because that method may fill ONClauseColumns and
        /// change JoinONType. Only one of the three mode blocks runs, since JoinONType holds one
        /// value.
        /// </summary>
        private void InitialiseJoinTables()
        {
	        lvUsingColumns.Items.Clear();


            InitialiseNestedJoins();

            if (_JoinTables.JoinONType == QueryBuilderHelper.JoinTables.ONType.Using)
            {
                
                foreach (QueryBuilderHelper.JoinTables.TableColumn TCol in _JoinTables.ONClauseColumns)
                {
                    // ListView.Items.Add returns the new item, so its check box is set in the same
                    // statement. Items are added in ONClauseColumns order, and btnOK_Click depends
                    // on that when it copies check states back by index.
                    lvUsingColumns.Items.Add(TCol.Column_Table_1).Checked = TCol.IsSelected;
                }

                rdbUsing.Checked = true;
                wtbcJoinTable.SelectedTab = tpUSING;
            }

            if (_JoinTables.JoinONType == QueryBuilderHelper.JoinTables.ONType.Map)
            {
                // The grid keeps its user "new row" below the rows added here, which is why
                // btnOK_Click treats a count of one row as nothing mapped.
                dgvMapONClause.Rows.Clear();
                int NewIndex = 0;
                foreach (QueryBuilderHelper.JoinTables.TableColumn TCol in _JoinTables.MapONClauseColumns)
                {
                    NewIndex = dgvMapONClause.Rows.Add();
                    // A stored column name that is not among the combo column's items raises
                    // DataError, which dgvMapONClause_DataError cancels.
                    dgvMapONClause.Rows[NewIndex].Cells[0].Value = TCol.Column_Table_1;
                    dgvMapONClause.Rows[NewIndex].Cells[1].Value = TCol.Column_Table_2;
                }

                // Checking the button also fires its CheckedChanged handler; the tab is still set
                // explicitly afterwards, so the right page shows whichever handlers ran.
                rdbMapONStatement.Checked = true;
                wtbcJoinTable.SelectedTab = tpMapONClause;
            }

            if (_JoinTables.JoinONType == QueryBuilderHelper.JoinTables.ONType.ON)
            {
                rtbONClause.Text = _JoinTables.ONClauseText;

                rdbON.Checked = true;
                wtbcJoinTable.SelectedTab = tpON;
            }
            
            // Looks up the enum name among INNER, CROSS, LEFT, RIGHT, FULL. Setting SelectedIndex
            // raises cboJoinType_SelectedIndexChanged, which enables or disables the ON controls
            // for CROSS.
            cboJoinType.SelectedIndex = cboJoinType.Items.IndexOf(_JoinTables.JoinTableType.ToString());
            

            // Nodes 0 and 2 show the two aliases; node 1 is the fixed "AND" label between them.
            tvTables.Nodes[0].Text = _JoinTables.Table_1._TableAliasName;
            tvTables.Nodes[2].Text = _JoinTables.Table_2._TableAliasName;
            
            // With no USING candidates there is nothing to tick, so both toolbar buttons are
            // disabled.
            tsbDeselectAll.Enabled = lvUsingColumns.Items.Count > 0;
            tsbSelectAll.Enabled = lvUsingColumns.Items.Count > 0;
        }

        /// <summary>
        /// Proposes join columns only when the join has none yet: no USING columns, no mapped
        /// columns and no ON text. Existing choices therefore survive reopening the form. A
        /// nested-join side supplies its own column list from whichever mode it uses, and the other
        /// sides supply the plain names LoadMapONClauseColumns put in _TableColumns. The result
        /// goes into ONClauseColumns, and JoinONType becomes Using when any match was found and Map
        /// otherwise. The branch that matches two plain name lists leaves JoinONType as it was.
        /// </summary>
        private void InitialiseNestedJoins()
        {
            // Initialise join columns only when none have been defined yet
            if (_JoinTables.ONClauseColumns.Count > 0 || _JoinTables.MapONClauseColumns.Count > 0 
                || string.IsNullOrEmpty(_JoinTables.ONClauseText)==false) return;
            
            // These stay null for a side that is not a nested join, and the else branch below uses
            // that null to tell the cases apart.
            List<QueryBuilderHelper.JoinTables.TableColumn> Table1ON = null;
            List<QueryBuilderHelper.JoinTables.TableColumn> Table2ON = null;

 	        if (_JoinTables.Table_1.IsJoinTable)
            {
                switch (_JoinTables.Table_1._JoinTables.JoinONType)
                {
                    case QueryBuilderHelper.JoinTables.ONType.Using:
                        Table1ON = _JoinTables.Table_1._JoinTables.ONClauseColumns;
                        break;
                    case QueryBuilderHelper.JoinTables.ONType.Map:
                        Table1ON = _JoinTables.Table_1._JoinTables.MapONClauseColumns;
                        break;
                    default:
                        // An ON-mode nested join has only free text, so its column pairs are
                        // parsed out of that text.
                        Table1ON = getTableColumns(_JoinTables.Table_1._JoinTables.ONClauseText);
                        break;
                }
            }

            if (_JoinTables.Table_2.IsJoinTable)
            {
                switch (_JoinTables.Table_2._JoinTables.JoinONType)
                {
                    case QueryBuilderHelper.JoinTables.ONType.Using:
                        Table2ON = _JoinTables.Table_2._JoinTables.ONClauseColumns;
                        break;
                    case QueryBuilderHelper.JoinTables.ONType.Map:
                        Table2ON = _JoinTables.Table_2._JoinTables.MapONClauseColumns;
                        break;
                    default:
                        Table2ON = getTableColumns(_JoinTables.Table_2._JoinTables.ONClauseText);
                        break;
                }
            }

	        // Both sides nested: each selected entry on side 1 is kept when its first name equals
	        // either name of any entry on side 2, ignoring case. For example, side 1 has (DEPTNO,
	        // DEPTNO) selected and side 2 has (LOC, DEPTNO): DEPTNO matches side 2's second name,
	        // so it is copied once.
	        if (_JoinTables.Table_1.IsJoinTable && _JoinTables.Table_2.IsJoinTable)
	        {
		        _JoinTables.ONClauseColumns.Clear();

		        foreach (QueryBuilderHelper.JoinTables.TableColumn Table1Col in Table1ON)
		        {
			        foreach (QueryBuilderHelper.JoinTables.TableColumn Table2Col in Table2ON)
			        {
				        if (Table1Col.IsSelected)
				        {
					        if (Table1Col.Column_Table_1.Equals(Table2Col.Column_Table_1, StringComparison.CurrentCultureIgnoreCase) ||
						        Table1Col.Column_Table_1.Equals(Table2Col.Column_Table_2, StringComparison.CurrentCultureIgnoreCase))
					        {
						        // A copy is added, so ticking or unticking it later leaves the nested
						        // join's own entry as it is.
						        _JoinTables.ONClauseColumns.Add(new QueryBuilderHelper.JoinTables.TableColumn { Column_Table_1 = Table1Col.Column_Table_1, Column_Table_2 = Table1Col.Column_Table_2, IsSelected = Table1Col.IsSelected });
						        // Stops at the first match, so each side 1 entry is added at most
						        // once.
						        break;
					        }
				        }
			        }
		        }

		        // Any shared column makes USING the default mode; otherwise the user is sent to
		        // the mapping grid.
		        if (_JoinTables.ONClauseColumns.Count > 0)
		        {
			        _JoinTables.JoinONType = QueryBuilderHelper.JoinTables.ONType.Using;
		        }
		        else
		        {
			        _JoinTables.JoinONType = QueryBuilderHelper.JoinTables.ONType.Map;
		        }

                dgvMapONClause.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
	        }
	        else
	        {
                // A side gets plain column names when it is a subquery, a plain table, or a nested
                // join without an ON list; these names come from _TableColumns, which
                // LoadMapONClauseColumns filled.
                List<string> Table1Cols = null, Table2Cols = null;
		        if (_JoinTables.Table_1.IsSubQueryTable ||
                    (_JoinTables.Table_1.IsJoinTable && Table1ON == null) ||
                    (!_JoinTables.Table_1.IsJoinTable && !_JoinTables.Table_1.IsSubQueryTable))
		        {
			        Table1Cols = _JoinTables.Table_1._TableColumns;
		        }
		        if (_JoinTables.Table_2.IsSubQueryTable ||
                    (_JoinTables.Table_2.IsJoinTable && Table2ON == null) ||
                    (!_JoinTables.Table_2.IsJoinTable && !_JoinTables.Table_2.IsSubQueryTable))
		        {
			        Table2Cols = _JoinTables.Table_2._TableColumns;
		        }
		        // Both sides have name lists, so columns with equal names (ignoring case) are
		        // paired and preselected. For example, [ID, NAME] and [id, CODE] give one entry
		        // (ID, id).
		        if ( (_JoinTables.Table_1.IsSubQueryTable && _JoinTables.Table_2.IsSubQueryTable) || 
			        (Table1Cols!=null && Table2Cols!=null) )
		        {
			        _JoinTables.ONClauseColumns.Clear();
	        		
			        foreach (string Col1 in Table1Cols)
			        {
				        foreach (string Col2 in Table2Cols)
				        {
					        if (Col1.Equals(Col2, StringComparison.CurrentCultureIgnoreCase))
					        {
						        _JoinTables.ONClauseColumns.Add(new QueryBuilderHelper.JoinTables.TableColumn
						        {
							        Column_Table_1 = Col1,
							        Column_Table_2 = Col2,
							        IsSelected = true
						        });
						        // Leaves the inner loop after the first equal name, so a name on
						        // side 1 yields one entry.
						        break;
					        }
				        }
			        }
		        }
                else
                {
                    // Here exactly one side brings a nested ON list and the other plain names.
                    // These two swaps bring the nested list into Table2ON and the plain names into
                    // Table1Cols, whichever side each came from.
                    if (Table1ON != null)
                    {
                        Table2ON = Table1ON;
                    }

                    if (Table2Cols != null)
                    {
                        Table1Cols = Table2Cols;
                    }

                    // For example, plain names [EMPNO, DEPTNO] against a nested list holding
                    // selected (DEPTNO, DEPTNO) give one copied USING entry; an unticked DEPTNO
                    // entry would give none, and the mode would become Map.
                    if (Table1Cols != null)
                    {
                        _JoinTables.ONClauseColumns.Clear();

                        foreach (QueryBuilderHelper.JoinTables.TableColumn Table2Col in Table2ON)
                        {
                            foreach (string Col1 in Table1Cols)
                            {
                                // Only selected columns whose first name matches a plain column
                                // name are kept, as copies; unticked ones are dropped.
                                if (Table2Col.IsSelected && Table2Col.Column_Table_1.Equals(Col1, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    _JoinTables.ONClauseColumns.Add(new QueryBuilderHelper.JoinTables.TableColumn { Column_Table_1 = Table2Col.Column_Table_1, Column_Table_2 = Table2Col.Column_Table_2, IsSelected = Table2Col.IsSelected });
                                    break;
                                }
                            }
                        }
                    }

                    if (_JoinTables.ONClauseColumns.Count > 0)
                    {
                        _JoinTables.JoinONType = QueryBuilderHelper.JoinTables.ONType.Using;
                    }
                    else
                    {
                        _JoinTables.JoinONType = QueryBuilderHelper.JoinTables.ONType.Map;
                    }

                    dgvMapONClause.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                }
	        }
        }

        /// <summary>
        /// Turns free ON text into column pairs. The text is upper-cased and split on " AND " and "
        /// OR " (spaces included), and each piece is split on '='. Names pass through
        /// clsGeneral.ToObjectNameNoSchema. For example, "a.id = b.id and a.x = b.y" gives the
        /// pieces "A.ID = B.ID" and "A.X = B.Y", each of which becomes a selected pair. Empty text
        /// yields an empty list because of RemoveEmptyEntries.
        /// </summary>
        private List<QueryBuilderHelper.JoinTables.TableColumn> getTableColumns(string ONClauseText)
        {
	        List<QueryBuilderHelper.JoinTables.TableColumn> TableCols = new List<QueryBuilderHelper.JoinTables.TableColumn>();

            string[] ONClauseColumns = ONClauseText.ToUpper().Split(new string[] { " AND ", " OR " }, StringSplitOptions.RemoveEmptyEntries);

	        foreach (string ONClauseColumn in ONClauseColumns)
	        {
		        string[] EachON = ONClauseColumn.Split('=');
		        switch (EachON.Length)
		        {
                    case 0:
                        TableCols.Add(new QueryBuilderHelper.JoinTables.TableColumn
                        {
                            Column_Table_1 = clsGeneral.ToObjectNameNoSchema(ONClauseColumn),
                            Column_Table_2 = string.Empty,
                            IsSelected = false
                        });
                        break;
		            // A piece without '=' keeps only a first name and is left unselected, so later
		            // code that reads selected entries skips it.
		            case 1:
			                TableCols.Add(new QueryBuilderHelper.JoinTables.TableColumn
			                {
				                Column_Table_1 = clsGeneral.ToObjectNameNoSchema(EachON[0]),
				                Column_Table_2 = string.Empty,
				                IsSelected = false
			                });
			                break;
		            // With more than one '=', only the first two parts are used.
		            default:
			                TableCols.Add(new QueryBuilderHelper.JoinTables.TableColumn
			                {
				                Column_Table_1 = clsGeneral.ToObjectNameNoSchema(EachON[0]),
				                Column_Table_2 = clsGeneral.ToObjectNameNoSchema(EachON[1]),
				                IsSelected = true
			                });
			                break;
		        }
	        }

	        return TableCols;
        }

        #region FORM EVENTS

        private void frmTableJoin_Load(object sender, EventArgs e)
        {
            // Processes pending window messages before the wait cursor is shown and the database
            // calls begin.
            Application.DoEvents();
            this.Cursor = Cursors.WaitCursor;

            try
            {
                if (_JoinOperationType == JoinOperationType.add)
                {
                    // A property cannot be passed by ref, so the join goes through a local and is
                    // stored back afterwards.
                    QueryBuilderHelper.JoinTables JT = _JoinTables;
                    QueryBuilderHelper QBHelper = new QueryBuilderHelper(_ConnectionType,_ConnectionString );
                    QBHelper.getJoinTables(ref JT);
                    _JoinTables = JT;
                }
                                                
                LoadMapONClauseColumns();
                
                InitialiseJoinTables();
            }
            finally
            {
                // The finally block restores the cursor even when loading throws.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Does not read Checked, so it also runs when this button is unchecked.
        /// InitialiseJoinTables sets SelectedTab itself after checking a button.
        /// </summary>
        private void rdbUsing_CheckedChanged(object sender, EventArgs e)
        {
            wtbcJoinTable.SelectedTab = tpUSING;
        }

        private void rdbON_CheckedChanged(object sender, EventArgs e)
        {
            wtbcJoinTable.SelectedTab = tpON;
        }

        /// <summary>
        /// Fills both combo columns of the mapping grid and rebuilds Table_1._TableColumns and
        /// Table_2._TableColumns from them. Plain tables are listed by a database query: Oracle
        /// scripts for ORACLE, SQL scripts otherwise. Nested joins supply the column names in their
        /// ON settings, and subqueries supply their QueryColumns.
        /// </summary>
        private void LoadMapONClauseColumns()
        {
            // A side that is a nested join or subquery keeps an empty script here. Its names come
            // from the fallback branches below, which run only when the first query returns no
            // rows.
            string sbSqlTable1 = string.Empty;
            string sbSqlTable2 = string.Empty;

            if (_ConnectionType==clsGlobal.eDBConnectionType.ORACLE)
            {
                if (_JoinTables.Table_1.IsJoinTable == false && _JoinTables.Table_1.IsSubQueryTable == false)
                {
                    sbSqlTable1 = clsScript.ORACLEScript.Table_Scripts._GetTableColumns(_JoinTables.Table_1._TableName);
                }

                if (_JoinTables.Table_2.IsJoinTable == false && _JoinTables.Table_2.IsSubQueryTable ==false)
                {
                    sbSqlTable2 = clsScript.ORACLEScript.Table_Scripts._GetTableColumns(_JoinTables.Table_2._TableName);
                }
            }
            else
            {
                if (_JoinTables.Table_1.IsJoinTable == false && _JoinTables.Table_1.IsSubQueryTable == false)
                {
                    sbSqlTable1 = clsScript.SQLScript.Table_Scripts._GetTableColumns(_JoinTables.Table_1._TableName);
                }

                if (_JoinTables.Table_2.IsJoinTable == false && _JoinTables.Table_2.IsSubQueryTable == false)
                {
                    sbSqlTable2 = clsScript.SQLScript.Table_Scripts._GetTableColumns(_JoinTables.Table_2._TableName);
                } 
            }

	        // Headers show the table names, not the aliases that the tree view shows.
	        dgvMapONClause.Columns[0].HeaderText = string.Format("{0} COLS", _JoinTables.Table_1._TableName);
	        dgvMapONClause.Columns[1].HeaderText = string.Format("{0} COLS", _JoinTables.Table_2._TableName);

	        DataGridViewComboBoxColumn Table1Cols = dgvMapONClause.Columns[0] as DataGridViewComboBoxColumn;
	        DataGridViewComboBoxColumn Table2Cols = dgvMapONClause.Columns[1] as DataGridViewComboBoxColumn;
                    
	        // Add blank entry
	        Table1Cols.Items.Add(string.Empty);
	        // The blank item lets a grid cell be set back to nothing; it is left out when
	        // _TableColumns are rebuilt below.
	        Table2Cols.Items.Add(string.Empty);


            System.Data.DataTable dtResult = clsExecution.getTableData(_ConnectionType,_ConnectionString, sbSqlTable1 ,false);
	        // If table names are the same, add all loaded columns to both columns
	        if (_JoinTables.Table_1._TableName == _JoinTables.Table_2._TableName &&
		        _JoinTables.Table_1.IsJoinTable == false && _JoinTables.Table_1.IsSubQueryTable==false)
	        {
		        foreach (System.Data.DataRow dRow in dtResult.Rows)
		        {
			        Table1Cols.Items.Add(dRow[0]);
			        Table2Cols.Items.Add(dRow[0]);
			        _JoinTables.Table_1._TableColumns.Add(clsGeneral.ToStringNew(dRow[0])); 
		        }
                _JoinTables.Table_2._TableColumns = _JoinTables.Table_1._TableColumns;
	        }
	        // Otherwise load both columns seperately
	        else
	        {
		        if (dtResult.Rows.Count > 0)
		        {
			        foreach (System.Data.DataRow dRow in dtResult.Rows)
			        {
				        Table1Cols.Items.Add(dRow[0]);
			        }

		        }
		        else
		        {
			        // A nested join offers, for each of its entries, the first column name, or the
			        // second when the first is empty. ON text is parsed through getTableColumns
			        // first.
			        if (_JoinTables.Table_1.IsJoinTable)
			        {
				        switch (_JoinTables.Table_1._JoinTables.JoinONType)
				        {
					        case QueryBuilderHelper.JoinTables.ONType.Using:
						        foreach (QueryBuilderHelper.JoinTables.TableColumn TCol in _JoinTables.Table_1._JoinTables.ONClauseColumns)
						        {
							        Table1Cols.Items.Add(string.IsNullOrEmpty(TCol.Column_Table_1)? TCol.Column_Table_2 : TCol.Column_Table_1);
						        }
						        break;
					        case QueryBuilderHelper.JoinTables.ONType.ON:
						        foreach (QueryBuilderHelper.JoinTables.TableColumn TCol in getTableColumns(_JoinTables.Table_1._JoinTables.ONClauseText))
						        {
							        Table1Cols.Items.Add(string.IsNullOrEmpty(TCol.Column_Table_1)? TCol.Column_Table_2 : TCol.Column_Table_1);
						        }
						        break;
					        case QueryBuilderHelper.JoinTables.ONType.Map:
						        foreach (QueryBuilderHelper.JoinTables.TableColumn TCol in _JoinTables.Table_1._JoinTables.MapONClauseColumns)
						        {
							        Table1Cols.Items.Add(string.IsNullOrEmpty(TCol.Column_Table_1)? TCol.Column_Table_2 : TCol.Column_Table_1);
						        }
						        break;
				        }
			        }
			        else if (_JoinTables.Table_1.IsSubQueryTable)
			        {
				        foreach (System.Data.DataColumn DCol in _JoinTables.Table_1._SubQueries.QueryColumns)
				        {
					        Table1Cols.Items.Add(DCol.ColumnName);
				        }
			        }
		        }

		        // Table_1._TableColumns is rebuilt from the combo items, skipping those
		        // clsGeneral.IsEmpty rejects. For example, items "", ID, NAME give [ID, NAME].
		        // InitialiseNestedJoins matches names against this list.
		        _JoinTables.Table_1._TableColumns.Clear();
		        foreach(object colName in Table1Cols.Items)
		        {
			        if (!clsGeneral.IsEmpty(clsGeneral.ToStringNew(colName)))
			        {
				        _JoinTables.Table_1._TableColumns.Add(clsGeneral.ToStringNew(colName));
			        }
		        }

		        // If the second table is neither a join nor a sub-query
                if (_JoinTables.Table_2.IsJoinTable == false && _JoinTables.Table_2.IsSubQueryTable == false)
		        {
                    // The second table's own script runs here; dtResult is reused for it.
                    dtResult = clsExecution.getTableData(_ConnectionType, _ConnectionString, sbSqlTable2, false);
			        foreach (System.Data.DataRow dRow in dtResult.Rows)
			        {
				        Table2Cols.Items.Add(dRow[0]);
			        }
		        }
		        else
		        {
			        if (_JoinTables.Table_2.IsJoinTable)
			        {
				        switch (_JoinTables.Table_2._JoinTables.JoinONType)
				        {
					        case QueryBuilderHelper.JoinTables.ONType.Using:
						        foreach (QueryBuilderHelper.JoinTables.TableColumn TCol in _JoinTables.Table_2._JoinTables.ONClauseColumns)
						        {
							        Table2Cols.Items.Add(string.IsNullOrEmpty(TCol.Column_Table_1)? TCol.Column_Table_2 : TCol.Column_Table_1);
						        }
						        break;
					        case QueryBuilderHelper.JoinTables.ONType.ON:
						        foreach (QueryBuilderHelper.JoinTables.TableColumn TCol in getTableColumns(_JoinTables.Table_2._JoinTables.ONClauseText))
						        {
							        Table2Cols.Items.Add(string.IsNullOrEmpty(TCol.Column_Table_1)? TCol.Column_Table_2 : TCol.Column_Table_1);
						        }
						        break;
					        case QueryBuilderHelper.JoinTables.ONType.Map:
						        foreach (QueryBuilderHelper.JoinTables.TableColumn TCol in _JoinTables.Table_2._JoinTables.MapONClauseColumns)
						        {
							        Table2Cols.Items.Add(string.IsNullOrEmpty(TCol.Column_Table_1)? TCol.Column_Table_2 : TCol.Column_Table_1);
						        }
						        break;
				        }
			        }
			        else if (_JoinTables.Table_2.IsSubQueryTable)
			        {
				        foreach (System.Data.DataColumn DCol in _JoinTables.Table_2._SubQueries.QueryColumns)
				        {
					        Table2Cols.Items.Add(DCol.ColumnName);
				        }
			        }
		        }

		        // Same rebuild for Table_2, from its combo column's items.
		        _JoinTables.Table_2._TableColumns.Clear();
		        foreach(object colName in Table2Cols.Items)
		        {
			        if (!clsGeneral.IsEmpty(clsGeneral.ToStringNew(colName)))
			        {
				        _JoinTables.Table_2._TableColumns.Add(clsGeneral.ToStringNew(colName));
			        }
		        }
	        }
        }

        private void btnSwap_Click(object sender, EventArgs e)
        {
            //Swap the tables
            _JoinTables.Swap();
            
            // The texts are read again after Swap, so the tree follows whatever order _JoinTables
            // now holds.
            tvTables.Nodes[0].Text = _JoinTables.Table_1._TableAliasName;
            tvTables.Nodes[2].Text = _JoinTables.Table_2._TableAliasName;

            // Only the on-screen order of the two grid columns swaps. Cell values stay in column 0
            // and column 1, and OK reads Column_Table_1 from the one shown first.
            int TempIndex = dgvMapONClause.Columns[0].DisplayIndex;
            // For example, DisplayIndex 0 and 1 become 1 and 0, so btnOK_Click then reads
            // Table1Column = 1 and takes Column_Table_1 from cell 1.
            dgvMapONClause.Columns[0].DisplayIndex = dgvMapONClause.Columns[1].DisplayIndex;
            dgvMapONClause.Columns[1].DisplayIndex = TempIndex;
        }

        private void cboJoinType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is cast straight to JoinType, so the combo's item order must line up with
            // JoinType's numeric values; InitialiseJoinTables maps the other way, by name.
            _JoinTables.JoinTableType = (QueryBuilderHelper.JoinTables.JoinType)cboJoinType.SelectedIndex; 
            

	        // CROSS takes no ON clause: every ON control is disabled, btnOK_Click skips the ON
	        // checks and GetJoinStatement omits ON.
	        if (_JoinTables.JoinTableType == QueryBuilderHelper.JoinTables.JoinType.CROSS)
	        {
                wtbcJoinTable.Enabled = false;
                rtbONClause.Enabled = false;
                lvUsingColumns.Enabled = false;
                toolStrip1.Enabled = false;
                rdbON.Enabled = false;
                rdbUsing.Enabled = false;
                rdbMapONStatement.Enabled = false;
	        }
	        else
	        {
                wtbcJoinTable.Enabled = true;
                rtbONClause.Enabled = true;
                lvUsingColumns.Enabled = true;
                toolStrip1.Enabled = true;
                rdbON.Enabled = true;
                rdbUsing.Enabled = true;
                rdbMapONStatement.Enabled = true;
	        }
        }      
		
        #endregion

        #region GENERATE SQL STATEMENT

        /// <summary>
        /// Builds the text after ON; the parameter hides the form's property of the same name, so
        /// nested joins can pass their own object. Free ON text is used as typed, minus a leading
        /// "ON ". Otherwise selected USING or mapped pairs are qualified with the two aliases and
        /// joined by " AND ". For example, aliases E and D with (DEPTNO, DEPTNO) and (LOC, LOC_ID)
        /// selected give "E.DEPTNO = D.DEPTNO AND E.LOC = D.LOC_ID". If no entry is selected, the
        /// result is empty.
        /// </summary>
        private string BuildONClause(QueryBuilderHelper.JoinTables _JoinTables, string TableAlias1, string TableAlias2)
        {
	        string ONClause;
	        if (_JoinTables.JoinONType == QueryBuilderHelper.JoinTables.ONType.ON && !string.IsNullOrEmpty(_JoinTables.ONClauseText))
	        {
		        ONClause = _JoinTables.ONClauseText;
		        if (ONClause.ToUpper().Trim().StartsWith("ON "))
		        {
			        // Substring(2) drops the two letters and keeps the space after them, which is
			        // harmless inside the final "ON {3}".
			        ONClause = ONClause.Trim().Substring(2);
		        }
	        }
	        else
	        {
		        string Col1,  Col2;
                List<QueryBuilderHelper.JoinTables.TableColumn> JoinColumns;
		        // USING is used only when it has columns; any other case, including ON mode with
		        // empty text, falls back to the mapped pairs.
		        if (_JoinTables.JoinONType == QueryBuilderHelper.JoinTables.ONType.Using && _JoinTables.ONClauseColumns.Count > 0)
		        {
			        JoinColumns = _JoinTables.ONClauseColumns;
		        }
		        else
		        {
			        JoinColumns = _JoinTables.MapONClauseColumns;
		        }

		        ONClause = string.Empty;

		        foreach (QueryBuilderHelper.JoinTables.TableColumn TCol in JoinColumns)
		        {
			        if(TCol.IsSelected)
			        {
				        if (ONClause != string.Empty)
				        {
					        ONClause += " AND ";
				        }
				        Col1 = string.Format("{0}.{1}",  TableAlias1, TCol.Column_Table_1);
				        Col2 = string.Format("{0}.{1}",  TableAlias2, TCol.Column_Table_2);
				        ONClause += string.Format("{0} = {1}", Col1, Col2);
			        }
		        }
	        }

	        return ONClause;
        }

        /// <summary>
        /// Recursively writes the FROM part for a join tree. A plain table gives "name alias", or
        /// only the alias when the two are equal; a subquery gives its alias; a nested join gives
        /// its own statement in parentheses. For example, EMP alias E LEFT JOIN a nested "DEPT D
        /// INNER JOIN LOC L ..." using DEPTNO gives "EMP E LEFT JOIN (DEPT D INNER JOIN LOC L ON
        /// ...) ON E.DEPTNO = D.DEPTNO".
        /// </summary>
        private string GetJoinStatement(QueryBuilderHelper.JoinTables _JoinTables)
        {
	        string Table1, Table2,Table1_AliasName,Table2_AliasName;
	        string JoinStatement1 = string.Empty, JoinStatement2 = string.Empty;

	        if (_JoinTables.Table_1.IsJoinTable)
	        {
		        // For a nested-join side, the ON clause is qualified by the alias of the
		        // left-most table of that join, at any depth.
		        Table1_AliasName = getJoinTableAliasName(_JoinTables.Table_1._JoinTables, true);
		        Table1 = getJoinTableName(_JoinTables.Table_1._JoinTables, true);
		        JoinStatement1 = GetJoinStatement(_JoinTables.Table_1._JoinTables);
	        }
	        else if (_JoinTables.Table_1.IsSubQueryTable)
	        {
		        Table1_AliasName = _JoinTables.Table_1._TableAliasName;
                Table1 = Table1_AliasName;
	        }
	        else
	        {
		        Table1_AliasName = _JoinTables.Table_1._TableAliasName;
		        Table1 = _JoinTables.Table_1._TableName;
	        }

	        // An empty JoinStatement1 means side 1 is not a nested join, because the recursive
	        // call returns a full join text.
	        if (clsGeneral.IsEmpty(JoinStatement1.Trim()))
	        {
                if (Table1 != Table1_AliasName)
                {
                    JoinStatement1 = string.Format("{0} {1}", Table1, Table1_AliasName);
                }
                else
                {
                    JoinStatement1 = Table1_AliasName;
                }
	        }
	        else
	        {
		        JoinStatement1 = string.Format("({0})", JoinStatement1);
	        }


	        if (_JoinTables.Table_2.IsJoinTable)
	        {
		        Table2_AliasName = getJoinTableAliasName(_JoinTables.Table_2._JoinTables, true);
		        Table2 = getJoinTableName(_JoinTables.Table_2._JoinTables, true);
		        JoinStatement2 = GetJoinStatement(_JoinTables.Table_2._JoinTables);
	        }
	        else if (_JoinTables.Table_2.IsSubQueryTable)
	        {
		        Table2_AliasName =_JoinTables.Table_2._TableAliasName;
                Table2 = Table2_AliasName;
	        }
	        else
	        {
		        Table2_AliasName =_JoinTables.Table_2._TableAliasName;
		        Table2 =_JoinTables.Table_2._TableName;
	        }

	        if (clsGeneral.IsEmpty(JoinStatement2.Trim()))
	        {
                if (Table2 != Table2_AliasName)
                {
                    JoinStatement2 = string.Format("{0} {1}", Table2, Table2_AliasName);
                }
                else
                {
                    JoinStatement2 = Table2_AliasName;
                }
	        }
	        else
	        {
		        JoinStatement2 = string.Format("({0})", JoinStatement2);
	        }

	        // CROSS is written without an ON clause, and BuildONClause is not called.
	        if (_JoinTables.JoinTableType == QueryBuilderHelper.JoinTables.JoinType.CROSS)
	        {
		        return string.Format("{0} {1} JOIN {2}", JoinStatement1, _JoinTables.JoinTableType.ToString(), JoinStatement2);
	        }
	        return string.Format("{0} {1} JOIN {2} ON {3}", JoinStatement1, _JoinTables.JoinTableType.ToString(), JoinStatement2, 
		        BuildONClause(_JoinTables, Table1_AliasName, Table2_AliasName));
        }

        /// <summary>
        /// Walks down through Table_1 when IsFirstTable is true, or through Table_2 when it is
        /// false, and returns the _TableName of the first side that is not a join.
        /// </summary>
        private string getJoinTableName(QueryBuilderHelper.JoinTables joinTable, bool IsFirstTable)
        {
	        string TableName;
	        if (IsFirstTable)
	        {
		        if (joinTable.Table_1.IsJoinTable)
		        {
			        TableName = getJoinTableName(joinTable.Table_1._JoinTables, true);
		        }
		        else
		        {
			        TableName = joinTable.Table_1._TableName;
		        }
	        }
	        else
	        {
		        if (joinTable.Table_2.IsJoinTable)
		        {
			        TableName = getJoinTableName(joinTable.Table_2._JoinTables, false);
		        }
		        else
		        {
			        TableName = joinTable.Table_2._TableName;
		        }
	        }
	        return TableName;
        }

        /// <summary>
        /// Same walk as getJoinTableName, but it returns the alias; GetJoinStatement uses the
        /// left-most alias to qualify a nested side's columns.
        /// </summary>
        private string getJoinTableAliasName(QueryBuilderHelper.JoinTables joinTable, bool IsFirstTable)
        {
	        string TableAliasName;
	        if (IsFirstTable)
	        {
		        if (joinTable.Table_1.IsJoinTable)
		        {
			        TableAliasName = getJoinTableAliasName(joinTable.Table_1._JoinTables, true);
		        }
		        else
		        {
			        TableAliasName = joinTable.Table_1._TableAliasName;
		        }
	        }
	        else
	        {
		        if (joinTable.Table_2.IsJoinTable)
		        {
			        TableAliasName = getJoinTableAliasName(joinTable.Table_2._JoinTables, false);
		        }
		        else
		        {
			        TableAliasName = joinTable.Table_2._TableAliasName;
		        }
	        }
	        return TableAliasName;
        }

        private string BuildFROMStatementWithJoin()
        {
	        return GetJoinStatement(_JoinTables);
        }

        private string BuildSelectStatement()
        {
	        // The select list is the constant 1, so the syntax check depends only on the FROM and
	        // join text.
	        return string.Format("SELECT 1 FROM {0}", BuildFROMStatementWithJoin());
        }

        #endregion

        /// <summary>
        /// Copies the chosen mode's input into _JoinTables, then checks the whole join with
        /// VerifySyntax. Every exception raised here, including the messages thrown for missing
        /// input, is shown in a message box and leaves the form open. Values already written to
        /// _JoinTables before the failure stay in the object.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
	        try
	        {
		        // Compares the combo text, not the enum, to skip all ON input for CROSS.
		        if (!cboJoinType.Text.Equals("CROSS",StringComparison.CurrentCultureIgnoreCase))
		        {
                    if (rdbUsing.Checked)
                    {
                        _JoinTables.JoinONType = QueryBuilderHelper.JoinTables.ONType.Using;
                        if (lvUsingColumns.CheckedItems.Count == 0)
                        {
                            throw new Exception("Select at least one column for the ON Statement.");
                        }

                        int ColumnIndex = 0;
                        foreach (ListViewItem LVItem in lvUsingColumns.Items)
                        {
                            // Item i belongs to ONClauseColumns[i], because InitialiseJoinTables
                            // added the items in that order.
                            _JoinTables.ONClauseColumns[ColumnIndex].IsSelected = LVItem.Checked;
                            ColumnIndex = ColumnIndex + 1;
                        }
                    }
                    else
                        if (rdbON.Checked)
                        {
                            _JoinTables.JoinONType = QueryBuilderHelper.JoinTables.ONType.ON;
                            if (rtbONClause.Text.Trim() == string.Empty)
                            {
                                throw new Exception("Input ON Statement has not been specified.");
                            }

                            _JoinTables.ONClauseText = rtbONClause.Text;
                        }
                        else
                            if (rdbMapONStatement.Checked)
                            {
                                _JoinTables.JoinONType = QueryBuilderHelper.JoinTables.ONType.Map;
                                // One row means only the grid's empty new-user row is there, so
                                // nothing has been mapped.
                                if (rdbMapONStatement.Checked && dgvMapONClause.Rows.Count == 1)
                                {
                                    throw new Exception("Join Table columns have not been mapped.");
                                }

                                if (_JoinTables.MapONClauseColumns == null)
                                {
                                    _JoinTables.MapONClauseColumns = new List<QueryBuilderHelper.JoinTables.TableColumn>();
                                }
                                else
                                {
                                    _JoinTables.MapONClauseColumns.Clear();
                                }

                                // 0 when the columns are in their first order, 1 after Swap; 1 -
                                // Table1Column selects the other cell.
                                int Table1Column = dgvMapONClause.Columns[0].DisplayIndex;
                                foreach (DataGridViewRow DGVRow in dgvMapONClause.Rows)
                                {
                                    // Rows with a blank cell, including the new-user row, are
                                    // skipped; every kept pair is stored as selected.
                                    if (!clsGeneral.IsEmpty(clsGeneral.ToStringNew(DGVRow.Cells[0].Value)) && !clsGeneral.IsEmpty(clsGeneral.ToStringNew(DGVRow.Cells[1].Value)))
                                    {
                                        _JoinTables.MapONClauseColumns.Add(new QueryBuilderHelper.JoinTables.TableColumn
                                        {
                                            Column_Table_1 = clsGeneral.ToStringNew(DGVRow.Cells[Table1Column].Value),
                                            Column_Table_2 = clsGeneral.ToStringNew(DGVRow.Cells[1 - Table1Column].Value),
                                            IsSelected = true
                                        });
                                    }
                                }
                            }
		        }

                // If VerifySyntax throws, the catch below shows the message and DialogResult is
                // not set.
                clsExecution.VerifySyntax(_ConnectionType,_ConnectionString, BuildSelectStatement());
                // The join type is taken from the combo once more, so the stored value matches
                // what is shown even after a failed attempt.
                _JoinTables.JoinTableType = (QueryBuilderHelper.JoinTables.JoinType)cboJoinType.SelectedIndex; 
		        DialogResult = DialogResult.OK;

                // DialogResult is set before Close, so the caller of ShowDialog sees OK.
                Close();
	        }
	        catch (Exception ex)
	        {
		        MessageBox.Show(ex.Message,this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
	        }
        }
        
        private void tsbSelectAll_Click(object sender, EventArgs e)
        {
	        SelectUsingONClause(true);
        }
        
        /// <summary>
        /// Sets every USING item's check box to the same state; btnOK_Click copies the states into
        /// ONClauseColumns.
        /// </summary>
        private void SelectUsingONClause(bool CheckAll)
        {
	        foreach (ListViewItem LVItem in lvUsingColumns.Items)
	        {
		        LVItem.Checked =  CheckAll;
	        }
        }

        private void tsbDeselectAll_Click(object sender, EventArgs e)
        {
	        SelectUsingONClause(false);
        }

        private void rdbMapONStatement_CheckedChanged(object sender, EventArgs e)
        {
            wtbcJoinTable.SelectedTab = tpMapONClause;
        }

        /// <summary>
        /// Handling DataError, and cancelling it, keeps DataGridView from showing its default error
        /// dialog, for example when a loaded cell value is not among the combo column's items.
        /// </summary>
        private void dgvMapONClause_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
	        e.Cancel = true;
        }
    }
}
