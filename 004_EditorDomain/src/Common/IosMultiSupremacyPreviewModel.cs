/*
 * Holds the strings for a preview block with a headline, a description, a "more" label and three
 * app entries, each with a name, description, picture and download link. Its fields and sample
 * values match those of AndroidMultiSupremacyPreviewModel one for one, so a change meant for both
 * previews has to be made in both classes. Construction empties every field, and SetDefaultValue
 * fills most of them.
 */
namespace Editor.Domain.Common
{
    public class IosMultiSupremacyPreviewModel
    {

        public string Title;
        public string DescText;
        public string TargetUrl;
        public string ShowUrl;
        public string App1Desc;
        public string App2Desc;
        public string App3Desc;
        public string More;
        public string PicImg;
        public string App1Name;
        public string Pic1Img;
        public string App1DownloadUrl;
        public string App2Name;
        public string Pic2Img;
        public string App2DownloadUrl;
        public string App3Name;
        public string Pic3Img;
        public string App3DownloadUrl;

        /// <summary>
        /// The four picture fields, PicImg and Pic1Img to Pic3Img, are not assigned here. A default
        /// preview therefore has no picture paths unless they are set separately.
        /// </summary>
        public void SetDefaultValue()
        { 
            this.Title = "知行第一画师的毕业创作";
            this.DescText = "知行第一画师的毕业创作知行第一画师的毕业创作知行第一画师的毕业创作";
            this.TargetUrl = "../Image/Layout/HeaderWithAlats/headeralat_01.png";
            this.ShowUrl = "../Image/Layout/HeaderWithAlats/headeralat_01.png";
            this.App1Desc = "安卓市场领先网盘安卓市场领先网盘安卓市场领先网盘安卓市场领先网盘安卓市场领先网盘.";
            this.App2Desc = "安卓市场领先网盘安卓市场领先网盘安卓市场领先网盘安卓市场领先网盘安卓市场领先网盘.";
            this.App3Desc = "安卓市场领先网盘安卓市场领先网盘安卓市场领先网盘安卓市场领先网盘安卓市场领先网盘.";
            this.More = "更多";
            this.App1Name = "华为、小米、OPPO、VIVO";
            this.App1DownloadUrl = "../Image/Layout/HeaderWithAlats/headeralat_01.png";
            this.App2Name = "千帆、科大讯飞、腾讯云";
            this.App2DownloadUrl = "../Image/Layout/HeaderWithAlats/headeralat_01.png";
            this.App3Name = "千帆、科大讯飞、腾讯云";
            this.App3DownloadUrl = "../Image/Layout/HeaderWithAlats/headeralat_01.png";
        }

        /// <summary>
        /// Assigning empty strings here means no field is null right after construction.
        /// </summary>
        public IosMultiSupremacyPreviewModel()
        {
            this.Title = "";
            this.DescText = "";
            this.TargetUrl = "";
            this.ShowUrl = "";
            this.App1Desc = "";
            this.App2Desc = "";
            this.App3Desc = "";
            this.More = "";
            this.PicImg = "";
            this.App1Name = "";
            this.Pic1Img = "";
            this.App1DownloadUrl = "";
            this.App2Name = "";
            this.Pic2Img = "";
            this.App2DownloadUrl = "";
            this.App3Name = "";
            this.Pic3Img = "";
            this.App3DownloadUrl = "";
        }
    }
}
