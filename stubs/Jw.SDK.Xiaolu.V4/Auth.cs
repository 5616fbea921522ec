// Stand-in for Jw.SDK.Xiaolu.V4.Auth (the maker's V4 token service): the API token that the
// signed-in user keeps for one platform account, answered from the main SDK stand-in's store.
// The open id of a token is the id of the account it was given for.
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.MyModels.User;

namespace Jw.SDK.Xiaolu.V4
{
    public static class Auth
    {
        public class TokenData
        {
            public string OpenId { get; set; }

            public string AccessToken { get; set; }
        }

        /// <summary>The account's token, or null when no one is signed in or the account has none.</summary>
        public static TokenData GetTokenData(Jw.Common.EPlatform plat, string aid)
        {
            var user = StandInService.CurrentUser();
            if (user == null)
            {
                return null;
            }
            lock (StandInService.Sync)
            {
                ResAccList acc = StandInService.Accounts(user.Uid).Find(a => a.Aid.ToString() == aid);
                if (acc == null || string.IsNullOrEmpty(acc.AToken))
                {
                    return null;
                }
                return new TokenData { OpenId = acc.Aid.ToString(), AccessToken = acc.AToken };
            }
        }
    }
}
