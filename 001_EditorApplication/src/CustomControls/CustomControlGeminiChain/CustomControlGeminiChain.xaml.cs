/*
 * Fills a two-link preview from a GeminiChainPreviewModel. LoadIdea uses a default-filled model
 * for null, sets the picture and two link button captions, and passes the title, description and
 * display URL to PreviewHelper. GetFileContent converts an absolute image address to a
 * BitmapImage, logging and returning null when that fails.
 */
using Editor.Domain.Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Editor.Application.CustomControls.CustomControlGeminiChain
{
    /// <summary>
    /// CustomControlGeminiChain.xaml 的交互逻辑
    /// </summary>
    public partial class CustomControlGeminiChain : UserControl
    {
        public CustomControlGeminiChain()
        {
            InitializeComponent();
        }
        public void LoadIdea(GeminiChainPreviewModel aModel)
        {
            try
            {
                if (aModel == null)
                {
                    aModel = new GeminiChainPreviewModel();
                    aModel.SetDefaultValue();
                }
                // Only a null or empty ImageUrl keeps the default picture; a whitespace-only or
                // relative value reaches GetFileContent, which yields null and leaves the image
                // blank.
                var imageSource = new BitmapImage(new Uri("../Resource/Image/default_pic.png", UriKind.Relative));
                if (!string.IsNullOrEmpty(aModel.ImageUrl))
                {
                    imageSource = GetFileContent(aModel.ImageUrl);
                }
                btn_Link1.Content = aModel.LinkWord1;
                btn_Link2.Content = aModel.LinkWord2;

                Image_Pic.Source = imageSource;
                PreviewHelper.SetTitle(aModel.Title, tb_title);
                PreviewHelper.SetDesc(aModel.Desc, tb_Desc);
                PreviewHelper.SetUrl(aModel.ShowUrl, aModel.TargetUrl, TextBlock_ShowUrl);
            }
            catch (Exception proctorExc)
            {
                // Errors are only logged, so controls set before the failure keep their values.
                Pro.Custom.Log.MyLog.Log.Print.Error("双子星联动预览异常：", proctorExc);
            }
        }

        //根据路径转换为BitmapImage
        public static BitmapImage GetFileContent(String aURL)
        {
            try
            {
                return new BitmapImage(new Uri(aURL, UriKind.Absolute));
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error("图片无效，图片路径：", ex);
                return null;
            }
        }
    }
}
