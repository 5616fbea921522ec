/*
 * Shows a card ad preview with two products, built from a CardPreviewModel. LoadIdea resolves two
 * images separately, each starting from the same relative default. It then writes the title,
 * description and each product's title, description and price to text blocks, and passes those
 * same values to PreviewHelper. GetFileContent turns an absolute address into a BitmapImage.
 * button_Click may add a prefix to a button's Tag, store it back, and then hand it to
 * Process.Start.
 */
using Editor.Domain.Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using static Pro.Custom.Log.MyLog;
using static AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r;

namespace Editor.Application.CustomControls.CustomControlsCard
{
    /// <summary>
    /// Interaction logic for CustomControlsCard.xaml
    /// </summary>
    public partial class CustomControlsCard : UserControl
    {
        public CustomControlsCard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// カード広告のプレビューを表示する
        /// </summary>
        public void LoadIdea(CardPreviewModel aModel)
        {
            try
            {
                // モデルがない場合は既定値を使用する
                if (aModel == null)
                {
                    aModel = new CardPreviewModel();
                    aModel.SetDefaultValue();
                }

                // デフォルト画像の設定
                BitmapImage imageSource = new BitmapImage(new Uri(cXKfDDsrWTI(115848), UriKind.Relative));
                // Each image is checked separately. For example, an empty imageUrl1 with a valid
                // imageUrl2 leaves the default in Image_Pic1 and loads the remote image into
                // Image_Pic2.
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl1))
                {
                    imageSource = GetFileContent(aModel.imageUrl1);
                }
                // デフォルト画像の設定
                BitmapImage imageSource2 = new BitmapImage(new Uri(cXKfDDsrWTI(115848), UriKind.Relative));
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl2))
                {
                    imageSource2 = GetFileContent(aModel.imageUrl2);
                }

                Image_Pic1.Source = imageSource;
                Image_Pic2.Source = imageSource2;
                tb_Name.Text = aModel.Title;
                tb_Desc.Text = aModel.Desc;
                TextBlock_ProTitle1.Text = aModel.proTitle1;
                TextBlock_ProDesc1.Text = aModel.proDesc1;
                TextBlock_ProPrice1.Text = aModel.proPrice1;
                TextBlock_ProTitle2.Text = aModel.proTitle2;
                TextBlock_ProDesc2.Text = aModel.proDesc2;
                TextBlock_ProPrice2.Text = aModel.proPrice2;

                // These helper calls run after the plain assignments and target the same controls,
                // so anything they write replaces the values set above.
                PreviewHelper.SetTitle(aModel.Title, tb_Name);
                PreviewHelper.SetDesc(aModel.Desc, tb_Desc);
                PreviewHelper.SetDesc(aModel.proTitle1, TextBlock_ProTitle1);
                PreviewHelper.SetDesc(aModel.proDesc1, TextBlock_ProDesc1);
                PreviewHelper.SetDesc(aModel.proPrice1, TextBlock_ProPrice1);
                PreviewHelper.SetDesc(aModel.proTitle2, TextBlock_ProTitle2);
                PreviewHelper.SetDesc(aModel.proDesc2, TextBlock_ProDesc2);
                PreviewHelper.SetDesc(aModel.proPrice2, TextBlock_ProPrice2);
                PreviewHelper.SetUrl(aModel.ShowUrl, aModel.TargetUrl, TextBlock_ShowUrl);

            }
            catch (Exception ex)
            {
                Log.Print.Error(cXKfDDsrWTI(112122), ex);
            }
        }
        #region 処理メソッド
        /// <summary>
        /// 指定されたURLの画像ファイルを取得する
        /// </summary>
        public static BitmapImage GetFileContent(string aURL)
        {
            // The Uri constructor rejects relative or malformed strings. For example, "img/a.png"
            // with UriKind.Absolute throws, the error is logged, and null is returned to the
            // caller.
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
            // A tag that already starts with either cXKfDDsrWTI(10318) or cXKfDDsrWTI(27946) is
            // left unchanged. Any other tag gets cXKfDDsrWTI(10318) in front and is saved back
            // into Tag, so repeated clicks add the prefix only once.
            if (!string.IsNullOrEmpty((((Button)sender).Tag).ToString())
                && !((((Button)sender).Tag).ToString().StartsWith(cXKfDDsrWTI(10318)))
                && !((((Button)sender).Tag).ToString().StartsWith(cXKfDDsrWTI(27946))))
            {
                ((Button)sender).Tag = cXKfDDsrWTI(10318) + (((Button)sender).Tag).ToString();
            }

            // Only text that Uri.IsWellFormedUriString accepts, relative or absolute, is passed
            // on. A failed Process.Start is logged and nothing else happens.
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
