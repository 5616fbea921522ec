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
    }
}
