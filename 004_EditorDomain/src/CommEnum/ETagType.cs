/*
 * Five change states, Default 0 through UpdateError 4; only UpdateError lacks an AttachBinderData
 * label.
 */
using Pro.Common;

namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 标签修改类型
    /// </summary>
    public enum ETagType
    {
        /// <summary>
        /// Default's label means no change.
        /// </summary>
        [AttachBinderData("无修改")]
        Default,
        [AttachBinderData("新增")]
        Add,
        [AttachBinderData("修改")]
        Update,
        [AttachBinderData("删除")]
        Delete,

        /// <summary>
        /// 修改失败（上传的保存项）
        /// </summary>
        UpdateError,
    }
}
