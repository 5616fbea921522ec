/*
 * Defines the editor domain's enumerations, with each member pairing a fixed integer with a
 * Chinese display label attached through AttachBinderData from Pro.Common. The enums share no
 * state and need no call order. They only fix numeric values, so renumbering a member changes how
 * any stored integer maps back to it.
 */
using Pro.Common;

namespace Editor.Domain.CommEnum
{
    public enum ERepeatStatus
    {
        [AttachBinderData("默认")]
        Default = 0,
        [AttachBinderData("PC重复")]
        PCRepeat = 1,
        [AttachBinderData("Mobile重复")]
        MobileRepeat = 2
    }

    /// <summary>
    /// Numbering starts at 1, so default(EEditTabType), which is 0, matches no named member.
    /// </summary>
    public enum EEditTabType
    {
        [AttachBinderData("批量添加")]
        Add = 1,
        [AttachBinderData("批量删除")]
        Delete = 2,
        [AttachBinderData("批量替换")]
        Replace = 3,
        [AttachBinderData("批量取消")]
        Cancel = 4,
    }

    /// <summary>
    /// NONE at 0 is the default value. Members 1 through 11 cover plan, group, keyword and title
    /// names with their full and initial spell variants, and Custom at 12 is the last value.
    /// </summary>
    public enum ESetURLCondition
    {
        [AttachBinderData("空")]
        NONE = 0,
        [AttachBinderData("计划名称")]
        PlanName = 1,
        [AttachBinderData("计划拼音")]
        PlanAllSpell = 2,
        [AttachBinderData("计划简拼")]
        PlanFirstSpell = 3,
        [AttachBinderData("组名称")]
        GroupName = 4,
        [AttachBinderData("组拼音")]
        GroupAllSpell = 5,
        [AttachBinderData("组简拼")]
        GroupFirstSpell = 6,
        [AttachBinderData("关键词名称")]
        WordName = 7,
        [AttachBinderData("关键词拼音")]
        WordAllSpell = 8,
        [AttachBinderData("关键词简拼")]
        WordFirstSpell = 9,
        [AttachBinderData("创意标题名称")]
        TitleName = 10,
        [AttachBinderData("创意拼音")]
        TitleAllSpell = 11,
        [AttachBinderData("自定义")]
        Custom = 12
    }

    /// <summary>
    /// General at 0 is what an uninitialised ECampaignType holds.
    /// </summary>
    public enum ECampaignType
    {
        [AttachBinderData("普通计划")]
        General = 0,
        [AttachBinderData("再营销计划")]
        Rmkt = 1,
        [AttachBinderData("混合再营销计划")]
        Mixed = 2
    }

    public enum ERmktPause
    {
        /// <summary>
        /// enable sits at 0, so a zero value reads as enabled rather than paused.
        /// </summary>
        [AttachBinderData("启用")]
        enable = 0,
        [AttachBinderData("暂停")]
        pause = 1
    }

    /// <summary>
    /// 预算
    /// </summary>
    public enum EBudgetType
    {
        /// <summary>
        /// Unlimited at 0 makes an unset budget type mean no limit.
        /// </summary>
        [AttachBinderData("不限制")]
        Unlimited = 0,
        [AttachBinderData("日预算")]
        Daily = 1,
        [AttachBinderData("周预算")]
        Week = 2,
    }
    /// <summary>
    /// 动态频控状态
    /// </summary>
    public enum EDynamicStatus
    {
        [AttachBinderData("开启")]
        Open = 0,
        [AttachBinderData("关闭")]
        Close = 1,
    }
    /// <summary>
    /// 出价偏好
    /// </summary>
    public enum EBidPrefer
    {
        /// <summary>
        /// Values start at 1, so a zero EBidPrefer matches no named preference; EShowProb below is
        /// numbered the same way.
        /// </summary>
        [AttachBinderData("计算机设备优先")]
        PC = 1,
        [AttachBinderData("移动设备优先")]
        Mobile = 2,
    }

    /// <summary>
    /// 显示方式
    /// </summary>
    public enum EShowProb
    {
        [AttachBinderData("优选")]
        Preferred = 1,
        [AttachBinderData("轮替")]
        Alternate = 2
    }
    /// <summary>
    /// 设备偏入
    /// </summary>
    public enum EDevicePreference
    {
        [AttachBinderData("全部设备")]
        integration = 0,
        [AttachBinderData("移动设备优先")]
        mobile = 1
    }
    /// <summary>
    /// 创意类型
    /// </summary>
    public enum ETemplateType
    {
        /// <summary>
        /// Idea is the only member, so any other integer cast to ETemplateType matches no named
        /// member.
        /// </summary>
        [AttachBinderData("普通创意")]
        Idea=0,
    }
    /// <summary>
    /// 平台
    /// </summary>
    public enum EAdPlatformOS
    {
        /// <summary>
        /// IOS, Android and Other take the single bits 1, 2 and 4, so the combined members below
        /// are their bitwise ORs: IOS_Android is 1|2 = 3, IOS_Other 1|4 = 5, Android_Other 2|4 = 6
        /// and IOS_Android_Other 7. A value includes Android when value &amp; Android is nonzero.
        /// </summary>
        [AttachBinderData("IOS")]
        IOS = 1,
        [AttachBinderData("Android")]
        Android = 2,
        [AttachBinderData("其他")]
        Other = 4,
        [AttachBinderData("IOS/Android")]
        IOS_Android = IOS | Android,
        [AttachBinderData("IOS/其他")]
        IOS_Other = IOS | Other,
        [AttachBinderData("Android/其他")]
        Android_Other = Android | Other,
        [AttachBinderData("IOS/Android/其他")]
        IOS_Android_Other = IOS | Android | Other
    }


    /// <summary>
    /// 匹配类型偏好
    /// </summary>
    public enum EKeywordMatchPrefer
    {
        /// <summary>
        /// 接受非同义匹配
        /// </summary>
        [AttachBinderData("接受")]
        accept = 0,
        /// <summary>
        /// 拒绝非同义匹配
        /// </summary>
        [AttachBinderData("拒绝")]
        reject = 1
    }
}
