/*
 * Holds a preview with a title, two URLs and three numbered slots, each with an image URL,
 * description and download URL, all public strings that start empty.
 */
namespace Editor.Domain.Common
{
    public class MoreAppPreviewModel
    {
        public string Title = "";
        public string ShowUrl = "";
        public string TargetUrl = "";
        public string imageUrl1 = "";
        public string imageUrl2 = "";
        public string imageUrl3 = "";
        public string imageDesc1 = "";
        public string imageDesc2 = "";
        public string imageDesc3 = "";
        public string downLoadurl1 = "";
        public string downLoadurl2 = "";
        public string downLoadurl3 = "";

        /// <summary>
        /// Sets the title, URLs, the three descriptions and the download links, but no image URLs;
        /// imageUrl1 to imageUrl3 keep their current values.
        /// </summary>
        public void SetDefaultValue()
        {
            Title = "金枪鱼1号";
            ShowUrl = "https://preview.example/p/sample";
            TargetUrl = "https://preview.example/p/sample";
            imageDesc1 = "精准广告人群，全国范围定位推广";
            imageDesc2 = "精准广告人群，全国范围定位推广";
            imageDesc3 = "精准广告人群，全国范围定位推广";
            downLoadurl1 = "https://preview.example/p/sample";
            downLoadurl2 = "https://preview.example/p/sample";
            downLoadurl3 = "https://preview.example/p/sample";
        }
    }
}
