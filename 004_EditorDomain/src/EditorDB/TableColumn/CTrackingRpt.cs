namespace Editor.Domain.EditorDB.TableColumn
{
    /// <summary>
    /// 转化跟踪日报
    /// </summary>
    public class CTrackingRpt
    {
        /// <summary>
        /// 关键词ID
        /// </summary>
        public const string KeywordID = "KeywordID";
        /// <summary>
        /// 计划ID
        /// </summary>
        public const string PlanID = "PlanID";
        /// <summary>
        /// 单元ID
        /// </summary>
        public const string GroupID = "GroupID";
        /// <summary>
        /// 创意ID
        /// </summary>
        public const string IdeaID = "IdeaID";
        /// <summary>
        /// 搜索词
        /// </summary>
        public const string QueryWord = "QueryWord";
        /// <summary> 
        /// 数据日期
        /// </summary>
        public const string ReportDate = "ReportDate";
        /// <summary>
        /// 设备类型
        /// </summary>
        public const string DeviceType = "DeviceType";
        /// <summary>
        /// 微信复制次数
        /// </summary>
        public const string Clickwx = "Clickwx";
        /// <summary>
        /// 微信按钮复制次数
        /// </summary>
        public const string Clickbtnwx = "Clickbtnwx";
        /// <summary>
        /// 复制微信次数
        /// </summary>
        public const string Copywx = "Copywx";
        /// <summary>
        /// 打开微信次数
        /// </summary>
        public const string Openwx = "Openwx";
        /// <summary>
        /// 扫码打开微信次数
        /// </summary>
        public const string Scanwx = "Scanwx";
        /// <summary>
        /// 提交表单
        /// </summary>
        public const string Submit = "Submit";
        /// <summary>
        /// 拨打电话
        /// </summary>
        public const string Phone = "Phone";
        /// <summary>
        /// 下载
        /// </summary>
        public const string Download = "Download";
        /// <summary>
        /// 注册
        /// </summary>
        public const string Register = "Register";
        /// <summary>
        /// 登陆
        /// </summary>
        public const string Login = "Login";
        /// <summary>
        /// 咨询
        /// </summary>
        public const string Consulting = "Consulting";
        /// <summary>
        /// 购物车
        /// </summary>
        public const string Cart = "Cart";
        /// <summary>
        /// 订阅
        /// </summary>
        public const string Order = "Order";
        /// <summary>
        /// 付费
        /// </summary>
        public const string Payment = "Payment";
        /// <summary>
        /// 注册
        /// </summary>
        public const string Signup = "Signup";
        /// <summary>
        /// 其他活动
        /// </summary>
        public const string Activity = "Activity";
        /// <summary>
        /// 转化1次
        /// </summary>
        public const string TConv1 = "TConv1";
        /// <summary>
        /// 转化2次
        /// </summary>
        public const string TConv2 = "TConv2";
        /// <summary>
        ///  转化3次
        /// </summary>
        public const string TConv3 = "TConv3";
        /// <summary>
        /// 操作时间
        /// </summary>
        public const string LastUpdateTime = "LastUpdateTime";
    }
}
