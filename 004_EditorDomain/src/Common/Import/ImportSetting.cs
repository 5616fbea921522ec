namespace Editor.Domain.Common.Import
{
    /// <summary>
    /// 导入选项
    /// </summary>
    public class ImportSetting
    {
        public ImportOperat ImportOpt { get; set; } = ImportOperat.All;

        public NoWordOperat NoWord1Opt { get; set; }

        public TagKeywordOperat TagKeywordOpt { get; set; }

        public ParameterOperat ParameterOpt { get; set; }

        public FengwuOperat FengwuOpt { get; set; }

        public Desc2Operat Desc2Opt { get; set; }
    }
}
