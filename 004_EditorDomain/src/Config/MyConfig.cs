using Editor.Domain.CommEnum;

namespace Editor.Domain.Config
{
    /// <summary>
    /// 测试模式: whether the program runs in a test mode and which (the upload's guide steps send
    /// nothing in the error modes). No file held it: written from its callers; off unless set.
    /// </summary>
    public static class MyConfig
    {
        public static bool IsTestMode { get; set; }

        public static ETestModeType TestModeType { get; set; }
    }
}
