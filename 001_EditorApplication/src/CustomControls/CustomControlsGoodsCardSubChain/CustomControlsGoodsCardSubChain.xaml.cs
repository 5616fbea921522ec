/*
 * Fills a WPF user control that previews a two-product goods card from a
 * GoodsCardSubChainPreviewModel, and opens a button's Tag as a web address when it is clicked.
 * LoadIdea puts a defaulted model in place of null and picks each of the two pictures from its
 * model URL, loaded through GetFileContent, or from a packed placeholder. It then writes each text
 * field to its TextBlock and passes the same values to PreviewHelper. Button_Click works only from
 * the clicked button's Tag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Editor.Domain.Common;

namespace Editor.Application.CustomControls.CustomControlsGoodsCardSubChain
{
    /// <summary>
    /// CustomControlsGoodsCardSubChain.xaml 的交互逻辑
    /// </summary>
    public partial class CustomControlsGoodsCardSubChain : UserControl
    {
        public CustomControlsGoodsCardSubChain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Everything runs inside one try block, so an exception partway through stops the
        /// remaining assignments and leaves those controls at their old values; the exception is
        /// only logged, never rethrown.
        /// </summary>
        public void LoadIdea(GoodsCardSubChainPreviewModel aModel)
        {
            try
            {
                if (aModel == null)
                {
                    aModel = new GoodsCardSubChainPreviewModel();
                    aModel.SetDefaultValue();
                }
                // Each picture starts as the Propic.png resource from the Editor assembly and is
                // replaced only when the matching URL is not null, empty or whitespace.
                BitmapImage iconBitmapImage = new BitmapImage(new Uri($"/Editor;component/CustomControlsPreview/Images/Propic.png", UriKind.Relative));
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl1))
                {
                    // If GetFileContent fails it returns null, which replaces the placeholder, so
                    // that slot shows no picture.
                    iconBitmapImage = GetFileContent(aModel.imageUrl1);
                }

                BitmapImage iconBitmapImage2 = new BitmapImage(new Uri($"/Editor;component/CustomControlsPreview/Images/Propic.png", UriKind.Relative));
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl2))
                {
                    iconBitmapImage2 = GetFileContent(aModel.imageUrl2);
                }

                Image_Pic1.Source = iconBitmapImage;
                Image_Pic2.Source = iconBitmapImage2;

                tb_Name.Text = aModel.Title;

                TextBlock_ProTitle1.Text = aModel.proTitle1;
                TextBlock_ProH11.Text = aModel.proH11;
                TextBlock_ProDesc11.Text = aModel.proText11;
                TextBlock_ProH12.Text = aModel.proH12;
                TextBlock_ProDesc12.Text = aModel.proText12;
                // Prices are assigned here only; unlike the other text fields, they are not passed
                // to PreviewHelper below.
                TextBlock_ProPrice1.Text = aModel.proPrice1;

                TextBlock_ProTitle2.Text = aModel.proTitle2;
                TextBlock_ProH21.Text = aModel.proH21;
                TextBlock_ProDesc21.Text = aModel.proText21;
                TextBlock_ProH22.Text = aModel.proH22;
                TextBlock_ProDesc22.Text = aModel.proText22;
                TextBlock_ProPrice2.Text = aModel.proPrice2;

                // Each text already assigned above is handed to PreviewHelper with its TextBlock;
                // the title goes through SetTitle and the rest through SetDesc.
                PreviewHelper.SetTitle(aModel.Title, tb_Name);
                PreviewHelper.SetDesc(aModel.proTitle1, TextBlock_ProTitle1);
                PreviewHelper.SetDesc(aModel.proH11, TextBlock_ProH11);
                PreviewHelper.SetDesc(aModel.proText11, TextBlock_ProDesc11);
                PreviewHelper.SetDesc(aModel.proH12, TextBlock_ProH12);
                PreviewHelper.SetDesc(aModel.proText12, TextBlock_ProDesc12);

                PreviewHelper.SetDesc(aModel.proTitle2, TextBlock_ProTitle2);
                PreviewHelper.SetDesc(aModel.proH21, TextBlock_ProH21);
                PreviewHelper.SetDesc(aModel.proText21, TextBlock_ProDesc21);
                PreviewHelper.SetDesc(aModel.proH22, TextBlock_ProH22);
                PreviewHelper.SetDesc(aModel.proText22, TextBlock_ProDesc22);

                // ShowUrl and TargetUrl both go to SetUrl for the link text block.
                PreviewHelper.SetUrl(aModel.ShowUrl, aModel.TargetUrl, TextBlock_ShowUrl);
            }
            catch (Exception ex)
            {
                AppLogging.LoggerHost.Log.Print.Error($"错误 ViewIdeaCommon.LoadIdea", ex);
            }
        }

        /// <summary>
        /// Builds a BitmapImage from an absolute URI; a relative or malformed string makes the Uri
        /// constructor throw, and that exception is logged and turned into a null result.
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
            // The Tag is launched only if Uri.IsWellFormedUriString accepts it as relative or
            // absolute; a string with unescaped spaces, for example, is rejected and the click
            // does nothing.
            if (!string.IsNullOrEmpty(Convert.ToString(((Button)sender).Tag)) && Uri.IsWellFormedUriString(((Button)sender).Tag.ToString(), UriKind.RelativeOrAbsolute))
            {
                try
                {
                    // Process.Start hands the string to the system; any failure is logged and the
                    // click has no further effect.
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
