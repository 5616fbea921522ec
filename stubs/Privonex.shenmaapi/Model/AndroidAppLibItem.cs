// Stand-in for the Shenma API's record of an Android app in the app library (Privonex.shenmaapi.Model.AndroidAppLibItem); the editor
// only holds it as a whole, so it has no members yet.
namespace Privonex.shenmaapi.Model
{
    public class AndroidAppLibItem
    {
    }
}
