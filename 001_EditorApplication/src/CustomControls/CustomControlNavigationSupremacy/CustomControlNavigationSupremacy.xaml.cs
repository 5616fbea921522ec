/*
 * Renders a navigation-style preview from a NavigationSupremacyPreviewModel: a title, summary and
 * display URL, three picture captions, eight sub-link labels and four images. LoadIdea fills the
 * XAML elements, using a default model when given null and a bundled placeholder for any empty
 * image path. The sub-link panel starts in whatever state the XAML gives it, and the More button's
 * click handler, attached in the constructor, reveals it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Editor.Domain.Common;
using static Pro.Custom.Log.MyLog;

namespace Editor.Application.CustomControls.CustomControlNavigationSupremacy
{
    /// <summary>
    /// CustomControlNavigationSupremacy.xaml 的交互逻辑
    /// </summary>
    public partial class CustomControlNavigationSupremacy : System.Windows.Controls.UserControl
    {
        public CustomControlNavigationSupremacy()
        {
            InitializeComponent();

            this.btn_More.Click += Btn_More_Click;
        }

        private void Btn_More_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This is a one-way toggle: the button hides itself and the sub-link panel becomes
                // visible. Nothing in this class collapses the panel again, and LoadIdea does not
                // reset either visibility.
                this.btn_More.Visibility = Visibility.Collapsed;
                this.sp_SubChain.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
               Log.Print.Error("按钮事件异常", ex);
            }
        }

        /// <summary>
        /// 导航优势加载数据
        /// </summary>
        public void LoadIdea(NavigationSupremacyPreviewModel aModel)
        {
            try
            {
                // Null input is replaced by a model populated through SetDefaultValue. An
                // exception anywhere below is logged and leaves the elements filled only up to
                // that point.
                if (aModel == null)
                {
                    aModel = new NavigationSupremacyPreviewModel();
                    aModel.SetDefaultValue();
                }

                //主标题
                PreviewHelper.SetTitle(aModel.Title, this.tb_Name);
                //摘要
                PreviewHelper.SetDesc(aModel.DescText, this.tb_Desc);
                //url
                PreviewHelper.SetUrl(aModel.ShowUrl, aModel.TargetUrl, this.TextBlock_ShowUrl);
                //小标题
                PreviewHelper.SetDesc(aModel.PicImg1Title, this.tb_Pic1Title);
                PreviewHelper.SetDesc(aModel.PicImg2Title, this.tb_Pic2Title);
                PreviewHelper.SetDesc(aModel.PicImg3Title, this.tb_Pic3Title);
                //子链
                PreviewHelper.SetDesc(aModel.H11, this.H11);
                // The eight H fields map one-to-one onto the text elements with the same names.
                PreviewHelper.SetDesc(aModel.H12, this.H12);
                PreviewHelper.SetDesc(aModel.H13, this.H13);
                PreviewHelper.SetDesc(aModel.H14, this.H14);
                PreviewHelper.SetDesc(aModel.H21, this.H21);
                PreviewHelper.SetDesc(aModel.H22, this.H22);
                PreviewHelper.SetDesc(aModel.H23, this.H23);
                PreviewHelper.SetDesc(aModel.H24, this.H24);
                //图片
                BitmapImage bimgpic1 = new BitmapImage(new Uri("/Assets/DefaultPic/360R2.png", UriKind.Relative));
                // Only a null or empty path keeps the placeholder. A whitespace or non-absolute
                // path reaches GetFileContent, whose parse failure yields null and leaves the
                // image blank.
                if (!string.IsNullOrEmpty(aModel.Pic1Img))
                {
                    bimgpic1 = GetFileContent(aModel.Pic1Img);
                }
                this.Image_Pic1.Source = bimgpic1;

                BitmapImage bimgpic2 = new BitmapImage(new Uri("/Assets/DefaultPic/360R2.png", UriKind.Relative));
                if (!string.IsNullOrEmpty(aModel.Pic2Img))
                {
                    bimgpic2 = GetFileContent(aModel.Pic2Img);
                }
                this.Image_Pic2.Source = bimgpic2;

                BitmapImage bimgpic3 = new BitmapImage(new Uri("/Assets/DefaultPic/360R2.png", UriKind.Relative));
                if (!string.IsNullOrEmpty(aModel.Pic3Img))
                {
                    bimgpic3 = GetFileContent(aModel.Pic3Img);
                }
                this.Image_Pic3.Source = bimgpic3;

                BitmapImage bimgpic4 = new BitmapImage(new Uri("/Assets/DefaultPic/360R2.png", UriKind.Relative));
                if (!string.IsNullOrEmpty(aModel.Pic4Img))
                {
                    bimgpic4 = GetFileContent(aModel.Pic4Img);
                }
                this.Image_Pic4.Source = bimgpic4;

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
                // Requires an absolute URI. Relative or malformed input throws inside the Uri
                // constructor, is logged, and returns null instead of propagating.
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
