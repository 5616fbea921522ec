// Stand-ins for the main SDK's account note and simple list models (Privonex.MainSDK.V2.MyModels
// .Acc): the user's note on an account, and the accounts with their notes.
namespace Privonex.MainSDK.V2.MyModels.Acc
{
    public class AccNote
    {
        /// <summary>The account's id on the ad platform.</summary>
        public long Accid { get; set; }
        public string Note { get; set; }
    }

    /// <summary>Asks for the user's accounts of a product with their notes.</summary>
    public class AccSimpleList
    {
        public Privonex.MainSDK.V2.MyEnums.EProduct Proid { get; set; }
    }

    public class ResAccSimpleList
    {
        public long Aid { get; set; }
        public string AName { get; set; }
        /// <summary>The user's note on the account.</summary>
        public string ANote { get; set; }
        public Jw.Common.EPlatform Plat { get; set; }
    }

    /// <summary>An account's data counts sent to the maker's service (no caller sets a member).</summary>
    public class AccData
    {
    }
}
