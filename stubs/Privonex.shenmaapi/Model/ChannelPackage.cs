// Stand-in for the Shenma API's record of an Android app's channel package (Privonex.shenmaapi.Model.ChannelPackage); the editor
// reads the package's id and download link from it.
namespace Privonex.shenmaapi.Model
{
    public class ChannelPackage
    {
        public long channelId { get; set; }

        public string channelDownUrl { get; set; }
    }
}
