/*
 * The three properties must be set before the form is shown, since Load runs _SQLQuery at once
 * through clsExecution.getTableData and binds its result to the grid. A failure is reported in a
 * message box and leaves the grid without data, and the wait cursor is reset either way.
 */
using System;
using System.Windows.Forms;
using VellaTro.ControlClass;

namespace VellaTro.QueryBuilder
{
    /// <summary>
    /// Shows the rows of _SQLQuery, run on the given connection, in a read-only grid.
    /// </summary>
    public partial class frmViewData : Form
    {
        public string _ConnectionString { get; set; }
        public clsGlobal.eDBConnectionType _ConnectionType { get; set; }
        public string _SQLQuery { get; set; }

        public frmViewData()
        {
            InitializeComponent();
        }

        private void frmViewData_Load(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                dgvData.DataSource = clsExecution.getTableData(_ConnectionType, _ConnectionString, _SQLQuery, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
    }
}
