using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VellaTro.Components
{
    /// <summary>
    /// A ComboBox whose drop-down shows several columns of each bound item: the item's properties,
    /// or only those named in ColumnNames, in widths from ColumnWidths. Rows alternate between
    /// BackColorEven and BackColorOdd.
    /// </summary>
    public class MultiColumnComboBox : ComboBox
    {
        #region Private Variables
        private string _ColumnNames = string.Empty;
        private string _ColumnWidths = string.Empty;
        private int _ColumnWidthDefault = 75;
        #endregion

        public MultiColumnComboBox()
        {
            DrawMode = DrawMode.OwnerDrawVariable;
        }

        #region Public Properties
        /// <summary>
        /// Completes the typed text with the first item that starts with it.
        /// </summary>
        public bool AutoComplete { get; set; }
        /// <summary>
        /// Opens the drop-down as soon as the user types.
        /// </summary>
        public bool AutoDropdown { get; set; }
        public Color BackColorEven { get; set; } = Color.White;
        public Color BackColorOdd { get; set; } = Color.White;
        /// <summary>
        /// Property names of the columns shown, separated by ';'. Empty shows every property.
        /// </summary>
        public string ColumnNames
        {
            get { return _ColumnNames; }
            set { _ColumnNames = value ?? string.Empty; }
        }
        public int ColumnWidthDefault
        {
            get { return _ColumnWidthDefault; }
            set { _ColumnWidthDefault = value; }
        }
        /// <summary>
        /// Column widths in pixels separated by ';'; a missing or blank width takes ColumnWidthDefault.
        /// </summary>
        public string ColumnWidths
        {
            get { return _ColumnWidths; }
            set { _ColumnWidths = value ?? string.Empty; }
        }
        /// <summary>
        /// The column whose text is copied into LinkedTextBox when an item is chosen.
        /// </summary>
        public int LinkedColumnIndex { get; set; }
        public TextBox LinkedTextBox { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Unbinds the list and removes every item.
        /// </summary>
        public void ClearDataSource()
        {
            DataSource = null;
            Items.Clear();
        }

        /// <summary>
        /// The chosen table as the callers put it into SQL: "schema.table" (schema from
        /// ValueMember, table from DisplayMember) for SQL Server; for Oracle the table alone, as
        /// the list holds the user's own tables and its schema column only shows the server. With
        /// nothing chosen, the typed text.
        /// </summary>
        public string Value(bool isOracle)
        {
            if (SelectedIndex < 0) return Text.Trim();
            string _Schema = Convert.ToString(SelectedValue);
            string _Table = GetItemText(SelectedItem);
            return isOracle || string.IsNullOrEmpty(_Schema) || ReferenceEquals(SelectedValue, SelectedItem) ? _Table : _Schema + "." + _Table;
        }
        #endregion

        #region Overrides
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
            e.ItemHeight = Font.Height + 2;
        }

        protected override void OnDropDown(EventArgs e)
        {
            int _Width = 0;
            if (Items.Count > 0) foreach (int _W in GetColumnWidths(GetColumns(Items[0]).Count)) _Width += _W;
            DropDownWidth = Math.Max(Width, _Width + SystemInformation.VerticalScrollBarWidth);
            base.OnDropDown(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= Items.Count) { base.OnDrawItem(e); return; }

            object _Item = Items[e.Index];
            bool _Selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            Color _Back = _Selected ? SystemColors.Highlight : (e.Index % 2 == 0 ? BackColorEven : BackColorOdd);
            Color _Fore = _Selected ? SystemColors.HighlightText : ForeColor;
            using (SolidBrush _Brush = new SolidBrush(_Back)) e.Graphics.FillRectangle(_Brush, e.Bounds);

            // The edit portion shows only the display text.
            if ((e.State & DrawItemState.ComboBoxEdit) == DrawItemState.ComboBoxEdit)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(_Item), Font, e.Bounds, _Fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                return;
            }

            List<PropertyDescriptor> _Columns = GetColumns(_Item);
            List<int> _Widths = GetColumnWidths(_Columns.Count);
            int _Left = e.Bounds.Left;
            for (int i = 0; i < _Columns.Count; i++)
            {
                Rectangle _Cell = new Rectangle(_Left, e.Bounds.Top, _Widths[i], e.Bounds.Height);
                TextRenderer.DrawText(e.Graphics, Convert.ToString(_Columns[i].GetValue(_Item)), Font, _Cell, _Fore,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                _Left += _Widths[i];
                if (i < _Columns.Count - 1)
                    e.Graphics.DrawLine(SystemPens.ControlDark, _Left - 1, e.Bounds.Top, _Left - 1, e.Bounds.Bottom);
            }
            e.DrawFocusRectangle();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar)) return;
            if (AutoDropdown && !DroppedDown) DroppedDown = true;
            if (!AutoComplete) return;

            string _Typed = Text.Substring(0, Math.Min(SelectionStart, Text.Length)) + e.KeyChar;
            int _Index = FindString(_Typed);
            if (_Index < 0) return;
            SelectedIndex = _Index;
            SelectionStart = _Typed.Length;
            SelectionLength = Math.Max(0, Text.Length - _Typed.Length);
            e.Handled = true;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (LinkedTextBox == null || SelectedIndex < 0) return;
            List<PropertyDescriptor> _Columns = GetColumns(SelectedItem);
            LinkedTextBox.Text = LinkedColumnIndex >= 0 && LinkedColumnIndex < _Columns.Count
                ? Convert.ToString(_Columns[LinkedColumnIndex].GetValue(SelectedItem)) : GetItemText(SelectedItem);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The item's properties named in ColumnNames, in that order, or all of them.
        /// </summary>
        private List<PropertyDescriptor> GetColumns(object Item)
        {
            PropertyDescriptorCollection _Properties = TypeDescriptor.GetProperties(Item);
            List<PropertyDescriptor> _Columns = new List<PropertyDescriptor>();
            if (_ColumnNames.Trim() == string.Empty)
            {
                foreach (PropertyDescriptor _Property in _Properties) _Columns.Add(_Property);
            }
            else
            {
                foreach (string _Name in _ColumnNames.Split(';'))
                {
                    PropertyDescriptor _Property = _Properties.Find(_Name.Trim(), true);
                    if (_Property != null) _Columns.Add(_Property);
                }
            }
            return _Columns;
        }

        private List<int> GetColumnWidths(int Count)
        {
            string[] _Parts = _ColumnWidths.Split(';');
            List<int> _Widths = new List<int>();
            for (int i = 0; i < Count; i++)
            {
                int _Width;
                _Widths.Add(i < _Parts.Length && int.TryParse(_Parts[i].Trim(), out _Width) ? _Width : _ColumnWidthDefault);
            }
            return _Widths;
        }

        #endregion
    }
}
