/*
 * Holds preview strings for a block with a title, a description, two links, one picture field and
 * three tag entries, each made of a tag, a text and a target. The constructor empties every field,
 * and SetDefaultValue fills all of them except the picture.
 */
namespace Editor.Domain.Common
{
    public class TagTextPreviewModel
    {
        public string Title;
        public string DescText;
        public string TargetUrl;
        public string ShowUrl;
        public string Tag1;
        public string Text1;
        public string Target1;
        public string Tag2;
        public string Text2;
        public string Target2;
        public string Tag3;
        public string Text3;
        public string Target3;
        /// <summary>
        /// PicImg is not part of any tag entry, and neither method here gives it anything but the
        /// empty string.
        /// </summary>
        public string PicImg;

        /// <summary>
        /// Its assignments match SubChainPreviewModel line for line. PicImg, the one extra field,
        /// is left untouched and so stays empty on a new instance.
        /// </summary>
        public void SetDefaultValue()
        { 
            this.Title = "知行第一画师的毕业创作";
            this.DescText = "知行第一画师的毕业创作知行第一画师的毕业创作知行第一画师的毕业创作";
            this.ShowUrl = "../Image/Layout/HeaderWithAlats/headeralat_01.png";
            this.TargetUrl = "../Image/Layout/HeaderWithAlats/headeralat_01.png";
            this.Tag1 = "数据";
            this.Text1 = "敏捷办公队是一个战斗门数据专家小分队";
            this.Target1 = "../Image/Layout/HeaderWithAlats/headeralat_01.png";
            this.Tag2 = "主题描绘";
            this.Text2 = "10星级能力的4683945条描绘画的一部份";
            this.Target2 = "../Image/Layout/HeaderWithAlats/headeralat_01.png";
            this.Tag3 = "画面";
            this.Text3 = "画面效果强制的画面";
            this.Target3 = "../Image/Layout/HeaderWithAlats/headeralat_01.png";
        }
        public TagTextPreviewModel()
        { 
            this.Title = "";
            this.DescText = "";
            this.TargetUrl = "";
            this.ShowUrl = "";
            this.Tag1 = "";
            this.Text1 = "";
            this.Target1 = "";
            this.Tag2 = "";
            this.Text2 = "";
            this.Target2 = "";
            this.Tag3 = "";
            this.Text3 = "";
            this.Target3 = "";
            this.PicImg = "";
        } 
    }
}
