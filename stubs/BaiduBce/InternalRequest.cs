// Stand-in for the Baidu BCE SDK (BaiduBce.Internal): a request to sign.
namespace BaiduBce.Internal
{
    public class InternalRequest
    {
    }
}
