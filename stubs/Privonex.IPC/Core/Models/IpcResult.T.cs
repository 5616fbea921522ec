// Stand-in for Privonex.IPC.Core.Models.IpcResult<T> (an IPC answer that carries data of the
// maker's IPC library). No caller reads a member of it.
namespace Privonex.IPC.Core.Models
{
    public class IpcResult<T> : IpcResult
    {
    }
}
