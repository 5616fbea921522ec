/*
 * Preview data for a block with a title, a description, two links and two tag entries, each entry
 * holding a tag, a text and a target path. All fields start as empty strings.
 */
namespace Editor.Domain.Common
{
    public class TagAbstractPreviewModel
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

        /// <summary>
        /// Assigns every field, so it fully overwrites earlier edits. It uses the same sample
        /// values as the first two entries of SubChainPreviewModel and TagTextPreviewModel.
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
        }

        public TagAbstractPreviewModel() 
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
        }
    }
}
