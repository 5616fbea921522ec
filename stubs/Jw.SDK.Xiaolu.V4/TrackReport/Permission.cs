// Stand-in for Jw.SDK.Xiaolu.V4.TrackReport.Permission (the maker's tracking report service: is the
// user allowed tracking reports). A licence check: this stand-in always refuses.
namespace Jw.SDK.Xiaolu.V4.TrackReport
{
    public static class Permission
    {
        /// <summary>The request: the account and the platform.</summary>
        public class PostModel
        {
            public long accountId { get; set; }

            public int plat { get; set; }
        }

        public static Result<object> Post(PostModel model)
        {
            return Result.Fail<Result<object>>(403, "not permitted");
        }
    }
}
