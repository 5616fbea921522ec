using System.Collections.Generic;
using Editor.Domain.CommEnum;

namespace Editor.Domain.Common.Upload
{
    /// <summary>
    /// 上传成功后要写回本地的一批数据：数据类型、操作（新增/修改/删除）和各条数据
    /// </summary>
    public class UploadSaveItem
    {
        public EUploadDataType UploadDataType { get; set; }

        public ETagType TagType { get; set; }

        private List<UploadWorkSuccessItem> _Items = new List<UploadWorkSuccessItem>();
        public List<UploadWorkSuccessItem> Items { get { return this._Items; } set { this._Items = value; } }
    }
}
