/*
 * Reports a completion status and the rank result text for each account name and word id.
 */
using Editor.Domain.CommEnum;

namespace Editor.Domain.Common.LookingRank
{
    public class RankingResult
    {
        public string AccountName { get; set; }
        public long WordId { get; set; }
        public ECompleteStatus Status { get; set; }
        public string RankResult { get; set; }
    }
}
