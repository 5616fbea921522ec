namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 测试模式类型 (MyConfig.TestModeType). No file held it: written from its callers.
    /// </summary>
    public enum ETestModeType
    {
        None,
        Error,
        ErrorStatistic,
    }
}
