// Stand-in for Jw.SDK.Xiaolu.V4.Account (the maker's V4 account service): the signed-in user's
// platform accounts, answered from the main SDK stand-in's store (Privonex.MainSDK.V2.Api
// .StandInService), so the accounts a program or a test added there are the ones listed here.
// A Jw platform and the main SDK's platform carry the same number. Patch keeps a note on them.
using System.Collections.Generic;
using System.Linq;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.MyModels.User;

namespace Jw.SDK.Xiaolu.V4
{
    public static class Account
    {
        public class AccItem
        {
            /// <summary>The account's id on the ad platform.</summary>
            public string Aid { get; set; }

            /// <summary>The account's id in the maker's service.</summary>
            public long AInnerId { get; set; }

            public string AName { get; set; }

            /// <summary>The user's note on the account.</summary>
            public string ANote { get; set; }

            public Jw.Common.EPlatform Plat { get; set; }
        }

        /// <summary>The signed-in user's accounts on the given platforms (none when no one is signed in).</summary>
        public static List<AccItem> GetAccListByCurrentUser(Jw.Common.EPlatform[] plats)
        {
            var list = new List<AccItem>();
            var user = StandInService.CurrentUser();
            if (user == null)
            {
                return list;
            }
            lock (StandInService.Sync)
            {
                foreach (ResAccList acc in StandInService.Accounts(user.Uid))
                {
                    var plat = (Jw.Common.EPlatform)(int)acc.Plat;
                    if (plats == null || plats.Contains(plat))
                    {
                        list.Add(new AccItem { Aid = acc.Aid.ToString(), AInnerId = acc.Id, AName = acc.AName, ANote = acc.ANote, Plat = plat });
                    }
                }
            }
            return list;
        }

        public class PatchModel
        {
            /// <summary>The accounts' ids in the maker's service.</summary>
            public long[] AccountIds { get; set; }

            /// <summary>The note to keep on them.</summary>
            public string Descript { get; set; }
        }

        /// <summary>Keeps the note on the signed-in user's accounts of those ids.</summary>
        public static Result Patch(PatchModel model)
        {
            var user = StandInService.CurrentUser();
            if (user == null)
            {
                return Result.Fail<Result>(401, "not signed in");
            }
            lock (StandInService.Sync)
            {
                List<ResAccList> accs = StandInService.Accounts(user.Uid).FindAll(a => model.AccountIds != null && model.AccountIds.Contains(a.Id));
                if (accs.Count == 0)
                {
                    return Result.Fail<Result>(404, "no such account");
                }
                foreach (ResAccList acc in accs)
                {
                    acc.ANote = model.Descript;
                }
            }
            return Result.Ok<Result>();
        }
    }
}
