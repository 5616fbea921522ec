// Stand-in for the Shenma API's record of an Android app in the app library (Privonex.shenmaapi.Model.AndroidAppLibItem); the editor
// reads the app's id, name and logo from it.
namespace Privonex.shenmaapi.Model
{
    public class AndroidAppLibItem
    {
        public long appId { get; set; }

        public string appName { get; set; }

        public string appLogo { get; set; }
    }
}
