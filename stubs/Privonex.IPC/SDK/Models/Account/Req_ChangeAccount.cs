// Stand-in for Privonex.IPC.SDK.Models.Account.Req_ChangeAccount of the maker's IPC library (a request to switch the program to another account).
// No caller reads a member of it.
namespace Privonex.IPC.SDK.Models.Account
{
    public class Req_ChangeAccount
    {
    }
}
