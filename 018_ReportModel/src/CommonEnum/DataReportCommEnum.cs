using Pro.Common;

namespace Report.Model.CommonEnum
{
    /// <summary>
    /// 账户查询范围
    /// </summary>
    public enum AccountSearchItemType
    {
        /// <summary>
        /// Scope of accounts a query covers; All is zero, so an unset value means every account.
        /// </summary>
        All = 0,//全部
        /// <summary>
        /// Custom carries no label and no comment here.
        /// </summary>
        Custom = 1,
        /// <summary>
        /// Agent covers all sub-accounts under the current account.
        /// </summary>
        Agent = 2,//所有子账户
    }
    /// <summary>
    /// 日期类型
    /// </summary>
    public enum EDateType
    {
        /// <summary>
        /// Zero is an explicit unknown type so an unset date type is not read as a month report.
        /// </summary>
        [AttachBinderData("未知")]
        None = 0,
        /// <summary>
        /// Month, week and custom are fixed at 1, 2 and 3; keep these numbers stable when adding
        /// types.
        /// </summary>
        [AttachBinderData("月报")]
        Month = 1,
        /// <summary>
        /// Week report.
        /// </summary>
        [AttachBinderData("周报")]
        Week = 2,
        /// <summary>
        /// A custom range needs its start and end dates supplied separately.
        /// </summary>
        [AttachBinderData("自定义日期")]
        Custom = 3,
    }
    /// <summary>
    /// Showcase ad formats numbered from 1 with no zero member, so a default (zero) value of this
    /// type matches no named format. Values run 1 to 36 without gaps; append new formats at 37.
    /// </summary>
    public enum EFengwuType
    {
        /// <summary>
        ///  凤舞橱窗 pc
        /// </summary>
        [AttachBinderData("凤舞橱窗")]
        Windows = 1,
        /// <summary>
        /// 凤舞导航
        /// </summary>
        [AttachBinderData("凤舞导航")]
        Guides = 2,
        /// <summary>
        /// 凤舞长子链
        /// </summary>
        [AttachBinderData("凤舞长子链")]
        Links = 3,
        /// <summary>
        /// 凤舞列表
        /// </summary>
        [AttachBinderData("凤舞列表")]
        Lists = 4,
        /// <summary>
        ///  凤舞短子链 pc
        /// </summary>
        [AttachBinderData("凤舞短子链")]
        PCShortSublinks = 5,
        /// <summary>
        ///  凤舞移动短子链
        /// </summary>
        [AttachBinderData("凤舞移动短子链")]
        MobileShortSublinks = 6,
        /// <summary>
        ///  凤舞短导航
        /// </summary>
        [AttachBinderData("凤舞短导航")]
        ShortGuides = 7,
        /// <summary>
        ///  图文子链
        /// </summary>
        [AttachBinderData("图文子链")]
        CssSublink = 8,
        /// <summary>
        /// 图文子链寻客
        /// </summary>
        [AttachBinderData("图文子链寻客")]
        CssSublinkLook = 9,
        /// <summary>
        /// 凤舞图文
        /// </summary>
        [AttachBinderData("凤舞图文")]
        FengwuCss = 10,
        /// <summary>
        /// 图文寻客
        /// </summary>
        [AttachBinderData("图文寻客")]
        CssLook = 11,
        /// <summary>
        /// 图文长子链
        /// </summary>
        [AttachBinderData("图文长子链")]
        CssLink = 12,
        /// <summary>
        /// 图文子链橱窗
        /// </summary>
        [AttachBinderData("图文子链橱窗")]
        CssWindows = 13,
        /// <summary>
        /// 橱窗子链
        /// </summary>
        [AttachBinderData("橱窗子链")]
        WindowsLink = 14,
        /// <summary>
        /// 凤舞子链
        /// </summary>
        [AttachBinderData("凤舞子链")]
        FengwuLinks = 15,
        /// <summary>
        /// 图文子链课程直达
        /// </summary>
        [AttachBinderData("图文子链课程直达")]
        PictureTextChain = 16,
        /// <summary>
        /// 图文导航
        /// </summary>
        [AttachBinderData("图文导航")]
        PictureTextNavigation = 17,
        /// <summary>
        /// 课程直达
        /// </summary>
        [AttachBinderData("课程直达")]
        CourseDirect = 18,
        /// <summary>
        /// 图文子链导航
        /// </summary>
        [AttachBinderData("图文子链导航")]
        PictureTextChainNavigation = 19,
        /// <summary>
        /// 图文课程直达
        /// </summary>
        [AttachBinderData("图文课程直达")]
        DirectAccessGraphicCourses = 20,
        /// <summary>
        /// 橱窗长子链
        /// </summary>
        [AttachBinderData("橱窗长子链")]
        WindowsLongLink = 21,
        /// <summary>
        /// 移动子链
        /// </summary>
        [AttachBinderData("移动子链")]
        MobileLink = 22,
        /// <summary>
        /// 商品文本列表
        /// </summary>
        [AttachBinderData("商品文本列表")]
        ProductTextList = 23,
        /// <summary>
        /// 移动长子链
        /// </summary>
        [AttachBinderData("移动长子链")]
        MoveLongChain = 24,
        /// <summary>
        /// 移动图文
        /// </summary>
        [AttachBinderData("移动图文")]
        MobileGraphic = 25,
        /// <summary>
        /// 图文问答长子链
        /// </summary>
        [AttachBinderData("图文问答长子链")]
        GraphicAnswwerLongLink = 26,
        /// <summary>
        /// 移动橱窗
        /// </summary>
        [AttachBinderData("移动橱窗")]
        MobileWindow = 27,
        /// <summary>
        /// 图文问答导航
        /// </summary>
        [AttachBinderData("图文问答导航")]
        PictureTextAnswerNavigation = 28,
        /// <summary>
        /// 问答橱窗
        /// </summary>
        [AttachBinderData("问答橱窗")]
        AnswerWindow = 29,
        /// <summary>
        /// 移动导航
        /// </summary>
        [AttachBinderData("移动导航")]
        MobileNevigation = 30,
        /// <summary>
        /// 问答长子链
        /// </summary>
        [AttachBinderData("问答长子链")]
        AnswerLongLink = 31,
        /// <summary>
        /// 移动问答
        /// </summary>
        [AttachBinderData("移动问答")]
        MobileAnswer = 32,
        /// <summary>
        /// 图文问答
        /// </summary>
        [AttachBinderData("图文问答")]
        GraphicAnswer = 33,
        /// <summary>
        /// 图文导航橱窗
        /// </summary>
        [AttachBinderData("图文导航橱窗")]
        GraphicNevigationWindow = 34,

        /// <summary>
        /// 导航橱窗
        /// </summary>
        [AttachBinderData("导航橱窗")]
        NevigationWindow = 35,
        /// <summary>
        /// 问答导航
        /// </summary>
        [AttachBinderData("问答导航")]
        AnswerNavigation = 36,
    }
}
