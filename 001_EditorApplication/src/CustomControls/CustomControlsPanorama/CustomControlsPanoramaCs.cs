/*
 * Shows a panorama-style ad preview built from a PanoramaPreviewModel. LoadIdea picks one image,
 * writes the title and description, and passes them and the display and target addresses to
 * PreviewHelper. GetFileContent builds a BitmapImage from an absolute address. button_Click
 * prefixes a button's Tag when needed and passes it to Process.Start.
 */
using Editor.Domain.Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using static Pro.Custom.Log.MyLog;
using static AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r;


namespace Editor.Application.CustomControls.CustomControlsPanorama
{
    /// <summary>
    /// Interaction logic for CustomControlsPanoramaCs.xaml
    /// </summary>
    public partial class CustomControlsPanorama : UserControl
    {
        public CustomControlsPanorama()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示全景图片样式的预览
        /// </summary>
        public void LoadIdea(PanoramaPreviewModel aModel)
        {
            try
            {
                //没有模型时使用默认值
                if (aModel == null)
                {
                    aModel = new PanoramaPreviewModel();
                    aModel.SetDefaultValue();
                }

                //设置默认图片
                BitmapImage imageSource = new BitmapImage(new Uri(cXKfDDsrWTI(115848), UriKind.Relative));
                // The relative default stays in place when imageUrl is empty or whitespace. Any
                // other value replaces it, even with null if loading fails.
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl))
                {
                    imageSource = GetFileContent(aModel.imageUrl);
                }

                Image_Pic1.Source = imageSource;
                //标题
                tb_Name.Text = aModel.Title;
                //描述文字
                tb_Desc.Text = aModel.Desc;

                // These calls run after the plain assignments on tb_Name and tb_Desc, so whatever
                // the helpers write there wins.
                PreviewHelper.SetTitle(aModel.Title, tb_Name);
                PreviewHelper.SetDesc(aModel.Desc, tb_Desc);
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
            // A relative or malformed address makes the Uri constructor throw. The error is logged
            // under cXKfDDsrWTI(112142) and null is returned.
            try
            {
                //返回指定的URL的图像文件。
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
            // The tag is prefixed with cXKfDDsrWTI(10318) unless it already starts with that
            // string or with cXKfDDsrWTI(27946). The prefixed value is saved back into Tag, and
            // only a well-formed result is launched.
            if (!string.IsNullOrEmpty((((Button)sender).Tag).ToString())
                && !((((Button)sender).Tag).ToString().StartsWith(cXKfDDsrWTI(10318)))
                && !((((Button)sender).Tag).ToString().StartsWith(cXKfDDsrWTI(27946))))
            {
                ((Button)sender).Tag = cXKfDDsrWTI(10318) + (((Button)sender).Tag).ToString();
            }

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
