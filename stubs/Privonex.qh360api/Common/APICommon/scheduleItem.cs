// Stand-in for Privonex.qh360api.Common.APICommon.scheduleItem (360 search-ads API client): one
// weekday's serving hours of a campaign's schedule.
namespace Privonex.qh360api.Common.APICommon
{
    public class scheduleItem
    {
        public int weekDay { get; set; }

        public int startHour { get; set; }

        public int endHour { get; set; }
    }
}
