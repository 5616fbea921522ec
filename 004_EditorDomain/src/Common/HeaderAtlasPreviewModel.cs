/*
 * Preview data for a header block made of a title, a description, three images, three short texts
 * and two links. Construction sets every field to the empty string.
 */
namespace Editor.Domain.Common
{
    public class HeaderAtlasPreviewModel
    {
        public string Title;
        public string Desc;
        public string imageUrl1;
        public string imageUrl2;
        public string imageUrl3;
        public string ShowUrl;
        public string TargetUrl;
        public string Text1;
        public string Text2;
        public string Text3;
        /// <summary>
        /// Fills the title, the description, both links and the three texts. imageUrl1 to imageUrl3
        /// stay as they were, which is empty on a new instance.
        /// </summary>
        public void SetDefaultValue()
        { 
            this.Title = "数据集";
            this.Desc = "Helping business if fine sir Swawip sesempamat usirhet mauli smisalis sirahud mauli deahal.";
            this.ShowUrl = "../Image/Layout/HeaderWithAlats/headeralat_01.png";
            this.TargetUrl = "../Image/Layout/HeaderWithAlats/headeralat_01.png";
            this.Text1 = "标准化标签";
            this.Text2 = "精细标签";
            this.Text3 = "声音分析";
        }

        public HeaderAtlasPreviewModel() 
        {
            this.Title = "";
            this.Desc = "";
            this.imageUrl1 = "";
            this.imageUrl2 = "";
            this.imageUrl3 = "";
            this.ShowUrl = "";
            this.TargetUrl = "";
            this.Text1 = "";
            this.Text2 = "";
            this.Text3 = "";
        }
    }
}
