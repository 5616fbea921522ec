using System.Windows;
using System.Windows.Controls;

using Report.Model.Common;


using Pro.Common;

namespace Report.Model
{
    /// <summary>
    /// 创意模式
    /// </summary>
    public enum TemplateMold
    {
        /// <summary>
        /// 普通创意报告
        /// </summary>
        [AttachBinderData("创意报告")]
        IdeaRpt,

        /// <summary>
        /// 亮点报告
        /// </summary>
        [AttachBinderData("亮点")]
        HighLight =1000,

        /// <summary>
        /// android报告
        /// </summary>
        [AttachBinderData("AndroidApp报告")]
        Andorid,

        /// <summary>
        /// 电话报告
        /// </summary>
        [AttachBinderData("电话报告")]
        Phone,

        /// <summary>
        /// 子链报告
        /// </summary>
        [AttachBinderData("子链报告")]
        Sublink,

        /// <summary>
        /// 一般Iosapp
        /// </summary>
        [AttachBinderData("IosApp报告")]
        Ios = 1005,

        /// <summary>
        /// 图文混排
        /// </summary>
        [AttachBinderData("图文混排报告")]
        SeniorCss=10,

        /// <summary>
        /// 高级样式earActivity
        /// </summary>
        [AttachBinderData("AndroidApp强样式报告")]
        SeniorAndroidApp=11,

        /// <summary>
        /// 高级样式IosAdvActivity
        /// </summary>
        [AttachBinderData("IosApp强样式报告")]
        SeniorIosApp=127,

        /// <summary>
        /// 图文双子链
        /// </summary>
        [AttachBinderData("图文双子链报告")]
        SeniorImgLink=12,

        /// <summary>
        /// 黄金地带
        /// </summary>
        [AttachBinderData("黄金地带报告")]
        SeniorGolden=14,

        /// <summary>
        /// Android多应用
        /// </summary>
        [AttachBinderData("Android多App报告")]
        SeniorAndroidMulti=112,

        /// <summary>
        /// 爆款展台
        /// </summary>
        [AttachBinderData("爆款展台报告")]
        SeniorBooth=116,

        /// <summary>
        /// 星云横幅
        /// </summary>
        [AttachBinderData("星云横幅报告")]
        SeniorBanner=117,

        /// <summary>
        /// 服务预定
        /// </summary>
        [AttachBinderData("服务预定报告")]
        SeniorBooking=118,

        /// <summary>
        /// 产品详情
        /// </summary>
        [AttachBinderData("产品详情报告")]
        SeniorDetail=119,


        /// <summary>
        /// Ios多App
        /// </summary>
        [AttachBinderData("Ios多App报告")]
        SeniorIosMulti = 128,

        /// <summary>
        /// 猎户星云
        /// </summary>
        [AttachBinderData("猎户报告")]
        SeniorHunter = 126,

        /// <summary>
        /// 行业高级样式
        /// </summary>
        [AttachBinderData("行业高级样式")]
        SeniorIndustryCss = 113,

    }
}
