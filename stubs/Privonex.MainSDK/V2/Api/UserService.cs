// Stand-in for Privonex.MainSDK.V2.Api.UserService (the maker's user, account and permission
// service), answered from StandInService: the signed-in user of the current session, that user's
// accounts, and permissions that are unpaid unless a test set them paid.
using System;
using System.Collections.Generic;
using System.Linq;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.User;

namespace Privonex.MainSDK.V2.Api
{
    public class UserService
    {
        public Result<MUserCache> GetUser()
        {
            MUserCache user = StandInService.CurrentUser();
            if (user == null)
            {
                return StandInService.NotSignedIn<MUserCache>();
            }
            return new Result<MUserCache> { status = ResutStatus.ok, head = new ResultHeader(), body = user };
        }

        public Result AccAdd(AccAdd acc)
        {
            MUserCache user = StandInService.CurrentUser();
            if (user == null)
            {
                return StandInService.NotSignedIn<object>();
            }
            lock (StandInService.Sync)
            {
                List<ResAccList> list = StandInService.Accounts(user.Uid);
                if (list.Any(a => a.Aid == acc.Aid && a.Proid == acc.Proid))
                {
                    return new Result { status = ResutStatus.Repeat, head = new ResultHeader { s = 409, des = "account exists" } };
                }
                if (list.Count(a => a.Plat == acc.Plat) >= StandInService.AccountLimit(user.Uid))
                {
                    return new Result { status = ResutStatus.fail, head = new ResultHeader { s = StandInService.AccountLimitCode, des = "account limit reached" } };
                }
                list.Add(new ResAccList { Id = StandInService.NewId(), Aid = acc.Aid, AName = acc.AName, LName = acc.LName, LPwd = acc.LPwd, AToken = acc.AccessToken, Plat = acc.Plat, Proid = acc.Proid });
            }
            return new Result { status = ResutStatus.ok, head = new ResultHeader() };
        }

        public Result<ResAccAdds> AccAdds(AccAdds acc)
        {
            MUserCache user = StandInService.CurrentUser();
            if (user == null)
            {
                return StandInService.NotSignedIn<ResAccAdds>();
            }
            var added = new ResAccAdds { ParId = StandInService.NewId(), ParName = acc.ParName, Accs = new List<ResAccList>() };
            lock (StandInService.Sync)
            {
                List<ResAccList> list = StandInService.Accounts(user.Uid);
                List<AccAdd> adds = acc.Accs ?? new List<AccAdd>();
                int kept = list.Count(x => x.Plat == acc.Plat && !adds.Any(a => a.Aid == x.Aid && x.Proid == acc.Proid));
                if (kept + adds.Count > StandInService.AccountLimit(user.Uid))
                {
                    return new Result<ResAccAdds> { status = ResutStatus.fail, head = new ResultHeader { s = StandInService.AccountLimitCode, des = "account limit reached" } };
                }
                foreach (AccAdd a in adds)
                {
                    list.RemoveAll(x => x.Aid == a.Aid && x.Proid == acc.Proid);
                    var item = new ResAccList { Id = StandInService.NewId(), Aid = a.Aid, AName = a.AName, LName = a.LName, LPwd = a.LPwd, AToken = a.AccessToken, ParId = added.ParId, ParName = acc.ParName, Plat = acc.Plat, Proid = acc.Proid };
                    list.Add(item);
                    added.Accs.Add(item);
                }
            }
            return new Result<ResAccAdds> { status = ResutStatus.ok, head = new ResultHeader(), body = added };
        }

        public Result AccDelete(AccDelete acc)
        {
            MUserCache user = StandInService.CurrentUser();
            if (user == null)
            {
                return StandInService.NotSignedIn<object>();
            }
            int removed;
            lock (StandInService.Sync)
            {
                removed = StandInService.Accounts(user.Uid).RemoveAll(a => a.Aid == acc.Aid || (acc.Accids != null && acc.Accids.Contains(a.Aid)));
            }
            if (removed == 0)
            {
                return new Result { status = ResutStatus.fail, head = new ResultHeader { s = 404, des = "no such account" } };
            }
            return new Result { status = ResutStatus.ok, head = new ResultHeader() };
        }

        public Result<List<ResAccList>> AccList(AccList req)
        {
            MUserCache user = StandInService.CurrentUser();
            if (user == null)
            {
                return StandInService.NotSignedIn<List<ResAccList>>();
            }
            List<EProduct> products = req.Proids ?? new List<EProduct> { req.Proid };
            List<ResAccList> list;
            lock (StandInService.Sync)
            {
                list = StandInService.Accounts(user.Uid)
                    .Where(a => (req.Plats == null || req.Plats.Contains(a.Plat)) && products.Contains(a.Proid))
                    .ToList();
            }
            return new Result<List<ResAccList>> { status = ResutStatus.ok, head = new ResultHeader(), body = list };
        }

