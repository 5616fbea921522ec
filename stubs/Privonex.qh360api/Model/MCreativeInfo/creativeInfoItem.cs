// Stand-in for Privonex.qh360api.Model.MCreativeInfo.creativeInfoItem (360 search-ads API
// client): one creative with its title and two description lines.
namespace Privonex.qh360api.Model.MCreativeInfo
{
    public class creativeInfoItem
    {
        public long id { get; set; }

        public string title { get; set; }

        public string description1 { get; set; }

        public string description2 { get; set; }
    }
}
