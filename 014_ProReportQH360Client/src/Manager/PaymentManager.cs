/*
 * Shows the report payment dialog modally over the main window through InvokeHelper, and when the
 * dialog reports success it fires the report center's payment-complete slot before returning that
 * result.
 */
using Pro.Common;
using Pro.ReportQH360Client.Controls;
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Controls;
using System.Windows.Threading;
using Editor.Domain;

namespace Pro.ReportQH360Client.Manager
{
    public class PaymentManager
    {
        public static bool ShowReportPaymentWindow()
        {
            try
            {
                bool _Result = false;
                // The method returns whatever the lambda wrote into the captured _Result by the
                // time Invoke returns; if the action has not run by then, false is returned.
                Report.Model.Common.InvokeHelper.Invoke(MianManager.Main, new Action(() =>
                      {
                          try
                          {
                              Controls.NoticeWindow.ReportPaymentWindow w = new Controls.NoticeWindow.ReportPaymentWindow("");
                              w.Owner = MianManager.Main;
                              w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                              w.ShowDialog();

                              // Only a true ReturnResult fires the payment-complete slot; an
                              // exception inside the dialog code is logged and leaves the result
                              // false.
                              _Result = w.ReturnResult;
                              if (_Result && MianManager.D_ReportCenter_PaymentComplate != null)
                              {
                                  MianManager.D_ReportCenter_PaymentComplate();
                              }
                          }
                          catch (Exception ex)
                          {
                              Logging.AppLogger.Log.Print.Error("ShowReportPaymentWindow", ex);
                          }
                      }), System.Windows.Threading.DispatcherPriority.Normal);
                return _Result;
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error("ShowReportPaymentWindow", ex);
                return false;
            }
        }
    }
}
