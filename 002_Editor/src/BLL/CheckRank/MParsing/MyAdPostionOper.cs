/*
 * Works out where one of a set of bid URLs appears among a search result's ads and reports its
 * side, rank and neighbouring ads. The public GetQH360AdPostion puts the left, leftb and right ad
 * lists into one list and counts how many come from left and leftb. The private overload walks
 * that list, records the first five ad URLs and looks for the first ad whose URL matches one of
 * the bid URLs. When content checking is on, that ad must also pass the joined regex in
 * CheckContentRegex. Exceptions are logged and give a CannotRank result or whatever was filled so
 * far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using App.Logging;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.LookingRank;

namespace Editor.BLL.CheckRank.MParsing
{
    public class MyAdPostionOper
    {
        /// <summary>
        /// 位置偏移匹配，针对360大搜推广词与落地页网址的位置进行匹配
        /// </summary>
        /// <param name="folderUrl"></param>
        /// <param name="landPageUrl"></param>
        /// <param name="type">匹配方式:0.查询主域下的子域名都匹配 1.查询主域下的子域名，只匹配大搜推广词 2.查询主域下的子域名，只匹配落地页</param>
        /// <param name="contentRegex"></param>
        /// <returns></returns>
        private static bool CheckContentRegex(string folderUrl, string landPageUrl, int type, List<string> contentRegex)
        {
            try
            {
                // Either text being null or empty gives false, even when no patterns are given.
                if (string.IsNullOrEmpty(folderUrl) || string.IsNullOrEmpty(landPageUrl))
                {
                    return false;
                }

                // An empty or null pattern list puts no limit on content, but only once both texts
                // have passed the check above.
                if (contentRegex == null || contentRegex.Count == 0) return true;

                var strRegex = string.Empty;
                int i = 1;
                // Appends "|" after every pattern but the last; a single pattern is used
                // unchanged.
                foreach (var regex in contentRegex)
                {
                    if (i == contentRegex.Count)
                    {
                        strRegex += regex;
                        break;
                    }

                    strRegex = strRegex + regex + "|";
                    i++;
                }

                // Patterns are joined with "|" as one expression, e.g. ["a","b"] becomes "a|b", so
                // a match of any one pattern succeeds. IgnorePatternWhitespace also drops
                // unescaped spaces from the patterns.
                Regex reg = new Regex(strRegex,
                    RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
                // Both texts are always matched. The type then chooses which results count, and
                // any type other than 0, 1 or 2 falls through to false.
                var inp = reg.Match(folderUrl);
                var inp1 = reg.Match(landPageUrl);
                //匹配文件夹和落地页既可
                if (type == 0)
                {
                    if (inp.Success || inp1.Success)
                        return true;
                }

                //匹配文件夹
                if (type == 1 && inp.Success)
                {
                    return true;
                }

                //匹配落地页
                if (type == 2 && inp1.Success)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // An invalid joined pattern makes the Regex constructor throw, which ends up here
                // and returns false.
                LogContext.GetLogger().Print.Error("", ex);
            }

            return false;
        }

        /// <summary>
        /// Matches when the ad URL equals the bid URL exactly, or when UrlAdValidation.GetHostUrl,
        /// given the ad URL and isSecondUrl, returns the bid URL.
        /// </summary>
        private static bool UrlBidMatch(string dataurl, string pageurl, bool isSecondUrl)
        {
            if (CompareStrictly(dataurl, pageurl))
                return true;
            if (UrlAdValidation.GetHostUrl(dataurl, isSecondUrl) == pageurl)
                return true;
            return false;
        }

        private static bool CompareStrictly(string dataurl, string pageurl)
        {
            // A null or empty ad URL never matches, even an empty bid URL.
            if (string.IsNullOrEmpty(dataurl)) return false;
            return dataurl == pageurl;
        }

        /// <summary>
        /// Returns CannotRank with Ranking 0 if result or urls is null, or if anything below
        /// throws.
        /// </summary>
        public static MAdPostion GetQH360AdPostion(MPreviewSemAd result, List<string> urls, bool isSecondUrl,
            List<string> contentRegex, bool isContentRegex, int regexType)
        {
            try
            {
                if (result == null)
                {
                    LogContext.GetLogger().Print.Error("353");
                    return new MAdPostion() { Postion = EPostionType.CannotRank, Ranking = 0 };
                }

                if (urls == null)
                    return new MAdPostion() { Postion = EPostionType.CannotRank, Ranking = 0 };
                var data = new List<MPreviewSemAdItem>();
                // count is the number of left plus leftb items, which come first in data. Any
                // index below it is a left-side ad. For example, with 3 left, 2 leftb and 4 right
                // items, count is 5 and indexes 5 to 8 are right-side ads.
                int count = 0;
                if (result.left != null && result.left.Count > 0)
                {
                    data.AddRange(result.left);
                    count = result.left.Count;
                }

                if (result.leftb != null && result.leftb.Count > 0)
                {
                    data.AddRange(result.leftb);
                    count += result.leftb.Count;
                }

                if (result.right != null && result.right.Count > 0)
                {
                    data.AddRange(result.right);
                }


                return GetQH360AdPostion(data, urls, isSecondUrl, count, contentRegex, isContentRegex, regexType);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("COMMON_ERROR_MSG1019", ex);
                return new MAdPostion() { Postion = EPostionType.CannotRank, Ranking = 0 };
            }
        }

        /// <summary>
        /// lCount is the split point between left and right items. rM starts as CannotRank and
        /// changes only when a match is found.
        /// </summary>
        private static MAdPostion GetQH360AdPostion(List<MPreviewSemAdItem> data, List<string> urls, bool isSecondUrl,
            int lCount, List<string> contentRegex, bool isContentRegex, int regexType)
        {
            // These count the non-null items seen on each side up to and including the match, so a
            // null item earlier on lowers the rank of later ads.
            int lIndex = 0;
            int rIndex = 0;
            bool isFind = false;
            MAdPostion rM = new MAdPostion() { Postion = EPostionType.CannotRank };

            try
            {
                if (data == null || data.Count <= 0)
                {
                    return rM;
                }

                for (int i = 0; i < data.Count; i++)
                {
                    var item = data[i];
                    if (item == null)
                    {
                        LogContext.GetLogger().Print.Error("372");
                        continue;
                    }

                    // Slot filling uses the raw index i, so a null item among the first five
                    // leaves its slot unset.
                    if (i <= 4)
                    {
                        SetAdUrlByIndex(i, item, ref rM);
                    }

                    // After a match, the loop goes on only to fill the first five URL slots.
                    if (isFind)
                        continue;
                    // With lCount 5 and a match at i = 6 and no null items, rIndex has been raised
                    // at i = 5 and i = 6, so the rank is Right 2.
                    if (i < lCount)
                        lIndex++;
                    else rIndex++;
                    foreach (string bidUrl in urls)
                    {
                        // The ad's u is checked through UrlBidMatch and its cu is checked only by
                        // exact equality. Bid URLs are tried in list order, so the first one that
                        // matches is kept.
                        if (UrlBidMatch(item.u, bidUrl, isSecondUrl) || CompareStrictly(item.cu, bidUrl))
                        {
                            // hd is passed as the folder text and ds as the landing page text.
                            // With isContentRegex false, a URL match alone is enough.
                            if (!isContentRegex || CheckContentRegex(item.hd, item.ds, regexType, contentRegex))
                            {
                                isFind = true;
                                if (i < lCount)
                                {
                                    rM.Postion = EPostionType.Left;
                                    rM.Ranking = lIndex;
                                }
                                else
                                {
                                    rM.Postion = EPostionType.Right;
                                    rM.Ranking = rIndex;
                                }

                                rM.BidUrl = bidUrl;
                                // For the first ad there is no previous neighbour, so only
                                // LastAdUrl is set. Neighbour URLs use u, or cu when u is empty.
                                if (i == 0 && data.Count > 1)
                                {
                                    rM.LastAdUrl =
                                        string.IsNullOrEmpty(data[1].u) ? data[1].cu : data[1].u;
                                    // These breaks leave only the bid URL loop. isFind then makes
                                    // every later item skip matching.
                                    break;
                                }

                                // Reached with i == 0 only when data has a single item, so no
                                // neighbours exist.
                                if (i <= 0) break;
                                rM.PreAdUrl =
                                    string.IsNullOrEmpty(data[i - 1].u) ? data[i - 1].cu : data[i - 1].u;
                                // The last item has no following ad, so LastAdUrl stays unset.
                                if ((data.Count - 1) <= i) break;
                                rM.LastAdUrl =
                                    string.IsNullOrEmpty(data[i + 1].u) ? data[i + 1].cu : data[i + 1].u;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("COMMON_ERROR_MSG1019", ex);
            }

            return rM;
        }

        /// <summary>
        /// Indexes 0 to 4 fill the first to fifth URL slots and any other index changes nothing.
        /// Each slot takes u, or cu when u is null or empty.
        /// </summary>
        private static void SetAdUrlByIndex(int index, MPreviewSemAdItem item, ref MAdPostion rM)
        {
            try
            {
                if (index == 0)
                {
                    rM.FirstAdUrl = string.IsNullOrEmpty(item.u) ? item.cu : item.u;
                }
                else if (index == 1)
                {
                    rM.SecAdUrl = string.IsNullOrEmpty(item.u) ? item.cu : item.u;
                }
                else if (index == 2)
                {
                    rM.ThdAdUrl = string.IsNullOrEmpty(item.u) ? item.cu : item.u;
                }
                else if (index == 3)
                {
                    rM.FourAdUrl = string.IsNullOrEmpty(item.u) ? item.cu : item.u;
                }
                else if (index == 4)
                {
                    rM.FifAdUrl = string.IsNullOrEmpty(item.u) ? item.cu : item.u;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("COMMON_ERROR_MSG1019", ex);
            }
        }
    }
}
