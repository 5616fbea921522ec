/*
 * Holds the heading text for every exported column in static dictionaries. Each dictionary covers
 * one kind of exported record and is keyed by the name of the column's field. The static
 * constructor builds the tables once, before any static member is first used or any instance is
 * made, so callers read ready tables and need no setup step. Apart from the report table, every
 * table built here starts with the plan and unit names and the plan, unit and record IDs. It then
 * lists the record's own numbered fields and ends with the pause, status and last-modified
 * columns. All but the phone table then add a review-cause column.
 */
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
        /// Each table maps a field key to an ExportColumnItem built from that column's heading
        /// text. The fields are readonly, so their references can't be swapped after type
        /// initialization, but the dictionaries stay mutable and are shared by all code in the
        /// process. Adding or removing an entry changes the headings that every later export sees.
        /// Reading an absent key through the indexer throws KeyNotFoundException, so TryGetValue or
        /// ContainsKey is needed where a key may be missing from a given table.
        /// </summary>
        public static readonly Dictionary<string, ExportColumnItem> AccountColumn;

        public static readonly Dictionary<string, ExportColumnItem> PlanColumn;

        public static readonly Dictionary<string, ExportColumnItem> GroupColumn;

        public static readonly Dictionary<string, ExportColumnItem> KeywordColumn;

        public static readonly Dictionary<string, ExportColumnItem> TabsColumn;

        public static readonly Dictionary<string, ExportColumnItem> IdeaColumn;

        /// <summary>
        /// Phone records: 11 columns, with the number itself keyed "Num". This table has no "Cause"
        /// column, unlike the other record tables filled in the static constructor.
        /// </summary>
        public static readonly Dictionary<string, ExportColumnItem> PhoneColumn;

        public static readonly Dictionary<string, ExportColumnItem> SublinkColumn;

        /// <summary>
        /// Window records: four items, each with a title, a description and a URL but no text
        /// column, making 23 columns in all.
        /// </summary>
        public static readonly Dictionary<string, ExportColumnItem> WindowsColumn;

        /// <summary>
        /// Graphic guide records: three groups, each with a title and ten text/URL link pairs,
        /// making 74 columns in all.
        /// </summary>
        public static readonly Dictionary<string, ExportColumnItem> GuidesColumn;

        /// <summary>
        /// Link records: ten links, each with a description, a text and a URL, making 41 columns in
        /// all.
        /// </summary>
        public static readonly Dictionary<string, ExportColumnItem> LinksColumn;

        /// <summary>
        /// List records: six items, each with a title, a description, a text, a URL and a click
        /// title under the keys "Title"+n, "Description"+n, "Text"+n, "Url"+n and "ClickTitle"+n.
        /// With 5 leading and 6 trailing columns, that comes to 5 + 6 × 5 + 6 = 41 entries.
        /// </summary>
        public static readonly Dictionary<string, ExportColumnItem> ListsColumn;

        /// <summary>
        /// PC short sublinks: ten numbered text/URL pairs, making 31 columns. Its ID columns use
        /// the same "PlanID", "GroupID" and "ID" keys as the phone and guide tables.
        /// </summary>
        public static readonly Dictionary<string, ExportColumnItem> PCShortSublinksColumn;

        /// <summary>
        /// Mobile short sublinks: the same ten text/URL pairs and the same headings as the PC
        /// table, but keyed differently for its three ID columns.
        /// </summary>
        public static readonly Dictionary<string, ExportColumnItem> MobileShortSublinksColumn;

        /// <summary>
        /// Short guide records: four groups, each with a title and four text/URL link pairs, making
        /// 47 columns in all.
        /// </summary>
        public static readonly Dictionary<string, ExportColumnItem> ShortGuidesColumn;

        /// <summary>
        /// Report metrics only: five columns with no name, ID or status columns, so it can't be
        /// used to look up any record field.
        /// </summary>
        public static readonly Dictionary<string, ExportColumnItem> ReportColumn;

        /// <summary>
        /// Does nothing. All the data is static, and creating an instance runs the static
        /// constructor first, so the tables are already built by the time any instance exists.
        /// </summary>
        public ExportColumnSource()
        {
        }

        /// <summary>
        /// The headings of the columns that the exports write (ExportColumnConfig's lists).
        /// </summary>
        static ExportColumnSource()
        {
            // Each collection initializer calls Add once per entry, so a repeated key within one
            // table throws ArgumentException inside the static constructor. That failure surfaces
            // as a TypeInitializationException on the first use of the type, and the type stays
            // unusable afterwards. Every entry creates its own ExportColumnItem, so identical
            // headings in two tables are separate objects, and changing one table's item leaves
            // the others alone.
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
            // Keys join the group number and the link number with no separator: group 2, link 7
            // gives "Text27" and "Url27", with heading 分组2链接7文字. Group 1, link 10 gives "Text110",
            // and group 1, link 1 gives "Text11". Only groups 1 to 3 exist, so "Text110" can't be
            // confused with a group 11. The count is 5 leading + 3 × (1 title + 20 link columns) +
            // 6 trailing = 74.
            GuidesColumn = new Dictionary<string, ExportColumnItem>
            {
                { "PName", new ExportColumnItem("计划名称") },
                { "GName", new ExportColumnItem("单元名称") },
                { "PlanID", new ExportColumnItem("计划ID") },
                { "GroupID", new ExportColumnItem("单元ID") },
                { "ID", new ExportColumnItem("图文指南ID") },
                { "Title1", new ExportColumnItem("分组1标题") },
                { "Text11", new ExportColumnItem("分组1链接1文字") },
                { "Url11", new ExportColumnItem("分组1链接1地址") },
                { "Text12", new ExportColumnItem("分组1链接2文字") },
                { "Url12", new ExportColumnItem("分组1链接2地址") },
                { "Text13", new ExportColumnItem("分组1链接3文字") },
                { "Url13", new ExportColumnItem("分组1链接3地址") },
                { "Text14", new ExportColumnItem("分组1链接4文字") },
                { "Url14", new ExportColumnItem("分组1链接4地址") },
                { "Text15", new ExportColumnItem("分组1链接5文字") },
                { "Url15", new ExportColumnItem("分组1链接5地址") },
                { "Text16", new ExportColumnItem("分组1链接6文字") },
                { "Url16", new ExportColumnItem("分组1链接6地址") },
                { "Text17", new ExportColumnItem("分组1链接7文字") },
                { "Url17", new ExportColumnItem("分组1链接7地址") },
                { "Text18", new ExportColumnItem("分组1链接8文字") },
                { "Url18", new ExportColumnItem("分组1链接8地址") },
                { "Text19", new ExportColumnItem("分组1链接9文字") },
                { "Url19", new ExportColumnItem("分组1链接9地址") },
                { "Text110", new ExportColumnItem("分组1链接10文字") },
                { "Url110", new ExportColumnItem("分组1链接10地址") },
                { "Title2", new ExportColumnItem("分组2标题") },
                { "Text21", new ExportColumnItem("分组2链接1文字") },
                { "Url21", new ExportColumnItem("分组2链接1地址") },
                { "Text22", new ExportColumnItem("分组2链接2文字") },
                { "Url22", new ExportColumnItem("分组2链接2地址") },
                { "Text23", new ExportColumnItem("分组2链接3文字") },
                { "Url23", new ExportColumnItem("分组2链接3地址") },
                { "Text24", new ExportColumnItem("分组2链接4文字") },
                { "Url24", new ExportColumnItem("分组2链接4地址") },
                { "Text25", new ExportColumnItem("分组2链接5文字") },
                { "Url25", new ExportColumnItem("分组2链接5地址") },
                { "Text26", new ExportColumnItem("分组2链接6文字") },
                { "Url26", new ExportColumnItem("分组2链接6地址") },
                { "Text27", new ExportColumnItem("分组2链接7文字") },
                { "Url27", new ExportColumnItem("分组2链接7地址") },
                { "Text28", new ExportColumnItem("分组2链接8文字") },
                { "Url28", new ExportColumnItem("分组2链接8地址") },
                { "Text29", new ExportColumnItem("分组2链接9文字") },
                { "Url29", new ExportColumnItem("分组2链接9地址") },
                { "Text210", new ExportColumnItem("分组2链接10文字") },
                { "Url210", new ExportColumnItem("分组2链接10地址") },
                { "Title3", new ExportColumnItem("分组3标题") },
                { "Text31", new ExportColumnItem("分组3链接1文字") },
                { "Url31", new ExportColumnItem("分组3链接1地址") },
                { "Text32", new ExportColumnItem("分组3链接2文字") },
                { "Url32", new ExportColumnItem("分组3链接2地址") },
                { "Text33", new ExportColumnItem("分组3链接3文字") },
                { "Url33", new ExportColumnItem("分组3链接3地址") },
                { "Text34", new ExportColumnItem("分组3链接4文字") },
                { "Url34", new ExportColumnItem("分组3链接4地址") },
                { "Text35", new ExportColumnItem("分组3链接5文字") },
                { "Url35", new ExportColumnItem("分组3链接5地址") },
                { "Text36", new ExportColumnItem("分组3链接6文字") },
                { "Url36", new ExportColumnItem("分组3链接6地址") },
                { "Text37", new ExportColumnItem("分组3链接7文字") },
                { "Url37", new ExportColumnItem("分组3链接7地址") },
                { "Text38", new ExportColumnItem("分组3链接8文字") },
                { "Url38", new ExportColumnItem("分组3链接8地址") },
                { "Text39", new ExportColumnItem("分组3链接9文字") },
                { "Url39", new ExportColumnItem("分组3链接9地址") },
                { "Text310", new ExportColumnItem("分组3链接10文字") },
                { "Url310", new ExportColumnItem("分组3链接10地址") },
                { "Pause", new ExportColumnItem("启用/暂停") },
                { "OnlineStatus", new ExportColumnItem("状态") },
                { "PPlanOnlineStatus", new ExportColumnItem("计划状态") },
                { "GGroupOnlineStatus", new ExportColumnItem("单元状态") },
                { "LastUpdateTime", new ExportColumnItem("最后修改时间") },
                { "Cause", new ExportColumnItem("审核原因") },
            };
            // The plan, unit and link ID columns here use the keys "计划 ID", "单元 ID" and "链接 ID",
            // each with a space, instead of the PC table's "PlanID", "GroupID" and "ID". Looking
            // up the PC keys in this table finds nothing for those three columns. Code that reads
            // both short-sublink tables with one key list therefore has to map the ID keys per
            // table. All other keys and every heading match the PC table.
            MobileShortSublinksColumn = new Dictionary<string, ExportColumnItem>
            {
                { "PName", new ExportColumnItem("计划名称") },
                { "GName", new ExportColumnItem("单元名称") },
                { "计划 ID", new ExportColumnItem("计划ID") },
                { "单元 ID", new ExportColumnItem("单元ID") },
                { "链接 ID", new ExportColumnItem("链接ID") },
                { "Text1", new ExportColumnItem("链接1文字") },
                { "Url1", new ExportColumnItem("链接1地址") },
                { "Text2", new ExportColumnItem("链接2文字") },
                { "Url2", new ExportColumnItem("链接2地址") },
                { "Text3", new ExportColumnItem("链接3文字") },
                { "Url3", new ExportColumnItem("链接3地址") },
                { "Text4", new ExportColumnItem("链接4文字") },
                { "Url4", new ExportColumnItem("链接4地址") },
                { "Text5", new ExportColumnItem("链接5文字") },
                { "Url5", new ExportColumnItem("链接5地址") },
                { "Text6", new ExportColumnItem("链接6文字") },
                { "Url6", new ExportColumnItem("链接6地址") },
                { "Text7", new ExportColumnItem("链接7文字") },
                { "Url7", new ExportColumnItem("链接7地址") },
                { "Text8", new ExportColumnItem("链接8文字") },
                { "Url8", new ExportColumnItem("链接8地址") },
                { "Text9", new ExportColumnItem("链接9文字") },
                { "Url9", new ExportColumnItem("链接9地址") },
                { "Text10", new ExportColumnItem("链接10文字") },
                { "Url10", new ExportColumnItem("链接10地址") },
                { "Pause", new ExportColumnItem("启用/暂停") },
                { "OnlineStatus", new ExportColumnItem("状态") },
                { "PPlanOnlineStatus", new ExportColumnItem("计划状态") },
                { "GGroupOnlineStatus", new ExportColumnItem("单元状态") },
                { "LastUpdateTime", new ExportColumnItem("最后修改时间") },
                { "Cause", new ExportColumnItem("审核原因") },
            };
            // The keys are "Text"+n and "Url"+n for n = 1 to 10, so the tenth link is "Text10"
            // with heading 链接10文字. The count is 5 leading + 20 link columns + 6 trailing = 31
            // entries.
            PCShortSublinksColumn = new Dictionary<string, ExportColumnItem>
            {
                { "PName", new ExportColumnItem("计划名称") },
                { "GName", new ExportColumnItem("单元名称") },
                { "PlanID", new ExportColumnItem("计划ID") },
                { "GroupID", new ExportColumnItem("单元ID") },
                { "ID", new ExportColumnItem("链接ID") },
                { "Text1", new ExportColumnItem("链接1文字") },
                { "Url1", new ExportColumnItem("链接1地址") },
                { "Text2", new ExportColumnItem("链接2文字") },
                { "Url2", new ExportColumnItem("链接2地址") },
                { "Text3", new ExportColumnItem("链接3文字") },
                { "Url3", new ExportColumnItem("链接3地址") },
                { "Text4", new ExportColumnItem("链接4文字") },
                { "Url4", new ExportColumnItem("链接4地址") },
                { "Text5", new ExportColumnItem("链接5文字") },
                { "Url5", new ExportColumnItem("链接5地址") },
                { "Text6", new ExportColumnItem("链接6文字") },
                { "Url6", new ExportColumnItem("链接6地址") },
                { "Text7", new ExportColumnItem("链接7文字") },
                { "Url7", new ExportColumnItem("链接7地址") },
                { "Text8", new ExportColumnItem("链接8文字") },
                { "Url8", new ExportColumnItem("链接8地址") },
                { "Text9", new ExportColumnItem("链接9文字") },
                { "Url9", new ExportColumnItem("链接9地址") },
                { "Text10", new ExportColumnItem("链接10文字") },
                { "Url10", new ExportColumnItem("链接10地址") },
                { "Pause", new ExportColumnItem("启用/暂停") },
                { "OnlineStatus", new ExportColumnItem("状态") },
                { "PPlanOnlineStatus", new ExportColumnItem("计划状态") },
                { "GGroupOnlineStatus", new ExportColumnItem("单元状态") },
                { "LastUpdateTime", new ExportColumnItem("最后修改时间") },
                { "Cause", new ExportColumnItem("审核原因") },
            };
            // Uses the same group-then-link key scheme as GuidesColumn, but on a 4 × 4 grid. Both
            // numbers are single digits, so "Text43" can only mean group 4, link 3. The count is 5
            // leading + 4 × (1 title + 8 link columns) + 6 trailing = 47 entries. The record's own
            // ID heading differs from the graphic guide table's, while the group and link headings
            // are worded the same.
            ShortGuidesColumn = new Dictionary<string, ExportColumnItem>
            {
                { "PName", new ExportColumnItem("计划名称") },
                { "GName", new ExportColumnItem("单元名称") },
                { "PlanID", new ExportColumnItem("计划ID") },
                { "GroupID", new ExportColumnItem("单元ID") },
                { "ID", new ExportColumnItem("短引导词ID") },
                { "Title1", new ExportColumnItem("分组1标题") },
                { "Text11", new ExportColumnItem("分组1链接1文字") },
                { "Url11", new ExportColumnItem("分组1链接1地址") },
                { "Text12", new ExportColumnItem("分组1链接2文字") },
                { "Url12", new ExportColumnItem("分组1链接2地址") },
                { "Text13", new ExportColumnItem("分组1链接3文字") },
                { "Url13", new ExportColumnItem("分组1链接3地址") },
                { "Text14", new ExportColumnItem("分组1链接4文字") },
                { "Url14", new ExportColumnItem("分组1链接4地址") },
                { "Title2", new ExportColumnItem("分组2标题") },
                { "Text21", new ExportColumnItem("分组2链接1文字") },
                { "Url21", new ExportColumnItem("分组2链接1地址") },
                { "Text22", new ExportColumnItem("分组2链接2文字") },
                { "Url22", new ExportColumnItem("分组2链接2地址") },
                { "Text23", new ExportColumnItem("分组2链接3文字") },
                { "Url23", new ExportColumnItem("分组2链接3地址") },
                { "Text24", new ExportColumnItem("分组2链接4文字") },
                { "Url24", new ExportColumnItem("分组2链接4地址") },
                { "Title3", new ExportColumnItem("分组3标题") },
                { "Text31", new ExportColumnItem("分组3链接1文字") },
                { "Url31", new ExportColumnItem("分组3链接1地址") },
                { "Text32", new ExportColumnItem("分组3链接2文字") },
                { "Url32", new ExportColumnItem("分组3链接2地址") },
                { "Text33", new ExportColumnItem("分组3链接3文字") },
                { "Url33", new ExportColumnItem("分组3链接3地址") },
                { "Text34", new ExportColumnItem("分组3链接4文字") },
                { "Url34", new ExportColumnItem("分组3链接4地址") },
                { "Title4", new ExportColumnItem("分组4标题") },
                { "Text41", new ExportColumnItem("分组4链接1文字") },
                { "Url41", new ExportColumnItem("分组4链接1地址") },
                { "Text42", new ExportColumnItem("分组4链接2文字") },
                { "Url42", new ExportColumnItem("分组4链接2地址") },
                { "Text43", new ExportColumnItem("分组4链接3文字") },
                { "Url43", new ExportColumnItem("分组4链接3地址") },
                { "Text44", new ExportColumnItem("分组4链接4文字") },
                { "Url44", new ExportColumnItem("分组4链接4地址") },
                { "Pause", new ExportColumnItem("启用/暂停") },
                { "OnlineStatus", new ExportColumnItem("状态") },
                { "PPlanOnlineStatus", new ExportColumnItem("计划状态") },
                { "GGroupOnlineStatus", new ExportColumnItem("单元状态") },
                { "LastUpdateTime", new ExportColumnItem("最后修改时间") },
                { "Cause", new ExportColumnItem("审核原因") },
            };
            // Units are carried only in the heading text: cost and average click price are in
            // yuan, and the click rate is in percent. The keys "Impression", "Click", "Cost",
            // "Cpc" and "Ctr" are the strings callers look up and must be used exactly as written.
            ReportColumn = new Dictionary<string, ExportColumnItem>
            {
                { "Impression", new ExportColumnItem("展现数") },
                { "Click", new ExportColumnItem("点击数") },
                { "Cost", new ExportColumnItem("花费(元)") },
                { "Cpc", new ExportColumnItem("平均点击价格(元)") },
                { "Ctr", new ExportColumnItem("点击率(%)") },
            };
            // The lists', links' and windows' headings (ExportColumnConfig's Lists/Links/Windows lists); texts chosen,
            // in the words of the headings above.
            ListsColumn = new Dictionary<string, ExportColumnItem>
            {
                { "PName", new ExportColumnItem("计划名称") },
                { "GName", new ExportColumnItem("单元名称") },
                { "PlanID", new ExportColumnItem("计划ID") },
                { "GroupID", new ExportColumnItem("单元ID") },
                { "ID", new ExportColumnItem("列表ID") },
                { "Title1", new ExportColumnItem("列表1标题") },
                { "Description1", new ExportColumnItem("列表1描述") },
                { "Text1", new ExportColumnItem("列表1文字") },
                { "Url1", new ExportColumnItem("列表1地址") },
                { "ClickTitle1", new ExportColumnItem("列表1点击标题") },
                { "Title2", new ExportColumnItem("列表2标题") },
                { "Description2", new ExportColumnItem("列表2描述") },
                { "Text2", new ExportColumnItem("列表2文字") },
                { "Url2", new ExportColumnItem("列表2地址") },
                { "ClickTitle2", new ExportColumnItem("列表2点击标题") },
                { "Title3", new ExportColumnItem("列表3标题") },
                { "Description3", new ExportColumnItem("列表3描述") },
                { "Text3", new ExportColumnItem("列表3文字") },
                { "Url3", new ExportColumnItem("列表3地址") },
                { "ClickTitle3", new ExportColumnItem("列表3点击标题") },
                { "Title4", new ExportColumnItem("列表4标题") },
                { "Description4", new ExportColumnItem("列表4描述") },
                { "Text4", new ExportColumnItem("列表4文字") },
                { "Url4", new ExportColumnItem("列表4地址") },
                { "ClickTitle4", new ExportColumnItem("列表4点击标题") },
                { "Title5", new ExportColumnItem("列表5标题") },
                { "Description5", new ExportColumnItem("列表5描述") },
                { "Text5", new ExportColumnItem("列表5文字") },
                { "Url5", new ExportColumnItem("列表5地址") },
                { "ClickTitle5", new ExportColumnItem("列表5点击标题") },
                { "Title6", new ExportColumnItem("列表6标题") },
                { "Description6", new ExportColumnItem("列表6描述") },
                { "Text6", new ExportColumnItem("列表6文字") },
                { "Url6", new ExportColumnItem("列表6地址") },
                { "ClickTitle6", new ExportColumnItem("列表6点击标题") },
                { "Pause", new ExportColumnItem("启用/暂停") },
                { "OnlineStatus", new ExportColumnItem("状态") },
                { "PPlanOnlineStatus", new ExportColumnItem("计划状态") },
                { "GGroupOnlineStatus", new ExportColumnItem("单元状态") },
                { "LastUpdateTime", new ExportColumnItem("最后修改时间") },
                { "Cause", new ExportColumnItem("审核原因") },
            };
            // The description column of each link uses the key "Dece"+n, not "Description"+n as in
            // the list and window tables. So link 3's description is "Dece3", with heading 链接3描述.
            // The count is 5 leading + 10 × 3 + 6 trailing = 41 entries.
            LinksColumn = new Dictionary<string, ExportColumnItem>
            {
                { "PName", new ExportColumnItem("计划名称") },
                { "GName", new ExportColumnItem("单元名称") },
                { "PlanID", new ExportColumnItem("计划ID") },
                { "GroupID", new ExportColumnItem("单元ID") },
                { "ID", new ExportColumnItem("链接ID") },
                { "Dece1", new ExportColumnItem("链接1描述") },
                { "Text1", new ExportColumnItem("链接1文字") },
                { "Url1", new ExportColumnItem("链接1地址") },
                { "Dece2", new ExportColumnItem("链接2描述") },
                { "Text2", new ExportColumnItem("链接2文字") },
                { "Url2", new ExportColumnItem("链接2地址") },
                { "Dece3", new ExportColumnItem("链接3描述") },
                { "Text3", new ExportColumnItem("链接3文字") },
                { "Url3", new ExportColumnItem("链接3地址") },
                { "Dece4", new ExportColumnItem("链接4描述") },
                { "Text4", new ExportColumnItem("链接4文字") },
                { "Url4", new ExportColumnItem("链接4地址") },
                { "Dece5", new ExportColumnItem("链接5描述") },
                { "Text5", new ExportColumnItem("链接5文字") },
                { "Url5", new ExportColumnItem("链接5地址") },
                { "Dece6", new ExportColumnItem("链接6描述") },
                { "Text6", new ExportColumnItem("链接6文字") },
                { "Url6", new ExportColumnItem("链接6地址") },
                { "Dece7", new ExportColumnItem("链接7描述") },
                { "Text7", new ExportColumnItem("链接7文字") },
                { "Url7", new ExportColumnItem("链接7地址") },
                { "Dece8", new ExportColumnItem("链接8描述") },
                { "Text8", new ExportColumnItem("链接8文字") },
                { "Url8", new ExportColumnItem("链接8地址") },
                { "Dece9", new ExportColumnItem("链接9描述") },
                { "Text9", new ExportColumnItem("链接9文字") },
                { "Url9", new ExportColumnItem("链接9地址") },
                { "Dece10", new ExportColumnItem("链接10描述") },
                { "Text10", new ExportColumnItem("链接10文字") },
                { "Url10", new ExportColumnItem("链接10地址") },
                { "Pause", new ExportColumnItem("启用/暂停") },
                { "OnlineStatus", new ExportColumnItem("状态") },
                { "PPlanOnlineStatus", new ExportColumnItem("计划状态") },
                { "GGroupOnlineStatus", new ExportColumnItem("单元状态") },
                { "LastUpdateTime", new ExportColumnItem("最后修改时间") },
                { "Cause", new ExportColumnItem("审核原因") },
            };
            // The plan-status and unit-status columns here use the keys "MPlanOnlineStatus" and
            // "MGroupOnlineStatus" instead of the "PPlanOnlineStatus" and "GGroupOnlineStatus"
            // keys every other record table uses, even though the headings are the same. A lookup
            // by the other tables' status keys misses here. The count is 5 leading + 4 × 3 + 6
            // trailing = 23 entries.
            WindowsColumn = new Dictionary<string, ExportColumnItem>
            {
                { "PName", new ExportColumnItem("计划名称") },
                { "GName", new ExportColumnItem("单元名称") },
                { "PlanID", new ExportColumnItem("计划ID") },
                { "GroupID", new ExportColumnItem("单元ID") },
                { "ID", new ExportColumnItem("橱窗ID") },
                { "Title1", new ExportColumnItem("橱窗1标题") },
                { "Description1", new ExportColumnItem("橱窗1描述") },
                { "Url1", new ExportColumnItem("橱窗1地址") },
                { "Title2", new ExportColumnItem("橱窗2标题") },
                { "Description2", new ExportColumnItem("橱窗2描述") },
                { "Url2", new ExportColumnItem("橱窗2地址") },
                { "Title3", new ExportColumnItem("橱窗3标题") },
                { "Description3", new ExportColumnItem("橱窗3描述") },
                { "Url3", new ExportColumnItem("橱窗3地址") },
                { "Title4", new ExportColumnItem("橱窗4标题") },
                { "Description4", new ExportColumnItem("橱窗4描述") },
                { "Url4", new ExportColumnItem("橱窗4地址") },
                { "Pause", new ExportColumnItem("启用/暂停") },
                { "OnlineStatus", new ExportColumnItem("状态") },
                { "MPlanOnlineStatus", new ExportColumnItem("计划状态") },
                { "MGroupOnlineStatus", new ExportColumnItem("单元状态") },
                { "LastUpdateTime", new ExportColumnItem("最后修改时间") },
                { "Cause", new ExportColumnItem("审核原因") },
            };
        }
    }
}
