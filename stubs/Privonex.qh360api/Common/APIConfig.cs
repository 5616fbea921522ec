// Stand-in for Privonex.qh360api.Common.APIConfig (360 search-ads API client settings): the
// program's hooks: APIResultEvent hears every call's result (so that an expired token marks the
// account offline), AccountGetInfoCallback gets each account info that a call read.
using System;
using Privonex.qh360api.Model;

namespace Privonex.qh360api.Common
{
    public static class APIConfig
    {
        public static event Action<APIResultBase> APIResultEvent;

        public static Action<accountGetInfoRsp> AccountGetInfoCallback;

        /// <summary>Hands a call's result to the hooks and returns it.</summary>
        public static T Raise<T>(T aResult) where T : APIResultBase
        {
            APIResultEvent?.Invoke(aResult);
            return aResult;
        }
    }
}
