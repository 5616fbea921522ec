// Stand-in for Privonex.MainSDK.ApiConfig (the first version's process-wide settings): the session
// the SDK holds, the same one as the second version's ApiConfigSet.
using Privonex.MainSDK.V2.Common;

namespace Privonex.MainSDK
{
    public static class ApiConfig
    {
        public static ResSessionDescript GetSession()
        {
            return new ResSessionDescript { SessionID = ApiConfigSet.SessionId, Accesstoken = ApiConfigSet.AccessToken };
        }
    }
}
