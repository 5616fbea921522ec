// Stand-in for Pro.QH360API.Common.APIFailureHelper (360 platform API client): the code and the
// text of a call's first failure.
using System.Collections.Generic;

namespace Pro.QH360API.Common
{
    public static class APIFailureHelper
    {
        public static long GetFailureCode(List<FailureItem> aFailures)
        {
            return aFailures != null && aFailures.Count > 0 ? aFailures[0].code : 0;
        }

        public static string GetFailureMessage(List<FailureItem> aFailures)
        {
            if (aFailures == null || aFailures.Count == 0)
            {
                return "";
            }
            return string.IsNullOrEmpty(aFailures[0].message) ? aFailures[0].desc : aFailures[0].message;
        }
    }
}
