// Stand-in for one component in Privonex.qh360api.Model.MFenwuInfo.fengwuGetInfoByConditionRsp
// (360 search-ads API client): its id, campaign and group, type, review status and the reason
// given with that status.
namespace Privonex.qh360api.Model.MFenwuInfo
{
    public class fengwuInfoItem
    {
        public long id { get; set; }

        public long campaignId { get; set; }

        public long groupId { get; set; }

        public string adType { get; set; }

        public string status { get; set; }

        public string cause { get; set; }
    }
}
