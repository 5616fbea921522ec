using Editor.Domain.Common;
using Privonex.Login.Manager;
using Privonex.Login.Model;
using Privonex.MainSDK.V2.Common;
using Privonex.MainSDK.V2.MyEnums;

namespace Pro.ReportShenmaClient.Config
{
    /// <summary>
    /// Process-wide settings held in static fields, so every window reads the same values and a
    /// change is seen everywhere.
    /// </summary>
    public class ProductConfig
    {
        /// <summary>
        /// 登录类型
        /// </summary>
        public static ELogonWayType LogonWayType;
        /// <summary>
        /// 产品类型
        /// </summary>
        public static EProduct ProductType;
        /// <summary>
        /// 产品名称
        /// </summary>
        public static string ProductName
        {
            get
            {
                return ProductType.GetAttachBinderData();
            }
        }
        public static Privonex.Tracking.model.EProductCode TrackingProductCode;
        /// <summary>
        /// 产品互斥
        /// </summary>
        public static string ProductMutexCode;
        /// <summary>
        /// 账号类型
        /// </summary>
        public static ResSessionDescript PlatResSession;
        /// <summary>
        /// 网站站点
        /// </summary>
        public static EPlatform ProductPlatform = EPlatform.Shenma;
        private static AppSetting _setting = null;
        public static AppSetting AppSetting
        {
            get
            {
                // Loaded lazily on first read; a null passed to SetAppSetting makes the next read
                // load the file again.
                if (_setting == null)
                {
                    _setting = LoginSettingManager.LoadAppSetting();
                }
                return _setting;
            }
        }

        public static void SetAppSetting(AppSetting _msetting)
        {
            _setting = _msetting;
        }
    }
}
