/*
 * Enumerates the kinds of advertising entity, each tagged through AttachBinderData with a text
 * label; the nine known kinds take 0 to 8 and Unknown comes last at 9.
 */
using Pro.Common;

namespace Advertising.Models;

internal enum AdEntityKind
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
    [AttachBinderData("未知类型")]
    Unknown = 9
}
