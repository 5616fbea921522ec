// Stand-in for Jw.SDK.Xiaolu.V4.User (the maker's V4 user service): the signed-in user of the
// main SDK stand-in's session (StandInService).
using Privonex.MainSDK.V2.Api;

namespace Jw.SDK.Xiaolu.V4
{
    public static class User
    {
        public class UserData
        {
            public long OrgId { get; set; }
            public long UserId { get; set; }
            public string UmId { get; set; }
            public string UserName { get; set; }
        }

        public static Result<UserData> GetUser()
        {
            var user = StandInService.CurrentUser();
            if (user == null)
            {
                return Result.Fail<Result<UserData>>(401, "not signed in");
            }
            Result<UserData> r = Result.Ok<Result<UserData>>();
            r.Data = new UserData { OrgId = user.Gid, UserId = user.Uid, UmId = user.UMid, UserName = user.UName ?? user.Mobile };
            return r;
        }
    }
}
