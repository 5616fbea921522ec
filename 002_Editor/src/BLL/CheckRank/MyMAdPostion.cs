/*
 * Finds a tracked site's ad among the ads of a parsed Shenma search result page and reports its
 * block and rank. GetShenmaAdPostion merges the top, inline, bottom and right ad lists in that
 * order. It passes the merged list and the count of top plus inline ads to GetAdPostion, which
 * scans for the first ad matching any given URL by host or by ChinaDisplayUrl. While scanning,
 * SetTopAdUrl records the display URLs of the first five ads, and a match also records its
 * neighbours' display URLs. GetAdPostionByDisplayUrl is a separate lookup that searches by
 * substring of a normalized display URL and returns the ad's own Position.
 */
using Editor.Domain.Common.LookingRank;
using System;
using System.Collections.Generic;
using Editor.Domain.CommEnum;
using System.IO;
using System.Xml;
using Editor.BLL.CheckRank;
namespace Editor.BLL.CheckRank
{
   public class MyMAdPostion
    {
        /// <summary>
        /// Loads an XML file under the application base directory on every call. It returns true
        /// only when the selected node exists and its text converts to true. A missing node gives
        /// false, while a missing file or non-boolean text makes Load or Convert.ToBoolean throw.
        /// </summary>
        private static bool IsCheckPhoneUrl()
        {
            string filepath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(206978));
            XmlDocument doc = new XmlDocument();
            doc.Load(filepath);

            XmlNode checkIsPhoneUrl = doc.SelectSingleNode(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(207054));
            return checkIsPhoneUrl != null && Convert.ToBoolean(checkIsPhoneUrl.InnerText);
        }

        /// <summary>
        /// Strips one prefix by a fixed length of 7 and then another by 8; the checks are
        /// sequential, so both can apply. The result is then compared exactly with the host that
        /// UrlAdValidation extracts from the ad URL, with isSecondUrl passed through to that
        /// extraction.
        /// </summary>
        private static bool IsHostUrlMatch(string nurl, string hurl, bool ismobile, bool isSecondUrl)
        {
            if (hurl.StartsWith(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(76)))
            {
                hurl = hurl.Substring(7);
            }

            if (hurl.StartsWith(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(94)))
            {
                hurl = hurl.Substring(8);
            }

            return UrlAdValidation.GetHostUrl(nurl, isSecondUrl) == hurl;
        }

        /// <summary>
        /// A null or empty ChinaDisplayUrl never matches, so such an ad can match only by host.
        /// </summary>
        private static bool IsChinaDisplayUrlMatch(string chinaDisplayUrl, string url)
        {
            if (string.IsNullOrEmpty(chinaDisplayUrl))
            {
                return false;
            }

            return chinaDisplayUrl == url;
        }

        /// <summary>
        /// 获取神马搜索结果页的广告位排名
        /// </summary>
        public static MAdPostion GetShenmaAdPostion(SearchResultBean resultHtmlBean, List<string> urls, bool ismobile, bool isSecondUrl)
        {
            // Ads at merged indexes below this count are ranked as top and the rest as right.
            int topInlineAdCount = 0;
            // A null URL list yields NONE with rank 0, unlike the 999 used by
            // GetAdPostionByDisplayUrl.
            if (urls == null)
            {
                return new MAdPostion
                {
                    Postion = EPostionType.NONE,
                    Ranking = 0
                };
            }
            // The merge order fixes each ad's index and so its rank. For example, with 2 top ads
            // and 1 inline ad, the first bottom ad is at index 3 and is ranked right 1.
            var ads = new List<SEMAd>();
            if (resultHtmlBean.TopAds != null && resultHtmlBean.TopAds.Count > 0)
            {
                ads.AddRange(resultHtmlBean.TopAds);
                topInlineAdCount = resultHtmlBean.TopAds.Count;
            }
            if (resultHtmlBean.InlineAds != null && resultHtmlBean.InlineAds.Count > 0)
            {
                ads.AddRange(resultHtmlBean.InlineAds);
                topInlineAdCount += resultHtmlBean.InlineAds.Count;
            }
            // Bottom and right ads are appended but not counted in topInlineAdCount, so both
            // report as ShenmaRight.
            if (resultHtmlBean.BottomAds != null)
            {
                ads.AddRange(resultHtmlBean.BottomAds);
            }
            if (resultHtmlBean.RightAds != null)
            {
                ads.AddRange(resultHtmlBean.RightAds);
            }
            return GetAdPostion(ads, urls, ismobile, isSecondUrl, topInlineAdCount);
        }

