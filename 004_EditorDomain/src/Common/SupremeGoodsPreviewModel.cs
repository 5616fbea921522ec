/*
 * Carries the strings for a goods preview with a title, a description, four images and three
 * picture titles. It also holds two products, each with a title, price and link, plus a check-more
 * label and two page links. Each field starts as the empty string.
 */
namespace Editor.Domain.Common
{
    public class SupremeGoodsPreviewModel
    {
        public string Title;
        public string Desc;
        public string imageUrl1;
        public string imageUrl2;
        public string imageUrl3;
        public string imageUrl4;
        public string ShowUrl;
        public string TargetUrl;
        public string picTitle1;
        public string picTitle2;
        public string picTitle3;
        /// <summary>
        /// Product entries run proTitle, proPrice and proUrl, with the suffix 1 or 2 marking the
        /// product.
        /// </summary>
        public string proTitle1;
        public string proPrice1;
        public string proUrl1;
        public string proTitle2;
        public string proPrice2;
        public string proUrl2;
        public string checkMore;

        /// <summary>
        /// Fills the title, the description, the two page links, the picture titles, and each
        /// product's title and price. The four image fields, both product links and checkMore
        /// remain as they were.
        /// </summary>
        public void SetDefaultValue() 
        { 
            this.Title = "热门商品";
            this.Desc = "热门商品描述热门商品描述";
            this.ShowUrl = "../Image/Layout/HeaderWithAlats/headeralat_01.png";
            this.TargetUrl = "../Image/Layout/HeaderWithAlats/headeralat_01.png";
            this.picTitle1 = "标准化标签";
            this.picTitle2 = "精细标签";
            this.picTitle3 = "声音分析";
            this.proTitle1 = "数据商品";
            this.proPrice1 = "￥0.08";

            this.proTitle2 = "数据商品2";
            this.proPrice2 = "￥0.06";
        }
        public SupremeGoodsPreviewModel() 
        {
            this.Title = "";
            this.Desc = "";
            this.imageUrl1 = "";
            this.imageUrl2 = "";
            this.imageUrl3 = "";
            this.imageUrl4 = "";
            this.ShowUrl = "";
            this.TargetUrl = "";
            this.picTitle1 = "";
            this.picTitle2 = "";
            this.picTitle3 = "";
            this.proTitle1 = "";
            this.proPrice1 = "";
            this.proUrl1 = "";
            this.proTitle2 = "";
            this.proPrice2 = "";
            this.proUrl2 = "";
            this.checkMore = "";
        }
    }
}
