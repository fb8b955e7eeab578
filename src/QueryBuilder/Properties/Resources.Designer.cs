namespace QueryBuilder.Properties
{
    /// <summary>
    /// The query builder's images; blank placeholders until the artwork is added.
    /// </summary>
    internal class Resources
    {
        internal static System.Drawing.Bitmap table_select_row_icon
        {
            get { return new System.Drawing.Bitmap(16, 16); }
        }

        internal static System.Drawing.Bitmap edit_clear
        {
            get { return new System.Drawing.Bitmap(16, 16); }
        }
    }
}
