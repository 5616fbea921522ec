/*
 * Popup with Yes and No buttons built around a single file path. Yes passes the path to
 * Process.Start and closes the window. If that fails, it logs the error, tells the user to open
 * the folder by hand, and leaves the window open. No just closes the window.
 */
using Jw.Control;
using Pro.ExControls.Windows;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Pro.EditorQH360Enterprise.Module.AppStoreModule
{
    /// <summary>
    /// SuccessPrompt.xaml 的交互逻辑
    /// </summary>
    public partial class SuccessPrompt : JwWindowPopup
    {
        #region 构造函数
        string _FilePath;
        /// <summary>
        /// 初始化对象
        /// </summary>
        /// <param name="aFilePath">文件路径</param>
        public SuccessPrompt(string aFilePath)
        {
            _FilePath = string.Empty;
            InitializeComponent();
            // Both click handlers read _FilePath when they run, so the path supplied to the
            // constructor is the one that gets used.
            _FilePath = aFilePath;
            this.Button_Yes.Click += new RoutedEventHandler((sender, e) =>
            {
                try
                {
                    // Process.Start hands the path to the shell. Close runs only if the start
                    // succeeds, so on failure the window stays open next to the message dialog.
                    System.Diagnostics.Process.Start(_FilePath);
                    this.Close();
                }
                catch (Exception aEx)
                {
                    Diagnostics.AppLog.Log.Print.Error("SEM主包升级提示窗口异常", aEx);
                    MessageDialog.Show("打开新版本所在文件夹失败，请手动打开", "提示");
                }
            });
            this.Button_No.Click += new RoutedEventHandler((sender, e) =>
            {
                try
                {
                    // Closing is wrapped in a try so that an exception is logged instead of
                    // leaving the handler.
                    this.Close();
                }
                catch (Exception aEx)
                {
                    Diagnostics.AppLog.Log.Print.Error("关闭SEM主包升级提示窗口异常", aEx);
                }
            });
        }
        #endregion
    }
}
