/*
 * Holds a keyword UUID with its rank region and ranking, both kept as strings.
 */
namespace Editor.Domain.Common.LookingRank
{
    public class MDbRank
    {
        public long KeyUUID { get; set; }

        public string RankRegion { get; set; }

        public string Ranking { get; set; }
    }
}
