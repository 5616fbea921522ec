// Stand-ins for Pro.QH360API.Common.EOPTypeMeth (the 360 platform's result codes that change an
// account's sign-in state) and EQH360OnlineStatus (an account's online state). The codes are the
// ones this client's stand-in services answer with (80101 expired token).
namespace Pro.QH360API.Common
{
    public enum EOPTypeMeth
    {
        授权失效 = 80101,
        授权权限不足 = 80102,
        账户离线 = 80103,
    }

    public enum EQH360OnlineStatus
    {
        在线 = 0,
        离线 = 1,
        需授权 = 10000,
    }
}
