/*
 * Fills a two-product slogan card preview from a GoodsCardSloganPreviewModel and opens a link when
 * a button on the card is clicked. LoadIdea is the entry point. It puts a defaulted model in place
 * of null and picks each of the two images from the model URL or a packaged default. It then
 * copies the text fields into the named XAML elements and passes the title, product titles and
 * URLs to PreviewHelper. GetFileContent turns a URL into a BitmapImage, and hlink_RequestNavigate
 * completes and launches the link held in the clicked button's Tag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Editor.Domain.Common;
using log4net;
using System.Security.Policy;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using LogHelper = AppLogging.LoggerHost;

namespace Editor.Application.CustomControls.CustomControlsGoodsCardSlogan
{
    /// <summary>
    /// CustomControlsGoodsCardSlogan.xaml 的交互逻辑
    /// </summary>
    public partial class CustomControlsGoodsCardSlogan : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CustomControlsGoodsCardSlogan()
        {
            // Creates the named elements that LoadIdea writes to, so LoadIdea only works after
            // construction has finished.
            this.InitializeComponent();
        }
        /// <summary>
        /// 加载idea到自定义控件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadIdea(GoodsCardSloganPreviewModel aModel)
        {
            try
            {
                // A null model gives a card filled with the model's default values rather than
                // empty fields.
                if (aModel == null)
                {
                    aModel = new GoodsCardSloganPreviewModel();
                    //赋默认值
                    aModel.SetDefaultValue();
                }
                // Each image starts as the packaged default and is replaced only when the matching
                // model URL has non-whitespace text, so a blank URL keeps the default picture.
                BitmapImage _img1 = new BitmapImage(new Uri("pack://application:,,,/Image/MainWindow/Goods/DefaultPicSupremeGoods.png", UriKind.Absolute));
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl1))
                    _img1 = GetFileContent(aModel.imageUrl1);
                BitmapImage _img2 = new BitmapImage(new Uri("pack://application:,,,/Image/MainWindow/Goods/DefaultPicSupremeGoods.png", UriKind.Absolute));
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl2))
                    _img2 = GetFileContent(aModel.imageUrl2);
                Image_Pic1.Source = _img1;
                Image_Pic2.Source = _img2;
                tb_Name.Text = aModel.Title;
                TextBlock_ProTitle1.Text = aModel.proTitle1;
                TextBlock_ProDesc1.Text = aModel.proDesc1;
                Label_ProH11.Content = aModel.proH11;
                Label_ProH12.Content = aModel.proH12;
                TextBlock_ProPrice1.Text = aModel.proPrice1;
                TextBlock_ProTitle2.Text = aModel.proTitle2;
                TextBlock_ProDesc2.Text = aModel.proDesc2;
                Label_ProH21.Content = aModel.proH21;
                Label_ProH22.Content = aModel.proH22;
                TextBlock_ProPrice2.Text = aModel.proPrice2;
                //加工文本内容
                PreviewHelper.SetTitle(aModel.Title, this.tb_Name);
                PreviewHelper.SetDesc(aModel.proTitle1, this.TextBlock_ProTitle1);
                PreviewHelper.SetDesc(aModel.proTitle2, this.TextBlock_ProTitle2);
                // SetUrl gets both the display URL and the target URL along with the element that
                // shows them.
                PreviewHelper.SetUrl(aModel.ShowUrl, aModel.TargetUrl, this.TextBlock_ShowUrl);
            }
            catch (Exception ex)
            {
                // An exception stops the remaining assignments: elements set before it keep their
                // new values and the later ones keep what they showed before.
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
                // UriKind.Absolute makes a relative path or malformed text throw, so a value such
                // as "img/a.png" ends in the catch below and yields null.
                BitmapImage image = new BitmapImage(new Uri(aURL, UriKind.Absolute));

                return image;
            }
            catch (Exception err)
            {
                LogHelper.Log.Print.Error("com.jd.idea.ipr", err);
                // Callers assign the result straight to Image.Source, so a failure shows as a
                // blank picture and is only visible in the log.
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void hlink_RequestNavigate(object sender, RoutedEventArgs e)
        {
            // A null or empty Tag makes the click do nothing. A Tag without the fixed base
            // prefix, in either the http or https form, gets that prefix added, and the new value
            // is written back to Tag.
            if (!string.IsNullOrEmpty(Convert.ToString(((Button)sender).Tag)) && ((Button)sender).Tag.ToString().StartsWith("https://feadmin.jd.com/#/mediumDetailLeft") == false && ((Button)sender).Tag.ToString().StartsWith("http://feadmin.jd.com/#/mediumDetailLeft") == false)
            {
                ((Button)sender).Tag = "https://feadmin.jd.com/#/mediumDetailLeft" + ((Button)sender).Tag.ToString();
            }
            //判断当前字符串是不是链接，如果是链接，则打开
            if (!string.IsNullOrEmpty(Convert.ToString(((Button)sender).Tag)) && Uri.IsWellFormedUriString(((Button)sender).Tag.ToString(), UriKind.RelativeOrAbsolute))
            {
                // Relative strings also pass the well-formed check. For example, a Tag of "?id=5"
                // has by now become the base prefix followed by "?id=5" and is launched in that
                // form.
                try
                {
                    // Starts the string with the system's default handler. Any failure is logged
                    // without the tag string that the other handlers use, and the click then ends
                    // quietly.
                    System.Diagnostics.Process.Start(((Button)sender).Tag.ToString());
                }
                catch (Exception err)
                {
                    LogHelper.Log.Print.Error(err);
                }
            }
        }
    }
}
