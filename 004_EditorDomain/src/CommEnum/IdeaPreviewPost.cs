namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 创意预览中图片的位置
    /// </summary>
    public enum IdeaPreviewPost
    {
        /// <summary>
        /// 左侧，无图
        /// </summary>
        LeftNoPic
    }
}
