/*
 * Lists the ad target kinds, each tagged with a text value through the AttachBinderData attribute,
 * with Unknown declared last.
 */
using Pro.Common;

namespace AdTargetTypes
{
    internal enum AdTargetType
    {
        [AttachBinderData("推广计划")]
        PromotionPlan,
        [AttachBinderData("推广组")]
        AdGroup,
        [AttachBinderData("关键词")]
        Keyword,
        [AttachBinderData("模板")]
        Template,
        [AttachBinderData("未知类型")]
        Unknown
    }
}
