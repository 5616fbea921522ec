namespace Editor.Application.Operate.TemplateControls
{
    /// <summary>
    /// 模板控件的提示文字
    /// </summary>
    internal static class UIText
    {
        /// <summary>
        /// 页面与Model互相转换
        /// </summary>
        internal static class PageConvert
        {
            /// <summary>
            /// 由页面内容生成Model出错（写入日志）
            /// </summary>
            internal const string FormModelError = "由页面内容生成Model出错";
        }
    }
}
