// Stand-ins for Privonex.MainSDK.V2.MyModels.Goods (the maker's goods catalogue: what can be bought
// and its prices per period).
using System.Collections.Generic;

namespace Privonex.MainSDK.V2.MyModels.Goods
{
    public class GetList
    {
        public List<long> Goodsids { get; set; }
    }

    public class ResGoodsList
    {
        public long GoodsId { get; set; }
        public string GoodsName { get; set; }
        public string Note { get; set; }
        public List<GoodsAmount> Amounts { get; set; }
    }

    public class GoodsAmount
    {
        /// <summary>1 a month, 2 a year.</summary>
        public int Unit { get; set; }
        public decimal PayAmount { get; set; }
    }
}
