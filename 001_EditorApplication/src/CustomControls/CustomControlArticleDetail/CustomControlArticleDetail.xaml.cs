/*
 * Fills a WPF article-detail preview from an ArticleDetailPreviewModel: a title, a description, a
 * display link, and two articles that each have a title, a description and an image. LoadIdea is
 * the only entry point. It swaps a null model for a default-filled one, sends the text through
 * PreviewHelper, and resolves each image with GetFileContent, falling back to the bundled
 * article_01.png. Any exception is logged and swallowed, so text set before the failure stays on
 * screen.
 */
using Editor.Domain.Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using static Pro.Custom.Log.MyLog;

namespace Editor.Application.CustomControls.CustomControlArticleDetail
{
    /// <summary>
    /// CustomControlArticleDetail.xaml 的交互逻辑
    /// </summary>
    public partial class CustomControlArticleDetail : UserControl
    {
        public CustomControlArticleDetail()
        {
            InitializeComponent();
        }

        public void LoadIdea(ArticleDetailPreviewModel aModel)
        {
            try
            {
                // Replacing null with a model filled by SetDefaultValue keeps the preview
                // populated when there is no input model.
                if (aModel == null)
                {
                    aModel = new ArticleDetailPreviewModel();
                    aModel.SetDefaultValue();
                }
                //标题文案
                PreviewHelper.SetTitle(aModel.Title, tb_Name);
                //描述文案
                PreviewHelper.SetDesc(aModel.Desc, tb_Desc);
                PreviewHelper.SetUrl(aModel.ShowUrl, aModel.TargetUrl, TextBlock_ShowUrl);
                //文章1描述
                PreviewHelper.SetDesc(aModel.Article1Desc, tb_Desc1);
                PreviewHelper.SetDesc(aModel.Article2Desc, tb_Desc2);
                //文章1标题
                PreviewHelper.SetDesc(aModel.Article1Name, tb_title1);
                PreviewHelper.SetDesc(aModel.Article2Name, tb_title2);
                //文章1图片
                BitmapImage imgsource = new BitmapImage(new Uri("/Editor.Application;component/Resource/article_01.png", UriKind.Relative));
                // Both images default to the same bundled resource, and a non-empty URL replaces
                // it. If that URL is not an absolute URI, GetFileContent returns null and the
                // Image is left empty.
                if (!string.IsNullOrEmpty(aModel.Article1ImageUrl))
                {
                    imgsource = GetFileContent(aModel.Article1ImageUrl);
                }
                Image_Pic1.Source = imgsource;
                //文章2图片
                imgsource = new BitmapImage(new Uri("/Editor.Application;component/Resource/article_01.png", UriKind.Relative));
                if (!string.IsNullOrEmpty(aModel.Article2ImageUrl))
                {
                    imgsource = GetFileContent(aModel.Article2ImageUrl);
                }
                Image_Pic2.Source = imgsource;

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
            // A relative or malformed string throws in the Uri constructor. The catch logs it and
            // returns null rather than the fallback image.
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
