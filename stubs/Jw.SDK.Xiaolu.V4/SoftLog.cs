// Stand-in for Jw.SDK.Xiaolu.V4.SoftLog (the maker's V4 operation log service): what a user did
// on an account. Post keeps the entries in memory under the signed-in user; Get answers the user's
// entries that match the search, all in one page. Nothing is canned: a search returns what an
// earlier Post put there.
using System;
using System.Collections.Generic;
using System.Linq;
using Jw.Common;
using Privonex.MainSDK.V2.Api;

namespace Jw.SDK.Xiaolu.V4
{
    public static class SoftLog
    {
        public static class Logs
        {
            private static readonly Dictionary<long, List<GetData>> entries = new Dictionary<long, List<GetData>>();

            public class PostModelData
            {
                public string aid { get; set; }
                public string an { get; set; }
                public string des { get; set; }
                public string op { get; set; }
                public string opc { get; set; }
                public string opdt { get; set; }
                public int opt { get; set; }
                public int plat { get; set; }
                public int proid { get; set; }
                /// <summary>The tags as a JSON array.</summary>
                public string tags { get; set; }
            }

            public class PostModel
            {
                public PostModelData[] Datas { get; set; }
            }

            public class GetModel
            {
                public long UserId { get; set; }
                /// <summary>Products, as a JSON array of numbers (none: all).</summary>
                public string AppIds { get; set; }
                /// <summary>Kinds of operation, as a JSON array of numbers (none: all).</summary>
                public string Opts { get; set; }
                /// <summary>Accounts, as a JSON array of ids (none: all).</summary>
                public string AccountKeys { get; set; }
                /// <summary>Platforms, as a JSON array of numbers (none: all).</summary>
                public string Plats { get; set; }
                public DateTime StartDate { get; set; }
                /// <summary>The last day; its entries are included.</summary>
                public DateTime EndDate { get; set; }
            }

            public class GetData
            {
                public string cmp { get; set; }
                public string cmpid { get; set; }
                public string des { get; set; }
                public string op { get; set; }
                public string opc { get; set; }
                public DateTime opdt { get; set; }
                public int opt { get; set; }
                public int plat { get; set; }
                public int proid { get; set; }
                public string tags { get; set; }
                public string aid { get; set; }
                public string an { get; set; }
                public string guid { get; set; }
            }

            public static Result Post(PostModel model)
            {
                var user = StandInService.CurrentUser();
                if (user == null)
                {
                    return Result.Fail<Result>(401, "not signed in");
                }
                lock (entries)
                {
                    List<GetData> list;
                    if (!entries.TryGetValue(user.Uid, out list))
                    {
                        list = new List<GetData>();
                        entries[user.Uid] = list;
                    }
                    foreach (PostModelData d in model.Datas ?? new PostModelData[0])
                    {
                        DateTime when;
                        list.Add(new GetData
                        {
                            aid = d.aid, an = d.an, des = d.des, op = d.op, opc = d.opc,
                            opdt = DateTime.TryParse(d.opdt, out when) ? when : DateTime.Now,
                            opt = d.opt, plat = d.plat, proid = d.proid, tags = d.tags,
                            guid = Guid.NewGuid().ToString("N"),
                        });
                    }
                }
                return Result.Ok<Result>();
            }

            public static Result<ResultSearch<GetData>> Get(GetModel model)
            {
                var user = StandInService.CurrentUser();
                if (user == null || (model.UserId != 0 && model.UserId != user.Uid))
                {
                    return Result.Fail<Result<ResultSearch<GetData>>>(401, "not signed in");
                }
                List<long> apps = model.AppIds.Deserialize<List<long>>();
                List<long> opts = model.Opts.Deserialize<List<long>>();
                List<string> accs = model.AccountKeys.Deserialize<List<long>>()?.Select(a => a.ToString()).ToList();
                List<long> plats = model.Plats.Deserialize<List<long>>();
                List<GetData> found;
                lock (entries)
                {
                    List<GetData> list;
                    found = (entries.TryGetValue(user.Uid, out list) ? list : new List<GetData>())
                        .Where(e => (apps == null || apps.Count == 0 || apps.Contains(e.proid))
                            && (opts == null || opts.Count == 0 || opts.Contains(e.opt))
                            && (accs == null || accs.Count == 0 || accs.Contains(e.aid))
                            && (plats == null || plats.Count == 0 || plats.Contains(e.plat))
                            && e.opdt >= model.StartDate.Date && e.opdt < model.EndDate.Date.AddDays(1))
                        .ToList();
                }
                Result<ResultSearch<GetData>> r = Result.Ok<Result<ResultSearch<GetData>>>();
                r.Data = new ResultSearch<GetData> { Items = found, Page = new ResultPage { Page = 1, PageSize = found.Count, Total = found.Count } };
                return r;
            }
        }
    }
}
