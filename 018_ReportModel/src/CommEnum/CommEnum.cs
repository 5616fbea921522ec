/*
 * Defines three enums used by report and editor code. EDBType picks which report or editor
 * database a read targets, and EDeviceType names device scopes. EOnlineStatus puts status codes
 * for accounts and for each ad element level into one integer space. Most members carry an
 * AttachBinderData label with their Chinese display text. EOnlineStatus gives each level its own
 * numeric band, so one int can hold any level's status without collisions, though labels such as
 * 有效 repeat across bands.
 */
using Pro.Common;

namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 数据库取数类型
    /// </summary>
    public enum EDBType
    {
        /// <summary>
        /// Only AccountRpt has an explicit value, and each later member counts up from it, so
        /// PlanRpt is 1 and XMage is 15; inserting a member in the middle shifts every stored
        /// number after it.
        /// </summary>
        [AttachBinderData("账户报告数据库")]
        AccountRpt = 0,
        [AttachBinderData("计划报告数据库")]
        PlanRpt,
        [AttachBinderData("组报告数据库")]
        GroupRpt,
        [AttachBinderData("关键词报告数据库")]
        KeywordRpt,
        [AttachBinderData("创意报告数据库")]
        IdeaRpt,
        [AttachBinderData("子链报告数据库")]
        SublinkRpt,
        [AttachBinderData("搜索词报告数据库")]
        QuerywordRpt,
        [AttachBinderData("无效点击报告数据库")]
        InvalidClickRpt,
        [AttachBinderData("地域报告数据库")]
        RegionRpt,
        [AttachBinderData("撞线报告数据库")]
        HitlineRpt,
        [AttachBinderData("报告管理数据库")]
        ReportClient,
        [AttachBinderData("质量度数据库")]
        KeywordQuality,
        /// <summary>
        /// FengwuRpt is 12 by that count, and the editor-side EditorDB, AccountDB and XMage below
        /// take 13, 14 and 15.
        /// </summary>
        [AttachBinderData("凤舞报告数据库")]
        FengwuRpt,
        /// <summary>
        /// 编辑器数据库（编辑器使用）
        /// </summary>
        [AttachBinderData("编辑器数据库")]
        EditorDB,
        /// <summary>
        /// 账户数据库（编辑器使用）
        /// </summary>
        [AttachBinderData("账户数据库")]
        AccountDB,
        /// <summary>
        /// 分钟报告（同账户实时报告的账户）
        /// </summary>
        [AttachBinderData("分钟报告")]
        XMage,
    }
    /// <summary>
    /// 设备类型
    /// </summary>
    public enum EDeviceType
    {
        /// <summary>
        /// 计算机
        /// </summary>
        [AttachBinderData("计算机")]
        PC = 0,
        /// <summary>
        /// 移动设备
        /// </summary>
        [AttachBinderData("移动设备")]
        Mobile = 1,
        /// <summary>
        /// 全部类型
        /// </summary>
        [AttachBinderData("全部设备")]
        All = 2,
        /// <summary>
        /// 电视+计算机
        /// </summary>
        TvAndPc = 3,
    }
    /// <summary>
    /// 不同设备的报告状态，账户报告少了预算状态
    /// </summary>
    public enum EOnlineStatus
    {
        #region 信息栏
        /// <summary>
        /// None is 9999 rather than 0 because 0 already belongs to NotAudit, so
        /// default(EOnlineStatus), as held by an unset field, reads as NotAudit, not None.
        /// </summary>
        [AttachBinderData("-")]
        None = 9999,
        /// <summary>
        /// The 10000 to 10003 band holds login and quota problems, kept apart from every account
        /// and element status value.
        /// </summary>
        [AttachBinderData("登录授权过期")]
        TokenExpire = 10000,
        [AttachBinderData("配额不足")]
        NotEnoughQuota = 10001,
        [AttachBinderData("未登录")]
        NotLogin = 10002,
        [AttachBinderData("登录异常")]
        LoginError = 10003,
        #endregion
        /// <summary>
        /// Account statuses run from -7 to 2 and are declared out of numeric order (Reject -3 comes
        /// before NotRecharge -2); every value is explicit, so reordering these lines changes
        /// nothing.
        /// </summary>
        [AttachBinderData("已审核")]
        Audit = 1,
        [AttachBinderData("未审核账户")]
        NotAudit = 0,
        [AttachBinderData("未填写信息")]
        EmptyInformation = -1,
        [AttachBinderData("余额不足")]
        OutBalance = 2,
        [AttachBinderData("被拒绝")]
        Reject = -3,
        [AttachBinderData("未充值")]
        NotRecharge = -2,
        [AttachBinderData("账户关闭")]
        Close = -4,
        [AttachBinderData("待分配审核")]
        Wait = -5,
        [AttachBinderData("账户被删除")]
        Delete = -6,
        [AttachBinderData("待销售确认")]
        NotConfirmation = -7,

        #region  计划层级
        /// <summary>
        /// Plan statuses take the 200 band: 200 means effective, and 201 to 205 give the reasons a
        /// plan is not serving, such as pause, budget, date or schedule.
        /// </summary>
        [AttachBinderData("有效")]
        Plan_Effective = 200,
        [AttachBinderData("暂停投放")]
        Plan_PlanPause = 201,
        [AttachBinderData("搜索推广预算不足")]
        Plan_AccountBudgetNotEnough = 202,
        [AttachBinderData("推广计划预算不足")]
        Plan_PlanBudgetNotEnough = 203,
        [AttachBinderData("非投放日期")]
        Plan_NotinDate = 204,
        [AttachBinderData("非投放时段")]
        Plan_NotinSchedule = 205,
        #endregion

        #region 组
        /// <summary>
        /// Group statuses take the 300 band; 302 marks a group stopped because its plan is paused,
        /// kept apart from the group's own pause at 301.
        /// </summary>
        [AttachBinderData("有效")]
        Group_Effective = 300,
        [AttachBinderData("暂停投放")]
        Group_GroupPause = 301,
        [AttachBinderData("推广计划暂停")]
        Group_PlanPause = 302,
        #endregion

        #region 关键词
        /// <summary>
        /// Keyword statuses take the 400 band; the label 有效 is the same text as at 200, 300, 500
        /// and others, so a label alone cannot map back to one member.
        /// </summary>
        [AttachBinderData("有效")]
        Keyword_Effective = 400,
        [AttachBinderData("暂停")]
        Keyword_Pause = 401,
        [AttachBinderData("待审核")]
        Keyword_Pending = 402,
        [AttachBinderData("审核中")]
        Keyword_Auditing = 403,
        [AttachBinderData("审核拒绝")]
        Keyword_Reject = 404,
        [AttachBinderData("搜索无效")]
        Keyword_Searchinvalid = 405,
        /// <summary>
        /// Mobile keyword statuses sit 50 above the band start, at 450 to 452, so they stay inside
        /// the keyword hundred.
        /// </summary>
        [AttachBinderData("移动有效")]
        KeywordMobile_Pass = 450,
        [AttachBinderData("移动审核拒绝")]
        KeywordMobile_Reject = 451,
        [AttachBinderData("移动搜索无效")]
        KeywordMobile_InEffective = 452,
        #endregion

        #region 创意
        /// <summary>
        /// Creative statuses use the 500 band, with 500 to 504 for the general states.
        /// </summary>
        [AttachBinderData("有效")]
        Idea_Effective = 500,
        [AttachBinderData("暂停投放")]
        Idea_Pause = 501,
        [AttachBinderData("待审核")]
        Idea_Pending = 502,
        [AttachBinderData("修改待审核")]
        Idea_EditPending = 503,
        [AttachBinderData("审核拒绝")]
        Idea_Reject = 504,

        /// <summary>
        /// Mobile creative statuses start at 550, the same +50 offset used for keywords; 553 marks
        /// a creative with no mobile URL.
        /// </summary>
        [AttachBinderData("移动有效")]
        IdeaMobile_Pass = 550,
        [AttachBinderData("移动审核拒绝")]
        IdeaMobile_Reject = 551,
        [AttachBinderData("移动待审核")]
        IdeaMobile_Pending = 552,
        [AttachBinderData("移动URL未填写")]
        IdeaMobile_NoMobileUrl = 553,
        [AttachBinderData("移动修改待审核")]
        IdeaMobile_UpdatePending = 554,

        #endregion

        #region 子链
        /// <summary>
        /// Sublink statuses use the 600 band, with 600 to 604 in the same order as the creative
        /// states.
        /// </summary>
        [AttachBinderData("有效")]
        Sublink_Effective = 600,
        [AttachBinderData("暂停投放")]
        Sublink_Pause = 601,
        [AttachBinderData("待审核")]
        Sublink_Pending = 602,
        [AttachBinderData("审核拒绝")]
        Sublink_Reject = 603,
        [AttachBinderData("修改待审核")]
        Sublink_EditPending = 604,
        /// <summary>
        /// 605 is the sublink case where the plan level has not turned the feature on; image, phone
        /// and Fengwu use the same 05 suffix in 705, 805 and 905.
        /// </summary>
        [AttachBinderData("计划层级比翼广告未开启")]
        Sublink_NotStart = 605,
        #endregion

        #region 图片
        /// <summary>
        /// Image statuses use the 700 band, laid out exactly like the sublink codes.
        /// </summary>
        [AttachBinderData("有效")]
        Image_Effective = 700,
        [AttachBinderData("暂停投放")]
        Image_Pause = 701,
        [AttachBinderData("待审核")]
        Image_Pending = 702,
        [AttachBinderData("审核拒绝")]
        Image_Reject = 703,
        [AttachBinderData("修改待审核")]
        Image_EditPending = 704,
        [AttachBinderData("计划层级比翼广告未开启")]
        Image_NotStart = 705,
        #endregion

        #region 电话
        /// <summary>
        /// Phone statuses use the 800 band in a different order from sublinks and images: reject is
        /// 801 and pause is 804, so the same offset does not mean the same state across bands.
        /// </summary>
        [AttachBinderData("有效")]
        Phone_Passed = 800,
        [AttachBinderData("审核拒绝")]
        Phone_Reject = 801,
        [AttachBinderData("待审核")]
        Phone_Waiting = 802,
        [AttachBinderData("修改待审核")]
        Phone_InEffective = 803,
        [AttachBinderData("暂停投放")]
        Phone_Pause = 804,
        [AttachBinderData("计划层级比翼广告未开启")]
        Phone_NotStart = 805,
        #endregion
        #region 凤舞
        /// <summary>
        /// Fengwu statuses use the 900 band, matching phone for 900 to 902 but with pause at 903
        /// and edit pending at 904.
        /// </summary>
        [AttachBinderData("有效")]
        FengWu_Passed = 900,
        [AttachBinderData("审核拒绝")]
        FengWu_Reject = 901,
        [AttachBinderData("待审核")]
        FengWu_Waiting = 902,
        [AttachBinderData("暂停投放")]
        FengWu_Pause = 903,
        [AttachBinderData("修改待审核")]
        FengWu_EditPending = 904,
        [AttachBinderData("计划层级比翼广告未开启")]
        FengWu_NotStart = 905,
        #endregion
        #region 高级样式（模板），编辑器使用
        /// <summary>
        /// 高级样式有效
        /// </summary>
        [AttachBinderData("有效")]
        Template_Effective = 1000,
        /// <summary>
        /// 未上线：本地新建或复制、尚未上传的数据
        /// </summary>
        [AttachBinderData("未上线")]
        Offline = 1001,
        #endregion

        #region 账户下载（账户文件的状态码，OnlineDataMapper）
        /// <summary>
        /// Account download codes continue right after Offline, numbered 1002 to 1064 in
        /// alphabetical name order, and none has a display label; a new code needs 1065 or above,
        /// since slotting it in by name would reuse an existing value.
        /// </summary>
        ACTIVE = 1002,
        ACTIVE_Stop_Promotion = 1003,
        DefaultPlanEmpty = 1004,
        DefaultPlanOverride0 = 1005,
        DefaultPlanOverride1 = 1006,
        DefaultPlanOverride2 = 1007,
        DefaultPlanOverride3 = 1008,
        DefaultPlanOverride4 = 1009,
        DefaultPlanStatus1 = 1010,
        DefaultPlanStatus2 = 1011,
        DefaultPlanStatus3 = 1012,
        DefaultPlanStatus4 = 1013,
        DefaultPlanStatus5 = 1014,
        EXCEED_BUDGET = 1015,
        KeyWordEmpty = 1016,
        KeywordStatus0 = 1017,
        KeywordStatus2 = 1018,
        KeywordStatusMinus1 = 1019,
        KeywordStatusMinus2 = 1020,
        KeywordStatusMinus3 = 1021,
        KeywordStatusMinus4 = 1022,
        KeywordStatusMinus5 = 1023,
        KeywordStatusMinus6 = 1024,
        KeywordStatusMinus7 = 1025,
        NegativeWordEmpty = 1026,
        NegativeWordStatus1 = 1027,
        NegativeWordStatus2 = 1028,
        OnlineStatus1 = 1029,
        OnlineStatus2 = 1030,
        OnlineStatus3 = 1031,
        OnlineStatusDefault = 1032,
        PAUSE_OTHER = 1033,
        PAUSE_SELF = 1034,
        PlanEmpty = 1035,
        PlanOfTimeEmpty = 1036,
        PlanOfTimeStatus1 = 1037,
        PlanOfTimeStatus2 = 1038,
        PlanOfTimeStatus3 = 1039,
        PlanOfTimeStatus4 = 1040,
        PlanOfTimeStatus5 = 1041,
        PlanOverride0 = 1042,
        PlanOverride1 = 1043,
        PlanOverride2 = 1044,
        PlanOverride3 = 1045,
        PlanOverride4 = 1046,
        PlanOverride5 = 1047,
        PlanStatus1 = 1048,
        PlanStatus2 = 1049,
        PlanStatus3 = 1050,
        PlanStatus4 = 1051,
        PlanStatus5 = 1052,
        RegionEmpty = 1053,
        RegionStatus1 = 1054,
        RegionStatus2 = 1055,
        RegionStatus3 = 1056,
        RegionStatus4 = 1057,
        RegionStatus5 = 1058,
        UnitEmpty = 1059,
        UnitStatus1 = 1060,
        UnitStatus2 = 1061,
        UnitStatus3 = 1062,
        UnitStatus4 = 1063,
        /// <summary>
        /// UnitStatus5 at 1064 ends the run; no member uses the values from here up to None at
        /// 9999.
        /// </summary>
        UnitStatus5 = 1064,
        #endregion
    }
}
