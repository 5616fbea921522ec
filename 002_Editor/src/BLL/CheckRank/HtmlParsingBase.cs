using System.Text.RegularExpressions;
using Editor.Domain.Common.LookingRank;

namespace Editor.BLL.CheckRank
{
    /// <summary>
    /// Shared steps of the result page parsers: one ad's fields from its html, and the text of a
    /// piece of html without its tags.
    /// </summary>
    public class HtmlParsingBase
    {
        /// <summary>
        /// Fills headline (the heading element, else the first link's text), description (the text
        /// after the heading), click address (the first link's href) and display address (the
        /// first cite element, else the link's host). A field not found keeps its default value.
        /// </summary>
        public static SEMAd GetSEMAd(string temp)
        {
            SEMAd semAd = new SEMAd();
            if (string.IsNullOrEmpty(temp))
            {
                return semAd;
            }
            Match subMatch = Regex.Match(temp, "<a[^<>]*?href=\"(?<url>[^\"]*)\"[^<>]*>(?<title>.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (subMatch.Success)
            {
                semAd.Url = subMatch.Groups["url"].Value;
                semAd.HeadLine = NotHtml(subMatch.Groups["title"].Value);
            }
            Match headMatch = Regex.Match(temp, "<div[^<>]*?role=\"heading\"[^<>]*>(?<headline>.*?)</div>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (headMatch.Success)
            {
                semAd.HeadLine = NotHtml(headMatch.Groups["headline"].Value);
                string rest = temp.Substring(headMatch.Index + headMatch.Length);
                string description = NotHtml(rest);
                if (!string.IsNullOrEmpty(description))
                {
                    semAd.Description = description;
                }
            }
            Match citeMatch = Regex.Match(temp, "<cite[^<>]*>(?<displayurl>.*?)</cite>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (citeMatch.Success)
            {
                semAd.DisplayUrl = NotHtml(citeMatch.Groups["displayurl"].Value);
            }
            else if (!string.IsNullOrEmpty(semAd.Url))
            {
                semAd.DisplayUrl = UrlAdValidation.GetHostUrl(semAd.Url, true);
            }
            semAd.ChinaDisplayUrl = semAd.DisplayUrl;
            return semAd;
        }

        /// <summary>
        /// The text of a piece of html: tags removed, the common entities turned back into
        /// characters, runs of white space made one space, trimmed.
        /// </summary>
        protected static string NotHtml(string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return string.Empty;
            }
            string text = Regex.Replace(html, "<[^>]*>", " ");
            text = text.Replace("&nbsp;", " ").Replace("&amp;", "&").Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"");
            text = Regex.Replace(text, "\\s+", " ");
            return text.Trim();
        }
    }
}
