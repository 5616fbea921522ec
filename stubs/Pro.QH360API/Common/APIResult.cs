// Stand-in for Pro.QH360API.Common.APIResult (360 platform API client): a call's status, the
// platform's code, failures, the account the call was made for, and its data.
using System.Collections.Generic;

namespace Pro.QH360API.Common
{
    public class APIResult
    {
        public ResultStatus Status { get; set; }

        public int ResultCode { get; set; }

        public List<FailureItem> Failures { get; set; }

        public APIAuthHeader Auth { get; set; }

        public object Data { get; set; }
    }

    public enum ResultStatus
    {
        OK = 0,
        Fail = 1,
    }

    public class FailureItem
    {
        public long code { get; set; }

        public string desc { get; set; }

        public string message { get; set; }
    }

    public enum ReportDeviceType
    {
        DEVICE_ALL,
        DEVICE_PC,
        DEVICE_MOBILE,
    }
}
