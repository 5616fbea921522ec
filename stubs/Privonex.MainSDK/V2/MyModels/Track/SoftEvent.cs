// Stand-in for Privonex.MainSDK.V2.MyModels.Track.SoftEvent and EventName (the maker's usage
// tracking: one event of a program, a click or a showing, with the product number it belongs to).
namespace Privonex.MainSDK.V2.MyModels.Track
{
    public enum EventName
    {
        单击 = 1,
        展现 = 2,
    }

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
