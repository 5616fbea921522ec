// 编辑器数据库

namespace Editor.Domain.EditorDB
{
    namespace TableColumn
    {
        /// <summary>
        /// Column names of the senior panorama report table: an ID, the Click, Cost, Impression,
        /// Cpc and Ctr figures, plus ReportDate and LastUpdateTime.
        /// </summary>
        public class CSeniorPanoramaRpt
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
