/*
 * Displays an about-page entry that has no link as plain text, by putting the item's name into
 * MyTextBlock.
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
    /// AboutUsItemText.xaml 的交互逻辑
    /// </summary>
    public partial class AboutUsItemText : UserControl
    {
        private AboutData.Item mItem;

        public AboutUsItemText(AboutData.Item aItem)
        {
            mItem = aItem;
            InitializeComponent();
            SetControl();
        }

        private void SetControl()
        {
            try
            {
                // If this throws, the error is logged and the text block keeps whatever the XAML
                // gave it.
                MyTextBlock.Text = mItem.name;                
            }
            catch (Exception e)
            {
                AppLogger.Log.Print.Error("→ProSystem->About->AboutUsItem->SetControl", e);
            }
        }
    }
}
