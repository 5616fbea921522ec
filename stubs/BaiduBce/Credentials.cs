// Stand-in for the Baidu BCE SDK (BaiduBce.Auth): access credentials.
namespace BaiduBce.Auth
{
    public abstract class BceCredentials
    {
        public string AccessKeyId { get; protected set; }

        public string SecretKey { get; protected set; }
    }

    public class DefaultBceSessionCredentials : BceCredentials
    {
        public DefaultBceSessionCredentials(string accessKeyId, string secretKey, string sessionToken)
        {
            AccessKeyId = accessKeyId;
            SecretKey = secretKey;
            SessionToken = sessionToken;
        }

        public string SessionToken { get; private set; }
    }
}
