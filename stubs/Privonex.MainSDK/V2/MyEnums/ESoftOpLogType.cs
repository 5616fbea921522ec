// Stand-in for Privonex.MainSDK.V2.MyEnums.ESoftOpLogType (the kind of an entry of the maker's
// operation log); the callers name no member, they pass the number on.
namespace Privonex.MainSDK.V2.MyEnums
{
    public enum ESoftOpLogType
    {
        None = 0,
    }
}
