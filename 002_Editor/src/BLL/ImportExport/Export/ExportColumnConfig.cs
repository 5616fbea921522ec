using System.Collections.Generic;

namespace Editor.BLL.ImportExport.Export
{
    /// <summary>
    /// 导出列配置: the columns that each export writes, by the names that ExportHelper's cell
    /// texts (X_GetText) read. Basic: the columns of an account-structure export, after the plan
    /// and group names; All: every column of the record; Excess: the further columns that a
    /// grid's own column choice may add; Report: the report figures.
    /// </summary>
    public class ExportColumnConfig
    {
        public static readonly List<string> Phone_Basic = new List<string> { "Num", "Pause" };

        public static readonly List<string> Phone_All = new List<string> { "Num", "Pause", "OnlineStatus", "LastUpdateTime" };

        public static readonly List<string> Phone_Excess = new List<string> { "PName", "GName", "PlanID", "GroupID", "ID", "PPlanOnlineStatus", "GGroupOnlineStatus" };

        public static readonly List<string> MobileShortSublinks_Basic = new List<string> { "Text1", "Url1", "Text2", "Url2", "Text3", "Url3", "Text4", "Url4", "Text5", "Url5", "Text6", "Url6", "Text7", "Url7", "Text8", "Url8", "Text9", "Url9", "Text10", "Url10", "Pause" };

        public static readonly List<string> MobileShortSublinks_All = new List<string> { "Text1", "Url1", "Text2", "Url2", "Text3", "Url3", "Text4", "Url4", "Text5", "Url5", "Text6", "Url6", "Text7", "Url7", "Text8", "Url8", "Text9", "Url9", "Text10", "Url10", "Pause", "OnlineStatus", "LastUpdateTime", "Cause" };

        public static readonly List<string> MobileShortSublinks_Excess = new List<string> { "PName", "GName", "计划 ID", "单元 ID", "链接 ID", "PPlanOnlineStatus", "GGroupOnlineStatus" };

        public static readonly List<string> Report_Basic = new List<string> { "Impression", "Click", "Cost" };

        public static readonly List<string> Report_Full = new List<string> { "Impression", "Click", "Cost", "Cpc", "Ctr" };
    }
}
