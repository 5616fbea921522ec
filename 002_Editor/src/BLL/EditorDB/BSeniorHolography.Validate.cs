using System.Collections.Generic;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The columns SeniorHolographyValidate checks, which TaskState's VerSeniorHolography reads (the column check
    /// itself is the first commit's ToValid in BSeniorHolography.ValidTrackAdd).
    /// </summary>
    public partial class BSeniorHolography
    {
        /// <summary>The columns SeniorHolographyValidate checks, in the model's names.</summary>
        private static readonly List<string> ValidColumns = new List<string> { "Title", "ShowUrl", "TargetUrl", "Price", "Attribute2", "Text2", "Attribute3", "Text3", "ProUrl", "PicImg" };
    }
}
