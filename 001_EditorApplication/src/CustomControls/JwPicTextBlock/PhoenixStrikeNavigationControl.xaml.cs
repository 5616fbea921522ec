/*
 * Fills a navigation preview with a linked title, a description, three tag labels and nine link
 * buttons, and opens a button's link on click. LoadIdea stores each URL in its button's Tag and
 * hands the title and description to PreviewHelper. Btn_Link_Click later reads, normalises and
 * launches whatever is in the clicked button's Tag.
 */
using AppLogging;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Config;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.CustomControls.JwPicTextBlock
{
    /// <summary>
    /// PhoenixStrikeNavigationControl.xaml 的交互逻辑
    /// </summary>
    public partial class PhoenixStrikeNavigationControl : UserControl
    {
        #region 初始化

        public PhoenixStrikeNavigationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the panel from aModel, using a model filled by SetDefaultValue when aModel is
        /// null. Any exception is logged and swallowed, so controls set before the failure keep
        /// their new values.
        /// </summary>
        public void LoadIdea(GuidesPreviewModle aModel)
        {
            try
            {
                if (aModel == null)
                {
                    aModel = new GuidesPreviewModle();
                    aModel.SetDefaultValue();
                }

                this.btn_title.Tag = aModel.TitleUrl;
                btn_link1.Tag = aModel.SubchainUrl1;
                btn_link2.Tag = aModel.SubchainUrl2;
                btn_link3.Tag = aModel.SubchainUrl3;
                btn_link4.Tag = aModel.SubchainUrl4;
                btn_link5.Tag = aModel.SubchainUrl5;
                btn_link6.Tag = aModel.SubchainUrl6;
                btn_link7.Tag = aModel.SubchainUrl7;
                btn_link8.Tag = aModel.SubchainUrl8;
                btn_link9.Tag = aModel.SubchainUrl9;

                btn_link1.Content = aModel.LinkWords1;
                btn_link2.Content = aModel.LinkWords2;
                btn_link3.Content = aModel.LinkWords3;
                btn_link4.Content = aModel.LinkWords4;
                btn_link5.Content = aModel.LinkWords5;
                btn_link6.Content = aModel.LinkWords6;
                btn_link7.Content = aModel.LinkWords7;
                btn_link8.Content = aModel.LinkWords8;
                btn_link9.Content = aModel.LinkWords9;

                this.labelTag1.Content = aModel.TagName1;
                this.labelTag2.Content = aModel.TagName2;
                this.labelTag3.Content = aModel.TagName3;

                // Each tag label is made to end with a colon: a name of "Size" becomes "Size:",
                // while "Size:" is left alone. A null name turns into ":" alone, since a null from
                // ?.ToString() joined with ":" gives just the colon.
                if (!(this.labelTag1.Content?.ToString() ?? string.Empty).EndsWith(":"))
                {
                    this.labelTag1.Content = this.labelTag1.Content?.ToString() + ":";
                }
                if (!(this.labelTag2.Content?.ToString() ?? string.Empty).EndsWith(":"))
                {
                    this.labelTag2.Content = this.labelTag2.Content?.ToString() + ":";
                }
                if (!(this.labelTag3.Content?.ToString() ?? string.Empty).EndsWith(":"))
                {
                    this.labelTag3.Content = this.labelTag3.Content?.ToString() + ":";
                }

                // Rendering of the title text and the description is delegated to PreviewHelper;
                // the title URL was already placed in btn_title.Tag above.
                PreviewHelper.PreviewTitle(aModel.Title, btn_title);
                PreviewHelper.GuidesEditDesc(aModel, TextBlock_Des);
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("Prilarix:加载模块错误", ex);
            }
        }
        #endregion

        #region 预览

        private void Btn_Link_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(((System.Windows.Controls.Button)sender).Tag?.ToString()))
            {
                ((System.Windows.Controls.Button)sender).Tag = PreviewConfig.Idea_VisitUrl;
            }
            else
            {
                if (!((System.Windows.Controls.Button)sender).Tag.ToString().StartsWith("http://") &&
                    !((System.Windows.Controls.Button)sender).Tag.ToString().StartsWith("https://"))
                {
                    ((System.Windows.Controls.Button)sender).Tag = "http://" + ((System.Windows.Controls.Button)sender).Tag.ToString();
                }
            }
            // Only a non-empty, well-formed URI is launched, and Process.Start errors are logged
            // instead of reaching the event caller.
            if (!string.IsNullOrEmpty(((System.Windows.Controls.Button)sender).Tag.ToString()) && Uri.IsWellFormedUriString(((System.Windows.Controls.Button)sender).Tag.ToString(), UriKind.RelativeOrAbsolute))
            {
                try
                {
                    Process.Start(((System.Windows.Controls.Button)sender).Tag.ToString());
                }
                catch (Exception ex)
                {
                    LoggerHost.Log.Print.Error(ex);
                }
            }
        }
        #endregion
   }
}
