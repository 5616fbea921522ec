/*
 * Holds the auto hybrid cloud switch, the last run time as a string, and three red-dot hint flags;
 * the constructor turns the switch and all three hints on, leaving LastHybridTime null.
 */
namespace Editor.Domain.Setting
{
    public class AutoHybridCloudSettings
    {
        public bool IsAutoHybrid;//用于记录是否需要进行自动混合云操作

        public string LastHybridTime;//记录最近一次的混合云执行时间

        public bool ShowRedEllipsImport;//用记录是否需要展示下载数据页面顶部的小红点

        public bool ShowRedEllipsExport;//用于记录是否需要展示导出数据到邮箱左边栏的小红点

        public bool ShowRedEllipsSetting;//用于记录是否需要展示设置按钮左侧的小红点
        public AutoHybridCloudSettings()
        {
            IsAutoHybrid = true;//默认打开自动混合云
            ShowRedEllipsImport = true;//用于记录是否需要展示下载数据页面顶部的小红点
            ShowRedEllipsExport = true;//默认开启小红点提示
            ShowRedEllipsSetting = true;//默认开启小红点提示
        }
    }
}
