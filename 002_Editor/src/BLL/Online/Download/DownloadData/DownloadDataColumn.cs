/*
 * Three static tables each map an EDownloadItemType to an ordered list of DownloadColumnItem
 * pairs. In each pair, Title is a text label and Column is a name such as ID, PlanID, GroupID or
 * OnlineStatus. The tables hold no logic: collection initializers build them before the first read
 * of any of these fields, and other code then picks a table and an item type to read. In the
 * English-titled tables, the item's own id always maps to ID, its campaign id to PlanID and its
 * adgroup id to GroupID. So one Column can sit under differently worded Titles from table to
 * table.
 */
using System.Collections.Generic;

namespace Editor.BLL.Online.Download.DownloadData
{
    /// <summary>
    /// DownloadDataColumn has no instance members, so all of its state lives in the three static
    /// readonly fields below, shared by every caller. readonly fixes only the field references. The
    /// dictionaries and lists stay mutable, so adding, removing or reordering entries from calling
    /// code changes the table for every later reader in the process.
    /// </summary>
    class DownloadDataColumn
    {
        /// <summary>
        /// ShenmaColumn has only the keys Campaign, Unit, Keyword and Creative. Reading any other
        /// item type through the indexer throws KeyNotFoundException, while TryGetValue returns
        /// false. Unlike BaiduColumn, its Unit, Keyword and Creative lists also carry names, with
        /// campaignName mapped to PName and adgroupName to GName beside the PlanID and GroupID ids.
        /// Match factors keep Titles close to their Columns: exactMatchFactor maps to ExactRatio,
        /// phraseMatchFactor to PhraseRatio and broadMatchFactor to BroadRatio. A second entry for
        /// a key already in the initializer makes Dictionary.Add throw ArgumentException during
        /// type initialization, so the class then fails on first use with
        /// TypeInitializationException.
        /// </summary>
        internal static readonly Dictionary<EDownloadItemType, List<DownloadColumnItem>> ShenmaColumn = new Dictionary
            <EDownloadItemType, List<DownloadColumnItem>>
            {
                {
                    EDownloadItemType.Campaign,
                    new List<DownloadColumnItem>
                    {
                        new DownloadColumnItem {Title = "campaignId", Column = "ID"},
                        new DownloadColumnItem {Title = "campaignName", Column = "Name"},
                        new DownloadColumnItem {Title = "budget", Column = "Budget"},
                        new DownloadColumnItem {Title = "regionTarget", Column = "Regions"},
                        new DownloadColumnItem {Title = "excludeIp", Column = "ExcludeIps"},
                        new DownloadColumnItem {Title = "negativeWords", Column = "Negative"},
                        new DownloadColumnItem {Title = "exactNegativeWords", Column = "ExactNegative"},
                        new DownloadColumnItem {Title = "schedule", Column = "Schedule"},
                        new DownloadColumnItem {Title = "showProb", Column = "ShowProb"},
                        new DownloadColumnItem {Title = "pause", Column = "Pause"},
                        new DownloadColumnItem {Title = "status", Column = "OnlineStatus"}
                    }
                },
                {
                    EDownloadItemType.Unit,
                    new List<DownloadColumnItem>
                    {
                        new DownloadColumnItem {Title = "campaignId", Column = "PlanID"},
                        new DownloadColumnItem {Title = "campaignName", Column = "PName"},
                        new DownloadColumnItem {Title = "adgroupId", Column = "ID"},
                        new DownloadColumnItem {Title = "adgroupName", Column = "Name"},
                        new DownloadColumnItem {Title = "maxPrice", Column = "Price"},
                        new DownloadColumnItem {Title = "exactMatchFactor", Column = "ExactRatio"},
                        new DownloadColumnItem {Title = "phraseMatchFactor", Column = "PhraseRatio"},
                        new DownloadColumnItem {Title = "broadMatchFactor", Column = "BroadRatio"},
                        new DownloadColumnItem {Title = "negativeWords", Column = "Negative"},
                        new DownloadColumnItem {Title = "exactNegativeWords", Column = "ExactNegative"},
                        new DownloadColumnItem {Title = "pause", Column = "Pause"},
                        new DownloadColumnItem {Title = "status", Column = "OnlineStatus"}
                    }
                },
                {
                    EDownloadItemType.Keyword,
                    new List<DownloadColumnItem>
                    {
                        new DownloadColumnItem {Title = "campaignId", Column = "PlanID"},
                        new DownloadColumnItem {Title = "campaignName", Column = "PName"},
                        new DownloadColumnItem {Title = "adgroupId", Column = "GroupID"},
                        new DownloadColumnItem {Title = "adgroupName", Column = "GName"},
                        new DownloadColumnItem {Title = "keywordId", Column = "ID"},
                        new DownloadColumnItem {Title = "keyword", Column = "Word"},
                        new DownloadColumnItem {Title = "price", Column = "Price"},
                        new DownloadColumnItem {Title = "destinationUrl", Column = "VisitUrl"},
                        new DownloadColumnItem {Title = "matchType", Column = "MatchType"},
                        new DownloadColumnItem {Title = "pause", Column = "Pause"},
                        new DownloadColumnItem {Title = "status", Column = "OnlineStatus"},
                        new DownloadColumnItem {Title = "PCQuality", Column = "PCQuality"},
                        new DownloadColumnItem {Title = "MobileQuality", Column = "MobileQuality"},
                        new DownloadColumnItem {Title = "PCReason", Column = "PCReason"},
                        new DownloadColumnItem {Title = "mobileReason", Column = "MobileReason"}
                    }
                },
                {
                    EDownloadItemType.Creative,
                    new List<DownloadColumnItem>
                    {
                        new DownloadColumnItem {Title = "campaignId", Column = "PlanID"},
                        new DownloadColumnItem {Title = "campaignName", Column = "PName"},
                        new DownloadColumnItem {Title = "adgroupId", Column = "GroupID"},
                        new DownloadColumnItem {Title = "adgroupName", Column = "GName"},
                        new DownloadColumnItem {Title = "creativeId", Column = "ID"},
                        new DownloadColumnItem {Title = "title", Column = "Title"},
                        new DownloadColumnItem {Title = "desc1", Column = "Desc1"},
                        new DownloadColumnItem {Title = "desc2", Column = "Desc2"},
                        new DownloadColumnItem {Title = "showUrl", Column = "ShowUrl"},
                        new DownloadColumnItem {Title = "mobileShowUrl", Column = "MobileShowUrl"},
                        new DownloadColumnItem {Title = "visitUrl", Column = "VisitUrl"},
                        new DownloadColumnItem {Title = "mobileVisitUrl", Column = "MobileVisitUrl"},
                        new DownloadColumnItem {Title = "status", Column = "OnlineStatus"}
                    }
                }
            };

