extern alias EditorApp;
using System;
using System.Collections.Generic;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.User;
using EditorApp::Pro.ExControls.Windows;
using Report.MainReport.Log;

namespace Report.MainReport.Manage
{
    /// <summary>
    /// 到期检查: the report product's bought period, from the user service's permissions.
    /// </summary>
    public static class CheckManager
    {
        private static ResPers GetPermission()
        {
            Result<List<ResPers>> tResult = new UserService().GetPermissions(new GetPers { Proids = new[] { EProduct.QH360_REPORT } });
            if (tResult == null || tResult.status != ResutStatus.ok || tResult.body == null)
            {
                return null;
            }
            return tResult.body.Find(p => p.ProId == EProduct.QH360_REPORT);
        }

        /// <summary>
        /// 过期检查: false (after telling the user) when the period has ended or no permission is
        /// given; true while it runs.
        /// </summary>
        public static bool ExpiredCheck()
        {
            try
            {
                ResPers tPer = GetPermission();
                if (tPer == null || tPer.EDate.Date < tPer.CDate.Date)
                {
                    ShowMessage("报告权限已过期");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 剩余7天检查: tells the user how many days are left when seven or fewer.
        /// </summary>
        public static void Left7DaysCheck()
        {
            try
            {
                ResPers tPer = GetPermission();
                if (tPer == null)
                {
                    return;
                }
                int tLeft = (tPer.EDate.Date - tPer.CDate.Date).Days;
                if (tLeft <= 7)
                {
                    ShowMessage(string.Format("报告权限剩余{0}天", tLeft));
                }
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error(ex);
            }
        }

        /// <summary>
        /// 通用检查: a guest is asked to bind an account (MainManager.F_Report_GuestBinding) and
        /// the check fails; a signed-in user passes.
        /// </summary>
        public static bool GeneralCheck()
        {
            if (MainManager.IsGuest())
            {
                if (MainManager.F_Report_GuestBinding != null)
                {
                    MainManager.F_Report_GuestBinding();
                }
                return false;
            }
            return true;
        }

        private static void ShowMessage(string aMessage)
        {
            System.Windows.Application app = System.Windows.Application.Current;
            if (app != null)
            {
                app.Dispatcher.BeginInvoke(new Action(() => MessageDialog.Show(aMessage)));
            }
        }
    }
}
