using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Pro.Common;
using Pro.ExControls.Windows;

namespace Editor.Application.Manager
{
    /// <summary>
    /// 检查管理: tells the user how a batch edit ended.
    /// </summary>
    public static class CheckManager
    {
        /// <summary>
        /// 批量修改结果提示: the message of the result, else how many rows of how many were
        /// changed, with the feedback's text when there is one.
        /// </summary>
        public static void AdvEditResultCheck(AdvEditResult aResult)
        {
            if (aResult == null)
            {
                return;
            }
            string message = aResult.Message;
            if (string.IsNullOrEmpty(message))
            {
                message = string.Format("共{0}条，成功{1}条", aResult.TotalCount, aResult.SuccessCount);
                if (aResult.EditFeedback != EFeedBack.None)
                {
                    message += "，" + aResult.EditFeedback.GetAttachBinderData();
                }
            }
            try
            {
                ShowMessage(message);
            }
            catch (System.Exception ex)
            {
                AppLogging.LoggerHost.Log.Print.Error("AdvEditResultCheck", ex);
            }
        }

        /// <summary>
        /// Shown on the UI thread; with no running application nothing is shown.
        /// </summary>
        private static void ShowMessage(string aMessage)
        {
            System.Windows.Application app = System.Windows.Application.Current;
            if (app != null)
            {
                app.Dispatcher.BeginInvoke(new System.Action(() => MessageDialog.Show(aMessage, "提示")));
            }
        }
    }
}