        /// <summary>
        /// BaiduColumn covers the same four item types as ShenmaColumn and reuses the same Column
        /// names, but several Titles are worded differently. In Unit, accuPriceFactor maps to
        /// ExactRatio, wordPriceFactor to PhraseRatio and widePriceFactor to BroadRatio. In
        /// Keyword, quality maps to PCQuality and reason to PCReason, and in Creative,
        /// devicePreference maps to Device. Two Campaign Titles carry a parenthesised suffix, as in
        /// schedule(weekDay startHour endHour), and that whole text is the Title, not just
        /// schedule. Campaign and Unit add PriceRatio and PCPriceRatio. Keyword and Creative split
        /// URLs, mapping pcDestinationUrl to VisitUrl and mobileDestinationUrl to MobileVisitUrl.
        /// </summary>
        internal static readonly Dictionary<EDownloadItemType, List<DownloadColumnItem>> BaiduColumn = new Dictionary
            <EDownloadItemType, List<DownloadColumnItem>>
            {
                {
                    EDownloadItemType.Campaign,
                    new List<DownloadColumnItem>
                    {
                        new DownloadColumnItem {Title = "campaignId", Column = "ID"},
                        new DownloadColumnItem {Title = "campaignName", Column = "Name"},
                        new DownloadColumnItem {Title = "budget", Column = "Budget"},
                        new DownloadColumnItem {Title = "regionTarget", Column = "Regions"},
                        new DownloadColumnItem {Title = "excludeIp", Column = "ExcludeIps"},
                        new DownloadColumnItem {Title = "negativeWords", Column = "Negative"},
                        new DownloadColumnItem {Title = "exactNegativeWords", Column = "ExactNegative"},
                        new DownloadColumnItem {Title = "schedule(weekDay startHour endHour)", Column = "Schedule"},
                        new DownloadColumnItem {Title = "showProb", Column = "ShowProb"},
                        new DownloadColumnItem {Title = "device", Column = "Device"},
                        new DownloadColumnItem {Title = "priceRatio", Column = "PriceRatio"},
                        new DownloadColumnItem {Title = "pcPriceRatio", Column = "PCPriceRatio"},
                        new DownloadColumnItem {Title = "pause", Column = "Pause"},
                        new DownloadColumnItem {Title = "status", Column = "OnlineStatus"},
                        new DownloadColumnItem
                        {Title = "budgetOfflineTime(time flag)", Column = "BudgetOfflineTime"},
                        new DownloadColumnItem {Title = "campaignType", Column = "CampaignType"},
                        new DownloadColumnItem {Title = "bidPrefer", Column = "BidPrefer"}
                    }
                },
                {
                    EDownloadItemType.Unit,
                    new List<DownloadColumnItem>
                    {
                        new DownloadColumnItem {Title = "campaignId", Column = "PlanID"},
                        new DownloadColumnItem {Title = "adgroupId", Column = "ID"},
                        new DownloadColumnItem {Title = "adgroupName", Column = "Name"},
                        new DownloadColumnItem {Title = "maxPrice", Column = "Price"},
                        new DownloadColumnItem {Title = "negativeWords", Column = "Negative"},
                        new DownloadColumnItem {Title = "exactNegativeWords", Column = "ExactNegative"},
                        new DownloadColumnItem {Title = "pause", Column = "Pause"},
                        new DownloadColumnItem {Title = "status", Column = "OnlineStatus"},
                        new DownloadColumnItem {Title = "priceRatio", Column = "PriceRatio"},
                        new DownloadColumnItem {Title = "pcPriceRatio", Column = "PCPriceRatio"},
                        new DownloadColumnItem {Title = "accuPriceFactor", Column = "ExactRatio"},
                        new DownloadColumnItem {Title = "wordPriceFactor", Column = "PhraseRatio"},
                        new DownloadColumnItem {Title = "widePriceFactor", Column = "BroadRatio"},
                        new DownloadColumnItem {Title = "matchPriceFactorStatus", Column = "MatchPriceStatus"}
                    }
                },
                {
                    EDownloadItemType.Keyword,
                    new List<DownloadColumnItem>
                    {
                        new DownloadColumnItem {Title = "campaignId", Column = "PlanID"},
                        new DownloadColumnItem {Title = "adgroupId", Column = "GroupID"},
                        new DownloadColumnItem {Title = "keywordId", Column = "ID"},
                        new DownloadColumnItem {Title = "keyword", Column = "Word"},
                        new DownloadColumnItem {Title = "price", Column = "Price"},
                        new DownloadColumnItem {Title = "pcDestinationUrl", Column = "VisitUrl"},
                        new DownloadColumnItem {Title = "mobileDestinationUrl", Column = "MobileVisitUrl"},
                        new DownloadColumnItem {Title = "matchType", Column = "MatchType"},
                        new DownloadColumnItem {Title = "pause", Column = "Pause"},
                        new DownloadColumnItem {Title = "status", Column = "OnlineStatus"},
                        new DownloadColumnItem {Title = "quality", Column = "PCQuality"},
                        new DownloadColumnItem {Title = "reason", Column = "PCReason"},
                        new DownloadColumnItem {Title = "mobilequality", Column = "MobileQuality"},
                        new DownloadColumnItem {Title = "mobileReason", Column = "MobileReason"},
                        new DownloadColumnItem {Title = "tabs", Column = "Tabs"},
                        new DownloadColumnItem {Title = "wmatchprefer", Column = "MatchPrefer"},
                        new DownloadColumnItem {Title = "phraseType", Column = "PhraseType"}
                    }
                },
                {
                    EDownloadItemType.Creative,
                    new List<DownloadColumnItem>
                    {
                        new DownloadColumnItem {Title = "campaignId", Column = "PlanID"},
                        new DownloadColumnItem {Title = "adgroupId", Column = "GroupID"},
                        new DownloadColumnItem {Title = "creativeId", Column = "ID"},
                        new DownloadColumnItem {Title = "title", Column = "Title"},
                        new DownloadColumnItem {Title = "description1", Column = "Desc1"},
                        new DownloadColumnItem {Title = "description2", Column = "Desc2"},
                        new DownloadColumnItem {Title = "pcDestinationUrl", Column = "VisitUrl"},
                        new DownloadColumnItem {Title = "pcDisplayUrl", Column = "ShowUrl"},
                        new DownloadColumnItem {Title = "mobileDestinationUrl", Column = "MobileVisitUrl"},
                        new DownloadColumnItem {Title = "mobileDisplayUrl", Column = "MobileShowUrl"},
                        new DownloadColumnItem {Title = "pause", Column = "Pause"},
                        new DownloadColumnItem {Title = "status", Column = "OnlineStatus"},
                        new DownloadColumnItem {Title = "devicePreference", Column = "Device"},
                        new DownloadColumnItem {Title = "tabs", Column = "Tabs"}
                    }
                }
            };

