// Stand-in for the first version of the main SDK's results (Privonex.MainSDK.Result<T>,
// EResutStatus, ResutHeader): a status, a header with the failures, and a body.
namespace Privonex.MainSDK
{
    public enum EResutStatus
    {
        None = 0,
        Success = 1,
        OK = Success,
        Normal = Success,
        Mess = 2,
        Error = 3,
        Exception = 4,
        API = 5,
        API_Failure = 6,
        NetError = API,
        Crash = Exception,
        FAILURE = Error,
        BUSSINESS_ERROR = 7,
        Fatal = 8,
        MutexFatal = 9,
    }

    public class Result<T>
    {
        public EResutStatus Status { get; set; }

        public ResutHeader Header { get; set; }

        public T Body { get; set; }
    }

    public class ResutHeader
    {
        public ResutFalure[] Falures { get; set; }

        public class ResutFalure
        {
            public long Code { get; set; }

            public string Mess { get; set; }
        }
    }
}
