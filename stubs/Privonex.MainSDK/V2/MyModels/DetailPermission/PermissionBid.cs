// Stand-in for Privonex.MainSDK.V2.MyModels.DetailPermission.PermissionBid (the maker's account
// service: the details of a bidding permission). The callers read none of its fields.
namespace Privonex.MainSDK.V2.MyModels.DetailPermission
{
    public class PermissionBid
    {
    }
}
