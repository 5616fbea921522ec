// Stand-in for Privonex.MainSDK.V2.Api.AccService (the maker's 360 account service): it keeps,
// per signed-in user, the sign-ins that SetLogonDianjing stored and the tokens of the accounts
// bound to the user; a Shenma logon is kept on the user's account of that id (LName, LPwd), and a
// Shenma token is the account's AToken with its AppKey. GetInfosDianjing answers the infos that
// SetInfoDianjing stored.
using System.Collections.Generic;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.Acc;
using Privonex.MainSDK.V2.MyModels.User;

namespace Privonex.MainSDK.V2.Api
{
    public class AccService
    {
        private static readonly Dictionary<long, DJ_Logon> logons = new Dictionary<long, DJ_Logon>();

        private static readonly Dictionary<long, AccInfoDJ> infos = new Dictionary<long, AccInfoDJ>();

        /// <summary>Keeps an account's info that the editor read from the platform.</summary>
        public Result SetInfoDianjing(AccInfoDJ_Full req)
        {
            if (StandInService.CurrentUser() == null)
            {
                return StandInService.NotSignedIn<object>();
            }
            lock (StandInService.Sync)
            {
                infos[req.uid] = req;
            }
            return new Result { status = ResutStatus.ok, head = new ResultHeader() };
        }

        public Result<List<AccInfoDJ>> GetInfosDianjing(GetInfosDianjing req)
        {
            if (StandInService.CurrentUser() == null)
            {
                return StandInService.NotSignedIn<List<AccInfoDJ>>();
            }
            var found = new List<AccInfoDJ>();
            lock (StandInService.Sync)
            {
                foreach (long id in req.accids ?? new List<long>())
                {
                    AccInfoDJ info;
                    if (infos.TryGetValue(id, out info))
                    {
                        found.Add(info);
                    }
                }
            }
            return new Result<List<AccInfoDJ>> { status = ResutStatus.ok, head = new ResultHeader(), body = found };
        }

        /// <summary>The token of an account bound to the user, if the account has one.</summary>
        public Result<AccTokenDJ> GetTokenDianjing(GetTokenDJ req)
        {
            MUserCache user = StandInService.CurrentUser();
            if (user == null)
            {
                return StandInService.NotSignedIn<AccTokenDJ>();
            }
            lock (StandInService.Sync)
            {
                ResAccList acc = StandInService.Accounts(user.Uid).Find(a => a.Aid == req.accid);
                if (acc == null || string.IsNullOrEmpty(acc.AToken))
                {
                    return new Result<AccTokenDJ> { status = ResutStatus.fail, head = new ResultHeader { s = 404, des = "no token" } };
                }
                return new Result<AccTokenDJ> { status = ResutStatus.ok, head = new ResultHeader(), body = new AccTokenDJ { at = acc.AToken } };
            }
        }

        /// <summary>Keeps a manager's customer tokens on the user's accounts of those ids.</summary>
        public Result SetTokenDianjingAgent(SetTokenDJA req)
        {
            MUserCache user = StandInService.CurrentUser();
            if (user == null)
            {
                return StandInService.NotSignedIn<object>();
            }
            lock (StandInService.Sync)
            {
                foreach (SetTokenDJ t in req.Tokens ?? new List<SetTokenDJ>())
                {
                    foreach (ResAccList acc in StandInService.Accounts(user.Uid).FindAll(a => a.Aid == t.uid))
                    {
                        acc.AToken = t.at;
                    }
                }
            }
            return new Result { status = ResutStatus.ok, head = new ResultHeader() };
        }

        /// <summary>The token and app key of a Shenma account bound to the user, if it has a token.</summary>
        public Result<ResTokenSM> GetTokenShenma(GetTokenSM req)
        {
            MUserCache user = StandInService.CurrentUser();
            if (user == null)
            {
                return StandInService.NotSignedIn<ResTokenSM>();
            }
            lock (StandInService.Sync)
            {
                ResAccList acc = StandInService.Accounts(user.Uid).Find(a => a.Aid == req.accid);
                if (acc == null || string.IsNullOrEmpty(acc.AToken))
                {
                    return new Result<ResTokenSM> { status = ResutStatus.fail, head = new ResultHeader { s = 404, des = "no token" } };
                }
                return new Result<ResTokenSM> { status = ResutStatus.ok, head = new ResultHeader(), body = new ResTokenSM { at = acc.AToken, ak = acc.AppKey } };
            }
        }

        /// <summary>Keeps a Shenma logon on the user's accounts of that id.</summary>
        public Result SetLogonShenma(SM_Logon req)
        {
            MUserCache user = StandInService.CurrentUser();
            if (user == null)
            {
                return StandInService.NotSignedIn<object>();
            }
            lock (StandInService.Sync)
            {
                foreach (ResAccList acc in StandInService.Accounts(user.Uid).FindAll(a => a.Aid == req.uid))
                {
                    acc.LName = req.ln;
                    acc.LPwd = req.pwd;
                }
            }
            return new Result { status = ResutStatus.ok, head = new ResultHeader() };
        }

        public Result SetLogonDianjing(DJ_Logon req)
        {
            if (StandInService.CurrentUser() == null)
            {
                return StandInService.NotSignedIn<object>();
            }
            lock (StandInService.Sync)
            {
                logons[req.uid] = req;
            }
            return new Result { status = ResutStatus.ok, head = new ResultHeader() };
        }
    }
}
