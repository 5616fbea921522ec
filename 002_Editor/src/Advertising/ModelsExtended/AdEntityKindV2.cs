/*
 * Extends the kinds in AdEntityKind: values 0 to 8 match that enum by name and number, seven
 * further kinds follow at 9 to 15, and Unknown moves to 16.
 */
using Pro.Common;

namespace Advertising.ModelsExtended;

internal enum AdEntityKindV2
{
    [AttachBinderData("推广计划")]
    Campaign = 0,
    [AttachBinderData("推广组")]
    AdGroup = 1,
    [AttachBinderData("推广组否定词")]
    AdGroupNegativeKeyword = 2,
    [AttachBinderData("推广计划否定词")]
    CampaignNegativeKeyword = 3,
    [AttachBinderData("创意")]
    Creative = 4,
    [AttachBinderData("关键词")]
    Keyword = 5,
    [AttachBinderData("计算机子链")]
    PcSitelink = 6,
    [AttachBinderData("移动子链")]
    MobileSitelink = 7,
    [AttachBinderData("电话直呼")]
    CallExtension = 8,
    [AttachBinderData("凤舞橱窗")]
    Showcase = 9,
    [AttachBinderData("凤舞导航")]
    NavigationMenu = 10,
    [AttachBinderData("凤舞链接")]
    ShowcaseLink = 11,
    [AttachBinderData("凤舞列表")]
    ShowcaseList = 12,
    [AttachBinderData("凤舞子链")]
    ShowcaseSitelink = 13,
    [AttachBinderData("凤舞移动子链")]
    ShowcaseMobileSitelink = 14,
    [AttachBinderData("凤舞短导航")]
    ShortNavigationMenu = 15,
    /// <summary>
    /// Unknown is 16 here but 9 in AdEntityKind, so converting between the two enums by number
    /// turns AdEntityKind.Unknown into Showcase.
    /// </summary>
    [AttachBinderData("未知类型")]
    Unknown = 16
}
