// Stand-in for the Shenma API's record of a phone number in the phone library
// (Privonex.shenmaapi.Model.PhoneLibItem); the editor reads the number and its id from it.
namespace Privonex.shenmaapi.Model
{
    public class PhoneLibItem
    {
        public long phoneId { get; set; }

        public string phone { get; set; }
    }
}
