// Stand-in for Pro.QH360API.Common.APIAuthHeader (360 platform API client): the account and the
// access token a call is made with.
namespace Pro.QH360API.Common
{
    public class APIAuthHeader
    {
        public APIAuthHeader()
        {
        }

        public APIAuthHeader(long aAccountID, string aAccessToken, string aSessionID)
        {
            SetValue(aAccountID.ToString(), aAccessToken, aSessionID);
        }

        public string accountID { get; set; }

        public string accessToken { get; set; }

        public string sessionID { get; set; }

        public void SetValue(string aAccountID, string aAccessToken, string aSessionID)
        {
            accountID = aAccountID;
            accessToken = aAccessToken;
            sessionID = aSessionID;
        }
    }
}
