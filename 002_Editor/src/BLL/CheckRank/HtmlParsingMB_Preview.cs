/*
 * Extracts ads from a preview results page into a SearchResultBean, and offers checks that
 * identify the preview variant of a short page. GetResultBean2020 first narrows the page to the
 * first ad container and finds where a local ranking block begins. It then removes a block of that
 * kind from the text and walks every ad fragment in order. Ads before the local ranking offset go
 * to TopAds and later ones to BottomAds, each list numbered from 1. The Is*PreviewHtml methods
 * only inspect inputs under 2048 characters and look for an ipv marker.
 */
using App.Logging;
using System.Text.RegularExpressions;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.LookingRank;

namespace Editor.BLL.CheckRank
{
    public class HtmlParsingMB_Preview : HtmlParsingBase
    {
        public static SearchResultBean GetResultBean(string html)
        {
            if (string.IsNullOrEmpty(html)) { return null; }
            return GetResultBean2020(html);
        }
        //----------------------------
        private static SearchResultBean GetResultBean2020(string html)
        {
            SearchResultBean result = new SearchResultBean();
            try
            {
                EPostionType tmpPostionType = EPostionType.Top;
                string mainBody = html;
                // This is the split offset between top and bottom ads; if no local ranking block
                // is found it stays at 30000, so every ad starting before character 30000 is a top
                // ad.
                int localRankingLocation = 30000; //“本地排名”的位置
                int posIndex = 0;
                Regex regex = new Regex("(?<a><div data-async-context=\"[\\S]+?\" jscontroller=\"SC7lYd\"(.*?)</ul>\\s*</div>\\s*)<div\\s+class=\"MjjYud\"[^<>]*?><div", RegexOptions.Multiline | RegexOptions.Singleline);
                var match = regex.Match(html);
                if (match.Success)
                {
                    // When the container is found, all later searches run on the matched text
                    // only; otherwise the whole page is used.
                    mainBody = match.Value;
                }
                //先判断有没有“本地排名”
                regex = new Regex("(<div data-async-context=\"[\\S]+?\" jscontroller=\"SC7lYd\"(.*?)<div class=\"OrSjPc\">[^<>]+?</div>(<div class=\"nMyWN\">(.*?)</div>)*?</div>\\s*</div>\\s*)<div\\s+class=\"MjjYud\"[^<>]*?><div", RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
                match = regex.Match(mainBody);
                if (match.Success)
                {
                    // The offset is measured in the narrowed text, which is the same text the ad
                    // loop later indexes.
                    localRankingLocation = match.Index;
                }
                regex = new Regex("<div class=\"OrSjPc\">[^<>]+?</div>(<div class=\"nMyWN\">(.*?)</div>)*?</div>\\s*</div>\\s*<div[^<>]+?>\\s*</div>\\s*</div>\\s*<div[^<>]+?>\\s*<div\\s+class=\"MjjYud\"[^<>]*?>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                match = regex.Match(mainBody);
                // Example: with localRankingLocation 500 and a 200-character match at 800,
                // characters 0 to 499 and everything from 1000 on are kept, so offsets below 500
                // are unchanged and still compare correctly with localRankingLocation.
                if (match.Success)
                {
                    // Cuts the local ranking block out, so the ad search below skips it and the
                    // text after it starts at the local ranking location.
                    mainBody = mainBody.Substring(0, System.Math.Min(localRankingLocation, match.Index)) + mainBody.Substring(match.Index + match.Value.Length);
                }
                // Group a holds one ad, from its container to the closing list and div; the
                // trailing text up to the next MjjYud div is consumed but not kept.
                regex = new Regex("(?<a><div data-async-context=\"[\\S]+?\" jscontroller=\"SC7lYd\"(.*?)<div class=\"v5yQqb\">(.*?)</ul>\\s*</div>)(\\s*</div>)+?\\s*(<div.*?>\\s*)?(<div.*?>\\s*)?(<div.*?>\\s*)?<div\\s+class=\"MjjYud\"[^<>]*?>", RegexOptions.Singleline);
                match = regex.Match(mainBody);
                while (match.Success)
                {
                    string temp = match.Groups["a"].Value;
                    posIndex++;
                    // The switch happens once: the first ad at or past the split offset becomes
                    // bottom ad 1 and all later ads stay bottom, so ads at 100, 300 and 700 with
                    // split 500 become top 1, top 2 and bottom 1.
                    if (tmpPostionType == EPostionType.Top && match.Index >= localRankingLocation)
                    {
                        tmpPostionType = EPostionType.Bottom;
                        posIndex = 1;
                    }

                    SEMAd semAd = GetSEMAd(temp);
                    semAd.Position = posIndex;
                    if (tmpPostionType == EPostionType.Top)
                        result.TopAds.Add(semAd);
                    else
                        result.BottomAds.Add(semAd);
                    // NextMatch resumes after the current match, so fragments never overlap.
                    match = match.NextMatch();
                }
            }
            catch (System.Exception ex)
            {
                // The exception is logged and the partial bean is still returned.
                LogContext.GetLogger().Print.Error(ex);
            }
            return result;
        }
        
        /// <summary>
        /// Returns true only for non-empty content shorter than 2048 characters that contains ipv=2
        /// with at least one character before and after it; longer content always gives false.
        /// </summary>
        public static bool IsSecondPreviewHtml(string content)
        {
            if (string.IsNullOrEmpty(content)) { return false; }
            if (content.Length < 2 * 1024)
            {
                Regex regex = new Regex("[\\s\\S]+?ipv=2[\\s\\S]+?", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (regex.IsMatch(content))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Applies the same test as IsSecondPreviewHtml, using the marker ipv=3.
        /// </summary>
        public static bool IsThrdPreviewHtml(string content)
        {
            if (string.IsNullOrEmpty(content)) { return false; }
            if (content.Length < 2 * 1024)
            {
                Regex regex = new Regex("[\\s\\S]+?ipv=3[\\s\\S]+?", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (regex.IsMatch(content))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Applies the same test, using the marker ipv=4.
        /// </summary>
        public static bool IsFourthPreviewHtml(string content)
        {
            if (string.IsNullOrEmpty(content)) { return false; }
            if (content.Length < 2 * 1024)
            {
                Regex regex = new Regex("[\\s\\S]+?ipv=4[\\s\\S]+?", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (regex.IsMatch(content))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Under the same 2048-character limit, looks case-insensitively for if, one whitespace
        /// character, ipv== and 2, 3 or 4, then any single character before HTTPS.
        /// </summary>
        public static bool IsHttpsPreviewHtml(string content)
        {
            if (string.IsNullOrEmpty(content)) { return false; }
            if (content.Length < 2 * 1024)
            {
                Regex regex = new Regex("if\\sipv==(2|3|4).HTTPS", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (regex.IsMatch(content))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
