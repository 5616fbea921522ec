// Stand-in for Jw.SDK.Xiaolu.V4.TrackReport.GenerateReport (the maker's tracking report service, which
// makes the file of a built tracking report). The maker's report servers are not rebuilt: every request is answered failed.
namespace Jw.SDK.Xiaolu.V4.TrackReport
{
    public static class GenerateReport
    {
        /// <summary>The request: the id of a built report.</summary>
        public class PostModel
        {
            public string reportId { get; set; }
        }

        /// <summary>The answer: the file's state (0 made, 1 and -1 failed, others still making) and path.</summary>
        public class PostData
        {
            public long status { get; set; }

            public string reportFilePath { get; set; }
        }

        public static Result<PostData> Post(PostModel model)
        {
            return Result.Fail<Result<PostData>>(503, "report service unavailable");
        }
    }
}
