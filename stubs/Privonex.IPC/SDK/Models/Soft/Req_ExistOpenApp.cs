// Stand-in for Privonex.IPC.SDK.Models.Soft.Req_ExistOpenApp of the maker's IPC library (a
// request asking whether a program is open). No caller reads a member of it.
namespace Privonex.IPC.SDK.Models.Soft
{
    public class Req_ExistOpenApp
    {
    }
}
