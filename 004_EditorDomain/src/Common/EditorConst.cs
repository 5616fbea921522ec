namespace Editor.Domain.Common
{
    /// <summary>
    /// 编辑器常量
    /// </summary>
    public static partial class EditorConst
    {
        /// <summary>
        /// 网址前缀 http://（显示网址不能以它开头）
        /// </summary>
        public const string HsURL = "http://";

        /// <summary>
        /// 网址前缀 https://（显示网址不能以它开头）
        /// </summary>
        public const string HsUrl1 = "https://";
    }
}
