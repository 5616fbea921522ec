// Stand-in for the Shenma API's link between an advanced component and a phone number of the phone
// library (Privonex.shenmaapi.Model.PhoneLibRelation): the slot (index) and the number it points at,
// kept as JSON in the component's PhoneLibRelations column.
namespace Privonex.shenmaapi.Model
{
    public class PhoneLibRelation
    {
        public int index { get; set; }

        public long phoneId { get; set; }
    }
}
