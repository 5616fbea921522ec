// Stand-in for Privonex.AdSDK.AdControl (the maker's advert SDK: a banner that fetches the advert
// of a display place and hands its image to GetCurrentImage). The advert service is not rebuilt,
// so no advert is fetched and the banner stays empty.
using System;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Privonex.AdSDK
{
    public class AdControl : UserControl
    {
        public long AdDisplayID { get; set; }

        public double AdWidth { get; set; }

        public double AdHeight { get; set; }

        public Action<BitmapImage> GetCurrentImage { get; set; }
    }
}
