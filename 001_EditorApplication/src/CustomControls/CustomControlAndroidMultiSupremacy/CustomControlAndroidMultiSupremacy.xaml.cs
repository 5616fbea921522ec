/*
 * Fills a WPF preview from an AndroidMultiSupremacyPreviewModel: a title, a description, a display
 * link, three sub-app names and descriptions, and four logos. The preview also has a hidden
 * sub-chain panel that the More button reveals. LoadIdea is the only way in. It replaces a null
 * model with a default-filled one, sends the text through PreviewHelper, and resolves each logo
 * through GetFileContent, using a bundled image as the fallback. Exceptions are logged and
 * swallowed, so a failure partway through leaves the earlier fields set.
 */
using Editor.Domain.Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using static Pro.Custom.Log.MyLog;

namespace Editor.Application.CustomControls.CustomControlAndroidMultiSupremacy
{
    /// <summary>
    /// CustomControlAndroidMultiSupremacy.xaml 的交互逻辑
    /// </summary>
    public partial class CustomControlAndroidMultiSupremacy : UserControl
    {
        public CustomControlAndroidMultiSupremacy()
        {
            InitializeComponent();
            // The handler can only be attached after InitializeComponent has run, because btn_More
            // does not exist before the XAML is loaded.
            btn_More.Click += Btn_More_Click;
        }

        /// <summary>
        /// Expands the sub-chain once by showing the panel and collapsing the button. Nothing in
        /// this control, LoadIdea included, sets them back.
        /// </summary>
        private void Btn_More_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                sp_SubChain.Visibility = Visibility.Visible;
                btn_More.Visibility = Visibility.Collapsed;
            }
            catch(Exception ex)
            {
                Log.Print.Error("按钮和子服务链点击事件函数异常", ex);
            }
        }

        public void LoadIdea(AndroidMultiSupremacyPreviewModel aModel)
        {
            try
            {
                // A null model becomes a new one filled by SetDefaultValue, so the preview still
                // shows content. The caller's reference stays null.
                if (aModel == null)
                {
                    aModel = new AndroidMultiSupremacyPreviewModel();
                    aModel.SetDefaultValue();
                }
                //标题
                PreviewHelper.SetTitle(aModel.Title, tb_Name);
                //描述文案
                PreviewHelper.SetDesc(aModel.DescText, tb_Desc);
                PreviewHelper.SetUrl(aModel.ShowUrl, aModel.TargetUrl, TextBlock_ShowUrl);
                //SubChainDesc
                PreviewHelper.SetDesc(aModel.App1Name, tb_App1Title);
                PreviewHelper.SetDesc(aModel.App2Name, tb_App2Title);
                PreviewHelper.SetDesc(aModel.App3Name, tb_App3Title);
                PreviewHelper.SetDesc(aModel.App1Desc, tb_App1Desc);
                PreviewHelper.SetDesc(aModel.App2Desc, tb_App2Desc);
                PreviewHelper.SetDesc(aModel.App3Desc, tb_App3Desc);

                //主logo
                BitmapImage imgsource = new BitmapImage(new Uri("/Editor.Application;component/Resource/app_logo.png", UriKind.Relative));
                // Each logo slot starts as the bundled app_logo.png and is replaced only when the
                // model string is non-empty. A string of only spaces passes this check but fails
                // as an absolute URI in GetFileContent, so that slot ends up with a null Source
                // instead of the fallback.
                if (!string.IsNullOrEmpty(aModel.PicImg))
                {
                    imgsource = GetFileContent(aModel.PicImg);
                }
                Image_Pic1.Source = imgsource;
                //子服务链logo1
                imgsource = new BitmapImage(new Uri("/Editor.Application;component/Resource/app_logo.png", UriKind.Relative));
                if (!string.IsNullOrEmpty(aModel.Pic1Img))
                {
                    imgsource = GetFileContent(aModel.Pic1Img);
                }
                Image_Pic2.Source = imgsource;
                //子服务链logo2
                imgsource = new BitmapImage(new Uri("/Editor.Application;component/Resource/app_logo.png", UriKind.Relative));
                if (!string.IsNullOrEmpty(aModel.Pic2Img))
                {
                    imgsource = GetFileContent(aModel.Pic2Img);
                }
                Image_Pic3.Source = imgsource;
                //子服务链logo3
                imgsource = new BitmapImage(new Uri("/Editor.Application;component/Resource/app_logo.png", UriKind.Relative));
                if (!string.IsNullOrEmpty(aModel.Pic3Img))
                {
                    imgsource = GetFileContent(aModel.Pic3Img);
                }
                Image_Pic4.Source = imgsource;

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
            // Only absolute URIs are accepted. A relative or malformed string makes the Uri
            // constructor throw, and the catch logs it and returns null, which callers assign
            // straight to Image.Source.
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
