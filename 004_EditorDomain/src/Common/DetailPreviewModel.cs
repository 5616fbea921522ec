/*
 * Holds a detail preview: title, description, one image, show and target URLs, and three numbered
 * commodity name and description pairs. Fields are public, start empty and are filled by
 * SetDefaultValue.
 */
namespace Editor.Domain.Common
{
    public class DetailPreviewModel
    {
        public string Title = "";
        public string Desc = "";
        public string imageUrl = "";
        public string ShowUrl = "";
        public string TargetUrl = "";
        public string CommodName1 = "";
        public string CommodName2 = "";
        public string CommodName3 = "";
        public string CommodDesc1 = "";
        public string CommodDesc2 = "";
        public string CommodDesc3 = "";

        /// <summary>
        /// Fills every field except imageUrl. CommodName1 and CommodName3 get the same text and all
        /// three CommodDesc fields get identical copies, so the defaults do not tell the entries
        /// apart.
        /// </summary>
        public void SetDefaultValue()
        {
            Title = "行业特色定制手机壳";
            Desc = "公司自成立以来一跃坚持“客户就是上帝”的服务 ，始终把产品质量和服务放在第一位理念，以品质求生存、以服务求发展、以管理及创新求竞争的经营理念，始终把产品质量和服务放在第一位。";
            ShowUrl = "https://preview.example/p/sample";
            TargetUrl = "https://preview.example/p/sample";
            CommodName1 = "服务特点";
            CommodName2 = "服务优势";
            CommodName3 = "服务特点";
            CommodDesc1 = "公司专注代工代生产商务礼品十年 ，将自身品牌代入进行销售推广宣传，让客户快速认可品牌、认可产品、认可公司，赢得更大的市场。公司专注代工代生产商务礼品十年";
            CommodDesc2 = "公司专注代工代生产商务礼品十年 ，将自身品牌代入进行销售推广宣传，让客户快速认可品牌、认可产品、认可公司，赢得更大的市场。公司专注代工代生产商务礼品十年";
            CommodDesc3 = "公司专注代工代生产商务礼品十年 ，将自身品牌代入进行销售推广宣传，让客户快速认可品牌、认可产品、认可公司，赢得更大的市场。公司专注代工代生产商务礼品十年";
        }
    }
}
