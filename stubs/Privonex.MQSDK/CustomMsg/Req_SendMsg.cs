// Stand-in for Privonex.MQSDK.CustomMsg.Req_SendMsg (the body of a pushed message: its kind and
// its content as JSON text).
namespace Privonex.MQSDK.CustomMsg
{
    public class Req_SendMsg
    {
        public ESendMsgType Type { get; set; }

        public string Content { get; set; }
    }
}
