// Stand-in for Privonex.qh360api.Model.MTagInfo.UpdateTagItem (360 search-ads API client): a new
// title for one tag of the account, the tag's id given as text.
namespace Privonex.qh360api.Model.MTagInfo
{
    public class UpdateTagItem
    {
        public string id { get; set; }
        public string title { get; set; }
    }
}
