/*
 * Turns one short-guide record into the text of a single export cell. The requested column header
 * is compared, in order, with localized header strings from StringTable, and the first match picks
 * which property is read and how it is formatted. Identifiers, titles, texts and URLs go through
 * ToString. Statuses go through GetOnlineStatus, GetPause or GetAttachBinderData, the timestamp
 * and metric figures use format patterns from the same table, and the click-through rate gets its
 * own scaling, thresholding and capping. A null record or an unmatched header yields an empty
 * string, while any exception is logged and yields null.
 */
using Editor.Domain;
using Editor.Domain.Common;
using System.Data;
using Editor.Domain.EditorDB;
using Pro.Common;
using System;
using App.Logging;
using System.Runtime.CompilerServices;
namespace Editor.BLL.ImportExport.Export
{
    /// <summary>
    /// 获取导出数据帮助类
    /// </summary>
    public partial class ExportHelper
    {
        /// <summary>
        /// 获取单行字符串
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aData"></param>
        /// <param name="aColumn"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ShortGuides_GetText(DBKey aKey, MShortGuides aData, string aColumn)
        {
            // The whole lookup sits in one try, so a failure while fetching a header string or
            // while reading or formatting any property is logged below instead of propagating to
            // the caller.
            try
            {
                // A missing record gives an empty cell, and this check comes first so that no
                // property is read from null.
                if (aData == null)

                    return "";

                // Stays empty when no header below matches aColumn, so an unknown column exports
                // as an empty string rather than failing.
                string mValue = "";

                // Headers are compared with ordinal string equality against the localized text, so
                // aColumn must carry exactly the text StringTable returns; the first equal header
                // wins and later ones are not checked.
                if (aColumn == StringTable.StringTable.GetString(50416))
                {
                    // Name fields are assigned as they are, so a null name passes through as a
                    // null cell value instead of an empty string.
                    mValue = aData.GName;
                }
                else if (aColumn == StringTable.StringTable.GetString(50430))
                {
                    mValue = aData.PName;
                }
                else if (aColumn == StringTable.StringTable.GetString(88138))
                {
                    // PPlanOnlineStatus and GGroupOnlineStatus are converted by their own
                    // GetAttachBinderData, unlike the record's OnlineStatus, which goes through
                    // GetOnlineStatus further down.
                    mValue = aData.PPlanOnlineStatus.GetAttachBinderData();
                }
                else if (aColumn == StringTable.StringTable.GetString(88198))
                {
                    mValue = aData.GGroupOnlineStatus.GetAttachBinderData();
                }
                else if (aColumn == StringTable.StringTable.GetString(51934))
                {
                    // Identifiers use plain ToString, so they follow the default formatting of
                    // their type.
                    mValue = aData.PlanID.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(51916))
                {
                    mValue = aData.GroupID.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(51908))
                {
                    mValue = aData.ID.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(68584))
                {
                    // Titles, texts and URLs are numbered by block and slot, from Title1, Text11
                    // and Url11 through Title4, Text44 and Url44, giving four blocks of four
                    // pairs. If one of these properties is null, its ToString call throws and the
                    // catch turns the cell into null instead of empty.
                    mValue = aData.Title1.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(68760))
                {
                    mValue = aData.Text11.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(65992))
                {
                    mValue = aData.Url11.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(68776))
                {
                    mValue = aData.Text12.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(66006))
                {
                    mValue = aData.Url12.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(68792))
                {
                    mValue = aData.Text13.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(66020))
                {
                    mValue = aData.Url13.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(68808))
                {
                    mValue = aData.Text14.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(66034))
                {
                    mValue = aData.Url14.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(68628))
                {
                    mValue = aData.Title2.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(68922))
                {
                    mValue = aData.Text21.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(66134))
                {
                    mValue = aData.Url21.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(68938))
                {
                    mValue = aData.Text22.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(66148))
                {
                    mValue = aData.Url22.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(68954))
                {
                    mValue = aData.Text23.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(66162))
                {
                    mValue = aData.Url23.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(68970))
                {
                    mValue = aData.Text24.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(66176))
                {
                    mValue = aData.Url24.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(68672))
                {
                    mValue = aData.Title3.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(69084))
                {
                    mValue = aData.Text31.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(66276))
                {
                    mValue = aData.Url31.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(69100))
                {
                    mValue = aData.Text32.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(66290))
                {
                    mValue = aData.Url32.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(69116))
                {
                    mValue = aData.Text33.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(66304))
                {
                    mValue = aData.Url33.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(69132))
                {
                    mValue = aData.Text34.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(66318))
                {
                    mValue = aData.Url34.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(68716))
                {
                    mValue = aData.Title4.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(69782))
                {
                    mValue = aData.Text41.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(69798))
                {
                    mValue = aData.Url41.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(69812))
                {
                    mValue = aData.Text42.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(69828))
                {
                    mValue = aData.Url42.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(69842))
                {
                    mValue = aData.Text43.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(69858))
                {
                    mValue = aData.Url43.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(69872))
                {
                    mValue = aData.Text44.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(69888))
                {
                    mValue = aData.Url44.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(57326))
                {
                    // Status and pause values are turned into display text by GetOnlineStatus and
                    // GetPause, which are called unqualified on this class.
                    mValue = GetOnlineStatus(aData.OnlineStatus);
                }
                else if (aColumn == StringTable.StringTable.GetString(58544))
                {
                    mValue = GetPause(aData.Pause);
                }
                else if (aColumn == StringTable.StringTable.GetString(65744))
                {
                    // The timestamp uses a custom format pattern taken from StringTable rather
                    // than the type's default output.
                    mValue = aData.LastUpdateTime.ToString(StringTable.StringTable.GetString(89508));
                }
                else if (aColumn == StringTable.StringTable.GetString(88032))
                {
                    mValue = aData.Cause;
                }
                //消费 点击 展现 cpc ctr
                else if (aColumn == StringTable.StringTable.GetString(86520))
                {
                    // Cost, impressions and cpc share one numeric pattern from StringTable, while
                    // RClick below uses plain ToString.
                    mValue = aData.RCost.ToString(StringTable.StringTable.GetString(89492));
                }
                else if (aColumn == StringTable.StringTable.GetString(86534))
                {
                    mValue = aData.RClick.ToString();
                }
                else if (aColumn == StringTable.StringTable.GetString(86550))
                {
                    mValue = aData.RImpression.ToString(StringTable.StringTable.GetString(89492));
                }
                else if (aColumn == StringTable.StringTable.GetString(86576))
                {
                    mValue = aData.RCpc.ToString(StringTable.StringTable.GetString(89492));
                }
                else if (aColumn == StringTable.StringTable.GetString(86588))
                {
                    // A zero rate maps straight to a fixed text, so it never reaches the division
                    // and the small-value checks below.
                    if (aData.RCtr == 0)
                    {
                        mValue = StringTable.StringTable.GetString(89550);
                    }
                    else
                    {
                        // The stored rate is divided by MyTools.CtrMultiples and multiplied by 100
                        // to get a percentage; for example, an RCtr equal to CtrMultiples gives 1
                        // * 100 = 100.
                        double tmpCtr = aData.RCtr / MyTools.CtrMultiples * 100;
                        // Rates below 0.01, including any negative value, are shown as a fixed
                        // text instead of a number, and this test runs on the unrounded value.
                        if (tmpCtr < 0.01)
                        {
                            mValue = StringTable.StringTable.GetString(89564);
                        }
                        else
                        {
                            tmpCtr = MyConvert.ToDouble(tmpCtr.ToString(StringTable.StringTable.GetString(89492)));
                            // The cap is checked after rounding, so any result above 100 is shown
                            // as exactly 100.
                            if (tmpCtr > 100)
                            {
                                tmpCtr = 100;
                            }
                            // Concatenating the double with a string uses the double's default
                            // ToString under the current culture, then appends the suffix text
                            // from StringTable.
                            mValue = tmpCtr + StringTable.StringTable.GetString(68080);
                        }
                    }
                }

                // Returns the matched value. It is empty when no header matched, and null when a
                // matched name field or Cause is null.
                return mValue;
            }
            catch (Exception e)
            {
                // Failures are logged through the shared logger and are not rethrown.
                LogContext.GetLogger().Print.Error(e);

                // Null marks a failed cell, distinct from the empty string returned for a null
                // record or an unknown column.
                return null;
            }
        }
    }
}
