/*
 * Models the ads found on a search results page. SearchResultBean groups paid ads into top,
 * bottom, right and inline lists and keeps a separate list of organic results. SEMAd describes one
 * paid ad and SEOAd describes one organic result. Both record types are marked Serializable, start
 * with empty strings and zero numbers, and override ToString to produce one labelled text line
 * ending in CRLF.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Newtonsoft.Json;

namespace Editor.Domain.Common.LookingRank
{
    #region Ads
    /// <summary>
    /// Acts as the container filled for one results page; the constructor creates every list, so a
    /// fresh instance reads as empty lists rather than null.
    /// </summary>
    public class SearchResultBean
    {
        private List<SEMAd> _TopAds;
        private List<SEMAd> _BottomAds;
        private List<SEMAd> _RightAds;
        private List<SEMAd> _InlineAds;
        private List<SEOAd> _SEOAds;
        /// <summary>
        /// Names two placements, Top and Bottom, whose numeric values are 0 and 1 by default enum
        /// ordering.
        /// </summary>
        public enum AdLocation
        {
            Top,
            Bottom
        }

        public SearchResultBean()
        {
            _TopAds = new List<SEMAd>();
            _BottomAds = new List<SEMAd>();
            _RightAds = new List<SEMAd>();
            _InlineAds = new List<SEMAd>();
            _SEOAds = new List<SEOAd>();
        }

        /// <summary>
        /// These setters replace the whole list with whatever is assigned, including null, so code
        /// that iterates a list after a setter call cannot assume it is non-null.
        /// </summary>
        public List<SEMAd> TopAds
        {
            get { return _TopAds; }
            set { _TopAds = value; }
        }

        public List<SEMAd> BottomAds
        {
            get { return _BottomAds; }
            set { _BottomAds = value; }
        }

        public List<SEMAd> RightAds
        {
            get { return _RightAds; }
            set { _RightAds = value; }
        }

        public List<SEMAd> InlineAds
        {
            get { return _InlineAds; }
            set { _InlineAds = value; }
        }
    }
    #endregion

    #region 竞价数据内容
    /// <summary>
    /// 竞价广告
    /// </summary>
    [Serializable]
    public class SEMAd
    {
        private string _HeadLine;
        /// <summary>
        /// 广告标题
        /// </summary>
        public string HeadLine
        {
            get { return _HeadLine; }
            set { _HeadLine = value; }
        }
        private string _Description;
        /// <summary>
        /// 广告描述
        /// </summary>
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        private string _Url;
        /// <summary>
        /// 广告下划线地址
        /// </summary>
        public string Url
        {
            get { return _Url; }
            set { _Url = value; }
        }
        private string _DisplayUrl;
        /// <summary>
        /// 广告显示地址
        /// </summary>
        public string DisplayUrl
        {
            get { return _DisplayUrl; }
            set { _DisplayUrl = value; }
        }

        /// <summary>
        /// Unlike the other strings, this field is not set by the constructor, so it stays null
        /// until assigned.
        /// </summary>
        private string _ChinaDisplayUrl;
        /// <summary>
        /// 中文广告显示地址
        /// </summary>
        public string ChinaDisplayUrl
        {
            get { return _ChinaDisplayUrl; }
            set { _ChinaDisplayUrl = value; }
        }
        private int _Position;
        /// <summary>
        /// 广告位排名
        /// </summary>
        public int Position
        {
            get { return _Position; }
            set { _Position = value; }
        }
        private string _TriggerKeyword;
        /// <summary>
        /// 触发关键词
        /// </summary>
        public string TriggerKeyword
        {
            get { return _TriggerKeyword; }
            set { _TriggerKeyword = value; }
        }
        private string _Zone;
        /// <summary>
        /// 广告地域
        /// </summary>
        public string Zone
        {
            get { return _Zone; }
            set { _Zone = value; }
        }
        private int _adsPosition;
        /// <summary>
        /// 广告投放位置
        /// </summary>
        public int AdsPosition
        {
            get { return _adsPosition; }
            set { _adsPosition = value; }
        }
        /// <summary>
        /// Not set by the constructor, so it holds the enum's zero value until assigned.
        /// </summary>
        private SEMAdType _adType;
        /// <summary>
        /// 广告类型
        /// </summary>
        public SEMAdType AdType
        {
            get { return _adType; }
            set { _adType = value; }
        }

        /// <summary>
        /// Gives every string except ChinaDisplayUrl an empty-string default, so a new ad reads as
        /// empty text rather than null; the int assignments repeat the language's default of 0.
        /// </summary>
        public SEMAd()
        {
            _HeadLine = "";
            _Description = "";
            _Url = "";
            _DisplayUrl = "";
            _Position = 0;
            _TriggerKeyword = "";
            _Zone = "";
            _adsPosition = 0;
        }

        /// <summary>
        /// Builds a single line by alternating literal bilingual labels with HeadLine, Description,
        /// Url, DisplayUrl, Position, TriggerKeyword, Zone, AdsPosition and AdType, in that fixed
        /// order. The segments shown as -- are literal text, and ChinaDisplayUrl is not written.
        /// For example, a new ad with only HeadLine set to Sale prints Sale, then an empty
        /// Description, Position 0 and AdsPosition 0.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("广告投放位置/position:");
            sb.Append(" 广告位排名/adRank：-- 广告标题/subject：");
            sb.Append(HeadLine);
            sb.Append(" 广告描述/description：");
            sb.Append(Description);
            sb.Append(" 搜索结果展示城市/locZone：");
            sb.Append(Url);
            sb.Append(" 广告显示地址/shownUrl：");
            sb.Append(DisplayUrl);
            sb.Append(" 广告位排名/posInPage：");
            sb.Append(Position);
            sb.Append(" 触发关键词/searchText：");
            sb.Append(TriggerKeyword);
            sb.Append(" 触发关键词所属推广组/groupName：-- 广告所属规划/planName：");
            sb.Append(Zone);
            sb.Append(" 广告所属单元/unitName：-- 搜索结果页码/srcpn：");
            sb.Append(AdsPosition);
            sb.Append(" 广告位置/index：");
            // Appending the enum writes its member name through ToString, or the bare number if
            // the stored value matches no member.
            sb.Append(AdType);
            // The trailing CRLF lets several ads' strings be concatenated one per line.
            sb.Append("\r\n");
            return sb.ToString();
        }
    }

    /// <summary>
    /// SEO广告
    /// </summary>
    [Serializable]
    public class SEOAd
    {
        private int _Position;
        /// <summary>
        /// SEO排名
        /// </summary>
        public int Position
        {
            get { return _Position; }
            set { _Position = value; }
        }
        private string _Title;
        /// <summary>
        /// 广告标题
        /// </summary>
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        private string _Description;
        /// <summary>
        /// 广告描述
        /// </summary>
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        private string _Url;
        /// <summary>
        /// 广告超连接
        /// </summary>
        public string Url
        {
            get { return _Url; }
            set { _Url = value; }
        }
        private string _DisplayUrl;
        /// <summary>
        /// 广告显示地址
        /// </summary>
        public string DisplayUrl
        {
            get { return _DisplayUrl; }
            set { _DisplayUrl = value; }
        }

        /// <summary>
        /// Stored as plain text; nothing here parses or checks it as a date.
        /// </summary>
        private string _ReceiptTime;
        /// <summary>
        /// SEO收录时间
        /// </summary>
        public string ReceiptTime
        {
            get { return _ReceiptTime; }
            set { _ReceiptTime = value; }
        }

        /// <summary>
        /// Sets every field, so a new organic result reads as position 0 with empty strings.
        /// </summary>
        public SEOAd()
        {
            _Position = 0;
            _Title = "";
            _Description = "";
            _Url = "";
            _DisplayUrl = "";
            _ReceiptTime = "";
        }
        /// <summary>
        /// Writes Position, Title, Description, Url, DisplayUrl and ReceiptTime after fixed labels
        /// in that order, ending with CRLF like SEMAd.ToString; the ReceiptTime label has no
        /// separator, so the time follows it directly.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("广告投放位置/position:");
            sb.Append(" 广告位排名/adRank：");
            sb.Append(Position);
            sb.Append(" 广告标题/subject：");
            sb.Append(Title);
            sb.Append(" 广告描述/description：");
            sb.Append(Description);
            sb.Append(" 搜索结果展示城市/locZone：");
            sb.Append(Url);
            sb.Append(" 广告显示地址/shownUrl：");
            sb.Append(DisplayUrl);
            sb.Append(" 收录时间");
            sb.Append(ReceiptTime);
            sb.Append("\r\n");
            return sb.ToString();
        }
    }
    #endregion
}
