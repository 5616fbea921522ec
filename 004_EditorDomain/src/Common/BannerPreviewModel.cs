/*
 * Holds the text, image and link strings of a banner preview as public fields that start as empty
 * strings. SetDefaultValue fills them with fixed built-in content. The model has no validation,
 * and callers read and write the fields directly.
 */
namespace Editor.Domain.Common
{
    public class BannerPreviewModel
    {
        public string Title = "";
        public string Desc = "";
        public string imageUrl = "";
        public string ShowUrl = "";
        public string TargetUrl = "";
        public string linkWords1 = "";
        public string linkWords2 = "";
        public string linkWords3 = "";
        public string linkUrl1 = "";
        public string linkUrl2 = "";
        public string linkUrl3 = "";

        /// <summary>
        /// Overwrites every field except imageUrl, which keeps whatever it already held, so a fresh
        /// object still has an empty image afterwards; ShowUrl and TargetUrl get the same address.
        /// </summary>
        public void SetDefaultValue()
        {
            Title = "行业特色定制鼠标垫";
            Desc = "蓝桥电子商务有限公司是一家集优秀定制服务商、原材料供应、研发、制造、销售于一体的综合类企业。自成立以来做诚为本，以市场为导向，以人才为依托，以质量求发展，结硕果，掌近三十项国内外专利技术及多项发明、实用新型、外观设计专利证书。在技术创新与企业服务领域先驱先行，赢得了众多业内人士的肯定和信赖。";
            ShowUrl = "https://preview.example/p/sample";
            TargetUrl = "https://preview.example/p/sample";
            linkWords1 = "定制文化墙";
            linkWords2 = "定制吉祥物";
            linkWords3 = "创客方案";
            linkUrl1 = "https://preview.example/p/sample";
            linkUrl2 = "https://preview.example/p/sample";
            linkUrl3 = "https://preview.example/p/sample";
        }
    }
}
