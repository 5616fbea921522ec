/*
 * Preview data for a block with a title, a description, two links and three picture slots, all
 * starting as empty strings.
 */
namespace Editor.Domain.Common
{
    public class AtlasPreviewModel
    {
        public string Title;
        public string DescText;
        public string TargetUrl;
        public string ShowUrl;
        public string PicImg1;
        public string PicImg2;
        public string PicImg3;
        /// <summary>
        /// Fills only the title, the description and both links with sample values. PicImg1 to
        /// PicImg3 are left as they were.
        /// </summary>
        public void SetDefaultValue()
        { 
            this.Title = "知行第一画师的毕业创作";
            this.DescText = "知行第一画师的毕业创作知行第一画师的毕业创作知行第一画师的毕业创作";
            this.TargetUrl = "../Image/Layout/HeaderWithAlats/headeralat_01.png";
            this.ShowUrl = "../Image/Layout/HeaderWithAlats/headeralat_01.png";
           
        }
        public AtlasPreviewModel() 
        {
            this.Title = "";
            this.DescText = "";
            this.TargetUrl = "";
            this.ShowUrl = "";
            this.PicImg1 = "";
            this.PicImg2 = "";
            this.PicImg3 = "";
       }
    }
}
