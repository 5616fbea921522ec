// Stand-in for the maker's sign-in, account and billing servers behind the main SDK: one in-memory
// store for this process. A sign-in opens a session for a user; the account calls keep that user's
// platform accounts; billing answers unpaid for every product unless a test's own call sets it
// paid (SetPaid). Nothing is canned: what a call returns is what an earlier call put there.
using System;
using System.Collections.Generic;
using Privonex.MainSDK.V2.Common;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.User;

namespace Privonex.MainSDK.V2.Api
{
    public static class StandInService
    {
        internal static readonly object Sync = new object();

        private static readonly Dictionary<string, MUserCache> sessions = new Dictionary<string, MUserCache>();

        private static readonly Dictionary<long, List<ResAccList>> accounts = new Dictionary<long, List<ResAccList>>();

        private static readonly Dictionary<string, DateTime> paidUntil = new Dictionary<string, DateTime>();

        private static readonly Dictionary<long, int> accountLimits = new Dictionary<long, int>();

        private static long nextId = 1000;

        /// <summary>Accounts a user may hold on one platform unless a test's own call sets another limit.</summary>
        public const int DefaultAccountLimit = 3;

        /// <summary>The service's code for a refused account past the user's limit.</summary>
        public const long AccountLimitCode = 100905;

        /// <summary>Sets how many accounts a user may hold on one platform.</summary>
        public static void SetAccountLimit(long uid, int limit)
        {
            lock (Sync)
            {
                accountLimits[uid] = limit;
            }
        }

        internal static int AccountLimit(long uid)
        {
            int limit;
            return accountLimits.TryGetValue(uid, out limit) ? limit : DefaultAccountLimit;
        }

        /// <summary>Signs a user in by mobile number: a new session for that user.</summary>
        public static ResSessionDescript SignIn(string mobile)
        {
            lock (Sync)
            {
                var user = new MUserCache { Uid = ++nextId, Mobile = mobile, Role = UserRole.Normal, Users = new List<MUserCacheItem>() };
                var session = new ResSessionDescript { SessionID = Guid.NewGuid().ToString("N"), Accesstoken = Guid.NewGuid().ToString("N") };
                sessions[session.SessionID] = user;
                return session;
            }
        }

        /// <summary>Billing: marks a product paid for a user until the given day.</summary>
        public static void SetPaid(long uid, EProduct product, DateTime until)
        {
            lock (Sync)
            {
                paidUntil[uid + "/" + product] = until;
            }
        }

        internal static MUserCache CurrentUser()
        {
            lock (Sync)
            {
                MUserCache user;
                return ApiConfigSet.SessionId != null && sessions.TryGetValue(ApiConfigSet.SessionId, out user) ? user : null;
            }
        }

        internal static DateTime? PaidUntil(long uid, EProduct product)
        {
            lock (Sync)
            {
                DateTime until;
                return paidUntil.TryGetValue(uid + "/" + product, out until) ? until : (DateTime?)null;
            }
        }

        internal static List<ResAccList> Accounts(long uid)
        {
            List<ResAccList> list;
            if (!accounts.TryGetValue(uid, out list))
            {
                list = new List<ResAccList>();
                accounts[uid] = list;
            }
            return list;
        }

        internal static long NewId()
        {
            return ++nextId;
        }

        internal static Result<T> NotSignedIn<T>()
        {
            return new Result<T> { status = ResutStatus.fail, head = new ResultHeader { s = 401, des = "not signed in" } };
        }
    }
}
