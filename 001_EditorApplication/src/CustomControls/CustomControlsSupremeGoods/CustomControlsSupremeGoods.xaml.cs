/*
 * Fills a four-picture goods preview card from a SupremeGoodsPreviewModel and lets the user expand
 * or collapse its goods list. The constructor builds the XAML elements and then attaches the
 * expand and collapse handlers, with two clickable elements for each. LoadIdea resolves four
 * images from the model URLs or a packaged default, copies the text fields into named elements,
 * and then passes the title, description, product titles and URLs to PreviewHelper. Each toggle
 * handler leaves exactly one of the check-more strip and the goods scroll area visible.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Editor.Domain.Common;
using log4net;
using System.Security.Policy;
using System.Windows.Input;
using System.Runtime.CompilerServices;
using LogHelper = AppLogging.LoggerHost;

namespace Editor.Application.CustomControls.CustomControlsSupremeGoods
{
    /// <summary>
    /// CustomControlsSupremeGoods.xaml 的交互逻辑
    /// </summary>
    public partial class CustomControlsSupremeGoods : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CustomControlsSupremeGoods()
        {
            this.InitializeComponent();

            // Has to come after InitializeComponent because it subscribes to events on the named
            // elements that call creates.
            this.AddEventHandler();
        }
        /// <summary>
        /// 添加事件处理函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddEventHandler()
        {
            // The Preview (tunnelling) event reaches these elements before their children handle
            // the click, so clicking nested content still toggles. Either the text or the strip
            // expands the list.
            this.TextBlock_ShowCheckMore.PreviewMouseLeftButtonDown += this.ShowCheckMore;
            this.Grid_ShowCheckMore.PreviewMouseLeftButtonDown += this.ShowCheckMore;
            // Collapsing also has two triggers, the text and the hide button's border. The border
            // hides itself when the handler runs.
            this.TextBlock_HiddenGrid.PreviewMouseLeftButtonDown += this.HiddenCheckMore;
            this.Border_HiddenButton.PreviewMouseLeftButtonDown += this.HiddenCheckMore;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HiddenCheckMore(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Collapsed takes the list and the hide button out of layout entirely, so the card
                // shrinks back to the check-more strip.
                this.Grid_ShowCheckMore.Visibility = Visibility.Visible;
                this.ScrollViewer_Goods.Visibility = Visibility.Collapsed;
                this.Border_HiddenButton.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                LogHelper.Log.Print.Error("com.jd.idea.ipr", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowCheckMore(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // This is the exact reverse of HiddenCheckMore: the strip is removed from layout
                // and the list and hide button appear.
                this.Grid_ShowCheckMore.Visibility = Visibility.Collapsed;
                this.ScrollViewer_Goods.Visibility = Visibility.Visible;
                this.Border_HiddenButton.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                LogHelper.Log.Print.Error("com.jd.idea.ipr", ex);
            }
        }

        /// <summary>
        /// 加载idea到自定义控件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadIdea(SupremeGoodsPreviewModel aModel)
        {
            try
            {
                // A null model is replaced by one carrying default values, so the card never shows
                // blank fields for a missing model.
                if (aModel == null)
                {
                    aModel = new SupremeGoodsPreviewModel();
                    //赋默认值
                    aModel.SetDefaultValue();
                }
                // The same default-then-override pattern is used for all four pictures: only a
                // non-whitespace URL replaces the packaged default.
                BitmapImage _img1 = new BitmapImage(new Uri("pack://application:,,,/Image/MainWindow/Goods/DefaultPicSupremeGoods.png", UriKind.Absolute));
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl1))
                    _img1 = GetFileContent(aModel.imageUrl1);
                BitmapImage _img2 = new BitmapImage(new Uri("pack://application:,,,/Image/MainWindow/Goods/DefaultPicSupremeGoods.png", UriKind.Absolute));
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl2))
                    _img2 = GetFileContent(aModel.imageUrl2);
                BitmapImage _img3 = new BitmapImage(new Uri("pack://application:,,,/Image/MainWindow/Goods/DefaultPicSupremeGoods.png", UriKind.Absolute));
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl3))
                    _img3 = GetFileContent(aModel.imageUrl3);
                BitmapImage _img4 = new BitmapImage(new Uri("pack://application:,,,/Image/MainWindow/Goods/DefaultPicSupremeGoods.png", UriKind.Absolute));
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl4))
                    _img4 = GetFileContent(aModel.imageUrl4);
                Image_Pic1.Source = _img1;
                Image_Pic2.Source = _img2;
                Image_Pic3.Source = _img3;
                Image_Pic4.Source = _img4;
                tb_Name.Text = aModel.Title;
                tb_Desc.Text = aModel.Desc;
                // The model's picture titles are shifted by one: picTitle1 to picTitle3 fill the
                // elements for pictures 2 to 4, and picture 1 has no title set here.
                TextBlock_PicTitle2.Text = aModel.picTitle1;
                TextBlock_PicTitle3.Text = aModel.picTitle2;
                TextBlock_PicTitle4.Text = aModel.picTitle3;
                TextBlock_ProTitle1.Text = aModel.proTitle1;
                TextBlock_ProPrice1.Text = aModel.proPrice1;
                TextBlock_ProTitle2.Text = aModel.proTitle2;
                TextBlock_ProPrice2.Text = aModel.proPrice2;
                TextBlock_CheckMore.Text = aModel.checkMore;
                //加工文本内容
                PreviewHelper.SetTitle(aModel.Title, this.tb_Name);
                PreviewHelper.SetDesc(aModel.Desc, this.tb_Desc);
                PreviewHelper.SetDesc(aModel.proTitle1, this.TextBlock_ProTitle1);
                PreviewHelper.SetDesc(aModel.proTitle2, this.TextBlock_ProTitle2);
                PreviewHelper.SetUrl(aModel.ShowUrl, aModel.TargetUrl, this.TextBlock_ShowUrl);
            }
            catch (Exception ex)
            {
                // An exception here skips every later assignment, and the elements already written
                // keep their new content.
                LogHelper.Log.Print.Error("com.jd.idea.ipr", ex);
            }
        }
        /// <summary>
        /// 获取图片
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BitmapImage GetFileContent(string aURL)
        {
            try
            {
                // Only an absolute URI is accepted here, and any other string lands in the catch.
                BitmapImage image = new BitmapImage(new Uri(aURL, UriKind.Absolute));

                return image;
            }
            catch (Exception err)
            {
                LogHelper.Log.Print.Error("com.jd.idea.ipr", err);
                // A null result becomes the Image.Source in LoadIdea, so that picture stays empty
                // rather than falling back to the default.
                return null;
            }
        }
    }
}
