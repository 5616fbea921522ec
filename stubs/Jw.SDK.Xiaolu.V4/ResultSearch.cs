// Stand-in for Jw.SDK.Xiaolu.V4.ResultSearch<T> (one page of a search of the maker's V4 services:
// the rows and where the page stands).
using System.Collections.Generic;

namespace Jw.SDK.Xiaolu.V4
{
    public class ResultSearch<T>
    {
        public List<T> Items { get; set; }

        public ResultPage Page { get; set; }
    }

    public class ResultPage
    {
        public int Page { get; set; }
        public int PageSize { get; set; }
        /// <summary>Rows of the whole search.</summary>
        public int Total { get; set; }
    }
}
