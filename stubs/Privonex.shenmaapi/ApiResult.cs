// Stand-in for the Shenma API client's results (Privonex.shenmaapi.ApiResult<T>, ResultStatus,
// ApiResHeader, ApiResFailure): a status, a header with the failures, a body.
using System.Collections.Generic;

namespace Privonex.shenmaapi
{
    public enum ResultStatus
    {
        Normal = 0,
        SUCCESS = Normal,
        FAILURE = 1,
        SystemError = 2,
    }

    public class ApiResult<T>
    {
        public ResultStatus status { get; set; }

        public ApiResHeader header { get; set; } = new ApiResHeader();

        public T body { get; set; }
    }

    public class ApiResHeader
    {
        public int status { get; set; }

        public List<ApiResFailure> Failures { get; set; }
    }

    public class ApiResFailure
    {
        public int code { get; set; }

        public string message { get; set; }

        public string description { get; set; }

        /// <summary>The failure's detail, which names the position of the failed item in the request.</summary>
        public string content { get; set; }

        public long GetFailureCode()
        {
            return code;
        }

        public string GetFailureMessage()
        {
            return message;
        }
    }
}
