// Stand-in for the Shenma API's region code entry (Privonex.shenmaapi.Common.MRegionCodeItem);
// the editor only holds it as a whole, so it has no members yet.
namespace Privonex.shenmaapi.Common
{
    public class MRegionCodeItem
    {
    }
}
