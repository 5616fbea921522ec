// Stand-in for the Shenma API's link between an advanced component and an app of the app library
// (Privonex.shenmaapi.Model.AppLibRelation): the slot (index) and the app it points at, kept as JSON
// in the component's AppLibRelations column.
namespace Privonex.shenmaapi.Model
{
    public class AppLibRelation
    {
        public int index { get; set; }

        public long appSourceId { get; set; }

        public long iosSourceId { get; set; }

        public long appId { get; set; }

        public string catalog_name { get; set; }

        public int AppIndex { get; set; }

        public bool UseFlag { get; set; }

        public string key { get; set; }

        public string AppNo { get; set; }

        public string AppType { get; set; }

        public string name { get; set; }

        public string icon { get; set; }

        public string PicName { get; set; }

        public string FileName { get; set; }

        public string ThirdCode { get; set; }
    }
}
