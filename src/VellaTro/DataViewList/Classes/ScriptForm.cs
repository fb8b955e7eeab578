/*
 * Shows generated script text in a fixed-width, non-wrapping box; Escape or Close dismisses the
 * dialog with DialogResult.Cancel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VellaTro.DataViewList.Classes
{
    /// <summary>
    /// Shows a generated script; the caller puts the text into rtbGeneratedScript.
    /// </summary>
    public class ScriptForm : Form
    {
        public RichTextBox rtbGeneratedScript;
        private Button btnClose;

        public ScriptForm()
        {
            InitializeComponent();
        }

        #region Private Methods
        /// <summary>
        /// Close is added last, so it docks first along the bottom and the text box fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            rtbGeneratedScript = new RichTextBox { Dock = DockStyle.Fill, Font = new Font("Courier New", 9F), WordWrap = false, DetectUrls = false };
            btnClose = new Button { Text = "Close", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            Controls.Add(rtbGeneratedScript);
            Controls.Add(btnClose);
            CancelButton = btnClose;
            ClientSize = new Size(700, 500);
            StartPosition = FormStartPosition.CenterParent;
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "Generated Script";
        }
        #endregion
    }
}
