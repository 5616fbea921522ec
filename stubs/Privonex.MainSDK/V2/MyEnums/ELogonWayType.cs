// Stand-in for Privonex.MainSDK.V2.MyEnums.ELogonWayType of the Privonex main SDK (not served by
// any registry): the ways of logging on that the callers name, members only as called.
namespace Privonex.MainSDK.V2.MyEnums
{
    public enum ELogonWayType
    {
        eNormal,
        SelfLogon,
        WorkbenchLogon,
        EmIDCardLogon,
        EmAccountLogon,
        Unified,
        PlatAccount,
        Script,
    }
}
