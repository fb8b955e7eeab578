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
        private ImageList imgExplorer = new ImageList();
        private TabControl tcExplorer = new TabControl { Dock = DockStyle.Fill };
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
            AddImage("Server");
            AddImage("Excel");

            if (clsGlobal.Configuration.IsSQLServerActivated)
                tvSQLServer = AddExplorer("SQL Server");
            if (clsGlobal.Configuration.IsOracleActivated)
                tvORACLE = AddExplorer("Oracle");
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
            if (!imgExplorer.Images.ContainsKey(Key + ".png"))
                imgExplorer.Images.Add(Key + ".png", new Bitmap(16, 16));
        }

        private TreeView AddExplorer(string Title)
        {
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
        internal void PopulateExplorer()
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
            using (frmConnection frm = new frmConnection(Connection))
            {
                if (frm.ShowDialog(this) != DialogResult.OK)
                    return;
            }
            if (Connection is clsConnections.SQLDBConnections)
                clsGeneral.SaveSQLConnection((clsConnections.SQLDBConnections)Connection, clsGlobal.SQL_FileName, false);
            else
                clsGeneral.SaveOracleConnection((clsConnections.ORACLEDBConnection)Connection, clsGlobal.ORACLE_FileName, false);
            PopulateExplorer();
        }

        private void AddExcelFile()
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx" })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                clsExcel.ExcelConnection _Connection = new clsExcel.ExcelConnection
                {
                    ExcelFilePath = dlg.FileName,
                    ExcelFileName = System.IO.Path.GetFileName(dlg.FileName),
                    ExcelFileDirectory = System.IO.Path.GetDirectoryName(dlg.FileName),
                    UsefirstRowAsColumn = true
                };
                _Connection.SaveExcelConnections(ref clsGlobal.EXCELConnectionsDataSet, clsGlobal.EXCEL_FileName);
                if (!clsGlobal._clsConnectionInitializer.EXCEL_CONNECTIONSLIST.Exists(_Con => _Con.ExcelFilePath == dlg.FileName))
                    clsGlobal._clsConnectionInitializer.EXCEL_CONNECTIONSLIST.Add(_Connection);
            }
            PopulateExplorer();
        }
        #endregion

        #region Screens
        private void OpenQueryBuilder()
        {
        }

        private void OpenViewData()
        {
        }
        #endregion
    }
}
