/*
 * Carries the strings for a preview with a shared title, two images, two links and two product
 * columns. Each column holds a title, a description, two short highlight lines, a price and a
 * link. The constructor sets every field to the empty string, and SetDefaultValue adds sample
 * values afterwards.
 */
namespace Editor.Domain.Common
{
    public class GoodsCardSloganPreviewModel
    {
        //第一列数据
        public string Title;
        /// <summary>
        /// The title above is shared by both columns, even though it sits under the first-column
        /// note.
        /// </summary>
        public string imageUrl1;
        public string imageUrl2;
        public string ShowUrl;
        public string TargetUrl;
        public string proTitle1;
        public string proDesc1;
        public string proH11;
        public string proH12;
        public string proPrice1;
        public string proUrl1;
        //第二列数据
        public string proTitle2;
        public string proDesc2;
        public string proH21;
        public string proH22;
        public string proPrice2;
        public string proUrl2;

        /// <summary>
        /// Sets the title, both links, and the text and price of each column. imageUrl1, imageUrl2,
        /// proUrl1 and proUrl2 are not touched, so they stay empty on a fresh instance.
        /// </summary>
        public void SetDefaultValue()
        {
            this.Title = "热门商品";
            this.ShowUrl = "../Image/Layout/HeaderWithAlats/headeralat_01.png";
            this.TargetUrl = "../Image/Layout/HeaderWithAlats/headeralat_01.png";
            this.proTitle1 = "数据商品1";
            this.proDesc1 = "6000条兔子图片数据1";
            this.proH11 = "只含兔子";
            this.proH12 = "只是白兔";
            this.proPrice1 = "￥0.08";

            this.proTitle2 = "数据商品2";
            this.proDesc2 = "6000条兔子图片数据2";
            this.proH21 = "只是兔子";
            this.proH22 = "只是黑兔";
            this.proPrice2 = "￥0.06";
        }

        public GoodsCardSloganPreviewModel()
        {
            this.Title = "";
            this.imageUrl1 = "";
            this.imageUrl2 = "";
            this.ShowUrl = "";
            this.TargetUrl =  "";
            this.proTitle1 = "";
            this.proDesc1 = "";
            this.proH11 = "";
            this.proH12 = "";
            this.proPrice1 = "";
            this.proUrl1 = "";
            this.proTitle2 = "";
            this.proDesc2 = "";
            this.proH21 = "";
            this.proH22 = "";
            this.proPrice2 = "";
            this.proUrl2 = "";
        }
    }
}
