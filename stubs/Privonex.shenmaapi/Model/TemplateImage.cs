// Stand-in for the Shenma API's template image record (Privonex.shenmaapi.Model.TemplateImage):
// the fields the editor reads.
using System.Collections.Generic;

namespace Privonex.shenmaapi.Model
{
    public class TemplateImage
    {
        public long id { get; set; }

        public long userId { get; set; }

        public string url { get; set; }

        public int width { get; set; }

        public int height { get; set; }

        public int auditState { get; set; }

        public string refuseReason { get; set; }

        public string hot { get; set; }

        public string hotRadio { get; set; }

        public List<int> styleTypes { get; set; }

        public long createTime { get; set; }
    }
}
