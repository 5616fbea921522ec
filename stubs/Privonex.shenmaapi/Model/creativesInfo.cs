// Stand-in for the Shenma API's creative lists (Privonex.shenmaapi.Model.creativesInfo, the reply of
// a creative update; creativesTemplateIdInfo, an update request of creatives of one template).
using System.Collections.Generic;

namespace Privonex.shenmaapi.Model
{
    public class creativesInfo
    {
        public List<Creative> creatives { get; set; }
    }

    public class creativesTemplateIdInfo
    {
        public long? creativeTemplateId { get; set; }

        public List<Creative> creatives { get; set; }
    }
}
