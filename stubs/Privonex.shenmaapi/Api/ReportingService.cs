// Stand-in for the Shenma report API (Privonex.shenmaapi.Api.ReportingService, DownloadFileHelper,
// Model.ReportRequestType and the task types). The platform can't be had: each
// account's report rows are a tab-separated file in the local store,
// <ApiConfig.StoreFolder>/<account id>/reports/<reportType>.csv (a header line, then one row a day
// whose first field is the date), put there by a test or an earlier download. A report request
// from an account whose token is the stored one (account.json, as AccountService reads it)
// becomes a task; the task's file is the header and the rows of the asked date range.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Privonex.shenmaapi.Model;

namespace Privonex.shenmaapi.Model
{
    public class ReportRequestType
    {
        public string startDate { get; set; }
        public string endDate { get; set; }
        public bool idOnly { get; set; }
        public int levelOfDetails { get; set; }
        public int reportType { get; set; }
        public int unitOfTime { get; set; }
        public int statRange { get; set; }
    }

    public class GetReportResponseType
    {
        public long taskId { get; set; }
    }

    public enum TransferTaskStatus
    {
        TF_WAIT = 0,
        TF_SUCC = 1,
        TF_FAIL = 2,
    }

    public class getTaskStateResponse
    {
        public long taskId { get; set; }
        public TransferTaskStatus status { get; set; }
    }
}

namespace Privonex.shenmaapi.Api
{
    public class ReportingService
    {
        private readonly ApiHeader header;

        public ReportingService(ApiHeader header)
        {
            this.header = header;
        }

        internal static string TaskFile(string accountId, long taskId)
        {
            return Path.Combine(ApiConfig.StoreFolder, accountId ?? "", "tasks", taskId + ".json");
        }

        internal static string ReportFile(string accountId, int reportType)
        {
            return Path.Combine(ApiConfig.StoreFolder, accountId ?? "", "reports", reportType + ".csv");
        }

        internal static ApiResult<T> Refused<T>()
        {
            return new ApiResult<T> { status = ResultStatus.FAILURE, header = new ApiResHeader { status = 1, Failures = new List<ApiResFailure> { new ApiResFailure { code = 8402, message = "invalid token" } } } };
        }

        internal static bool Accepted(ApiHeader header)
        {
            string file = AccountService.AccountFile(header.AccountID);
            JObject account = File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : null;
            return account != null && (string)account["token"] == header.Token;
        }

        public ApiResult<GetReportResponseType> getReport(ReportRequestType request)
        {
            if (!Accepted(header))
            {
                return Refused<GetReportResponseType>();
            }
            long taskId = DateTime.Now.Ticks;
            string file = TaskFile(header.AccountID, taskId);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, JsonConvert.SerializeObject(request));
            return new ApiResult<GetReportResponseType> { status = ResultStatus.SUCCESS, body = new GetReportResponseType { taskId = taskId } };
        }

        public ApiResult<getTaskStateResponse> getTaskState(long taskId)
        {
            if (!Accepted(header))
            {
                return Refused<getTaskStateResponse>();
            }
            bool known = File.Exists(TaskFile(header.AccountID, taskId));
            return new ApiResult<getTaskStateResponse>
            {
                status = known ? ResultStatus.SUCCESS : ResultStatus.FAILURE,
                body = known ? new getTaskStateResponse { taskId = taskId, status = TransferTaskStatus.TF_SUCC } : null,
            };
        }
    }

    public static class DownloadFileHelper
    {
        /// <summary>
        /// Writes the task's report to aFilePath: the stored header and the rows whose date lies in
        /// the task's range.
        /// </summary>
        public static ApiResult<object> Download(object aOwner, ApiHeader aHeader, long aTaskId, string aFilePath, string aMd5, object aProgress)
        {
            if (!ReportingService.Accepted(aHeader))
            {
                return ReportingService.Refused<object>();
            }
            string taskFile = ReportingService.TaskFile(aHeader.AccountID, aTaskId);
            if (!File.Exists(taskFile))
            {
                return new ApiResult<object> { status = ResultStatus.FAILURE, header = new ApiResHeader { status = 2, Failures = new List<ApiResFailure> { new ApiResFailure { code = 9999, message = "no task" } } } };
            }
            var request = JsonConvert.DeserializeObject<ReportRequestType>(File.ReadAllText(taskFile));
            string report = ReportingService.ReportFile(aHeader.AccountID, request.reportType);
            string[] lines = File.Exists(report) ? File.ReadAllLines(report) : new string[0];
            DateTime start = DateTime.ParseExact(request.startDate, "yyyyMMdd", CultureInfo.InvariantCulture);
            DateTime end = DateTime.ParseExact(request.endDate, "yyyyMMdd", CultureInfo.InvariantCulture);
            var rows = lines.Take(1).Concat(lines.Skip(1).Where(l =>
            {
                DateTime day;
                return DateTime.TryParse(l.Split('\t')[0], CultureInfo.InvariantCulture, DateTimeStyles.None, out day) && day.Date >= start && day.Date <= end;
            }));
            File.WriteAllLines(aFilePath, rows);
            return new ApiResult<object> { status = ResultStatus.SUCCESS, body = aFilePath };
        }
    }
}
