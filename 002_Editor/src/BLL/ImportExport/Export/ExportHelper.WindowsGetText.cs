/*
 * Turns one field of an MWindows record into the text written for an export cell, chosen by column
 * name. Most columns copy or format a property directly, the status and pause columns go through
 * GetOnlineStatus and GetPause, and the click-through rate is scaled into a capped percentage. A
 * null record and an unrecognised column both yield an empty string, while any exception is logged
 * and yields null, so callers should be ready for both.
 */
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Pro.Common;
using System;
using System.Runtime.CompilerServices;

namespace Editor.BLL.ImportExport.Export
{
    public partial class ExportHelper
    {
        #region 根据键值获得字段值
        /// <summary>
        /// NoInlining stops the JIT from folding this method into its callers, so it stays a
        /// separate frame in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Windows_GetText(DBKey aKey, MWindows aData, string aColumn)
        {
            try
            {
                if (aData == null)
                {
                    return "";
                }

                string res = "";
                // Labels built with nameof match the property's own name, so renaming a property
                // also changes the column string it answers to; the two online status columns use
                // literal strings that differ from the properties they read.
                switch (aColumn)
                {
                    case nameof(aData.GName):
                        res = aData.GName;
                        break;
                    case nameof(aData.PName):
                        res = aData.PName;
                        break;
                    case "MPlanOnlineStatus":
                        res = aData.PPlanOnlineStatus.GetAttachBinderData();
                        break;
                    case "MGroupOnlineStatus":
                        res = aData.GGroupOnlineStatus.GetAttachBinderData();
                        break;
                    case nameof(MWindows.PlanID):
                        res = aData.PlanID.ToString();
                        break;
                    case nameof(MWindows.GroupID):
                        res = aData.GroupID.ToString();
                        break;
                    case nameof(MWindows.ID):
                        res = aData.ID.ToString();
                        break;
                    case nameof(MWindows.Title1):
                        res = aData.Title1.ToString();
                        break;
                    case nameof(MWindows.Description1):
                        res = aData.Description1.ToString();
                        break;
                    case nameof(MWindows.Url1):
                        res = aData.Url1.ToString();
                        break;
                    case nameof(MWindows.Title2):
                        res = aData.Title2.ToString();
                        break;
                    case nameof(MWindows.Description2):
                        res = aData.Description2.ToString();
                        break;
                    case nameof(MWindows.Url2):
                        res = aData.Url2.ToString();
                        break;
                    case nameof(MWindows.Title3):
                        res = aData.Title3.ToString();
                        break;
                    case nameof(MWindows.Description3):
                        res = aData.Description3.ToString();
                        break;
                    case nameof(MWindows.Url3):
                        res = aData.Url3.ToString();
                        break;
                    case nameof(MWindows.Title4):
                        res = aData.Title4.ToString();
                        break;
                    case nameof(MWindows.Description4):
                        res = aData.Description4.ToString();
                        break;
                    case nameof(MWindows.Url4):
                        res = aData.Url4.ToString();
                        break;
                    case nameof(MWindows.OnlineStatus):
                        res = GetOnlineStatus(aData.OnlineStatus);
                        break;
                    case nameof(MWindows.Pause):
                        res = GetPause(aData.Pause);
                        break;
                    case nameof(MWindows.LastUpdateTime):
                        // Uses a fixed 24-hour layout with seconds, so 2:05:09 PM is written as
                        // 14:05:09.
                        res = aData.LastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss");
                        break;
                    case nameof(MWindows.Cause):
                        res = aData.Cause;
                        break;
                    case nameof(MWindows.RCost):
                        // The "0.00" format always gives two decimals, so a cost of 5 is written
                        // as 5.00; RClick below has no format.
                        res = aData.RCost.ToString("0.00");
                        break;
                    case nameof(MWindows.RClick):
                        res = aData.RClick.ToString();
                        break;
                    case nameof(MWindows.RImpression):
                        res = aData.RImpression.ToString("0.00");
                        break;
                    case nameof(MWindows.RCpc):
                        res = aData.RCpc.ToString("0.00");
                        break;
                    case nameof(MWindows.RCtr):
                        // Zero returns "0" with no percent sign, unlike every other rate value.
                        if (aData.RCtr == 0)
                        {
                            res = "0";
                            break;
                        }

                        // Dividing by MyTools.CtrMultiples removes the stored scaling, and
                        // multiplying by 100 turns the ratio into a percentage.
                        double ctr = aData.RCtr / MyTools.CtrMultiples * 100;
                        // Any value below 0.01, negative values included, is shown as "<0.01%"
                        // instead of being rounded to zero.
                        if (ctr < 0.01)
                        {
                            res = "<0.01%";
                            break;
                        }

                        // Rounds to two decimals by formatting and parsing back, so 12.3456
                        // becomes "12.35" and then 12.35.
                        ctr = MyConvert.ToDouble(ctr.ToString("0.00"));
                        // Caps the result so a stored rate above the scale never shows more than
                        // 100%.
                        if (ctr > 100)
                        {
                            ctr = 100;
                        }

                        // Concatenation uses default double formatting, so trailing zeros are
                        // dropped and 12.50 is written as 12.5%.
                        res = ctr + "%";
                        break;

                }

                // A column that matched no case leaves res at its initial empty string.
                return res;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Returns null rather than an empty string, so callers can tell a failure apart
                // from an empty field.
                return null;
            }
        }
        #endregion
    }
}
