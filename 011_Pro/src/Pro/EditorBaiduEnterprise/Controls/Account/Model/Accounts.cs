/*
 * Defines enums for alert kinds, account states, value units and report columns; most members
 * carry an AttachBinderDataAttribute with a Chinese label, and the only ones without one are
 * EAlerts.None and both EUnit members.
 */
using System.Windows;

namespace Pro.EditorBaiduEnterprise.Controls.Account.Model
{
    using Common = Pro.Common;
    /// <summary>
    /// Members take implicit values by position, from AccountStates = 0 to None = 7, so reordering
    /// them changes their numbers.
    /// </summary>
    public enum EAlerts
    {
       
        [Common.AttachBinderDataAttribute("账户状态")] AccountStates, //账户状态
        [Common.AttachBinderDataAttribute("账户余额")]Balance, //余额提醒
        [Common.AttachBinderDataAttribute("每日预算")]Budge, //每天预算达到上限提醒
        [Common.AttachBinderDataAttribute("可推广时间")]AvailableDays,//账户可用时间推广时间提醒
        [Common.AttachBinderDataAttribute("展现")]Impression, //展示
        [Common.AttachBinderDataAttribute("点击")]Click, //点击
        [Common.AttachBinderDataAttribute("消耗")]Cost ,//消费
        None//无提醒 
    }

    //账户的大概状态
    public enum EAccountAlert
    {
        /// <summary>
        /// None through OutDays take implicit values 0 to 7, so inserting a member before OutDays
        /// would shift them and could collide with the explicit 8.
        /// </summary>
        [Common.AttachBinderDataAttribute("--")] None, //无提醒,
        [Common.AttachBinderDataAttribute("正常")] Normal, //正常状态
        [Common.AttachBinderDataAttribute("账户余额不足")] OutBalance, //余额不足
        [Common.AttachBinderDataAttribute("每日预算不足")] OutBudge, //每日预算不足
        [Common.AttachBinderDataAttribute("消耗突增")] CostIncrease, //消耗突增
        [Common.AttachBinderDataAttribute("点击突增")] ClickIncrease, //点击突增
        [Common.AttachBinderDataAttribute("展示突增")] ImpressionIncrease, //展示突增
        [Common.AttachBinderDataAttribute("可推广天数不足")] OutDays, //可推广天数不足
        /// <summary>
        /// These two are set far above the other members, so they never overlap the 0 to 19 range.
        /// </summary>
        [Common.AttachBinderDataAttribute("登录授权过期")] TokenExpire = 10000, //登录授权过期
        [Common.AttachBinderDataAttribute("配额不足")] NotEnoughQuota = 10001, //配额不足

        /// <summary>
        /// The explicit numbering continues from OutDays = 7 even though these members are declared
        /// after NotEnoughQuota, keeping every value in the enum distinct.
        /// </summary>
        [Common.AttachBinderDataAttribute("未审核账户")] NotAudit = 8, //状态异常，未审核
        [Common.AttachBinderDataAttribute("未填写信息")] EmptyInformation = 9, //未填写备案信息
        [Common.AttachBinderDataAttribute("未通过审核")] Reject = 10, //账户未通过审核
        [Common.AttachBinderDataAttribute("未充值")] NotRecharge = 11, //账户未充值
        [Common.AttachBinderDataAttribute("账户关闭")] Close = 12, //账户关闭
        [Common.AttachBinderDataAttribute("审核中")] Wait = 13, //账户审核中
        [Common.AttachBinderDataAttribute("账户被删除")] Delete = 14, //账户被删除
        [Common.AttachBinderDataAttribute("待销售确认")] NotConfirmation = 15, //待销售确认
        [Common.AttachBinderDataAttribute("被禁用")] Account_Banned = 16, //账户被禁用
        [Common.AttachBinderDataAttribute("未交开户金")] Account_UnPay = 17, //账户未交开户金
        [Common.AttachBinderDataAttribute("余额为0")] Account_BalanceIsZero = 18, //账户余额为0
        [Common.AttachBinderDataAttribute("预算不足")] Account_BudgetNotEnough = 19 //账户预算不足
    }

    public enum EUnit
    {
        Percent,//百分比
        ActualUnit//实际消费单位,如差异量
    }
    /// <summary>
    /// Members are numbered 0 to 4 in declaration order, with Cost = 0 and Ctr = 4.
    /// </summary>
    public enum EReportColumn
    {
        [Common.AttachBinderDataAttribute("消耗")] Cost, //消耗
        [Common.AttachBinderDataAttribute("点击")] Click,//点击
        [Common.AttachBinderDataAttribute("展示")] Impression, //展示
        [Common.AttachBinderDataAttribute("点击均价")] Cpc, //点击均价
        [Common.AttachBinderDataAttribute("点击率")] Ctr, //点击率
    }
}
