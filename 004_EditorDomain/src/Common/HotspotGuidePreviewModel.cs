/*
 * Models a guide preview with a title, description and image plus three numbered groups, where
 * group N uses hN1, subpathN1 to subpathN3 and proUrlN. Fields are public strings that start
 * empty, and SetDefaultValue gives each group identical default content.
 */
namespace Editor.Domain.Common
{
    public class HotspotGuidePreviewModel
    {
        public string Title = "";
        public string Desc = "";
        public string imageUrl = "";
        public string ShowUrl = "";
        public string TargetUrl = "";
        /// <summary>
        /// Fields are declared grouped by their first digit. For example, subpath21, subpath22,
        /// subpath23 and proUrl2 form group 2, and the last digit of a subpath gives its position
        /// in the group.
        /// </summary>
        public string h11 = "";
        public string h21 = "";
        public string h31 = "";
        public string subpath11 = "";
        public string subpath12 = "";
        public string subpath13 = "";
        public string proUrl1 = "";
        public string subpath21 = "";
        public string subpath22 = "";
        public string subpath23 = "";
        public string proUrl2 = "";
        public string subpath31 = "";
        public string subpath32 = "";
        public string subpath33 = "";
        public string proUrl3 = "";

        /// <summary>
        /// Leaves imageUrl untouched. Every group gets the same heading, the letters A, B and C,
        /// and the same URL, so the three groups look identical until edited.
        /// </summary>
        public void SetDefaultValue()
        {
            Title = "行业特色定制鼠标垫";
            Desc = "蓝桥电子商务有限公司是一家集优秀定制服务商、原材料供应、研发、制造、销售于一体的综合类企业。自成立以来做诚为本，以市场为导向，以人才为依托，以质量求发展，结硕果，掌近三十项国内外专利技术及多项发明、实用新型、外观设计专利证书。在技术创新与企业服务领域先驱先行，赢得了众多业内人士的肯定和信赖。";
            ShowUrl = "https://preview.example/p/sample";
            TargetUrl = "https://preview.example/p/sample";
            h11 = "专注定制文化墙";
            h21 = "专注定制文化墙";
            h31 = "专注定制文化墙";
            subpath11 = "A";
            subpath12 = "B";
            subpath13 = "C";
            proUrl1 = "https://preview.example/p/sample";
            subpath21 = "A";
            subpath22 = "B";
            subpath23 = "C";
            proUrl2 = "https://preview.example/p/sample";
            subpath31 = "A";
            subpath32 = "B";
            subpath33 = "C";
            proUrl3 = "https://preview.example/p/sample";
        }
    }
}
