/*
 * Add-or-edit dialog for one sub-query. The caller sets _SubQuery, _SubQueryType and the
 * connection before showing it. Load prefills the boxes in edit mode. OK accepts the text only
 * once the server returns a result schema for it. Any refusal is shown in a message box and the
 * dialog stays open for correction.
 */
using System;
using System.Data;
using System.Windows.Forms;
using VellaTro.ControlClass;

namespace VellaTro.QueryBuilder
{
    /// <summary>
    /// Names and types a sub-query for the FROM list. OK fills _SubQuery in place: its name, its
    /// text and the columns of the query's result schema.
    /// </summary>
    public partial class frmSubQuery : Form
    {
        /// <summary>
        /// add keeps the empty boxes and the designer's title; edit retitles the form and loads
        /// _SubQuery's name and query into the boxes.
        /// </summary>
        public enum SubQueryType
        {
            add, edit
        }

        public QueryBuilderHelper.SubQuery _SubQuery { get; set; }
        public SubQueryType _SubQueryType { get; set; }
        public string _ConnectionString { get; set; }
        public clsGlobal.eDBConnectionType _ConnectionType { get; set; }

        public frmSubQuery()
        {
            InitializeComponent();
        }

        private void frmSubQuery_Load(object sender, EventArgs e)
        {
            if (_SubQueryType == SubQueryType.edit)
            {
                Text = "Edit Sub Query";
                txtQueryName.Text = _SubQuery.QueryName;
                rtbQuery.Text = _SubQuery.Query;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Name and text are checked after trimming, so input of only spaces counts as
                // empty, and the same trimmed values are the ones stored.
                if (clsGeneral.IsEmpty(txtQueryName.Text.Trim()))
                {
                    throw new Exception("Sub query name has not been specified.");
                }

                if (clsGeneral.IsEmpty(rtbQuery.Text.Trim()))
                {
                    throw new Exception("Sub query has not been specified.");
                }

                // The columns come from the query's result schema; a query the server cannot
                // describe is refused.
                DataTable dtSchema = clsExecution.getTableDataSchema(_ConnectionType, _ConnectionString, rtbQuery.Text.Trim());
                if (dtSchema == null)
                {
                    throw new Exception("SQL Query cannot be verified.");
                }

                // Nothing is written until every check has passed, so a refused query leaves the
                // caller's object as it was.
                _SubQuery.QueryName = txtQueryName.Text.Trim();
                _SubQuery.Query = rtbQuery.Text.Trim();
                _SubQuery.QueryColumns = dtSchema.Columns;

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
    }
}
