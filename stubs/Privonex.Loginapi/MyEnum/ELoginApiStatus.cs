// Stand-in for Privonex.Loginapi.MyEnum.ELoginApiStatus (the sign-in SDK's statuses): the members
// that the callers name.
namespace Privonex.Loginapi.MyEnum
{
    public enum ELoginApiStatus
    {
        None = 0,
        Normal = 1,
        GetInfoSuccess = 2,
        TokenFail = 3,
        LoginFail = 4,
    }
}
