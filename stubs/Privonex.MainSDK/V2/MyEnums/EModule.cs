// Stand-in for Privonex.MainSDK.V2.MyEnums.EModule (modules of the maker's service centre).
namespace Privonex.MainSDK.V2.MyEnums
{
    public enum EModule
    {
        None = 0,
        PrimessageEn = 1,
    }
}
