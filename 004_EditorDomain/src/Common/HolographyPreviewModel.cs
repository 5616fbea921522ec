/*
 * Holds a product-style preview of title, image, URLs, a price, two attribute and text pairs, and
 * a product URL, all as public strings starting empty.
 */
namespace Editor.Domain.Common
{
    public class HolographyPreviewModel
    {
        public string Title = "";
        public string imageUrl = "";
        public string ShowUrl = "";
        public string TargetUrl = "";
        public string price = "";
        public string attribute2 = "";
        public string text2 = "";
        public string attribute3 = "";
        public string text3 = "";
        public string proUrl = "";

        /// <summary>
        /// Sets price to the string "200.0" and fills both attribute and text pairs; imageUrl is
        /// not assigned and keeps its prior value.
        /// </summary>
        public void SetDefaultValue()
        {
            Title = "行业特色定制鼠标垫";
            ShowUrl = "https://preview.example/p/sample";
            TargetUrl = "https://preview.example/p/sample";
            price = "200.0";
            attribute2 = "library_name";
            text2 = "实用新型专利";
            attribute3 = "text";
            text3 = "某市某区某路某号皇家广场二期702";
            proUrl = "https://preview.example/p/sample";
        }
    }
}
