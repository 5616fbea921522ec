// Stand-in for the Shenma API's landing page record (Privonex.shenmaapi.Model.SitePage):
// the fields the editor reads.
namespace Privonex.shenmaapi.Model
{
    public class SitePage
    {
        public long id { get; set; }

        public string name { get; set; }

        public int pageType { get; set; }

        public string pageTypeDesc { get; set; }

        public string url { get; set; }

        public string previewUrl { get; set; }

        public string createTime { get; set; }

        public string modifyTime { get; set; }
    }
}
