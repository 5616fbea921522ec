// Stand-in for Jw.SDK.Xiaolu.V4.Permission (the maker's V4 permission and billing service): what
// the signed-in user has bought of a product, answered from the main SDK stand-in's billing
// (StandInService.PaidUntil, keyed by the same product number). Billing answers unpaid: a product
// that no test set paid comes back with its end day before the server's day. Data permissions
// (GetPermissionData): none granted.
using System;
using System.Collections.Generic;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.MyEnums;

namespace Jw.SDK.Xiaolu.V4
{
    public static class Permission
    {
        public class PerData<T>
        {
            public int AppId { get; set; }
            public string AppName { get; set; }
            public long DetailId { get; set; }
            public string PerName { get; set; }
            public DateTime StartDate { get; set; }
            public DateTime EndDate { get; set; }
            /// <summary>The server's current day.</summary>
            public DateTime CurrentDate { get; set; }
            /// <summary>The product's own permission details (none bought here).</summary>
            public T Detail { get; set; }
        }

        public static Result<PerData<T>> Get<T>(int appId)
        {
            var user = StandInService.CurrentUser();
            if (user == null)
            {
                return Result.Fail<Result<PerData<T>>>(401, "not signed in");
            }
            DateTime today = DateTime.Today;
            DateTime? until = StandInService.PaidUntil(user.Uid, (EProduct)appId);
            var per = new PerData<T> { AppId = appId, AppName = ((EProduct)appId).ToString(), CurrentDate = today };
            if (until.HasValue && until.Value.Date >= today)
            {
                per.StartDate = today;
                per.EndDate = until.Value;
            }
            else
            {
                per.StartDate = today.AddDays(-1);
                per.EndDate = until ?? today.AddDays(-1);
            }
            Result<PerData<T>> r = Result.Ok<Result<PerData<T>>>();
            r.Data = per;
            return r;
        }

        /// <summary>
        /// The signed-in user's data permissions of the given kinds. Grants are made on the maker's
        /// console, which this stand-in does not have, so a user holds none.
        /// </summary>
        public static Result<List<PermissionData.Data>> GetPermissionData(int[] dataTypes)
        {
            if (StandInService.CurrentUser() == null)
            {
                return Result.Fail<Result<List<PermissionData.Data>>>(401, "not signed in");
            }
            Result<List<PermissionData.Data>> r = Result.Ok<Result<List<PermissionData.Data>>>();
            r.Data = new List<PermissionData.Data>();
            return r;
        }
    }
}
