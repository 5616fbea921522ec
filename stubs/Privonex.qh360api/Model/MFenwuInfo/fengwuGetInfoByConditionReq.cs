// Stand-in for Privonex.qh360api.Model.MFenwuInfo.fengwuGetInfoByConditionReq (360 search-ads API
// client): which of a campaign's components to list (group, type and status narrow it when set)
// and which page of them.
namespace Privonex.qh360api.Model.MFenwuInfo
{
    public class fengwuGetInfoByConditionReq
    {
        public long campaignId { get; set; }

        /// <summary>0: every group of the campaign.</summary>
        public long groupId { get; set; }

        /// <summary>Empty: every type.</summary>
        public string adType { get; set; }

        /// <summary>Empty: every status.</summary>
        public string status { get; set; }

        public int includingAuto { get; set; }

        /// <summary>From 1.</summary>
        public int page { get; set; }

        public int pageSize { get; set; }
    }
}
