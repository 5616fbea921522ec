/*
 * Renders a preview of three app entries from a MoreAppPreviewModel, each entry having an image, a
 * description and a download button. LoadIdea fills the named XAML elements. It uses a default
 * model when given null and a bundled placeholder picture for any blank image URL, then passes the
 * title, descriptions and display URL to PreviewHelper. Download URLs are stored in each button's
 * Tag, which Button_Click later reads, normalises and opens.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Editor.Domain.Common;
using static Pro.Custom.Log.MyLog;

namespace Editor.Application.CustomControls.CustomControlMoreApp
{
    /// <summary>
    /// CustomControlMoreApp.xaml 的交互逻辑
    /// </summary>
    public partial class CustomControlMoreApp : System.Windows.Controls.UserControl
    {
        public CustomControlMoreApp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取当前数据并渲染预览区域
        /// </summary>
        public void LoadIdea(MoreAppPreviewModel aModel)
        {
            try
            {
                // A null model is replaced by one filled through SetDefaultValue, so every later
                // member access works on a real instance. Any exception in the body is logged, and
                // the preview is left filled only up to the failing step.
                if (aModel == null)
                {
                    aModel = new MoreAppPreviewModel();
                    aModel.SetDefaultValue();
                }

                #region 图片

                // Each slot starts with the packaged placeholder and is swapped for the remote
                // image only when the URL is not blank or whitespace. If the URL cannot be parsed,
                // GetFileContent returns null and the slot shows no image at all.
                BitmapImage bimgpic1 = new BitmapImage(new Uri("/Assets/DefaultPic/IosMoreApp.png", UriKind.Relative));
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl1))
                {
                    bimgpic1 = GetFileContent(aModel.imageUrl1);
                }
                this.Image_Pic1.Source = bimgpic1;

                BitmapImage bimgpic2 = new BitmapImage(new Uri("/Assets/DefaultPic/IosMoreApp.png", UriKind.Relative));
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl2))
                {
                    bimgpic2 = GetFileContent(aModel.imageUrl2);
                }
                this.Image_Pic2.Source = bimgpic2;

                BitmapImage bimgpic3 = new BitmapImage(new Uri("/Assets/DefaultPic/IosMoreApp.png", UriKind.Relative));
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl3))
                {
                    bimgpic3 = GetFileContent(aModel.imageUrl3);
                }
                this.Image_Pic3.Source = bimgpic3;

                #endregion

                #region 其他

                // Blank descriptions and download URLs leave the existing Text or Tag untouched,
                // so a value from the XAML or from an earlier LoadIdea call stays in place.
                if (!string.IsNullOrWhiteSpace(aModel.imageDesc1))
                {
                    this.tb_Desc1.Text = aModel.imageDesc1;
                }

                if (!string.IsNullOrWhiteSpace(aModel.imageDesc2))
                {
                    this.tb_Desc2.Text = aModel.imageDesc2;
                }

                if (!string.IsNullOrWhiteSpace(aModel.imageDesc3))
                {
                    this.tb_Desc3.Text = aModel.imageDesc3;
                }

                if (!string.IsNullOrWhiteSpace(aModel.downLoadurl1))
                {
                    this.btn_DownLoad1.Tag = aModel.downLoadurl1;
                }

                if (!string.IsNullOrWhiteSpace(aModel.downLoadurl2))
                {
                    this.btn_DownLoad2.Tag = aModel.downLoadurl2;
                }

                if (!string.IsNullOrWhiteSpace(aModel.downLoadurl3))
                {
                    this.btn_DownLoad3.Tag = aModel.downLoadurl3;
                }

                #endregion

                // These calls run after the direct assignments above, so whatever PreviewHelper
                // does with the descriptions is applied last.
                PreviewHelper.SetTitle(aModel.Title, this.tb_title);
                PreviewHelper.SetDesc(aModel.imageDesc1, this.tb_Desc1);
                PreviewHelper.SetDesc(aModel.imageDesc2, this.tb_Desc2);
                PreviewHelper.SetDesc(aModel.imageDesc3, this.tb_Desc3);
                PreviewHelper.SetUrl(aModel.ShowUrl, aModel.TargetUrl, this.TextBlock_ShowUrl);

            }
            catch (Exception ex)
            {
               Log.Print.Error("加载数据异常", ex);
            }
        }

        public static BitmapImage GetFileContent(string aURL)
        {
            try
            {
                // Only absolute URIs are accepted. A relative path or a malformed string makes the
                // Uri constructor throw, which is logged and turned into a null result that
                // callers assign as the image source.
                return new BitmapImage(new Uri(aURL, UriKind.Absolute));
            }
            catch (Exception ex)
            {
               Log.Print.Error("获取图片异常", ex);
                return null;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The Tag is read through Convert.ToString, so a null Tag becomes an empty string and
            // skips both the prefixing and the launch.
            if (string.IsNullOrEmpty(Convert.ToString(((System.Windows.Controls.Button)sender).Tag)) == false)
            {
                if (((System.Windows.Controls.Button)sender).Tag.ToString().StartsWith("http://") == false && ((System.Windows.Controls.Button)sender).Tag.ToString().StartsWith("https://") == false && ((System.Windows.Controls.Button)sender).Tag.ToString().StartsWith("ftp") == false)
                {
                    ((System.Windows.Controls.Button)sender).Tag = "http://" + ((System.Windows.Controls.Button)sender).Tag.ToString();
                }
            }

            if (string.IsNullOrEmpty(Convert.ToString(((System.Windows.Controls.Button)sender).Tag)) == false && Uri.IsWellFormedUriString(((System.Windows.Controls.Button)sender).Tag.ToString(), UriKind.RelativeOrAbsolute))
            {
                try
                {
                    // The string reaches Process.Start only after IsWellFormedUriString accepts
                    // it. A failure to launch is logged rather than thrown to the UI.
                    System.Diagnostics.Process.Start(((System.Windows.Controls.Button)sender).Tag.ToString());
                }
                catch (Exception exception)
                {
                    Log.Print.Error(exception);
                }
            }
        }
    }
}
