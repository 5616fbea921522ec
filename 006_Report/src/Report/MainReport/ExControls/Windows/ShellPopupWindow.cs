/*
 * Provides base window classes whose constructors only apply style settings to the JwWindowPopup
 * or JwWindowMain base, so windows derived from them start with these defaults.
 */
#region using

using System.Windows;
using System.Windows.Controls;
using Jw.Control;
using Privonex.MainSDK;
using Jw.Common;

#endregion

namespace Report.MainReport.ExControls.Windows
{
    /// <summary>
    /// 弹出窗口基础类
    /// </summary>
    public class ShellPopupWindow : JwWindowPopup
    {
        public ShellPopupWindow()
            : base()
        {
            // Uses the useTitleBack style and leaves ShowTitleBar as the base sets it, unlike the
            // two popup classes below.
            this.SetStyle = JwWindowPopupStyleTag.useTitleBack;
        }
    }

    /// <summary>
    /// 无菜单样式弹出窗口基础类
    /// </summary>
    public class ShellPopupNoMenuWindow : JwWindowPopup
    {
        public ShellPopupNoMenuWindow()
            : base()
        {
            this.SetStyle = JwWindowPopupStyleTag.useContentControl;
            // Hides the title bar on top of the content-control style.
            this.ShowTitleBar = false;
        }
    }

    /// <summary>
    /// 透明背景色的弹出窗口
    /// </summary>
    public class ShellPopupTransparentWindow : JwWindowPopup
    {
        public ShellPopupTransparentWindow()
            : base()
        {
            // Same two settings as ShellPopupNoMenuWindow.
            this.SetStyle = JwWindowPopupStyleTag.useContentControl;
            this.ShowTitleBar = false;
        }
    }

    /// <summary>
    /// 用于主窗口的基础
    /// </summary>
    public class ShellProWindow : JwWindowMain
    {
        /// <summary>
        /// Adds no settings, so JwWindowMain defaults apply unchanged.
        /// </summary>
        public ShellProWindow() : base()
        {
        }
    }
}
