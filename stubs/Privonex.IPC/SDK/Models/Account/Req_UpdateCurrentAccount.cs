// Stand-in for Privonex.IPC.SDK.Models.Account.Req_UpdateCurrentAccount of the maker's IPC library (a request to refresh the current account).
// No caller reads a member of it.
namespace Privonex.IPC.SDK.Models.Account
{
    public class Req_UpdateCurrentAccount
    {
    }
}
