// Stand-in for Privonex.qh360api.Common.APIAuthHeader (360 search-ads API client): the account's
// auth header. The local report store keys each account's data by accountID.
namespace Privonex.qh360api.Common
{
    public class APIAuthHeader
    {
        public APIAuthHeader()
        {
        }

        public APIAuthHeader(long aAccountID, string aAccessToken, string aSessionID)
        {
            accountID = aAccountID;
            accessToken = aAccessToken;
            sessionID = aSessionID;
        }

        public long accountID { get; set; }

        public string accessToken { get; set; }

        public string sessionID { get; set; }
    }
}
