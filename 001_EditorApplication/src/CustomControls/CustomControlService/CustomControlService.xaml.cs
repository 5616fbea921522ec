/*
 * Fills a preview panel from a ServicePreviewModel with an image, a title, a description, three
 * commodity entries with prices and a display URL. Three link buttons keep each commodity's URL in
 * their Tag. LoadIdea writes everything in one pass and uses a defaulted model when given null. It
 * logs failures instead of rethrowing them, so a failed load can leave the panel partly filled.
 * Clicking a link button adds a scheme to its Tag if needed and opens it.
 */
using Editor.Domain.Common;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Editor.Application.CustomControls.CustomControlService
{
    /// <summary>
    /// 文章创意模块预览控件
    /// </summary>
    public partial class CustomControlService : UserControl
    {
        public CustomControlService()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载数据，展现控件
        /// </summary>
        /// <param name="aModel"></param>
        public void LoadIdea(ServicePreviewModel aModel)
        {
            try
            {
                if (aModel == null)
                {
                    aModel = new ServicePreviewModel();
                    aModel.SetDefaultValue();
                }

                // The bundled pack image is the fallback when the model has no image URL. A
                // non-blank URL replaces it, and if GetFileContent fails the image source becomes
                // null rather than the fallback.
                BitmapImage aFileContent = new BitmapImage(new Uri("pack://application:,,,/Editor.Application;component/Resources/black.jpg", UriKind.RelativeOrAbsolute));
                if (!string.IsNullOrWhiteSpace(aModel.imageUrl))
                {
                    aFileContent = GetFileContent(aModel.imageUrl);
                }

                Image_Pic.Source = aFileContent;

                tb_Name.Text = aModel.Title;
                tb_Desc.Text = aModel.Desc;

                //提供新的跳转地址
                btn_link1.Tag = aModel.CommodUrl1;
                btn_link2.Tag = aModel.CommodUrl2;
                btn_link3.Tag = aModel.CommodUrl3;

                PreviewHelper.SetTitle(aModel.Title, tb_Name);

                PreviewHelper.SetDesc(aModel.CommodName1, tb_CommodDesc1);
                PreviewHelper.SetDesc(aModel.CommodName2, tb_CommodDesc2);
                PreviewHelper.SetDesc(aModel.CommodName3, tb_CommodDesc3);

                // Dispatcher.Invoke runs the delegate synchronously on the text block's UI thread.
                // Inlines.Add appends, so the orange-red price run lands after the commodity name
                // that SetDesc wrote just before. A CommodPrice1 of 99 ends the block with
                // "标价：99", and a null price gives just "标价：".
                tb_CommodDesc1.Dispatcher.Invoke(new Action(delegate
                {
                    Run run = new Run("标价：" + aModel.CommodPrice1);
                    run.Foreground = new SolidColorBrush(Colors.OrangeRed);
                    tb_CommodDesc1.Inlines.Add(run);
                }));

                tb_CommodDesc2.Dispatcher.Invoke(new Action(delegate
                {
                    Run run = new Run("标价：" + aModel.CommodPrice2);
                    run.Foreground = new SolidColorBrush(Colors.OrangeRed);
                    tb_CommodDesc2.Inlines.Add(run);
                }));

                tb_CommodDesc3.Dispatcher.Invoke(new Action(delegate
                {
                    Run run = new Run("标价：" + aModel.CommodPrice3);
                    run.Foreground = new SolidColorBrush(Colors.OrangeRed);
                    tb_CommodDesc3.Inlines.Add(run);
                }));

                PreviewHelper.SetDesc(aModel.Desc, tb_Desc);

                //域名显示控件

                PreviewHelper.SetUrl(aModel.ShowUrl, aModel.TargetUrl, TextBlock_ShowUrl);
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error("怎么加载创意样式的预览内容", ex);
            }
        }

        /// <summary>
        /// 结合程序的.NET获取互联网上URL素材并无法保存至本地
        /// </summary>
        /// <param name="aURL">素材的URL</param>
        /// <returns></returns>
        public static BitmapImage GetFileContent(string aURL)
        {
            try
            {
                // Only an absolute URI is accepted. A relative, malformed or null string makes the
                // Uri constructor throw, which is logged and returns null.
                return new BitmapImage(new Uri(aURL, System.UriKind.Absolute));
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error("文章创作[GetFileContent]转换文件", ex);
                return null;
            }
        }

        /// <summary>
        /// 跳转到指定链接
        /// </summary>
        private void btn_link_Click(object sender, RoutedEventArgs e)
        {
            if (!String.IsNullOrEmpty(Convert.ToString(((Button)sender).Tag)) && !((Button)sender).Tag.ToString().StartsWith("http://") && !((Button)sender).Tag.ToString().StartsWith("https://"))
            {
                ((Button)sender).Tag = "http://" + ((Button)sender).Tag.ToString();
            }

            // Only a well-formed string reaches Process.Start, and a start failure is just logged.
            if (!String.IsNullOrEmpty(Convert.ToString(((Button)sender).Tag))
                && Uri.IsWellFormedUriString(((Button)sender).Tag.ToString(), UriKind.RelativeOrAbsolute))
            {
                try
                {
                    Process.Start(((Button)sender).Tag.ToString());
                }
                catch (Exception ex)
                {
                    Pro.Custom.Log.MyLog.Log.Print.Error(ex);
                }
            }
        }
    }
}
