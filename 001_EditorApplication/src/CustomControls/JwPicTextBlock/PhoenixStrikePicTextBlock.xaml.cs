/*
 * Fills a picture-and-text preview: a clickable title, an image sized for PC or mobile, and a
 * description, and opens the title's link when it is clicked. LoadIdea stores the visit URL in
 * TextBlock_Name.Tag, which TextBlock_Name_Click later reads and normalises.
 */
using AppLogging;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Editor.Application.CustomControls.JwPicTextBlock
{
    /// <summary>
    /// PhoenixStrikePicTextBlock.xaml 的交互逻辑
    /// </summary>
    public partial class PhoenixStrikePicTextBlock : UserControl
    {
        #region 初始化

        public PhoenixStrikePicTextBlock()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null model is replaced by one built from PreviewConfig defaults, with PC device type
        /// and empty image URLs, so it shows the bundled placeholder icon at PC size. Exceptions
        /// are logged and swallowed.
        /// </summary>
        public void LoadIdea(PicIdeaPreviewModel aModel)
        {
            try
            {
                if (aModel == null)
                {
                    aModel = new PicIdeaPreviewModel();
                    aModel.DeviceType = EDeviceType.PC;
                    aModel.OnlineUrl = string.Empty;
                    aModel.URL = string.Empty;
                    aModel.Title = PreviewConfig.Idea_DeaultTitle;
                    aModel.Desc1 = PreviewConfig.Idea_Desc1;
                    aModel.VisitUrl = PreviewConfig.Idea_VisitUrl;
                    aModel.ShowUrl = PreviewConfig.Idea_ShowUrl;
                    aModel.MobileVisitUrl = PreviewConfig.Idea_MobileVisitUrl;
                    aModel.MobileShowUrl = PreviewConfig.Idea_MobileShowUrl;
                }

                this.TextBlock_Name.Tag = aModel.VisitUrl;
                PreviewHelper.PreviewTitle(aModel.Title, TextBlock_Name);

                // The bundled icon is the fallback source; it is replaced only when a local URL or
                // an OnlineUrl is present.
                BitmapImage bitmp = new BitmapImage(new Uri("/style/Picture/icon_tu.png", UriKind.Relative));
                // PC previews use a 150 by 93 image, and any other device type gets a 93 by 93
                // square.
                if (aModel.DeviceType == EDeviceType.PC)
                {
                    this.Image_Pic.Height = 93;
                    this.Image_Pic.Width = 150;
                }
                else
                {
                    this.Image_Pic.Height = 93;
                    this.Image_Pic.Width = 93;
                }
                // A local URL wins over OnlineUrl: with both set, only URL is loaded, through
                // MImage.GetFileContent.
                if (!string.IsNullOrEmpty(aModel.URL))
                {
                    bitmp = Editor.Domain.EditorDB.MImage.GetFileContent(aModel.URL);
                }
                else if (!string.IsNullOrEmpty(aModel.OnlineUrl))
                {
                    bitmp = Editor.Domain.EditorDB.MImage.ConvertToImg(aModel.OnlineUrl);
                }
                // The LeftNoPic layout collapses the image entirely, so the loaded bitmap is never
                // shown for it.
                if (aModel.Post != IdeaPreviewPost.LeftNoPic)
                {
                    this.Image_Pic.Source = bitmp;
                    this.Image_Pic.Visibility = Visibility.Visible;
                }
                else
                {
                    this.Image_Pic.Visibility = Visibility.Collapsed;
                }

                PreviewHelper.WindowEditDesc(aModel, TextBlock_Des);
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("Prilarix:加载模块错误", ex);
            }
        }

        #endregion

        #region 预览

        private void TextBlock_Name_Click(object sender, RoutedEventArgs e)
        {
            #region 防止网页地址为空
            if (TextBlock_Name.Tag == null || string.IsNullOrEmpty(TextBlock_Name.Tag.ToString()))
            {
                TextBlock_Name.Tag = PreviewConfig.Idea_VisitUrl;
            }
            else
            {
                if (!TextBlock_Name.Tag.ToString().StartsWith("http://") && !TextBlock_Name.Tag.ToString().StartsWith("https://"))
                {
                    TextBlock_Name.Tag = "http://" + TextBlock_Name.Tag.ToString();
                }
            }
            #endregion

            // Launching happens only when the title's Tag is non-empty and well formed, and
            // Process.Start failures are logged.
            if (!string.IsNullOrEmpty(TextBlock_Name.Tag.ToString()) && Uri.IsWellFormedUriString(TextBlock_Name.Tag.ToString(), UriKind.RelativeOrAbsolute))
            {
                try
                {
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
