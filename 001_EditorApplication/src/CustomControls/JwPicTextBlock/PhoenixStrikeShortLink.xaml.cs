/*
 * Fills a preview panel (a title button, a description label and ten link buttons) from a
 * ShortLinkPreviewModel, and opens a button's URL when it is clicked. LoadIdea copies each model
 * text into a button's Content and each URL into its Tag. Process_DefauldDesc then reads those
 * controls back to hide blank links and give blank URLs a default. Each button's Tag is the state
 * the load path shares with WebSite_Btn_Click, which reads it, normalizes it, writes it back and
 * launches it. Visibility is reset on every load, so the same control can be loaded again with
 * another model.
 */
using Editor.Domain.Common;
using Editor.Domain.Config;
using AppLogging;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.CustomControls.JwPicTextBlock
{
    /// <summary>
    /// PhoenixStrikeShortLink.xaml 的交互逻辑
    /// </summary>
    public partial class PhoenixStrikeShortLink : UserControl
    {
        /// <summary>
        /// InitializeComponent must run before LoadIdea, because it creates the named buttons and
        /// label that LoadIdea writes to.
        /// </summary>
        public PhoenixStrikeShortLink()
        {
            InitializeComponent();
        }

        #region 

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="aModel"></param>
        public void LoadIdea(ShortLinkPreviewModel aModel)
        {
            // Any exception is logged and swallowed. The preview may then be left partly
            // filled.
            try
            {
                // With no model, only the title, its description from PreviewConfig and a fixed
                // title URL are set here; the link fields are left for Process_DefauldDesc to
                // handle.
                if (null == aModel)
                {
                    aModel = new ShortLinkPreviewModel();
                    aModel.Title = PreviewConfig.LongLink_Title;
                    aModel.TitleDesc = PreviewConfig.LongLink_TitleDesc;
                    aModel.TitleURl = "https://www.360.cn/";
                }

                this.btn_title.Content = aModel.Title;
                this.label_TitleDesc.Content = aModel.TitleDesc;
                // The title URL goes into Tag unchecked and, unlike the link URLs, gets no default
                // on load, so a null TitleURl leaves a null Tag that WebSite_Btn_Click treats as
                // empty.
                this.btn_title.Tag = aModel.TitleURl;

                // Texts and URLs are matched by number: LinkWordsN and LinkUrlN both end up on
                // btn_LinkN.
                this.btn_Link1.Content = aModel.LinkWords1;
                this.btn_Link2.Content = aModel.LinkWords2;
                this.btn_Link3.Content = aModel.LinkWords3;
                this.btn_Link4.Content = aModel.LinkWords4;
                this.btn_Link5.Content = aModel.LinkWords5;
                this.btn_Link6.Content = aModel.LinkWords6;
                this.btn_Link7.Content = aModel.LinkWords7;
                this.btn_Link8.Content = aModel.LinkWords8;
                this.btn_Link9.Content = aModel.LinkWords9;
                this.btn_Link10.Content = aModel.LinkWords10;

                this.btn_Link1.Tag = aModel.LinkUrl1;
                this.btn_Link2.Tag = aModel.LinkUrl2;
                this.btn_Link3.Tag = aModel.LinkUrl3;
                this.btn_Link4.Tag = aModel.LinkUrl4;
                this.btn_Link5.Tag = aModel.LinkUrl5;
                this.btn_Link6.Tag = aModel.LinkUrl6;
                this.btn_Link7.Tag = aModel.LinkUrl7;
                this.btn_Link8.Tag = aModel.LinkUrl8;
                this.btn_Link9.Tag = aModel.LinkUrl9;
                this.btn_Link10.Tag = aModel.LinkUrl10;

                // Must run after the assignments above, since it reads Content and Tag back from
                // the buttons rather than from the model.
                Process_DefauldDesc();
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("操作数据错误！", ex);
            }
        }

        /// <summary>
        /// 处理默认描述 为空的
        /// </summary>
        private void Process_DefauldDesc()
        {
            // The same two values serve all ten buttons; the name is only ever placed on a button
            // that is hidden in the same step.
            string tmpDefaultName = "描述";
            string tmpDefaultURL = "http://www.360.cn";

            // A null LinkWords value counts as blank.
            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Link1.Content)))
            {
                this.btn_Link1.Content = tmpDefaultName;
                // Hidden, not Collapsed, so the button keeps its slot in the layout, sized by the
                // placeholder text, and the visible links do not shift; for example, LinkWords3 of
                // "  " leaves an invisible btn_Link3 still holding its place between 2 and 4.
                this.btn_Link1.Visibility = Visibility.Hidden;
            }
            else
            {
                // Setting Visible explicitly matters on a reload: a button hidden by an earlier
                // model with a blank entry would otherwise stay hidden.
                this.btn_Link1.Visibility = Visibility.Visible;
            }

            // A null or blank URL falls back to the shared default, so a click never reaches the
            // empty-Tag branch of WebSite_Btn_Click.
            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Link1.Tag)))
            {
                // Visibility and URL are decided independently, so a hidden button still gets the
                // default URL.
                this.btn_Link1.Tag = tmpDefaultURL;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Link2.Content)))
            {
                this.btn_Link2.Content = tmpDefaultName;
                this.btn_Link2.Visibility = Visibility.Hidden;
            }
            else
            {
                this.btn_Link2.Visibility = Visibility.Visible;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Link2.Tag)))
            {
                this.btn_Link2.Tag = tmpDefaultURL;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Link3.Content)))
            {
                this.btn_Link3.Content = tmpDefaultName;
                this.btn_Link3.Visibility = Visibility.Hidden;
            }
            else
            {
                this.btn_Link3.Visibility = Visibility.Visible;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Link3.Tag)))
            {
                this.btn_Link3.Tag = tmpDefaultURL;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Link4.Content)))
            {
                this.btn_Link4.Content = tmpDefaultName;
                this.btn_Link4.Visibility = Visibility.Hidden;
            }
            else
            {
                this.btn_Link4.Visibility = Visibility.Visible;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Link4.Tag)))
            {
                this.btn_Link4.Tag = tmpDefaultURL;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Link5.Content)))
            {
                this.btn_Link5.Content = tmpDefaultName;
                this.btn_Link5.Visibility = Visibility.Hidden;
            }
            else
            {
                this.btn_Link5.Visibility = Visibility.Visible;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Link5.Tag)))
            {
                this.btn_Link5.Tag = tmpDefaultURL;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Link6.Content)))
            {
                this.btn_Link6.Content = tmpDefaultName;
                this.btn_Link6.Visibility = Visibility.Hidden;
            }
            else
            {
                this.btn_Link6.Visibility = Visibility.Visible;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Link6.Tag)))
            {
                this.btn_Link6.Tag = tmpDefaultURL;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Link7.Content)))
            {
                this.btn_Link7.Content = tmpDefaultName;
                this.btn_Link7.Visibility = Visibility.Hidden;
            }
            else
            {
                this.btn_Link7.Visibility = Visibility.Visible;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Link7.Tag)))
            {
                this.btn_Link7.Tag = tmpDefaultURL;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Link8.Content)))
            {
                this.btn_Link8.Content = tmpDefaultName;
                this.btn_Link8.Visibility = Visibility.Hidden;
            }
            else
            {
                this.btn_Link8.Visibility = Visibility.Visible;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Link8.Tag)))
            {
                this.btn_Link8.Tag = tmpDefaultURL;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Link9.Content)))
            {
                this.btn_Link9.Content = tmpDefaultName;
                this.btn_Link9.Visibility = Visibility.Hidden;
            }
            else
            {
                this.btn_Link9.Visibility = Visibility.Visible;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Link9.Tag)))
            {
                this.btn_Link9.Tag = tmpDefaultURL;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Link10.Content)))
            {
                this.btn_Link10.Content = tmpDefaultName;
                this.btn_Link10.Visibility = Visibility.Hidden;
            }
            else
            {
                this.btn_Link10.Visibility = Visibility.Visible;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_Link10.Tag)))
            {
                this.btn_Link10.Tag = tmpDefaultURL;
            }

        }

        #endregion

        #region 事件

        /// <summary>
        /// Expects sender to be a Button whose Tag holds the URL; the cast throws for any other
        /// sender. The normalized value is stored back into Tag, so later clicks see it.
        /// </summary>
        private void WebSite_Btn_Click(object sender, RoutedEventArgs e)
        {
            // A null or empty Tag is replaced by PreviewConfig.Idea_VisitUrl, which bypasses the
            // scheme check in the else branch.
            if (string.IsNullOrEmpty(Convert.ToString(((Button)sender).Tag)))
            {
                ((Button)sender).Tag = PreviewConfig.Idea_VisitUrl;
            }
            else
            {
                if (!((Button)sender).Tag.ToString().StartsWith("http://") && !((Button)sender).Tag.ToString().StartsWith("https://"))
                {
                    ((Button)sender).Tag = "http://" + ((Button)sender).Tag.ToString();
                }
            }

            // A value that is not well-formed, for example one containing a space, is silently not
            // opened and nothing is logged.
            if (!string.IsNullOrEmpty(((Button)sender).Tag.ToString()) &&
                Uri.IsWellFormedUriString(((Button)sender).Tag.ToString(), UriKind.RelativeOrAbsolute))
            {
                try
                {
                    // The string goes straight to Process.Start; a failure to start it is logged
                    // and otherwise ignored.
                    Process.Start(((Button)sender).Tag.ToString());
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
