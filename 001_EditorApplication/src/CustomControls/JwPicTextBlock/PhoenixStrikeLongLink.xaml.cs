/*
 * Fills a preview panel with a title, a description and ten numbered rows, each pairing a tag
 * label with a link button, and opens a button's link when it is clicked. LoadIdea copies a
 * LongLinkPreviewModel into the controls, putting each URL in the matching button's Tag, and then
 * calls ShowLink, which reads those same labels and Tags back to decide which rows to show.
 * Btn_Link_Click later reads the clicked button's Tag and may rewrite it. The Tag therefore
 * carries the link from the model through to the click.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

using AppLogging;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Config;

namespace Editor.Application.CustomControls.JwPicTextBlock
{
    /// <summary>
    /// PhoenixStrikeLongLink.xaml 的交互逻辑
    /// </summary>
    public partial class PhoenixStrikeLongLink : UserControl
    {
        #region 初始化

        /// <summary>
        /// Builds the XAML-declared labels and buttons; every other member reads or writes those
        /// named controls, so they must exist before LoadIdea or ShowLink run.
        /// </summary>
        public PhoenixStrikeLongLink()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the panel from aModel, and a null model is swapped for one filled by
        /// SetDefaultValue so the preview still shows content. Any exception is logged and
        /// swallowed, which can leave the panel partly filled by the assignments made before the
        /// failure.
        /// </summary>
        public void LoadIdea(LongLinkPreviewModel aModel)
        {
            try
            {
                if (aModel == null)
                {
                    aModel = new LongLinkPreviewModel();
                    aModel.SetDefaultValue();
                }

                this.btn_title.Content = aModel.Title;
                this.label_TitleDesc.Content = aModel.TitleDesc;
                // The title button keeps its URL in Tag, the same slot the numbered link buttons
                // use for theirs.
                this.btn_title.Tag = aModel.TitleURl;

                this.label_Tag1.Content = aModel.Tag1;
                this.label_Tag2.Content = aModel.Tag2;
                this.label_Tag3.Content = aModel.Tag3;
                this.label_Tag4.Content = aModel.Tag4;
                this.label_Tag5.Content = aModel.Tag5;
                this.label_Tag6.Content = aModel.Tag6;
                this.label_Tag7.Content = aModel.Tag7;
                this.label_Tag8.Content = aModel.Tag8;
                this.label_Tag9.Content = aModel.Tag9;
                this.label_Tag10.Content = aModel.Tag10;

                this.btn_link1.Content = aModel.LinkWords1;
                this.btn_link2.Content = aModel.LinkWords2;
                this.btn_link3.Content = aModel.LinkWords3;
                this.btn_link4.Content = aModel.LinkWords4;
                this.btn_link5.Content = aModel.LinkWords5;
                this.btn_link6.Content = aModel.LinkWords6;
                this.btn_link7.Content = aModel.LinkWords7;
                this.btn_link8.Content = aModel.LinkWords8;
                this.btn_link9.Content = aModel.LinkWords9;
                this.btn_link10.Content = aModel.LinkWords10;

                // Each URL goes into the Tag of the button whose Content holds the matching
                // LinkWords, so the click handler can open it without reaching back into the
                // model.
                this.btn_link1.Tag = aModel.LongLinkUrl1;
                this.btn_link2.Tag = aModel.LongLinkUrl2;
                this.btn_link3.Tag = aModel.LongLinkUrl3;
                this.btn_link4.Tag = aModel.LongLinkUrl4;
                this.btn_link5.Tag = aModel.LongLinkUrl5;
                this.btn_link6.Tag = aModel.LongLinkUrl6;
                this.btn_link7.Tag = aModel.LongLinkUrl7;
                this.btn_link8.Tag = aModel.LongLinkUrl8;
                this.btn_link9.Tag = aModel.LongLinkUrl9;
                this.btn_link10.Tag = aModel.LongLinkUrl10;

                // Must run after all labels and Tags are assigned, because ShowLink decides
                // visibility from the values just written to the controls rather than from the
                // model.
                this.ShowLink();
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("Prilarix:加载模块错误", ex);
            }
        }
        #endregion

        #region 预览

        public void Btn_Link_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(Convert.ToString(((System.Windows.Controls.Button)sender).Tag)))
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
            // The link is launched only if it is non-empty and Uri.IsWellFormedUriString accepts
            // it; otherwise the click does nothing. A failure from Process.Start is logged instead
            // of being thrown out of the UI event.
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

        /// <summary>
        /// Shows or collapses each of the ten rows as one unit. A row stays visible only when both
        /// its tag label text and its button's URL Tag are non-blank, and the button's link words
        /// are not checked. For example, if Tag3 is set but LongLinkUrl3 is empty or whitespace,
        /// label_Tag3 and btn_link3 collapse together while the other rows keep their own state.
        /// </summary>
        private void ShowLink()
        {
            if (string.IsNullOrWhiteSpace(Convert.ToString(this.label_Tag1.Content)) || string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link1.Tag)))
            {
                this.label_Tag1.Visibility = Visibility.Collapsed;
                this.btn_link1.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.label_Tag1.Visibility = Visibility.Visible;
                this.btn_link1.Visibility = Visibility.Visible;
            }

            // Rows two to ten repeat the same test, so a change to the visibility rule has to be
            // made in every block.
            if (string.IsNullOrWhiteSpace(Convert.ToString(this.label_Tag2.Content)) || string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link2.Tag)))
            {
                this.label_Tag2.Visibility = Visibility.Collapsed;
                this.btn_link2.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.label_Tag2.Visibility = Visibility.Visible;
                this.btn_link2.Visibility = Visibility.Visible;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.label_Tag3.Content)) || string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link3.Tag)))
            {
                this.label_Tag3.Visibility = Visibility.Collapsed;
                this.btn_link3.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.label_Tag3.Visibility = Visibility.Visible;
                this.btn_link3.Visibility = Visibility.Visible;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.label_Tag4.Content)) || string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link4.Tag)))
            {
                this.label_Tag4.Visibility = Visibility.Collapsed;
                this.btn_link4.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.label_Tag4.Visibility = Visibility.Visible;
                this.btn_link4.Visibility = Visibility.Visible;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.label_Tag5.Content)) || string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link5.Tag)))
            {
                this.label_Tag5.Visibility = Visibility.Collapsed;
                this.btn_link5.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.label_Tag5.Visibility = Visibility.Visible;
                this.btn_link5.Visibility = Visibility.Visible;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.label_Tag6.Content)) || string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link6.Tag)))
            {
                this.label_Tag6.Visibility = Visibility.Collapsed;
                this.btn_link6.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.label_Tag6.Visibility = Visibility.Visible;
                this.btn_link6.Visibility = Visibility.Visible;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.label_Tag7.Content)) || string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link7.Tag)))
            {
                this.label_Tag7.Visibility = Visibility.Collapsed;
                this.btn_link7.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.label_Tag7.Visibility = Visibility.Visible;
                this.btn_link7.Visibility = Visibility.Visible;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.label_Tag8.Content)) || string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link8.Tag)))
            {
                this.label_Tag8.Visibility = Visibility.Collapsed;
                this.btn_link8.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.label_Tag8.Visibility = Visibility.Visible;
                this.btn_link8.Visibility = Visibility.Visible;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.label_Tag9.Content)) || string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link9.Tag)))
            {
                this.label_Tag9.Visibility = Visibility.Collapsed;
                this.btn_link9.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.label_Tag9.Visibility = Visibility.Visible;
                this.btn_link9.Visibility = Visibility.Visible;
            }

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.label_Tag10.Content)) || string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link10.Tag)))
            {
                this.label_Tag10.Visibility = Visibility.Collapsed;
                this.btn_link10.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.label_Tag10.Visibility = Visibility.Visible;
                this.btn_link10.Visibility = Visibility.Visible;
            }
        }
        #endregion
    }
}
