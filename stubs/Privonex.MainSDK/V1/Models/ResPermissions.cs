// Stand-in for Privonex.MainSDK.Models.ResPermissions (the first version's permission: what the
// user bought of a product, until when, and the server's day).
using System;

namespace Privonex.MainSDK.Models
{
    public class ResPermissions
    {
        public int ProId { get; set; }
        public string PName { get; set; }
        public long PerId { get; set; }
        public string PerName { get; set; }
        public EPerType PerType { get; set; }
        /// <summary>The permission state in the second version's enum.</summary>
        public Privonex.MainSDK.V2.MyEnums.PerType PType { get { return (Privonex.MainSDK.V2.MyEnums.PerType)(int)PerType; } set { PerType = (EPerType)(int)value; } }
        public EUserType UT { get; set; }
        public DateTime BDate { get; set; }
        public DateTime EDate { get; set; }
        public DateTime CDate { get; set; }
        public object Details { get; set; }
    }
}
