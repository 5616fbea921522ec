using System.Collections.Generic;
using Privonex.MainSDK.V2.Common;
using Privonex.MainSDK.V2.MyEnums;

namespace Pro.EditorBaiduEnterprise.Config
{
    /// <summary>
    /// Process-wide settings of the running product, held in static fields so every window reads
    /// the same values.
    /// </summary>
    public class ProductConfig
    {
        /// <summary>
        /// 运行的产品
        /// </summary>
        public static EProduct ExecProductType;
        /// <summary>
        /// 编辑器产品
        /// </summary>
        public static EProduct EditType;
        /// <summary>
        /// 外壳产品
        /// </summary>
        public static EProduct ShellProductType;
        /// <summary>
        /// 包含的产品
        /// </summary>
        public static List<EProduct> ContainProducts = new List<EProduct>();
        /// <summary>
        /// 登录方式
        /// </summary>
        public static ELogonWayType LogonWayType;
        /// <summary>
        /// 产品互斥
        /// </summary>
        public static string ProductMutexCode;
        /// <summary>
        /// 升级配置名称
        /// </summary>
        public static string UpdateConfigName;
        /// <summary>
        /// 平台会话
        /// </summary>
        public static ResSessionDescript PlatResSession;
        /// <summary>
        /// 推广平台
        /// </summary>
        public static EPlatform ProductPlatform = EPlatform.Baidu;
    }
}
