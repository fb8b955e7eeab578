namespace VellaTro.DataViewList.Classes
{
    /// <summary>
    /// Record operations a data screen is set up for.
    /// </summary>
    public static class AddModifyDeleteData
    {
        public enum AddModifyType
        {
            AddRecords
        }
    }
}
