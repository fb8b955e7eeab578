/*
 * Main window assembled in code: a toolbar over a tab control holding a tree for each activated
 * database type plus one for Excel files, all sharing one image list. The constructor registers
 * the images, builds the trees and fills them with saved connection names. Expanding a node loads
 * its children through the handler for its tree. Toolbar commands either add a connection or Excel
 * file and refill the trees, or open the query builder or data viewer for the connection reached
 * by walking up from the selected node.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VellaTro.ControlClass;
using VellaTro.EntityFrameworkDataLayer;

namespace VellaTro
{
    /// <summary>
    /// The program's main window: the object explorer of the saved connections, one tree for each
    /// active connection type and one for Excel files, and the screens that open from it.
    /// </summary>
    public class frmMain : Form
    {
        #region Declarations
        /// <summary>
        /// One image list serves all three trees; every key carries a .png suffix, added in
        /// AddImage and repeated in each IndexOfKey lookup.
        /// </summary>
        private ImageList imgExplorer = new ImageList();
        private TabControl tcExplorer = new TabControl { Dock = DockStyle.Fill };
        /// <summary>
        /// Each database tree field stays null when its connection type is not activated; later
        /// code tests it for null or compares the event sender and selected tree against it.
        /// </summary>
        private TreeView tvSQLServer;
        private TreeView tvORACLE;
        private TreeView tvEXCEL;
        #endregion

        public frmMain()
        {
            Text = "VellaTro Back End - " + clsGlobal.LicenseInfo.LicenseType + " Edition";
            ClientSize = new Size(800, 600);
            StartPosition = FormStartPosition.CenterScreen;

            // Blank images under every key the explorer code looks up.
            foreach (string _Key in Enum.GetNames(typeof(clsConnectionStructure.SQLConStructure.eDatabaseObjectsType)))
                AddImage(_Key);
            foreach (string _Key in Enum.GetNames(typeof(clsConnectionStructure.ORACLEConStructure.eDatabaseObjectsType)))
                AddImage(_Key);
            // Server is the image of connection nodes and Excel that of Excel nodes, both passed
            // in PopulateExplorer.
            AddImage("Server");
            AddImage("Excel");

            if (clsGlobal.Configuration.IsSQLServerActivated)
                tvSQLServer = AddExplorer("SQL Server");
            if (clsGlobal.Configuration.IsOracleActivated)
                tvORACLE = AddExplorer("Oracle");
            // The Excel tree is added whatever the configuration, always as the last tab.
            tvEXCEL = AddExplorer("Excel");

            ToolStrip tsMain = new ToolStrip();
            tsMain.Items.Add("Add SQL Server Connection", null, (s, e) => AddConnection(new clsConnections.SQLDBConnections()));
            tsMain.Items.Add("Add Oracle Connection", null, (s, e) => AddConnection(new clsConnections.ORACLEDBConnection()));
            tsMain.Items.Add("Add Excel File", null, (s, e) => AddExcelFile());
            tsMain.Items.Add(new ToolStripSeparator());
            tsMain.Items.Add("Query Builder", null, (s, e) => OpenQueryBuilder());
            tsMain.Items.Add("View Data", null, (s, e) => OpenViewData());
            Controls.Add(tcExplorer);
            Controls.Add(tsMain);
            PopulateExplorer();
        }

        #region Explorer
        private void AddImage(string Key)
        {
            // Adds each key once, so a name present in both object-type enums still maps to a
            // single image.
            if (!imgExplorer.Images.ContainsKey(Key + ".png"))
                imgExplorer.Images.Add(Key + ".png", new Bitmap(16, 16));
        }

        private TreeView AddExplorer(string Title)
        {
            // HideSelection off keeps the selected node shown while the toolbar has focus, and the
            // toolbar commands act on that node.
            TreeView _Tree = new TreeView { Dock = DockStyle.Fill, ImageList = imgExplorer, HideSelection = false };
            _Tree.BeforeExpand += tvExplorer_BeforeExpand;
            TabPage _Page = new TabPage(Title);
            _Page.Controls.Add(_Tree);
            tcExplorer.TabPages.Add(_Page);
            return _Tree;
        }

        /// <summary>
        /// Lists the saved connections in their trees.
        /// </summary>
        private void PopulateExplorer()
        {
            int _Server = imgExplorer.Images.IndexOfKey("Server.png");
            if (tvSQLServer != null)
                clsConnectionStructure.SQLConStructure.PopulateConnectionNames(ref tvSQLServer, _Server);
            if (tvORACLE != null)
                clsConnectionStructure.ORACLEConStructure.PopulateConnectionNames(ref tvORACLE, _Server);
            clsExcel.ExcelConnectionStructure.PopulateConnectionNames(ref tvEXCEL, imgExplorer.Images.IndexOfKey("Excel.png"));
        }

        private void tvExplorer_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // The sender picks the tree; anything that is neither the SQL Server nor the Oracle
            // tree is treated as the Excel tree.
            if (sender == tvSQLServer)
                clsConnectionStructure.SQLConStructure.PopulateConnectionObjects(e.Node, imgExplorer, string.Empty);
            else if (sender == tvORACLE)
                clsConnectionStructure.ORACLEConStructure.PopulateConnectionObjects(e.Node, imgExplorer, string.Empty);
            else
                clsExcel.ExcelConnectionStructure.PopulateExcelSheetNames(e.Node, imgExplorer.Images.IndexOfKey("Excel.png"));
        }
        #endregion

        #region Connections
        private void AddConnection(object Connection)
        {
            // The dialog edits Connection in place through its property grid, so after OK the same
            // object holds the new values; Cancel returns before anything is saved.
            using (frmConnection frm = new frmConnection(Connection))
            {
                if (frm.ShowDialog(this) != DialogResult.OK)
                    return;
            }
            // Anything not a SQL Server connection is saved as Oracle; the toolbar only ever
            // passes these two types.
            if (Connection is clsConnections.SQLDBConnections)
                clsGeneral.SaveSQLConnection((clsConnections.SQLDBConnections)Connection, clsGlobal.SQL_FileName, false);
            else
                clsGeneral.SaveOracleConnection((clsConnections.ORACLEDBConnection)Connection, clsGlobal.ORACLE_FileName, false);
            // PopulateExplorer runs over every tree, not only the one for this connection.
            PopulateExplorer();
        }

        private void AddExcelFile()
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx" })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                // The path is split into file name and directory for the stored entry, and the
                // first row is taken as column names.
                clsExcel.ExcelConnection _Connection = new clsExcel.ExcelConnection
                {
                    ExcelFilePath = dlg.FileName,
                    ExcelFileName = System.IO.Path.GetFileName(dlg.FileName),
                    ExcelFileDirectory = System.IO.Path.GetDirectoryName(dlg.FileName),
                    UsefirstRowAsColumn = true
                };
                // Saving runs for every chosen file, but the in-memory list only gains an entry
                // when none has the same path, so picking a file twice keeps one entry there.
                _Connection.SaveExcelConnections(ref clsGlobal.EXCELConnectionsDataSet, clsGlobal.EXCEL_FileName);
                if (!clsGlobal._clsConnectionInitializer.EXCEL_CONNECTIONSLIST.Exists(_Con => _Con.ExcelFilePath == dlg.FileName))
                    clsGlobal._clsConnectionInitializer.EXCEL_CONNECTIONSLIST.Add(_Connection);
            }
            PopulateExplorer();
        }
        #endregion

        #region Screens
        /// <summary>
        /// The connection of the selected explorer node (a database or user, or a node under it):
        /// its type, its index in its list and its connection string. False, with a message, when
        /// no such node is selected.
        /// </summary>
        private bool GetSelectedConnection(out clsGlobal.eDBConnectionType ConnectionType, out int ConnectionIndex, out string ConnectionString)
        {
            // Each tab holds only its tree, so the first control of the selected tab is that tree.
            TreeView _Tree = (TreeView)tcExplorer.SelectedTab.Controls[0];
            TreeNode _Node = _Tree.SelectedNode;
            // Any tree but Oracle reads as SQL, the Excel tree included; that tree is rejected
            // just below.
            ConnectionType = _Tree == tvORACLE ? clsGlobal.eDBConnectionType.ORACLE : clsGlobal.eDBConnectionType.SQL;
            ConnectionIndex = -1;
            ConnectionString = null;
            // Walks up to level 1, the database (SQL Server) or user (Oracle) under a level-0
            // server node. For example, a table at level 3 goes up twice, while a server node
            // stays at level 0 and is refused.
            while (_Node != null && _Node.Level > 1)
                _Node = _Node.Parent;
            if (_Tree != tvEXCEL && _Node != null && _Node.Level == 1)
            {
                string _Server = _Node.Parent.Text, _Database = _Node.Text;
                if (_Tree == tvORACLE)
                {
                    // Oracle entries match on server name and user name, SQL Server ones on server
                    // and database. FindIndex takes the first match, so duplicate entries resolve
                    // to the earliest.
                    ConnectionIndex = clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST.FindIndex(_Con => _Con.GetServerName() == _Server && _Con.UserName == _Database);
                    if (ConnectionIndex >= 0)
                        ConnectionString = clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[ConnectionIndex].GetConnectionString();
                }
                else
                {
                    ConnectionIndex = clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST.FindIndex(_Con => _Con.ServerName == _Server && _Con.Database == _Database);
                    if (ConnectionIndex >= 0)
                        ConnectionString = clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[ConnectionIndex].GetConnectionString();
                }
            }
            // ConnectionIndex stays -1 for the Excel tree, no selection, a server node or a node
            // with no matching saved connection, and each of these gets the same message.
            if (ConnectionIndex < 0)
                MessageBox.Show("Select a database or user of a SQL Server or Oracle connection.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return ConnectionIndex >= 0;
        }

        private void OpenQueryBuilder()
        {
            clsGlobal.eDBConnectionType _Type;
            int _Index;
            string _ConnectionString;
            if (!GetSelectedConnection(out _Type, out _Index, out _ConnectionString))
                return;
            VellaTro.QueryBuilder.QueryBuilder _QueryBuilder = new VellaTro.QueryBuilder.QueryBuilder { Dock = DockStyle.Fill, _ConnectionString = _ConnectionString, _ConnectionType = _Type };
            Form frm = new Form { Text = "Query Builder", Size = new Size(900, 650) };
            frm.Controls.Add(_QueryBuilder);
            // Initialisation waits for Shown, when the builder is on screen.
            frm.Shown += (s, e) => _QueryBuilder.InitialiseScriptGenerator();
            frm.Show(this);
        }

        /// <summary>
        /// Shows the rows of the selected table or view, with Export Data and Transfer Data /
        /// Generate Script on its grid.
        /// </summary>
        private void OpenViewData()
        {
            clsGlobal.eDBConnectionType _Type;
            int _Index;
            string _ConnectionString;
            TreeNode _Node = ((TreeView)tcExplorer.SelectedTab.Controls[0]).SelectedNode;
            // Only a level-3 node whose parent is the Tables or Views folder passes, e.g. server /
            // database / Tables / Orders. This check runs before the connection lookup, so its
            // message comes first.
            if (_Node == null || _Node.Level != 3 || (_Node.Parent.Text != "Tables" && _Node.Parent.Text != "Views"))
            {
                MessageBox.Show("Select a table or view.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!GetSelectedConnection(out _Type, out _Index, out _ConnectionString))
                return;
            string _TableName = _Node.Text;
            VellaTro.QueryBuilder.frmViewData frm = new VellaTro.QueryBuilder.frmViewData { Text = _TableName, _ConnectionString = _ConnectionString, _ConnectionType = _Type, _SQLQuery = "SELECT * FROM " + _TableName };
            ToolStrip _Tools = new ToolStrip();
            // The lambda reads the grid when clicked, after Load has filled it. _NoOfBatches is
            // grid rows divided by page size, rounded up, at least 1: 250 rows at 100 per page
            // give (250 + 99) / 100 = 3, and 0 rows give 0, raised to 1. The grid adds no blank
            // new row, so Rows.Count counts data rows only.
            _Tools.Items.Add("Export Data", null, (s, e) => new VellaTro.DataViewList.GUI.Forms.ExportData
            {
                _datagridview = frm.dgvData,
                _TableName = _TableName,
                _TableQuery = frm._SQLQuery,
                _ConnectionType = _Type,
                _ConnectionString = _ConnectionString,
                _SQLStatementType = clsGlobal.eSQLStatementType.TABLE,
                _AllowPagination = clsGlobal.Configuration.AllowPagination,
                _MaximumRecordsPerPage = clsGlobal.Configuration.MaximumRecordsPerPage,
                _NoOfBatches = Math.Max(1, (frm.dgvData.Rows.Count + clsGlobal.Configuration.MaximumRecordsPerPage - 1) / clsGlobal.Configuration.MaximumRecordsPerPage),
                _CurrentPageNumber = 1
            }.ShowDialog(frm));
            _Tools.Items.Add("Transfer Data / Generate Script", null, (s, e) => new VellaTro.DataViewList.GUI.Forms.TransferDataScriptGen
            {
                dataGridView = frm.dgvData,
                TableName = _TableName,
                TableType = VellaTro.DataViewList.GUI.Forms.TransferDataScriptGen.eTableType.Actual_Table,
                ConnectionIndex = _Index,
                ConnectionType = _Type,
                ConnectionString = _ConnectionString
            }.ShowDialog(frm));
            frm.Controls.Add(_Tools);
            frm.Show(this);
        }
        #endregion
    }
}
