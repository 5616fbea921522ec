using Editor.Domain.EditorDB;
using System;
using Pro.Common;
using Editor.Domain.Common;
using Editor.Domain.Config;
using App.Logging;

namespace Editor.BLL.ImportExport.Export
{
    public partial class ExportHelper
    {
            /// <summary>
            /// Maps one export column name to the display text of one keyword record. The column
            /// name must match a case label exactly, since the match is ordinal and case-sensitive.
            /// A null record yields an empty string, an unknown column also yields an empty string,
            /// and any exception is logged and yields null, so callers must handle both "" and
            /// null.
            /// </summary>
            public string Keyword_GetText(DBKey aKey, MKeyword aData, string aColumn)
            {
                try
                {
                    if (aData != null)
                    {
                        string aValue = "";
                        switch (aColumn)
                        {
                            //计划名称
                            case "计划名称":
                                aValue = aData.PName;
                                break;
                            //推广组名称
                            case "推广组名称":
                                aValue = aData.GName;
                                break;
                            //计划开启状态
                            case "计划开启状态":
                                aValue = aData.PPlanOnlineStatus.GetAttachBinderData();
                                break;
                            //组开启状态
                            case "推广组开启状态":
                                aValue = aData.GGroupOnlineStatus.GetAttachBinderData();
                                break;
                            //百度移动溢价比
                            case "百度移动溢价比(%)":
                                // The "#0.##" format drops trailing zeros, so a ratio of 120
                                // prints as "120%" and 1.5 prints as "1.5%".
                                aValue = aData.PPriceRatio.ToString("#0.##") + "%";
                                break;
#if EXPORTHELPER_KEYWORD_MOBILEPRICE
                            // MobilePrice: a keyword column no keyword table or model holds (another product's).
                            //移动出价
                            case "移动出价":
                                aValue = aData.MobilePrice.ToString("#0.00#");
                                break;
#endif
                            //计划Id
                            case "计划Id":
                                aValue = aData.PlanID.ToString();
                                break;
                            case "老计划ID":
                                // The old plan ID column is read from Tabs, not from PlanID.
                                aValue = aData.Tabs.ToString();
                                break;
                            //组Id
                            case "组Id":
                                aValue = aData.GroupID.ToString();
                                break;
                            //关键词ID
                            case "关键词ID":
                                aValue = aData.ID.ToString();
                                break;
                            //关键词
                            case "关键词":
                                aValue = aData.Word;
                                break;
                            //PC出价状况
                            case "PC出价状况":
                                // PC and mobile bid status share GetOnlineStatus, so both columns
                                // use the same status texts.
                                aValue = GetOnlineStatus(aData.OnlineStatus);
                                break;
                            //移动出价状况
                            case "移动出价状况":
                                aValue = GetOnlineStatus(aData.MobileOnlineStatus);
                                break;
                            //暂停推广状态
                            case "是否暂停推广":
                                aValue = GetPause(aData.Pause);
                                break;
                            //关键词出价(设置出价)
                            case "关键词出价":
                                // A keyword price of 0 means the keyword has no price of its own,
                                // so the group price GPrice is exported instead. The "#0.00#"
                                // format always shows two decimals and a third one only when it is
                                // non-zero. For example, 1.5 prints as "1.50" and 1.505 prints as
                                // "1.505".
                                aValue = aData.Price == 0 ? aData.GPrice.ToString("#0.00#") : aData.Price.ToString("#0.00#");
                                break;
                            //PC质量度
                            case "PC质量度":
                                aValue = aData.Quality.ToString();
                                break;
                            //移动端质量度
                            case "移动端质量度":
                                aValue = aData.MobileQuality.ToString();
                                break;
                            //匹配方式
                            case "匹配方式":
                                aValue = GetMatchType(aData.MatchType);
                                break;
                            //创意URL
                            case "创意URL":
                                aValue = aData.VisitUrl;
                                break;
                            //移动创意URL
                            case "移动创意URL":
                                aValue = aData.MobileVisitUrl;
                                break;
                            //移动排名
                            case "移动排名":
                                aValue = aData.RankMobile;
                                break;
                            //PC排名
                            case "PC排名":
                                aValue = aData.RankPC;
                                break;
                            //地域排名
                            case "全国(普通地域)":
                                aValue = aData.RankRegion;
                                break;
                            //上次排名时间
                            case "上次排名时间":
                                // RankTime (a DateTime) is formatted, and an unset time gives empty text.
                                aValue = aData.RankTime.ToString(DafaultValueConfig.LastRankTime);
                                aValue = aData.RankTime == default(DateTime) ? "" : aValue;
                                break;
                            //上次更新时间
                            case "上次更新时间":
                                // Unlike RankTime, LastUpdateTime has no empty-value check, so a
                                // default value is still printed as a date.
                                aValue = aData.LastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss");
                                break;
                            //预估PC首页最低价
                            case "预估PC首页最低价":
                                aValue = aData.PCLowestPrice.ToString("#0.00#");
                                break;
                            //PC预估前3位
                            case "PC预估前3位":
                                aValue = aData.PCLeftThreePrice.ToString("#0.00#");
                                break;
                            //PC预估前1位
                            case "PC预估前1位":
                                aValue = aData.PCLeftPrice.ToString("#0.00#");
                                break;
                            case "WordLength":
                                aValue = aData.WordLength.ToString();
                                break;
                            //pc平均排名
                            case "平均排名-PC":
                                // The "#0.0#" format keeps at least one decimal. For example, 3
                                // prints as "3.0" and 2.456 prints as "2.46".
                                aValue = aData.RAvgPosition.ToString("#0.0#");
                                break;
                            //移动平均排名
                            case "平均排名-移动":
                                aValue = aData.RMobileAvgPosition.ToString("#0.0#");
                                break;
                            //百度花费
                            case "百度花费":
                                aValue = aData.RCost.ToString("#0.00#");
                                break;
                            //百度点击
                            case "百度点击":
                                aValue = aData.RClick.ToString();
                                break;
                            //百度展现
                            case "百度展现":
                                // Impressions are printed with two fixed decimals, while clicks on
                                // the previous column use the default ToString with no fixed
                                // format.
                                aValue = aData.RImpression.ToString("0.00");
                                break;
                            //CPC
                            case "CPC":
                                aValue = aData.RCpc.ToString("#0.00#");
                                break;
                            //点击率
                            case "点击率":
                                if (aData.RCtr == 0)
                                {
                                    aValue = "--";
                                }
                                else
                                {
                                    // RCtr is stored scaled by MyTools.CtrMultiples; dividing by
                                    // it and multiplying by 100 gives a percentage. For example,
                                    // if CtrMultiples were 10000 and RCtr 250, ctr is 2.5 and the
                                    // text is "2.5%". Because 100 is applied after the division, a
                                    // non-integer result depends on the types of RCtr and
                                    // CtrMultiples, which this code does not fix.
                                    var ctr = aData.RCtr / MyTools.CtrMultiples*100;
                                    // Any non-zero rate under 0.01 percent would round to 0.00, so
                                    // it is shown as the fixed "too low" text rather than as "0%".
                                    // Negative values also land here.
                                    if (ctr < 0.01)
                                    {
                                        aValue = "点击率过低";
                                    }
                                    else
                                    {
                                        // Rounding through a "0.00" string and back to a double
                                        // drops trailing zeros when concatenated. For example,
                                        // 3.10 prints as "3.1%", not "3.10%".
                                        ctr = MyConvert.ToDouble(ctr.ToString("0.00"));
                                        // The percentage is capped at 100 so that a stored value
                                        // larger than one full rate never prints above "100%".
                                        if (ctr > 100)
                                        {
                                            ctr = 100;
                                        }
                                        aValue = ctr + "%";
                                    }
                                }
                                break;
                            //转化
                            case "转化":
                                aValue = aData.RConv.ToString("0.00");
                                break;
                            //转化成本
                            case "转化成本":
                                aValue = aData.RConvCost.ToString("0.00");
                                break;
                            case "咨询":
                                aValue = aData.RConversation.ToString("0.00");
                                break;
                            case "咨询Cost":
                                aValue = aData.RConversationCost.ToString("0.00");
                                break;
                            case "客户":
                                aValue = aData.RCustomer.ToString("0.00");
                                break;
                            case "客户Cost":
                                aValue = aData.RCustomerCost.ToString("0.00");
                                break;
                            case "留言":
                                aValue = aData.RMessage.ToString("0.00");
                                break;
                            case "留言Cost":
                                aValue = aData.RMessageCost.ToString("0.00");
                                break;
                            case "车次":
                                if (aData.RCar == 0)
                                {
                                    aValue = "--";
                                }
                                else
                                {
                                    // Unlike the click rate, this value is only divided by 100
                                    // with no CtrMultiples scaling and no cap at 100. If RCar is
                                    // an integral type, the division truncates before it becomes a
                                    // double. For example, 150 gives 1, not 1.5.
                                    double CarStr = (aData.RCar / 100);
                                    // Non-zero values that fall below 0.01 reuse the same "too
                                    // low" text as the click rate column.
                                    if (CarStr < 0.01)
                                    {
                                        aValue = "点击率过低";
                                    }
                                    else
                                    {
                                        CarStr = MyConvert.ToDouble(CarStr.ToString("0.00"));
                                        aValue = CarStr + "%";
                                    }
                                }
                                break;
                            case "留资":
                                if (aData.RWsr == 0)
                                {
                                    aValue = "--";
                                }
                                else
                                {
                                    // Same scale and rounding as the RCar branch. RWsr is divided
                                    // by 100 and not capped, and integral truncation applies if
                                    // RWsr is an integer.
                                    double RWsrStr = (aData.RWsr / 100);
                                    if (RWsrStr < 0.01)
                                    {
                                        aValue = "点击率过低";
                                    }
                                    else
                                    {
                                        RWsrStr = MyConvert.ToDouble(RWsrStr.ToString("0.00"));
                                        aValue = RWsrStr + "%";
                                    }
                                }
                                break;
                            case "TR":
                                if (aData.RItr == 0)
                                {
                                    aValue = "--";
                                }
                                else
                                {
                                    // Same scale and rounding as the RCar branch, applied to RItr.
                                    // Values below 0.01 show the "too low" text, and everything
                                    // else shows a percentage with up to two decimals.
                                    double RItrStr = (aData.RItr / 100);
                                    if (RItrStr < 0.01)
                                    {
                                        aValue = "点击率过低";
                                    }
                                    else
                                    {
                                        RItrStr = MyConvert.ToDouble(RItrStr.ToString("0.00"));
                                        aValue = RItrStr + "%";
                                    }
                                }
                                break;
                            case "预留数据1":
                                // The first two reserved fields use the default ToString, while
                                // reserved fields 3 to 6 are fixed to two decimals.
                                aValue = aData.RReserved1.ToString();
                                break;
                            case "预留数据2":
                                aValue = aData.RReserved2.ToString();
                                break;
                            case "预留数据3":
                                aValue = aData.RReserved3.ToString("0.00");
                                break;
                            case "预留数据4":
                                aValue = aData.RReserved4.ToString("0.00");
                                break;
                            case "预留数据5":
                                aValue = aData.RReserved5.ToString("0.00");
                                break;
                            case "预留数据6":
                                aValue = aData.RReserved6.ToString("0.00");
                                break;
                            case "点击微聊":
                                aValue = aData.RClickwx.ToString("0.00");
                                break;
                            case "点击微聊（对话窗口）":
                                aValue = aData.RClickwxCost.ToString("0.00");
                                break;
                            case "点击微聊（聊天按钮）":
                                aValue = aData.RClickbtnwx.ToString("0.00");
                                break;
                            case "点击微聊（聊天按钮）Cost":
                                aValue = aData.RClickbtnwxCost.ToString("0.00");
                                break;
                            case "复制微信":
                                aValue = aData.RCopywx.ToString("0.00");
                                break;
                            case "复制微信Cost":
                                aValue = aData.RCopywxCost.ToString("0.00");
                                break;
                            case "打开微聊":
                                aValue = aData.ROpenwx.ToString("0.00");
                                break;
                            case "打开微聊Cost":
                                aValue = aData.ROpenwxCost.ToString("0.00");
                                break;
                            case "表单提交":
                                aValue = aData.RSubmit.ToString("0.00");
                                break;
                            case "表单提交Cost":
                                aValue = aData.RSubmitCost.ToString("0.00");
                                break;
                            case "点击电话":
                                aValue = aData.RPhone.ToString("0.00");
                                break;
                            case "点击电话Cost":
                                aValue = aData.RPhoneCost.ToString("0.00");
                                break;
                            case "应用下载":
                                aValue = aData.RDownload.ToString("0.00");
                                break;
                            case "应用下载Cost":
                                aValue = aData.RDownloadCost.ToString("0.00");
                                break;
                            case "应用注册":
                                aValue = aData.RRegister.ToString("0.00");
                                break;
                            case "应用注册Cost":
                                aValue = aData.RRegisterCost.ToString("0.00");
                                break;
                            case "应用登录":
                                aValue = aData.RLogin.ToString("0.00");
                                break;
                            case "应用登录Cost":
                                aValue = aData.RLoginCost.ToString("0.00");
                                break;
                            case "在线获取电话":
                                aValue = aData.RConsulting.ToString("0.00");
                                break;
                            case "在线获取电话Cost":
                                aValue = aData.RConsultingCost.ToString("0.00");
                                break;
                            case "添加购物车":
                                aValue = aData.RCart.ToString("0.00");
                                break;
                            case "添加购物车Cost":
                                aValue = aData.RCartCost.ToString("0.00");
                                break;
                            case "提交订单/预订单":
                                aValue = aData.ROrder.ToString("0.00");
                                break;
                            case "下单成本Cost":
                                aValue = aData.ROrderCost.ToString("0.00");
                                break;
                            case "支付宝/in-app订阅":
                                aValue = aData.RPayment.ToString("0.00");
                                break;
                            case "支付宝/in-appCost":
                                aValue = aData.RPaymentCost.ToString("0.00");
                                break;
                            case "预约报名":
                                aValue = aData.RSignup.ToString("0.00");
                                break;
                            case "预约报名Cost":
                                aValue = aData.RSignupCost.ToString("0.00");
                                break;
                            case "活动":
                                aValue = aData.RActivity.ToString("0.00");
                                break;
                            case "活动Cost":
                                aValue = aData.RActivityCost.ToString("0.00");
                                break;
                            case "点击拨打按钮":
                                aValue = aData.RTconv1.ToString("0.00");
                                break;
                            case "点击拨打按钮Cost":
                                aValue = aData.RTconv1Cost.ToString("0.00");
                                break;
                            case "发送短信":
                                aValue = aData.RTconv2.ToString("0.00");
                                break;
                            case "发送短信Cost":
                                aValue = aData.RTconv2Cost.ToString("0.00");
                                break;
                            case "发送邮件":
                                aValue = aData.RTconv3.ToString("0.00");
                                break;
                            case "发送邮件Cost":
                                aValue = aData.RTconv3Cost.ToString("0.00");
                                break;
                            case "扫码微聊":
                                aValue = aData.RScanwx.ToString("0.00");
                                break;
                            case "扫码微聊Cost":
                                aValue = aData.RScanwxCost.ToString("0.00");
                                break;
                        }
                        return aValue;
                    }
                    return "";
                }
                catch (Exception ex)
                {
                    // The exception is logged, and null is returned so that a failure can be told
                    // apart from the empty string returned for an unknown column.
                    LogContext.GetLogger().Print.Error(ex);
                    return null;
                }
            }
    }
}
