/*
 * Gives table names as public string constants, each beginning with JW_ and spelled the same as
 * its identifier. Many names come in pairs where the second adds Rpt, such as JW_Group and
 * JW_GroupRpt. JW_LogRpt, JW_ConvRpt, JW_CustomRpt and JW_TrackingRpt have no base table here.
 * Because these are const, their values are compiled into callers, so changing one requires
 * rebuilding those callers.
 */
namespace Editor.Domain.EditorDB.TableName
{
    /// <summary>
    /// 本地编辑器表名
    /// </summary>
    public class EditorDBTable
    {
        /// <summary>
        /// JW_Account and JW_AccountRpt line up with CAccount and CAccountRpt by suffix, but each
        /// table name is a bare string with no reference to any column class.
        /// </summary>
        public const string JW_Account = "JW_Account";
        public const string JW_AccountRpt = "JW_AccountRpt";
        public const string JW_DBInfo = "JW_DBInfo";
        public const string JW_Group = "JW_Group";
        public const string JW_GroupRpt = "JW_GroupRpt";
        public const string JW_Guides = "JW_Guides";
        public const string JW_GuidesRpt = "JW_GuidesRpt";
        public const string JW_Idea = "JW_Idea";
        public const string JW_IdeaRpt = "JW_IdeaRpt";
        public const string JW_Image = "JW_Image";
        public const string JW_Keyword = "JW_Keyword";
        public const string JW_KeywordRpt = "JW_KeywordRpt";
     
        public const string JW_Links = "JW_Links";
        public const string JW_LinksRpt = "JW_LinksRpt";
        public const string JW_Lists = "JW_Lists";
        public const string JW_ListsRpt = "JW_ListsRpt";
        public const string JW_LogRpt = "JW_LogRpt";
        /// <summary>
        /// Short sublinks are split into mobile and PC tables, JW_MobileShortSublinks and
        /// JW_PCShortSublinks, and each has its own Rpt table.
        /// </summary>
        public const string JW_MobileShortSublinks = "JW_MobileShortSublinks";
        public const string JW_MobileShortSublinksRpt = "JW_MobileShortSublinksRpt";
        /// <summary>
        /// JW_NegativeWord has no Rpt counterpart. The same holds for JW_DBInfo, JW_Image, JW_Tabs,
        /// JW_UUID, JW_Tag and JW_OnlineTabs.
        /// </summary>
        public const string JW_NegativeWord = "JW_NegativeWord";
        public const string JW_PCShortSublinks = "JW_PCShortSublinks";
        public const string JW_PCShortSublinksRpt = "JW_PCShortSublinksRpt";
        public const string JW_Phone = "JW_Phone";
        public const string JW_PhoneRpt = "JW_PhoneRpt";
        public const string JW_Plan = "JW_Plan";
        public const string JW_PlanRpt = "JW_PlanRpt";

        public const string JW_ShortGuides = "JW_ShortGuides";
        public const string JW_ShortGuidesRpt = "JW_ShortGuidesRpt";
        public const string JW_Sublink = "JW_Sublink";
        public const string JW_SublinkRpt = "JW_SublinkRpt";
        public const string JW_Tabs = "JW_Tabs";
        public const string JW_UUID = "JW_UUID";
        public const string JW_Windows = "JW_Windows";
        public const string JW_WindowsRpt = "JW_WindowsRpt";

        public const string JW_Tag = "JW_Tag";

        public const string JW_ConvRpt = "JW_ConvRpt";
        public const string JW_CustomRpt = "JW_CustomRpt";
        public const string JW_OnlineTabs = "JW_OnlineTabs";
        public const string JW_TrackingRpt = "JW_TrackingRpt";
    }
}
