// Stand-ins for Privonex.MainSDK.V2.MyModels.User.Payment and ResPayment (a purchase order the
// maker's billing service is asked for, and its answer). Members as the callers name them.
namespace Privonex.MainSDK.V2.MyModels.User
{
    public class Payment
    {
        public long ProductId { get; set; }
        public string describe { get; set; }
        public long goodsid { get; set; }
        /// <summary>1 Alipay, 2 WeChat.</summary>
        public int payway { get; set; }
        public decimal price { get; set; }
        /// <summary>1 a month, 2 a year.</summary>
        public int unit { get; set; }
    }

    public class ResPayment
    {
        public string OrderId { get; set; }
        public string uniqueid { get; set; }
        /// <summary>The address that the payment QR code encodes.</summary>
        public string code_url { get; set; }
    }
}
