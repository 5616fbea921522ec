// Stand-in for Privonex.MainSDK.V2.Common.ResSessionDescript (the session that the maker's
// sign-in service hands out and that a workbench passes on to the programs).
namespace Privonex.MainSDK.V2.Common
{
    /// <summary>The session the SDK holds (ApiConfigSet.GetSession).</summary>
    public class ResSession
    {
        public string SessionID { get; set; }

        public string Accesstoken { get; set; }
    }

    public class ResSessionDescript
    {
        public string SessionID { get; set; }

        public string Accesstoken { get; set; }

        /// <summary>The signed-in user the session belongs to.</summary>
        public long UserId { get; set; }

        /// <summary>The title a workbench gives the session's window.</summary>
        public string Title { get; set; }
    }
}
