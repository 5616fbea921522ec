// Stand-in for Privonex.Login.Model.GuestSetting (the sign-in SDK's saved guest: the id of the
// guest user of this machine).
namespace Privonex.Login.Model
{
    public class GuestSetting
    {
        public long ID { get; set; }
    }
}
