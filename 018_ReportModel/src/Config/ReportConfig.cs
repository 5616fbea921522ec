/*
 * Collects process-wide report settings as public static members: timing delays, data grid paging
 * sizes, validation bypass switches, background task limits, chart tuning values, product and
 * logon selections, and host and window handles. Most values are fields that callers can reassign
 * at any time, with no locking. The file paths are derived on every read from the base folders
 * plus UserIndex. UserIndex must therefore be set before a per-user path is read, and changing it
 * later redirects every subsequent read. SelfHandle is likewise computed on each read from the
 * current WPF main window.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Interop;

namespace Report.Model.Config
{
    /// <summary>
    /// 报告参数设置
    /// </summary>
    public class ReportConfig
    {
        /// <summary>
        /// 默认缓冲间隔毫秒数
        /// </summary>
        public static int LIFODelay = 100;

        /// <summary>
        /// 数据库锁超时时间（毫秒）
        /// </summary>
        public static int DBLockTimeout = 10000;

        /// <summary>
        /// 进度条显示延迟毫秒数
        /// </summary>
        public static int ProgressBarShowDelay = 100;

        /// <summary>
        /// 进度条刷新延迟毫秒
        /// </summary>
        public static int ProgressBarReportDelay = 100;

        /// <summary>
        /// 检索查询延迟毫秒数
        /// </summary>
        public static int TextSearchDelay = 100;

        /// <summary>
        /// 文档预览时，渲染间隔毫秒数
        /// </summary>
        public static int TextPreviewDelay = 20;

        /// <summary>
        /// 每次读取数据条数
        /// </summary>
        public static int DataGridPerReadCount = 50;

        /// <summary>
        /// DataGrid最大加载数据条数
        /// </summary>
        public static int DataGridMaxReadCount = 5000;

        /// <summary>
        /// YRPSearchTree的选择机制(1:全选 2:父级全选 3:子级全选 4:仅单选)
        /// </summary>
        public static int TreeSelectModel = 1;

        /// <summary>
        /// 一次最大启用的任务数
        /// </summary>
        public static int TaskCount = 5000;

        /// <summary>
        /// 取消参数及前提验证
        /// </summary>
        public static int IgnoreValidate = 0;

        /// <summary>
        /// 取消装饰步骤自带标签验证
        /// </summary>
        public static int IgnoreTagCheck = 0;

        /// <summary>
        /// 取消所有步骤重复验证
        /// </summary>
        public static int IgnoreRepeatCheck = 0;

        /// <summary>
        /// 取消“开始”和“结束”步骤的树形结构状态更新
        /// </summary>
        public static int IgnoreTreeStatusUpdate = 0;

        /// <summary>
        /// 后台任务在软件下边最多显示的数量
        /// </summary>
        public static int BackTaskMaxShow = 3;

        /// <summary>
        /// 后台任务最大存活时间（分钟）
        /// </summary>
        public static int BackTaskMaxLive = 10;

        /// <summary>
        /// 后台任务显示框的宽度
        /// </summary>
        public static int BackTaskWidth = 200;

        /// <summary>
        /// 可选账户的最大数量
        /// </summary>
        public static int ChosedAccountCount = 3;

        /// <summary>
        /// 获取全局配置目录
        /// </summary>
        public static string SysBaseFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config");

        /// <summary>
        /// 获取下载文件保存文件夹
        /// </summary>
        public static string DownloadFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BIN");

        /// <summary>
        /// 数据库文件的基础目录
        /// </summary>
        public static string DefaultDBFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config");

        /// <summary>
        /// 数据库路径
        /// </summary>
        public static string SaveDBPath
        {
            // Computed on each read, so it follows any later change to UserIndex or
            // DefaultDBFilePath.
            get
            {
                if (string.IsNullOrEmpty(UserIndex))
                {
                    // With UserIndex empty or null the database folder is shared; for example, a
                    // base directory of C:\App\ gives C:\App\config\Report.
                    return Path.Combine(DefaultDBFilePath, "Report");
                }
                else
                {
                    // With UserIndex "42" the result is C:\App\config\42/Report; the '/' inside
                    // the appended segment is kept as written, and Windows path APIs accept either
                    // separator.
                    return Path.Combine(DefaultDBFilePath, UserIndex + "/Report");
                }
            }
        }

        /// <summary>
        /// 获取下载文件配置目录
        /// </summary>
        public static string ReportSettingFilePath
        {
            get
            {
                // Combining with an empty string returns SysBaseFilePath unchanged, so this is
                // only the starting value for the steps below.
                string filepath = Path.Combine(SysBaseFilePath, "");

                if (!string.IsNullOrEmpty(UserIndex))
                {
                    // The user folder sits between the config folder and the file name, e.g.
                    // config\42\ReportSetting.config; with no user the file lies directly in
                    // config.
                    filepath = Path.Combine(filepath, UserIndex);
                }

                filepath = Path.Combine(filepath, "ReportSetting.config");

                return filepath;
            }
        }

        /// <summary>
        /// 获取程序配置文件路径
        /// </summary>
        public static string AppSettingFilePath
        {
            get
            {
                // Same layout as ReportSettingFilePath but for AppSetting.config, e.g.
                // config\42\AppSetting.config when UserIndex is "42".
                string filepath = Path.Combine(SysBaseFilePath, "");

                if (!string.IsNullOrEmpty(UserIndex))
                {
                    filepath = Path.Combine(filepath, UserIndex);
                }

                filepath = Path.Combine(filepath, "AppSetting.config");

                return filepath;
            }
        }

        /// <summary>
        /// 用户id
        /// </summary>
        public static string UserIndex = "";

        /// <summary>
        /// 关键词-查询词走势图配置
        /// </summary>
        public static int Report_QuerywordTopNum = 20;
        public static int Report_KeywordTopNum = 20;
        public static int Report_PlanTopNum = 10;

        /// <summary>
        /// X轴分割线显示控制阈值，值越大，X轴说明文字显示越多
        /// </summary>
        public static int Chart_X_PrettyNum = 15;

        /// <summary>
        /// X轴分割线显示控制默认值，当观察值小于阈值时，据此设置X轴
        /// </summary>
        public static int Chart_X_DefaultNum = 2;

        /// <summary>
        /// 报告加载动画速度，越小速度越快
        /// </summary>
        public static int ReportAnimationsSpeed = 100;

        /// <summary>
        /// 报告折线图放大速度，越大速度越快
        /// </summary>
        public static double ReportZoomingSpeed = 0.8;

        /// <summary>
        /// 禁用动画效果
        /// </summary>
        public static bool DisableAnimations = true;

        /// <summary>
        /// 百度PC推广
        /// </summary>
        public static Jw.Common.EProduct ProductID = Jw.Common.EProduct.eProductID_BaiduPC;
        /// <summary>
        /// Defaults to the normal logon way and, like ProductID and ProductPlarform, is a public
        /// static field that can be reassigned at runtime.
        /// </summary>
        public static Privonex.MainSDK.V2.MyEnums.ELogonWayType LogonWayType = Privonex.MainSDK.V2.MyEnums.ELogonWayType.eNormal;

        /// <summary>
        /// 用户的默认账户
        /// </summary>
        public static long DefaultAccID
        {
            get
            {
                // Plain pass-through to _defaultAccID, which reads 0 until a caller assigns an
                // account.
                return _defaultAccID;
            }

            set
            {
                _defaultAccID = value;
            }
        }

        /// <summary>
        /// 当前启动程序的外部程序的句柄
        /// </summary>
        public static IntPtr HostHandle
        {
            get
            {
                // Returns IntPtr.Zero until a caller stores the host's handle; nothing here checks
                // that the stored handle still refers to a live window.
                return _hostHandle;
            }

            set
            {
                _hostHandle = value;
            }
        }

        /// <summary>
        /// 报告标记，判断是否存在报告程序
        /// </summary>
        public static string AppUnique
        {
            get
            {
                // Reads null until assigned, because _appUnique has no initializer.
                return _appUnique;
            }

            set
            {
                _appUnique = value;
            }
        }

        /// <summary>
        /// 当前窗口的句柄
        /// </summary>
        public static IntPtr SelfHandle
        {
            get
            {
                // Both checks cover the cases where no WPF Application exists in the process or no
                // main window has been assigned yet; in either case IntPtr.Zero is returned.
                if (Application.Current != null && Application.Current.MainWindow != null)
                {
                    // A new WindowInteropHelper is created on every read; its Handle is
                    // IntPtr.Zero if the window's native handle has not been created yet, such as
                    // before the window is shown.
                    return new WindowInteropHelper(Application.Current.MainWindow).Handle;
                }
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// 产品
        /// </summary>
        public static Jw.Common.EPlatform ProductPlarform = Jw.Common.EPlatform.ePlatform_baidu;

        /// <summary>
        /// Backing fields for the properties above; as static initializers they take their values
        /// once, when the type is first used.
        /// </summary>
        private static long _defaultAccID = 0;

        private static IntPtr _hostHandle = IntPtr.Zero;

        private static string _appUnique;
    }
}
