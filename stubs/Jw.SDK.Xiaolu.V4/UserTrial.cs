// Stand-in for Jw.SDK.Xiaolu.V4.UserTrial (the maker's trial service: a user asks to try a
// product). The purchase checks stay in force, so this stand-in grants no trial: every request
// is refused.
namespace Jw.SDK.Xiaolu.V4
{
    public static class UserTrial
    {
        public class PostModel
        {
            public int AppId { get; set; }
            public string Name { get; set; }
            public int SourceAppId { get; set; }
            public string Tel { get; set; }
        }

        public static Result Post(PostModel model)
        {
            return Result.Fail<Result>(403, "trial refused");
        }
    }
}
