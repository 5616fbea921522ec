// Stand-in for Privonex.MQSDK.MQService (the maker's message service client): keeps who is signed
// in for which product; the message service is not rebuilt, so nothing is ever pushed.
using Privonex.MainSDK.V2.MyEnums;

namespace Privonex.MQSDK
{
    public static class MQService
    {
        public static long UserId { get; private set; }
        public static string Mobile { get; private set; }
        public static EProduct Product { get; private set; }

        public static void Initialize(long userId, string mobile, EProduct product, object softInfo, object callback, string tag)
        {
            UserId = userId;
            Mobile = mobile;
            Product = product;
        }
    }
}
