/*
 * Shows a popup that lists the user's permission for up to four products, one row each with name,
 * validity range, version, logo and status badge. Each row's pay button opens either a payment
 * window or a help document. On load the window fills the header labels from the permission of the
 * configured product type. LoadData then rebuilds the shared LinkModelList from
 * UserManager.CurrrentPermission, and the list view is bound to that collection. A successful
 * payment calls LoadData again, which refills the same collection in place so the bound list
 * refreshes.
 */
using Privonex.MainSDK;
using Privonex.MainSDK.Models;
using Privonex.MainSDK.V2.MyEnums;
using Pro.Common;
using Editor.Domain.Common;
using Pro.ExControls.Windows;
using Pro.ReportShenmaClient.Config;
using Pro.ReportShenmaClient.Manager;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Pro.ReportShenmaClient.ProSystem
{
    /// <summary>
    /// 续费界面
    /// </summary>
    public partial class PurchaseOrRenew : PopupWindow
    {
        /// <summary>
        /// Row source for ListView_Product; it is created once and only cleared and refilled, so
        /// the ItemsSource set on load stays bound and sees each reload.
        /// </summary>
        ObservableCollection<BModel> LinkModelList = new ObservableCollection<BModel>();
        public PurchaseOrRenew(): base()
        {
            this.InitializeComponent();
            this.Loaded += PurchaseOrRenew_Loaded;
        }


        void PurchaseOrRenew_Loaded(object sender, RoutedEventArgs e)
        {
            // This assignment is overwritten by both branches below, so it only remains if the
            // lookup that follows throws.
            Label_ProductName.Content = ProductConfig.ProductName;
            // With a permission for ProductConfig.ProductType the labels show its PName and
            // PerName; without one the name comes from GetAttachBinderData on the product type and
            // the version label is collapsed.
            if (Manager.UserManager.CurrrentPermission.ContainsKey(ProductConfig.ProductType))
            {
                var permission = Manager.UserManager.CurrrentPermission[ProductConfig.ProductType];
                Label_ProductName.Content = permission.PName;
                Label_Version.Content = permission.PerName;
            }
            else
            {
                Label_ProductName.Content = ProductConfig.ProductType.GetAttachBinderData();
                Label_Version.Visibility = Visibility.Collapsed;
            }

            // LoadData runs before the collection is bound; because it is an ObservableCollection,
            // later reloads still reach the view.
            LoadData();

            this.ListView_Product.ItemsSource = LinkModelList;
        }

        /// <summary>
        /// Pay button handler for a row: the button's DataContext is the row's BModel. Only
        /// ZhiEGreatSanrd opens the payment window, and only its true result triggers a reload;
        /// every other product opens the help PDF under Help/ and leaves the list unchanged. A
        /// DataContext that is not a BModel does nothing, and any exception is logged rather than
        /// shown.
        /// </summary>
        private void btnPay_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                BModel data = (sender as Button).DataContext as BModel;
                bool updated = false;
                if (data != null)
                {
                    switch (data.ProducType)
                    {
                        case EProduct.ZhiEGreatSanrd:
                            updated = PaymentManager.ShowReportPaymentWindow();
                            break;
                        default:
                            FileManager.OpenFilePath(string.Format("Help/{0}", "唐软搜索智投续费方式.pdf"));
                            break;
                    }
                }
                if (updated == true)
                {
                    LoadData();
                }
            }
            catch (Exception ex)
            {
                LogHelpers.AppLogger.Log.Print.Error("打开续费界面失败", ex);
            }
        }

        /// <summary>
        /// Formats one end of DateRange: only a date whose day is strictly after 2000-01-01 is
        /// printed as yyyy-MM-dd, while that day itself, anything earlier and a default DateTime
        /// (year 1) all give "-无-". The time of day is dropped before comparing, so 2000-01-01 at
        /// any hour still counts as empty.
        /// </summary>
        string GetDate(DateTime dt)
        {
            DateTime NullInitDate = new DateTime(2000, 1, 1);
            if (DateTime.Compare(dt.Date, NullInitDate) == 1)
            {
                return dt.ToString("yyyy-MM-dd");
            }
            return "-无-";
        }

        /// <summary>
        /// Rebuilds LinkModelList from UserManager.CurrrentPermission by checking four fixed
        /// product keys in a set order (AjPlatform, PlatformShenma, ZhiEGreatSanrd, CodingDaHual)
        /// and adding one row per key present, so the list holds zero to four rows in that order.
        /// Each block fills name, DateRange as GetDate(BDate) + "-" + GetDate(EDate), version from
        /// PerName, a product-specific logo, and the product type that btnPay_Click switches on.
        /// </summary>
        void LoadData()
        {
            try
            {
                // Clearing first keeps repeated loads from duplicating rows; if a later step
                // throws, the rows added before it remain and the error is only logged.
                LinkModelList.Clear();

                if (UserManager.CurrrentPermission.ContainsKey(EProduct.AjPlatform))
                {
                    var pm = UserManager.CurrrentPermission[EProduct.AjPlatform];
                    BModel item = new BModel();
                    item.Name = pm.PName;
                    item.DateRange = GetDate(pm.BDate) + "-" + GetDate(pm.EDate);
                    item.Version = pm.PerName;
                    item.LogoSource = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(@"/ReportShenmaClient;component/Assets/001.png", System.UriKind.Relative));
                    item.ProducType = EProduct.AjPlatform;

                    // The trial test is checked before the date test, so a trial permission whose
                    // CDate is past EDate still shows as trial. The expired badge needs CDate's
                    // day to be strictly after EDate's day; on the same day or earlier the else
                    // branch sets the same state text but no badge.
                    if (pm.PerType == EPerType.Probation || item.Version.Equals("试用版"))
                    {
                        item.State = "试用中";
                        item.PermissionLogo = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(@"/ReportShenmaClient;component/Assets/20201207_5.png", System.UriKind.Relative));
                    }
                    else if (pm.CDate.Date > pm.EDate.Date)
                    {
                        item.State = "已到期";
                        item.PermissionLogo = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(@"/ReportShenmaClient;component/Assets/yiguoqi.png", System.UriKind.Relative));
                    }
                    else
                    {
                        item.State = "已到期";
                        item.PermissionLogo = null;
                    }
                    LinkModelList.Add(item);
                }

                if (UserManager.CurrrentPermission.ContainsKey(EProduct.PlatformShenma))
                {
                    var pm = UserManager.CurrrentPermission[EProduct.PlatformShenma];
                    BModel item = new BModel();
                    item.Name = pm.PName;
                    item.DateRange = GetDate(pm.BDate) + "-" + GetDate(pm.EDate);
                    item.Version = pm.PerName;
                    item.LogoSource = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(@"/ReportShenmaClient;component/Assets/002.png", System.UriKind.Relative));
                    item.ProducType = EProduct.PlatformShenma;

                    if (pm.PerType == EPerType.Probation || item.Version.Equals("试用版"))
                    {
                        item.State = "试用中";
                        item.PermissionLogo = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(@"/ReportShenmaClient;component/Assets/20201207_5.png", System.UriKind.Relative));
                    }
                    else if (pm.CDate.Date > pm.EDate.Date)
                    {
                        item.State = "已到期";
                        item.PermissionLogo = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(@"/ReportShenmaClient;component/Assets/yiguoqi.png", System.UriKind.Relative));
                    }
                    else
                    {
                        item.State = "已到期";
                        item.PermissionLogo = null;
                    }
                    LinkModelList.Add(item);
                }

                if (UserManager.CurrrentPermission.ContainsKey(EProduct.ZhiEGreatSanrd))
                {
                    var pm = UserManager.CurrrentPermission[EProduct.ZhiEGreatSanrd];
                    BModel item = new BModel();
                    item.Name = pm.PName;
                    item.DateRange = GetDate(pm.BDate) + "-" + GetDate(pm.EDate);
                    item.Version = pm.PerName;
                    item.LogoSource = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(@"/ReportShenmaClient;component/Assets/003.png", System.UriKind.Relative));
                    item.ProducType = EProduct.ZhiEGreatSanrd;

                    // Unlike the other three products, this one also counts pm.UT equal to
                    // EUserType.企业 as trial, giving it the trial state and badge regardless of
                    // dates.
                    if (pm.PerType == EPerType.Probation || item.Version.Equals("试用版") || pm.UT == EUserType.企业)
                    {
                        item.State = "试用中";
                        item.PermissionLogo = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(@"/ReportShenmaClient;component/Assets/20201207_5.png", System.UriKind.Relative));
                    }
                    else if (pm.CDate.Date > pm.EDate.Date)
                    {
                        item.State = "已到期";
                        item.PermissionLogo = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(@"/ReportShenmaClient;component/Assets/yiguoqi.png", System.UriKind.Relative));
                    }
                    else
                    {
                        item.State = "已到期";
                        item.PermissionLogo = null;
                    }
                    LinkModelList.Add(item);
                }

                if (UserManager.CurrrentPermission.ContainsKey(EProduct.CodingDaHual))
                {
                    var pm = UserManager.CurrrentPermission[EProduct.CodingDaHual];
                    BModel item = new BModel();
                    // This product's row name is a fixed string rather than pm.PName, unlike the
                    // other three blocks.
                    item.Name = "关键词引擎";
                    item.DateRange = GetDate(pm.BDate) + "-" + GetDate(pm.EDate);
                    item.Version = pm.PerName;
                    item.LogoSource = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(@"/ReportShenmaClient;component/Assets/004.png", System.UriKind.Relative));
                    item.ProducType = EProduct.CodingDaHual;

                    if (pm.PerType == EPerType.Probation || item.Version.Equals("试用版"))
                    {
                        item.State = "试用中";
                        item.PermissionLogo = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(@"/ReportShenmaClient;component/Assets/20201207_5.png", System.UriKind.Relative));
                    }
                    else if (pm.CDate.Date > pm.EDate.Date)
                    {
                        item.State = "已到期";
                        item.PermissionLogo = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(@"/ReportShenmaClient;component/Assets/yiguoqi.png", System.UriKind.Relative));
                    }
                    else
                    {
                        item.State = "已到期";
                        item.PermissionLogo = null;
                    }
                    LinkModelList.Add(item);
                }

            }
            catch (Exception ex)
            {
                LogHelpers.AppLogger.Log.Print.Error("加载用户权限失败", ex);
            }
        }

        /// <summary>
        /// Row view model for the product list; every setter stores the value and raises
        /// PropertyChanged with the property's name, even when the value is unchanged, so a bound
        /// cell updates whenever a property is reassigned.
        /// </summary>
        public class BModel : INotifyPropertyChanged
        {
            public event PropertyChangedEventHandler PropertyChanged;
            void NotifyPropertyChanged(String info)
            {
                // The null check skips raising the event when no handler is attached to the row.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(info));
                }
            }

            string _Name;
            public string Name
            {
                get
                {
                    return _Name;
                }
                set
                {
                    _Name = value;
                    NotifyPropertyChanged("Name");
                }
            }

            string _Version;
            public string Version
            {
                get
                {
                    return _Version;
                }
                set
                {
                    _Version = value;
                    NotifyPropertyChanged("Version");
                }
            }


            string _DateRange;
            public string DateRange
            {
                get
                {
                    return _DateRange;
                }
                set
                {
                    _DateRange = value;
                    NotifyPropertyChanged("DateRange");
                }
            }


            string _State;
            public string State
            {
                get
                {
                    return _State;
                }
                set
                {
                    _State = value;
                    NotifyPropertyChanged("State");
                }
            }


            EProduct _ProducType;
            public EProduct ProducType
            {
                get
                {
                    return _ProducType;
                }
                set
                {
                    _ProducType = value;
                    NotifyPropertyChanged("ProducType");

                }

            }


            System.Windows.Media.Imaging.BitmapImage _LogoSource;
            public System.Windows.Media.Imaging.BitmapImage LogoSource
            {
                get
                {
                    return _LogoSource;
                }
                set
                {
                    _LogoSource = value;
                    NotifyPropertyChanged("LogoSource");
                }
            }

            System.Windows.Media.Imaging.BitmapImage _PermissionLogo;
            public System.Windows.Media.Imaging.BitmapImage PermissionLogo
            {
                get
                {
                    return _PermissionLogo;
                }
                set
                {
                    _PermissionLogo = value;
                    NotifyPropertyChanged("PermissionLogo");
                }
            }

            string _Remark;
            public string Remark
            {
                get
                {
                    return _Remark;
                }
                set
                {
                    _Remark = value;
                    NotifyPropertyChanged("Remark");
                }
            }
        }
    }
}
