using Pro.Common;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 复制/剪切
    /// </summary>
    public enum CopyCutPasteType
    {
        [AttachBinderData("复制")]
        Copy,

        [AttachBinderData("剪切")]
        Cut
    }
}
