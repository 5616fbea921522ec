// Stand-in for Privonex.qh360api.Model.MKeywordInfo.keywordInfoItem (360 search-ads API client):
// one keyword of the account as the platform keeps it; the members that the callers name.
namespace Privonex.qh360api.Model.MKeywordInfo
{
    public class keywordInfoItem
    {
        public long id { get; set; }
    }
}
