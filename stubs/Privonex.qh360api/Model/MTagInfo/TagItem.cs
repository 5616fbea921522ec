// Stand-in for Privonex.qh360api.Model.MTagInfo.TagItem (360 search-ads API client): one tag of the
// account as the platform keeps it; the tag service keeps tags in this form.
namespace Privonex.qh360api.Model.MTagInfo
{
    public class TagItem
    {
        public long id { get; set; }
        public string title { get; set; }
        /// <summary>1 for a tag marked important, else 0.</summary>
        public int is_important { get; set; }
    }
}
