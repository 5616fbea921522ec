/*
 * Turns one field of a guides record into the text shown in one export column, picked by a column
 * name. Guides_GetText switches on that name: property names produced by nameof, plus fixed labels
 * for the metric columns. It then formats the matching value. Plain strings are passed through,
 * IDs and the numbered title, text and url fields go through a cast to JW_Guides and ToString, and
 * status fields go through converter helpers. The time uses a fixed pattern, metrics use two
 * decimals, and CTR becomes a capped percentage. A null record or an unknown column gives an empty
 * string, while any exception inside the try is logged and gives null.
 */
using App.Logging;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Pro.Common;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Editor.BLL.ImportExport.Export
{
    public partial class ExportHelper
    {
        /// <summary>
        /// NoInlining keeps this method as its own stack frame, so it shows up by name in the
        /// traces of logged exceptions. The method returns one cell of text for the record aData
        /// under the column aColumn. aKey is accepted but never read in this body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Guides_GetText(DBKey aKey, MGuides aData, string aColumn)
        {
            // Stays null unless the switch finishes, so any exception thrown before the assignment
            // below leaves the return value null.
            string result = null;
            try
            {
                // A null record returns at once, before the switch or the catch can run, so
                // callers get an empty cell rather than the null used for failures.
                if (aData == null)
                {
                    return "";
                }
                // Starts as an empty string, so a column name that matches no case, or reaches the
                // default branch, also exports as empty.
                string text = "";
                // C# compares switch strings by exact ordinal match, so case matters. nameof
                // yields only the simple member name, for example "GName", so the caller must pass
                // that exact spelling.
                switch (aColumn)
                {
                    #region Common
                    // Copied without any conversion, so whatever string the property holds is
                    // returned, including null.
                    case nameof(aData.GName):
                        {
                            text = aData.GName;
                            break;
                        }
                    case nameof(aData.PName):
                        {
                            text = aData.PName;
                            break;
                        }
                    // Status values are converted by GetAttachBinderData rather than ToString, so
                    // the exported text is whatever that converter maps the status to.
                    case nameof(aData.PPlanOnlineStatus):
                        {
                            text = aData.PPlanOnlineStatus.GetAttachBinderData();
                            break;
                        }
                    case nameof(aData.GGroupOnlineStatus):
                        {
                            text = aData.GGroupOnlineStatus.GetAttachBinderData();
                            break;
                        }
                    // From here on, most cases cast aData to JW_Guides before reading. If that
                    // cast fails at run time, the exception goes to the catch, is logged, and the
                    // method returns null.
                    case nameof(aData.PlanID):
                        {
                            text = ((JW_Guides)aData).PlanID.ToString();
                            break;
                        }
                    case nameof(aData.GroupID):
                        {
                            text = ((JW_Guides)aData).GroupID.ToString();
                            break;
                        }
                    case nameof(aData.ID):
                        {
                            text = ((JW_Guides)aData).ID.ToString();
                            break;
                        }
                    #endregion
                    // Each numbered case calls ToString on the property. For a string value that
                    // gives back the same text, but a null value throws NullReferenceException,
                    // which the catch turns into a logged error and a null result instead of an
                    // empty cell.
                    case nameof(aData.Title1):
                        {
                            text = ((JW_Guides)aData).Title1.ToString();
                            break;
                        }
                    // The Text and Url cases come in pairs in the order 11, 12 and on to 110. Each
                    // pair is handled the same way, so adding a pair means adding both a Text case
                    // and a Url case with the same pattern.
                    case nameof(aData.Text11):
                        {
                            text = ((JW_Guides)aData).Text11.ToString();
                            break;
                        }
                    case nameof(aData.Url11):
                        {
                            text = ((JW_Guides)aData).Url11.ToString();
                            break;
                        }
                    case nameof(aData.Text12):
                        {
                            text = ((JW_Guides)aData).Text12.ToString();
                            break;
                        }
                    case nameof(aData.Url12):
                        {
                            text = ((JW_Guides)aData).Url12.ToString();
                            break;
                        }
                    case nameof(aData.Text13):
                        {
                            text = ((JW_Guides)aData).Text13.ToString();
                            break;
                        }
                    case nameof(aData.Url13):
                        {
                            text = ((JW_Guides)aData).Url13.ToString();
                            break;
                        }
                    case nameof(aData.Text14):
                        {
                            text = ((JW_Guides)aData).Text14.ToString();
                            break;
                        }
                    case nameof(aData.Url14):
                        {
                            text = ((JW_Guides)aData).Url14.ToString();
                            break;
                        }
                    case nameof(aData.Text15):
                        {
                            text = ((JW_Guides)aData).Text15.ToString();
                            break;
                        }
                    case nameof(aData.Url15):
                        {
                            text = ((JW_Guides)aData).Url15.ToString();
                            break;
                        }
                    case nameof(aData.Text16):
                        {
                            text = ((JW_Guides)aData).Text16.ToString();
                            break;
                        }
                    case nameof(aData.Url16):
                        {
                            text = ((JW_Guides)aData).Url16.ToString();
                            break;
                        }
                    case nameof(aData.Text17):
                        {
                            text = ((JW_Guides)aData).Text17.ToString();
                            break;
                        }
                    case nameof(aData.Url17):
                        {
                            text = ((JW_Guides)aData).Url17.ToString();
                            break;
                        }
                    case nameof(aData.Text18):
                        {
                            text = ((JW_Guides)aData).Text18.ToString();
                            break;
                        }
                    case nameof(aData.Url18):
                        {
                            text = ((JW_Guides)aData).Url18.ToString();
                            break;
                        }
                    case nameof(aData.Text19):
                        {
                            text = ((JW_Guides)aData).Text19.ToString();
                            break;
                        }
                    case nameof(aData.Url19):
                        {
                            text = ((JW_Guides)aData).Url19.ToString();
                            break;
                        }
                    case nameof(aData.Text110):
                        {
                            text = ((JW_Guides)aData).Text110.ToString();
                            break;
                        }
                    case nameof(aData.Url110):
                        {
                            text = ((JW_Guides)aData).Url110.ToString();
                            break;
                        }
                    // The second block repeats the first one's layout: Title2, then the Text and
                    // Url pairs from 21 through 210, each read by cast and ToString.
                    case nameof(aData.Title2):
                        {
                            text = ((JW_Guides)aData).Title2.ToString();
                            break;
                        }
                    case nameof(aData.Text21):
                        {
                            text = ((JW_Guides)aData).Text21.ToString();
                            break;
                        }
                    case nameof(aData.Url21):
                        {
                            text = ((JW_Guides)aData).Url21.ToString();
                            break;
                        }
                    case nameof(aData.Text22):
                        {
                            text = ((JW_Guides)aData).Text22.ToString();
                            break;
                        }
                    case nameof(aData.Url22):
                        {
                            text = ((JW_Guides)aData).Url22.ToString();
                            break;
                        }
                    case nameof(aData.Text23):
                        {
                            text = ((JW_Guides)aData).Text23.ToString();
                            break;
                        }
                    case nameof(aData.Url23):
                        {
                            text = ((JW_Guides)aData).Url23.ToString();
                            break;
                        }
                    case nameof(aData.Text24):
                        {
                            text = ((JW_Guides)aData).Text24.ToString();
                            break;
                        }
                    case nameof(aData.Url24):
                        {
                            text = ((JW_Guides)aData).Url24.ToString();
                            break;
                        }
                    case nameof(aData.Text25):
                        {
                            text = ((JW_Guides)aData).Text25.ToString();
                            break;
                        }
                    case nameof(aData.Url25):
                        {
                            text = ((JW_Guides)aData).Url25.ToString();
                            break;
                        }
                    case nameof(aData.Text26):
                        {
                            text = ((JW_Guides)aData).Text26.ToString();
                            break;
                        }
                    case nameof(aData.Url26):
                        {
                            text = ((JW_Guides)aData).Url26.ToString();
                            break;
                        }
                    case nameof(aData.Text27):
                        {
                            text = ((JW_Guides)aData).Text27.ToString();
                            break;
                        }
                    case nameof(aData.Url27):
                        {
                            text = ((JW_Guides)aData).Url27.ToString();
                            break;
                        }
                    case nameof(aData.Text28):
                        {
                            text = ((JW_Guides)aData).Text28.ToString();
                            break;
                        }
                    case nameof(aData.Url28):
                        {
                            text = ((JW_Guides)aData).Url28.ToString();
                            break;
                        }
                    case nameof(aData.Text29):
                        {
                            text = ((JW_Guides)aData).Text29.ToString();
                            break;
                        }
                    case nameof(aData.Url29):
                        {
                            text = ((JW_Guides)aData).Url29.ToString();
                            break;
                        }
                    case nameof(aData.Text210):
                        {
                            text = ((JW_Guides)aData).Text210.ToString();
                            break;
                        }
                    case nameof(aData.Url210):
                        {
                            text = ((JW_Guides)aData).Url210.ToString();
                            break;
                        }
                    // The third block follows the same layout again, from Title3 through the
                    // Text310 and Url310 pair.
                    case nameof(aData.Title3):
                        {
                            text = ((JW_Guides)aData).Title3.ToString();
                            break;
                        }
                    case nameof(aData.Text31):
                        {
                            text = ((JW_Guides)aData).Text31.ToString();
                            break;
                        }
                    case nameof(aData.Url31):
                        {
                            text = ((JW_Guides)aData).Url31.ToString();
                            break;
                        }
                    case nameof(aData.Text32):
                        {
                            text = ((JW_Guides)aData).Text32.ToString();
                            break;
                        }
                    case nameof(aData.Url32):
                        {
                            text = ((JW_Guides)aData).Url32.ToString();
                            break;
                        }
                    case nameof(aData.Text33):
                        {
                            text = ((JW_Guides)aData).Text33.ToString();
                            break;
                        }
                    case nameof(aData.Url33):
                        {
                            text = ((JW_Guides)aData).Url33.ToString();
                            break;
                        }
                    case nameof(aData.Text34):
                        {
                            text = ((JW_Guides)aData).Text34.ToString();
                            break;
                        }
                    case nameof(aData.Url34):
                        {
                            text = ((JW_Guides)aData).Url34.ToString();
                            break;
                        }
                    case nameof(aData.Text35):
                        {
                            text = ((JW_Guides)aData).Text35.ToString();
                            break;
                        }
                    case nameof(aData.Url35):
                        {
                            text = ((JW_Guides)aData).Url35.ToString();
                            break;
                        }
                    case nameof(aData.Text36):
                        {
                            text = ((JW_Guides)aData).Text36.ToString();
                            break;
                        }
                    case nameof(aData.Url36):
                        {
                            text = ((JW_Guides)aData).Url36.ToString();
                            break;
                        }
                    case nameof(aData.Text37):
                        {
                            text = ((JW_Guides)aData).Text37.ToString();
                            break;
                        }
                    case nameof(aData.Url37):
                        {
                            text = ((JW_Guides)aData).Url37.ToString();
                            break;
                        }
                    case nameof(aData.Text38):
                        {
                            text = ((JW_Guides)aData).Text38.ToString();
                            break;
                        }
                    case nameof(aData.Url38):
                        {
                            text = ((JW_Guides)aData).Url38.ToString();
                            break;
                        }
                    case nameof(aData.Text39):
                        {
                            text = ((JW_Guides)aData).Text39.ToString();
                            break;
                        }
                    case nameof(aData.Url39):
                        {
                            text = ((JW_Guides)aData).Url39.ToString();
                            break;
                        }
                    case nameof(aData.Text310):
                        {
                            text = ((JW_Guides)aData).Text310.ToString();
                            break;
                        }
                    case nameof(aData.Url310):
                        {
                            text = ((JW_Guides)aData).Url310.ToString();
                            break;
                        }
                    // The online status is not printed raw; it is turned into text by the class's
                    // GetOnlineStatus helper.
                    case nameof(aData.OnlineStatus):
                        {
                            text = GetOnlineStatus(((JW_Guides)aData).OnlineStatus);
                            break;
                        }
                    // Pause is likewise turned into text by the GetPause helper, so changes to how
                    // it is shown belong in that helper, not here.
                    case nameof(aData.Pause):
                        {
                            text = GetPause(((JW_Guides)aData).Pause);
                            break;
                        }

                    // The time uses a 24-hour clock, with every part zero-padded to two digits
                    // (four for the year) and no fraction of a second. For example, 3:05:09 PM
                    // becomes "15:05:09" in the time part.
                    case nameof(aData.LastUpdateTime):
                        {
                            text = ((JW_Guides)aData).LastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss");
                            break;
                        }
                    // Cause goes through unchanged, like GName, with no ToString call, so a null
                    // Cause yields a null result without passing through the catch.
                    case nameof(aData.Cause):
                        {
                            text = ((JW_Guides)aData).Cause;
                            break;
                        }
                    // The metric columns are matched by fixed labels rather than nameof, because
                    // the column names ("Cost") differ from the R-prefixed properties they read
                    // (RCost). The "f2" format gives exactly two decimals with the current
                    // culture's separator, for example 12.5 becomes "12.50".
                    case "Cost":
                        {
                            text = aData.RCost.ToString("f2");
                            break;
                        }
                    // Clicks use the default ToString, with no forced decimals.
                    case "Click":
                        {
                            text = aData.RClick.ToString();
                            break;
                        }
                    // Impressions are formatted with two decimals, the same as Cost.
                    case "Impression":
                        {
                            text = aData.RImpression.ToString("f2");
                            break;
                        }
                    // Cpc uses the same two-decimal format as Cost.
                    case "Cpc":
                        {
                            text = aData.RCpc.ToString("f2");
                            break;
                        }
                    // A zero CTR returns "0%" directly. This skips the division and the formatting
                    // below.
                    case "Ctr":
                        {
                            if (aData.RCtr == 0)
                            {
                                text = "0%";
                            }
                            else
                            {
                                // The stored value is scaled down by MyTools.CtrMultiples and then
                                // multiplied by 100 to make a percentage. For example, if the
                                // ratio comes out as 0.123456, this gives 12.3456.
                                double aDoubleValue = aData.RCtr / MyTools.CtrMultiples * 100;
                                // Any percentage under 0.01 is shown as "<0.01%" rather than
                                // rounding to zero, and that includes negative values, since they
                                // are also below 0.01.
                                if (aDoubleValue < 0.01)
                                {
                                    text = "<0.01%";
                                }
                                else
                                {
                                    aDoubleValue = aDoubleValue.ToString("f2").ToDouble();
                                    // Caps the shown rate at 100, so a scaled value above 100
                                    // still exports as "100%".
                                    if (aDoubleValue > 100)
                                    {
                                        aDoubleValue = 100;
                                    }
                                    // Concatenating the double uses its default ToString, which
                                    // drops trailing zeros. So 12.50 shows as "12.5%" and 100
                                    // shows as "100%".
                                    text = string.Concat(aDoubleValue, "%");
                                }
                            }
                            break;
                        }
                    // An unknown column name leaves text as the empty string set above, and does
                    // not raise an error.
                    default:
                        {
                            break;
                        }
                }
                // Reached only when the switch finishes without throwing, so the text chosen above
                // becomes the result here.
                result = text;
            }
            catch (Exception exception)
            {
                // The exception is written to the logger before it is swallowed, so callers never
                // see it thrown.
                LogContext.GetLogger().Print.Error(exception);
                // Null marks a failure, which callers can tell apart from the empty string given
                // for a null record or an unmatched column.
                result = null;
            }
            // Every path that enters the try exits here: either the formatted text or null after a
            // logged failure.
            return result;
        }
    }
}
