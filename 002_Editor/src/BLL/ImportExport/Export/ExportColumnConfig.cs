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

        public static readonly List<string> Guides_Basic = new List<string> { "Title1", "Text11", "Url11", "Text12", "Url12", "Text13", "Url13", "Text14", "Url14", "Text15", "Url15", "Text16", "Url16", "Text17", "Url17", "Text18", "Url18", "Text19", "Url19", "Text110", "Url110", "Title2", "Text21", "Url21", "Text22", "Url22", "Text23", "Url23", "Text24", "Url24", "Text25", "Url25", "Text26", "Url26", "Text27", "Url27", "Text28", "Url28", "Text29", "Url29", "Text210", "Url210", "Title3", "Text31", "Url31", "Text32", "Url32", "Text33", "Url33", "Text34", "Url34", "Text35", "Url35", "Text36", "Url36", "Text37", "Url37", "Text38", "Url38", "Text39", "Url39", "Text310", "Url310", "Pause" };

        public static readonly List<string> Guides_All = new List<string> { "Title1", "Text11", "Url11", "Text12", "Url12", "Text13", "Url13", "Text14", "Url14", "Text15", "Url15", "Text16", "Url16", "Text17", "Url17", "Text18", "Url18", "Text19", "Url19", "Text110", "Url110", "Title2", "Text21", "Url21", "Text22", "Url22", "Text23", "Url23", "Text24", "Url24", "Text25", "Url25", "Text26", "Url26", "Text27", "Url27", "Text28", "Url28", "Text29", "Url29", "Text210", "Url210", "Title3", "Text31", "Url31", "Text32", "Url32", "Text33", "Url33", "Text34", "Url34", "Text35", "Url35", "Text36", "Url36", "Text37", "Url37", "Text38", "Url38", "Text39", "Url39", "Text310", "Url310", "Pause", "OnlineStatus", "LastUpdateTime", "Cause" };

        public static readonly List<string> Guides_Excess = new List<string> { "PName", "GName", "PlanID", "GroupID", "ID", "PPlanOnlineStatus", "GGroupOnlineStatus" };

        public static readonly List<string> MobileShortSublinks_Basic = new List<string> { "Text1", "Url1", "Text2", "Url2", "Text3", "Url3", "Text4", "Url4", "Text5", "Url5", "Text6", "Url6", "Text7", "Url7", "Text8", "Url8", "Text9", "Url9", "Text10", "Url10", "Pause" };

        public static readonly List<string> MobileShortSublinks_All = new List<string> { "Text1", "Url1", "Text2", "Url2", "Text3", "Url3", "Text4", "Url4", "Text5", "Url5", "Text6", "Url6", "Text7", "Url7", "Text8", "Url8", "Text9", "Url9", "Text10", "Url10", "Pause", "OnlineStatus", "LastUpdateTime", "Cause" };

        public static readonly List<string> MobileShortSublinks_Excess = new List<string> { "PName", "GName", "计划 ID", "单元 ID", "链接 ID", "PPlanOnlineStatus", "GGroupOnlineStatus" };

        public static readonly List<string> Report_Basic = new List<string> { "Impression", "Click", "Cost" };

        public static readonly List<string> Report_Full = new List<string> { "Impression", "Click", "Cost", "Cpc", "Ctr" };

        public static readonly List<string> ShortGuides_Basic = new List<string> { "Title1", "Text11", "Url11", "Text12", "Url12", "Text13", "Url13", "Text14", "Url14", "Title2", "Text21", "Url21", "Text22", "Url22", "Text23", "Url23", "Text24", "Url24", "Title3", "Text31", "Url31", "Text32", "Url32", "Text33", "Url33", "Text34", "Url34", "Title4", "Text41", "Url41", "Text42", "Url42", "Text43", "Url43", "Text44", "Url44", "Pause" };

        public static readonly List<string> ShortGuides_All = new List<string> { "Title1", "Text11", "Url11", "Text12", "Url12", "Text13", "Url13", "Text14", "Url14", "Title2", "Text21", "Url21", "Text22", "Url22", "Text23", "Url23", "Text24", "Url24", "Title3", "Text31", "Url31", "Text32", "Url32", "Text33", "Url33", "Text34", "Url34", "Title4", "Text41", "Url41", "Text42", "Url42", "Text43", "Url43", "Text44", "Url44", "Pause", "OnlineStatus", "LastUpdateTime", "Cause" };

        public static readonly List<string> ShortGuides_Excess = new List<string> { "PName", "GName", "PlanID", "GroupID", "ID", "PPlanOnlineStatus", "GGroupOnlineStatus" };

        /// <summary>
        /// The batch-edit line: two identifying cells, then the fields in the order BatchWork.ShortGuides reads
        /// them (Title1 at cell 2, the edited fields from cell 3 to Pause).
        /// </summary>
        public static readonly List<string> ShortGuides_Batch = new List<string> { "GroupID", "ID", "Title1", "Text11", "Url11", "Text12", "Url12", "Text13", "Url13", "Text14", "Url14", "Title2", "Text21", "Url21", "Text22", "Url22", "Text23", "Url23", "Text24", "Url24", "Title3", "Text31", "Url31", "Text32", "Url32", "Text33", "Url33", "Text34", "Url34", "Title4", "Text41", "Url41", "Text42", "Url42", "Text43", "Url43", "Text44", "Url44", "Pause" };

        public static readonly List<string> PCShortSublinks_Basic = new List<string> { "Text1", "Url1", "Text2", "Url2", "Text3", "Url3", "Text4", "Url4", "Text5", "Url5", "Text6", "Url6", "Text7", "Url7", "Text8", "Url8", "Text9", "Url9", "Text10", "Url10", "Pause" };

        public static readonly List<string> PCShortSublinks_All = new List<string> { "Text1", "Url1", "Text2", "Url2", "Text3", "Url3", "Text4", "Url4", "Text5", "Url5", "Text6", "Url6", "Text7", "Url7", "Text8", "Url8", "Text9", "Url9", "Text10", "Url10", "Pause", "OnlineStatus", "LastUpdateTime", "Cause" };

        public static readonly List<string> PCShortSublinks_Excess = new List<string> { "PName", "GName", "PlanID", "GroupID", "ID", "PPlanOnlineStatus", "GGroupOnlineStatus" };

        /// <summary>
        /// The batch-edit line: two identifying cells, then Text1 (cell 2) and the fields that the update
        /// piece of BatchWorkData reads from cell 3 (Url1 ... Url10, Pause).
        /// </summary>
        public static readonly List<string> PCShortSublinks_Batch = new List<string> { "GroupID", "ID", "Text1", "Url1", "Text2", "Url2", "Text3", "Url3", "Text4", "Url4", "Text5", "Url5", "Text6", "Url6", "Text7", "Url7", "Text8", "Url8", "Text9", "Url9", "Text10", "Url10", "Pause" };

        public static readonly List<string> MobileShortSublinks_Batch = new List<string> { "单元 ID", "链接 ID", "Text1", "Url1", "Text2", "Url2", "Text3", "Url3", "Text4", "Url4", "Text5", "Url5", "Text6", "Url6", "Text7", "Url7", "Text8", "Url8", "Text9", "Url9", "Text10", "Url10", "Pause" };

        // The lists', links' and windows' exports (by the names their cell texts read: ExportHelper.ListsGetText matches the
        // lists' names by hidden strings; .LinksGetText and .WindowsGetText by these names). Batch: the columns a batch export writes for a
        // batch edit to read back; VALUE CHOSEN: the Basic columns (the code gives no list).
        public static readonly List<string> Lists_Basic = new List<string> { "Title1", "Description1", "Text1", "Url1", "ClickTitle1", "Title2", "Description2", "Text2", "Url2", "ClickTitle2", "Title3", "Description3", "Text3", "Url3", "ClickTitle3", "Title4", "Description4", "Text4", "Url4", "ClickTitle4", "Title5", "Description5", "Text5", "Url5", "ClickTitle5", "Title6", "Description6", "Text6", "Url6", "ClickTitle6", "Pause" };

        public static readonly List<string> Lists_All = new List<string> { "Title1", "Description1", "Text1", "Url1", "ClickTitle1", "Title2", "Description2", "Text2", "Url2", "ClickTitle2", "Title3", "Description3", "Text3", "Url3", "ClickTitle3", "Title4", "Description4", "Text4", "Url4", "ClickTitle4", "Title5", "Description5", "Text5", "Url5", "ClickTitle5", "Title6", "Description6", "Text6", "Url6", "ClickTitle6", "Pause", "OnlineStatus", "LastUpdateTime", "Cause" };

        public static readonly List<string> Lists_Excess = new List<string> { "PName", "GName", "PlanID", "GroupID", "ID", "PPlanOnlineStatus", "GGroupOnlineStatus" };

        public static readonly List<string> Lists_Batch = Lists_Basic;

        public static readonly List<string> Links_Basic = new List<string> { "Dece1", "Text1", "Url1", "Dece2", "Text2", "Url2", "Dece3", "Text3", "Url3", "Dece4", "Text4", "Url4", "Dece5", "Text5", "Url5", "Dece6", "Text6", "Url6", "Dece7", "Text7", "Url7", "Dece8", "Text8", "Url8", "Dece9", "Text9", "Url9", "Dece10", "Text10", "Url10", "Pause" };

        public static readonly List<string> Links_All = new List<string> { "Dece1", "Text1", "Url1", "Dece2", "Text2", "Url2", "Dece3", "Text3", "Url3", "Dece4", "Text4", "Url4", "Dece5", "Text5", "Url5", "Dece6", "Text6", "Url6", "Dece7", "Text7", "Url7", "Dece8", "Text8", "Url8", "Dece9", "Text9", "Url9", "Dece10", "Text10", "Url10", "Pause", "OnlineStatus", "LastUpdateTime", "Cause" };

        public static readonly List<string> Links_Excess = new List<string> { "PName", "GName", "PlanID", "GroupID", "ID", "PPlanOnlineStatus", "GGroupOnlineStatus" };

        public static readonly List<string> Links_Batch = Links_Basic;

        public static readonly List<string> Windows_Basic = new List<string> { "Title1", "Description1", "Url1", "Title2", "Description2", "Url2", "Title3", "Description3", "Url3", "Title4", "Description4", "Url4", "Pause" };

        public static readonly List<string> Windows_All = new List<string> { "Title1", "Description1", "Url1", "Title2", "Description2", "Url2", "Title3", "Description3", "Url3", "Title4", "Description4", "Url4", "Pause", "OnlineStatus", "LastUpdateTime", "Cause" };

        public static readonly List<string> Windows_Excess = new List<string> { "PName", "GName", "PlanID", "GroupID", "ID", "MPlanOnlineStatus", "MGroupOnlineStatus" };

        public static readonly List<string> Windows_Batch = Windows_Basic;

        public static readonly List<string> Guides_Batch = Guides_Basic;
    }
}
