/*
 * Shows a product introduction ad preview built from a HolographyPreviewModel. LoadIdea picks one
 * image, writes the title, two attributes, two texts and a price to text blocks, and then passes
 * each value to PreviewHelper with the same control. GetFileContent builds a BitmapImage from an
 * absolute address. button_Click works from a button's Tag, adding a prefix when needed before
 * handing it to Process.Start.
 */
using Editor.Domain.Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using static Pro.Custom.Log.MyLog;
using static AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r;

namespace Editor.Application.CustomControls.CustomControlsHolography
{
    /// <summary>
    /// CustomControlsHolographyCs.xaml の相互作用ロジック
    /// </summary>
    public partial class CustomControlsHolography : UserControl
    {
        public CustomControlsHolography()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 商品紹介広告のプレビューを表示する
        /// </summary>
        public void LoadIdea(HolographyPreviewModel aModel)
        {
            try
            {
                // モデルがない場合は既定値を使用する
                if (aModel == null)
                {
                    // When no model is given, SetDefaultValue fills a new one, so the preview
                    // always shows some content.
                    aModel = new HolographyPreviewModel();
                    aModel.SetDefaultValue();
                }

                // デフォルト画像の設定
                BitmapImage imageSource = new BitmapImage(new Uri(cXKfDDsrWTI(115848), UriKind.Relative));
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl))
                {
                    imageSource = GetFileContent(aModel.imageUrl);
                }

                Image_Pic.Source = imageSource;
                tb_Name.Text = aModel.Title;
                
                TextBlock_Attribute2.Text = aModel.attribute2;
                TextBlock_Attribute3.Text = aModel.attribute3;
                TextBlock_Price.Text = aModel.price;


                TextBlock_Text2.Text = aModel.text2;
                TextBlock_Text3.Text = aModel.text3;

                // The helpers run after the plain assignments on the same controls, so their
                // output replaces those values. The price goes through SetDesc just like the
                // attribute and text fields.
                PreviewHelper.SetTitle(aModel.Title, tb_Name);
                PreviewHelper.SetDesc(aModel.attribute2, TextBlock_Attribute2);
                PreviewHelper.SetDesc(aModel.attribute3, TextBlock_Attribute3);
                PreviewHelper.SetDesc(aModel.text2, TextBlock_Text2);
                PreviewHelper.SetDesc(aModel.text3, TextBlock_Text3);

                PreviewHelper.SetDesc(aModel.price, TextBlock_Price);
                PreviewHelper.SetUrl(aModel.ShowUrl, aModel.TargetUrl, TextBlock_ShowUrl);

            }
            catch (Exception ex)
            {
                // If any step throws, the rest of the preview is left as it was, and only a log
                // entry records the failure.
                Log.Print.Error(cXKfDDsrWTI(112122), ex);
            }
        }

        #region 処理メソッド
        /// <summary>
        /// 指定されたURLの画像ファイルを取得する
        /// </summary>
        public static BitmapImage GetFileContent(string aURL)
        {
            // Any exception from building the Uri or the BitmapImage is caught. The method then
            // returns null, and LoadIdea assigns that null as the image source.
            try
            {
                //指定されたURLの画像ファイルを返す
                return new BitmapImage(new Uri(aURL, UriKind.Absolute));
            }
            catch (Exception ex)
            {
                Log.Print.Error(cXKfDDsrWTI(112142), ex);
                return null;
            }
        }
        #endregion

        private void button_Click(object sender, RoutedEventArgs e) {
            // The cXKfDDsrWTI(10318) prefix is added only when the tag starts with neither
            // cXKfDDsrWTI(10318) nor cXKfDDsrWTI(27946). Because the result is saved back into
            // Tag, the next click skips this step.
            if (!string.IsNullOrEmpty((((Button)sender).Tag).ToString())
                && !((((Button)sender).Tag).ToString().StartsWith(cXKfDDsrWTI(10318)))
                && !((((Button)sender).Tag).ToString().StartsWith(cXKfDDsrWTI(27946))))
            {
                ((Button)sender).Tag = cXKfDDsrWTI(10318) + (((Button)sender).Tag).ToString();
            }

            // Text that Uri.IsWellFormedUriString rejects is never launched. Launch errors are
            // logged rather than raised.
            if (!string.IsNullOrEmpty((((Button)sender).Tag).ToString()) && Uri.IsWellFormedUriString((((Button)sender).Tag).ToString(), UriKind.RelativeOrAbsolute))
            {
                try
                {
                    System.Diagnostics.Process.Start((((Button)sender).Tag).ToString());
                }
                catch (Exception ex)
                {
                    Log.Print.Error(ex);
                }
            }
        }
    }
}
