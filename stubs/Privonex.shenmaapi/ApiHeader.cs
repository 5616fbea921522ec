// Stand-in for Privonex.shenmaapi.ApiHeader (what every Shenma API request carries: the account,
// its token and app key, and the target account of an agent).
namespace Privonex.shenmaapi
{
    public class ApiHeader
    {
        public ApiHeader(long accountId, string token, string appKey, string target)
        {
            AccountID = accountId.ToString();
            Token = token;
            AppKey = appKey;
            Target = target;
        }

        public string AccountID { get; set; }

        public string Token { get; set; }

        public string AppKey { get; set; }

        public string Target { get; set; }
    }
}
