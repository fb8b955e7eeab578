using System.Drawing;
using System.Windows.Forms;
using VellaTro.ControlClass;

namespace VellaTro.DataViewList.Classes
{
    /// <summary>
    /// Helpers shared by the DataViewList screens.
    /// </summary>
    public static class General
    {
        #region Grid helpers
        /// <summary>
        /// Writes the 1-based row number into the row header. Attach to a grid's RowPostPaint.
        /// </summary>
        public static void DatagridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView _Grid = (DataGridView)sender;
            Rectangle _Header = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, _Grid.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), _Grid.RowHeadersDefaultCellStyle.Font ?? _Grid.Font, _Header,
                _Grid.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }

        /// <summary>
        /// Turns on the grid's protected DoubleBuffered so large grids scroll without flicker.
        /// </summary>
        public static void MakeGridViewDoubleBuffered(DataGridView Grid)
        {
            VellaTro.ControlClass.clsGeneral.SetDoubleBuffered(Grid);
        }
        #endregion

        #region TableQueryRecordsConfig
        /// <summary>
        /// Where table or query records go: the target connection and table, and, for generated
        /// scripts, the output. Config fills it in.
        /// </summary>
        public class TableQueryRecordsConfig
        {
            public enum eOutputScript
            {
                ScriptToQueryWindow,
                ScriptToFile,
                ScriptToClipboard
            }

            /// <summary>
            /// A saved connection (its index in the list of its type) and a table on it.
            /// </summary>
            public class TargetConnection
            {
                public int _ConnectionIndex = -1;
                public clsGlobal.eDBConnectionType _ConnectionType;
                public string _TableName;
            }

            public TableQueryRecordsConfig()
            {
                Target_Connection = new TargetConnection();
            }

            public TargetConnection Target_Connection { get; set; }
            public bool UseTargetConnection { get; set; }
            public string TableName { get; set; }
            public eOutputScript OutputScript { get; set; }
            public string OutputScriptFileName { get; set; }
        }
        #endregion
    }
}
