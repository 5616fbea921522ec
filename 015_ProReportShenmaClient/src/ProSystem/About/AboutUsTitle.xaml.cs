using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Privonex.MainSDK.V2.MyModels.Soft;
using LogHelpers;
using Pro.ReportShenmaClient.Manager;

namespace Pro.ReportShenmaClient.ProSystem.About
{
    /// <summary>
    /// AboutUsTitle.xaml 的交互逻辑
    /// </summary>
    public partial class AboutUsTitle : UserControl
    {
        private AboutData mAboutData;

        public AboutUsTitle(AboutData aAboutData)
        {
            mAboutData = aAboutData;
            InitializeComponent();
            SetControl();
        }

        private void SetControl()
        {
            try
            {
                if (!string.IsNullOrEmpty(mAboutData.img))
                {
                    if (mAboutData.img.StartsWith("http://"))
                    {
                        GroupImage.Source = new BitmapImage(new Uri(mAboutData.img));
                    }
                    else
                    {
                        // Keywords are matched after lower-casing, so "QQ" and "qq" pick the same
                        // resource. The as cast leaves Source null if a resource is not a
                        // BitmapImage.
                        switch (mAboutData.img.ToLower())
                        {
                            case "qq":
                                GroupImage.Source = this.Resources["QQIcon"] as BitmapImage;
                                break;
                            case "qqgroup":
                                GroupImage.Source = this.Resources["QQGroupIcon"] as BitmapImage;
                                break;
                            case "weixin":
                                GroupImage.Source = this.Resources["WeixinIcon"] as BitmapImage;
                                break;
                            case "erwei":
                                GroupImage.Source = this.Resources["ErweiIcon"] as BitmapImage;
                                break;
                            default:
                                // An unrecognised keyword hides the image slot rather than showing
                                // an empty one.
                                GroupImage.Visibility = Visibility.Collapsed;
                                break;
                        }
                    }
                }
                else
                {
                    GroupImage.Visibility = Visibility.Collapsed;
                }

                // An empty gname keeps whatever content the XAML gives GroupName.
                if (!string.IsNullOrEmpty(mAboutData.gname))
                {
                    GroupName.Content = mAboutData.gname;
                }
            }
            catch (Exception e)
            {
                AppLogger.Log.Print.Error("→ProSystem->About->AboutUsItem->SetControl", e);
            }
        }
    }
}
