/*
 * Hosts one RichTextBox in a monospaced, non-wrapping font. InitialiseSyntaxHighlight builds a
 * case-insensitive whole-word pattern from the shared list plus one dialect word, and hooks
 * TextChanged and VisibleChanged to Highlight; before that call _KeywordExpression is null and
 * Highlight does nothing. Each pass sets the whole text back to the fore colour, colours every
 * match blue and restores the user's selection. _IsHighlighting stops a pass from re-entering
 * while it works.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using VellaTro.ControlClass;

namespace VellaTro.QueryEditor.MultiQueryForm
{
    /// <summary>
    /// SQL text editor: a rich text box whose SQL keywords are coloured for the connection type.
    /// </summary>
    public class Editor : UserControl
    {
        #region Declarations

        /// <summary>
        /// Pipe-separated so it can sit directly inside the regex alternation built below.
        /// </summary>
        private const string _SQLKeywords = "SELECT|DISTINCT|FROM|WHERE|AND|OR|NOT|IN|IS|NULL|LIKE|BETWEEN|EXISTS|AS|ON|JOIN|INNER|LEFT|RIGHT|FULL|OUTER|CROSS|GROUP|BY|HAVING|ORDER|ASC|DESC|UNION|ALL|CASE|WHEN|THEN|ELSE|END";

        private bool _IsHighlighting;
        private Regex _KeywordExpression;

        public RichTextBox EditorControl { get; private set; }

        public clsGlobal.eDBConnectionType _ConnectionType { get; set; }

        #endregion

        public Editor()
        {
            EditorControl = new RichTextBox
            {
                Dock = DockStyle.Fill,
                AcceptsTab = true,
                DetectUrls = false,
                WordWrap = false,
                Font = new Font(FontFamily.GenericMonospace, 9F)
            };
            Controls.Add(EditorControl);
        }

        /// <summary>
        /// Colours the keywords of the connection's dialect (TOP for SQL Server, ROWNUM for Oracle)
        /// now, after every change of the text and when the box is first shown (colours given
        /// before then are not kept).
        /// </summary>
        public void InitialiseSyntaxHighlight()
        {
            // Any type other than SQL gets ROWNUM; for SQL the alternation ends ...|ELSE|END|TOP.
            string Keywords = _SQLKeywords + (_ConnectionType == clsGlobal.eDBConnectionType.SQL ? "|TOP" : "|ROWNUM");
            _KeywordExpression = new Regex(@"\b(" + Keywords + @")\b", RegexOptions.IgnoreCase);

            // Unhooking before hooking keeps repeated calls from adding the handler twice, so each
            // event highlights only once.
            EditorControl.TextChanged -= EditorControl_TextChanged;
            EditorControl.TextChanged += EditorControl_TextChanged;
            EditorControl.VisibleChanged -= EditorControl_TextChanged;
            EditorControl.VisibleChanged += EditorControl_TextChanged;
            Highlight();
        }

        public void Clear()
        {
            EditorControl.Clear();
        }

        private void EditorControl_TextChanged(object sender, EventArgs e)
        {
            Highlight();
        }

        private void Highlight()
        {
            if (_IsHighlighting || _KeywordExpression == null)
            {
                return;
            }

            _IsHighlighting = true;
            int SelectionStart = EditorControl.SelectionStart;
            int SelectionLength = EditorControl.SelectionLength;
            try
            {
                // Resetting the whole text first uncolours words that stop being keywords, e.g.
                // SELECT turning into SELECTED as the user types on.
                EditorControl.SelectAll();
                EditorControl.SelectionColor = EditorControl.ForeColor;
                foreach (Match Keyword in _KeywordExpression.Matches(EditorControl.Text))
                {
                    EditorControl.Select(Keyword.Index, Keyword.Length);
                    EditorControl.SelectionColor = Color.Blue;
                }
            }
            finally
            {
                // Puts back the caret and selection the user had before the colouring moved them.
                EditorControl.Select(SelectionStart, SelectionLength);
                _IsHighlighting = false;
            }
        }
    }
}
