/*
 * Turns one field of a short-sublinks record into export text, choosing the field by matching the
 * column string against the record's property names. Most fields are passed through or converted
 * with ToString. Status fields go through GetAttachBinderData or this class's GetOnlineStatus and
 * GetPause helpers. Times and money-like figures get fixed formats, and the click-through rate
 * gets its own percent rules. A null record or unknown column yields an empty string, while any
 * exception is logged and yields null.
 */
using App.Logging;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Pro.Common;
using System;

namespace Editor.BLL.ImportExport.Export
{
    public partial class ExportHelper
    {
        /// <summary>
        /// 获取短子链数据源的值
        /// </summary>
        public string PCShortSublinks_GetText(DBKey aKey, MPCShortSublinks aData, string aColumn)
        {
            // Any failing conversion below ends in the catch. For example, calling ToString on a
            // reference-typed field that holds null throws, and the method then returns null.
            try
            {
                // A missing record gives an empty string, not null, so callers can tell it apart
                // from the null that signals an exception.
                if (aData == null) return "";

                // Stays empty when no case matches, so an unknown column exports as an empty cell.
                string showText = "";

                switch (aColumn)
                {
                    // nameof yields the property name as a compile-time constant, e.g. "GName".
                    // Renaming a property therefore changes which column string selects it.
                    case nameof(aData.GName):
                        showText = aData.GName;
                        break;
                    case nameof(aData.PName):
                        showText = aData.PName;
                        break;
                    case nameof(aData.PPlanOnlineStatus):
                        // Status values are converted through the GetAttachBinderData extension
                        // rather than ToString.
                        showText = aData.PPlanOnlineStatus.GetAttachBinderData();
                        break;
                    case nameof(aData.GGroupOnlineStatus):
                        showText = aData.GGroupOnlineStatus.GetAttachBinderData();
                        break;
                    case nameof(aData.PlanID):
                        showText = aData.PlanID.ToString();
                        break;
                    case nameof(aData.GroupID):
                        showText = aData.GroupID.ToString();
                        break;
                    case nameof(aData.ID):
                        showText = aData.ID.ToString();
                        break;
                    case nameof(aData.Text1):
                        showText = aData.Text1.ToString();
                        break;
                    case nameof(aData.Url1):
                        showText = aData.Url1.ToString();
                        break;
                    case nameof(aData.Text2):
                        showText = aData.Text2.ToString();
                        break;
                    case nameof(aData.Url2):
                        showText = aData.Url2.ToString();
                        break;
                    case nameof(aData.Text3):
                        showText = aData.Text3.ToString();
                        break;
                    case nameof(aData.Url3):
                        showText = aData.Url3.ToString();
                        break;
                    case nameof(aData.Text4):
                        showText = aData.Text4.ToString();
                        break;
                    case nameof(aData.Url4):
                        showText = aData.Url4.ToString();
                        break;
                    case nameof(aData.Text5):
                        showText = aData.Text5.ToString();
                        break;
                    case nameof(aData.Url5):
                        showText = aData.Url5.ToString();
                        break;
                    case nameof(aData.Text6):
                        showText = aData.Text6.ToString();
                        break;
                    case nameof(aData.Url6):
                        showText = aData.Url6.ToString();
                        break;
                    case nameof(aData.Text7):
                        showText = aData.Text7.ToString();
                        break;
                    case nameof(aData.Url7):
                        showText = aData.Url7.ToString();
                        break;
                    case nameof(aData.Text8):
                        showText = aData.Text8.ToString();
                        break;
                    case nameof(aData.Url8):
                        showText = aData.Url8.ToString();
                        break;
                    case nameof(aData.Text9):
                        showText = aData.Text9.ToString();
                        break;
                    case nameof(aData.Url9):
                        showText = aData.Url9.ToString();
                        break;
                    case nameof(aData.Text10):
                        showText = aData.Text10.ToString();
                        break;
                    case nameof(aData.Url10):
                        showText = aData.Url10.ToString();
                        break;
                    case nameof(aData.OnlineStatus):
                        // Online status and pause flags are turned into text by helpers on this
                        // class instead of their raw values.
                        showText = GetOnlineStatus(aData.OnlineStatus);
                        break;
                    case nameof(aData.Pause):
                        showText = GetPause(aData.Pause);
                        break;
                    case nameof(aData.LastUpdateTime):
                        // A fixed pattern with a 24-hour clock and zero-padded fields keeps
                        // exported times uniform.
                        showText = aData.LastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss");
                        break;
                    case nameof(aData.Cause):
                        showText = aData.Cause;
                        break;
                    case nameof(aData.RCost):
                        // F2 rounds to two decimals, e.g. 3.456 becomes "3.46". The decimal
                        // separator follows the current culture.
                        showText = aData.RCost.ToString("F2");
                        break;
                    case nameof(aData.RClick):
                        // Clicks are written without a fixed number of decimals, unlike cost and
                        // impressions.
                        showText = aData.RClick.ToString();
                        break;
                    case nameof(aData.RImpression):
                        showText = aData.RImpression.ToString("F2");
                        break;
                    case nameof(aData.RCpc):
                        showText = aData.RCpc.ToString("F2");
                        break;
                    case nameof(aData.RCtr):
                        // A zero rate is handled first so it shows "0%" instead of falling into
                        // the "<0.01%" branch.
                        if (aData.RCtr == 0)
                            showText = "0%";
                        else
                        {
                            // The stored rate is scaled by MyTools.CtrMultiples. Dividing by it
                            // and multiplying by 100 gives a percent: a value equal to
                            // CtrMultiples times 0.0234 yields 2.34.
                            double kk = aData.RCtr / MyTools.CtrMultiples * 100;
                            // Any result under 0.01, negative values included, is shown as
                            // "<0.01%".
                            if (kk < 0.01)
                            {
                                showText = "<0.01%";
                            }
                            else
                            {
                                // Formatting with F2 and parsing back rounds to two decimals, e.g.
                                // 12.3456 becomes 12.35.
                                kk = MyConvert.ToDouble(kk.ToString("F2"));
                                // The percent is capped, so 150.5 is shown as "100%".
                                if (kk > 100)
                                {
                                    kk = 100;
                                }
                                // Default double formatting drops trailing zeros, so 5.50 prints
                                // as "5.5%".
                                showText = $"{kk}%";
                            }
                        }
                        break;
                    default:
                        break;
                }
                return showText;                
            }
            catch (Exception ex)
            {
                // Logs the exception and returns null so the caller can detect the failure.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
