using System;
using System.Windows;
using LogHelpers;
using Privonex.MainSDK.Models;
using Privonex.MainSDK.V2.MyEnums;

namespace Pro.ReportShenmaClient.Manager
{
    public class MianManager
    {
        #region 成员变量

        /// <summary>
        /// 软件主框口
        /// </summary>
        public static Window Main;

        public static Action<long, string, string> D_ReportCenter_RefreshToken;

        public static Action<bool> ShowReportRightAD;

        #endregion 成员变量

        #region 方法

        /// <summary>
        /// 重新登录后把新的token通知给报表模块
        /// </summary>
        public static void D_RefreshToken(long aAID, string aToken, string aAppKey)
        {
            if (D_ReportCenter_RefreshToken != null)
            {
                try
                {
                    D_ReportCenter_RefreshToken(aAID, aToken, aAppKey);
                }
                catch (Exception ex)
                {
                    AppLogger.Log.Print.Error("ReportCenter_RefreshToken", ex);
                }
            }
        }

        /// <summary>
        /// 刷新权限
        /// </summary>
        public static void RefreshPermission()
        {
            try
            {
                UserManager.InitPermissions();
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 报表右侧广告: hidden when the report permission's details say so; shown otherwise.
        /// </summary>
        public static void HideReportRightADCheck()
        {
            try
            {
                bool b = true;
                ResPermissions permissions = null;
                if (UserManager.CurrrentPermission != null && UserManager.CurrrentPermission.ContainsKey(EProduct.神马报表工具))
                {
                    permissions = UserManager.CurrrentPermission[EProduct.神马报表工具];
                }
                if (permissions != null)
                {
                    var remark = permissions.Details as Privonex.MainSDK.Models.DetailPermission.PermissionShenmaReport;
                    if (remark != null && !remark.ISRAD)
                    {
                        b = false;
                    }
                }
                if (ShowReportRightAD != null)
                {
                    ShowReportRightAD(b);
                }
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error("HideReportRightADCheck", ex);
            }
        }
        #endregion 方法
    }
}
