// Stand-in for Privonex.MainSDK.V2.MyEnums.ResutStatus (the status of a main SDK result). The
// callers name the same statuses in several spellings; each group is one value.
namespace Privonex.MainSDK.V2.MyEnums
{
    public enum ResutStatus
    {
        None = 0,
        ok = 1,
        Success = ok,
        Succ = ok,
        Normal = ok,
        fail = 2,
        Failure = fail,
        Error = fail,
        Mess = fail,
        network = 3,
        NetWorkErr = network,
        NetError = network,
        localHandlerError = 4,
        Yichang = localHandlerError,
        Exception = localHandlerError,
        Repeat = 5,
        success = ok,
        net_error = network,
        failed = fail,
        error = fail,
        OK = ok,
        Ok = ok,
        BUSSINESS_ERROR = 6,
        ServerError = 7,
        Err_ServiceError = ServerError,
        CustomError = 8,
        /// <summary>Not yet loaded.</summary>
        Str2 = 9,
        正常 = ok,
        Successd = ok,
        Err = fail,
        网络错误 = network,
        系统错误 = localHandlerError,
    }
}
