/*
 * Holds an error message alongside three name strings: PName, GName and KName.
 */
namespace Editor.Domain.Common.LookingRank
{
    public class MErrorMsg
    {
        public string PName { get; set; }

        public string GName { get; set; }

        public string KName { get; set; }

        public string MsgError { get; set; }
    }
}
