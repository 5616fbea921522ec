// Stand-ins for the first version's account requests of the main SDK (Privonex.MainSDK.Models:
// UserAccAdd, UserAccAdds, UserAccEdit, UserAccDeletes), with the fields the account service keeps.
using System.Collections.Generic;
using Privonex.MainSDK.V2.MyEnums;

namespace Privonex.MainSDK.Models
{
    public class UserAccAdd
    {
        public long AccID { get; set; }
        public string AccName { get; set; }
        public string LName { get; set; }
        public string Pwd { get; set; }
        public string AccessToken { get; set; }
        public EPlatform Platform { get; set; }
        public EProduct ProType { get; set; }
    }

    public class UserAccAdds
    {
        public string PA_Name { get; set; }
        public string PA_Pwd { get; set; }
        public EPlatform Platform { get; set; }
        public EProduct ProType { get; set; }
        public List<UserAccAdd> Accs { get; set; }
    }

    public class UserAccEdit
    {
        public long AccID { get; set; }
        public string AccName { get; set; }
        public string Pwd { get; set; }
        public string AccessToken { get; set; }
    }

    public class UserAccDeletes
    {
        public List<long> AccIDs { get; set; }
    }
}
