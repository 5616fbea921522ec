// Stand-in for Jw.SDK.Xiaolu.V4.UserRecord (the maker's V4 usage records): a use of a product on
// one account, kept in memory (Records: product id, the account's inner id), newest last, at most
// 1000. Only a signed-in user's own accounts are recorded.
using System.Collections.Generic;
using Privonex.MainSDK.V2.Api;

namespace Jw.SDK.Xiaolu.V4
{
    public static class UserRecord
    {
        public static readonly List<KeyValuePair<long, long>> Records = new List<KeyValuePair<long, long>>();

        public static class Account
        {
            public static Result Post(long appId, long accountId)
            {
                var user = StandInService.CurrentUser();
                if (user == null)
                {
                    return Result.Fail<Result>(401, "not signed in");
                }
                lock (StandInService.Sync)
                {
                    if (!StandInService.Accounts(user.Uid).Exists(a => a.Id == accountId))
                    {
                        return Result.Fail<Result>(404, "no such account");
                    }
                }
                lock (Records)
                {
                    if (Records.Count >= 1000)
                    {
                        Records.RemoveAt(0);
                    }
                    Records.Add(new KeyValuePair<long, long>(appId, accountId));
                }
                return Result.Ok<Result>();
            }
        }
    }
}
