// Stand-in for Privonex.AdSDK.Model.Response.Res_Ad_Get (the maker's advert SDK: one advert and
// the action a click on it asks for).
namespace Privonex.AdSDK.Model.Response
{
    public class Res_Ad_Get
    {
        public int action { get; set; }
    }
}
