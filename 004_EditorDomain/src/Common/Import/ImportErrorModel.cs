namespace Editor.Domain.Common.Import
{
    /// <summary>
    /// 导入错误
    /// </summary>
    public class ImportErrorModel
    {
        /// <summary>
        /// 错误描述
        /// </summary>
        public string Desc { get; set; }
    }
}
