/*
 * Builds its layout in code. The parameterless constructor makes the login form; the other chains
 * to it, then clears the login flag and shows the given object. In login mode the connection is
 * picked from clsGlobal.DBConnection each time the form becomes visible, the grid is disabled and
 * the save-password box hidden. OK copies the typed password into whichever object _Connection
 * holds, before the button's DialogResult closes the form.
 */
using System;
using System.Windows.Forms;
using VellaTro.ControlClass;

namespace VellaTro
{
    /// <summary>
    /// Fills a saved connection (clsConnections.SQLDBConnections or ORACLEDBConnection): its fields
    /// in a property grid, the password in a text box. Created without a connection it is the login
    /// dialog of clsGlobal.ConnectionLoginForm, which asks only the password of the connection that
    /// clsConnectionStructure has put in SQL_CONNECTION or ORACLE_CONNECTION.
    /// </summary>
    public class frmConnection : Form
    {
        /// <summary>
        /// dynamic because it holds either connection class; Password and IsSavePassword are bound
        /// only when OK runs.
        /// </summary>
        private dynamic _Connection;
        private readonly bool _IsLogin;
        private PropertyGrid pgConnection = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };
        private TextBox txtPassword = new TextBox { UseSystemPasswordChar = true, Width = 200 };
        private CheckBox chkSavePassword = new CheckBox { Text = "Save password", AutoSize = true };

        public frmConnection(object connection) : this()
        {
            // Runs after this(), so it overrides the login flag and the title set there.
            _IsLogin = false;
            _Connection = connection;
            pgConnection.SelectedObject = connection;
            Text = "Add Connection";
        }

        public frmConnection()
        {
            _IsLogin = true;
            Text = "Connect";
            Size = new System.Drawing.Size(400, 360);
            StartPosition = FormStartPosition.CenterParent;
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel pnlBottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 64 };
            pnlBottom.Controls.AddRange(new Control[] { new Label { Text = "Password", AutoSize = true }, txtPassword, chkSavePassword, btnOK, btnCancel });
            Controls.Add(pgConnection);
            Controls.Add(pnlBottom);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            btnOK.Click += btnOK_Click;
            VisibleChanged += frmConnection_VisibleChanged;
        }

        private void frmConnection_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible || !_IsLogin)
                return;
            _Connection = clsGlobal.DBConnection == clsGlobal.eDBConnectionType.SQL ? (object)clsGlobal._clsConnectionInitializer.SQL_CONNECTION : clsGlobal._clsConnectionInitializer.ORACLE_CONNECTION;
            pgConnection.SelectedObject = _Connection;
            // Hiding the check box also tells btnOK_Click that this is a login, so a stored
            // IsSavePassword is left unchanged.
            pgConnection.Enabled = chkSavePassword.Visible = false;
            // Cleared on every show, so a reused login form never keeps the last password typed.
            txtPassword.Clear();
            txtPassword.Focus();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _Connection.Password = txtPassword.Text;
            if (chkSavePassword.Visible)
                _Connection.IsSavePassword = chkSavePassword.Checked;
        }
    }
}
