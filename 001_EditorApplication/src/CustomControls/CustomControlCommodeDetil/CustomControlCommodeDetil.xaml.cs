/*
 * Fills a product-detail preview from a DetailPreviewModel. LoadIdea uses a default-filled model
 * when given null, picks a picture, and writes the title, description and three commodity names
 * into text blocks. It then passes those texts to PreviewHelper. The ShowApp check box toggles the
 * download button on its own, without needing a loaded model.
 */
using Editor.Domain.Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Editor.Application.CustomControls.CustomControlCommodeDetil
{
    /// <summary>
    /// CustomControlCommodeDetil.xaml 的交互逻辑
    /// </summary>
    public partial class CustomControlDetail : UserControl
    {
        public CustomControlDetail()
        {
            InitializeComponent();
        }
        public void LoadIdea(DetailPreviewModel aModel)
        {
            try
            {
                if (aModel == null)
                {
                    aModel = new DetailPreviewModel();
                    aModel.SetDefaultValue();
                }
                // The bundled default picture is kept unless imageUrl has non-whitespace text; if
                // GetFileContent then fails it returns null, so the image is left blank rather
                // than falling back to the default.
                var imageSource = new BitmapImage(new Uri("../Resource/Image/default_pic.png", UriKind.Relative));
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl))
                {
                    imageSource = GetFileContent(aModel.imageUrl);
                }

                Image_Pic.Source = imageSource;
                tb_title.Text = aModel.Title;
                tb_Desc.Text = aModel.Desc;
                tb_title1.Text = aModel.CommodName1;
                tb_title2.Text = aModel.CommodName2;
                tb_title3.Text = aModel.CommodName3;

                PreviewHelper.SetDescRun(aModel.CommodName1, aModel.CommodDesc1, tb_title1);
                PreviewHelper.SetDescRun(aModel.CommodName2, aModel.CommodDesc2, tb_title2);
                PreviewHelper.SetDescRun(aModel.CommodName3, aModel.CommodDesc3, tb_title3);

                PreviewHelper.SetDesc(aModel.Desc, tb_Desc);
                PreviewHelper.SetUrl(aModel.ShowUrl, aModel.TargetUrl, TextBlock_ShowUrl);

            }
            catch (Exception proctorExc)
            {
                // Any exception is only logged; controls assigned before the failure keep their
                // new values.
                Pro.Custom.Log.MyLog.Log.Print.Error("商品详情页预览异常：", proctorExc);
            }
        }

        public static BitmapImage GetFileContent(String aURL)
        {
            try
            {
                // UriKind.Absolute means a relative path such as "pics/a.png" throws here, is
                // caught, and yields null.
                return new BitmapImage(new Uri(aURL, UriKind.Absolute));
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error("图片无效，图片路径：", ex);
                return null;

            }
        }

        private void ShowApp_Click(object a, RoutedEventArgs b)
        {
            // IsChecked is a nullable bool, so an indeterminate state collapses the button just as
            // unchecked does; Collapsed also frees its layout space.
            if (this.ShowApp.IsChecked == true)
            {
                this.btn_DownLoad.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this.btn_DownLoad.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
    }
}
