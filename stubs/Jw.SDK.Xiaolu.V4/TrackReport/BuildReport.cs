// Stand-in for Jw.SDK.Xiaolu.V4.TrackReport.BuildReport (the maker's tracking report service, which
// builds a tracking report of an account). The maker's report servers are not rebuilt: every request is answered failed.
namespace Jw.SDK.Xiaolu.V4.TrackReport
{
    public static class BuildReport
    {
        /// <summary>The request: the account, the date range and the report's kinds.</summary>
        public class PostModel
        {
            public long accountId { get; set; }

            public int dtype { get; set; }

            public string bdate { get; set; }

            public string edate { get; set; }

            public int ltype { get; set; }

            public int plat { get; set; }

            public int rtype { get; set; }
        }

        /// <summary>The answer: the id of the report built.</summary>
        public class PostData
        {
            public string reportId { get; set; }
        }

        public static Result<PostData> Post(PostModel model)
        {
            return Result.Fail<Result<PostData>>(503, "report service unavailable");
        }
    }
}
