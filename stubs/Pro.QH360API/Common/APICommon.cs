// Stand-in for Pro.QH360API.Common.APICommon (360 platform API client): the event every call's
// result is raised on.
using System;

namespace Pro.QH360API.Common
{
    public static class APICommon
    {
        public static event Action<APIResult> APIResultEvent;

        internal static APIResult Raise(APIResult aResult)
        {
            APIResultEvent?.Invoke(aResult);
            return aResult;
        }
    }
}
