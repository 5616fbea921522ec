// Stand-in for Privonex.IPC.SDK.Models.Account.Req_AccountBusy of the maker's IPC library (a request asking whether an account is busy in another program).
// No caller reads a member of it.
namespace Privonex.IPC.SDK.Models.Account
{
    public class Req_AccountBusy
    {
    }
}
