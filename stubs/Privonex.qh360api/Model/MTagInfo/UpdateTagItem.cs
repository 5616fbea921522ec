// Stand-in for Privonex.qh360api.Model.MTagInfo.UpdateTagItem (360 search-ads API client): one tag
// of the account, its id (as text) and its title; the tag service keeps tags in this form.
namespace Privonex.qh360api.Model.MTagInfo
{
    public class UpdateTagItem
    {
        public string id { get; set; }
        public string title { get; set; }
    }
}
