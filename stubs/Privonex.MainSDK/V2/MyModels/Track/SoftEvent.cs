// Stand-in for Privonex.MainSDK.V2.MyModels.Track.SoftEvent (the maker's usage tracking: one
// event of a program, a click or a showing, with the product number it belongs to). Its kind,
// EventName, is in Privonex.MainSDK.V2 (the report logic names it there).
namespace Privonex.MainSDK.V2.MyModels.Track
{
    public class SoftEvent
    {
        /// <summary>Kind of event.</summary>
        public EventName en { get; set; }
        /// <summary>Tag.</summary>
        public string et { get; set; }
        /// <summary>Data.</summary>
        public string ed { get; set; }
        /// <summary>Product id.</summary>
        public string pid { get; set; }
        /// <summary>Product number: product-module-event.</summary>
        public string pnum { get; set; }
    }
}
