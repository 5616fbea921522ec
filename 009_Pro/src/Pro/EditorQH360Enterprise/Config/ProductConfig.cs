using System.Collections.Generic;
using Editor.Domain.Common;
using Privonex.Login.Manager;
using Privonex.Login.Model;
using Privonex.MainSDK.V2.Common;
using Privonex.MainSDK.V2.MyEnums;

namespace Pro.EditorQH360Enterprise.Config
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
        /// 产品名称
        /// </summary>
        public static string ProductName
        {
            get
            {
                return ExecProductType.GetAttachBinderData();
            }
        }
        /// <summary>
        /// 登录方式
        /// </summary>
        public static ELogonWayType LogonWayType { get { return Editor.Domain.Config.EditorConfig.LogonWayType; } set { Editor.Domain.Config.EditorConfig.LogonWayType = value; } }
        /// <summary>
        /// 产品互斥
        /// </summary>
        public static string ProductMutexCode;
        /// <summary>
        /// 平台会话
        /// </summary>
        public static ResSessionDescript PlatResSession;
        /// <summary>
        /// 推广平台
        /// </summary>
        public static EPlatform ProductPlatform = EPlatform.QH360;

        private static AppSetting _setting = null;
        /// <summary>
        /// 软件设置, loaded on first read.
        /// </summary>
        public static AppSetting AppSetting
        {
            get
            {
                if (_setting == null)
                {
                    _setting = LoginSettingManager.LoadAppSetting();
                }
                return _setting;
            }
        }
    }
}