        /// <summary>
        /// SogouColumn uses Chinese Titles and holds 14 keys: the four shared item types plus
        /// SublinkPC1, SublinkMobile1, ListPC, ListMobile, PageTextPC, PageTextMobile, KeywordPC,
        /// KeywordMobile, CreativePC and CreativeMobile. Only this table answers for those ten
        /// extra types. Its lists add Columns such as IsEntry and CanShow, and numbered pairs like
        /// Sublink1Title with Sublink1Url, which run to Sublink5 in SublinkPC1 but only to Sublink4
        /// in SublinkMobile1. In ListPC the third and fourth entries both map to ID, so a search by
        /// Column there finds two Titles for one name. KeywordPC and KeywordMobile use the Column
        /// Keyword, where Keyword uses Word.
        /// </summary>
        internal static readonly Dictionary<EDownloadItemType, List<DownloadColumnItem>> SogouColumn = new Dictionary
            <EDownloadItemType, List<DownloadColumnItem>>
            {
                {
                    EDownloadItemType.Campaign,
                    new List<DownloadColumnItem>
                    {
                        new DownloadColumnItem {Title = "推广计划ID", Column = "ID"},
                        new DownloadColumnItem {Title = "推广计划名称", Column = "Name"},
                        new DownloadColumnItem {Title = "推广计划每日预算", Column = "Budget"},
                        new DownloadColumnItem {Title = "投放地区代码", Column = "Regions"},
                        new DownloadColumnItem {Title = "IP排除列表", Column = "ExcludeIps"},
                        new DownloadColumnItem {Title = "否定关键词列表", Column = "Negative"},
                        new DownloadColumnItem {Title = "精确否定关键词列表", Column = "ExactNegative"},
                        new DownloadColumnItem {Title = "推广暂停时段", Column = "Schedule"},
                        new DownloadColumnItem {Title = "创意展现方式", Column = "ShowProb"},
                        new DownloadColumnItem {Title = "移动出价比例", Column = "PriceRatio"},
                        new DownloadColumnItem {Title = "暂停/启用推广计划", Column = "Pause"},
                        new DownloadColumnItem {Title = "推广计划状态", Column = "OnlineStatus"},
                        new DownloadColumnItem {Title = "到达预算下线时段", Column = "BudgetOfflineTime"},
                        new DownloadColumnItem {Title = "是否内容关联", Column = "JoinUnion"},
                        new DownloadColumnItem {Title = "内容关联出价", Column = "UnionPrice"}
                    }
                },
                {
                    EDownloadItemType.Unit,
                    new List<DownloadColumnItem>
                    {
                        new DownloadColumnItem {Title = "推广计划ID", Column = "PlanID"},
                        new DownloadColumnItem {Title = "推广组ID", Column = "ID"},
                        new DownloadColumnItem {Title = "推广组名称", Column = "Name"},
                        new DownloadColumnItem {Title = "推广组出价", Column = "Price"},
                        new DownloadColumnItem {Title = "推广组否定关键词", Column = "Negative"},
                        new DownloadColumnItem {Title = "推广组精确否定关键词", Column = "ExactNegative"},
                        new DownloadColumnItem {Title = "暂停/取消暂停推广组", Column = "Pause"},
                        new DownloadColumnItem {Title = "推广组状态", Column = "OnlineStatus"}
                    }
                },
                {
                    EDownloadItemType.Keyword,
                    new List<DownloadColumnItem>
                    {
                        new DownloadColumnItem {Title = "推广计划ID", Column = "PlanID"},
                        new DownloadColumnItem {Title = "推广组ID", Column = "GroupID"},
                        new DownloadColumnItem {Title = "关键词ID", Column = "ID"},
                        new DownloadColumnItem {Title = "关键词", Column = "Word"},
                        new DownloadColumnItem {Title = "关键词出价", Column = "Price"},
                        new DownloadColumnItem {Title = "访问URL", Column = "VisitUrl"},
                        new DownloadColumnItem {Title = "关键词移动访问URL", Column = "MobileVisitUrl"},
                        new DownloadColumnItem {Title = "匹配方式", Column = "MatchType"},
                        new DownloadColumnItem {Title = "暂停/取消暂停关键词", Column = "Pause"},
                        new DownloadColumnItem {Title = "关键词状态", Column = "OnlineStatus"},
                        new DownloadColumnItem {Title = "关键词质量度", Column = "PCQuality"},
                        new DownloadColumnItem {Title = "是否为修改未生效物料", Column = "IsEntry"},
                        new DownloadColumnItem {Title = "关键词移动质量度", Column = "MobileQuality"},
                        new DownloadColumnItem {Title = "审核不通过原因", Column = "PCReason"},
                        new DownloadColumnItem {Title = "是否使用组出价", Column = "Tabs"},
                        new DownloadColumnItem {Title = "能否展现", Column = "CanShow"},
                        new DownloadColumnItem {Title = "关键词不能展示原因", Column = "CanShowReason"},
                        new DownloadColumnItem {Title = "是否不回插", Column = "IsBackInsert"},
                        new DownloadColumnItem {Title = "不回插原因", Column = "BackInsertReason"}
                    }
                },
                {
                    EDownloadItemType.Creative,
                    new List<DownloadColumnItem>
                    {
                        new DownloadColumnItem {Title = "推广计划ID", Column = "PlanID"},
                        new DownloadColumnItem {Title = "推广组ID", Column = "GroupID"},
                        new DownloadColumnItem {Title = "创意ID", Column = "ID"},
                        new DownloadColumnItem {Title = "创意标题", Column = "Title"},
                        new DownloadColumnItem {Title = "创意描述第一行", Column = "Desc1"},
                        new DownloadColumnItem {Title = "创意描述第二行", Column = "Desc2"},
                        new DownloadColumnItem {Title = "访问URL", Column = "VisitUrl"},
                        new DownloadColumnItem {Title = "显示URL", Column = "ShowUrl"},
                        new DownloadColumnItem {Title = "创意移动访问URL", Column = "MobileVisitUrl"},
                        new DownloadColumnItem {Title = "创意移动显示URL", Column = "MobileShowUrl"},
                        new DownloadColumnItem {Title = "暂停/取消暂停创意", Column = "Pause"},
                        new DownloadColumnItem {Title = "创意状态", Column = "OnlineStatus"},
                        new DownloadColumnItem {Title = "是否为修改未生效物料", Column = "IsEntry"},
                        new DownloadColumnItem {Title = "创意审核不通过原因", Column = "Reason"},
                        new DownloadColumnItem {Title = "移动访问URL审核不通过原因", Column = "MobileUrlReason"}
                    }
                },
                {
                    EDownloadItemType.SublinkPC1,
                    new List<DownloadColumnItem>
                    {
                        new DownloadColumnItem {Title = "推广计划ID", Column = "PlanID"},
                        new DownloadColumnItem {Title = "推广组ID", Column = "GroupID"},
                        new DownloadColumnItem {Title = "附加创意ID", Column = "ID"},
                        new DownloadColumnItem {Title = "附加创意子链状态", Column = "OnlineStatus"},
                        new DownloadColumnItem {Title = "附加创意图片状态", Column = "PicStatus"},
                        new DownloadColumnItem {Title = "附加创意有效性", Column = "IdeaValidity"},
                        new DownloadColumnItem {Title = "取消暂停/暂停", Column = "Pause"},
                        new DownloadColumnItem {Title = "子链1名称", Column = "Sublink1Title"},
                        new DownloadColumnItem {Title = "子链1访问URL", Column = "Sublink1Url"},
                        new DownloadColumnItem {Title = "子链2名称", Column = "Sublink2Title"},
                        new DownloadColumnItem {Title = "子链2访问URL", Column = "Sublink2Url"},
                        new DownloadColumnItem {Title = "子链3名称", Column = "Sublink3Title"},
                        new DownloadColumnItem {Title = "子链3访问URL", Column = "Sublink3Url"},
                        new DownloadColumnItem {Title = "子链4名称", Column = "Sublink4Title"},
                        new DownloadColumnItem {Title = "子链4访问URL", Column = "Sublink4Url"},
                        new DownloadColumnItem {Title = "子链5名称", Column = "Sublink5Title"},
                        new DownloadColumnItem {Title = "子链5访问URL", Column = "Sublink5Url"},
                        new DownloadColumnItem {Title = "图片ID", Column = "PicID"},
                        new DownloadColumnItem {Title = "图片", Column = "Pic"},
                        new DownloadColumnItem {Title = "图片访问URL", Column = "PicUrl"},
                        new DownloadColumnItem {Title = "是否为修改未生效物料", Column = "IsEntry"},
                        new DownloadColumnItem {Title = "子链审核不通过原因", Column = "SublinkReason"},
                        new DownloadColumnItem {Title = "图片审核不通过原因", Column = "PicReason"}
                    }
                },
                {
                    EDownloadItemType.SublinkMobile1,
                    new List<DownloadColumnItem>
                    {
                        new DownloadColumnItem {Title = "推广计划ID", Column = "PlanID"},
                        new DownloadColumnItem {Title = "推广组ID", Column = "GroupID"},
                        new DownloadColumnItem {Title = "移动附加创意ID", Column = "ID"},
                        new DownloadColumnItem {Title = "移动附加创意子链状态", Column = "OnlineStatus"},
                        new DownloadColumnItem {Title = "移动附加创意图片状态", Column = "PicStatus"},
                        new DownloadColumnItem {Title = "移动附加创意有效性", Column = "IdeaValidity"},
                        new DownloadColumnItem {Title = "取消暂停/暂停", Column = "Pause"},
                        new DownloadColumnItem {Title = "子链1移动名称", Column = "Sublink1Title"},
                        new DownloadColumnItem {Title = "子链1移动访问URL", Column = "Sublink1Url"},
                        new DownloadColumnItem {Title = "子链2移动名称", Column = "Sublink2Title"},
                        new DownloadColumnItem {Title = "子链2移动访问URL", Column = "Sublink2Url"},
                        new DownloadColumnItem {Title = "子链3移动名称", Column = "Sublink3Title"},
                        new DownloadColumnItem {Title = "子链3移动访问URL", Column = "Sublink3Url"},
                        new DownloadColumnItem {Title = "子链4移动名称", Column = "Sublink4Title"},
                        new DownloadColumnItem {Title = "子链4移动访问URL", Column = "Sublink4Url"},
                        new DownloadColumnItem {Title = "图片ID", Column = "PicID"},
                        new DownloadColumnItem {Title = "移动图片", Column = "Pic"},
                        new DownloadColumnItem {Title = "图片移动访问URL", Column = "PicUrl"},
                        new DownloadColumnItem {Title = "是否为修改未生效物料", Column = "IsEntry"},
                        new DownloadColumnItem {Title = "子链审核不通过原因", Column = "SublinkReason"},
                        new DownloadColumnItem {Title = "图片审核不通过原因", Column = "PicReason"}
                    }
                },
                {
                    EDownloadItemType.ListPC,
                    new List<DownloadColumnItem>
                    {
                        new DownloadColumnItem {Title = "推广计划ID", Column = "PlanID"},
                        new DownloadColumnItem {Title = "推广组ID", Column = "GroupID"},
                        new DownloadColumnItem {Title = "计算机皇冠列表ID", Column = "ID"},
                        new DownloadColumnItem {Title = "移动皇冠列表ID", Column = "ID"},
                        new DownloadColumnItem {Title = "皇冠列表状态", Column = "OnlineStatus"},
                        new DownloadColumnItem {Title = "是否为修改未生效物料", Column = "IsEntry"},
                        new DownloadColumnItem {Title = "取消暂停/暂停", Column = "Pause"},
                        new DownloadColumnItem {Title = "列表样式列1", Column = "Subpath11Text"},
                        new DownloadColumnItem {Title = "列表样式列1URL", Column = "Subpath11Url"},
                        new DownloadColumnItem {Title = "列表样式列2", Column = "Subpath21Text"},
                        new DownloadColumnItem {Title = "列表样式列2URL", Column = "Subpath21Url"},
                        new DownloadColumnItem {Title = "列表样式列3", Column = "Subpath31Text"},
                        new DownloadColumnItem {Title = "列表样式列3URL", Column = "Subpath31Url"},
                        new DownloadColumnItem {Title = "列表样式列4", Column = "Subpath41Text"},
                        new DownloadColumnItem {Title = "列表样式列4URL", Column = "Subpath41Url"},
                        new DownloadColumnItem {Title = "列表样式列5", Column = "Subpath51Text"},
                        new DownloadColumnItem {Title = "列表样式列5URL", Column = "Subpath51Url"},
                        new DownloadColumnItem {Title = "列表样式列6", Column = "Subpath61Text"},
                        new DownloadColumnItem {Title = "列表样式列6URL", Column = "Subpath61Url"},
                        new DownloadColumnItem {Title = "审核不通过原因", Column = "Reason"}
                    }
                },
                {
                    EDownloadItemType.ListMobile,
                    new List<DownloadColumnItem>
                    {
                        new DownloadColumnItem {Title = "推广计划ID", Column = "PlanID"},
                        new DownloadColumnItem {Title = "推广组ID", Column = "GroupID"},
                        new DownloadColumnItem {Title = "移动皇冠列表ID", Column = "ID"},
                        new DownloadColumnItem {Title = "皇冠列表状态", Column = "OnlineStatus"},
                        new DownloadColumnItem {Title = "是否为修改未生效物料", Column = "IsEntry"},
                        new DownloadColumnItem {Title = "取消暂停/暂停", Column = "Pause"},
                        new DownloadColumnItem {Title = "列表样式列1", Column = "Subpath11Text"},
                        new DownloadColumnItem {Title = "列表样式列1URL", Column = "Subpath11Url"},
                        new DownloadColumnItem {Title = "列表样式列2", Column = "Subpath21Text"},
                        new DownloadColumnItem {Title = "列表样式列2URL", Column = "Subpath21Url"},
                        new DownloadColumnItem {Title = "列表样式列3", Column = "Subpath31Text"},
                        new DownloadColumnItem {Title = "列表样式列3URL", Column = "Subpath31Url"},
                        new DownloadColumnItem {Title = "列表样式列4", Column = "Subpath41Text"},
                        new DownloadColumnItem {Title = "列表样式列4URL", Column = "Subpath41Url"},
                        new DownloadColumnItem {Title = "列表样式列5", Column = "Subpath51Text"},
                        new DownloadColumnItem {Title = "列表样式列5URL", Column = "Subpath51Url"},
                        new DownloadColumnItem {Title = "列表样式列6", Column = "Subpath61Text"},
                        new DownloadColumnItem {Title = "列表样式列6URL", Column = "Subpath61Url"},
                        new DownloadColumnItem {Title = "审核不通过原因", Column = "Reason"}
                    }
                },
                {
                    EDownloadItemType.PageTextPC,
                    new List<DownloadColumnItem>
                    {
                        new DownloadColumnItem {Title = "推广计划ID", Column = "PlanID"},
                        new DownloadColumnItem {Title = "推广组ID", Column = "GroupID"},
                        new DownloadColumnItem {Title = "皇冠通用词ID", Column = "ID"},
                        new DownloadColumnItem {Title = "皇冠通用词状态", Column = "OnlineStatus"},
                        new DownloadColumnItem {Title = "是否为修改未生效物料", Column = "IsEntry"},
                        new DownloadColumnItem {Title = "取消暂停/暂停", Column = "Pause"},
                        new DownloadColumnItem {Title = "页签1名称", Column = "Title1"},
                        new DownloadColumnItem {Title = "页签2名称", Column = "Title2"},
                        new DownloadColumnItem {Title = "页签3名称", Column = "Title3"},
                        new DownloadColumnItem {Title = "页签1图片", Column = "Pic1"},
                        new DownloadColumnItem {Title = "页签1图片访问URL", Column = "Pic1VisitUrl"},
                        new DownloadColumnItem {Title = "页签2图片", Column = "Pic2"},
                        new DownloadColumnItem {Title = "页签2图片访问URL", Column = "Pic2VisitUrl"},
                        new DownloadColumnItem {Title = "页签3图片", Column = "Pic3"},
                        new DownloadColumnItem {Title = "页签3图片访问URL", Column = "Pic3VisitUrl"},
                        new DownloadColumnItem {Title = "页签1子链文字", Column = "Col11Name"},
                        new DownloadColumnItem {Title = "页签1子链URL", Column = "Col11Url"},
                        new DownloadColumnItem {Title = "页签2子链文字", Column = "Col21Name"},
                        new DownloadColumnItem {Title = "页签2子链URL", Column = "Col21Url"},
                        new DownloadColumnItem {Title = "页签3子链文字", Column = "Col31Name"},
                        new DownloadColumnItem {Title = "页签3子链URL", Column = "Col31Url"},
                        new DownloadColumnItem {Title = "审核不通过原因", Column = "Reason"}
                    }
                },
                {
                    EDownloadItemType.PageTextMobile,
                    new List<DownloadColumnItem>
                    {
                        new DownloadColumnItem {Title = "推广计划ID", Column = "PlanID"},
                        new DownloadColumnItem {Title = "推广组ID", Column = "GroupID"},
                        new DownloadColumnItem {Title = "皇冠通用词ID", Column = "ID"},
                        new DownloadColumnItem {Title = "图片", Column = "Pic"},
                        new DownloadColumnItem {Title = "图片访问URL", Column = "PicUrl"},
                        new DownloadColumnItem {Title = "列表第一行名称", Column = "Title1"},
                        new DownloadColumnItem {Title = "列表第二行名称", Column = "Title2"},
                        new DownloadColumnItem {Title = "列表第三行名称", Column = "Title3"},
                        new DownloadColumnItem {Title = "列表第四行名称", Column = "Title4"},
                        new DownloadColumnItem {Title = "列表第一行子链文字", Column = "Sublink1Text"},
                        new DownloadColumnItem {Title = "列表第一行子链URL", Column = "Sublink1Url"},
                        new DownloadColumnItem {Title = "列表第二行子链文字", Column = "Sublink2Text"},
                        new DownloadColumnItem {Title = "列表第二行子链URL", Column = "Sublink2Url"},
                        new DownloadColumnItem {Title = "列表第三行子链文字", Column = "Sublink3Text"},
                        new DownloadColumnItem {Title = "列表第三行子链URL", Column = "Sublink3Url"},
                        new DownloadColumnItem {Title = "列表第四行子链文字", Column = "Sublink4Text"},
                        new DownloadColumnItem {Title = "列表第四行子链URL", Column = "Sublink4Url"},
                        new DownloadColumnItem {Title = "皇冠通用词状态", Column = "OnlineStatus"},
                        new DownloadColumnItem {Title = "取消暂停/暂停", Column = "Pause"},
                        new DownloadColumnItem {Title = "是否为修改未生效物料", Column = "IsEntry"},
                        new DownloadColumnItem {Title = "审核不通过原因", Column = "Reason"}
                    }
                },
                {
                    EDownloadItemType.KeywordPC,
                    new List<DownloadColumnItem>
                    {
                        new DownloadColumnItem {Title = "推广计划ID", Column = "PlanID"},
                        new DownloadColumnItem {Title = "推广组ID", Column = "GroupID"},
                        new DownloadColumnItem {Title = "计算机超级皇冠关键词ID", Column = "ID"},
                        new DownloadColumnItem {Title = "计算机超级皇冠关键词", Column = "Keyword"},
                        new DownloadColumnItem {Title = "出价", Column = "Price"},
                        new DownloadColumnItem {Title = "暂停/取消暂停", Column = "Pause"},
                        new DownloadColumnItem {Title = "计算机超级皇冠关键词状态", Column = "OnlineStatus"},
                        new DownloadColumnItem {Title = "质量度", Column = "Quality"},
                        new DownloadColumnItem {Title = "能否展现", Column = "CanImpression"},
                        new DownloadColumnItem {Title = "不能展示原因", Column = "ImpressionReason"},
                        new DownloadColumnItem {Title = "审核不通过原因", Column = "Reason"}
                    }
                },
                {
                    EDownloadItemType.KeywordMobile,
                    new List<DownloadColumnItem>
                    {
                        new DownloadColumnItem {Title = "推广计划ID", Column = "PlanID"},
                        new DownloadColumnItem {Title = "推广组ID", Column = "GroupID"},
                        new DownloadColumnItem {Title = "移动超级皇冠关键词ID", Column = "ID"},
                        new DownloadColumnItem {Title = "移动超级皇冠关键词", Column = "Keyword"},
                        new DownloadColumnItem {Title = "出价", Column = "Price"},
                        new DownloadColumnItem {Title = "暂停/取消暂停", Column = "Pause"},
                        new DownloadColumnItem {Title = "移动超级皇冠关键词状态", Column = "OnlineStatus"},
                        new DownloadColumnItem {Title = "质量度", Column = "Quality"},
                        new DownloadColumnItem {Title = "能否展现", Column = "CanImpression"},
                        new DownloadColumnItem {Title = "不能展示原因", Column = "ImpressionReason"},
                        new DownloadColumnItem {Title = "审核不通过原因", Column = "Reason"}
                    }
                },
                {
                    EDownloadItemType.CreativePC,
                    new List<DownloadColumnItem>
                    {
                        new DownloadColumnItem {Title = "推广计划ID", Column = "PlanID"},
                        new DownloadColumnItem {Title = "推广组ID", Column = "GroupID"},
                        new DownloadColumnItem {Title = "计算机超级皇冠创意ID", Column = "ID"},
                        new DownloadColumnItem {Title = "图片", Column = "Pic"},
                        new DownloadColumnItem {Title = "图片访问URL", Column = "PicUrl"},
                        new DownloadColumnItem {Title = "创意描述", Column = "Description"},
                        new DownloadColumnItem {Title = "子链文字", Column = "Sublink1Name"},
                        new DownloadColumnItem {Title = "子链URL", Column = "Sublink1Url"},
                        new DownloadColumnItem {Title = "活动文字", Column = "Activity1Name"},
                        new DownloadColumnItem {Title = "活动URL", Column = "Activity1Url"},
                        new DownloadColumnItem {Title = "表格第1行文字", Column = "List11Text"},
                        new DownloadColumnItem {Title = "表格第2行文字", Column = "List21Text"},
                        new DownloadColumnItem {Title = "表格第2行URL", Column = "List21Url"},
                        new DownloadColumnItem {Title = "表格第3行文字", Column = "List31Text"},
                        new DownloadColumnItem {Title = "表格第3行URL", Column = "List31Url"},
                        new DownloadColumnItem {Title = "表格第4行文字", Column = "List41Text"},
                        new DownloadColumnItem {Title = "表格第4行URL", Column = "List41Url"},
                        new DownloadColumnItem {Title = "计算机超级皇冠创意状态", Column = "OnlineStatus"},
                        new DownloadColumnItem {Title = "暂停/取消暂停", Column = "Pause"},
                        new DownloadColumnItem {Title = "是否为修改未生效物料", Column = "IsEntry"},
                        new DownloadColumnItem {Title = "审核不通过原因", Column = "Reason"}
                    }
                },
                {
                    EDownloadItemType.CreativeMobile,
                    new List<DownloadColumnItem>
                    {
                        new DownloadColumnItem {Title = "推广计划ID", Column = "PlanID"},
                        new DownloadColumnItem {Title = "推广组ID", Column = "GroupID"},
                        new DownloadColumnItem {Title = "超级皇冠创意ID", Column = "ID"},
                        new DownloadColumnItem {Title = "主图", Column = "Pic"},
                        new DownloadColumnItem {Title = "主图访问URL", Column = "PicUrl"},
                        new DownloadColumnItem {Title = "活动1图片", Column = "Activity1Pic"},
                        new DownloadColumnItem {Title = "活动1图片访问URL", Column = "Activity1PicUrl"},
                        new DownloadColumnItem {Title = "活动1描述", Column = "Activity1Desc"},
                        new DownloadColumnItem {Title = "活动1URL", Column = "Activity1Url"},
                        new DownloadColumnItem {Title = "活动1子链", Column = "ActivitySub11Name"},
                        new DownloadColumnItem {Title = "活动1子链URL", Column = "ActivitySub11Url"},
                        new DownloadColumnItem {Title = "活动2图片", Column = "Activity2Pic"},
                        new DownloadColumnItem {Title = "活动2图片访问URL", Column = "Activity2PicUrl"},
                        new DownloadColumnItem {Title = "活动2描述", Column = "Activity2Desc"},
                        new DownloadColumnItem {Title = "活动2URL", Column = "Activity2Url"},
                        new DownloadColumnItem {Title = "活动2子链", Column = "ActivitySub21Name"},
                        new DownloadColumnItem {Title = "活动2子链URL", Column = "ActivitySub21Url"},
                        new DownloadColumnItem {Title = "子链", Column = "Sublink1Name"},
                        new DownloadColumnItem {Title = "子链URL", Column = "Sublink1Url"},
                        new DownloadColumnItem {Title = "超级皇冠创意状态", Column = "OnlineStatus"},
                        new DownloadColumnItem {Title = "取消暂停/暂停", Column = "Pause"},
                        new DownloadColumnItem {Title = "是否为修改未生效物料", Column = "IsEntry"},
                        new DownloadColumnItem {Title = "样式", Column = "IsSimple"},
                        new DownloadColumnItem {Title = "审核不通过原因", Column = "Reason"}
                    }
                }
            };
    }
}
