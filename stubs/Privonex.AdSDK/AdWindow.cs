// Stand-in for Privonex.AdSDK.AdWindow (the maker's advert SDK: a window that fetches an advert
// for a display place and shows it). The advert service is not rebuilt, so no advert is fetched:
// ToShowAdWindow finds none to show and the window stays closed.
using System;
using System.Windows;
using Privonex.AdSDK.Model;
using Privonex.AdSDK.Model.Response;

namespace Privonex.AdSDK
{
    public class AdWindow : Window
    {
        public long AdDisplayID { get; set; }

        public double AdWidth { get; set; }

        public double AdHeight { get; set; }

        public Func<Res_Ad_Conf, Res_Ad_Get, AdActionResult> AdClickCallback { get; set; }

        public Action AdClosedCallback { get; set; }

        public Action AdInitedCallback { get; set; }

        /// <summary>
        /// Shows the display place's advert, if the service gave one. It gives none here, so
        /// nothing is shown and false is returned.
        /// </summary>
        public bool ToShowAdWindow(bool aModal, bool aShowClose)
        {
            return false;
        }
    }
}
