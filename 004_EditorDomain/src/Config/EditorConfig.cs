namespace Editor.Domain.Config
{
    /// <summary>
    /// 编辑器运行参数：switches and sizes the editor's business logic reads. Flags are ints as in
    /// EditorConfigSetting (0: off, 1: on); the values a user keeps in settings are copied here.
    /// </summary>
    public static class EditorConfig
    {
        /// <summary>报表图表动画时长 (ms)</summary>
        public static int ReportAnimationsSpeed = 100;
        /// <summary>报表图表缩放速度</summary>
        public static double ReportZoomingSpeed = 0.8;
        /// <summary>
        /// 是否忽略创意校验，0：校验，1：忽略
        /// </summary>
        public static int IgnoreValidate = 0;

        /// <summary>
        /// 是否忽略重复检查，0：检查，1：忽略
        /// </summary>
        public static int IgnoreRepeatCheck = 0;

        /// <summary>
        /// 是否忽略标签检查，0：检查，1：忽略
        /// </summary>
        public static int IgnoreTagCheck = 0;

        /// <summary>
        /// 是否有转化数据
        /// </summary>
        public static bool IsConv = false;

        /// <summary>
        /// 并行任务每份的条数
        /// </summary>
        public static int TaskCount = 500;

        /// <summary>
        /// 分组保存时每组的行数
        /// </summary>
        public static int LineCount = 500;

        /// <summary>
        /// 按字符长度分组时每组的长度上限
        /// </summary>
        public static int ETS = 800;

        /// <summary>
        /// 一次提交的条数
        /// </summary>
        public static int BatchSize = 500;

        /// <summary>
        /// 一次查询的条数
        /// </summary>
        public static int DBSelectCount = 5000;

        /// <summary>
        /// 队列中等待保存的最大条数
        /// </summary>
        public static int QueueMaxCount = 10000;

        /// <summary>
        /// 是否对中文参数编码（EParaEncode）
        /// </summary>
        public static int ParaEncode = 0;

        /// <summary>
        /// 添加追踪参数的位置, 1:拼接链接后  2：插入域名后
        /// </summary>
        public static int ParaPosition = 1;

        /// <summary>
        /// 删除的账户数据库存放目录
        /// </summary>
        public static string DelEditorDBDataPath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "DelEditorDB");

        /// <summary>
        /// 操作日志文件存放目录：{目录}/{账户}/{LogFileName}.csv
        /// </summary>
        public static string EditorLogDataPath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "EditorLog");

        /// <summary>
        /// 编辑器设置文件
        /// </summary>
        public static string EditorSettingFilePath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Config", "EditorSetting.config");

        /// <summary>
        /// 上次使用哪个浏览器（标题1标题2标题3），EditorConfigSetting.ChosedAccount
        /// </summary>
        public static int ChosedAccountCount = 3;

        /// <summary>
        /// 搜索框输入后延迟多少毫秒再筛选
        /// </summary>
        public static int TextSearchDelay = 500;

        /// <summary>
        /// 主窗口句柄：弹出窗口打开时禁用它；为 IntPtr.Zero 时不处理
        /// </summary>
        public static System.IntPtr SelfHandle = System.IntPtr.Zero;

        /// <summary>
        /// 产品所在平台：账户清单只取这个平台的账户
        /// </summary>
        public static Jw.Common.EPlatform ProductPlarform = Jw.Common.EPlatform.ePlatform_baidu;

        /// <summary>
        /// 产品：云端文件（设置备份）按产品存取
        /// </summary>
        public static Jw.Common.EProduct ProductType = Jw.Common.EProduct.eProductID_BaiduPC;

        /// <summary>
        /// 用户数据目录（users）：backhoutu、backyuansu、backtemplet、backTuwen 在其下
        /// </summary>
        public static string UserIndexPath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "users");

        /// <summary>
        /// 客户端设置目录：备份到云端的设置
        /// </summary>
        public static string EditorSettingsPath = System.IO.Path.Combine(UserIndexPath, "Settings");

        /// <summary>
        /// IgnoreValidate 的取值：Disable（1）为关闭校验
        /// </summary>
        public static class PermissionStatus
        {
            public const int Enable = 0;
            public const int Disable = 1;
        }
    
        /// <summary>
        /// 图片库的本地目录（每个账户一个子目录）
        /// </summary>
        public static string PictureHouseFilePath = System.IO.Path.Combine(UserIndexPath, "PictureHouse");

        /// <summary>
        /// 上传成功待写回的记录（IBoxDB）目录
        /// </summary>
        public static string IBoxDBUploadPath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "IBoxDBUpload");

        /// <summary>
        /// 上传日志（CSV）目录
        /// </summary>
        public static string UploadLogPath = System.IO.Path.Combine(EditorLogDataPath, "Upload");

        /// <summary>
        /// 上传前是否检测推广地址的追踪参数：0不检测（默认），1检测
        /// </summary>
        public static int TrackCheck = 0;

        /// <summary>
        /// 下载的报告文件存放目录：{目录}/{yyyyMMdd}/_{报告类型}{时间}.csv
        /// </summary>
        public static string DownloadReportPath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "DownloadReport");

        /// <summary>
        /// 凤舞组件图片的本地目录（每个账户一个子目录）
        /// </summary>
        public static string FengWuImageFilePath = System.IO.Path.Combine(UserIndexPath, "FengWuImage");

        /// <summary>
        /// 登录方式 (the shell's ProductConfig.LogonWayType)
        /// </summary>
        public static Privonex.MainSDK.V2.MyEnums.ELogonWayType LogonWayType;

        /// <summary>
        /// 在线图片下载的主机：空时按平台给的地址下载；设置时（如 http://127.0.0.1:8360）图片地址的协议、主机与端口换成它
        /// </summary>
        public static string PictureHost = null;

        /// <summary>
        /// 导入时每处理多少条让出一次界面（0：不让出）
        /// </summary>
        public static int PerRefreshCount = 500;

        /// <summary>
        /// 模板图片的本地目录（每个账户一个子目录）
        /// </summary>
        public static string TemplateImagePath = System.IO.Path.Combine(UserIndexPath, "TemplateImage");

        /// <summary>
        /// 分页读取的页数（BSeniorHolography.TrackURL 的读取轮数）
        /// </summary>
        public static int SkipPage = 1;

        /// <summary>
        /// 是否输出详细日志（批量任务的进度），0：不输出，1：输出
        /// </summary>
        public static int OpenLogDetail = 0;
    }
}
