// Stand-in for Privonex.AdSDK.Model.AdActionResult (the maker's advert SDK: what the program did
// with a click on an advert).
using Privonex.AdSDK.MyEnum;

namespace Privonex.AdSDK.Model
{
    public class AdActionResult
    {
        public EActionResult ActionType { get; set; }

        public bool Result { get; set; }

        public string Desc { get; set; }
    }
}
