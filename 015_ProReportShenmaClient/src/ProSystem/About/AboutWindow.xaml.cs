/*
 * Fills the about dialog when it loads. Product name and version come from the current user's
 * permission entry for this product type when one exists, and a product table shows that entry
 * with its end date. Each item of each AboutData group then gets its own grid row, with the
 * group's title control in column 0 and the item control in column 1. Finally, a fixed key picks
 * the QR code image from UserManager.CurrntWeixinCode.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using Privonex.MainSDK.Models;
using Privonex.MainSDK.V2.MyModels.Soft;
using LogHelpers;
using Pro.Common;
using Editor.Domain.Common;
using Pro.ExControls.Windows;
using Pro.ReportShenmaClient.Config;
using Pro.ReportShenmaClient.Manager;

namespace Pro.ReportShenmaClient.ProSystem.About
{
    /// <summary>
    /// AboutWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AboutWindow : PopupWindow
    {
        private List<AboutData> MyAboutData { get; set; }

        public AboutWindow(List<AboutData> aSoftAboutUs)
        {
            MyAboutData = aSoftAboutUs;
            InitializeComponent();
            // The constructor only stores the list; all content is built once the window has
            // loaded.
            this.Loaded += new RoutedEventHandler(AboutWindow_Loaded);
        }

        private void AboutWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Label_ProductName.Content = ProductConfig.ProductName;

                if (UserManager.CurrrentPermission.ContainsKey(ProductConfig.ProductType))
                {
                    ResPermissions RP = UserManager.CurrrentPermission[ProductConfig.ProductType];
                    Label_ProductName.Content = RP.PName;
                    Label_Version.Content = RP.PerName;
                }
                else
                {
                    // Without a permission entry, the name falls back to the product type's binder
                    // data and the version label is collapsed.
                    Label_ProductName.Content = ProductConfig.ProductType.GetAttachBinderData();
                    Label_Version.Visibility = Visibility.Collapsed;
                }

                // The product table holds at most one row, and it stays empty when the user has no
                // permission entry for this product type.
                ObservableCollection<PModel> col = new ObservableCollection<PModel>();
                if (UserManager.CurrrentPermission.ContainsKey(ProductConfig.ProductType))
                {
                    ResPermissions RP = UserManager.CurrrentPermission[ProductConfig.ProductType];
                    col.Add(new PModel() { Name = RP.PName, Version = RP.PerName, EndDate = FormatEndDate(RP.EDate) });
                }
                ListView_Product.ItemsSource = col;

                if (MyAboutData != null)
                {
                    int rowIndex = 0;
                    // One row is added per item, not per group, so a group with three items gets
                    // three rows that each repeat the group's title. Groups with a null or empty
                    // list add no rows.
                    foreach (AboutData j in MyAboutData)
                    {
                        if (j.list != null && j.list.Count > 0)
                        {
                            foreach (AboutData.Item k in j.list)
                            {
                                MyContainer.RowDefinitions.Add(new RowDefinition());

                                AboutUsTitle AUT = new AboutUsTitle(j);
                                AUT.SetValue(Grid.RowProperty, rowIndex);
                                AUT.SetValue(Grid.ColumnProperty, 0);
                                AUT.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                                AUT.Margin = new Thickness(0, 0, 0, 5);
                                MyContainer.Children.Add(AUT);

                                AboutUsItem AIT = new AboutUsItem(k);
                                AIT.SetValue(Grid.RowProperty, rowIndex);
                                AIT.SetValue(Grid.ColumnProperty, 1);
                                AIT.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                                AIT.Margin = new Thickness(5, 0, 0, 5);
                                MyContainer.Children.Add(AIT);

                                // rowIndex advances only when a row is actually added, so rows
                                // stay contiguous even when groups are skipped.
                                rowIndex++;
                            }
                        }
                    }
                }
                else
                {
                    // With no about data at all, the QR code area moves to column 0 and spans both
                    // columns. An empty but non-null list adds no rows and leaves the area where
                    // the XAML puts it.
                    QRCodeContainer.SetValue(Grid.ColumnProperty, 0);
                    QRCodeContainer.SetValue(Grid.ColumnSpanProperty, 2);
                }

                long kb = 10000;
                long s = 20300;
                // The two numbers are joined as text, giving the key "1000020300", not their sum.
                string key = kb.ToString() + s.ToString();
                BitmapSource CurrentImage = UserManager.CurrntWeixinCode[key];
                Image_QRCode.Source = CurrentImage;
            }
            catch (Exception r)
            {
                AppLogger.Log.Print.Error("访问AboutWindow  界面载入后-》AboutWindow_Lodaed", r);
            }
        }

        /// <summary>
        /// Treats any end date whose date part is on or before 1 January 2000 as having no expiry
        /// and shows 永久. Later dates are shown as year, month and day with 年, 月 and 日 after each
        /// part, for example 2030年05月09日. The time of day plays no part in the comparison.
        /// </summary>
        private string FormatEndDate(DateTime aEDate)
        {
            DateTime d = new DateTime(2000, 01, 01);
            if (DateTime.Compare(aEDate.Date, d) != 1)
            {
                return "永久";
            }

            return aEDate.ToString("yyyy年MM月dd日");
        }
    }
}
