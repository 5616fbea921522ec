namespace Editor.Domain.Constants
{
    /// <summary>
    /// 关键词常量
    /// </summary>
    public static class KeyWord
    {
        /// <summary>
        /// 小程序path的开头 (the mini-program's pages folder)
        /// </summary>
        public const string CoMiniProgramPathStartStr = "pages/";
    }
}
