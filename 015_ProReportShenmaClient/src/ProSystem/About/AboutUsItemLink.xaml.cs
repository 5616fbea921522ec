/*
 * Renders an about-page entry that carries a link. The item's name labels a link button, and an
 * optional tag labels a second button; both buttons open the same stored link through OpenLink. A
 * link that fails OpenLink's checks throws, and the click handlers catch and log that exception
 * instead of letting it leave the event.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Privonex.MainSDK.V2.MyModels.Soft;
using LogHelpers;
using Pro.ReportShenmaClient.Manager;

namespace Pro.ReportShenmaClient.ProSystem.About
{
    /// <summary>
    /// AboutUsItemLink.xaml 的交互逻辑
    /// </summary>
    public partial class AboutUsItemLink : UserControl
    {
        private AboutData.Item mItem;

        public AboutUsItemLink(AboutData.Item aItem)
        {
            mItem = aItem;
            InitializeComponent();
            SetControl();
        }

        private void SetControl()
        {
            try
            {
                MyLinkButton.Content = mItem.name;
                MyLinkButton.Click += new RoutedEventHandler(MyLinkButton_Click);

                // The second button is shown only when the tag has text. Otherwise it is collapsed
                // and emptied, though its click handler is still attached below.
                if(!string.IsNullOrEmpty(mItem.tag))
                {
                    MyClickButton.Visibility = Visibility.Visible;
                    MyClickButton.Content = mItem.tag;
                }
                else
                {
                    MyClickButton.Visibility = Visibility.Collapsed;
                    MyClickButton.Content = "";
                }
                MyClickButton.Click += new RoutedEventHandler(MyClickButton_Click);
            }
            catch (Exception e)
            {
                AppLogger.Log.Print.Error("→ProSystem->About->AboutUsItem->SetControl", e);
            }
        }

        void MyClickButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenLink(mItem.link);
            }
            catch (Exception r)
            {
                AppLogger.Log.Print.Error("AboutUsItemLink❤AboutUs_Line_Click", r);
            }
        }

        void MyLinkButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same target as the tag button, so both buttons behave the same way.
                OpenLink(mItem.link);
            }
            catch (Exception r)
            {
                AppLogger.Log.Print.Error("AboutUsItemLink❤AboutUs_Line_Click", r);
            }
        }

        /// <summary>
        /// Accepts only absolute http, https or mailto addresses; anything else, including null or
        /// a relative path, throws InvalidOperationException, which both callers log. The parsed
        /// AbsoluteUri, not the raw text, is what gets passed to Process.Start.
        /// </summary>
        private static void OpenLink(string aLink)
        {
            Uri uri;
            if (!Uri.TryCreate(aLink, UriKind.Absolute, out uri)
                || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps && uri.Scheme != Uri.UriSchemeMailto))
            {
                throw new InvalidOperationException("Unsupported link: " + aLink);
            }
            Process.Start(uri.AbsoluteUri);
        }
    }
}
