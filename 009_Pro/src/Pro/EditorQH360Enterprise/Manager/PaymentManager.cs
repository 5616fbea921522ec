using System;
using System.Windows;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.User;
using Pro.EditorQH360Enterprise.Config;
using Pro.ExControls.Windows;

namespace Pro.EditorQH360Enterprise.Manager
{
    /// <summary>
    /// 购买: whether the editor's permission still has to be paid, and the prompt that sends the
    /// user to buy it.
    /// </summary>
    public class PaymentManager
    {
        /// <summary>
        /// True when the user must pay: there is no editor permission, or it is not in force.
        /// </summary>
        public static bool CheckPayment()
        {
            ResPers permission = MianManager.GetPermission(ProductConfig.EditType);
            return permission == null || permission.PerType != PerType.Normal;
        }

        /// <summary>
        /// Tells the user that the editor has to be bought; aFrom names where the prompt came
        /// from. True when the prompt was shown.
        /// </summary>
        public static bool ShowPaymentWindow(string aFrom)
        {
            try
            {
                bool shown = false;
                Editor.Domain.Common.InvokeHelper.Invoke(MianManager.Main, new Action(() =>
                {
                    MessageDialog.Show("当前版本需要购买后使用。", aFrom);
                    shown = true;
                }), System.Windows.Threading.DispatcherPriority.Normal);
                return shown;
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("ShowPaymentWindow", ex);
                return false;
            }
        }
    }
}
