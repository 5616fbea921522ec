/*
 * Turns a results page's HTML into an MPreviewSemAd holding the input keyword and three item
 * lists: left from the rso ordered list, leftb from the sticky-ads table and right from the rhs
 * column. Each list method narrows the HTML in two regex steps to one container. It then uses a
 * balanced-group regex to take each whole div with class Krnil and hands it to an item parser.
 * GetSemAdItem_left serves both left and leftb, and GetSemAdItem_right serves right. A list comes
 * back null, not empty, when the HTML is empty or any narrowing step finds nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Editor.BLL.CheckRank.MParsing
{
    public class HtmlParsingPC
    {
        /// <summary>
        /// The three lists are parsed from the same full HTML, each on its own, so one region
        /// failing to match leaves only that list null.
        /// </summary>
        public static MPreviewSemAd GetSemAdBean(MPreviewSemAdInput mPreviewSemAdInput)
        {
            MPreviewSemAd mPreviewSemAd = new MPreviewSemAd()
            {
                k = mPreviewSemAdInput.Keyword,
                left = GetSemAd_left(mPreviewSemAdInput.Html, mPreviewSemAdInput.IsParsingDesc),
                leftb = GetSemAd_leftb(mPreviewSemAdInput.Html, mPreviewSemAdInput.IsParsingDesc),
                right = GetSemAd_right(mPreviewSemAdInput.Html, mPreviewSemAdInput.IsParsingDesc)
            };
            return mPreviewSemAd;
        }

        /// <summary>
        /// Returns null for empty HTML, or when the rso list, the text-ad div inside it or every
        /// Krnil div is missing. Otherwise it returns one item per Krnil div, in document order.
        /// </summary>
        private static List<MPreviewSemAdItem> GetSemAd_left(string html, bool isParsingDesc)
        {
            List<MPreviewSemAdItem> items = new List<MPreviewSemAdItem>();
            string tmpHtml = html;
            if (string.IsNullOrEmpty(tmpHtml))
            {
                return null;
            }
            // The lazy (.|\n)+? makes the span end at the first </ol> after <ol id="rso">.
            System.Text.RegularExpressions.Regex Regex_center_col = new System.Text.RegularExpressions.Regex(@"<ol id=""rso"">(.|\n)+?</ol>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            System.Text.RegularExpressions.Match match_center_col = Regex_center_col.Match(tmpHtml);
            if (match_center_col == null || string.IsNullOrEmpty(match_center_col.Value))
            {
                return null;
            }
            tmpHtml = match_center_col.Value;
            // Match takes only the first text-ad div in the list. Its end is the first run of four
            // closing spans followed by three closing divs, so later text-ad blocks in the list
            // are not searched for Krnil divs.
            System.Text.RegularExpressions.Regex Regex_search_col = new System.Text.RegularExpressions.Regex(@"<div data-text-ad="""" jscontroller(.+?)</span></span></span></span></div></div></div>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            match_center_col = Regex_search_col.Match(tmpHtml);
            if (match_center_col == null || string.IsNullOrEmpty(match_center_col.Value))
            {
                return null;
            }
            tmpHtml = match_center_col.Value;
            // Takes a div whose opening tag has class="Krnil", together with its own closing tag.
            // The lookahead plus backreference eats each text run whole, any non-div tag is passed
            // one '<' at a time, every inner <div> pushes an Open capture and every </div> pops
            // one. (?(Open)(?!)) then fails the match while any remain open. For <div
            // class="Krnil"><div>a</div></div> the inner pair pushes and pops once, so the match
            // ends at the second </div>.
            System.Text.RegularExpressions.Regex lLinkReg = new System.Text.RegularExpressions.Regex(@"<div\b[^>]*?(?:class=""Krnil"")[^>]*>(?:(?=([^<]+))\1|<(?!/?div\b[^>]*>)|(?<Open><div\b[^>]*>)|(?<-Open></div\b[^>]*>))*(?(Open)(?!))</div>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            System.Text.RegularExpressions.MatchCollection mcLinks = lLinkReg.Matches(tmpHtml);
            if (mcLinks == null || mcLinks.Count <= 0)
            {
                return null;
            }
            // Every Krnil match includes its opening tag and is never empty, so each one becomes
            // an item.
            foreach (System.Text.RegularExpressions.Match ad in mcLinks)
            {
                if (!string.IsNullOrEmpty(ad.Value))
                {
                    MPreviewSemAdItem item = GetSemAdItem_left(ad.Value, isParsingDesc);
                    items.Add(item);
                }
            }
            return items;
        }

        /// <summary>
        /// Follows the same steps as GetSemAd_left, but the container is the first sticky-ads
        /// element and, within it, the first table. The items are still parsed with
        /// GetSemAdItem_left.
        /// </summary>
        private static List<MPreviewSemAdItem> GetSemAd_leftb(string html, bool isParsingDesc)
        {
            List<MPreviewSemAdItem> items = new List<MPreviewSemAdItem>();
            string tmpHtml = html;
            if (string.IsNullOrEmpty(tmpHtml))
            {
                return null;
            }
            // [^<>]*? keeps the match inside the opening tag's attributes, and (.+?) ends at the
            // first </sticky-ads>.
            System.Text.RegularExpressions.Regex Regex_center_col = new System.Text.RegularExpressions.Regex(@"<sticky-ads[^<>]*?>(.+?)</sticky-ads>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            System.Text.RegularExpressions.Match match_center_col = Regex_center_col.Match(tmpHtml);
            if (match_center_col == null || string.IsNullOrEmpty(match_center_col.Value))
            {
                return null;
            }
            tmpHtml = match_center_col.Value;
            // Only the first table in the sticky-ads element is searched. Its span ends at the
            // first </table> after its opening tag.
            System.Text.RegularExpressions.Regex Regex_search_col = new System.Text.RegularExpressions.Regex(@"<table[^<>]*?>(.+?)</table>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            match_center_col = Regex_search_col.Match(tmpHtml);
            if (match_center_col == null || string.IsNullOrEmpty(match_center_col.Value))
            {
                return null;
            }
            tmpHtml = match_center_col.Value;
            System.Text.RegularExpressions.Regex lLinkReg = new System.Text.RegularExpressions.Regex(@"<div\b[^>]*?(?:class=""Krnil"")[^>]*>(?:(?=([^<]+))\1|<(?!/?div\b[^>]*>)|(?<Open><div\b[^>]*>)|(?<-Open></div\b[^>]*>))*(?(Open)(?!))</div>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            System.Text.RegularExpressions.MatchCollection mcLinks = lLinkReg.Matches(tmpHtml);
            if (mcLinks == null || mcLinks.Count <= 0)
            {
                return null;
            }
            foreach (System.Text.RegularExpressions.Match ad in mcLinks)
            {
                if (!string.IsNullOrEmpty(ad.Value))
                {
                    MPreviewSemAdItem item = GetSemAdItem_left(ad.Value, isParsingDesc);
                    items.Add(item);
                }
            }
            return items;
        }

        /// <summary>
        /// Narrows to the rhs column, up to the first extrares div, then to its first text-ad
        /// block. That block ends on a longer run of closing tags than the left one, and each Krnil
        /// div in it goes to GetSemAdItem_right.
        /// </summary>
        private static List<MPreviewSemAdItem> GetSemAd_right(string html, bool isParsingDesc)
        {
            List<MPreviewSemAdItem> items = new List<MPreviewSemAdItem>();
            string tmpHtml = html;
            if (string.IsNullOrEmpty(tmpHtml))
            {
                return null;
            }
            // The lazy span stops at the first extrares div after the rhs opening, so a page
            // without extrares gives a null list.
            System.Text.RegularExpressions.Regex Regex_center_col = new System.Text.RegularExpressions.Regex(@"<div id=""rhs""(.|\n)+?<div id=""extrares"">", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            System.Text.RegularExpressions.Match match_center_col = Regex_center_col.Match(tmpHtml);
            if (match_center_col == null || string.IsNullOrEmpty(match_center_col.Value))
            {
                return null;
            }
            tmpHtml = match_center_col.Value;
            System.Text.RegularExpressions.Regex Regex_search_col = new System.Text.RegularExpressions.Regex(@"<div data-text-ad="""" jscontroller(.+?)</div></div></div></div></span></span></span></span></div></div></div>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            match_center_col = Regex_search_col.Match(tmpHtml);
            if (match_center_col == null || string.IsNullOrEmpty(match_center_col.Value))
            {
                return null;
            }
            tmpHtml = match_center_col.Value;
            System.Text.RegularExpressions.Regex lLinkReg = new System.Text.RegularExpressions.Regex(@"<div\b[^>]*?(?:class=""Krnil"")[^>]*>(?:(?=([^<]+))\1|<(?!/?div\b[^>]*>)|(?<Open><div\b[^>]*>)|(?<-Open></div\b[^>]*>))*(?(Open)(?!))</div>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            System.Text.RegularExpressions.MatchCollection mcLinks = lLinkReg.Matches(tmpHtml);
            if (mcLinks == null || mcLinks.Count <= 0)
            {
                return null;
            }
            foreach (System.Text.RegularExpressions.Match ad in mcLinks)
            {
                if (!string.IsNullOrEmpty(ad.Value))
                {
                    MPreviewSemAdItem item = GetSemAdItem_right(ad.Value, isParsingDesc);
                    items.Add(item);
                }
            }
            return items;
        }

        /// <summary>
        /// Fills u, and with isParsingDesc also hd and ds, from three regexes that each run on the
        /// whole item HTML. Each field is null when its regex finds nothing. cu is never set by
        /// this method.
        /// </summary>
        private static MPreviewSemAdItem GetSemAdItem_right(string html, bool isParsingDesc)
        {
            MPreviewSemAdItem mPreviewSemAdItem = new MPreviewSemAdItem();
            System.Text.RegularExpressions.Regex Regex_visurl = new System.Text.RegularExpressions.Regex("RIGHT_AD_VISURL_PATTERN", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            System.Text.RegularExpressions.Match match_visurl = Regex_visurl.Match(html);
            if (match_visurl == null || string.IsNullOrEmpty(match_visurl.Value))
            {
                mPreviewSemAdItem.u = null;
            }
            else
            {
                string visurlInnerText = match_visurl.Value;
                visurlInnerText = System.Text.RegularExpressions.Regex.Replace(visurlInnerText, "<.*?>", "");
                // When the separator check passes, only the text before the first '-' is kept.
                // Unlike the left parser this splits on a single character, so "a.com - x" becomes
                // "a.com ".
                if (visurlInnerText.Contains("RIGHT_AD_VISURL_SEPARATOR"))
                {
                    visurlInnerText = visurlInnerText.Split('-').First();
                }
                if (visurlInnerText.Contains("Translate This Page"))
                {
                    visurlInnerText = visurlInnerText.Replace("Translate This Page", "");
                }
                if (visurlInnerText.Contains("This Page"))
                {
                    visurlInnerText = visurlInnerText.Replace("This Page", "");
                }
                // Removes the literal "& nbsp;" with a space in it. A real "&nbsp;" entity is not
                // matched.
                if (visurlInnerText.Contains("& nbsp;"))
                {
                    visurlInnerText = visurlInnerText.Replace("& nbsp;", "");
                }
                mPreviewSemAdItem.u = visurlInnerText;
            }
            // When descriptions are not parsed, hd and ds keep their initial values.
            if (!isParsingDesc)
            {
                return mPreviewSemAdItem;
            }
            System.Text.RegularExpressions.Regex Regex_title = new System.Text.RegularExpressions.Regex("RIGHT_AD_TITLE_PATTERN", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            match_visurl = Regex_title.Match(html);
            if (match_visurl == null || string.IsNullOrEmpty(match_visurl.Value))
            {
                mPreviewSemAdItem.hd = null;
            }
            else
            {
                string titleInnerText = match_visurl.Value;
                // The title gets the tag strip and the two phrase removals but not the "& nbsp;"
                // removal that u and ds get.
                titleInnerText = System.Text.RegularExpressions.Regex.Replace(titleInnerText, "<.*?>", "");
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
            // The description is cleaned of "Translate This Page", then "This Page", then "&
            // nbsp;". Since each step works on the result of the one before, the longer phrase
            // must stay first.
            System.Text.RegularExpressions.Regex Regex_desc = new System.Text.RegularExpressions.Regex("RIGHT_AD_DESC_PATTERN", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            match_visurl = Regex_desc.Match(html);
            if (match_visurl == null || string.IsNullOrEmpty(match_visurl.Value))
            {
                mPreviewSemAdItem.ds = null;
            }
            else
            {
                string descInnerText = match_visurl.Value;
                descInnerText = System.Text.RegularExpressions.Regex.Replace(descInnerText, "<.*?>", "");
                if (descInnerText.Contains("Translate This Page"))
                {
                    descInnerText = descInnerText.Replace("Translate This Page", "");
                }
                if (descInnerText.Contains("This Page"))
                {
                    descInnerText = descInnerText.Replace("This Page", "");
                }
                if (descInnerText.Contains("& nbsp;"))
                {
                    descInnerText = descInnerText.Replace("& nbsp;", "");
                }
                mPreviewSemAdItem.ds = descInnerText;
            }
            return mPreviewSemAdItem;
        }

        /// <summary>
        /// Parses one ad block for left or leftb. u comes from the anchor through the x2VHCd div,
        /// and cu from the first quoted value after the first &lt;a href=. When isParsingDesc is
        /// set, hd comes from the text after the last quote in that same anchor span, and ds from
        /// the two nested BNeawe divs.
        /// </summary>
        private static MPreviewSemAdItem GetSemAdItem_left(string html, bool isParsingDesc)
        {
            MPreviewSemAdItem mPreviewSemAdItem = new MPreviewSemAdItem();
            // The optional (.+?)? lets the text between the eXlW9 class and the URL div be empty.
            // The match ends at the first </div> after that div's opening tag, and the tag strip
            // then joins the anchor text and the div text.
            System.Text.RegularExpressions.Regex Regex_visurl = new System.Text.RegularExpressions.Regex(@"<a href=""(.+?)"" class=""eXlW9(.+?)?<div class=""x2VHCd OSrXXb ob9lvb(.+?)"">(.+?)</div>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            System.Text.RegularExpressions.Match match_visurl = Regex_visurl.Match(html);
            // A failed match has Length zero, so this test has the same effect as the
            // IsNullOrEmpty checks used for the other fields.
            if (match_visurl == null || match_visurl.Length <= 0)
            {
                mPreviewSemAdItem.u = null;
            }
            else
            {
                string visurlInnerText = match_visurl.Value;
                visurlInnerText = System.Text.RegularExpressions.Regex.Replace(visurlInnerText, "<.*?>", "");
                // A "›" starts a split on "- " that keeps only the first part, so "a.com › x - y"
                // becomes "a.com › x ".
                if (visurlInnerText.Contains("›"))
                {
                    visurlInnerText = visurlInnerText.Split(new[] { "- " }, StringSplitOptions.None).First();
                }
                if (visurlInnerText.Contains("Translate This Page"))
                {
                    visurlInnerText = visurlInnerText.Replace("Translate This Page", "");
                }
                if (visurlInnerText.Contains("This Page"))
                {
                    visurlInnerText = visurlInnerText.Replace("This Page", "");
                }
                if (visurlInnerText.Contains("& nbsp;"))
                {
                    visurlInnerText = visurlInnerText.Replace("& nbsp;", "");
                }
                mPreviewSemAdItem.u = visurlInnerText;
            }
            // The span starts at the first <a href=" and ends at the first three closing divs in a
            // row after it.
            System.Text.RegularExpressions.Regex Regex_visurl2 = new System.Text.RegularExpressions.Regex(@"<a href=""(.+?)</div></div></div>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            System.Text.RegularExpressions.Match match_visurl2 = Regex_visurl2.Match(html);
            if (match_visurl2 == null || string.IsNullOrEmpty(match_visurl2.Value))
            {
                mPreviewSemAdItem.cu = null;
            }
            else
            {
                string cu = match_visurl2.Value.Split('"')[1];
                if (cu.Contains("http"))
                    cu = cu.Substring(cu.IndexOf("http"));
                // The "/url" search runs on the string already cut at "http", so only a "/url"
                // after the address counts.
                if (cu.Contains("/url"))
                    cu = cu.Substring(0, cu.IndexOf("/url"));
                // Only the literal "& nbsp;" is removed from cu; the other phrase removals are not
                // applied.
                mPreviewSemAdItem.cu = cu.Replace("& nbsp;", "");
            }
            // cu is always parsed here, before the isParsingDesc check; only hd and ds depend on
            // that flag.
            if (!isParsingDesc)
            {
                return mPreviewSemAdItem;
            }
            // This uses the same pattern as Regex_visurl2, so hd comes from the same span as cu.
            System.Text.RegularExpressions.Regex Regex_visurl1 = new System.Text.RegularExpressions.Regex(@"<a href=""(.+?)</div></div></div>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            match_visurl = Regex_visurl1.Match(html);
            if (match_visurl == null || string.IsNullOrEmpty(match_visurl.Value))
            {
                mPreviewSemAdItem.hd = null;
            }
            else
            {
                // Last() keeps only what follows the span's final double quote, so every attribute
                // value before it is dropped before the tag strip.
                string titleInnerText = match_visurl.Value.Split('"').Last();
                titleInnerText = System.Text.RegularExpressions.Regex.Replace(titleInnerText, "<.*?>", "");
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
            // The description is the text inside the first pair of nested BNeawe divs. The lazy
            // (.+?) ends at the first </div></div> after them.
            System.Text.RegularExpressions.Regex Regex_desc = new System.Text.RegularExpressions.Regex(@"<div class=""BNeawe s3v9rd AP7Wnd""><div class=""BNeawe s3v9rd AP7Wnd"">(.+?)</div></div>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            match_visurl = Regex_desc.Match(html);
            if (match_visurl == null || string.IsNullOrEmpty(match_visurl.Value))
            {
                mPreviewSemAdItem.ds = null;
            }
            else
            {
                string descInnerText = match_visurl.Value;
                descInnerText = System.Text.RegularExpressions.Regex.Replace(descInnerText, "<.*?>", "");
                // Removal runs from "Translate This Page" through "This Page" to "& nbsp;", so the
                // longer phrase is taken whole before the shorter one can cut into it.
                if (descInnerText.Contains("Translate This Page"))
                {
                    descInnerText = descInnerText.Replace("Translate This Page", "");
                }
                if (descInnerText.Contains("This Page"))
                {
                    descInnerText = descInnerText.Replace("This Page", "");
                }
                if (descInnerText.Contains("& nbsp;"))
                {
                    descInnerText = descInnerText.Replace("& nbsp;", "");
                }
                mPreviewSemAdItem.ds = descInnerText;
            }
            return mPreviewSemAdItem;
        }
    }
}
