// Stand-in for Prilarix.Control.IPC.EIpcMsgType (kinds of message on the local pipe).
namespace Prilarix.Control.IPC
{
    public enum EIpcMsgType
    {
        String = 0,
        CrossRequest = 1,
    }
}
