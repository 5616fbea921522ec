/*
 * Models a card preview with a headline, a description, two images and two product entries, each
 * holding a title, description, price and URL as strings. SetDefaultValue replaces the text fields
 * with fixed content.
 */
namespace Editor.Domain.Common
{
    public class CardPreviewModel
    {
        public string Title = "";
        public string Desc = "";
        public string imageUrl1 = "";
        public string imageUrl2 = "";
        public string ShowUrl = "";
        public string TargetUrl = "";
        public string proTitle1 = "";
        public string proDesc1 = "";
        public string proPrice1 = "";
        public string proUrl1 = "";
        public string proTitle2 = "";
        public string proDesc2 = "";
        public string proPrice2 = "";
        public string proUrl2 = "";

        /// <summary>
        /// Prices are set as the text "0.0" rather than numbers, so any numeric use needs parsing.
        /// imageUrl1, imageUrl2, proUrl1 and proUrl2 are not assigned and keep their current
        /// values.
        /// </summary>
        public void SetDefaultValue()
        {
            Title = "行业特色定制鼠标垫";
            Desc = "蓝桥电子商务有限公司是一家集优秀定制服务商、原材料供应、研发、制造、销售于一体的综合类企业。自成立以来做诚为本，以市场为导向，以人才为依托，以质量求发展，结硕果，掌近三十项国内外专利技术及多项发明、实用新型、外观设计专利证书。在技术创新与企业服务领域先驱先行，摆脱以往低价竞争的局面，以优质的服务和过硬的技术来创建企业品牌，赢得了众多业内人士的肯定和信赖。同时公司自成立以来一跃坚持“客户就是上帝”的服务理念，以品质求生存、以服务求发展、以管理及创新求竞争的经营理念，始终把产品质量和服务放在第一位。";
            ShowUrl = "https://preview.example/p/sample";
            TargetUrl = "https://preview.example/p/sample";
            proTitle1 = "商品";
            proDesc1 = "产品描述";
            proPrice1 = "0.0";
            proTitle2 = "商品";
            proDesc2 = "产品描述";
            proPrice2 = "0.0";
        }
    }
}
