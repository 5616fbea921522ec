/*
 * Turns one column of an MIdea record into the text written to an export. The caller names the
 * column by its MIdea property name, and a single switch picks that property and formats it. Text
 * fields pass through unchanged, IDs and a few counts use plain ToString, most metrics are cut to
 * two decimals, the update time gets a fixed pattern, status and pause fields go through helper
 * methods, and ratio columns become percent strings. A null record or an unknown column gives an
 * empty string, while any exception is logged and gives null.
 */
using Editor.DalSQLite;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Pro.Common;
using System;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Editor.BLL.ImportExport.Export
{
    public partial class ExportHelper
    {
        /// <summary>
        /// NoInlining keeps this method as its own frame in stack traces, including the one logged
        /// by the catch below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Idea_GetText(DBKey aKey, MIdea aData, string aColumn)
        {

            try
            {
                // A missing record yields an empty string, not null, so the caller can tell this
                // case apart from the failure result returned by the catch.
                if (aData == null)
                    return "";

                // Starts empty so that a column name matching no case falls through and is
                // returned as an empty string.
                string str = "";
                // Matching is an exact, case-sensitive string compare. nameof gives only the bare
                // property name, such as "Title", so renaming an MIdea property also changes the
                // column string this method accepts.
                switch (aColumn)
                {
                    case nameof(aData.GName): str = aData.GName; break;
                    case nameof(aData.PName): str = aData.PName; break;
                    // The group and plan statuses are turned into text by their own
                    // GetAttachBinderData. The idea's own statuses below go through
                    // GetOnlineStatus instead.
                    case nameof(aData.GGroupOnlineStatus): str = aData.GGroupOnlineStatus.GetAttachBinderData(); break;
                    case nameof(aData.PPlanOnlineStatus): str = aData.PPlanOnlineStatus.GetAttachBinderData(); break;

                    // IDs use default ToString with no decimal formatting.
                    case nameof(aData.PlanID): str = aData.PlanID.ToString(); break;
                    case nameof(aData.GroupID): str = aData.GroupID.ToString(); break;
                    case nameof(aData.ID): str = aData.ID.ToString(); break;

                    // Text columns are returned as stored, so a null property here makes the
                    // method return null, the same result as the failure path.
                    case nameof(aData.Title): str = aData.Title; break;
                    case nameof(aData.Desc1): str = aData.Desc1; break;
                    case nameof(aData.Desc2): str = aData.Desc2; break;

                    // Both status columns and the pause flag go through helper methods of this
                    // class instead of being written raw.
                    case nameof(aData.OnlineStatus): str = this.GetOnlineStatus(aData.OnlineStatus); break;
                    case nameof(aData.MobileOnlineStatus): str = this.GetOnlineStatus(aData.MobileOnlineStatus); break;
                    case nameof(aData.Pause): str = this.GetPause(aData.Pause); break;
                    case nameof(aData.VisitUrl): str = aData.VisitUrl; break;
                    case nameof(aData.ShowUrl): str = aData.ShowUrl; break;
                    case nameof(aData.MobileShowUrl): str = aData.MobileShowUrl; break;
                    case nameof(aData.MobileVisitUrl): str = aData.MobileVisitUrl; break;
                    // The time uses a 24-hour clock, so 2:05:09 PM becomes 14:05:09. In a custom
                    // format the ':' is replaced by the current culture's time separator.
                    case nameof(aData.LastUpdateTime): str = aData.LastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss"); break;
                    // "#0.##" keeps at least one integer digit and at most two decimals, and drops
                    // trailing zeros. For example, 7 gives "7", 3.5 gives "3.5" and 0.004 gives
                    // "0". The decimal separator follows the current culture.
                    case nameof(aData.RCost): str = aData.RCost.ToString("#0.##"); break;
                    // Clicks use plain ToString with no decimal cap, unlike impressions on the
                    // next case.
                    case nameof(aData.RClick): str = aData.RClick.ToString(); break;
                    case nameof(aData.RImpression): str = aData.RImpression.ToString("#0.##"); break;
                    case nameof(aData.RCpc): str = aData.RCpc.ToString("#0.##"); break;

                    // CTR is the only ratio scaled by MyTools.CtrMultiples, and the only one
                    // clamped to 100 percent.
                    case nameof(aData.RCtr):
                        // A zero ratio is shown as "-" rather than "0%".
                        if (aData.RCtr == 0)
                        {
                            str = "-";
                        }
                        else
                        {
                            // Dividing by CtrMultiples and multiplying by 100 gives a percentage,
                            // so an RCtr equal to CtrMultiples becomes 100.
                            var val = aData.RCtr / MyTools.CtrMultiples * 100;
                            // A nonzero value below 0.01 percent gets a fixed label, because
                            // two-decimal rounding would otherwise print it as 0.
                            if (val < 0.01)
                            {
                                str = "小于0.01%";
                            }
                            else
                            {
                                // Rounds through the two-decimal format and parses back to double,
                                // so the concatenation below prints at most two decimals. For
                                // example, 45.678 becomes "45.68" and then 45.68, giving "45.68%".
                                val = MyConvert.ToDouble(val.ToString("#0.##"));
                                // The result is capped so scaled or rounded values above 100 are
                                // written as 100%.
                                if (val > 100) val = 100;
                                str = val + "%";
                            }
                        }
                        break;

                    case nameof(aData.RConv): str = aData.RConv.ToString("#0.##"); break;
                    case nameof(aData.RConvCost): str = aData.RConvCost.ToString("#0.##"); break;
                    case nameof(aData.RConversation): str = aData.RConversation.ToString("#0.##"); break;
                    case nameof(aData.RConversationCost): str = aData.RConversationCost.ToString("#0.##"); break;
                    case nameof(aData.RSumConversation): str = aData.RSumConversation.ToString("#0.##"); break;
                    case nameof(aData.RSumConversationCost): str = aData.RSumConversationCost.ToString("#0.##"); break;
                    case nameof(aData.RCustomer): str = aData.RCustomer.ToString("#0.##"); break;
                    case nameof(aData.RCustomerCost): str = aData.RCustomerCost.ToString("#0.##"); break;
                    case nameof(aData.RSumCustomer): str = aData.RSumCustomer.ToString("#0.##"); break;
                    case nameof(aData.RSumCustomerCost): str = aData.RSumCustomerCost.ToString("#0.##"); break;
                    case nameof(aData.RMessage): str = aData.RMessage.ToString("#0.##"); break;
                    case nameof(aData.RMessageCost): str = aData.RMessageCost.ToString("#0.##"); break;
                    case nameof(aData.RSumMessage): str = aData.RSumMessage.ToString("#0.##"); break;
                    case nameof(aData.RSumMessageCost): str = aData.RSumMessageCost.ToString("#0.##"); break;
                    // RCar follows the CTR pattern but divides by a plain 100 instead of
                    // CtrMultiples, and has no 100 percent cap.
                    case nameof(aData.RCar):
                        if (aData.RCar == 0)
                        {
                            str = "-";
                        }
                        else
                        {
                            // The stored value is divided by 100 before the percent sign is added.
                            var val = aData.RCar / 100;
                            if (val < 0.01)
                            {
                                str = "小于0.01%";
                            }
                            else
                            {
                                // The same format-then-parse round trip as for CTR limits the
                                // printed value to two decimals.
                                val = MyConvert.ToDouble(val.ToString("#0.##"));
                                str = val + "%";
                            }
                        }
                        break;
                    // RWsr uses the same zero dash, small-value label, divide-by-100 and
                    // two-decimal rounding as RCar, with no upper cap.
                    case nameof(aData.RWsr):
                        if (aData.RWsr == 0)
                        {
                            str = "-";
                        }
                        else
                        {
                            var val = aData.RWsr / 100;
                            if (val < 0.01)
                            {
                                str = "小于0.01%";
                            }
                            else
                            {
                                val = MyConvert.ToDouble(val.ToString("#0.##"));
                                str = val + "%";
                            }
                        }
                        break;
                    // RItr is formatted exactly like RCar and RWsr: "-" for zero, a label below
                    // 0.01, otherwise the value divided by 100 with at most two decimals.
                    case nameof(aData.RItr):
                        if (aData.RItr == 0)
                        {
                            str = "-";
                        }
                        else
                        {
                            var val = aData.RItr / 100;
                            if (val < 0.01)
                            {
                                str = "小于0.01%";
                            }
                            else
                            {
                                val = MyConvert.ToDouble(val.ToString("#0.##"));
                                str = val + "%";
                            }
                        }
                        break;
                    // The first two reserved columns use plain ToString, while reserved columns 3
                    // to 6 are limited to two decimals.
                    case nameof(aData.RReserved1): str = aData.RReserved1.ToString(); break;
                    case nameof(aData.RReserved2): str = aData.RReserved2.ToString(); break;
                    case nameof(aData.RReserved3): str = aData.RReserved3.ToString("#0.##"); break;
                    case nameof(aData.RReserved4): str = aData.RReserved4.ToString("#0.##"); break;
                    case nameof(aData.RReserved5): str = aData.RReserved5.ToString("#0.##"); break;
                    case nameof(aData.RReserved6): str = aData.RReserved6.ToString("#0.##"); break;
                    // From here on, each conversion count and its matching Cost column uses the
                    // same "#0.##" format, so counts and costs both show at most two decimals.
                    case nameof(aData.RClickwx): str = aData.RClickwx.ToString("#0.##"); break;
                    case nameof(aData.RClickwxCost): str = aData.RClickwxCost.ToString("#0.##"); break;
                    case nameof(aData.RClickbtnwx): str = aData.RClickbtnwx.ToString("#0.##"); break;
                    case nameof(aData.RClickbtnwxCost): str = aData.RClickbtnwxCost.ToString("#0.##"); break;
                    case nameof(aData.RCopywx): str = aData.RCopywx.ToString("#0.##"); break;
                    case nameof(aData.RCopywxCost): str = aData.RCopywxCost.ToString("#0.##"); break;
                    case nameof(aData.ROpenwx): str = aData.ROpenwx.ToString("#0.##"); break;
                    case nameof(aData.ROpenwxCost): str = aData.ROpenwxCost.ToString("#0.##"); break;
                    case nameof(aData.RSubmit): str = aData.RSubmit.ToString("#0.##"); break;
                    case nameof(aData.RSubmitCost): str = aData.RSubmitCost.ToString("#0.##"); break;
                    case nameof(aData.RPhone): str = aData.RPhone.ToString("#0.##"); break;
                    case nameof(aData.RPhoneCost): str = aData.RPhoneCost.ToString("#0.##"); break;
                    case nameof(aData.RDownload): str = aData.RDownload.ToString("#0.##"); break;
                    case nameof(aData.RDownloadCost): str = aData.RDownloadCost.ToString("#0.##"); break;
                    case nameof(aData.RRegister): str = aData.RRegister.ToString("#0.##"); break;
                    case nameof(aData.RRegisterCost): str = aData.RRegisterCost.ToString("#0.##"); break;
                    case nameof(aData.RLogin): str = aData.RLogin.ToString("#0.##"); break;
                    case nameof(aData.RLoginCost): str = aData.RLoginCost.ToString("#0.##"); break;
                    case nameof(aData.RConsulting): str = aData.RConsulting.ToString("#0.##"); break;
                    case nameof(aData.RConsultingCost): str = aData.RConsultingCost.ToString("#0.##"); break;
                    case nameof(aData.RCart): str = aData.RCart.ToString("#0.##"); break;
                    case nameof(aData.RCartCost): str = aData.RCartCost.ToString("#0.##"); break;
                    case nameof(aData.ROrder): str = aData.ROrder.ToString("#0.##"); break;
                    case nameof(aData.ROrderCost): str = aData.ROrderCost.ToString("#0.##"); break;
                    case nameof(aData.RPayment): str = aData.RPayment.ToString("#0.##"); break;
                    case nameof(aData.RPaymentCost): str = aData.RPaymentCost.ToString("#0.##"); break;
                    case nameof(aData.RSignup): str = aData.RSignup.ToString("#0.##"); break;
                    case nameof(aData.RSignupCost): str = aData.RSignupCost.ToString("#0.##"); break;
                    case nameof(aData.RActivity): str = aData.RActivity.ToString("#0.##"); break;
                    case nameof(aData.RActivityCost): str = aData.RActivityCost.ToString("#0.##"); break;
                    case nameof(aData.RTconv1): str = aData.RTconv1.ToString("#0.##"); break;
                    case nameof(aData.RTconv1Cost): str = aData.RTconv1Cost.ToString("#0.##"); break;
                    case nameof(aData.RTconv2): str = aData.RTconv2.ToString("#0.##"); break;
                    case nameof(aData.RTconv2Cost): str = aData.RTconv2Cost.ToString("#0.##"); break;
                    case nameof(aData.RTconv3): str = aData.RTconv3.ToString("#0.##"); break;
                    case nameof(aData.RTconv3Cost): str = aData.RTconv3Cost.ToString("#0.##"); break;
                    case nameof(aData.RScanwx): str = aData.RScanwx.ToString("#0.##"); break;
                    case nameof(aData.RScanwxCost): str = aData.RScanwxCost.ToString("#0.##"); break;
                }
                // Holds the formatted value, or the initial empty string when no case matched.
                return str;
            }
            catch (Exception ex)
            {
                // Any exception from a property read, helper or formatting call is logged, not
                // rethrown, so one bad cell does not abort the caller.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Null marks a failed conversion, which is distinct from the empty string returned
                // for a null record or an unknown column.
                return null;
            }
        }
    }
}
