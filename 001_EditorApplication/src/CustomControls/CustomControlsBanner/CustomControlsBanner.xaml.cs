/*
 * Shows a banner ad preview built from a BannerPreviewModel. LoadIdea chooses an image, writes the
 * title, description and three link captions to named controls, and puts each link target in its
 * button's Tag. When a link button is clicked, button_Click reads that Tag, may add a prefix to
 * it, and passes it to Process.Start. The Tag is the only state carried from loading to clicking,
 * so a link opens nothing until LoadIdea has filled it.
 */
using Editor.Domain.Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using static Pro.Custom.Log.MyLog;
using static AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r;

namespace Editor.Application.CustomControls.CustomControlsBanner
{
    /// <summary>
    /// Interaction logic for CustomControlsBanner.xaml
    /// </summary>
    public partial class CustomControlsBanner : UserControl
    {
        public CustomControlsBanner()
        {
            InitializeComponent();
        }

        /// <summary>
        /// バナー広告のプレビューを表示する
        /// </summary>
        public void LoadIdea(BannerPreviewModel aModel)
        {
            try
            {
                // モデルがない場合は既定値を使用する
                if (aModel == null)
                {
                    // A null model is replaced by a new one filled by SetDefaultValue, so every
                    // later line has a model to read from.
                    aModel = new BannerPreviewModel();
                    aModel.SetDefaultValue();
                }

                // デフォルト画像の設定
                BitmapImage imageSource = new BitmapImage(new Uri(cXKfDDsrWTI(115848), UriKind.Relative));
                // The relative default image is always built first and is replaced only when
                // imageUrl has non-whitespace text. If the address is bad, GetFileContent returns
                // null, and that null becomes the image source.
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl))
                {
                    imageSource = GetFileContent(aModel.imageUrl);
                }

                Image_Pic1.Source = imageSource;
                tb_Name.Text = aModel.Title;
                tb_Desc.Text = aModel.Desc;
                btn_link1.Content = aModel.linkWords1;
                btn_link2.Content = aModel.linkWords2;
                btn_link3.Content = aModel.linkWords3;
                btn_link1.Tag = aModel.linkUrl1;
                btn_link2.Tag = aModel.linkUrl2;
                btn_link3.Tag = aModel.linkUrl3;
                PreviewHelper.SetTitle(aModel.Title, tb_Name);
                PreviewHelper.SetDesc(aModel.Desc, tb_Desc);

                PreviewHelper.SetUrl(aModel.ShowUrl, aModel.TargetUrl, TextBlock_ShowUrl);

            }
            catch (Exception ex)
            {
                // An exception here stops the remaining assignments. Controls already written keep
                // their new values, and the rest keep what they showed before.
                Log.Print.Error(cXKfDDsrWTI(112122), ex);
            }
        }

        #region 処理メソッド
        /// <summary>
        /// 指定されたURLの画像ファイルを取得する
        /// </summary>
        public static BitmapImage GetFileContent(string aURL)
        {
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
            // Convert.ToString turns a null Tag into an empty string, so an unset link skips both
            // steps. The prefixed string is written back into Tag, so a later click finds the
            // cXKfDDsrWTI(10318) prefix already there and does not add it again.
            if (!string.IsNullOrEmpty(Convert.ToString(((Button)sender).Tag))
                && !((((Button)sender).Tag).ToString().StartsWith(cXKfDDsrWTI(10318)))
                && !((((Button)sender).Tag).ToString().StartsWith(cXKfDDsrWTI(27946))))
            {
                ((Button)sender).Tag = cXKfDDsrWTI(10318) + (((Button)sender).Tag).ToString();
            }

            if (!string.IsNullOrEmpty(Convert.ToString(((Button)sender).Tag)) && Uri.IsWellFormedUriString((((Button)sender).Tag).ToString(), UriKind.RelativeOrAbsolute))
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
