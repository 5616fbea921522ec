namespace Editor.Application.Command
{
    /// <summary>
    /// 埋点统计的模块名
    /// </summary>
    public static class ModuleNames
    {
        /// <summary>
        /// 编辑器工作栏（其后接数据类型的名称）
        /// </summary>
        public const string Tracking_Editor_WorkBar = "编辑器_工作栏_";
    }
}
