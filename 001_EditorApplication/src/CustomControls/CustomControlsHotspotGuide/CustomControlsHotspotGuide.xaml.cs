/*
 * Fills a WPF user control that previews a hotspot guide from a HotspotGuidePreviewModel. The
 * preview has one picture, a title, a description, three headings, nine sub-path texts and a link
 * button. LoadIdea puts a defaulted model in place of null and chooses the picture through
 * GetFileContent or a packed placeholder. It assigns each text to its TextBlock and then passes
 * each value again to PreviewHelper. Button_Click turns the clicked button's Tag into an http
 * address when it has no scheme and launches it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Editor.Domain.Common;

namespace Editor.Application.CustomControls.CustomControlsHotspotGuide
{
    /// <summary>
    /// CustomControlsHotspotGuide.xaml 的交互逻辑
    /// </summary>
    public partial class CustomControlsHotspotGuide : UserControl
    {
        public CustomControlsHotspotGuide()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The whole body sits in one try block, so an exception anywhere stops the later
        /// assignments, leaves those controls unchanged and is only logged.
        /// </summary>
        public void LoadIdea(HotspotGuidePreviewModel aModel)
        {
            try
            {
                if (aModel == null)
                {
                    aModel = new HotspotGuidePreviewModel();
                    aModel.SetDefaultValue();
                }
                // The picture defaults to the Propic.png resource in the Editor assembly and is
                // replaced only when imageUrl holds non-whitespace text.
                BitmapImage iconBitmapImage = new BitmapImage(new Uri($"/Editor;component/CustomControlsPreview/Images/Propic.png", UriKind.Relative));
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl))
                {
                    // A failed load returns null, which then becomes the Image source and leaves
                    // it blank.
                    iconBitmapImage = GetFileContent(aModel.imageUrl);
                }
                Image_Pic1.Source = iconBitmapImage;

                tb_Name.Text = aModel.Title;

                tb_Desc.Text = aModel.Desc;
                TextBlock_H11.Text = aModel.h11;
                TextBlock_H21.Text = aModel.h21;
                TextBlock_H31.Text = aModel.h31;

                // The nine sub-path fields map one-to-one onto the TextBlocks with the same two
                // digits, for example subpath23 to TextBlock_SubpathText23.
                TextBlock_SubpathText11.Text = aModel.subpath11;
                TextBlock_SubpathText12.Text = aModel.subpath12;
                TextBlock_SubpathText13.Text = aModel.subpath13;

                TextBlock_SubpathText21.Text = aModel.subpath21;
                TextBlock_SubpathText22.Text = aModel.subpath22;
                TextBlock_SubpathText23.Text = aModel.subpath23;

                TextBlock_SubpathText31.Text = aModel.subpath31;
                TextBlock_SubpathText32.Text = aModel.subpath32;
                TextBlock_SubpathText33.Text = aModel.subpath33;

                // Each value assigned above is handed to PreviewHelper with its TextBlock;
                // SetTitle is used only for the title and SetDesc for everything else.
                PreviewHelper.SetTitle(aModel.Title, tb_Name);
                PreviewHelper.SetDesc(aModel.Desc, tb_Desc);
                PreviewHelper.SetDesc(aModel.h11, TextBlock_H11);
                PreviewHelper.SetDesc(aModel.h21, TextBlock_H21);
                PreviewHelper.SetDesc(aModel.h31, TextBlock_H31);
                PreviewHelper.SetDesc(aModel.subpath11, TextBlock_SubpathText11);
                PreviewHelper.SetDesc(aModel.subpath12, TextBlock_SubpathText12);
                PreviewHelper.SetDesc(aModel.subpath13, TextBlock_SubpathText13);
                PreviewHelper.SetDesc(aModel.subpath21, TextBlock_SubpathText21);
                PreviewHelper.SetDesc(aModel.subpath22, TextBlock_SubpathText22);
                PreviewHelper.SetDesc(aModel.subpath23, TextBlock_SubpathText23);
                PreviewHelper.SetDesc(aModel.subpath31, TextBlock_SubpathText31);
                PreviewHelper.SetDesc(aModel.subpath32, TextBlock_SubpathText32);
                PreviewHelper.SetDesc(aModel.subpath33, TextBlock_SubpathText33);
                // ShowUrl and TargetUrl are passed together to SetUrl for the link text block.
                PreviewHelper.SetUrl(aModel.ShowUrl, aModel.TargetUrl, TextBlock_ShowUrl);
            }
            catch (Exception ex)
            {
                AppLogging.LoggerHost.Log.Print.Error($"错误 ViewIdeaCommon.LoadIdea", ex);
            }
        }

        /// <summary>
        /// Only absolute URI strings succeed; the Uri constructor throws for relative or malformed
        /// input, and the caught exception is logged and returned as null.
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
            // The Tag is started only when Uri.IsWellFormedUriString accepts it; exceptions from
            // Process.Start are logged and swallowed.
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
