// Stand-in for Privonex.qh360api.Api.ReportService (360 search-ads API client): the report
// calls answer from the account's rows in the local store (LocalStore), kind "<report>.<device>"
// (queryword, sublink, accountDaily) with device pc or mobile; an accountDaily request for all
// devices adds both up by day. A request's level is not kept apart: one level per report.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MReportInfo;

namespace Privonex.qh360api.Api
{
    public class ReportService
    {
        private readonly APIAuthHeader header;

        public ReportService(APIAuthHeader aHeader)
        {
            header = aHeader;
        }

        /// <summary>The store's device names for a request's type: pc, mobile or both.</summary>
        public static string[] StoreDevices(string aType)
        {
            switch ((aType ?? "").ToLowerInvariant())
            {
                case "pc":
                case "comp":
                    return new[] { "pc" };
                case "mobile":
                    return new[] { "mobile" };
                default:
                    return new[] { "pc", "mobile" };
            }
        }

        private static DateTime ParseDate(string aDate)
        {
            return DateTime.ParseExact(aDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        private APIResult<T> Failed<T>(string aMessage)
        {
            return new APIResult<T>
            {
                status = ResultStatus.failure,
                failures = new List<FailureItem> { new FailureItem { code = 1, message = aMessage } }
            };
        }

        /// <summary>Rows a report page holds.</summary>
        public const int PageSize = 500;

        private List<reportQuerywordItem> Querywords(string aStart, string aEnd, string aType)
        {
            DateTime start = ParseDate(aStart);
            DateTime end = ParseDate(aEnd);
            var rows = new List<reportQuerywordItem>();
            foreach (string device in StoreDevices(aType))
            {
                rows.AddRange(LocalStore.Get<reportQuerywordItem>(header.accountID, "queryword." + device));
            }
            return rows.Where(r => r.date.Date >= start && r.date.Date <= end).ToList();
        }

        public APIResult<reportReportCountRsp> querywordCount(reportQuerywordCountReq aReq)
        {
            if (header == null || header.accountID == 0)
            {
                return Failed<reportReportCountRsp>("no account");
            }
            int count = Querywords(aReq.startDate, aReq.endDate, aReq.type).Count;
            return new APIResult<reportReportCountRsp>
            {
                status = ResultStatus.success,
                failures = new List<FailureItem>(),
                body = new reportReportCountRsp { totalNumber = count, totalPage = (count + PageSize - 1) / PageSize }
            };
        }

        public APIResult<reportQuerywordRsp> queryword(reportQuerywordReq aReq)
        {
            if (header == null || header.accountID == 0)
            {
                return Failed<reportQuerywordRsp>("no account");
            }
            var page = Querywords(aReq.startDate, aReq.endDate, aReq.type).Skip((aReq.page - 1) * PageSize).Take(PageSize).ToList();
            return new APIResult<reportQuerywordRsp>
            {
                status = ResultStatus.success,
                failures = new List<FailureItem>(),
                body = new reportQuerywordRsp { querywordList = page }
            };
        }

        private List<reportSublinkItem> Sublinks(string aStart, string aEnd, string aType)
        {
            DateTime start = ParseDate(aStart);
            DateTime end = ParseDate(aEnd);
            var rows = new List<reportSublinkItem>();
            foreach (string device in StoreDevices(aType))
            {
                rows.AddRange(LocalStore.Get<reportSublinkItem>(header.accountID, "sublink." + device));
            }
            return rows.Where(r => r.date.Date >= start && r.date.Date <= end).ToList();
        }

        public APIResult<reportReportCountRsp> sublinkCount(reportSublinkCountReq aReq)
        {
            if (header == null || header.accountID == 0)
            {
                return Failed<reportReportCountRsp>("no account");
            }
            int count = Sublinks(aReq.startDate, aReq.endDate, aReq.type).Count;
            return new APIResult<reportReportCountRsp>
            {
                status = ResultStatus.success,
                failures = new List<FailureItem>(),
                body = new reportReportCountRsp { totalNumber = count, totalPage = (count + PageSize - 1) / PageSize }
            };
        }

        public APIResult<reportSublinkRsp> sublink(reportSublinkReq aReq)
        {
            if (header == null || header.accountID == 0)
            {
                return Failed<reportSublinkRsp>("no account");
            }
            var page = Sublinks(aReq.startDate, aReq.endDate, aReq.type).Skip((aReq.page - 1) * PageSize).Take(PageSize).ToList();
            return new APIResult<reportSublinkRsp>
            {
                status = ResultStatus.success,
                failures = new List<FailureItem>(),
                body = new reportSublinkRsp { sublinkList = page }
            };
        }

        public APIResult<reportAccountDailyRsp> accountDaily(reportAccountDailyReq aReq)
        {
            if (header == null || header.accountID == 0)
            {
                return Failed<reportAccountDailyRsp>("no account");
            }
            DateTime start = ParseDate(aReq.startDate);
            DateTime end = ParseDate(aReq.endDate);
            var rows = new List<reportAccountDailyItem>();
            foreach (string device in StoreDevices(aReq.type))
            {
                rows.AddRange(LocalStore.Get<reportAccountDailyItem>(header.accountID, "accountDaily." + device));
            }
            var days = rows.Where(r => r.date.Date >= start && r.date.Date <= end)
                .GroupBy(r => r.date.Date)
                .OrderBy(g => g.Key)
                .Select(g => new reportAccountDailyItem
                {
                    date = g.Key,
                    views = g.Sum(r => r.views),
                    clicks = g.Sum(r => r.clicks),
                    totalCost = g.Sum(r => r.totalCost)
                })
                .ToList();
            return new APIResult<reportAccountDailyRsp>
            {
                status = ResultStatus.success,
                failures = new List<FailureItem>(),
                body = new reportAccountDailyRsp { dailyList = days }
            };
        }
    }
}
