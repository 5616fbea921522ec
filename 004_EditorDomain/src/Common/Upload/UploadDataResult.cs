using System.Collections.Generic;
using Editor.Domain.CommEnum;

namespace Editor.Domain.Common.Upload
{
    /// <summary>
    /// 一次上传的结果
    /// </summary>
    public class UploadDataResult
    {
        private List<UploadWorkSuccessItem> _SuccessItems = new List<UploadWorkSuccessItem>();
        public List<UploadWorkSuccessItem> SuccessItems { get { return this._SuccessItems; } set { this._SuccessItems = value; } }

        private List<UploadWorkErrorItem> _ErrorItems = new List<UploadWorkErrorItem>();
        public List<UploadWorkErrorItem> ErrorItems { get { return this._ErrorItems; } set { this._ErrorItems = value; } }
    
        public UploadDataResult()
        {
        }

        public UploadDataResult(EUploadDataType aUploadDataType)
        {
            this.UploadDataType = aUploadDataType;
        }

        /// <summary>
        /// 上传的数据类型
        /// </summary>
        public EUploadDataType UploadDataType { get; set; }
    }
}
