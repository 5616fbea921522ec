// Stand-in for the Shenma API's record of an ad creative (Privonex.shenmaapi.Model.Creative): the
// fields that the editor's template upload (BAndroidAppUpload) fills and reads back.
using System.Collections.Generic;

namespace Privonex.shenmaapi.Model
{
    public class Creative
    {
        public long adgroupId { get; set; }

        public long? creativeId { get; set; }

        public long? creativeTemplateId { get; set; }

        /// <summary>The template's content, as JSON.</summary>
        public string creativeContent { get; set; }

        public bool pause { get; set; }

        public List<AppLibRelation> appLibRelations { get; set; }

        public List<ImageLibRelation> imageLibRelations { get; set; }

        public List<PhoneLibRelation> phoneLibRelation { get; set; }
    }
}
