/*
 * Fills a simpler preview panel from a StylePreviewModel with an image, a title, a description and
 * a display URL. LoadIdea uses a defaulted model for null and logs failures instead of rethrowing
 * them. GetFileContent returns a bitmap for an absolute URL or null.
 */
using Editor.Domain.Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Editor.Application.CustomControls.CustomControlStyle
{
    /// <summary>
    /// 文章创意模块预览控件
    /// </summary>
    public partial class CustomControlStyle : UserControl
    {
        public CustomControlStyle()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载数据，展现控件
        /// </summary>
        /// <param name="aModel"></param>
        public void LoadIdea(StylePreviewModel aModel)
        {
            try
            {
                if (aModel == null)
                {
                    aModel = new StylePreviewModel();
                    aModel.SetDefaultValue();
                }

                // The target URL is kept on the display-URL text block's Tag before SetUrl fills
                // its text.
                TextBlock_ShowUrl.Tag = aModel.TargetUrl;

                BitmapImage aFileContent = new BitmapImage(new Uri("pack://application:,,,/Editor.Application;component/Resources/black.jpg", UriKind.RelativeOrAbsolute));
                // Any non-empty ImageUrl, including one of only spaces, goes to GetFileContent. A
                // failure there leaves the image source null instead of the bundled fallback.
                if (!string.IsNullOrEmpty(aModel.ImageUrl))
                {
                    aFileContent = GetFileContent(aModel.ImageUrl);
                }

                Image_Pic.Source = aFileContent;

                PreviewHelper.SetTitle(aModel.Title, tb_title);
                // A null Desc becomes an empty string, so this call never passes null to SetDesc.
                PreviewHelper.SetDesc(aModel.Desc == null ? string.Empty : aModel.Desc.ToString(), tb_Desc);
                PreviewHelper.SetUrl(aModel.ShowUrl, aModel.TargetUrl, TextBlock_ShowUrl);
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error("怎么加载创意样式的预览内容", ex);
            }
        }

        private void btn_Consultation_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 结合程序的.NET获取互联网上URL素材并无法保存至本地
        /// </summary>
        /// <param name="aURL">素材的URL</param>
        /// <returns></returns>
        public static BitmapImage GetFileContent(string aURL)
        {
            try
            {
                // A relative, malformed or null URL throws inside the try and comes back as null.
                return new BitmapImage(new Uri(aURL, System.UriKind.Absolute));
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error("文章创作[GetFileContent]转换文件", ex);
                return null;
            }
        }
    }
}
