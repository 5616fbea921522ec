// Stand-in for Privonex.MainSDK.V2.MyModels.User.ResAccList (the maker's account service): one
// ad-platform account of the signed-in user, with its id (Aid), name and API token.
namespace Privonex.MainSDK.V2.MyModels.User
{
    /// <summary>A 360 account's own data: online state, whether it is kept in the cloud, company name.</summary>
    public class QH360AttachData
    {
        public int OnlineStatus { get; set; }
        public int IsCloud { get; set; }
        public string CompanyName { get; set; }
        public string Industry1 { get; set; }
        public string Industry2 { get; set; }
        public double Budget { get; set; }
        public double MvBudget { get; set; }
        public double AppBudget { get; set; }
        public double Balance { get; set; }
        public long Quota { get; set; }
        public int IsMedical { get; set; }
        /// <summary>The account's report data that the program keeps with it.</summary>
        public object ReportData { get; set; }
    }

    public class ResAccList
    {
        public long Aid { get; set; }

        public string AName { get; set; }

        /// <summary>The user's note on the account.</summary>
        public string ANote { get; set; }

        /// <summary>The open id of the account's API token.</summary>
        public string TokenOpenId { get; set; }

        public string AToken { get; set; }

        public string AppKey { get; set; }

        public long Id { get; set; }
        public string LName { get; set; }
        public string LPwd { get; set; }
        public long ParId { get; set; }
        public string ParName { get; set; }
        public Privonex.MainSDK.V2.MyEnums.EPlatform Plat { get; set; }
        public Privonex.MainSDK.V2.MyEnums.EProduct Proid { get; set; }
        public Privonex.MainSDK.Models.AccRole ARole { get; set; }
        public QH360AttachData QH360Data { get; set; } = new QH360AttachData();
        /// <summary>1 while the account's token is good; 2 when it must sign in again.</summary>
        public int Status { get; set; }
    }
}
