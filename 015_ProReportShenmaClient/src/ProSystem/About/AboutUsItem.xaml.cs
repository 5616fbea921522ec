/*
 * Shows one about-page entry by choosing a child control from the item's link: an item without a
 * link becomes a plain text control, and an item with one becomes a clickable link control. The
 * chosen child goes into MyContainer with a right and bottom margin of 10.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Privonex.MainSDK.V2.MyModels.Soft;
using LogHelpers;
using Pro.ReportShenmaClient.Manager;

namespace Pro.ReportShenmaClient.ProSystem.About
{
    /// <summary>
    /// AboutUsItem.xaml 的交互逻辑
    /// </summary>
    public partial class AboutUsItem : UserControl
    {
        private AboutData.Item mSubItem;

        public AboutUsItem(AboutData.Item aSubItem)
        {
            mSubItem = aSubItem;
            InitializeComponent();
            // The item is stored before this call because SetControl reads it, and
            // InitializeComponent must run first so that MyContainer exists.
            SetControl();
        }

        private void SetControl()
        {
            try
            {
                // A null or empty link picks the text form. Any other value picks the link form,
                // and that control checks the address only when it is clicked.
                if (string.IsNullOrEmpty(mSubItem.link))
                {
                    AboutUsItemText AIT = new AboutUsItemText(mSubItem);
                    AIT.Margin = new Thickness(0, 0, 10, 10);
                    MyContainer.Children.Add(AIT);
                }
                else
                {
                    AboutUsItemLink AIL = new AboutUsItemLink(mSubItem);
                    AIL.Margin = new Thickness(0, 0, 10, 10);
                    MyContainer.Children.Add(AIL);
                }
            }
            catch (Exception e)
            {
                AppLogger.Log.Print.Error("→ProSystem->About->AboutUsItem->SetControl", e);
            }
        }
    }
}
