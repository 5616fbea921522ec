/*
 * Extracts paid search ads from a results page's HTML into a SearchResultBean, split into top and
 * bottom lists. GetResultBean rejects null or empty input and passes the rest to
 * GetResultBean2020. GetResultBean2020 finds the top and bottom ad regions with regular
 * expressions, cuts each region into single-ad fragments and numbers them from 1 within their
 * region. Each fragment becomes an SEMAd, parsed either by the base class parser or by this
 * class's own GetSEMAd, which reads the headline, description and display URL. Any exception is
 * logged and the partly filled result is returned.
 */
using App.Logging;
using System.Text.RegularExpressions;
using Editor.Domain.Common.LookingRank;

namespace Editor.BLL.CheckRank
{
    public class HtmlParsingMB_API : HtmlParsingBase
    {
        public static SearchResultBean GetResultBean(string html)
        {
            // Null or empty input yields null rather than an empty bean, so callers must check for
            // null; any other string, even one with no ads, yields a non-null result.
            if (string.IsNullOrEmpty(html)) { return null; }
            return GetResultBean2020(html);
        }
        //----------------------------
        private static SearchResultBean GetResultBean2020(string html)
        {
            SearchResultBean result = new SearchResultBean();
            // The try covers all parsing, so if a regex or the fragment parser throws, ads added
            // before the failure stay in the returned result.
            try
            {
                string mainBody = html;
                int posIndex = 0;
                //top
                Regex regex = new Regex("<div id=\"tads\"> (.+?) </div> <div id=\"center_col\"> ", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                var match = regex.Match(html);
                if (match.Success)
                {
                    // Only the matched text is searched for top ads, so fragments outside this
                    // region are never counted as top ads.
                    mainBody = match.Value;

                    //--商业推广--
                    regex = new Regex("<div data-text-ad=\"\">(?<content>.*?)</ul> </div>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    // Two fragment formats are tried in order, and the second is used only when
                    // the first matches nothing, so the two formats are never mixed in one list.
                    if (regex.IsMatch(mainBody))
                    {
                        foreach (Match item in regex.Matches(mainBody))
                        {
                            string temp = item.Groups["content"].Value;
                            posIndex++;
                            SEMAd semAd = HtmlParsingBase.GetSEMAd(temp);
                            // Positions are 1-based in match order, so three top fragments get 1,
                            // 2 and 3.
                            semAd.Position = posIndex;
                            result.TopAds.Add(semAd);
                        }
                    }
                    else
                    {
                        // In this fallback format, the content group stops at the first closing
                        // anchor that is followed by three closing divs.
                        regex = new Regex("<div class=\"wUSvyc\"> (?<content>.+?) </a> </div> </div> </div>"
                            , RegexOptions.IgnoreCase | RegexOptions.Singleline);
                        if (regex.IsMatch(mainBody))
                        {
                            foreach (Match item in regex.Matches(mainBody))
                            {
                                string temp = item.Groups["content"].Value;
                                posIndex++;
                                SEMAd semAd = HtmlParsingBase.GetSEMAd(temp);
                                semAd.Position = posIndex;
                                result.TopAds.Add(semAd);
                            }
                        }
                    }
                }
                //底部
                regex = new Regex("<div id=\"taw\" role=\"complementary\" aria-label=\"广告\""
                    , RegexOptions.IgnoreCase | RegexOptions.Singleline);
                // The bottom region is searched in the whole page, not in the top region.
                match = regex.Match(html);
                if (match.Success)
                {
                    // Bottom numbering restarts, so two bottom ads get 1 and 2 whatever the top
                    // count.
                    posIndex = 0;
                    // Everything from the region's start to the end of the page is searched, so
                    // any matching fragment after that point counts as a bottom ad.
                    mainBody = html.Substring(match.Index);
                    //--商业推广--
                    regex = new Regex("<div data-text-ad=\"\">(?<content>.*?)</ul> </div>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    if (regex.IsMatch(mainBody))
                    {
                        foreach (Match item in regex.Matches(mainBody))
                        {
                            string temp = item.Groups["content"].Value;
                            posIndex++;
                            SEMAd semAd = HtmlParsingBase.GetSEMAd(temp);
                            semAd.Position = posIndex;
                            result.BottomAds.Add(semAd);
                        }
                    }
                    else
                    {
                        regex = new Regex("<div class=\"wUSvyc\"> (?<content>.+?) </a> </div> </div> </div>"
                            , RegexOptions.IgnoreCase | RegexOptions.Singleline);
                        if (regex.IsMatch(mainBody))
                        {
                            foreach (Match item in regex.Matches(mainBody))
                            {
                                string temp = item.Groups["content"].Value;
                                posIndex++;
                                // Written unqualified, this call resolves to this class's private
                                // GetSEMAd, while the other three loops call
                                // HtmlParsingBase.GetSEMAd explicitly.
                                SEMAd semAd = GetSEMAd(temp);
                                semAd.Position = posIndex;
                                result.BottomAds.Add(semAd);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Only the exception is logged, so the caller gets the partial bean with no error
                // signal.
                LogContext.GetLogger().Print.Error("HtmlParsing.GetResultBean:", ex);
            }
            return result;
        }
        /// <summary>
        /// Each field comes from the first match of its own pattern in one ad fragment, and matched
        /// text is passed through NotHtml before it is stored; a field whose pattern does not match
        /// keeps its SEMAd default.
        /// </summary>
        private static SEMAd GetSEMAd(string temp)
        {
            SEMAd semAd = new SEMAd();
            Regex subRegex = new Regex("<div role=\"heading\" aria-level=\"3\" class=\"fQvmR\"> <span class=\"Y0Bis\">(?<headline>.+?)</span> </div>"
            , RegexOptions.IgnoreCase | RegexOptions.Singleline);
            Match subMatch = subRegex.Match(temp);
            if (subMatch.Success)
            {
                semAd.HeadLine = NotHtml(subMatch.Groups["headline"].ToString());
            }
            subRegex = new Regex("<span class=\"MUxGbd yDYNvb lyLwlc\"> (?<description>.+?) </div>"
                , RegexOptions.IgnoreCase | RegexOptions.Singleline);
            subMatch = subRegex.Match(temp);
            if (subMatch.Success)
            {
                semAd.Description = NotHtml(subMatch.Groups["description"].ToString());
            }
            subRegex = new Regex("<div aria-label=\"(?<displayurl>.*?)\">"
                , RegexOptions.IgnoreCase | RegexOptions.Singleline);
            subMatch = subRegex.Match(temp);
            if (subMatch.Success)
            {
                semAd.DisplayUrl = NotHtml(subMatch.Groups["displayurl"].ToString());
            }
            // ChinaDisplayUrl always receives the same value as DisplayUrl, including when no
            // display URL was found.
            semAd.ChinaDisplayUrl = semAd.DisplayUrl;
            return semAd;
        }
    }
}
