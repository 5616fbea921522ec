/*
 * Shows a popup listing the current user's product licenses, each with its validity range and
 * status, and offers a purchase button per row. On load it fills the header labels from the
 * permission for the configured product. It then builds the list by reading
 * UserManager.CurrrentPermission for four fixed product types in a set order, and binds the shared
 * BModels collection to the list view. A purchase click finds the row's BModel through the
 * button's DataContext. Only a completed API payment rebuilds the list, and the view picks this up
 * because BModels is observable and is cleared and refilled rather than replaced.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Privonex.Login.Model;
using Privonex.MainSDK.Models;
using Pro.Common;
using Editor.Domain.Common;
using Pro.ExControls.Windows;
using Pro.ReportQH360Client.Config;
using Pro.ReportQH360Client.Manager;

namespace Pro.ReportQH360Client.ProSystem
{
    /// <summary>
    /// PurchaseOrRenew.xaml 的交互逻辑
    /// </summary>
    public partial class PurchaseOrRenew : PopupWindow
    {
        /// <summary>
        /// Row model for one product in the list; every setter raises PropertyChanged, even when
        /// the value is unchanged, so bound cells refresh on each assignment.
        /// </summary>
        public class BModel: INotifyPropertyChanged
        {
            public event PropertyChangedEventHandler PropertyChanged;
            string _Name;                                                   //产品名称
            string _Version;                                                //版本
            string _DateRange;                                              //有效期
            string _State;                                                  //状态
            Privonex.MainSDK.V2.MyEnums.EProduct _ProducType;                             //产品类型
            BitmapImage _LogoSource;                                        //产品图片
            BitmapImage _PermissionLogo;                                    //购买权限图片
            string _Remark;
            /// <summary>
            /// Raises the event only when a subscriber is attached; the name passed must match the
            /// property name or the binding will not react.
            /// </summary>
            protected void OnPropertyChanged(string strPropertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(strPropertyName));
                }
            }
            public string Name
            {
                get
                {
                    return _Name;
                }
                set
                {
                    _Name = value;
                    OnPropertyChanged("Name");
                }
            }
            public string Version { get { return _Version; } set { _Version = value; OnPropertyChanged("Version"); } }
            public string DateRange
            {
                get { return _DateRange; }
                set { _DateRange = value; OnPropertyChanged("DateRange"); }
            }
            public string State
            {
                get { return _State; }
                set { _State = value; OnPropertyChanged("State"); }
            }

            public Privonex.MainSDK.V2.MyEnums.EProduct ProducType { get { return _ProducType; } set { _ProducType = value; OnPropertyChanged("ProducType"); } }
            public BitmapImage LogoSource { get { return _LogoSource; } set { _LogoSource = value; OnPropertyChanged("LogoSource"); } }
            public BitmapImage PermissionLogo { get { return _PermissionLogo; } set { _PermissionLogo = value; OnPropertyChanged("PermissionLogo"); } }

            public string Remark { get { return _Remark; } set { _Remark = value; OnPropertyChanged("Remark"); } }
        }
        /// <summary>
        /// Backing list for ListView_Product; UpdateListView refills this same instance, so the
        /// binding set in the Loaded handler stays valid.
        /// </summary>
        ObservableCollection<BModel> BModels = new ObservableCollection<BModel>();
        public PurchaseOrRenew()
        {
            InitializeComponent();
            // Labels and list are filled on Loaded, after InitializeComponent has created the
            // named controls.
            this.Loaded += PurchaseOrRenew_Loaded;
        }
        void PurchaseOrRenew_Loaded(object sender, RoutedEventArgs e)
        {
            this.Label_ProductName.Content = ProductConfig.ProductName;
            // If the user holds a permission for the configured product, the header shows that
            // permission's name and edition; otherwise it falls back to the name bound to the enum
            // value and hides the version label.
            if (UserManager.CurrrentPermission.ContainsKey(ProductConfig.ProductType))
            {
                ResPermissions per = UserManager.CurrrentPermission[ProductConfig.ProductType];
                this.Label_ProductName.Content = per.PName;
                this.Label_Version.Content = per.PerName;
            }
            else
            {
                this.Label_ProductName.Content = ProductConfig.ProductType.GetAttachBinderData();
                this.Label_Version.Visibility = System.Windows.Visibility.Collapsed;
            }

            // Fill first, then bind; because the collection is observable, later refreshes show
            // without rebinding.
            UpdateListView();

            ListView_Product.ItemsSource = BModels;
        }

        void Button_Purchase_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The button sits in a row template, so its DataContext is that row's BModel; a
                // null result skips both the purchase and the refresh.
                BModel current = (sender as Button).DataContext as BModel;
                bool isRefreshData = false;
                if (current != null)
                {
                    switch (current.ProducType)
                    {
                        case Privonex.MainSDK.V2.MyEnums.EProduct.CAAPI:
                            // Only the API product opens the in-app payment window, and its true
                            // result means the purchase finished; every other type opens a web
                            // page and leaves isRefreshData false.
                            isRefreshData = PaymentManager.ShowReportPaymentWindow();
                            break;
                        default:
                            FileManager.OpenFilePath(string.Format("{0}/Edu_360/", "http://www.vendor.example"));
                            break;
                    }
                }

                if (isRefreshData) //如果购买完成，刷新数据
                {
                    UpdateListView();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failed purchase attempt leaves the popup
                // open.
                Logging.AppLogger.Log.Print.Error("PurchaseOrRenew-Button_Purchase_Click", ex);
            }
        }

        //将日期转换为 "—" 或指定格式"yyyy-MM-dd"
        string GetDateRangeString(DateTime dt)
        {
            // Compares only the date part against the parsed cutoff, so an unset DateTime
            // (MinValue) or any day on or before the cutoff yields the dash; a later date is
            // formatted as year-month-day.
            if (DateTime.Compare(dt.Date, DateTime.Parse("2000-01-01")) <= 0)
            {
                return "—";
            }
            else
            {
                return dt.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// Rebuilds the list from the current permissions in the order Report, H360, API,
        /// H360Course; each row is added only when its key is present, so row order is fixed and
        /// absent products are skipped.
        /// </summary>
        void UpdateListView()
        {
            try
            {
                // Clearing first keeps a refresh from duplicating rows.
                BModels.Clear();

                //报表
                if (UserManager.CurrrentPermission.ContainsKey(Privonex.MainSDK.V2.MyEnums.EProduct.Report))
                {
                    ResPermissions per = UserManager.CurrrentPermission[Privonex.MainSDK.V2.MyEnums.EProduct.Report];
                    BModel bm = new BModel();
                    bm.Name = per.PName;
                    // Both ends go through GetDateRangeString, so a permission with no start date
                    // reads as a dash, the separator, then its end date.
                    bm.DateRange = GetDateRangeString(per.BDate) + " —— " + GetDateRangeString(per.EDate);
                    bm.Version = per.PerName;
                    bm.LogoSource = new BitmapImage(new Uri("/Content/image/ProductIcon/ReportDKT.png", UriKind.Relative));
                    bm.ProducType = Privonex.MainSDK.V2.MyEnums.EProduct.Report;
                    // State is chosen in order: a test permission or the permanent-edition name
                    // gives the permanently valid text and the loading icon. Otherwise a CDate
                    // later than EDate, comparing dates only, gives the expired text and the end
                    // icon. Any remaining case sets the same state text as the second branch but
                    // no permission icon.
                    if (per.PerType == Privonex.MainSDK.EPerType.Test || bm.Version.Equals("永久版"))
                    {
                        bm.State = "永久有效";
                        bm.PermissionLogo = new BitmapImage(new Uri("/Content/image/BaseIconImage/Loading.png", UriKind.Relative));
                    }
                    else if (per.CDate.Date > per.EDate.Date)
                    {
                        bm.State = "已到期";
                        bm.PermissionLogo = new BitmapImage(new Uri("/Content/image/BaseIconImage/EndPermissions.png", UriKind.Relative));
                    }
                    else
                    {
                        bm.State = "已到期";
                        bm.PermissionLogo = null;
                    }
                    BModels.Add(bm);
                }

                //360拍摄助理
                if (UserManager.CurrrentPermission.ContainsKey(Privonex.MainSDK.V2.MyEnums.EProduct.H360))
                {
                    ResPermissions per = UserManager.CurrrentPermission[Privonex.MainSDK.V2.MyEnums.EProduct.H360];
                    BModel bm = new BModel();
                    bm.Name = per.PName;
                    bm.DateRange = GetDateRangeString(per.BDate) + " —— " + GetDateRangeString(per.EDate);
                    bm.Version = per.PerName;
                    bm.LogoSource = new BitmapImage(new Uri("/Content/image/BaseIconImage/360.png", UriKind.Relative));
                    bm.ProducType = Privonex.MainSDK.V2.MyEnums.EProduct.H360;
                    // Same status rules as the Report row.
                    if (per.PerType == Privonex.MainSDK.EPerType.Test || bm.Version.Equals("永久版"))
                    {
                        bm.State = "永久有效";
                        bm.PermissionLogo = new BitmapImage(new Uri("/Content/image/BaseIconImage/Loading.png", UriKind.Relative));
                    }
                    else if (per.CDate.Date > per.EDate.Date)
                    {
                        bm.State = "已到期";
                        bm.PermissionLogo = new BitmapImage(new Uri("/Content/image/BaseIconImage/EndPermissions.png", UriKind.Relative));
                    }
                    else
                    {
                        bm.State = "已到期";
                        bm.PermissionLogo = null;
                    }
                    BModels.Add(bm);
                }

                //API
                if (UserManager.CurrrentPermission.ContainsKey(Privonex.MainSDK.V2.MyEnums.EProduct.CAAPI))
                {
                    ResPermissions per = UserManager.CurrrentPermission[Privonex.MainSDK.V2.MyEnums.EProduct.CAAPI];
                    BModel bm = new BModel();
                    bm.Name = per.PName;
                    bm.DateRange = GetDateRangeString(per.BDate) + " —— " + GetDateRangeString(per.EDate);
                    bm.Version = per.PerName;
                    bm.LogoSource = new BitmapImage(new Uri("/Content/image/ProductIcon/ReportAPI.png", UriKind.Relative));
                    bm.ProducType = Privonex.MainSDK.V2.MyEnums.EProduct.CAAPI;
                    // The API row also counts a TestUser user type as permanently valid, a check
                    // the other three rows lack.
                    if (per.PerType == Privonex.MainSDK.EPerType.Test || bm.Version.Equals("永久版") || per.UT == Privonex.MainSDK.EUserType.TestUser)
                    {
                        bm.State = "永久有效";
                        bm.PermissionLogo = new BitmapImage(new Uri("/Content/image/BaseIconImage/Loading.png", UriKind.Relative));
                    }
                    else if (per.CDate.Date > per.EDate.Date)
                    {
                        bm.State = "已到期";
                        bm.PermissionLogo = new BitmapImage(new Uri("/Content/image/BaseIconImage/EndPermissions.png", UriKind.Relative));
                    }
                    else
                    {
                        bm.State = "已到期";
                        bm.PermissionLogo = null;
                    }
                    BModels.Add(bm);
                }

                if (UserManager.CurrrentPermission.ContainsKey(Privonex.MainSDK.V2.MyEnums.EProduct.H360Course))
                {
                    ResPermissions per = UserManager.CurrrentPermission[Privonex.MainSDK.V2.MyEnums.EProduct.H360Course];
                    BModel bm = new BModel();
                    // This row uses a fixed display name instead of the permission's PName; the
                    // rest matches the H360 row, including its logo.
                    bm.Name = "360导学版";
                    bm.DateRange = GetDateRangeString(per.BDate) + " —— " + GetDateRangeString(per.EDate);
                    bm.Version = per.PerName;
                    bm.LogoSource = new BitmapImage(new Uri("/Content/image/BaseIconImage/360.png", UriKind.Relative));
                    bm.ProducType = Privonex.MainSDK.V2.MyEnums.EProduct.H360Course;
                    if (per.PerType == Privonex.MainSDK.EPerType.Test || bm.Version.Equals("永久版"))
                    {
                        bm.State = "永久有效";
                        bm.PermissionLogo = new BitmapImage(new Uri("/Content/image/BaseIconImage/Loading.png", UriKind.Relative));
                    }
                    else if (per.CDate.Date > per.EDate.Date)
                    {
                        bm.State = "已到期";
                        bm.PermissionLogo = new BitmapImage(new Uri("/Content/image/BaseIconImage/EndPermissions.png", UriKind.Relative));
                    }
                    else
                    {
                        bm.State = "已到期";
                        bm.PermissionLogo = null;
                    }
                    BModels.Add(bm);
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as Equals on a null PerName, ends the rebuild early and is
                // logged; rows added before it stay in BModels and on screen.
                Logging.AppLogger.Log.Print.Error("PurchaseOrRenew-数据解析", ex);
            }
        }
    }
}
