using System;

namespace Privonex.BaiduBosSdk.Model
{
    public class GetObjectEndpointRsp
    {
        public Uri EndPoint { get; set; }
    }
}
