// 编辑器数据库

namespace Editor.Domain.EditorDB
{
    namespace TableColumn
    {
        /// <summary>
        /// Column names of the senior tag abstract report table. The eight names and values are the
        /// same as in every Rpt class here.
        /// </summary>
        public class CSeniorTagAbstractRpt
        {
            public const string ID = "ID";
            public const string Click = "Click";
            public const string Cost = "Cost";
            public const string Impression = "Impression";
            public const string Cpc = "Cpc";
            public const string Ctr = "Ctr";
            public const string ReportDate = "ReportDate";
            public const string LastUpdateTime = "LastUpdateTime";
        }
    }
}
