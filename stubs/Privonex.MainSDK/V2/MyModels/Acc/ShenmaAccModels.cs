// Stand-ins for Privonex.MainSDK.V2.MyModels.Acc (the maker's account service: a Shenma account's
// saved logon and the token fetched with it).
namespace Privonex.MainSDK.V2.MyModels.Acc
{
    public class SM_Logon
    {
        public long uid { get; set; }
        /// <summary>Login name.</summary>
        public string ln { get; set; }
        public string pwd { get; set; }
    }

    public class GetTokenSM
    {
        public long accid { get; set; }
        /// <summary>App key.</summary>
        public string ak { get; set; }
    }

    public class ResTokenSM
    {
        /// <summary>Access token.</summary>
        public string at { get; set; }
        /// <summary>App key.</summary>
        public string ak { get; set; }
    }
}
