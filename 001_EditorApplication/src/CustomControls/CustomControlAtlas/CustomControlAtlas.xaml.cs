/*
 * Fills a WPF atlas preview from an AtlasPreviewModel with a title, a description, a display link
 * and three pictures. LoadIdea substitutes a default-filled model for null and sets the text
 * through PreviewHelper. It resolves each picture with GetFileContent and keeps the bundled
 * MiddleBanner.png when the model's URL is null or empty. Exceptions are logged and swallowed, so
 * a failure midway leaves the earlier fields set.
 */
using Editor.Domain.Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using static Pro.Custom.Log.MyLog;

namespace Editor.Application.CustomControls.CustomControlAtlas
{
    /// <summary>
    /// CustomControlAtlas.xaml 的交互逻辑
    /// </summary>
    public partial class CustomControlAtlas : UserControl
    {
        public CustomControlAtlas()
        {
            InitializeComponent();
        }

        public void LoadIdea(AtlasPreviewModel aModel)
        {
            try
            {
                // A null input is handled by showing a new model filled by SetDefaultValue.
                if (aModel == null)
                {
                    aModel = new AtlasPreviewModel();
                    aModel.SetDefaultValue();
                }
                //标题
                PreviewHelper.SetTitle(aModel.Title, tb_Name);
                //描述文案
                PreviewHelper.SetDesc(aModel.DescText, tb_Desc);
                PreviewHelper.SetUrl(aModel.ShowUrl, aModel.TargetUrl, TextBlock_ShowUrl);

                //图片1
                BitmapImage imgsource = new BitmapImage(new Uri("/Editor.Application;component/Resource/MiddleBanner.png", UriKind.Relative));
                // A fresh BitmapImage is created for each slot before the check, so the three
                // Image controls never share an instance. A non-empty URL that is not absolute
                // makes GetFileContent return null and blanks that slot.
                if (!string.IsNullOrEmpty(aModel.PicImg1))
                {
                    imgsource = GetFileContent(aModel.PicImg1);
                }
                Image_Pic1.Source = imgsource;
                //图片2
                imgsource = new BitmapImage(new Uri("/Editor.Application;component/Resource/MiddleBanner.png", UriKind.Relative));
                if (!string.IsNullOrEmpty(aModel.PicImg2))
                {
                    imgsource = GetFileContent(aModel.PicImg2);
                }
                Image_Pic2.Source = imgsource;
                //图片3
                imgsource = new BitmapImage(new Uri("/Editor.Application;component/Resource/MiddleBanner.png", UriKind.Relative));
                if (!string.IsNullOrEmpty(aModel.PicImg3))
                {
                    imgsource = GetFileContent(aModel.PicImg3);
                }
                Image_Pic3.Source = imgsource;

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
            // The string must be an absolute URI. Anything else throws inside the try and comes
            // back as null after being logged.
            try
            {
                return new BitmapImage(new Uri(aURL, UriKind.Absolute));
            }
            catch (Exception ex)
            {
                Log.Print.Error("GetFileContent", ex);
                return null;
            }
        }
    }
}
