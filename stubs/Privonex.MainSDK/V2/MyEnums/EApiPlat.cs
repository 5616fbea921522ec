// Stand-in for the main SDK's API platform enum (Privonex.MainSDK.V2.MyEnums.EApiPlat): the
// platform a program tells the maker's file service it runs on. PC is the Windows desktop, the
// value the callers give the file service for desktop files (Jw.Common.EPlatform.windows).
namespace Privonex.MainSDK.V2.MyEnums
{
    public enum EApiPlat
    {
        PC = 12,
    }
}
