/*
 * Fills a four-item product-card preview from a GoodsWindowPreviewModel. LoadIdea uses a
 * default-filled model when given null and passes the title, display URL and each item's name and
 * description to PreviewHelper. It then loads four pictures. Each picture starts from a fresh
 * default BitmapImage and switches to GetFileContent only when that item's URL is non-empty.
 * GetFileContent accepts only absolute addresses and returns null after logging a failure.
 */
using Editor.Domain.Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Editor.Application.CustomControls.CustomControlGoodsWindow
{
    /// <summary>
    /// CustomControlGoodsWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CustomControlGoodsWindow : UserControl
    {
        public CustomControlGoodsWindow()
        {
            InitializeComponent();
        }

        public void LoadIdea(GoodsWindowPreviewModel aModel)
        {
            try
            {
                if (aModel == null)
                {
                    aModel = new GoodsWindowPreviewModel();
                    aModel.SetDefaultValue();
                }

                PreviewHelper.SetTitle(aModel.Title, tb_Name);
                PreviewHelper.SetUrl(aModel.ShowUrl, aModel.TargetUrl, TextBlock_ShowUrl);

                // Names and descriptions both go through SetDesc, each targeting its own numbered
                // text block for items 1 to 4.
                PreviewHelper.SetDesc(aModel.Goods1Desc, tb_PicDesc1);
                PreviewHelper.SetDesc(aModel.Goods2Desc, tb_PicDesc2);
                PreviewHelper.SetDesc(aModel.Goods3Desc, tb_PicDesc3);
                PreviewHelper.SetDesc(aModel.Goods4Desc, tb_PicDesc4);

                PreviewHelper.SetDesc(aModel.Goods1Name, tb_PicName1);
                PreviewHelper.SetDesc(aModel.Goods2Name, tb_PicName2);
                PreviewHelper.SetDesc(aModel.Goods3Name, tb_PicName3);
                PreviewHelper.SetDesc(aModel.Goods4Name, tb_PicName4);

                // A new default image is built before each slot so one item's result never carries
                // over: if Goods2ImageUrl is empty, slot 2 shows the default even when slot 1 got
                // null.
                var imageSource = new BitmapImage(new Uri("../Resource/Image/default_pic.png", UriKind.Relative));
                if (!string.IsNullOrEmpty(aModel.Goods1ImageUrl))
                {
                    imageSource = GetFileContent(aModel.Goods1ImageUrl);
                }
                Image_Pic1.Source = imageSource;
                imageSource = new BitmapImage(new Uri("../Resource/Image/default_pic.png", UriKind.Relative));
                if (!string.IsNullOrEmpty(aModel.Goods2ImageUrl))
                {
                    imageSource = GetFileContent(aModel.Goods2ImageUrl);
                }
                Image_Pic2.Source = imageSource;
                imageSource = new BitmapImage(new Uri("../Resource/Image/default_pic.png", UriKind.Relative));
                if (!string.IsNullOrEmpty(aModel.Goods3ImageUrl))
                {
                    imageSource = GetFileContent(aModel.Goods3ImageUrl);
                }
                Image_Pic3.Source = imageSource;
                imageSource = new BitmapImage(new Uri("../Resource/Image/default_pic.png", UriKind.Relative));
                if (!string.IsNullOrEmpty(aModel.Goods4ImageUrl))
                {
                    imageSource = GetFileContent(aModel.Goods4ImageUrl);
                }
                Image_Pic4.Source = imageSource;

                PreviewHelper.SetUrl(aModel.ShowUrl, aModel.TargetUrl, TextBlock_ShowUrl);
            }
            catch (Exception proctorExc)
            {
                // Any exception is only logged; pictures and texts assigned before it stay as set.
                Pro.Custom.Log.MyLog.Log.Print.Error("卡片商品预览异常：", proctorExc);
            }
        }

        //根据路径转换为BitmapImage
        public static BitmapImage GetFileContent(String aURL)
        {
            try
            {
                // A relative path like "img/a.png" throws here and is caught, so the caller
                // assigns a null source and that slot shows nothing.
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
