// Stand-ins for the main SDK's operation log models (Privonex.MainSDK.V2.MyModels.Soft): an entry
// of what a user did on an account, sent to the maker's log service and searched there.
using System;
using System.Collections.Generic;
using Privonex.MainSDK.V2.MyEnums;

namespace Privonex.MainSDK.V2.MyModels.Soft
{
    public class SetSoftOpLogReq
    {
        /// <summary>The account's id on the ad platform.</summary>
        public long aid { get; set; }
        /// <summary>The account's name.</summary>
        public string an { get; set; }
        public string des { get; set; }
        /// <summary>The operation.</summary>
        public string op { get; set; }
        /// <summary>The operation's content.</summary>
        public string opc { get; set; }
        /// <summary>When it was done.</summary>
        public DateTime opdt { get; set; }
        public ESoftOpLogType opt { get; set; }
        public int plat { get; set; }
        public int proid { get; set; }
        public List<string> tags { get; set; }
    }

    public class SoftOpLogReq
    {
        public long uid { get; set; }
        public List<EProduct> proids { get; set; }
        public List<ESoftOpLogType> opts { get; set; }
        /// <summary>The accounts asked for, per platform.</summary>
        public Dictionary<Jw.Common.EPlatform, List<long>> paids { get; set; }
        /// <summary>First day.</summary>
        public DateTime dts { get; set; }
        /// <summary>Last day.</summary>
        public DateTime dte { get; set; }
        public int page { get; set; }
        public int page_size { get; set; }
    }

    public class SoftOpLogItemRsp
    {
        /// <summary>The plan.</summary>
        public string cmp { get; set; }
        public string cmpid { get; set; }
        public string des { get; set; }
        public string op { get; set; }
        public string opc { get; set; }
        public DateTime opdt { get; set; }
        public ESoftOpLogType opt { get; set; }
        public int plat { get; set; }
        public int proid { get; set; }
        public List<string> tags { get; set; }
        public long aid { get; set; }
        public string an { get; set; }
        public string guid { get; set; }
    }

    /// <summary>The user's Baidu apps (no caller reads a member).</summary>
    public class getBdAppRsp
    {
    }

    /// <summary>Asks for one page of the user's Baidu apps (no caller sets a member).</summary>
    public class getBdAppPageReq
    {
    }

    /// <summary>One page of the user's Baidu apps (no caller reads a member).</summary>
    public class getBdAppPageRsp
    {
    }

    /// <summary>Asks for the 360 region data newer than a version.</summary>
    public class QHRegionIPDataReq
    {
        /// <summary>The version the program holds.</summary>
        public string vs { get; set; }
    }

    /// <summary>The 360 region data: its version and the entries by key.</summary>
    public class QHRegionIPData
    {
        public string vs { get; set; }
        public Dictionary<string, string> rd { get; set; }
    }
}
