/*
 * Preview data for a navigation block. It holds a title and description, three picture titles, two
 * groups of four heading lines each with its own link, a "more" label, four picture fields and two
 * page-level links. The constructor sets all of them to the empty string.
 */
namespace Editor.Domain.Common
{
    public class NavigationSupremacyPreviewModel
    {
        public string Title;
        public string DescText;
        public string TargetUrl;
        public string ShowUrl;
        public string PicImg1Title;
        public string PicImg2Title;
        public string PicImg3Title;
        /// <summary>
        /// H11 to H14 form the first group, closed by TargetUrl1; H21 to H24 form the second group,
        /// closed by TargetUrl2.
        /// </summary>
        public string H11;
        public string H12;
        public string H13;
        public string H14;
        public string TargetUrl1;
        public string H21;
        public string H22;
        public string H23;
        public string H24;
        public string TargetUrl2;
        public string More;
        public string Pic1Img;
        public string Pic2Img;
        public string Pic3Img;
        public string Pic4Img;

        /// <summary>
        /// Unlike the sibling models, this assigns the empty string to TargetUrl, ShowUrl,
        /// TargetUrl1 and TargetUrl2, so calling it after those links were set clears them. The
        /// four picture fields are not touched.
        /// </summary>
        public void SetDefaultValue()
        {
            this.Title = "知行第一画师的毕业创作2";
            this.DescText = "知行第一画师的毕业创作知行第一画师的毕业创作知行第一画师的毕业创作";
            this.TargetUrl = "";
            this.ShowUrl = "";
            this.PicImg1Title = "知行第一画师的毕业创作2";
            this.PicImg2Title = "知行第一画师的毕业创作";
            this.PicImg3Title = "知行第一画师的毕业创作";
            this.H11 = "知行第一画师的毕业";
            this.H12 = "知行第一画师的毕业";
            this.H13 = "知行第一画师的毕业";
            this.H14 = "知行第一画师的毕业";
            this.TargetUrl1 = "";
            this.H21 = "知行第一画师的毕业";
            this.H22 = "知行第一画师的毕业";
            this.H23 = "知行第一画师的毕业";
            this.H24 = "知行第一画师的毕业";
            this.TargetUrl2 = "";
            this.More = "更多";
        }
        public NavigationSupremacyPreviewModel() 
        {
            this.Title = "";
            this.DescText = "";
            this.TargetUrl = "";
            this.ShowUrl = "";
            this.PicImg1Title = "";
            this.PicImg2Title = "";
            this.PicImg3Title = "";
            this.H11 = "";
            this.H12 = "";
            this.H13 = "";
            this.H14 = "";
            this.TargetUrl1 = "";
            this.H21 = "";
            this.H22 = "";
            this.H23 = "";
            this.H24 = "";
            this.TargetUrl2 = "";
            this.More = "";
            this.Pic1Img = "";
            this.Pic2Img = "";
            this.Pic3Img = "";
            this.Pic4Img = "";
        }
    }    
}
