using Pro.Common;

namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 标签修改类型
    /// </summary>
    public enum ETagType
    {
        /// <summary>
        /// Default = 0 means "no change", so a fresh value marks a tag as unmodified.
        /// </summary>
        [AttachBinderData("无修改")]
        Default,
        [AttachBinderData("新增")]
        Add,
        [AttachBinderData("修改")]
        Update,
        [AttachBinderData("删除")]
        Delete,
        // 上传前检查（UploadCheckData）：JW_Tag 中单元的标记、多项的标记
        Group,
        Multi,

        /// <summary>
        /// 修改失败（上传的保存项）
        /// </summary>
        UpdateError,
    }
}
