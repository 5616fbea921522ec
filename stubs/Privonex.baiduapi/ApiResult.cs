// Stand-in for Privonex.baiduapi.ApiResult<T> (Baidu search-ads API client): a call's status and
// its body, whose data holds the rows answered.
using System.Collections.Generic;

namespace Privonex.baiduapi
{
    public class ApiResult<T>
    {
        /// <summary>0: the call succeeded; 1: it failed.</summary>
        public int status { get; set; }

        public ApiBody<T> body { get; set; }
    }

    public class ApiBody<T>
    {
        public List<T> data { get; set; }
    }
}
