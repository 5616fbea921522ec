// Stand-in for Privonex.baiduapi.Model.AccountInfoType (Baidu search-ads API client): an account's
// info as the platform keeps it; the members that the callers name.
namespace Privonex.baiduapi.Model
{
    public class AccountInfoType
    {
        /// <summary>The account's service level.</summary>
        public int userLevel { get; set; }
    }
}
