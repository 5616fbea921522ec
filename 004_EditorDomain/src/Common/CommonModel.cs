/*
 * Holds view-side data models. MTemplateImage is a bindable image record whose property setters
 * all raise PropertyChanged, and SetViewValue fills it in one pass from a TemplateImage object.
 * ExcludeIpsModel groups lists of IP strings with a PlanEditType. The five preview models are
 * plain public-field bags. Their constructors set every field to an empty string so nothing starts
 * null, and SetDefaultValue then fills titles and texts with placeholder wording and clears the
 * link URLs.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Pro.Common;

namespace Editor.Domain.Common
{
    /// <summary>
    /// Image record for data binding: each public setter stores its value and then notifies
    /// listeners with the property's name, so a bound view refreshes field by field.
    /// </summary>
    public class MTemplateImage : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields are written only through the matching properties, including inside
        /// SetViewValue, so every change produces a notification.
        /// </summary>
        private int _auditState;
        private long _createTime;
        private int _height;
        private string _hot;
        private double _hotRadio;
        private long _id;
        private string _refuseReason;
        private List<int> _styleTypes;
        private string _url;
        private long _userId;
        private int _width;
        private string _vSize;

        /// <summary>
        /// 审核状态，0：未审核 1.已通过 2.未通过
        /// </summary>
        public int AuditState
        {
            get { return _auditState; }
            set { _auditState = value; NotifyPropertyChanged(nameof(AuditState)); }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public long CreateTime
        {
            get { return _createTime; }
            set { _createTime = value; NotifyPropertyChanged(nameof(CreateTime)); }
        }

        /// <summary>
        /// 图片高度
        /// </summary>
        public int Height
        {
            get { return _height; }
            set { _height = value; NotifyPropertyChanged(nameof(Height)); }
        }

        /// <summary>
        /// 图片热点
        /// </summary>
        public string Hot
        {
            get { return _hot; }
            set { _hot = value; NotifyPropertyChanged(nameof(Hot)); }
        }

        /// <summary>
        /// 图片热点比例，用于向右对齐等
        /// </summary>
        public double HotRadio
        {
            get { return _hotRadio; }
            set { _hotRadio = value; NotifyPropertyChanged(nameof(HotRadio)); }
        }

        /// <summary>
        /// 图片ID
        /// </summary>
        public long ID
        {
            get { return _id; }
            set { _id = value; NotifyPropertyChanged(nameof(ID)); }
        }

        /// <summary>
        /// 拒审理由
        /// </summary>
        public string RefuseReason
        {
            get { return _refuseReason; }
            set { _refuseReason = value; NotifyPropertyChanged(nameof(RefuseReason)); }
        }

        /// <summary>
        /// 样式类型
        /// </summary>
        public List<int> StyleTypes
        {
            get { return _styleTypes; }
            set { _styleTypes = value; NotifyPropertyChanged(nameof(StyleTypes)); }
        }

        /// <summary>
        /// 图片地址
        /// </summary>
        public string Url
        {
            get { return _url; }
            set { _url = value; NotifyPropertyChanged(nameof(Url)); }
        }

        /// <summary>
        /// 用户ID
        /// </summary>
        public long UserId
        {
            get { return _userId; }
            set { _userId = value; NotifyPropertyChanged(nameof(UserId)); }
        }

        /// <summary>
        /// 图片宽度
        /// </summary>
        public int Width
        {
            get { return _width; }
            set { _width = value; NotifyPropertyChanged(nameof(Width)); }
        }

        /// <summary>
        /// Holds the size as "width x height" text. It is filled only by SetViewValue, and because
        /// it is private it can be read only inside this class.
        /// </summary>
        private string VSize
        {
            get { return _vSize; }
            set { _vSize = value; NotifyPropertyChanged(nameof(VSize)); }
        }

        /// <summary>
        /// Setters call this on every assignment, even when the new value equals the old one.
        /// Outside code may also call it to force a refresh of a named property. When nothing is
        /// subscribed the event field is null and nothing is raised.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Receives the property name passed by each setter, such as "Width" or "Url".
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies every field of the given model through the public setters, so each assignment
        /// raises its own PropertyChanged. A null aModel throws on the first line, before anything
        /// is changed.
        /// </summary>
        public void SetViewValue(Privonex.shenmaapi.Model.TemplateImage aModel)
        {
            AuditState = aModel.auditState;
            CreateTime = aModel.createTime;
            Height = aModel.height;
            Hot = aModel.hot;
            HotRadio = MyConvert.ToDouble(aModel.hotRadio);
            ID = aModel.id;
            RefuseReason = aModel.refuseReason;
            // The property ends up referring to the same list object that aModel.styleTypes
            // returns. Adding or removing items through that list later raises no notification
            // here.
            StyleTypes = aModel.styleTypes;
            Url = aModel.url;
            UserId = aModel.userId;
            Width = aModel.width;
            // This must run after Width and Height are assigned so that it reads the new values;
            // for example, width 640 and height 480 give "640x480".
            VSize = string.Format("{0}x{1}", Width.ToString(), Height.ToString());
        }
    }

    /// <summary>
    /// Plain container of excluded IP lists. None of the lists is created here, so each stays null
    /// until a caller assigns it.
    /// </summary>
    public class ExcludeIpsModel
    {
        /// <summary>
        /// The kind of plan edit that these lists belong to; it is stored as given and not checked
        /// in this class.
        /// </summary>
        public PlanEditType EditType { get; set; }
        /// <summary>
        /// 计划新增时，添加的排除IP
        /// </summary>
        public List<string> CommonExcludeIpsAdd { get; set; }
        /// <summary>
        /// 计划更新时， 需要删除的公共排除ip
        /// </summary>
        public List<string> CommonExcludeIpsDelete { get; set; }
        /// <summary>
        /// 单词替换时，需要修改的排除IP
        /// </summary>
        public List<string> ReplaceExcludeIps { get; set; }
    }

    /// <summary>
    /// Preview data with a title, description, image and two link words with their URLs. The public
    /// fields can be read and written directly, and nothing is validated or notified.
    /// </summary>
    public class GeminiChainPreviewModel
    {
        public string Title;
        public string Desc;
        public string ImageUrl;
        public string LinkWord1;
        public string LinkWord2;
        public string LinkUrl1;
        public string LinkUrl2;

        public string TargetUrl;
        public string ShowUrl;

        /// <summary>
        /// Fills the preview with sample text for display before the user enters anything. Title,
        /// description and both link words get placeholder wording, while link, target and show
        /// URLs are reset to empty.
        /// </summary>
        public void SetDefaultValue()
        {
            Title = "我是标题，最多20个字，超出部分用...显示";
            Desc = "我是些这创意，最多20个字，超出部分用...显示，今天开展第一弹商家赠送活动，最少赠送500万金币";
            LinkWord1 = "关键词1";
            LinkWord2 = "关键词1";
            LinkUrl1 = "";
            LinkUrl2 = "";
            TargetUrl = "";
            ShowUrl = "";
        }

        /// <summary>
        /// Starts every field as an empty string so the preview can read any field without a null
        /// check.
        /// </summary>
        public GeminiChainPreviewModel()
        {
            Title = "";
            Desc = "";
            ImageUrl = "";
            LinkWord1 = "";
            LinkWord2 = "";
            LinkUrl1 = "";
            LinkUrl2 = "";
            TargetUrl = "";
            ShowUrl = "";
        }
    }

    /// <summary>
    /// Preview data for a title plus four goods slots, each with a name, description, image URL and
    /// link URL.
    /// </summary>
    public class GoodsWindowPreviewModel
    {
        public string Title;
        public string TargetUrl;
        public string ShowUrl;

        public string Goods1Name;
        public string Goods1Desc;
        public string Goods1ImageUrl;
        public string Goods1Url;

        public string Goods2Name;
        public string Goods2Desc;
        public string Goods2ImageUrl;
        public string Goods2Url;

        public string Goods3Name;
        public string Goods3Desc;
        public string Goods3ImageUrl;
        public string Goods3Url;

        public string Goods4Name;
        public string Goods4Desc;
        public string Goods4ImageUrl;
        public string Goods4Url;


        /// <summary>
        /// Puts numbered placeholder names and descriptions into all four goods slots and clears
        /// the title's URLs and each slot's link URL. The Goods1–4 image URLs are left as they
        /// were.
        /// </summary>
        public void SetDefaultValue()
        {
            Title = "我是标题，最多20个字，超出部分用...显示";
            TargetUrl = "";
            ShowUrl = "";

            Goods1Name = "商品1名称，20字";
            Goods1Desc = "商品1描述，20字";
            Goods1Url = "";

            Goods2Name = "商品2名称，20字";
            Goods2Desc = "商品2描述，20字";
            Goods2Url = "";

            Goods3Name = "商品3名称，20字";
            Goods3Desc = "商品3描述，20字";
            Goods3Url = "";

            Goods4Name = "商品4名称，20字";
            Goods4Desc = "商品4描述， 20字";
            Goods4Url = "";
        }
        /// <summary>
        /// Every field, including all twelve goods fields, starts as an empty string.
        /// </summary>
        public GoodsWindowPreviewModel()
        {
            Title = "";
            TargetUrl = "";
            ShowUrl = "";
            Goods1Name = "";
            Goods1Desc = "";
            Goods1ImageUrl = "";
            Goods1Url = "";
            Goods2Name = "";
            Goods2Desc = "";
            Goods2ImageUrl = "";
            Goods2Url = "";
            Goods3Name = "";
            Goods3Desc = "";
            Goods3ImageUrl = "";
            Goods3Url = "";
            Goods4Name = "";
            Goods4Desc = "";
            Goods4ImageUrl = "";
            Goods4Url = "";
        }
    }

    /// <summary>
    /// Preview data for a title and description plus two article slots, each with a name,
    /// description, image URL and link URL.
    /// </summary>
    public class ArticleDetailPreviewModel
    {
        public string Title;
        public string Desc;
        public string TargetUrl;
        public string ShowUrl;

        public string Article1Name;
        public string Article1Desc;
        public string Article1ImageUrl;
        public string Article1Url;

        public string Article2Name;
        public string Article2Desc;
        public string Article2ImageUrl;
        public string Article2Url;

        /// <summary>
        /// Sets placeholder title, description and slot texts and clears the target, show and slot
        /// link URLs. Article1ImageUrl and Article2ImageUrl are not changed.
        /// </summary>
        public void SetDefaultValue()
        {
            Title = "我是标题，最多20个字，超出部分用...显示";
            Desc = "我是描述，最多20个字，超出部分用...显示 最新游戏这周你玩什么了？快来看看上周最热门的游戏吧";
            TargetUrl = "";
            ShowUrl = "";

            Article1Name = "商品1名称，20字";
            Article1Desc = "商品1描述，20字";
            Article1Url = "";

            Article2Name = "商品2名称，20字";
            Article2Desc = "商品2描述，20字";
            Article2Url = "";
        }
        /// <summary>
        /// Every field starts as an empty string, so a preview built without SetDefaultValue shows
        /// blank text.
        /// </summary>
        public ArticleDetailPreviewModel()
        {
            Title = "";
            Desc = "";
            TargetUrl = "";
            ShowUrl = "";
            Article1Name = "";
            Article1Desc = "";
            Article1ImageUrl = "";
            Article1Url = "";
            Article2Name = "";
            Article2Desc = "";
            Article2ImageUrl = "";
            Article2Url = "";
        }

    }


    /// <summary>
    /// Preview data for an Android app detail: title and URLs, then app name, short and long
    /// descriptions, two tags, a main image plus six numbered image URLs, and a download URL.
    /// </summary>
    public class AndroidDetailPreviewModel
    {
        public string Title;
        public string TargetUrl;
        public string ShowUrl;

        public string AndroidDetailAppName;
        public string AndroidDetailAppDesc;
        public string AndroidDetailAppTag1;
        public string AndroidDetailAppTag2;
        public string AndroidDetailAppLongDesc;
        public string AndroidDetailAppImageUrl;
        public string AndroidDetailAppImageUrl1;
        public string AndroidDetailAppImageUrl2;
        public string AndroidDetailAppImageUrl3;
        public string AndroidDetailAppImageUrl4;
        public string AndroidDetailAppImageUrl5;
        public string AndroidDetailAppImageUrl6;
        public string AndroidDetailAppDownLoadUrl;



        /// <summary>
        /// Fills the app text fields and tags with placeholder wording and clears the title URLs
        /// and the download URL. All seven image URL fields keep their current values.
        /// </summary>
        public void SetDefaultValue()
        {
            Title = "我是标题，最多20个字，超出部分用...显示";
            TargetUrl = "";
            ShowUrl = "";

            AndroidDetailAppName = "应用名称";
            AndroidDetailAppDesc = "应用简介";
            AndroidDetailAppTag1 = "应用标签1";
            AndroidDetailAppTag2 = "应用标签2";
            AndroidDetailAppLongDesc = "应用长简介 最多750字 超出部分用...显示";
            AndroidDetailAppDownLoadUrl = "";
        }
        /// <summary>
        /// All sixteen fields start as empty strings.
        /// </summary>
        public AndroidDetailPreviewModel()
        {
            Title = "";
            TargetUrl = "";
            ShowUrl = "";
            AndroidDetailAppName = "";
            AndroidDetailAppDesc = "";
            AndroidDetailAppTag1 = "";
            AndroidDetailAppTag2 = "";
            AndroidDetailAppLongDesc = "";
            AndroidDetailAppImageUrl = "";
            AndroidDetailAppImageUrl1 = "";
            AndroidDetailAppImageUrl2 = "";
            AndroidDetailAppImageUrl3 = "";
            AndroidDetailAppImageUrl4 = "";
            AndroidDetailAppImageUrl5 = "";
            AndroidDetailAppImageUrl6 = "";
            AndroidDetailAppDownLoadUrl = "";
        }

    }

    /// <summary>
    /// Same field layout as the Android detail preview, with Ios-prefixed names for the iOS app
    /// detail.
    /// </summary>
    public class IosDetailPreviewModel
    {
        public string Title;
        public string TargetUrl;
        public string ShowUrl;

        public string IosDetailAppName;
        public string IosDetailAppDesc;
        public string IosDetailAppTag1;
        public string IosDetailAppTag2;
        public string IosDetailAppLongDesc;
        public string IosDetailAppImageUrl;
        public string IosDetailAppImageUrl1;
        public string IosDetailAppImageUrl2;
        public string IosDetailAppImageUrl3;
        public string IosDetailAppImageUrl4;
        public string IosDetailAppImageUrl5;
        public string IosDetailAppImageUrl6;
        public string IosDetailAppDownLoadUrl;

        /// <summary>
        /// Same as the Android version: placeholder texts and tags, cleared title URLs and download
        /// URL, and the seven image URL fields left unchanged.
        /// </summary>
        public void SetDefaultValue()
        {
            Title = "我是标题，最多20个字，超出部分用...显示";
            TargetUrl = "";
            ShowUrl = "";

            IosDetailAppName = "应用名称";
            IosDetailAppDesc = "应用简介";
            IosDetailAppTag1 = "应用标签1";
            IosDetailAppTag2 = "应用标签2";
            IosDetailAppLongDesc = "应用长简介 最多750字 超出部分用...显示";
            IosDetailAppDownLoadUrl = "";
        }
        /// <summary>
        /// All sixteen fields start as empty strings.
        /// </summary>
        public IosDetailPreviewModel()
        {
            Title = "";
            TargetUrl = "";
            ShowUrl = "";
            IosDetailAppName = "";
            IosDetailAppDesc = "";
            IosDetailAppTag1 = "";
            IosDetailAppTag2 = "";
            IosDetailAppLongDesc = "";
            IosDetailAppImageUrl = "";
            IosDetailAppImageUrl1 = "";
            IosDetailAppImageUrl2 = "";
            IosDetailAppImageUrl3 = "";
            IosDetailAppImageUrl4 = "";
            IosDetailAppImageUrl5 = "";
            IosDetailAppImageUrl6 = "";
            IosDetailAppDownLoadUrl = "";
        }
    }
}
