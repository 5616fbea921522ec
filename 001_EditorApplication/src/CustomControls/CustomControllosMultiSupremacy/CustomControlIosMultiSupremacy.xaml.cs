/*
 * Renders a multi-app preview from an IosMultiSupremacyPreviewModel: a title, summary and display
 * URL, three app names with descriptions, a More button label and four images. LoadIdea falls back
 * to a default model on null and to a bundled placeholder for each empty image path, and sends the
 * text through PreviewHelper. Clicking More, through the handler attached in the constructor,
 * shows the sub-link panel and hides the button.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Editor.Domain.Common;
using static Pro.Custom.Log.MyLog;

namespace Editor.Application.CustomControls.CustomControllosMultiSupremacy
{
    /// <summary>
    /// CustomControlIosMultiSupremacy.xaml 的交互逻辑
    /// </summary>
    public partial class CustomControlIosMultiSupremacy : System.Windows.Controls.UserControl
    {
        public CustomControlIosMultiSupremacy()
        {
            InitializeComponent();

            this.btn_More.Click += Btn_More_Click;
        }

        private void Btn_More_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The panel is shown before the button is collapsed. The change is one-way, since
                // nothing here hides the panel again.
                this.sp_SubChain.Visibility = Visibility.Visible;
                this.btn_More.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                Log.Print.Error("按钮事件异常", ex);
            }
        }

        /// <summary>
        /// 获取当前数据并渲染预览区域
        /// </summary>
        public void LoadIdea(IosMultiSupremacyPreviewModel aModel)
        {
            try
            {
                // Null input is swapped for a model populated by SetDefaultValue. Any exception
                // below is logged, so a failure midway leaves earlier elements updated and later
                // ones unchanged.
                if (aModel == null)
                {
                    aModel = new IosMultiSupremacyPreviewModel();
                    aModel.SetDefaultValue();
                }

                //主标题
                PreviewHelper.SetTitle(aModel.Title, this.tb_Name);
                //摘要
                PreviewHelper.SetDesc(aModel.DescText, this.tb_Desc);
                //URL
                PreviewHelper.SetUrl(aModel.ShowUrl, aModel.TargetUrl, this.TextBlock_ShowUrl);
                //标题
                PreviewHelper.SetDesc(aModel.App1Name, this.tb_App1Title);
                PreviewHelper.SetDesc(aModel.App2Name, this.tb_App2Title);
                PreviewHelper.SetDesc(aModel.App3Name, this.tb_App3Title);
                //描述
                PreviewHelper.SetDesc(aModel.App1Desc, this.tb_App1Desc);
                PreviewHelper.SetDesc(aModel.App2Desc, this.tb_App2Desc);
                PreviewHelper.SetDesc(aModel.App3Desc, this.tb_App3Desc);

                //更多超链
                this.btn_More.Content = aModel.More + "︾";

                //图片
                BitmapImage bimg = new BitmapImage(new Uri("/Assets/DefaultPic/360R2.png", UriKind.Relative));
                // PicImg fills Image_Pic1, and Pic1Img to Pic3Img fill Image_Pic2 to Image_Pic4,
                // so model indices run one behind element indices. Each slot keeps the placeholder
                // only for a null or empty path.
                if (!string.IsNullOrEmpty(aModel.PicImg))
                {
                    bimg = GetFileContent(aModel.PicImg);
                }
                this.Image_Pic1.Source = bimg;

                BitmapImage bimgpic1 = new BitmapImage(new Uri("/Assets/DefaultPic/360R2.png", UriKind.Relative));
                if (!string.IsNullOrEmpty(aModel.Pic1Img))
                {
                    bimgpic1 = GetFileContent(aModel.Pic1Img);
                }
                this.Image_Pic2.Source = bimgpic1;

                BitmapImage bimgpic2 = new BitmapImage(new Uri("/Assets/DefaultPic/360R2.png", UriKind.Relative));
                if (!string.IsNullOrEmpty(aModel.Pic2Img))
                {
                    bimgpic2 = GetFileContent(aModel.Pic2Img);
                }
                this.Image_Pic3.Source = bimgpic2;

                BitmapImage bimgpic3 = new BitmapImage(new Uri("/Assets/DefaultPic/360R2.png", UriKind.Relative));
                if (!string.IsNullOrEmpty(aModel.Pic3Img))
                {
                    bimgpic3 = GetFileContent(aModel.Pic3Img);
                }
                this.Image_Pic4.Source = bimgpic3;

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
                // Only absolute URIs parse. Anything else throws in the Uri constructor, is
                // logged, and yields null, which the caller assigns as the image source.
                return new BitmapImage(new Uri(aURL, UriKind.Absolute));
            }
            catch (Exception ex)
            {
               Log.Print.Error("获取图片异常", ex);
                return null;
            }
        }
    }
}
