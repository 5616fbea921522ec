// Stand-ins for Privonex.MainSDK.V2.MyModels.Soft (the maker's software service: the about page,
// the service QR links, the update configuration), members as the callers name them.
using System.Collections.Generic;
using Privonex.MainSDK.V2.MyEnums;

namespace Privonex.MainSDK.V2.MyModels.Soft
{
    public class About
    {
        public EProduct proid { get; set; }
    }

    public class AboutData
    {
        public string gname { get; set; }
        public string img { get; set; }
        public List<Item> list { get; set; } = new List<Item>();

        public class Item
        {
            public string name { get; set; }
            public string link { get; set; }
            public string tag { get; set; }
        }
    }

    public class getWeixinCodeLinkReq
    {
        public long uid { get; set; }
        public EProduct pid { get; set; }
        public string mid { get; set; }
        public string fid { get; set; }
        public string cid { get; set; }
        public string osid { get; set; }
        public string sv { get; set; }
    }

    public class getWeixinCodeLinkRsp
    {
        public string url { get; set; }
    }

    public class SoftAppSetDJ
    {
        public Privonex.MainSDK.EAppDianjingInfo Type { get; set; }
    }

    /// <summary>The 360 platform API keys: key, secret id, version, OAuth key and secret.</summary>
    public class SoftAppSetDJRsp
    {
        public string k { get; set; }
        public string s { get; set; }
        public string v { get; set; }
        public string ok { get; set; }
        public string os { get; set; }
    }

    public class ResCurrentTime
    {
        public System.DateTime ct { get; set; }
    }

    public class ReqConfig
    {
        /// <summary>The update configuration's name.</summary>
        public string t { get; set; }
    }

    /// <summary>An update configuration: the newest version and where to get it.</summary>
    public class Soft_Config
    {
        /// <summary>Newest version.</summary>
        public string vc { get; set; }
        /// <summary>Lowest version that may keep running without the update.</summary>
        public string vcl { get; set; }
        /// <summary>What the version changes.</summary>
        public string vd { get; set; }
        /// <summary>Version text shown.</summary>
        public string vm { get; set; }
        /// <summary>Download address.</summary>
        public string uu { get; set; }
    }
}
