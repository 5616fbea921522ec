namespace Pro.EditorBaiduEnterprise.Manager
{
    /// <summary>
    /// 埋点开关: set at start from the ini file.
    /// </summary>
    public class EditorTrackingManager
    {
        public static bool ShowTrack;
    }
}
