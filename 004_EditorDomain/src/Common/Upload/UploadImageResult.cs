using System.Collections.Generic;
using Editor.Domain.EditorDB;

namespace Editor.Domain.Common.Upload
{
    /// <summary>
    /// 图片上传结果：失败项与上传成功的图片
    /// </summary>
    public class UploadImageResult
    {
        public List<UploadWorkErrorItem> ErrorItems { get; set; } = new List<UploadWorkErrorItem>();

        public List<MImage> SuccessImages { get; set; } = new List<MImage>();
    }
}
