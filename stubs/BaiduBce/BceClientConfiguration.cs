// Stand-in for the Baidu BCE SDK (BaiduBce): client configuration.
using BaiduBce.Auth;

namespace BaiduBce
{
    public class BceClientConfiguration
    {
        public BceCredentials Credentials { get; set; }

        public string Endpoint { get; set; }

        public string Region { get; set; }
    }
}
