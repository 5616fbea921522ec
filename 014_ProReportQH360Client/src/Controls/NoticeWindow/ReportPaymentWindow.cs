using System;
using System.Windows;
using System.Windows.Controls;
using Privonex.MainSDK;
using Privonex.MainSDK.Models;
using Privonex.MainSDK.V2.MyEnums;
using Pro.ReportQH360Client.Manager;

namespace Pro.ReportQH360Client.Controls.NoticeWindow
{
    /// <summary>
    /// 报表购买窗口: the purchase is made with the billing service; "已支付" reloads the permission and
    /// closes with ReturnResult true only when the report permission is now paid (not expired).
    /// </summary>
    public class ReportPaymentWindow : Window
    {
        /// <summary>
        /// 是否完成并关闭
        /// </summary>
        public bool ReturnResult { get; set; }

        public ReportPaymentWindow(string aSourceDesc)
        {
            Title = aSourceDesc;
            var paid = new Button { Content = "已支付" };
            paid.Click += (s, e) =>
            {
                if (CheckPaid())
                {
                    ReturnResult = true;
                    Close();
                }
            };
            Content = paid;
            SizeToContent = SizeToContent.WidthAndHeight;
        }

        internal static bool CheckPaid()
        {
            UserManager.InitPermissions();
            ResPermissions per = MianManager.GetPermission(EProduct.QH360_REPORT);
            return per != null && per.PerType != EPerType.Deadline && per.PerType != EPerType.Error && per.EDate.Date >= per.CDate.Date;
        }
    }
}
