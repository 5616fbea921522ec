// Stand-in for the Shenma API's record of an iOS app in the app library (Privonex.shenmaapi.Model.IosAppLibItem); the editor
// reads the app's id, name, logo and download link from it.
namespace Privonex.shenmaapi.Model
{
    public class IosAppLibItem
    {
        public long appId { get; set; }

        public string appName { get; set; }

        public string appLogo { get; set; }

        public string downloadUrl { get; set; }
    }
}
