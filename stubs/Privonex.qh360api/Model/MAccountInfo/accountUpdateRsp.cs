// Stand-in for Privonex.qh360api.Model.MAccountInfo.accountUpdateRsp (360 search-ads API client): the updated account's id.
namespace Privonex.qh360api.Model.MAccountInfo
{
    public class accountUpdateRsp
    {
        public long id { get; set; }
    }
}
