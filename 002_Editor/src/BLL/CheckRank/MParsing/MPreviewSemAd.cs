using System.Collections.Generic;

namespace Editor.BLL.CheckRank.MParsing
{
    /// <summary>
    /// 解析输入: the keyword and the result page's html, with the page kind and whether the
    /// title and description are parsed as well.
    /// </summary>
    public class MPreviewSemAdInput
    {
        public MPreviewSemAdInput(string aKeyword, string aHtml)
        {
            Keyword = aKeyword;
            Html = aHtml;
        }

        public string Keyword { get; set; }

        public string Html { get; set; }

        /// <summary>是否移动页面</summary>
        public bool IsMBHtml { get; set; }

        /// <summary>是否解析描述</summary>
        public bool IsParsingDesc { get; set; }
    }

    /// <summary>
    /// 一个结果页的推广: k is the keyword; left, leftb and right are the ads of the main column,
    /// the lower block and the side column.
    /// </summary>
    public class MPreviewSemAd
    {
        public MPreviewSemAd()
        {
            left = new List<MPreviewSemAdItem>();
        }

        public string k { get; set; }

        public List<MPreviewSemAdItem> left { get; set; }

        public List<MPreviewSemAdItem> leftb { get; set; }

        public List<MPreviewSemAdItem> right { get; set; }
    }

    /// <summary>
    /// 一条推广: u the display address, cu the click address, hd the title, ds the description.
    /// </summary>
    public class MPreviewSemAdItem
    {
        public string u { get; set; }

        public string cu { get; set; }

        public string hd { get; set; }

        public string ds { get; set; }
    }
}
