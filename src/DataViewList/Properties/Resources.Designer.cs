namespace DataViewList.Properties
{
    /// <summary>
    /// The DataViewList screens' images; blank placeholders until the artwork is added.
    /// </summary>
    internal class Resources
    {
        internal static System.Drawing.Bitmap Map { get { return new System.Drawing.Bitmap(16, 16); } }

        internal static System.Drawing.Bitmap Mapping { get { return new System.Drawing.Bitmap(16, 16); } }

        internal static System.Drawing.Bitmap edit_clear { get { return new System.Drawing.Bitmap(16, 16); } }

        internal static System.Drawing.Bitmap key { get { return new System.Drawing.Bitmap(16, 16); } }

        internal static System.Drawing.Bitmap find { get { return new System.Drawing.Bitmap(16, 16); } }

        internal static System.Drawing.Bitmap database_import_icon { get { return new System.Drawing.Bitmap(16, 16); } }

        internal static System.Drawing.Bitmap Actions_dialog_cancel_icon { get { return new System.Drawing.Bitmap(16, 16); } }

        internal static System.Drawing.Bitmap script_icon { get { return new System.Drawing.Bitmap(16, 16); } }

        internal static System.Drawing.Bitmap Configuration { get { return new System.Drawing.Bitmap(16, 16); } }

        internal static System.Drawing.Bitmap ClearTable { get { return new System.Drawing.Bitmap(16, 16); } }
    }
}
