// Stand-in for Privonex.MQSDK.Model.Response.MsgTopicCallbackReq (the status of a finished task that
// a program reports back to the message service).
namespace Privonex.MQSDK.Model.Response
{
    public class MsgTopicCallbackReq
    {
        public string messageid { get; set; }

        public int type { get; set; }

        public int status { get; set; }
    }
}
