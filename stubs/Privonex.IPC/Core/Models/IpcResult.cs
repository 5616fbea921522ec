// Stand-in for Privonex.IPC.Core.Models.IpcResult (the answer of a companion program on this
// machine to an IPC request of the maker's IPC library). No caller reads a member of it.
namespace Privonex.IPC.Core.Models
{
    public class IpcResult
    {
    }
}
