// Stand-in for Privonex.MainSDK.Models.DetailPermission.PermissionShenmaReport (the details of a
// Shenma report permission).
namespace Privonex.MainSDK.Models.DetailPermission
{
    public class PermissionShenmaReport
    {
        public int AccountCount { get; set; }

        /// <summary>Whether the report's right-side advert shows.</summary>
        public bool ISRAD { get; set; } = true;
    }
}
