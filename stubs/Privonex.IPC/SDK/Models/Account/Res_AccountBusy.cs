// Stand-in for Privonex.IPC.SDK.Models.Account.Res_AccountBusy of the maker's IPC library (the answer to Req_AccountBusy).
// No caller reads a member of it.
namespace Privonex.IPC.SDK.Models.Account
{
    public class Res_AccountBusy
    {
    }
}
