/*
 * Names report date ranges, from None through preset spans to Custom; each member carries an
 * AttachBinderData label, and implicit values run 0 to 10 in declaration order.
 */
using Pro.Common;
using System.ComponentModel;

namespace Editor.Domain.CommEnum
{
    public enum EReportDateType
    {
        [AttachBinderData("无")]
        None,
        [AttachBinderData("今天")]
        Today,
        [AttachBinderData("昨天")]
        Yesterday,
        [AttachBinderData("最近三天")]
        LastThreeDay,
        [AttachBinderData("最近七天")]
        LastSevenDay,
        [AttachBinderData("最近三十天")]
        LastThirtyDay,
        [AttachBinderData("本周")]
        CurrentWeek,
        [AttachBinderData("本月")]
        CurrentMonth,
        [AttachBinderData("上周")]
        LastWeek,
        [AttachBinderData("上月")]
        LastMonth,
        [AttachBinderData("自定义")]
        Custom
    }
}
