// Stand-in for Privonex.Loginapi.MyEnum.ELoginApiStatus (the sign-in SDK's statuses): the members
// that the callers name.
namespace Privonex.Loginapi.MyEnum
{
    public enum ELoginApiStatus
    {
        None = 0,
        Normal = 1,
        // The sign-in succeeded and the account's information was read: the callers compare a
        // successful sign-in (Normal) with this name.
        GetInfoSuccess = Normal,
        TokenFail = 3,
        LoginFail = 4,
    }
}
