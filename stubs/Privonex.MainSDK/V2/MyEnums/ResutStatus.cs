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
        localHandlerError = 4,
        Repeat = 5,
    }
}
