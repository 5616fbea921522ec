// Stand-in for Privonex.MainSDK.V2.MyModels.Search.iSearchData<T> (the rows a search of the
// maker's service answers).
using System.Collections.Generic;

namespace Privonex.MainSDK.V2.MyModels.Search
{
    public class iSearchData<T>
    {
        public List<T> list { get; set; }
    }
}
