using Pro.Common;

namespace AdEntityTypes
{
    /// <summary>
    /// 推广数据的类型
    /// </summary>
    internal enum AdEntityType : int
    {
        /// <summary>
        /// 推广计划
        /// </summary>
        [AttachBinderData("推广计划")]
        CampaignPlan = 0,

        /// <summary>
        /// 推广组
        /// </summary>
        [AttachBinderData("推广组")]
        AdGroup = 1,

        /// <summary>
        /// 推广组否定词
        /// </summary>
        [AttachBinderData("推广组否定词")]
        AdGroupNegativeWord = 2,

        /// <summary>
        /// 推广计划否定词
        /// </summary>
        [AttachBinderData("推广计划否定词")]
        CampaignNegativeWord = 3,

        /// <summary>
        /// 创意
        /// </summary>
        [AttachBinderData("创意")]
        Creative = 4,

        /// <summary>
        /// 关键词
        /// </summary>
        [AttachBinderData("关键词")]
        Keyword = 5,

        /// <summary>
        /// 计算机子链
        /// </summary>
        [AttachBinderData("计算机子链")]
        PcSubLink = 6,

        /// <summary>
        /// 移动子链
        /// </summary>
        [AttachBinderData("移动子链")]
        MobileSubLink = 7,

        /// <summary>
        /// 电话直呼
        /// </summary>
        [AttachBinderData("电话直呼")]
        PhoneDirectCall = 8,

        /// <summary>
        /// 未知类型
        /// </summary>
        [AttachBinderData("未知类型")]
        UnknownType = 9,
    }
}
