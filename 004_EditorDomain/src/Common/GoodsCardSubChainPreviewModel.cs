/*
 * Holds preview strings for a block with a title, two images, two links and two products. Each
 * product has a title, two heading-and-text pairs, a price and a link. Every field starts as the
 * empty string, and SetDefaultValue may then fill in sample content.
 */
namespace Editor.Domain.Common
{
    public class GoodsCardSubChainPreviewModel
    {
        public string Title;
        public string imageUrl1;
        public string imageUrl2;
        public string ShowUrl;
        public string TargetUrl;
        /// <summary>
        /// The fields for one product follow a pattern: proH11 pairs with proText11 and proH12 with
        /// proText12. The second product repeats this pattern with the 2x suffixes.
        /// </summary>
        public string proTitle1;
        public string proH11;
        public string proText11;
        public string proH12;
        public string proText12;
        public string proPrice1;
        public string proUrl1;
        public string proTitle2;
        public string proH21;
        public string proText21;
        public string proH22;
        public string proText22;
        public string proPrice2;
        public string proUrl2;

        /// <summary>
        /// Leaves imageUrl1, imageUrl2, proUrl1 and proUrl2 unchanged. Every other field receives a
        /// sample value, and both products get the same price.
        /// </summary>
        public void SetDefaultValue()
        {
            this.Title = "数据集";
            this.ShowUrl = "../Image/Layout/HeaderWithAlats/headeralat_01.png";
            this.TargetUrl = "../Image/Layout/HeaderWithAlats/headeralat_01.png";
            this.proTitle1 = "EvraRen视频数据标注平台";
            this.proH11 = "专注于";
            this.proText11 = "音视频、图片数据一站式处理";
            this.proH12 = "自动";
            this.proText12 = "多人标注计费、";
            this.proPrice1 = "￥0.08";
            this.proTitle2 = "EvraRen视频数据标注平台2";
            this.proH21 = "专注于";
            this.proText21 = "音视频、图片数据一站式处理2";
            this.proH22 = "自动";
            this.proText22 = "多人标注计费、2";
            this.proPrice2 = "￥0.08";
        }
        public GoodsCardSubChainPreviewModel()
        { 
            this.Title = "";
            this.imageUrl1 = "";
            this.imageUrl2 = "";
            this.ShowUrl = "";
            this.TargetUrl = "";
            this.proTitle1 = "";
            this.proH11 = "";
            this.proText11 = "";
            this.proH12 = "";
            this.proText12 = "";
            this.proPrice1 = "";
            this.proUrl1 = "";
            this.proTitle2 = "";
            this.proH21 = "";
            this.proText21 = "";
            this.proH22 = "";
            this.proText22 = "";
            this.proPrice2 = "";
            this.proUrl2 = "";
    }
    }
}
