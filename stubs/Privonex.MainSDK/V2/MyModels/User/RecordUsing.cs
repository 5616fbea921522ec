// Stand-in for Privonex.MainSDK.V2.MyModels.User.RecordUsing (a usage record sent to the maker's
// user service): the product, the platform (-1 for none) and the account (0 for none).
using Privonex.MainSDK.V2.MyEnums;

namespace Privonex.MainSDK.V2.MyModels.User
{
    public class RecordUsing
    {
        public EProduct Proid { get; set; }
        public int Plat { get; set; }
        public long Accid { get; set; }
    }
}
