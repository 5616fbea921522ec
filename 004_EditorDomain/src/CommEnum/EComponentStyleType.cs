/*
 * Component style types, each with an explicit six-digit code and a Chinese label. Comments group
 * the first nine into text, picture, sub-link, lead and video styles. The rest, from 105001, cover
 * structured, form, product, app, Q&A, navigation, booking, store and cart styles. The codes are
 * sparse, so no value can be derived from member order.
 */
using Pro.Common;

namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// A cast from an int that matches none of these codes still succeeds, so checking membership
    /// needs Enum.IsDefined.
    /// </summary>
    public enum EComponentStyleType
    {
        // 文本
        [AttachBinderData("官宣")]
        OfficialAnnouncement = 100005,

        /// <summary>
        /// Highlights is grouped with text, although its 101 prefix matches the picture codes
        /// below.
        /// </summary>
        [AttachBinderData("亮点")]
        Highlights = 101002,

        // 图片
        [AttachBinderData("大图")]
        BigPicture = 101005,

        [AttachBinderData("单图")]
        SingleGraph = 101050,

        // 子链
        [AttachBinderData("长子链")]
        LongChain = 102001,

        [AttachBinderData("短子链")]
        ShortSubchain = 102002,

        // 线索
        [AttachBinderData("咨询")]
        ConsultingService = 103005,

        [AttachBinderData("电话")]
        Telephone = 103006,

        // 视频
        [AttachBinderData("视频大图")]
        BigVideo = 104001,

        /// <summary>
        /// Every code from here on shares the 105 prefix and numbers are skipped, for example from
        /// 105003 to 105007.
        /// </summary>
        [AttachBinderData("结构化描述")]
        StructuredDescription = 105001,

        [AttachBinderData("短标签子链")]
        ShortLabelSubChain = 105003,

        [AttachBinderData("表单")]
        Form = 105007,

        [AttachBinderData("商品橱窗")]
        ShopWindow = 105008,

        [AttachBinderData("商品内容详情")]
        ProductDetails = 105009,

        [AttachBinderData("Android-App详情")]
        AndroidAppDetails = 105010,

        [AttachBinderData("知识问答")]
        KnowledgeQA = 105011,

        [AttachBinderData("商品全息图文")]
        HologramOfGoods = 105012,

        [AttachBinderData("热点优势导航")]
        HotAdvantageNavigation = 105016,

        [AttachBinderData("标签长文本")]
        LabelLongText = 105017,

        [AttachBinderData("标签短文本")]
        LabelShortText = 105018,

        [AttachBinderData("长标签子链")]
        LongLabelSubChain = 105019,

        [AttachBinderData("服务预订")]
        ServiceBooking = 105020,

        [AttachBinderData("关注店铺")]
        FocusOnStores = 105021,

        [AttachBinderData("加购物车")]
        AddShoppingCart = 105022,

        [AttachBinderData("关注并加购")]
        FollowAndBuyMore = 105023,

        [AttachBinderData("iOS-App详情")]
        IOSAppDetails = 105033,

        /// <summary>
        /// Codes 105050 to 105055 run consecutively.
        /// </summary>
        [AttachBinderData("单Android-APP下载")]
        SingleAndroidAppDownload = 105050,

        [AttachBinderData("三图")]
        ThreePictures = 105051,

        [AttachBinderData("单iOS-APP下载")]
        SingleIOSAppDownload = 105052,

        [AttachBinderData("商品卡片")]
        CommodityCard = 105053,

        [AttachBinderData("iOS-多App")]
        IOSMultiApp = 105054,

        [AttachBinderData("Android-多App")]
        AndroidMultiApp = 105055,
    }
}