        /// <summary>The signed-in user's accounts of the product, each with the note kept on it.</summary>
        public Result<List<Privonex.MainSDK.V2.MyModels.Acc.ResAccSimpleList>> AccSimpleList(Privonex.MainSDK.V2.MyModels.Acc.AccSimpleList req)
        {
            MUserCache user = StandInService.CurrentUser();
            if (user == null)
            {
                return StandInService.NotSignedIn<List<Privonex.MainSDK.V2.MyModels.Acc.ResAccSimpleList>>();
            }
            List<Privonex.MainSDK.V2.MyModels.Acc.ResAccSimpleList> list;
            lock (StandInService.Sync)
            {
                list = StandInService.Accounts(user.Uid)
                    .Where(a => a.Proid == req.Proid)
                    .Select(a => new Privonex.MainSDK.V2.MyModels.Acc.ResAccSimpleList { Aid = a.Aid, AName = a.AName, ANote = a.ANote })
                    .ToList();
            }
            return new Result<List<Privonex.MainSDK.V2.MyModels.Acc.ResAccSimpleList>> { status = ResutStatus.ok, head = new ResultHeader(), body = list };
        }

        /// <summary>The signed-in user's member id and, per platform, the accounts it holds and may hold.</summary>
        public Result<ResInfo> Info()
        {
            MUserCache user = StandInService.CurrentUser();
            if (user == null)
            {
                return StandInService.NotSignedIn<ResInfo>();
            }
            var info = new ResInfo { UMid = "U" + user.Uid };
            lock (StandInService.Sync)
            {
                foreach (var g in StandInService.Accounts(user.Uid).GroupBy(a => a.Plat))
                {
                    info.Pers.Add(new ResPlatPer { Plat = g.Key, AccTotal = g.Count(), AccLimit = StandInService.AccountLimit(user.Uid) });
                }
            }
            return new Result<ResInfo> { status = ResutStatus.ok, head = new ResultHeader(), body = info };
        }

        /// <summary>
        /// Billing answers unpaid: a product that no test set paid comes back expired (its end day
        /// before the server's day).
        /// </summary>
        public Result<List<ResPers>> GetPermissions(GetPers req)
        {
            MUserCache user = StandInService.CurrentUser();
            if (user == null)
            {
                return StandInService.NotSignedIn<List<ResPers>>();
            }
            DateTime today = DateTime.Today;
            var list = new List<ResPers>();
            foreach (EProduct product in req.Proids ?? new EProduct[0])
            {
                DateTime? until = StandInService.PaidUntil(user.Uid, product);
                var per = new ResPers { ProId = product, ProName = product.ToString(), CDate = today, UType = UserType.Normal };
                if (until.HasValue && until.Value.Date >= today)
                {
                    per.BDate = today;
                    per.EDate = until.Value;
                    per.PerType = (until.Value.Date - today).TotalDays <= 7 ? PerType.DeadSoon : PerType.Normal;
                }
                else
                {
                    per.BDate = today.AddDays(-1);
                    per.EDate = until ?? today.AddDays(-1);
                    per.PerType = PerType.Deadline;
                }
                list.Add(per);
            }
            return new Result<List<ResPers>> { status = ResutStatus.ok, head = new ResultHeader(), body = list };
        }

        /// <summary>Billing stand-in: no order is made, so there is nothing to pay.</summary>
        public Result<ResPayment> Payment(Payment req, int millisecondsTimeout)
        {
            return new Result<ResPayment> { status = ResutStatus.fail, head = new ResultHeader { s = 402, des = "billing unavailable" } };
        }

        /// <summary>The agent (parent account) the user's accounts were bound under; its password is not kept.</summary>
        public Result<ResPlatAgentInfo> PlatAgentInfo(PlatAgentInfo req)
        {
            MUserCache user = StandInService.CurrentUser();
            if (user == null)
            {
                return StandInService.NotSignedIn<ResPlatAgentInfo>();
            }
            lock (StandInService.Sync)
            {
                ResAccList acc = StandInService.Accounts(user.Uid).Find(a => a.ParId == req.Id && a.Plat == req.Plat);
                if (acc == null)
                {
                    return new Result<ResPlatAgentInfo> { status = ResutStatus.fail, head = new ResultHeader { s = 404, des = "no such agent" } };
                }
                return new Result<ResPlatAgentInfo> { status = ResutStatus.ok, head = new ResultHeader(), body = new ResPlatAgentInfo { AgName = acc.ParName, AgPwd = "" } };
            }
        }

        /// <summary>Keeps an agent's new password on the accounts under that agent.</summary>
        public Result PlatAgentEditPwd(PlatAgentEditPwd req)
        {
            MUserCache user = StandInService.CurrentUser();
            if (user == null)
            {
                return StandInService.NotSignedIn<object>();
            }
            lock (StandInService.Sync)
            {
                foreach (ResAccList acc in StandInService.Accounts(user.Uid).FindAll(a => a.Plat == req.Plat && string.Equals(a.ParName, req.AgName, System.StringComparison.OrdinalIgnoreCase)))
                {
                    acc.LPwd = req.AgPwd;
                }
            }
            return new Result { status = ResutStatus.ok, head = new ResultHeader() };
        }

        /// <summary>Usage record: taken from a signed-in user (nothing is kept).</summary>
        public Result RecordUsing(RecordUsing aRecord)
        {
            if (StandInService.CurrentUser() == null)
            {
                return StandInService.NotSignedIn<object>();
            }
            return new Result { status = ResutStatus.ok, head = new ResultHeader() };
        }

        /// <summary>Billing stand-in: a transfer of paid time is never made.</summary>
        public Result Transfer(Transfer req)
        {
            return new Result { status = ResutStatus.fail, head = new ResultHeader { s = 402, des = "unpaid" } };
        }
    }
}
