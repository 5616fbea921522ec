// Stand-in for Privonex.MainSDK.V2.MyModels.Search.iSearchData<T> (the rows a search of the
// maker's service answers).
using System.Collections.Generic;

namespace Privonex.MainSDK.V2.MyModels.Search
{
    public class iSearchData<T>
    {
        public List<T> list { get; set; }

        public PageInfo page_info { get; set; }
    }

    /// <summary>The paging of a search's answer.</summary>
    public class PageInfo
    {
        public int total_page { get; set; }
        public int total_number { get; set; }
    }

    /// <summary>A paged search request: its text and the page asked for (from 1).</summary>
    public interface iSearch
    {
        string search { get; set; }
        int page { get; set; }
    }
}
