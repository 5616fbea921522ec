/*
 * Fills a navigation preview from a ShortNavigationPreviewModel: a title, a description, four tag
 * labels and sixteen link buttons. It also opens a link's URL on click. LoadIdea copies the model
 * into the controls and passes TagName3 and TagName4 with TextBlock_Preview to
 * PreviewHelper.PreviewIdea. Process_NaviDefault then reads the controls back to fill blank texts
 * and to show or hide the third and fourth tag groups. Link URLs live in each button's Tag, which
 * WebSite_Btn_Click normalizes, writes back and launches; unlike the short-link panel, link URLs
 * get no default on load, and the click handler supplies one for an empty Tag.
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
    /// PhoenixStrikeShortNavigation.xaml 的交互逻辑
    /// </summary>
    public partial class PhoenixStrikeShortNavigation : UserControl
    {
        /// <summary>
        /// InitializeComponent must run before LoadIdea, because it creates the named labels,
        /// buttons and TextBlock_Preview that LoadIdea writes to.
        /// </summary>
        public PhoenixStrikeShortNavigation()
        {
            InitializeComponent();
        }

        #region 

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="aModel"></param>
        public void LoadIdea(ShortNavigationPreviewModel aModel)
        {
            // Any exception is logged and swallowed, which can leave the panel partly showing this
            // model and partly the previous one.
            try
            {
                if (null == aModel)
                {
                    // With no model, SetDefaultValue fills one in; whatever it leaves blank is
                    // still defaulted by Process_NaviDefault afterwards.
                    aModel = new ShortNavigationPreviewModel();
                    aModel.SetDefaultValue();
                }

                this.btn_title.Content = aModel.Title;
                this.label_TitleDesc.Content = aModel.TitleDesc;
                this.btn_title.Tag = aModel.TitleURl;

                // Tag labels 3 and 4 do more than show text: in Process_NaviDefault they decide
                // whether buttons 9–12 and 13–16 are shown.
                this.labelTag1.Content = aModel.TagName1;
                this.labelTag2.Content = aModel.TagName2;
                this.labelTag3.Content = aModel.TagName3;
                this.labelTag4.Content = aModel.TagName4;


                // LinkWordsN goes to btn_linkN's Content and LinkUrlN to the same button's Tag
                // below; neither is checked here.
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
                this.btn_link11.Content = aModel.LinkWords11;
                this.btn_link12.Content = aModel.LinkWords12;
                this.btn_link13.Content = aModel.LinkWords13;
                this.btn_link14.Content = aModel.LinkWords14;
                this.btn_link15.Content = aModel.LinkWords15;
                this.btn_link16.Content = aModel.LinkWords16;

                this.btn_link1.Tag = aModel.LinkUrl1;
                this.btn_link2.Tag = aModel.LinkUrl2;
                this.btn_link3.Tag = aModel.LinkUrl3;
                this.btn_link4.Tag = aModel.LinkUrl4;
                this.btn_link5.Tag = aModel.LinkUrl5;
                this.btn_link6.Tag = aModel.LinkUrl6;
                this.btn_link7.Tag = aModel.LinkUrl7;
                this.btn_link8.Tag = aModel.LinkUrl8;
                this.btn_link9.Tag = aModel.LinkUrl9;
                this.btn_link10.Tag = aModel.LinkUrl10;
                this.btn_link11.Tag = aModel.LinkUrl11;
                this.btn_link12.Tag = aModel.LinkUrl12;
                this.btn_link13.Tag = aModel.LinkUrl13;
                this.btn_link14.Tag = aModel.LinkUrl14;
                this.btn_link15.Tag = aModel.LinkUrl15;
                this.btn_link16.Tag = aModel.LinkUrl16;

                // PreviewIdea receives the raw model values, so it sees a blank TagName3 or
                // TagName4 as it is, not any default applied after it.
                PreviewHelper.PreviewIdea(aModel.TagName3, aModel.TagName4, this.TextBlock_Preview);
                // This must follow the assignments above, because it reads the labels and buttons
                // back. A null TagName or LinkWords counts as blank.
                Process_NaviDefault();
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("操作数据错误！", ex);
            }
        }

        /// <summary>
        /// 处理默认值
        /// </summary>
        private void Process_NaviDefault()
        {
            // Only blank texts are replaced here; labels 1 and 2 and buttons 1–8 never have their
            // visibility changed by this method.
            string defaultTagName1 = "标签栏目1";
            string defaultTagName2 = "标签栏目2";
            string defaultTagName3 = "";
            string defaultTagName4 = "";
            string defaultClickName = "导航栏目";

            if (string.IsNullOrWhiteSpace(Convert.ToString(this.labelTag1.Content)))
            {
                this.labelTag1.Content = defaultTagName1;
            }
            if (string.IsNullOrWhiteSpace(Convert.ToString(this.labelTag2.Content)))
            {
                this.labelTag2.Content = defaultTagName2;
            }
            // A blank third tag hides its label and buttons 9–12 as one group, while the else
            // branch shows them again so a reload with a non-blank tag restores them. For example,
            // TagName3 null and TagName4 "x" leaves an empty slot for group three while group four
            // shows.
            if (string.IsNullOrWhiteSpace(Convert.ToString(this.labelTag3.Content)))
            {
                this.labelTag3.Content = defaultTagName3;
                this.labelTag3.Visibility = Visibility.Hidden;
                this.btn_link9.Visibility = Visibility.Hidden;
                this.btn_link10.Visibility = Visibility.Hidden;
                this.btn_link11.Visibility = Visibility.Hidden;
                this.btn_link12.Visibility = Visibility.Hidden;
            }
            else
            {
                this.labelTag3.Visibility = Visibility.Visible;
                this.btn_link9.Visibility = Visibility.Visible;
                this.btn_link10.Visibility = Visibility.Visible;
                this.btn_link11.Visibility = Visibility.Visible;
                this.btn_link12.Visibility = Visibility.Visible;
            }

            // Same rule for the fourth tag and its group of buttons 13–16.
            if (string.IsNullOrWhiteSpace(Convert.ToString(this.labelTag4.Content)))
            {
                this.labelTag4.Content = defaultTagName4;
                this.labelTag4.Visibility = Visibility.Hidden;
                this.btn_link13.Visibility = Visibility.Hidden; ;
                this.btn_link14.Visibility = Visibility.Hidden; ;
                this.btn_link15.Visibility = Visibility.Hidden; ;
                this.btn_link16.Visibility = Visibility.Hidden; 
            }
            else
            {
                this.labelTag4.Visibility = Visibility.Visible;
                this.btn_link13.Visibility = Visibility.Visible;
                this.btn_link14.Visibility = Visibility.Visible;
                this.btn_link15.Visibility = Visibility.Visible;
                this.btn_link16.Visibility = Visibility.Visible;
            }

            // Blank link texts get the shared placeholder but keep their visibility: with TagName3
            // "x" and LinkWords10 null, btn_link10 is shown with the placeholder, whereas the
            // short-link panel hides a blank link.
            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link1.Content)))
            {
                this.btn_link1.Content = defaultClickName;
            }
            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link2.Content)))
            {
                this.btn_link2.Content = defaultClickName;
            }
            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link3.Content)))
            {
                this.btn_link3.Content = defaultClickName;
            }
            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link4.Content)))
            {
                this.btn_link4.Content = defaultClickName;
            }
            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link5.Content)))
            {
                this.btn_link5.Content = defaultClickName;
            }
            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link6.Content)))
            {
                this.btn_link6.Content = defaultClickName;
            }
            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link7.Content)))
            {
                this.btn_link7.Content = defaultClickName;
            }
            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link8.Content)))
            {
                this.btn_link8.Content = defaultClickName;
            }
            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link9.Content)))
            {
                this.btn_link9.Content = defaultClickName;
            }
            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link10.Content)))
            {
                this.btn_link10.Content = defaultClickName;
            }
            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link11.Content)))
            {
                this.btn_link11.Content = defaultClickName;
            }
            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link12.Content)))
            {
                this.btn_link12.Content = defaultClickName;
            }
            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link13.Content)))
            {
                this.btn_link13.Content = defaultClickName;
            }
            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link14.Content)))
            {
                this.btn_link14.Content = defaultClickName;
            }
            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link15.Content)))
            {
                this.btn_link15.Content = defaultClickName;
            }
            if (string.IsNullOrWhiteSpace(Convert.ToString(this.btn_link16.Content)))
            {
                this.btn_link16.Content = defaultClickName;
            }

        }

        #endregion

        #region 事件

        /// <summary>
        /// The cast requires sender to be a Button. Because LoadIdea puts LinkUrl values into Tag
        /// unchanged, a null or empty URL reaches this handler as an empty Tag.
        /// </summary>
        private void WebSite_Btn_Click(object sender, RoutedEventArgs e)
        {
            // A link whose LinkUrl was null or empty opens PreviewConfig.Idea_VisitUrl instead,
            // and that value is kept in Tag for later clicks.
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

            // Only well-formed strings are launched; anything else is dropped without a log entry.
            if (!string.IsNullOrEmpty(((Button)sender).Tag.ToString()) &&
                Uri.IsWellFormedUriString(((Button)sender).Tag.ToString(), UriKind.RelativeOrAbsolute))
            {
                try
                {
                    // A failure to start the URL is logged and not reported to the user.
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
