// Stand-in for the Baidu BCE SDK (BaiduBce.Services.Bos.Model): an object's metadata.
namespace BaiduBce.Services.Bos.Model
{
    public class ObjectMetadata
    {
        public string ContentType { get; set; }
    }
}
