/*
 * Turns a results page, given as HTML in the input, into an MPreviewSemAd that holds the input
 * keyword in k and one MPreviewSemAdItem per results block. GetSemAdBean finds each span that
 * starts at the results div and ends at the next body-container div, then hands that raw HTML to
 * GetSemAdItemLeft. GetSemAdItemLeft always fills the displayed URL u, and fills the title hd and
 * description ds only when IsParsingDesc is set. Each field is found by its own regex on the
 * block, stripped of tags and cleaned of fixed phrases. A field whose regex finds nothing is set
 * to null, and no state is shared between calls.
 */
using System;
using System.Linq;

namespace Editor.BLL.CheckRank.MParsing
{
    public class HtmlParsingMB
    {
        /// <summary>
        /// Returns an object with only k set when the HTML is null or empty or holds no results
        /// block; otherwise it adds one item per block to left, in document order.
        /// </summary>
        public static MPreviewSemAd GetSemAdBean(MPreviewSemAdInput mPreviewSemAdInput)
        {
            MPreviewSemAd mPreviewSemAd = new MPreviewSemAd();
            mPreviewSemAd.k = mPreviewSemAdInput.Keyword;
            string html = mPreviewSemAdInput.Html;
            if (string.IsNullOrEmpty(html))
            {
                return mPreviewSemAd;
            }
            // With Singleline the lazy (.+?) can cross line breaks but stops at the first
            // body-container div after each results div; Matches resumes after the end of each
            // match, so two spans never overlap.
            System.Text.RegularExpressions.Regex reallink = new System.Text.RegularExpressions.Regex(@"<div id=""results"">(.+?)<div id=""body-container"">", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            System.Text.RegularExpressions.MatchCollection resultsMatchCollection = reallink.Matches(html);
            // When nothing matches, left is not touched and the result carries only the keyword.
            if (resultsMatchCollection == null || resultsMatchCollection.Count <= 0)
            {
                return mPreviewSemAd;
            }
            foreach (System.Text.RegularExpressions.Match resultsMatch in resultsMatchCollection)
            {
                // Every match contains at least the two literal opening tags, so its Value is
                // never empty here and each match becomes one item.
                if (!string.IsNullOrEmpty(resultsMatch.Value))
                {
                    MPreviewSemAdItem item = GetSemAdItemLeft(resultsMatch.Value, mPreviewSemAdInput.IsParsingDesc);
                    mPreviewSemAd.left.Add(item);
                }
            }
            return mPreviewSemAd;
        }

        /// <summary>
        /// Builds one item from one block. Every field regex runs on originalHtml, the untouched
        /// block, so a cleanup step on one field never changes what a later field sees.
        /// </summary>
        private static MPreviewSemAdItem GetSemAdItemLeft(string html, bool isParsingDesc)
        {
            MPreviewSemAdItem mPreviewSemAdItem = new MPreviewSemAdItem();
            string originalHtml = html;
            System.Text.RegularExpressions.Regex Regex_visurl = new System.Text.RegularExpressions.Regex(@"<a[^<>]*? class=""jyYfTd"">(.+?)</a>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            System.Text.RegularExpressions.Match match_visurl = Regex_visurl.Match(originalHtml);
            // A failed Match has an empty Value, which leaves u null rather than an empty string.
            if (match_visurl == null || string.IsNullOrEmpty(match_visurl.Value))
            {
                mPreviewSemAdItem.u = null;
            }
            else
            {
                string visurlInnerText = match_visurl.Value;
                // Removes tags with a lazy pattern, leaving only the text. Entities such as &nbsp;
                // stay as they are.
                visurlInnerText = System.Text.RegularExpressions.Regex.Replace(visurlInnerText, "<.*?>", "");
                // The check is for "›" but the split is on "- ". A URL with "›" and no "- " is kept
                // whole. For "a.com › x - y", only "a.com › x " is kept.
                if (visurlInnerText.Contains("›"))
                {
                    visurlInnerText = visurlInnerText.Split(new[] { "- " }, StringSplitOptions.None).First();
                }
                // The longer phrase "Translate This Page" is removed before the shorter "This
                // Page", so it goes whole. For "a.com · Translate" the result is "a.com " with its
                // trailing space kept.
                if (visurlInnerText.Contains("· Translate"))
                {
                    visurlInnerText = visurlInnerText.Replace("· Translate", "");
                }
                if (visurlInnerText.Contains("Translate This Page"))
                {
                    visurlInnerText = visurlInnerText.Replace("Translate This Page", "");
                }
                if (visurlInnerText.Contains("This Page"))
                {
                    visurlInnerText = visurlInnerText.Replace("This Page", "");
                }
                mPreviewSemAdItem.u = visurlInnerText;
            }
            // When IsParsingDesc is false, hd and ds are never assigned and keep whatever
            // MPreviewSemAdItem starts with.
            if (!isParsingDesc)
            {
                return mPreviewSemAdItem;
            }
            System.Text.RegularExpressions.Regex Regex_title = new System.Text.RegularExpressions.Regex(@"<h3 class=""DKV0Md"">(.+?)</h3>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            // match_visurl is reused for the title and the description, and each new match is
            // taken from originalHtml again.
            match_visurl = Regex_title.Match(originalHtml);
            if (match_visurl == null || string.IsNullOrEmpty(match_visurl.Value))
            {
                mPreviewSemAdItem.hd = null;
            }
            else
            {
                string titleInnerText = match_visurl.Value;
                titleInnerText = System.Text.RegularExpressions.Regex.Replace(titleInnerText, "<.*?>", "");
                // Only the literal "& nbsp;" with a space is removed. Unlike u and ds, the title
                // gets no "· Translate" step.
                if (titleInnerText.Contains("& nbsp;"))
                {
                    titleInnerText = titleInnerText.Replace("& nbsp;", "");
                }
                if (titleInnerText.Contains("Translate This Page"))
                {
                    titleInnerText = titleInnerText.Replace("Translate This Page", "");
                }
                if (titleInnerText.Contains("This Page"))
                {
                    titleInnerText = titleInnerText.Replace("This Page", "");
                }
                mPreviewSemAdItem.hd = titleInnerText;
            }
            // The description runs from the first 175px div with these classes to the next 225px
            // div. That closing div's opening tag is part of the match, so the tag strip below has
            // to remove it.
            System.Text.RegularExpressions.Regex Regex_desc = new System.Text.RegularExpressions.Regex(@"<div style=""width:175px"" class=""MUxGbd yDYNvb lyLwlc ojE3Fb"">(.+?)<div style=""width:225px"" class=""MUxGbd v0nnCb GUnBU dloBP E9SaVd yUTMj ojE3Fb"">", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            match_visurl = Regex_desc.Match(originalHtml);
            if (match_visurl == null || string.IsNullOrEmpty(match_visurl.Value))
            {
                mPreviewSemAdItem.ds = null;
            }
            else
            {
                string descInnerText = match_visurl.Value;
                descInnerText = System.Text.RegularExpressions.Regex.Replace(descInnerText, "<.*?>", "");
                // The description gets the same phrase removals as u but is never split, so a "›"
                // or "- " inside it stays.
                if (descInnerText.Contains("· Translate"))
                {
                    descInnerText = descInnerText.Replace("· Translate", "");
                }
                if (descInnerText.Contains("Translate This Page"))
                {
                    descInnerText = descInnerText.Replace("Translate This Page", "");
                }
                if (descInnerText.Contains("This Page"))
                {
                    descInnerText = descInnerText.Replace("This Page", "");
                }
                mPreviewSemAdItem.ds = descInnerText;
            }
            return mPreviewSemAdItem;
        }
    }
}
