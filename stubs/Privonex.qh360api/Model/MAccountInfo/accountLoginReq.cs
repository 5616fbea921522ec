// Stand-in for Privonex.qh360api.Model.accountLoginReq (360 search-ads API client): a manager's
// sign-in request.
namespace Privonex.qh360api.Model
{
    public class accountLoginReq
    {
        public string username { get; set; }
        public string passwd { get; set; }
    }
}
