// Stand-in for Privonex.MainSDK.V2.MyModels.dsSearchData<T> and dsPageInfo (one page of a search
// of the maker's service: the rows and where the page stands).
using System.Collections.Generic;

namespace Privonex.MainSDK.V2.MyModels
{
    public class dsSearchData<T>
    {
        public dsPageInfo page_info { get; set; }
        public List<T> list { get; set; }
    }

    public class dsPageInfo
    {
        public int page { get; set; }
        public int page_size { get; set; }
        /// <summary>Rows of the whole search.</summary>
        public int total_number { get; set; }
    }
}
