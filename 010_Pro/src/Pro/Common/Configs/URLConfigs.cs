namespace Pro.Common.Configs
{
    /// <summary>
    /// 升级配置名称
    /// </summary>
    public class URLConfigs
    {
        public static string EditorBaidu_UpdateConfigName = "EditorBaidu";
    }
}
