// Stand-in for the Shenma API's record of an Android app's channel package (Privonex.shenmaapi.Model.ChannelPackage); the editor
// only holds it as a whole, so it has no members yet.
namespace Privonex.shenmaapi.Model
{
    public class ChannelPackage
    {
    }
}
