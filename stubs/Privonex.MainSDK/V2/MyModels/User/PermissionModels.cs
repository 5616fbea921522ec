// Stand-ins for the main SDK's permission models (Privonex.MainSDK.V2.MyModels.User): what a user
// has bought of a product and until when.
using System;
using Privonex.MainSDK.V2.MyEnums;

namespace Privonex.MainSDK.V2.MyModels.User
{
    public class GetPers
    {
        public EProduct[] Proids { get; set; }
    }

    public class ResPers
    {
        public EProduct ProId { get; set; }
        public string ProName { get; set; }
        public long PerId { get; set; }
        public string PerName { get; set; }
        public PerType PerType { get; set; }
        /// <summary>The permission state under the name some callers use.</summary>
        public PerType Type { get { return PerType; } set { PerType = value; } }
        public UserType UType { get; set; }
        /// <summary>Start of the bought period.</summary>
        public DateTime BDate { get; set; }
        /// <summary>End of the bought period.</summary>
        public DateTime EDate { get; set; }
        /// <summary>The server's current day.</summary>
        public DateTime CDate { get; set; }
        public object Details { get; set; }
    }
}