        /// <summary>
        /// Scans the merged ads once, where j is the number of leading top-block ads. Ranking is
        /// 1-based within its block: with j = 3, index 1 gives top rank 2 and index 4 gives right
        /// rank 2.
        /// </summary>
        private static MAdPostion GetAdPostion(List<SEMAd> ads, List<string>urls, bool ismobile, bool isSecondUrl, int j)
        {
            bool flag = false;
            int num = 0;
            int num2 = 0;
            // Ranking is not set here, so when nothing matches only Postion = NONE is meaningful.
            MAdPostion result = new MAdPostion
            {
                Postion = EPostionType.NONE
            };
            for (int i = 0; i < ads.Count; i++)
            {
                SEMAd sEMAd = ads[i];

                // Indexes 0 to 4 fill the first-to-fifth slots whether or not a match has been
                // found.
                if (i <= 4)
                {
                    SetTopAdUrl(i, sEMAd, ref result);
                }
                // Once flag is set, no further matching is done, but the loop keeps running so the
                // top-slot URLs are still recorded.
                if (!flag)
                {

                    if (i < j)
                    {
                        num++;
                    }
                    else
                    {
                        num2++;
                    }
                    // URLs are tried in list order, so the first URL that matches an ad becomes
                    // BidUrl.
                    foreach (string eachUrl in urls)
                    {
                        if (IsHostUrlMatch(sEMAd.Url, eachUrl,ismobile, isSecondUrl) || IsChinaDisplayUrlMatch(sEMAd.ChinaDisplayUrl, eachUrl))
                        {

                            flag = true;
                            if (i < j)
                            {
                                result.Postion = EPostionType.ShenmaTop;
                                result.Ranking = i + 1;
                            }
                            else
                            {
                                result.Postion = EPostionType.ShenmaRight;
                                result.Ranking = i + 1 - j;
                            }
                            result.BidUrl = eachUrl;
                            // A match at index 0 has no predecessor, so only LastAdUrl is taken,
                            // and only when a next ad exists.
                            if (i == 0 && ads.Count > 1)
                            {
                                result.LastAdUrl = (string.IsNullOrEmpty(ads[i + 1].DisplayUrl) ? ads[i + 1].ChinaDisplayUrl : ads[i + 1].DisplayUrl);
                                break;
                            }
                            if (i > 0)
                            {
                                // Neighbours come from the merged list, so they may belong to a
                                // different block than the match.
                                result.PreAdUrl = (string.IsNullOrEmpty(ads[i - 1].DisplayUrl) ? ads[i - 1].ChinaDisplayUrl : ads[i - 1].DisplayUrl);
                                if (ads.Count - 1 > i)
                                {
                                    result.LastAdUrl = (string.IsNullOrEmpty(ads[i + 1].DisplayUrl) ? ads[i + 1].ChinaDisplayUrl : ads[i + 1].DisplayUrl);
                                }
                                break;
                            }
                            // Each break leaves only the URL loop, not the ad loop.
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Stores DisplayUrl, or ChinaDisplayUrl when DisplayUrl is null or empty, in the slot for
        /// indexes 0 to 4; any other index changes nothing.
        /// </summary>
        private static void SetTopAdUrl(int Position, SEMAd sEMAd, ref MAdPostion mAdPostion)
        {
            if (Position == 0)
            {
                mAdPostion.FirstAdUrl = (string.IsNullOrEmpty(sEMAd.DisplayUrl) ? sEMAd.ChinaDisplayUrl : sEMAd.DisplayUrl);
            }
            else
            {
                if (Position == 1)
                {
                    mAdPostion.SecAdUrl = (string.IsNullOrEmpty(sEMAd.DisplayUrl) ? sEMAd.ChinaDisplayUrl : sEMAd.DisplayUrl);
                }
                else
                {
                    if (Position == 2)
                    {
                        mAdPostion.ThdAdUrl = (string.IsNullOrEmpty(sEMAd.DisplayUrl) ? sEMAd.ChinaDisplayUrl : sEMAd.DisplayUrl);
                    }
                    else
                    {
                        if (Position == 3)
                        {
                            mAdPostion.FourAdUrl = (string.IsNullOrEmpty(sEMAd.DisplayUrl) ? sEMAd.ChinaDisplayUrl : sEMAd.DisplayUrl);
                        }
                        else
                        {
                            if (Position == 4)
                            {
                                mAdPostion.FifAdUrl = (string.IsNullOrEmpty(sEMAd.DisplayUrl) ? sEMAd.ChinaDisplayUrl : sEMAd.DisplayUrl);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first ad whose DisplayUrl contains the normalized url, checking top, then
        /// inline, then right ads; bottom ads are not searched. Top and inline hits both report
        /// ShenmaTop, with Ranking taken from the ad's Position rather than its list index. Empty
        /// input or no hit gives NONE with rank 999.
        /// </summary>
        internal static MAdPostion GetAdPostionByDisplayUrl(SearchResultBean resultHtmlBean, string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return new MAdPostion
                {
                    Postion = EPostionType.NONE,
                    Ranking = 999
                };
            }
            // Normalizing first lets the substring test match display URLs regardless of the form
            // the caller passes.
            url = UrlAdValidation.NormalizeUrl(url);
            if (resultHtmlBean.TopAds != null)
            {
                foreach (var item in resultHtmlBean.TopAds)
                {
                    if (item.DisplayUrl != null && item.DisplayUrl.IndexOf(url) != -1)
                    {
                        return new MAdPostion
                        {
                            Postion = EPostionType.ShenmaTop,
                            Ranking = item.Position
                        };
                    }
                }
            }
            if (resultHtmlBean.InlineAds != null)
            {
                foreach (var item2 in resultHtmlBean.InlineAds)
                {
                    if (item2.DisplayUrl != null && item2.DisplayUrl.IndexOf(url) != -1)
                    {
                        return new MAdPostion
                        {
                            Postion = EPostionType.ShenmaTop,
                            Ranking = item2.Position
                        };
                    }
                }
            }
            if (resultHtmlBean.RightAds != null)
            {
                foreach (var item3 in resultHtmlBean.RightAds)
                {
                    if (item3.DisplayUrl != null && item3.DisplayUrl.IndexOf(url) != -1)
                    {
                        return new MAdPostion
                        {
                            Postion = EPostionType.ShenmaRight,
                            Ranking = item3.Position
                        };
                    }
                }
            }
            return new MAdPostion
            {
                Postion = EPostionType.NONE,
                Ranking = 999
            };
        }
    }
}
