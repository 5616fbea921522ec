// Stand-in for the Shenma API's record of a keyword's ad rank result (Privonex.shenmaapi.Model.AdRankInfo); the editor
// only holds it as a whole, so it has no members yet.
namespace Privonex.shenmaapi.Model
{
    public class AdRankInfo
    {
    }
}
