/*
 * Popup window that, when constructed, shows an image looked up in UserManager.CurrntWeixinCode in
 * its ProgramsCloud image control.
 */
using Editor.Domain.Common;
using Jw.Control;
using Pro.EditorQH360Enterprise.Manager;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Pro.EditorQH360Enterprise.Module.AppStoreModule
{
    /// <summary>
    /// Applet.xaml 的交互逻辑
    /// </summary>
    public partial class Applet : JwWindowPopup
    {
        #region 构造函数
        /// <summary>
        /// 初始化对象 
        /// </summary>
        public Applet()
        {
            InitializeComponent();
            Init();
        }
        #endregion

        #region 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            try
            {
                // The two literals are concatenated into the lookup key "52001004".
                string aKey = "5"+"2001004";
                // Any exception from the lookup is logged by the catch below, and ProgramsCloud
                // keeps whatever source it had before.
                BitmapImage tImage = UserManager.CurrntWeixinCode[aKey];
                this.ProgramsCloud.Source = tImage;
            }
            catch (Exception aEx)
            {
                Diagnostics.AppLog.Log.Print.Error("初始化异常",aEx);
            }
        }
        #endregion
    }
}
