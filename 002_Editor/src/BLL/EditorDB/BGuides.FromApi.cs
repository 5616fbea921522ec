/*
 * Flattens a list of API guide items into one MGuides record with fixed columns. Item i (0-based)
 * fills TitleN with N = i + 1, and its link j fills TextNM/UrlNM with M = j + 1. For example, the
 * second link of the third item lands in Text32/Url32. Items after the third and links after the
 * tenth are dropped, and columns with no source value keep whatever MGuides starts them with. Any
 * exception is logged and the method returns null instead of a record, so callers must handle both
 * null and a sparsely filled result.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Editor.Domain.EditorDB;

using Prilarix.Common;

using Privonex.qh360api.Model;
using MFenwuInfo = Privonex.qh360api.Model.MFenwuInfo;

namespace Editor.BLL.EditorDB
{
    public partial class BGuides
    {
        /// <summary>
        /// convert input model to database model
        /// 将输入模型转换为数据库模型
        /// </summary>
        /// <param name="aValue">输入模型</param>
        /// <returns>数据库模型</returns>
        public static MGuides ConvertToDBModel(List<MFenwuInfo.fengwuGuidesItem> aValue)
        {
            // The whole mapping sits inside this try, including each access to an item's links
            // list. If an item has a null links list, reading its Count throws. That exception is
            // caught below, so the caller gets null rather than a partly filled record.
            try
            {
                // The result is created before the input is checked. Null or empty input therefore
                // returns an empty MGuides, not null, and null is left to mean that an exception
                // occurred.
                MGuides palLoadResult = new MGuides();
                if ((aValue != null) && (aValue.Count > 0))
                {
                    // The first item always exists here because of the outer Count > 0 test, and
                    // it fills the slot-1 columns.
                    if (aValue.Count > 0)
                    {
                        MFenwuInfo.fengwuGuidesItem palLink1 = aValue[0];
                        // The title is copied even when the item has no links, so an item with an
                        // empty links list still sets Title1.
                        palLoadResult.Title1 = palLink1.title;
                        // Each guard "Count > k" allows reading index k. An item with three links
                        // fills Text11 through Text13 and Url11 through Url13, and Text14 through
                        // Text110 keep their initial values. The guards are independent, but
                        // because counts only grow, they stop at the first failing one in effect.
                        if (palLink1.links.Count > 0)
                        {
                            palLoadResult.Text11 = palLink1.links[0].text;
                            palLoadResult.Url11 = palLink1.links[0].url;
                        }
                        if (palLink1.links.Count > 1)
                        {
                            palLoadResult.Text12 = palLink1.links[1].text;
                            palLoadResult.Url12 = palLink1.links[1].url;
                        }
                        if (palLink1.links.Count > 2)
                        {
                            palLoadResult.Text13 = palLink1.links[2].text;
                            palLoadResult.Url13 = palLink1.links[2].url;
                        }
                        if (palLink1.links.Count > 3)
                        {
                            palLoadResult.Text14 = palLink1.links[3].text;
                            palLoadResult.Url14 = palLink1.links[3].url;
                        }
                        if (palLink1.links.Count > 4)
                        {
                            palLoadResult.Text15 = palLink1.links[4].text;
                            palLoadResult.Url15 = palLink1.links[4].url;
                        }
                        if (palLink1.links.Count > 5)
                        {
                            palLoadResult.Text16 = palLink1.links[5].text;
                            palLoadResult.Url16 = palLink1.links[5].url;
                        }
                        if (palLink1.links.Count > 6)
                        {
                            palLoadResult.Text17 = palLink1.links[6].text;
                            palLoadResult.Url17 = palLink1.links[6].url;
                        }
                        if (palLink1.links.Count > 7)
                        {
                            palLoadResult.Text18 = palLink1.links[7].text;
                            palLoadResult.Url18 = palLink1.links[7].url;
                        }
                        if (palLink1.links.Count > 8)
                        {
                            palLoadResult.Text19 = palLink1.links[8].text;
                            palLoadResult.Url19 = palLink1.links[8].url;
                        }
                        // The tenth link goes to Text110/Url110. The suffix is the item number
                        // followed directly by the link number, with no separator, so "110" means
                        // item 1, link 10. Any eleventh or later link of this item is not copied.
                        if (palLink1.links.Count > 9)
                        {
                            palLoadResult.Text110 = palLink1.links[9].text;
                            palLoadResult.Url110 = palLink1.links[9].url;
                        }
                    }
                    // The second item fills the slot-2 columns only when the list has at least two
                    // entries. Otherwise Title2 and all Text2x/Url2x columns stay at their initial
                    // values.
                    if (aValue.Count > 1)
                    {
                        MFenwuInfo.fengwuGuidesItem palLink2 = aValue[1];
                        // As with the first item, the title is set regardless of how many links
                        // follow.
                        palLoadResult.Title2 = palLink2.title;
                        if (palLink2.links.Count > 0)
                        {
                            palLoadResult.Text21 = palLink2.links[0].text;
                            palLoadResult.Url21 = palLink2.links[0].url;
                        }
                        if (palLink2.links.Count > 1)
                        {
                            palLoadResult.Text22 = palLink2.links[1].text;
                            palLoadResult.Url22 = palLink2.links[1].url;
                        }
                        if (palLink2.links.Count > 2)
                        {
                            palLoadResult.Text23 = palLink2.links[2].text;
                            palLoadResult.Url23 = palLink2.links[2].url;
                        }
                        if (palLink2.links.Count > 3)
                        {
                            palLoadResult.Text24 = palLink2.links[3].text;
                            palLoadResult.Url24 = palLink2.links[3].url;
                        }
                        if (palLink2.links.Count > 4)
                        {
                            palLoadResult.Text25 = palLink2.links[4].text;
                            palLoadResult.Url25 = palLink2.links[4].url;
                        }
                        if (palLink2.links.Count > 5)
                        {
                            palLoadResult.Text26 = palLink2.links[5].text;
                            palLoadResult.Url26 = palLink2.links[5].url;
                        }
                        if (palLink2.links.Count > 6)
                        {
                            palLoadResult.Text27 = palLink2.links[6].text;
                            palLoadResult.Url27 = palLink2.links[6].url;
                        }
                        if (palLink2.links.Count > 7)
                        {
                            palLoadResult.Text28 = palLink2.links[7].text;
                            palLoadResult.Url28 = palLink2.links[7].url;
                        }
                        if (palLink2.links.Count > 8)
                        {
                            palLoadResult.Text29 = palLink2.links[8].text;
                            palLoadResult.Url29 = palLink2.links[8].url;
                        }
                        // Text210/Url210 hold the second item's tenth link, following the same
                        // item-then-link suffix rule as Text110.
                        if (palLink2.links.Count > 9)
                        {
                            palLoadResult.Text210 = palLink2.links[9].text;
                            palLoadResult.Url210 = palLink2.links[9].url;
                        }
                    }
                    // The third item is the last one mapped. A list of five items fills slots 1 to
                    // 3, and the fourth and fifth items are ignored without any error.
                    if (aValue.Count > 2)
                    {
                        MFenwuInfo.fengwuGuidesItem palLink3 = aValue[2];
                        // Title3 is set from the third item even if its links list is empty.
                        palLoadResult.Title3 = palLink3.title;
                        if (palLink3.links.Count > 0)
                        {
                            palLoadResult.Text31 = palLink3.links[0].text;
                            palLoadResult.Url31 = palLink3.links[0].url;
                        }
                        if (palLink3.links.Count > 1)
                        {
                            palLoadResult.Text32 = palLink3.links[1].text;
                            palLoadResult.Url32 = palLink3.links[1].url;
                        }
                        if (palLink3.links.Count > 2)
                        {
                            palLoadResult.Text33 = palLink3.links[2].text;
                            palLoadResult.Url33 = palLink3.links[2].url;
                        }
                        if (palLink3.links.Count > 3)
                        {
                            palLoadResult.Text34 = palLink3.links[3].text;
                            palLoadResult.Url34 = palLink3.links[3].url;
                        }
                        if (palLink3.links.Count > 4)
                        {
                            palLoadResult.Text35 = palLink3.links[4].text;
                            palLoadResult.Url35 = palLink3.links[4].url;
                        }
                        if (palLink3.links.Count > 5)
                        {
                            palLoadResult.Text36 = palLink3.links[5].text;
                            palLoadResult.Url36 = palLink3.links[5].url;
                        }
                        if (palLink3.links.Count > 6)
                        {
                            palLoadResult.Text37 = palLink3.links[6].text;
                            palLoadResult.Url37 = palLink3.links[6].url;
                        }
                        if (palLink3.links.Count > 7)
                        {
                            palLoadResult.Text38 = palLink3.links[7].text;
                            palLoadResult.Url38 = palLink3.links[7].url;
                        }
                        if (palLink3.links.Count > 8)
                        {
                            palLoadResult.Text39 = palLink3.links[8].text;
                            palLoadResult.Url39 = palLink3.links[8].url;
                        }
                        // The tenth link of the third item maps to Text310/Url310, and this is the
                        // final column pair the record offers.
                        if (palLink3.links.Count > 9)
                        {
                            palLoadResult.Text310 = palLink3.links[9].text;
                            palLoadResult.Url310 = palLink3.links[9].url;
                        }
                    }
                }
                // The record is returned with every column the input could supply. A list shorter
                // than three items leaves the later slots untouched.
                return palLoadResult;
            }
            catch (System.Exception ex)
            {
                // The error is logged under the declaring type's name and the exception object,
                // then swallowed. The null return is the only signal to the caller that conversion
                // failed, as opposed to empty input, which yields an empty record.
                App.Logging.LogContext.GetLogger().Print.Error(MethodInfo.GetCurrentMethod().DeclaringType.Name, ex); return null;
            }
        }
    }
}
