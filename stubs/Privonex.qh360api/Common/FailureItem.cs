// Stand-in for Privonex.qh360api.Common.FailureItem (360 search-ads API client): one failure of
// a call.
namespace Privonex.qh360api.Common
{
    public class FailureItem
    {
        public long code { get; set; }

        public string desc { get; set; }

        public string message { get; set; }

        /// <summary>The id of the object that failed.</summary>
        public long id { get; set; }
    }
}
