// Stand-in for Privonex.AdSDK.Model.Res_Ad_Conf (the maker's advert SDK: a display place's
// configuration).
namespace Privonex.AdSDK.Model
{
    public class Res_Ad_Conf
    {
        public long id { get; set; }
    }
}
