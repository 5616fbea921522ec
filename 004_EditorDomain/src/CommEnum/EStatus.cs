namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 上传记录的状态
    /// </summary>
    public enum EStatus
    {
        /// <summary>
        /// 等待上传
        /// </summary>
        UploadWait = 0,
        /// <summary>
        /// 上传中
        /// </summary>
        Uploading = 1,
        /// <summary>
        /// 已上传
        /// </summary>
        Uploaded = 2
    }
}
