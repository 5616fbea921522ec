using Pro.Common;

namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 数据类型：编辑器数据库中每种物料（表）一个值
    /// </summary>
    public enum EDataType
    {
        [AttachBinderData("账户")]
        Account,
        [AttachBinderData("推广计划")]
        Plan,
        [AttachBinderData("推广组")]
        Group,
        [AttachBinderData("关键词")]
        Keyword,
        [AttachBinderData("创意")]
        Idea,
        [AttachBinderData("子链")]
        Sublink,
        [AttachBinderData("电话")]
        Phone,
        [AttachBinderData("图片")]
        Image,
        Links,
        Lists,
        Guides,
        ShortGuides,
        MobileShortSublinks,
        PCShortSublinks,
        Windows,
        Highlight,
        Android,
        Ios,
        [AttachBinderData("否定关键词")]
        NegativeWord,
        SeniorAndroid,
        SeniorAndroidDetail,
        SeniorAndroidMulti,
        SeniorAndroidMultiSupremacy,
        SeniorArticleDetail,
        SeniorAtlas,
        SeniorBanner,
        SeniorBooking,
        SeniorBooth,
        SeniorCard,
        SeniorCss,
        SeniorDetail,
        SeniorGolden,
        SeniorGoodsCardSlogan,
        SeniorGoodsCardSubChain,
        SeniorGoodsWindow,
        SeniorHeaderAtlas,
        SeniorHolography,
        SeniorHotspotGuide,
        SeniorHunter,
        SeniorImgLink,
        SeniorIndustryAdvancedStyle,
        SeniorIos,
        SeniorIosDetail,
        SeniorIosMulti,
        SeniorIosMultiSupremacy,
        SeniorNavigationSupremacy,
        SeniorPanorama,
        SeniorSubChain,
        SeniorSupremeGoods,
        SeniorTagAbstract,
        SeniorTagText,
        // 表头过滤的值类型 (MHeaderSearchItem.SearchType) 与树节点类型
        CodeTable,
        Date,
        Int,
        File,
        Project,
        [AttachBinderData("操作日志")]
        OperationLog,
        // 账户下载（账户文件的数据类型，OnlineDataMapper）
        DefaultPlan,
        Region,
        PlanOfTime,
        UnitOfTime,
        KeywordOfTime,
        KeywordOfTemplateText,
        CreativeOfTitle,
        CreativeOfImages,
        CreativeOfImage,
        CreativeOfHtml,
        //模板导入：层级不认识的数据类型
        None,
        // 上传前检查（UploadCheckData）：标签、否定创意、建议否定词
        Tag,
        NegativeIdea,
        AdviceNoWord
    }
}
