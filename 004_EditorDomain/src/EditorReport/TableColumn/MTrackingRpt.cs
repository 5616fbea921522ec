using System.Data.SqlClient;
using Pro.Common;

namespace Editor.Domain.EditorReport.TableColumn
{
    /// <summary>
    /// 列名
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
        /// 查询词
        /// </summary>
        public const string QueryWord = "QueryWord";

        /// <summary>
        /// 报告日期
        /// </summary>
        public const string ReportDate = "ReportDate";

        /// <summary>
        /// 设备类型 1电脑，2移动
        /// </summary>
        public const string DeviceType = "DeviceType";
        
        /// <summary>
        /// 点击分享图标次数
        /// </summary>
        public const string Clickwx = "Clickwx";

        /// <summary>
        /// 点击转化引导微信按钮
        /// </summary>
        public const string Clickbtnwx = "Clickbtnwx";
       
        /// <summary>
        /// 复制微信按钮
        /// </summary>
        public const string Copywx = "Copywx";

        /// <summary>
        /// 打开微信对话框
        /// </summary>
        public const string Openwx = "Openwx";

        /// <summary>
        /// 扫码微信 
        /// </summary>
        public const string Scanwx = "Scanwx";
       
        /// <summary>
        /// 提交表单
        /// </summary>
        public const string Submit = "Submit";

        /// <summary>
        /// 提交电话
        /// </summary>
        public const string Phone = "Phone";
        /// <summary>
        /// 下载APP
        /// </summary>
        public const string Download = "Download";
       
        /// <summary>
        /// 注册帐号
        /// </summary>
        public const string Register = "Register";

        /// <summary>
        /// 登录帐号
        /// </summary>
        public const string Login = "Login";

        /// <summary>
        /// 咨询
        /// </summary>
        public const string Consulting = "Consulting";

        /// <summary>
        /// 加入购物车
        /// </summary>
        public const string Cart = "Cart";

        /// <summary>
        /// 预约订单
        /// </summary>
        public const string Order = "Order";

        /// <summary>
        /// 支付
        /// </summary>
        public const string Payment = "Payment";

        /// <summary>
        /// 报名
        /// </summary>
        public const string Signup = "Signup";

        /// <summary>
        /// 参加活动
        /// </summary>
        public const string Activity = "Activity";
        /// <summary>
        /// 自定义转化1
        /// </summary>
        public const string TConv1 = "TConv1";

        /// <summary>
        /// 自定义转化2
        /// </summary>
        public const string TConv2 = "TConv2";
        /// <summary>
        /// 自定义转化3
        /// </summary>
        public const string TConv3 = "TConv3";
     
        /// <summary>
        /// 最后更新日期
        /// </summary>
        public const string LastUpdateTime = "LastUpdateTime";
    }
}

namespace Editor.Domain.EditorReport
{
    /// <summary>
    /// 追踪报告
    /// </summary>
    public class MTrackingRpt : JW_TrackingRpt
    {
    }
}
