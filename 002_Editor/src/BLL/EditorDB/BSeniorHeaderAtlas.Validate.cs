using Editor.BLL.Validate.Template;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using System;
using System.Collections.Generic;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The columns that the written row check of BSeniorHeaderAtlas.TaskState reads; the column check ToValid that the
    /// pieces call is the first commit's, in BSeniorHeaderAtlas.ValidTrackAdd.
    /// </summary>
    public partial class BSeniorHeaderAtlas
    {
        /// <summary>The columns SeniorHeaderAtlasValidate checks, in the model's names.</summary>
        private static readonly List<string> ValidColumns = new List<string> { "Title", "DescText", "ShowUrl", "TargetUrl", "Text1", "Text2", "Text3", "PicImg1", "PicImg2", "PicImg3" };
    }
}
