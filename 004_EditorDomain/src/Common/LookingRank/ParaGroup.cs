/*
 * Bundles the ids that identify an ad group by account and group, plus plan, word, state, platform
 * and price fields.
 */
namespace Editor.Domain.Common.LookingRank
{
    public class ParaGroup
    {
        public long AccountId { get; set; }

        public long GroupId { get; set; }

        public long PlanId { get; set; }

        public string Word { get; set; }

        public int GroupState { get; set; }

        public int Platform { get; set; }

        public decimal GroupPrice { get; set; }


        public ParaGroup(long accountid, long groupid)
        {
            // Only the two ids are set here. PlanId, GroupState, Platform and GroupPrice stay 0,
            // and Word stays null until assigned.
            this.AccountId = accountid;
            this.GroupId = groupid;
        }

    }
}
