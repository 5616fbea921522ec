using System.Collections.Generic;
using System.ComponentModel;
using Editor.Domain;
using Pro.Common;
using Editor.BLL.ImportExport.Export;

namespace Editor.BLL.ImportExport.Export
{
    public partial class ExportColumnSource
    {
        /// <summary>
        /// Each dictionary maps a column key to its export settings for one kind of record. The
        /// fields are static readonly, so the references cannot be reassigned, but entries can
        /// still be added or removed, and every caller shares the same instance.
        /// </summary>
        public static readonly Dictionary<string, ExportColumnItem> AccountColumn;

        public static readonly Dictionary<string, ExportColumnItem> PlanColumn;

        public static readonly Dictionary<string, ExportColumnItem> GroupColumn;

        public static readonly Dictionary<string, ExportColumnItem> KeywordColumn;

        public static readonly Dictionary<string, ExportColumnItem> TabsColumn;

        public static readonly Dictionary<string, ExportColumnItem> IdeaColumn;

        public static readonly Dictionary<string, ExportColumnItem> PhoneColumn;

        public static readonly Dictionary<string, ExportColumnItem> SublinkColumn;

        public static readonly Dictionary<string, ExportColumnItem> WindowsColumn;

        public static readonly Dictionary<string, ExportColumnItem> GuidesColumn;

        public static readonly Dictionary<string, ExportColumnItem> LinksColumn;

        public static readonly Dictionary<string, ExportColumnItem> ListsColumn;

        public static readonly Dictionary<string, ExportColumnItem> PCShortSublinksColumn;

        public static readonly Dictionary<string, ExportColumnItem> MobileShortSublinksColumn;

        public static readonly Dictionary<string, ExportColumnItem> ShortGuidesColumn;

        /// <summary>
        /// This holds the report export columns, kept apart from the entity column lists.
        /// </summary>
        public static readonly Dictionary<string, ExportColumnItem> ReportColumn;

        /// <summary>
        /// The constructor sets no state, because all column lists are static and shared across
        /// instances.
        /// </summary>
        public ExportColumnSource()
        {
        }

        /// <summary>
        /// The headings of the columns that the exports write (ExportColumnConfig's lists).
        /// </summary>
        static ExportColumnSource()
        {
            PhoneColumn = new Dictionary<string, ExportColumnItem>
            {
                { "PName", new ExportColumnItem("计划名称") },
                { "GName", new ExportColumnItem("单元名称") },
                { "PlanID", new ExportColumnItem("计划ID") },
                { "GroupID", new ExportColumnItem("单元ID") },
                { "ID", new ExportColumnItem("电话ID") },
                { "Num", new ExportColumnItem("电话号码") },
                { "Pause", new ExportColumnItem("启用/暂停") },
                { "OnlineStatus", new ExportColumnItem("状态") },
                { "PPlanOnlineStatus", new ExportColumnItem("计划状态") },
                { "GGroupOnlineStatus", new ExportColumnItem("单元状态") },
                { "LastUpdateTime", new ExportColumnItem("最后修改时间") },
            };
            ReportColumn = new Dictionary<string, ExportColumnItem>
            {
                { "Impression", new ExportColumnItem("展现数") },
                { "Click", new ExportColumnItem("点击数") },
                { "Cost", new ExportColumnItem("花费(元)") },
                { "Cpc", new ExportColumnItem("平均点击价格(元)") },
                { "Ctr", new ExportColumnItem("点击率(%)") },
            };
        }
    }
}
