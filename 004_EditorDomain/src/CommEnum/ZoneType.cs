namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 位置类型
    /// </summary>
    public enum ZoneType
    {
        /// <summary>
        /// 最上方
        /// </summary>
        Top = 0,

        /// <summary>
        /// 最下方
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// 右侧
        /// </summary>
        Right = 2,

        /// <summary>
        /// 行内标题下方
        /// </summary>
        Inline = 3,

        /// <summary>
        /// 推广组右侧
        /// </summary>
        Brand = 4
    }
}
