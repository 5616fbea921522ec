/*
 * Fills a WPF booth preview from a BoothModel with a title, a display link and three cards, each
 * with a picture, a name and a description. It also opens a button's Tag as a web link when the
 * button is clicked. LoadIdea replaces a null model with a default-filled one and keeps the
 * bundled LeftBanner.png for any image URL that is null, empty or whitespace. ButtonClick makes
 * sure the Tag carries an http or https scheme before passing it to Process.Start. Errors in both
 * methods are logged, not thrown.
 */
using Editor.Domain.Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using static Pro.Custom.Log.MyLog;

namespace Editor.Application.CustomControls.CustomControlBooth
{
    /// <summary>
    /// CustomControlBooth.xaml 的交互逻辑
    /// </summary>
    public partial class CustomControlBooth : UserControl
    {
        public CustomControlBooth()
        {
            InitializeComponent();
        }

        public void LoadIdea(BoothModel aModel)
        {
            try
            {
                if (aModel == null)
                {
                    aModel = new BoothModel();
                    aModel.SetDefaultValue();
                }
                BitmapImage imgimageUrl1 = new BitmapImage(new Uri("/Editor.Application;component/Resource/LeftBanner.png", UriKind.Relative));
                // IsNullOrWhiteSpace is used here rather than IsNullOrEmpty, so a URL made only of
                // spaces keeps the fallback image instead of reaching GetFileContent.
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl1))
                {
                    imgimageUrl1 = GetFileContent(aModel.imageUrl1);
                }
                Image_Pic1.Source = imgimageUrl1;

                BitmapImage imgimageUrl2 = new BitmapImage(new Uri("/Editor.Application;component/Resource/LeftBanner.png", UriKind.Relative));
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl2))
                {
                    imgimageUrl2 = GetFileContent(aModel.imageUrl2);
                }
                Image_Pic2.Source = imgimageUrl2;

                BitmapImage imgimageUrl3 = new BitmapImage(new Uri("/Editor.Application;component/Resource/LeftBanner.png", UriKind.Relative));
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl3))
                {
                    imgimageUrl3 = GetFileContent(aModel.imageUrl3);
                }
                Image_Pic3.Source = imgimageUrl3;
                // A description is written directly only when it has non-whitespace text, so a
                // blank value leaves whatever the TextBlock already showed. The same values then
                // go through PreviewHelper.SetDesc below.
                if (!string.IsNullOrWhiteSpace(aModel.imageDesc1))
                {
                    tb_Desc1.Text = aModel.imageDesc1;
                }
                if (!string.IsNullOrWhiteSpace(aModel.imageDesc2))
                {
                    tb_Desc2.Text = aModel.imageDesc2;
                }
                if (!string.IsNullOrWhiteSpace(aModel.imageDesc3))
                {
                    tb_Desc3.Text = aModel.imageDesc3;
                }
                PreviewHelper.SetTitle(aModel.Title, tb_title);
                PreviewHelper.SetDesc(aModel.imageDesc1, tb_Desc1);
                PreviewHelper.SetDesc(aModel.imageDesc2, tb_Desc2);
                PreviewHelper.SetDesc(aModel.imageDesc3, tb_Desc3);
                PreviewHelper.SetDesc(aModel.imageName1, tb_Name1);
                PreviewHelper.SetDesc(aModel.imageName2, tb_Name2);
                PreviewHelper.SetDesc(aModel.imageName3, tb_Name3);
                PreviewHelper.SetUrl(aModel.ShowUrl, aModel.TargetUrl, TextBlock_ShowUrl);
            }
            catch (Exception ex)
            {
                Log.Print.Error("LoadIdea", ex);
            }
        }

        /// <summary>
        /// 读取文件
        /// </summary>
        /// <param name="aURL"></param>
        /// <returns></returns>
        public static BitmapImage GetFileContent(string aURL)
        {
            try
            {
                // A string that is not an absolute URI throws in the Uri constructor. The catch
                // logs it and returns null, which LoadIdea assigns as the Image source.
                return new BitmapImage(new Uri(aURL, UriKind.Absolute));
            }
            catch (Exception ex)
            {
                Log.Print.Error("GetFileContent", ex);
                return null;
            }
        }

        /// <summary>
        /// The sender must be a Button. The casts are outside any try, so a sender of another type
        /// throws out of the handler.
        /// </summary>
        private void ButtonClick(object sender, RoutedEventArgs e)
        {
            // A button without a Tag, like one with an empty Tag, makes the click do nothing.
            if (!string.IsNullOrEmpty(Convert.ToString(((Button)sender).Tag)) && !((Button)sender).Tag.ToString().StartsWith("http://") && !((Button)sender).Tag.ToString().StartsWith("https://"))
            {
                ((Button)sender).Tag = "http://" + ((Button)sender).Tag.ToString();
            }
            if (!string.IsNullOrEmpty(Convert.ToString(((Button)sender).Tag)) && Uri.IsWellFormedUriString(((Button)sender).Tag.ToString(), UriKind.RelativeOrAbsolute))
            {
                //跳转到对应链接
                try
                {
                    // Process.Start receives the URL string itself. If starting it fails, the
                    // error is logged and the user sees nothing.
                    System.Diagnostics.Process.Start(((Button)sender).Tag.ToString());
                }
                catch (Exception ee)
                {
                    Log.Print.Error(ee);
                }
            }
        }
    }
}
