/*
 * A WPF user control that previews an Android app ad. LoadIdea fills the picture, title, two
 * description lines, display URL and download button from an AppPreviewModel. The download link is
 * parked in the button's Tag, and the click handler later reads it, adds a default prefix when
 * needed and starts it with Process.Start. SetBtnCol swaps the button between two named styles.
 * Errors while loading or launching are logged with codes and not rethrown.
 */
using System;
using System.Diagnostics;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging
    ;
using Editor.Domain.Common;

namespace Editor.Application.CustomControls.CustomAndroidApp
{
    /// <summary>
    /// CustomAndroidApp.xaml 的交互逻辑
    /// </summary>
    public partial class CustomAndroidApp : UserControl
    {
        public CustomAndroidApp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 创意模板
        /// </summary>
        
        public void LoadIdea(AppPreviewModel aModel)
        {
            try
            {
                #region

                // A null model is replaced by a new one with SetDefaultValue applied, so the code
                // below can read its properties without checking the model.
                if (aModel == null)
                {
                    aModel = new AppPreviewModel();
                    aModel.SetDefaultValue();
                }

                BitmapImage resultBI = new BitmapImage(new Uri("../../Images/default_android.png", UriKind.Relative)); //默认

                if (!string.IsNullOrEmpty(aModel.ImageUrl))
                {
                    // GetFileContent returns null when the string is not a valid absolute URI, so
                    // such an ImageUrl leaves the picture empty rather than showing the default.
                    resultBI = GetFileContent(aModel.ImageUrl);
                }
                Image_Pic.Source = resultBI;

                // The click handler reads the download URL from this Tag, so nothing can be opened
                // before LoadIdea has run.
                this.btn_DownLoad.Tag = aModel.DownLoadUrl;
                Editor.Domain.Common.PreviewHelper.SetTitle(aModel.Title, tb_title);
                // Null AppName or AppDesc becomes empty text, so PreviewHelper always gets a
                // string.
                Editor.Domain.Common.PreviewHelper.SetDesc(aModel.AppName == null ? string.Empty : aModel.AppName.ToString(), tb_Desc1);
                Editor.Domain.Common.PreviewHelper.SetDesc(aModel.AppDesc == null ? string.Empty : aModel.AppDesc.ToString(), tb_Desc2);
                Editor.Domain.Common.PreviewHelper.SetUrl(aModel.ShowUrl, aModel.TargetUrl, TextBlock_ShowUrl);

                #endregion

            }
            catch (Exception ex)
            {
                // Any failure is logged under this code and swallowed, leaving the controls
                // already set as they are.
                Editor.BLL.EditorHelper.Log.Print.Error("M_005_0023", ex);
            }
        }

        /// <summary>
        /// 获取图片内容
        /// </summary>
        /// <param name="aURL">网络图片地址</param>
        /// <returns>网络图片</returns>
        public static BitmapImage GetFileContent(string aURL)
        {
            try
            {
                return new BitmapImage(new Uri(aURL, UriKind.Absolute));
            }
            catch (Exception ex)
            {
                Editor.BLL.EditorHelper.Log.Print.Error("M_005_0036", ex);
                return null;
            }
        }

        /// <summary>
        /// 打开下载地址
        /// </summary>
        private void btn_DownLoad_Click(object sender, RoutedEventArgs e)
        {
            // A Tag that starts with neither HttpDefaultUrl nor HttpsDefaultUrl gets
            // HttpDefaultUrl put in front. The result is written back to Tag, so later clicks do
            // not add the prefix again.
            if (!string.IsNullOrEmpty(Convert.ToString(btn_DownLoad.Tag)) && !btn_DownLoad.Tag.ToString().StartsWith(Editor.BLL.EditorHelper.Hint.HttpDefaultUrl) &&
                !btn_DownLoad.Tag.ToString().StartsWith(Editor.BLL.EditorHelper.Hint.HttpsDefaultUrl))
            {
                btn_DownLoad.Tag = Editor.BLL.EditorHelper.Hint.HttpDefaultUrl + btn_DownLoad.Tag.ToString();
            }
            // Launch only when the possibly prefixed text is a well-formed URI string.
            if (!string.IsNullOrEmpty(Convert.ToString(btn_DownLoad.Tag)) && Uri.IsWellFormedUriString(btn_DownLoad.Tag.ToString(), UriKind.RelativeOrAbsolute))
            {
                try
                {
                    Process.Start(((Button)sender).Tag.ToString());
                }
                catch (Exception ex)
                {
                    Editor.BLL.EditorHelper.Log.Print.Error(ex);
                }
            }
        }

        /// <summary>
        /// 设置按钮样式
        /// </summary>
        public void SetBtnCol(int num)
        {
            // 1 and 2 pick the two gradient styles; any other value keeps the current style.
            if (num == 1)
            {
                Style newStyle = this.FindResource("btn_LinearGradientBrushTrue") as Style;
                btn_DownLoad.Style = newStyle;
            }
            if (num == 2)
            {
                Style newStyle = this.FindResource("btn_LinearGradientBrushFalse") as Style;
                btn_DownLoad.Style = newStyle;
            }
        }
    }
}
