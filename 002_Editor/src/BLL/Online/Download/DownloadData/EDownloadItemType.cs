using Pro.Common;

namespace Editor.BLL.Online.Download.DownloadData
{
    /// <summary>
    /// 下载来的项类型
    /// </summary>
    internal enum EDownloadItemType
    {
        /// <summary>
        /// 账户
        /// </summary>
        [AttachBinderData("推广账户")]
        Account,
        /// <summary>
        /// 计划
        /// </summary>
        [AttachBinderData("推广计划")]
        Plan,
        /// <summary>
        /// 组
        /// </summary>
        [AttachBinderData("推广组")]
        Group,
        /// <summary>
        /// 关键词
        /// </summary>
        [AttachBinderData("关键词")]
        Keyword,
        /// <summary>
        /// 创意
        /// </summary>
        [AttachBinderData("创意")]
        Idea,
        /// <summary>
        /// 皇冠样式
        /// </summary>
        [AttachBinderData("皇冠样式")]
        CrownStyle,
        /// <summary>
        /// 移动皇冠样式
        /// </summary>
        [AttachBinderData("移动皇冠样式")]
        MobileCrownStyle,
        /// <summary>
        /// 皇冠列表
        /// </summary>
        [AttachBinderData("皇冠列表")]
        CrownList,
        /// <summary>
        /// 移动皇冠列表
        /// </summary>
        [AttachBinderData("移动皇冠列表")]
        MobileCrownList,
        /// <summary>
        /// 计算机通用词
        /// </summary>
        [AttachBinderData("皇冠通用词")]
        PCCrownCommonKey,
        /// <summary>
        /// 移动通用词
        /// </summary>
        [AttachBinderData("移动皇冠通用词")]
        MobileCrownCommonKey,
        /// <summary>
        /// Items from here on have no summary; the attribute text is the only label.
        /// </summary>
        [AttachBinderData("计算机超级皇冠通用词")]
        PCSuperCrownKey,
        [AttachBinderData("移动超级皇冠通用词")]
        MobileSuperCrwonKey,
        [AttachBinderData("计算机超级皇冠创意")]
        PCSuperCrownIdea,
        [AttachBinderData("移动超级皇冠创意")]
        MobileSuperCrownIdea,

        /// <summary>
        /// 可用于判断范围的
        /// </summary>
        [AttachBinderData("未知类型")]
        None
    }
}
