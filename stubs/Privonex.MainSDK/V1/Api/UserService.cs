// Stand-in for Privonex.MainSDK.Api.UserService (the first version of the maker's user, account
// and permission service). It answers from the same in-memory service as the V2 UserService
// (StandInService): the signed-in user, that user's accounts, permissions unpaid unless a test
// set them paid. Results come back in the first version's shape (ConvertResult).
using System.Collections.Generic;
using System.Linq;
using Privonex.MainSDK.Common;
using Privonex.MainSDK.Models;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.User;

namespace Privonex.MainSDK.Api
{
    public class UserService
    {
        private readonly V2.Api.UserService v2 = new V2.Api.UserService();

        public Result<ResGetInfo> GetInfo()
        {
            var info = v2.Info();
            if (info.status != ResutStatus.ok)
            {
                return ConvertResult<ResGetInfo>.ConvertToV1(info);
            }
            var user = v2.GetUser();
            return new Result<ResGetInfo> { Status = EResutStatus.Success, Body = new ResGetInfo(info.body, user.body) };
        }

        public Result<List<ResPermissions>> GetPermissions(params EProduct[] products)
        {
            var r = v2.GetPermissions(new GetPers { Proids = products });
            var v1 = ConvertResult<List<ResPermissions>>.ConvertToV1(r);
            if (r.status == ResutStatus.ok)
            {
                v1.Body = r.body.Select(p => new ResPermissions { ProId = (int)p.ProId, PName = p.ProName, PerId = p.PerId, PerName = p.PerName, PerType = (EPerType)(int)p.PerType, UT = (EUserType)(int)p.UType, BDate = p.BDate, EDate = p.EDate, CDate = p.CDate, Details = p.Details }).ToList();
            }
            return v1;
        }

        public Result<List<ResGetAccList>> GetAccList(EPlatform platform)
        {
            MUserCache user = StandInService.CurrentUser();
            if (user == null)
            {
                return ConvertResult<List<ResGetAccList>>.ConvertToV1(StandInService.NotSignedIn<object>());
            }
            lock (StandInService.Sync)
            {
                return new Result<List<ResGetAccList>> { Status = EResutStatus.Success, Body = StandInService.Accounts(user.Uid).Where(a => a.Plat == platform).Select(ToV1).ToList() };
            }
        }

        /// <summary>Accounts once bound and since unbound: this stand-in keeps none.</summary>
        public Result<List<ResGetAccList>> GetAccListHistory(EPlatform platform)
        {
            if (StandInService.CurrentUser() == null)
            {
                return ConvertResult<List<ResGetAccList>>.ConvertToV1(StandInService.NotSignedIn<object>());
            }
            return new Result<List<ResGetAccList>> { Status = EResutStatus.Success, Body = new List<ResGetAccList>() };
        }

        public Result<ResGetAccList> AccAdd(UserAccAdd acc)
        {
            var r = v2.AccAdd(ToV2(acc));
            var v1 = ConvertResult<ResGetAccList>.ConvertToV1(r);
            if (r.status == ResutStatus.ok)
            {
                v1.Body = Find(acc.AccID);
            }
            return v1;
        }

        public Result<List<ResGetAccList>> AccAdds(UserAccAdds acc)
        {
            var r = v2.AccAdds(new AccAdds { ParName = acc.PA_Name, ParPwd = acc.PA_Pwd, Plat = acc.Platform, Proid = acc.ProType, Accs = (acc.Accs ?? new List<UserAccAdd>()).Select(ToV2).ToList() });
            var v1 = ConvertResult<List<ResGetAccList>>.ConvertToV1(r);
            if (r.status == ResutStatus.ok)
            {
                v1.Body = r.body.Accs.Select(ToV1).ToList();
            }
            return v1;
        }

        public Result<object> AccEdit(UserAccEdit acc)
        {
            MUserCache user = StandInService.CurrentUser();
            if (user == null)
            {
                return ConvertResult<object>.ConvertToV1(StandInService.NotSignedIn<object>());
            }
            lock (StandInService.Sync)
            {
                ResAccList item = StandInService.Accounts(user.Uid).Find(a => a.Aid == acc.AccID);
                if (item == null)
                {
                    return new Result<object> { Status = EResutStatus.Error, Header = new ResutHeader { Falures = new[] { new ResutHeader.ResutFalure { Code = 404, Mess = "no such account" } } } };
                }
                item.AName = acc.AccName ?? item.AName;
                item.LPwd = acc.Pwd ?? item.LPwd;
                item.AToken = acc.AccessToken ?? item.AToken;
            }
            return new Result<object> { Status = EResutStatus.Success };
        }

        public Result<object> AccDeletes(UserAccDeletes acc)
        {
            foreach (long id in acc.AccIDs ?? new List<long>())
            {
                var r = v2.AccDelete(new AccDelete { Aid = id });
                if (r.status != ResutStatus.ok)
                {
                    return ConvertResult<object>.ConvertToV1(r);
                }
            }
            return new Result<object> { Status = EResutStatus.Success };
        }

        private static AccAdd ToV2(UserAccAdd a)
        {
            return new AccAdd { Aid = a.AccID, AName = a.AccName, LName = a.LName, LPwd = a.Pwd, AccessToken = a.AccessToken, Plat = a.Platform, Proid = a.ProType };
        }

        private static ResGetAccList ToV1(ResAccList a)
        {
            return new ResGetAccList { Id = a.Id, AccID = a.Aid, AccName = a.AName, LName = a.LName, Pwd = a.LPwd, AccessToken = a.AToken, PA_ID = a.ParId, PA_Name = a.ParName, Platform = a.Plat, ARole = a.ARole, ProType = a.Proid };
        }

        private static ResGetAccList Find(long aid)
        {
            MUserCache user = StandInService.CurrentUser();
            lock (StandInService.Sync)
            {
                ResAccList item = user == null ? null : StandInService.Accounts(user.Uid).Find(a => a.Aid == aid);
                return item == null ? null : ToV1(item);
            }
        }
    }
}
