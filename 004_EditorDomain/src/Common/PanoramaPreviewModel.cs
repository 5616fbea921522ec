/*
 * Carries title, description, one image, and show and target URLs as public strings initialised to
 * empty.
 */
namespace Editor.Domain.Common
{
    public class PanoramaPreviewModel
    {
        public string Title = "";
        public string Desc = "";
        public string imageUrl = "";
        public string ShowUrl = "";
        public string TargetUrl = "";

        /// <summary>
        /// Overwrites title, description and both URLs with fixed values. imageUrl is never set
        /// here, so a new instance still has an empty image after this call.
        /// </summary>
        public void SetDefaultValue()
        {
            Title = "行业特色定制鼠标垫";
            Desc = "蓝桥电子商务有限公司是一家集优秀定制服务商、原材料供应、研发、制造、销售于一体的综合类企业。自成立以来做诚为本，以市场为导向，以人才为依托，以质量求发展，结硕果，掌近三十项国内外专利技术及多项发明、实用新型、外观设计专利证书。在技术创新与企业服务领域先驱先行，摆脱以往低价竞争的局面，以优质的服务和过硬的技术来创建企业品牌，赢得了众多业内人士的肯定和信赖。同时公司自成立以来一跃坚持“客户就是上帝”的服务理念，以品质求生存、以服务求发展、以管理及创新求竞争的经营理念，始终把产品质量和服务放在第一位。";
            ShowUrl = "https://preview.example/p/sample";
            TargetUrl = "https://preview.example/p/sample";
        }
    }
}
