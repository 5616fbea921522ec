// Stand-ins for the responses of Privonex.qh360api.Api.TagService (360 search-ads API client): the
// account's tags, the id of an added tag, and the ids of the tags a batch call changed.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MTagInfo
{
    public class TagsRsp
    {
        public List<TagItem> tagList { get; set; }
    }

    public class AddTagRsp
    {
        public long id { get; set; }
    }

    public class tagBatchRsp
    {
        public List<long> affectedRecords { get; set; }
    }
}
