// Stand-in for the Shenma API's link between an advanced component and an image of the image
// library (Privonex.shenmaapi.Model.ImageLibRelation): the slot (index) and the image it points at,
// kept as JSON in the component's ImageLibRelations column (the same form as PhoneLibRelation).
namespace Privonex.shenmaapi.Model
{
    public class ImageLibRelation
    {
        public int index { get; set; }

        public long imageId { get; set; }
    }
}
