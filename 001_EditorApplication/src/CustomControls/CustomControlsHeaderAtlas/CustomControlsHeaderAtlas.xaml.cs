using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Editor.Domain.Common;

namespace Editor.Application.CustomControls.CustomControlsHeaderAtlas
{
    /// <summary>
    /// CustomControlsHeaderAtlas.xaml 的交互逻辑
    /// </summary>
    public partial class CustomControlsHeaderAtlas : UserControl
    {
        public CustomControlsHeaderAtlas()
        {
            InitializeComponent();
        }

        /// <summary>
        /// One try block covers the whole method, so an exception stops the remaining assignments
        /// and is only logged.
        /// </summary>
        public void LoadIdea(HeaderAtlasPreviewModel aModel)
        {
            try
            {
                if (aModel == null)
                {
                    aModel = new HeaderAtlasPreviewModel();
                    aModel.SetDefaultValue();
                }
                // Each of the three slots defaults to the Propic.png resource and uses the model
                // URL only when it has non-whitespace text; a failed load gives null and an empty
                // slot.
                BitmapImage iconBitmapImage = new BitmapImage(new Uri($"/Editor;component/CustomControlsPreview/Images/Propic.png", UriKind.Relative));
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl1))
                {
                    iconBitmapImage = GetFileContent(aModel.imageUrl1);
                }
                Image_Pic1.Source = iconBitmapImage;

                BitmapImage iconBitmapImage2 = new BitmapImage(new Uri($"/Editor;component/CustomControlsPreview/Images/Propic.png", UriKind.Relative));
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl2))
                {
                    iconBitmapImage2 = GetFileContent(aModel.imageUrl2);
                }
                Image_Pic2.Source = iconBitmapImage2;

                BitmapImage iconBitmapImage3 = new BitmapImage(new Uri($"/Editor;component/CustomControlsPreview/Images/Propic.png", UriKind.Relative));
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl3))
                {
                    iconBitmapImage3 = GetFileContent(aModel.imageUrl3);
                }
                Image_Pic3.Source = iconBitmapImage3;

                tb_Name.Text = aModel.Title;

                tb_Desc.Text = aModel.Desc;

                PreviewHelper.SetTitle(aModel.Title, tb_Name);
                PreviewHelper.SetDesc(aModel.Desc, tb_Desc);
                // Text1 to Text3 reach tb_Title1 to tb_Title3 only through PreviewHelper; no
                // direct Text assignment comes before these calls.
                PreviewHelper.SetDesc(aModel.Text1, tb_Title1);
                PreviewHelper.SetDesc(aModel.Text2, tb_Title2);
                PreviewHelper.SetDesc(aModel.Text3, tb_Title3);
                PreviewHelper.SetUrl(aModel.ShowUrl, aModel.TargetUrl, TextBlock_ShowUrl);
            }
            catch (Exception ex)
            {
                AppLogging.LoggerHost.Log.Print.Error($"错误 ViewIdeaCommon.LoadIdea", ex);
            }
        }

        /// <summary>
        /// Only absolute URIs are accepted; the Uri constructor throws on anything else, and the
        /// caught exception is logged and returned as null.
        /// </summary>
        public static BitmapImage GetFileContent(string aURL)
        {
            try
            {
                return new BitmapImage(new Uri(aURL, UriKind.Absolute));
            }
            catch (Exception ex)
            {
                AppLogging.LoggerHost.Log.Print.Error($"错误 ViewIdeaCommon.GetFileContent", ex);
                return null;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(Convert.ToString(((Button)sender).Tag)) && !((Button)sender).Tag.ToString().StartsWith("http://") && !((Button)sender).Tag.ToString().StartsWith("https://"))
            {
                ((Button)sender).Tag = "http://" + ((Button)sender).Tag.ToString();
            }
            // Launches the Tag only when Uri.IsWellFormedUriString accepts it; if Process.Start
            // throws, the exception is logged and nothing else happens.
            if (!string.IsNullOrEmpty(Convert.ToString(((Button)sender).Tag)) && Uri.IsWellFormedUriString(((Button)sender).Tag.ToString(), UriKind.RelativeOrAbsolute))
            {
                try
                {
                    System.Diagnostics.Process.Start(((Button)sender).Tag.ToString());
                }
                catch (Exception ex)
                {
                    AppLogging.LoggerHost.Log.Print.Error(ex);
                }
            }
        }
    }
}
