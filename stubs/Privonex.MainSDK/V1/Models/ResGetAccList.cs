// Stand-in for Privonex.MainSDK.Models.ResGetAccList (the first version's ad-platform account of
// the signed-in user), with AccRole and the Shenma data that the callers name.
using Privonex.MainSDK.V2.MyEnums;

namespace Privonex.MainSDK.Models
{
    public class ResGetAccList
    {
        public long Id { get; set; }
        public long AccID { get; set; }
        public string AccName { get; set; }
        public string LName { get; set; }
        public string Pwd { get; set; }
        public string AccessToken { get; set; }
        public string AppKey { get; set; }
        public long PA_ID { get; set; }
        public string PA_Name { get; set; }
        public EPlatform Platform { get; set; }
        public AccRole ARole { get; set; }
        public EProduct ProType { get; set; }
        public ShenmaAttachData ShenmaData { get; set; } = new ShenmaAttachData();
        public QH360AttachData QH360Data { get; set; } = new QH360AttachData();
    }

    public enum AccRole
    {
        Main = 0,
        Admin = 1,
        AGENT = 2,
        BasicManager = Main,
        /// <summary>A 360 account signed in as a client, or under an agent.</summary>
        Client = 3,
        Agent = AGENT,
    }

    public class QH360AttachData
    {
        public int OnlineStatus { get; set; }
        public int IsCloud { get; set; }
        public string CompanyName { get; set; }
    }

    public class ShenmaAttachData
    {
        public int OnlineStatus { get; set; }
        public int IsCloud { get; set; }
    }
}
