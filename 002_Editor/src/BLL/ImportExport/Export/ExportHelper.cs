/*
 * Turns one field of a promotion group record into the text for one export table cell, choosing
 * the field by the exact Chinese column header passed in. A single switch maps each known header
 * to a property of the record. Plain numbers are formatted with two decimals and the modification
 * time as year/month/day. Statuses, the pause flag and negative word lists go through the
 * GetAttachBinderData, GetOnlineStatus, GetPause and NegativeWordsToString helpers. Rate columns
 * get their own zero, minimum and rounding handling. The caller can get text, an empty string
 * (null record or unknown header) or null (an exception was logged).
 */
using System;
using Pro.Common;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using App.Logging;
namespace Editor.BLL.ImportExport.Export {
    public partial class ExportHelper {
        /// <summary>
        /// aKey is used only by the two negative-word columns, where it is forwarded to
        /// NegativeWordsToString. aColumn must match a case label character for character, because
        /// there is no default branch and no normalising of spaces or dashes.
        /// </summary>
        public string Group_GetText(DBKey aKey,MGroup aData,string aColumn) {
            try {
                // A missing record gives an empty cell rather than null, so null from this method
                // always means an exception was caught and logged below.
                if (null == aData ) {
                    return "";
                }
                // This stays empty when aColumn matches no case, so an unknown header exports as a
                // blank cell rather than failing.
                string strTextData = "";
                switch (aColumn) {
                    ///表格列名， "账户名称", 
                    case "账户名称":
                        strTextData = aData.PName; 
                        break;
                    ///表格列名， "推广状态", 
                    case "推广状态":
                        // The online status enum value is turned into text by
                        // EnumExtensions.GetAttachBinderData rather than by the local
                        // GetOnlineStatus helper used for the material status column.
                        strTextData = EnumExtensions.GetAttachBinderData(aData.PPlanOnlineStatus); 
                        break;
                    ///表格列名， "计划ID", 
                    case "计划ID":
                        strTextData = aData.PlanID.ToString(); 
                        break;
                    ///表格列名， "推广组ID", 
                    case "推广组ID":
                        strTextData = aData.ID.ToString(); 
                        break;
                    ///表格列名， "推广组名称", 
                    case "推广组名称":
                        strTextData = aData.Name; 
                        break;
                    ///表格列名， "物料启用状态" 
                    case "物料启用状态":
                        strTextData = GetOnlineStatus(aData.OnlineStatus); 
                        break;
                    ///表格列名， "批量暂停/恢复推广", 
                    case "批量暂停/恢复推广":
                        strTextData = GetPause(aData.Pause); 
                        break;
                    ///表格列名， "基础出价", 
                    case "基础出价":
                        // The "F02" format always gives two decimals in the current culture, so
                        // 3.5 becomes "3.50" and 12 becomes "12.00".
                        strTextData = aData.Price.ToString("F02"); 
                        break;
                    ///表格列名， "批量编辑否定词", 
                    case "批量编辑否定词":
                        // Both negative-word columns share NegativeWordsToString and differ only
                        // in which list they pass. The key is forwarded with the list.
                        strTextData = NegativeWordsToString(aKey, aData.Negative); 
                        break;
                    ///表格列名， "批量编辑精确否定词", 
                    case "批量编辑精确否定词":
                        strTextData = NegativeWordsToString(aKey, aData.ExactNegative); 
                        break;
                    ///表格列名， "修改时间", 
                    case "修改时间":
                        // In a custom .NET format, "/" is the culture's date separator, and "M"
                        // and "d" drop leading zeros. Month 3, day 7 therefore ends in "3/7" when
                        // the separator is a slash.
                        strTextData = aData.LastUpdateTime.ToString("yyyy/M/d"); 
                        break;
                    ///表格列名， "推广组-花费", 
                    case "推广组-花费":
                        strTextData = aData.RCost.ToString("F02"); 
                        break;
                    ///表格列名， "推广组-点击量", 
                    case "推广组-点击量":
                        // Clicks are written with the default ToString, so no fixed decimals are
                        // added. Impressions in the next case do get two decimals.
                        strTextData = aData.RClick.ToString(); 
                        break;
                    ///表格列名， "推广组-展现量", 
                    case "推广组-展现量":
                        strTextData = aData.RImpression.ToString("F02"); 
                        break;
                    ///表格列名， "推广组-平均点击价格", 
                    case "推广组-平均点击价格":
                        strTextData = aData.RCpc.ToString("F02"); 
                        break;
                    ///表格列名， "推广组-点击率", 
                    case "推广组-点击率":
                        // A zero click rate is shown as "--" instead of "0%".
                        if (aData.RCtr == 0) {
                            strTextData = "--"; 
                        } else {
                            // RCtr is stored scaled by MyTools.CtrMultiples. Dividing by it gives
                            // a ratio, and multiplying by 100 gives a percentage, so a ratio of
                            // 0.1234 becomes 12.34.
                            double d = aData.RCtr / MyTools.CtrMultiples * 100;
                            // Any positive rate under one hundredth of a percent would round to
                            // zero below. It is shown as "<0.01%" instead, and this break leaves
                            // the switch at once.
                            if (d < 0.01) {
                                strTextData = "<0.01%"; 
                                break;
                            }
                            // Formatting to two decimals and converting back rounds the value.
                            // Appending the double then drops trailing zeros, so 12.3456 gives
                            // "12.35%" and 12.5 gives "12.5%", not "12.50%".
                            d = d.ToString("F02").ToDouble();
                            // Rounding can push the click rate above 100, so it is capped here,
                            // for example 100.004 becomes 100.
                            if (d > 100) {
                                d = 100;
                            }
                            strTextData = d + "%"; 
                        }
                        break;
                    ///表格列名， "推广组-转化", 
                    case "推广组-转化":
                        strTextData = aData.RConv.ToString("F02"); 
                        break;
                    ///表格列名， "推广组-转化成本", 
                    case "推广组-转化成本":
                        strTextData = aData.RConvCost.ToString("F02"); 
                        break;
                    ///表格列名， "推广组-线索量", 
                    case "推广组-线索量":
                        strTextData = aData.RConversation.ToString("F02"); 
                        break;
                    ///表格列名， "推广组-线索成本", 
                    case "推广组-线索成本":
                        strTextData = aData.RConversationCost.ToString("F02"); 
                        break;
                    ///表格列名， "推广组-获客量", 
                    case "推广组-获客量":
                        strTextData = aData.RCustomer.ToString("F02"); 
                        break;
                    ///表格列名， "推广组-获客成本", 
                    case "推广组-获客成本":
                        strTextData = aData.RCustomerCost.ToString("F02"); 
                        break;
                    ///表格列名， "推广组-留言量", 
                    case "推广组-留言量":
                        strTextData = aData.RMessage.ToString("F02"); 
                        break;
                    ///表格列名， "推广组-留言成本", 
                    case "推广组-留言成本":
                        strTextData = aData.RMessageCost.ToString("F02"); 
                        break;
                    ///表格列名， "推广组-CAR", 
                    case "推广组-CAR":
                        if (aData.RCar == 0) {
                            strTextData = "--"; 
                        } else {
                            // RCar is kept in hundredths of a percent, so a stored 1234 becomes
                            // 12.34 and prints as "12.34%". Unlike the click rate, there is no cap
                            // at 100.
                            double car = aData.RCar / 100d;
                            // As with the click rate, a positive value below 0.01 prints as
                            // "<0.01%" rather than rounding to "0%".
                            if (car < 0.01) {
                                strTextData = "<0.01%"; 
                                break;
                            }
                            car = car.ToString("F02").ToDouble();
                            strTextData = car + "%"; 
                        }
                        break;
                    ///表格列名， "推广组-WSR", 
                    case "推广组-WSR":
                        // Same handling as CAR: zero is "--", under 0.01 is "<0.01%", otherwise
                        // the value is rounded to two places. Here each branch leaves with its own
                        // break instead of using an else.
                        if (aData.RWsr == 0) {
                            strTextData = "--"; 
                            break;
                        }
                        // Stored in hundredths of a percent, so 50 becomes 0.5 and prints as
                        // "0.5%".
                        double wsr = aData.RWsr / 100d;
                        if (wsr < 0.01) {
                            strTextData = "<0.01%"; 
                            break;
                        }
                        wsr = wsr.ToString("F02").ToDouble();
                        strTextData = wsr + "%"; 
                        break;
                    ///表格列名， "推广组-ITR", 
                    case "推广组-ITR":
                        if (aData.RItr == 0) {
                            strTextData = "--"; 
                        } else {
                            // ITR follows the CAR pattern: divide by 100, show "<0.01%" for tiny
                            // values, round to two places and append "%" with no upper cap.
                            double itr = aData.RItr / 100d;
                            if (itr < 0.01) {
                                strTextData = "<0.01%"; 
                                break;
                            }
                            itr = itr.ToString("F02").ToDouble();
                            strTextData = itr + "%"; 
                        }
                        break;
                    ///表格列名， "推广组-自定义1", 
                    case "推广组-自定义1":
                        // The first two custom columns use the default ToString, while custom
                        // columns 3 to 6 below are forced to two decimals.
                        strTextData = aData.RReserved1.ToString(); 
                        break;
                    ///表格列名， "推广组-自定义2", 
                    case "推广组-自定义2":
                        strTextData = aData.RReserved2.ToString(); 
                        break;
                    ///表格列名， "推广组-自定义3", 
                    case "推广组-自定义3":
                        strTextData = aData.RReserved3.ToString("F02"); 
                        break;
                    ///表格列名， "推广组-自定义4", 
                    case "推广组-自定义4":
                        strTextData = aData.RReserved4.ToString("F02"); 
                        break;
                    ///表格列名， "推广组-自定义5", 
                    case "推广组-自定义5":
                        strTextData = aData.RReserved5.ToString("F02"); 
                        break;
                    ///表格列名， "推广组-自定义6", 
                    case "推广组-自定义6":
                        strTextData = aData.RReserved6.ToString("F02"); 
                        break;
                    ///表格列名， "点击-微信", 
                    case "点击-微信":
                        // From here to the end, each action column comes in a count and cost pair,
                        // and all of them are formatted with two decimals.
                        strTextData = aData.RClickwx.ToString("F02"); 
                        break;
                    ///表格列名， "点击-微信-花费", 
                    case "点击-微信-花费":
                        strTextData = aData.RClickwxCost.ToString("F02"); 
                        break;
                    ///表格列名， "点击按钮-微信", 
                    case "点击按钮-微信":
                        strTextData = aData.RClickbtnwx.ToString("F02"); 
                        break;
                    ///表格列名， "点击按钮-微信-花费", 
                    case "点击按钮-微信-花费":
                        strTextData = aData.RClickbtnwxCost.ToString("F02"); 
                        break;
                    ///表格列名， "复制-微信", 
                    case "复制-微信":
                        strTextData = aData.RCopywx.ToString("F02"); 
                        break;
                    ///表格列名， "复制-微信-花费", 
                    case "复制-微信-花费":
                        strTextData = aData.RCopywxCost.ToString("F02"); 
                        break;
                    ///表格列名， "打开-微信", 
                    case "打开-微信":
                        strTextData = aData.ROpenwx.ToString("F02"); 
                        break;
                    ///表格列名， "打开-微信-花费", 
                    case "打开-微信-花费":
                        strTextData = aData.ROpenwxCost.ToString("F02"); 
                        break;
                    ///表格列名， "表单-提交", 
                    case "表单-提交":
                        strTextData = aData.RSubmit.ToString("F02"); 
                        break;
                    ///表格列名， "表单-提交-花费", 
                    case "表单-提交-花费":
                        strTextData = aData.RSubmitCost.ToString("F02"); 
                        break;
                    ///表格列名， "电话-拨打", 
                    case "电话-拨打":
                        strTextData = aData.RPhone.ToString("F02"); 
                        break;
                    ///表格列名， "电话-拨打-花费", 
                    case "电话-拨打-花费":
                        strTextData = aData.RPhoneCost.ToString("F02"); 
                        break;
                    ///表格列名， "下载-网站", 
                    case "下载-网站":
                        strTextData = aData.RDownload.ToString("F02"); 
                        break;
                    ///表格列名， "下载-网站-花费", 
                    case "下载-网站-花费":
                        strTextData = aData.RDownloadCost.ToString("F02"); 
                        break;
                    ///表格列名， "注册-网站", 
                    case "注册-网站":
                        strTextData = aData.RRegister.ToString("F02"); 
                        break;
                    ///表格列名， "注册-网站-花费", 
                    case "注册-网站-花费":
                        strTextData = aData.RRegisterCost.ToString("F02"); 
                        break;
                    ///表格列名， "登录-网站", 
                    case "登录-网站":
                        strTextData = aData.RLogin.ToString("F02"); 
                        break;
                    ///表格列名， "登录-网站-花费", 
                    case "登录-网站-花费":
                        strTextData = aData.RLoginCost.ToString("F02"); 
                        break;
                    ///表格列名， "咨询-网站", 
                    case "咨询-网站":
                        strTextData = aData.RConsulting.ToString("F02"); 
                        break;
                    ///表格列名， "咨询-网站--花费", 
                    case "咨询-网站--花费":
                        strTextData = aData.RConsultingCost.ToString("F02"); 
                        break;
                    ///表格列名， "加入购物车-网站", 
                    case "加入购物车-网站":
                        strTextData = aData.RCart.ToString("F02"); 
                        break;
                    ///表格列名， "加入购物车-网站-花费", 
                    case "加入购物车-网站-花费":
                        strTextData = aData.RCartCost.ToString("F02"); 
                        break;
                    ///表格列名， "下单-网站", 
                    case "下单-网站":
                        strTextData = aData.ROrder.ToString("F02"); 
                        break;
                    ///表格列名， "下单-网站-花费", 
                    case "下单-网站-花费":
                        strTextData = aData.ROrderCost.ToString("F02"); 
                        break;
                    ///表格列名， "付款-网站", 
                    case "付款-网站":
                        strTextData = aData.RPayment.ToString("F02"); 
                        break;
                    ///表格列名， "付款-网站-花费", 
                    case "付款-网站-花费":
                        strTextData = aData.RPaymentCost.ToString("F02"); 
                        break;
                    ///表格列名， "注销-网站", 
                    case "注销-网站":
                        strTextData = aData.RSignup.ToString("F02"); 
                        break;
                    ///表格列名， "注销-网站-花费", 
                    case "注销-网站-花费":
                        strTextData = aData.RSignupCost.ToString("F02"); 
                        break;
                    ///表格列名， "浏览-网站/落地页", 
                    case "浏览-网站/落地页":
                        strTextData = aData.RActivity.ToString("F02"); 
                        break;
                    ///表格列名， "浏览-网站/落地页-花费", 
                    case "浏览-网站/落地页-花费":
                        strTextData = aData.RActivityCost.ToString("F02"); 
                        break;
                    ///表格列名， "意向客户-网站", 
                    case "意向客户-网站":
                        // The three customer levels map to RTconv1, RTconv2 and RTconv3, each with
                        // a matching cost field in the following case.
                        strTextData = aData.RTconv1.ToString("F02"); 
                        break;
                    ///表格列名， "意向客户-网站-花费", 
                    case "意向客户-网站-花费":
                        strTextData = aData.RTconv1Cost.ToString("F02"); 
                        break;
                    ///表格列名， "目标客户-网站", 
                    case "目标客户-网站":
                        strTextData = aData.RTconv2.ToString("F02"); 
                        break;
                    ///表格列名， "目标客户-网站-花费", 
                    case "目标客户-网站-花费":
                        strTextData = aData.RTconv2Cost.ToString("F02"); 
                        break;
                    ///表格列名， "优质客户-网站", 
                    case "优质客户-网站":
                        strTextData = aData.RTconv3.ToString("F02"); 
                        break;
                    ///表格列名， "优质客户-网站-花费", 
                    case "优质客户-网站-花费":
                        strTextData = aData.RTconv3Cost.ToString("F02"); 
                        break;
                    ///表格列名， "扫一扫-微信", 
                    case "扫一扫-微信":
                        strTextData = aData.RScanwx.ToString("F02"); 
                        break;
                    ///表格列名， "扫一扫-微信-花费"
                    case "扫一扫-微信-花费":
                        strTextData = aData.RScanwxCost.ToString("F02"); 
                        break;
                }
                // Either the formatted value or the initial empty string when no case matched.
                return strTextData;
            } catch (Exception exc) {
                // Any exception from a property, formatter or helper is logged here and not
                // rethrown, so one bad cell does not abort the caller's export.
                LogContext.GetLogger().Print.Error(exc);
            }
            // Only reached after a logged exception, so callers writing cells must cope with null
            // separately from an empty string.
            return null;
        }
    }
}
