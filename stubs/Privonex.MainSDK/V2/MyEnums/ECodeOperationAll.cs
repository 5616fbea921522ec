// Stand-in for Privonex.MainSDK.V2.MyEnums.ECodeOperationAll (operation codes of the maker's usage
// tracking): the members that the callers name; the numbers are this stand-in's own.
namespace Privonex.MainSDK.V2.MyEnums
{
    public enum ECodeOperationAll
    {
        None = 0,
        Err1 = 1,
    }
}
