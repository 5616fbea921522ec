using System.Collections.Generic;

namespace Editor.Domain.Common.Upload
{
    /// <summary>
    /// 一次上传的结果
    /// </summary>
    public class UploadDataResult
    {
        private List<UploadSaveItem> _SuccessItems = new List<UploadSaveItem>();
        public List<UploadSaveItem> SuccessItems { get { return this._SuccessItems; } set { this._SuccessItems = value; } }

        private List<UploadWorkErrorItem> _ErrorItems = new List<UploadWorkErrorItem>();
        public List<UploadWorkErrorItem> ErrorItems { get { return this._ErrorItems; } set { this._ErrorItems = value; } }
    }
}
