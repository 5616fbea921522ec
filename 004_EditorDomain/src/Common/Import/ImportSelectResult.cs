namespace Editor.Domain.Common.Import
{
    /// <summary>
    /// 导入选择结果
    /// </summary>
    public class ImportSelectResult
    {
        public ImportSetting Setting { get; set; } = new ImportSetting();
    }
}
