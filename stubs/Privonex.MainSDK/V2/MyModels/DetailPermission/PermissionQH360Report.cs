// Stand-in for Privonex.MainSDK.V2.MyModels.DetailPermission.PermissionQH360Report (the maker's
// account service: the details of a 360 report permission).
namespace Privonex.MainSDK.V2.MyModels.DetailPermission
{
    public class PermissionQH360Report
    {
        /// <summary>Whether the report's right-side advert is hidden.</summary>
        public bool ISRAD { get; set; }
    }
}
