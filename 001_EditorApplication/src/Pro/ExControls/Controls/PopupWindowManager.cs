using System;

namespace Pro.ExControls.Controls
{
    /// <summary>
    /// 弹出框管理: open popups listen here so that one call closes them all.
    /// </summary>
    public static class PopupWindowManager
    {
        /// <summary>
        /// 关闭所有弹出框
        /// </summary>
        public static event Action PopupCloseEvent;

        /// <summary>
        /// 通知所有弹出框关闭
        /// </summary>
        public static void CloseAll()
        {
            Action handler = PopupCloseEvent;
            if (handler != null)
            {
                handler();
            }
        }
    }
}
