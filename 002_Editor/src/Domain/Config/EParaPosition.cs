namespace Editor.Domain.Config
{
    /// <summary>
    /// EditorConfig.ParaPosition 的取值：添加追踪参数的位置
    /// </summary>
    public enum EParaPosition
    {
        /// <summary>
        /// 拼接链接后：放在已有参数之后
        /// </summary>
        After = 1,

        /// <summary>
        /// 插入域名后：放在已有参数之前
        /// </summary>
        Before = 2
    }
}
