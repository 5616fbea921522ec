namespace Report.Model.CommEnum
{
    // 模板id
    public enum TemplateId : int
    {
        /// <summary>
        /// Values are not sequential. Standard styles sit at 1000 and up, and advanced styles use
        /// their own numbers, so cast only known values.
        /// </summary>
        Idea = 0,  // 创意
        HighLight = 1000, // 亮点
        App = 1001, // 一般APP
        Phone = 1002, // 电话
        Sublink = 1003, // 子链
        IosApp = 1005, // IosApp样式
        /// <summary>
        /// The 10 to 128 range is shared with TemplateMold, which must keep the same numbers.
        /// </summary>
        Css = 10, // CSS 图文混排
        AdvApp = 11, // 样式  （高级deeplink)
        IosAdvApp = 127,  // 样式 (ios高级deeplink)
        ImgLink = 12, // 图文双子链
        Golden = 14, // 黄金地带
        SeniorBooth = 116, // 高级创意-爆款展台
        SeniorBanner = 117, // 高级创意-星云横幅
        SeniorBooking = 118, // 高级创意-服务预定
        SeniorDetail = 119, // 高级创意-产品详情
        SeniorAndroidMulti = 112, // 高级创意-多个AndroidApp            
        SeniorIosMulti = 128, // 高级创意-多个IosApp
        SeniorHunter = 126,   // 高级创意-猎户星云
        SeniorIndustryCss = 113,   // 高级创意-行业高级样式

    }
}
