/*
 * Describes a larger preview with a title, description, image, show and target URLs, three tags
 * and nine link words, each matched by number to a LongLinkUrl field. Everything is a public
 * string initialised to empty. SetDefaultValue writes fixed restaurant-brand text into the title,
 * description, tags and link words, and fills all nine URLs.
 */
namespace Editor.Domain.Common
{
    public class GoldenPreviewModel
    {
        public string Title = "";
        public string Desc = "";
        public string ImageUrl = "";
        public string ShowUrl = "";
        public string TargetUrl = "";
        /// <summary>
        /// tag1 to tag3 stand apart from the link words; nothing here ties a tag to any particular
        /// group of words.
        /// </summary>
        public string tag1 = "";
        public string tag2 = "";
        public string tag3 = "";
        /// <summary>
        /// LinkWordsN and LongLinkUrlN share the suffixes 1 to 9. The defaults fill both series,
        /// but the class does not enforce that a word has a URL.
        /// </summary>
        public string LinkWords1 = "";
        public string LinkWords2 = "";
        public string LinkWords3 = "";
        public string LinkWords4 = "";
        public string LinkWords5 = "";
        public string LinkWords6 = "";
        public string LinkWords7 = "";
        public string LinkWords8 = "";
        public string LinkWords9 = "";
        public string LongLinkUrl1 = "";
        public string LongLinkUrl2 = "";
        public string LongLinkUrl3 = "";
        public string LongLinkUrl4 = "";
        public string LongLinkUrl5 = "";
        public string LongLinkUrl6 = "";
        public string LongLinkUrl7 = "";
        public string LongLinkUrl8 = "";
        public string LongLinkUrl9 = "";

        /// <summary>
        /// ImageUrl is the only field not assigned, so it stays empty on a fresh instance. All nine
        /// LongLinkUrl values become the same address, so the links cannot be told apart until
        /// replaced.
        /// </summary>
        public void SetDefaultValue()
        {
            Title = "[品牌全案]打造老字号餐企·青禾食府微分销商城";
            Desc = "青禾食府重视大厨房文化建设，将门店扩张、门店升级及营销升级的品牌提升工作重点放在了“1+1+1”大厨房、三级包厢和党建文化上，始终保存着可持续发展的初心，赢得上百万丰厚利润的“菜十石头”特色的青禾食府服务，让客户在用餐的同时，感觉到青禾食府的底蕴深厚，全力打动客户。";
            ShowUrl = "https://preview.example/p/sample";
            TargetUrl = "https://preview.example/p/sample";
            tag1 = "品牌特征";
            tag2 = "品牌宣言";
            tag3 = "亮点产品";
            LinkWords1 = "剔骨鸡";
            LinkWords2 = "烤鱼";
            LinkWords3 = "海鲜";
            LinkWords4 = "天津产以上等";
            LinkWords5 = "不应季";
            LinkWords6 = "“菜+石头”";
            LinkWords7 = "科技感十";
            LinkWords8 = "古法好吃";
            LinkWords9 = "党建进校园";
            LongLinkUrl1 = "https://preview.example/p/sample";
            LongLinkUrl2 = "https://preview.example/p/sample";
            LongLinkUrl3 = "https://preview.example/p/sample";
            LongLinkUrl4 = "https://preview.example/p/sample";
            LongLinkUrl5 = "https://preview.example/p/sample";
            LongLinkUrl6 = "https://preview.example/p/sample";
            LongLinkUrl7 = "https://preview.example/p/sample";
            LongLinkUrl8 = "https://preview.example/p/sample";
            LongLinkUrl9 = "https://preview.example/p/sample";
        }
    }
}
