// Stand-in for the Shenma API's record of an ad creative (Privonex.shenmaapi.Model.Creative); the editor
// only holds it as a whole, so it has no members yet.
namespace Privonex.shenmaapi.Model
{
    public class Creative
    {
    }
}
