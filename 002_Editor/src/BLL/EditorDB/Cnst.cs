namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Column names of the report tables, as BAccountRpt names them
    /// </summary>
    public static class Cnst
    {
        /// <summary>
        /// JW_AccountRpt
        /// </summary>
        public static class cAccount
        {
            public const string ID = "ID";
            public const string Click = "Click";
            public const string Cost = "Cost";
            public const string Impression = "Impression";
            public const string Cpc = "Cpc";
            public const string Ctr = "Ctr";
            public const string ReportDate = "ReportDate";
            public const string DeviceType = "DeviceType";
            public const string LastUpdateTime = "LastUpdateTime";
        }
    }
}
