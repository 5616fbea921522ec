// Stand-in for Jw.SDK.Xiaolu.V4.TrackReport.GenerateReport (the maker's tracking report service, which
// makes the file of a built tracking report). The maker's report servers are not rebuilt: every request is answered failed.
namespace Jw.SDK.Xiaolu.V4.TrackReport
{
    public static class GenerateReport
    {
        /// <summary>The request (no caller sets a member).</summary>
        public class PostModel
        {
        }

        /// <summary>The answer (no caller reads a member).</summary>
        public class PostData
        {
        }

        public static Result<PostData> Post(PostModel model)
        {
            return Result.Fail<Result<PostData>>(503, "report service unavailable");
        }
    }
}
