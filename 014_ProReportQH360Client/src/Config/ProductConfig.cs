/*
 * Keeps process-wide product settings as static members: login type, product type, platform,
 * tracking code and the loaded AppSetting. ProductName is derived from ProductType on each read.
 * AppSetting loads lazily through LoginSettingManager on first access, unless SetAppSetting has
 * already stored a value. AppSettingFilePath places appSetting.xml in a per-user folder under
 * Config once a current user is set.
 */
using Privonex.Login.Manager;
using Privonex.Login.Model;
using Pro.Common;
using Editor.Domain.Common;
using Pro.ReportQH360Client.Manager;
using Privonex.MainSDK.V2.Common;
using Privonex.MainSDK;
using System;
using System.IO;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.Models;
using Report.Model.Common;

namespace Pro.ReportQH360Client.Config
{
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
        public static EPlatform ProductPlatform = EPlatform.QH360;
        private static AppSetting _setting = null;
        public static AppSetting AppSetting
        {
            get
            {
                // Passing null to SetAppSetting clears the cached value, so the next read loads
                // again from LoginSettingManager.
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


        public static string ProductPathIndex = EProductPathType.QH360.ToString();


        public static string SysBaseFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");

        public static string AppSettingFilePath
        {
            get 
            {
                // Combining with an empty string leaves SysBaseFilePath unchanged.
                string result = Path.Combine(SysBaseFilePath, "");

                // For example, with user Id 42 the result is base/Config/42/appSetting.xml, and
                // with no user it is base/Config/appSetting.xml. The returned path therefore
                // changes once a user is set.
                if (UserManager.CurrrentUser != null)
                {
                    result = Path.Combine(result, UserManager.CurrrentUser.Id.ToString());                
                }
                result = Path.Combine(result, "appSetting.xml");
                return result;
            }
        }
    }
}
