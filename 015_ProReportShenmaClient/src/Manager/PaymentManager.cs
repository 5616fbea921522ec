using System;
using System.Windows;

namespace Pro.ReportShenmaClient.Manager
{
    public class PaymentManager
    {
        /// <summary>
        /// 打开支付窗口; true when the window reports a finished payment.
        /// </summary>
        public static bool ShowReportPaymentWindow()
        {
            try
            {
                bool _Result = false;
                Editor.Domain.Common.InvokeHelper.Invoke(MianManager.Main, new Action(() =>
                {
                    try
                    {
                        Controls.NoticeWindow.ReportPaymentWindow w = new Controls.NoticeWindow.ReportPaymentWindow("");
                        w.Owner = MianManager.Main;
                        w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        w.ShowDialog();
                        _Result = w.ReturnResult;
                    }
                    catch (Exception ex)
                    {
                        LogHelpers.AppLogger.Log.Print.Error("ShowReportPaymentWindow", ex);
                    }
                }), System.Windows.Threading.DispatcherPriority.Normal);
                return _Result;
            }
            catch (Exception ex)
            {
                LogHelpers.AppLogger.Log.Print.Error("ShowReportPaymentWindow", ex);
                return false;
            }
        }
    }
}
