// 编辑器数据库

namespace Editor.Domain.EditorDB
{
    namespace TableColumn
    {
        /// <summary>
        /// Column names of the Android report table: ID, Click, Cost, Impression, Cpc, Ctr,
        /// ReportDate and LastUpdateTime, with no Bak twins and no UUID, plan or group columns.
        /// </summary>
        public class CAndroidRpt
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
