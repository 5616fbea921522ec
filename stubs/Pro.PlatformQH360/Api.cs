// Stand-in for Pro.PlatformQH360.Api (the 360 platform SDK's services of the maker's account
// server): the signed-in user and its permissions, answered by the main SDK stand-in
// (Privonex.MainSDK.Api.UserService), so permissions stay unpaid unless a test set them paid.
using System.Collections.Generic;
using Privonex.MainSDK;
using Privonex.MainSDK.Api;
using Privonex.MainSDK.Models;
using Privonex.MainSDK.V2.MyEnums;

namespace Pro.PlatformQH360
{
    public class Api
    {
        public class AuthorityService
        {
            public static readonly AuthorityService Current = new AuthorityService();

            public Result<ResGetInfo> UserInfoGet()
            {
                return new UserService().GetInfo();
            }
        }

        public class PermissionService
        {
            public static readonly PermissionService Current = new PermissionService();

            public Result<List<ResPermissions>> Permissions(EProduct[] aProducts)
            {
                return new UserService().GetPermissions(aProducts);
            }
        }
    }
}
