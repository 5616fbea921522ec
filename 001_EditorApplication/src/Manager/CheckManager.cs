using System;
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
        /// 通用检查 (set by the shell: true when the signed-in user may use the editor, else the
        /// shell tells why, the purchase prompt say)
        /// </summary>
        public static Func<bool> F_GeneralCheck;

        /// <summary>
        /// 通用检查: without the shell's answer nothing may run.
        /// </summary>
        public static bool GeneralCheck()
        {
            Func<bool> check = F_GeneralCheck;
            return check != null && check();
        }

        /// <summary>
        /// 备份权限 (aKey: the account, null for the open one; the permissions are the user's,
        /// the same for every account)
        /// </summary>
        public static bool Permission_BackData(DBKey aKey, bool isShowMessage)
        {
            return Permission(isShowMessage);
        }

        /// <summary>
        /// 上传权限
        /// </summary>
        public static bool Permission_IsUpload(DBKey aKey, bool isShowMessage)
        {
            return Permission(isShowMessage);
        }

        /// <summary>
        /// 导入权限
        /// </summary>
        public static bool Permission_Import(DBKey aKey, bool isShowMessage)
        {
            return Permission(isShowMessage);
        }

        /// <summary>
        /// 导出权限
        /// </summary>
        public static bool Permission_Export(DBKey aKey, bool isShowMessage)
        {
            return Permission(isShowMessage);
        }

        /// <summary>
        /// A guest may not import, export, upload or back up; a signed-in user may.
        /// </summary>
        private static bool Permission(bool isShowMessage)
        {
            if (!MainManager.IsGuest())
            {
                return true;
            }
            if (isShowMessage)
            {
                ShowMessage("游客没有此操作的权限");
            }
            return false;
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
