/*
 * Lets the user pick a saved connection and a target table, and an output target when a script is
 * generated. On Load it fills the connection list from the global list that matches ConnectionType
 * and preselects the stored choices. It reads them from ConfigTableQueryConfiguration, so that
 * property must be set before the form is shown. Changing the connection reloads the table list.
 * OK checks the input, copies it into the object taken from ConfigTableQueryConfiguration and
 * closes the dialog with DialogResult.OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using VellaTro.ControlClass;
using TableQueryRecordsConfig = VellaTro.DataViewList.Classes.General.TableQueryRecordsConfig;

namespace VellaTro.DataViewList.Classes
{
    /// <summary>
    /// Lets the user pick the target connection (a saved connection of ConnectionType) and table,
    /// and, when IsgenerateScript, where the script goes. OK writes the choice into
    /// ConfigTableQueryConfiguration.
    /// </summary>
    public class Config : Form
    {
        #region Private Variables
        private ComboBox cboConnection, cboTable;
        private GroupBox grpOutput;
        private RadioButton rdbQueryWindow, rdbFile, rdbClipboard;
        private TextBox txtFileName;
        private Button btnBrowse, btnOK, btnCancel;
        #endregion

        #region Public Properties
        public bool Configured { get; set; }
        public AddModifyDeleteData.AddModifyType addmodifyType { get; set; }
        public clsGlobal.eDBConnectionType ConnectionType { get; set; }
        public clsGlobal.eSQLStatementType SQLStatementType { get; set; }
        /// <summary>
        /// The table offered when the configuration names none yet.
        /// </summary>
        public string TableName { get; set; }
        public bool IsgenerateScript { get; set; }
        public TableQueryRecordsConfig ConfigTableQueryConfiguration { get; set; }
        #endregion

        public Config()
        {
            InitializeComponent();
        }

        #region Events
        private void Config_Load(object sender, EventArgs e)
        {
            cboConnection.Items.Clear();
            // ORACLE uses the ORACLE list, shown as server and user, and every other type uses the
            // SQL list, shown as server and database. Items are added in list order, so a combo
            // position equals a list index, which the table lookup and the stored _ConnectionIndex
            // rely on.
            if (ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                foreach (clsConnections.ORACLEDBConnection _Con in clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST)
                    cboConnection.Items.Add(_Con.GetServerName() + " - " + _Con.UserName);
            else
                foreach (clsConnections.SQLDBConnections _Con in clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST)
                    cboConnection.Items.Add(_Con.ServerName + " - " + _Con.Database);

            TableQueryRecordsConfig _Config = ConfigTableQueryConfiguration;
            // A stored index past the end, for example 3 when two connections exist, gives -1 and
            // nothing is selected. Setting SelectedIndex runs cboConnection_SelectedIndexChanged,
            // which loads the tables before the table text is set on the next line.
            cboConnection.SelectedIndex = _Config.Target_Connection._ConnectionIndex < cboConnection.Items.Count ? _Config.Target_Connection._ConnectionIndex : -1;
            // The stored table name wins, and the TableName property is only a fallback when the
            // configuration has none.
            cboTable.Text = clsGeneral.IsEmpty(_Config.TableName) ? TableName : _Config.TableName;

            // The radio buttons are still set from the configuration when the group is hidden, but
            // btnOK_Click only reads them when IsgenerateScript is true.
            grpOutput.Visible = IsgenerateScript;
            rdbQueryWindow.Checked = _Config.OutputScript == TableQueryRecordsConfig.eOutputScript.ScriptToQueryWindow;
            rdbFile.Checked = _Config.OutputScript == TableQueryRecordsConfig.eOutputScript.ScriptToFile;
            rdbClipboard.Checked = _Config.OutputScript == TableQueryRecordsConfig.eOutputScript.ScriptToClipboard;
            txtFileName.Text = _Config.OutputScriptFileName;
        }

        /// <summary>
        /// Lists the tables of the chosen connection as "schema.table"; a server that cannot be
        /// reached leaves the list empty and the name can still be typed.
        /// </summary>
        private void cboConnection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The typed table name is kept because clearing and refilling the items can change the
            // text, and the finally block puts it back.
            string _Text = cboTable.Text;
            cboTable.Items.Clear();
            if (cboConnection.SelectedIndex < 0) return;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                DataSet _Ds;
                // cboConnection.SelectedIndex indexes the same list that Config_Load used to fill
                // the combo, so the two must stay in the same order.
                if (ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
                    _Ds = clsExecution.getData(ConnectionType, clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[cboConnection.SelectedIndex].GetConnectionString(), clsScript.ORACLEScript.Table_Scripts.GetTables(true, false), false);
                else
                    _Ds = clsExecution.getData(ConnectionType, clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[cboConnection.SelectedIndex].GetConnectionString(), clsScript.SQLScript.Table_Scripts.GetTables(true, false), false);

                // Only the first column of the first result table is used as the table name.
                if (_Ds.Tables.Count > 0)
                    foreach (DataRow _Row in _Ds.Tables[0].Rows) cboTable.Items.Add(_Row[0].ToString());
            }
            finally
            {
                this.Cursor = Cursors.Default;
                cboTable.Text = _Text;
            }
        }

        private void rdbFile_CheckedChanged(object sender, EventArgs e)
        {
            // The file name and browse button are only usable while file output is chosen.
            txtFileName.Enabled = rdbFile.Checked;
            btnBrowse.Enabled = rdbFile.Checked;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog _Dialog = new SaveFileDialog { Filter = "SQL Script (*.sql)|*.sql|Text File (*.txt)|*.txt|All Files (*.*)|*.*" })
            {
                if (_Dialog.ShowDialog() == DialogResult.OK) txtFileName.Text = _Dialog.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string _Message = null;
            // The checks run in order, and only the first failure is reported, for example a
            // missing connection before a missing table.
            if (cboConnection.SelectedIndex < 0) _Message = "Select the target connection.";
            else if (cboTable.Text.Trim() == string.Empty) _Message = "Select or type the target table.";
            else if (IsgenerateScript && rdbFile.Checked && txtFileName.Text.Trim() == string.Empty) _Message = "Type the file name for the script.";
            if (_Message != null)
            {
                MessageBox.Show(_Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            TableQueryRecordsConfig _Config = ConfigTableQueryConfiguration;
            _Config.UseTargetConnection = true;
            // The connection is stored by its position in the list, not by name, and Config_Load
            // uses that position to reselect it next time.
            _Config.Target_Connection._ConnectionIndex = cboConnection.SelectedIndex;
            _Config.Target_Connection._ConnectionType = ConnectionType;
            _Config.Target_Connection._TableName = cboTable.Text.Trim();
            // Both table name fields get the same trimmed name.
            _Config.TableName = _Config.Target_Connection._TableName;
            if (IsgenerateScript)
            {
                // File output is checked first, then clipboard, and query window is the default
                // when neither is checked.
                _Config.OutputScript = rdbFile.Checked ? TableQueryRecordsConfig.eOutputScript.ScriptToFile
                    : rdbClipboard.Checked ? TableQueryRecordsConfig.eOutputScript.ScriptToClipboard
                    : TableQueryRecordsConfig.eOutputScript.ScriptToQueryWindow;
                // The file name is stored even when file output is not the chosen target.
                _Config.OutputScriptFileName = txtFileName.Text.Trim();
            }

            // On a modal form, setting DialogResult closes it. Configured is not changed here.
            DialogResult = DialogResult.OK;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The connection combo is a DropDownList, so only listed connections can be picked, while
        /// the table combo accepts free text. Handlers are attached after the controls are built,
        /// so setting Checked in the initializers does not fire them.
        /// </summary>
        private void InitializeComponent()
        {
            cboConnection = new ComboBox { Location = new Point(110, 12), Size = new Size(300, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            cboTable = new ComboBox { Location = new Point(110, 42), Size = new Size(300, 21) };
            rdbQueryWindow = new RadioButton { Text = "Script to query window", Location = new Point(12, 20), AutoSize = true, Checked = true };
            rdbClipboard = new RadioButton { Text = "Script to clipboard", Location = new Point(12, 44), AutoSize = true };
            rdbFile = new RadioButton { Text = "Script to file", Location = new Point(12, 68), AutoSize = true };
            txtFileName = new TextBox { Location = new Point(110, 67), Size = new Size(245, 21), Enabled = false };
            btnBrowse = new Button { Text = "...", Location = new Point(360, 66), Size = new Size(30, 23), Enabled = false };
            grpOutput = new GroupBox { Text = "Output Script", Location = new Point(12, 75), Size = new Size(398, 100) };
            grpOutput.Controls.AddRange(new Control[] { rdbQueryWindow, rdbClipboard, rdbFile, txtFileName, btnBrowse });
            btnOK = new Button { Text = "OK", Location = new Point(254, 185), Size = new Size(75, 26) };
            btnCancel = new Button { Text = "Cancel", Location = new Point(335, 185), Size = new Size(75, 26), DialogResult = DialogResult.Cancel };

            Controls.AddRange(new Control[] {
                new Label { Text = "Connection:", Location = new Point(12, 15), AutoSize = true }, cboConnection,
                new Label { Text = "Target Table:", Location = new Point(12, 45), AutoSize = true }, cboTable,
                grpOutput, btnOK, btnCancel });

            cboConnection.SelectedIndexChanged += new EventHandler(cboConnection_SelectedIndexChanged);
            rdbFile.CheckedChanged += new EventHandler(rdbFile_CheckedChanged);
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            btnOK.Click += new EventHandler(btnOK_Click);
            Load += new EventHandler(Config_Load);

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(422, 222);
            Font = new Font("Tahoma", 8.25F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Configuration";
        }
        #endregion
    }
}
