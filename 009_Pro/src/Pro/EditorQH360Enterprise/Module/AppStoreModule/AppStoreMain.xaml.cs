/*
 * Builds the app-center view: a tab control with an "all apps" tab plus one tab per platform key
 * in MianManager.MApps.AppDic, and an advertisement strip in adGrid. The constructor calls
 * InitStore, which waits for the app data to report IsComplete and then queues LoadStore on the
 * dispatcher at Background priority. LoadStore puts a cached StorCenterControl into each tab,
 * taken from StorCenterControl.GetInstantiation by platform key, with 9999 used for the all-apps
 * tab. A selection change turns the selected tab's Tag into a tracking code for
 * EditorTrackingManager.Click. The ad callback paints adGrid with the colour of the ad image's
 * top-left pixel.
 */
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Privonex.AdSDK;
using Privonex.MainSDK.V2.MyEnums;
using Jw.Common;
using Pro.EditorQH360Enterprise.Manager;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using EProduct = Privonex.MainSDK.V2.MyEnums.EProduct;

namespace Pro.EditorQH360Enterprise.Module.AppStoreModule
{
    /// <summary>
    /// 应用中心展示界面
    /// </summary>
    public partial class AppStoreMain : UserControl
    {
        #region 构造函数
        /// <summary>
        /// 初始化对象 
        /// </summary>
        public AppStoreMain()
        {
            InitializeComponent();

            InitStore();

            InitAdControl();

            TabControl_AppStor.SelectionChanged += new SelectionChangedEventHandler(TabControl_StorCenter_SelectionChanged);
        }
        #endregion

        private Dictionary<int, List<MProduct>> _specifiedProductList = new Dictionary<int, List<MProduct>>() 
        { 
           {
                10,
                new List<MProduct>()
                { 
                    new MProduct()
                    {                        
                        AppName = "云桌面(公测)",
                        AppType = EProduct.EProduct_CloudDesktop,
                        AppIcon = new BitmapImage(new Uri(@"/Pro.EditorQH360Enterprise;component/Image/AppIcon/CloudDesktop_Icon.png",UriKind.Relative))
                    }
                }
            },
            { 
                0,
                new List<MProduct>()
                {
                    new MProduct()
                    {
                        AppName = "竞价客户端",
                        AppType = EProduct.EProduct_SEM,
                        AppIcon = new BitmapImage(new Uri(@"/Pro.EditorQH360Enterprise;component/Image/AppIcon/new_sem.png", UriKind.Relative))
                    },
                    
                    new MProduct()
                    {
                        AppName = "广告机",
                        AppType = EProduct.EProduct_GGJ,
                        AppIcon = new BitmapImage(new Uri(@"/Pro.EditorQH360Enterprise;component/Image/AppIcon/GGJ_Icon.png", UriKind.Relative))
                    }
                }
            },
            { 
                1,
                new List<MProduct>()
                {
                    new MProduct()
                    {
                        AppName = "多多豆",
                        AppType = EProduct.EProduct_DOU,
                        AppIcon = new BitmapImage(new Uri(@"Images/icon_programs_duoyidou.png",UriKind.Relative))
                    },
                    new MProduct()
                    {
                        AppName = "数据监测",
                        AppType = EProduct.EProduct_PDM,
                        AppIcon = new BitmapImage(new Uri(@"/Pro.EditorQH360Enterprise;component/Image/AppIcon/MonitorPage.png",UriKind.Relative))
                    },
                }
            },
            { 
                2,
                new List<MProduct>()
                {
                    new MProduct()
                    {
                        AppName = "客户通",
                        AppType = EProduct.EProduct_CRM,
                        AppIcon = new BitmapImage(new Uri(@"Images/icon_programs_kehutong.png",UriKind.Relative))
                    }
                }
            },
            {
                3,
                new List<MProduct>()
                {
                    new MProduct()
                    {
                        AppName = "认证工具",
                        AppType = EProduct.EProduct_CERTIFICATION,
                        AppIcon = new BitmapImage(new Uri(@"/Pro.EditorQH360Enterprise;component/Image/AppIcon/icon_programs_renzheng.png",UriKind.Relative))         
                    }
                }
            },
            { 
                11,
                new List<MProduct>()
                {
                    new MProduct()
                    {
                        AppName = "返现宝",
                        AppType = EProduct.EProduct_CASHBACK,
                        AppIcon = new BitmapImage(new Uri(@"/Pro.EditorQH360Enterprise;component/Image/AppIcon/fanxanbao.png",UriKind.Relative))     
                    }
                }
            }
        };

        #region 初始化
        /// <summary>
        /// 初始化应用中心,应用数据未加载完成时登记回调等待加载完成
        /// </summary>
        private void InitStore()
        {
            try
            {
                // The store can only be built from complete app data. Until then this method
                // stores itself in MianManager.InitStor and returns, so the tabs are built only by
                // a later call that finds MApps complete.
                if (null == MianManager.MApps || !MianManager.MApps.IsComplete)
                {
                    // The callback is registered only when the slot is empty, so a callback
                    // already stored there is not replaced.
                    if (null == MianManager.InitStor)
                    {
                        MianManager.InitStor = new Action(InitStore);
                    }
                    return;
                }
                // LoadStore is handed to InvokeHelper at Background priority rather than called
                // directly here.
                InvokeHelper.BeginInvoke(this, new Action(LoadStore), DispatcherPriority.Background);
            }
            catch (Exception aEx)
            {
                Diagnostics.AppLog.Log.Print.Error("初始化应用中心异常", aEx);
            }
        }

        /// <summary>
        /// 加载各平台的应用选项卡
        /// </summary>
        private void LoadStore()
        {
            // Clearing first means that running LoadStore again rebuilds the tabs instead of
            // appending a second set.
            TabControl_AppStor.Items.Clear();
            // 9999 is the cache key for the all-apps control and must stay distinct from every
            // platform key in AppDic.
            StorCenterControl aAllControl = StorCenterControl.GetInstantiation(9999);
            List<MProduct> aAllList = new List<MProduct>();
            // Union keeps items in first-seen order and drops any that compare equal under
            // MProduct's equality, so a product listed under two platforms appears once in the
            // all-apps tab.
            foreach (KeyValuePair<int, List<MProduct>> aPair in MianManager.MApps.AppDic)
            {
                if (aPair.Key != 10)
                {
                    aAllList = aAllList.Union(aPair.Value).ToList();
                }
            }
            // The first product of key 10 is put at the front of the list. For example, AppDic
            // {0:[A,B], 10:[C]} gives the all-apps list [C,A,B].
            if (MianManager.MApps.AppDic.ContainsKey(10))
            {
                aAllList.Insert(0, MianManager.MApps.AppDic[10][0]);
            }
            aAllControl.ProductList = aAllList;
            Grid aAllGrid = new Grid();
            aAllGrid.Background = System.Windows.Media.Brushes.Transparent;
            aAllGrid.Children.Add(aAllControl);
            TabItem aAllItem = new TabItem();
            aAllItem.Background = System.Windows.Media.Brushes.Transparent;
            aAllItem.Header = "全部应用";
            aAllItem.Content = aAllGrid;
            // This tag matches no case in TabControl_StorCenter_SelectionChanged, so selecting
            // this tab reports the default code 1001000.
            aAllItem.Tag = 9999;
            TabControl_AppStor.Items.Add(aAllItem);

            // Platform tabs are added after the all-apps tab, in the dictionary's enumeration
            // order.
            foreach (KeyValuePair<int, List<MProduct>> aPair in MianManager.MApps.AppDic)
            {
                List<MProduct> aList = new List<MProduct>();
                // aList refers to the same list object that is stored in AppDic, so the Insert
                // below also changes that stored list. The all-apps list was already copied by
                // Union/ToList and is not affected.
                aList = aPair.Value;
                // Key 10's own tab is skipped so its product is not inserted into its own list a
                // second time. With {0:[A,B], 10:[C]}, tab 0 shows [C,A,B] and tab 10 shows [C].
                if (aPair.Key != 10 && MianManager.MApps.AppDic.ContainsKey(10))
                {
                    aList.Insert(0, MianManager.MApps.AppDic[10][0]);
                }
                // Controls are cached per key, so a reload returns the same instance; setting its
                // ProductList to another list replaces the items it showed before.
                StorCenterControl aControl = StorCenterControl.GetInstantiation(aPair.Key);
                aControl.ProductList = aList;
                Grid aGrid = new Grid();
                aGrid.Children.Add(aControl);
                TabItem aItem = new TabItem();
                // Keys missing from GetNameTitle get an empty header.
                aItem.Header = GetNameTitle(aPair.Key);
                aItem.Content = aGrid;
                aItem.Tag = aPair.Key;
                TabControl_AppStor.Items.Add(aItem);
            }
        }

        #endregion

        /// <summary>
        /// 初始化广告
        /// </summary>
        private void InitAdControl()
        {
            try
            {
                AdControl aAdControl = new AdControl();
                // Each time the ad control supplies its current image, the strip's background is
                // set to match the image's edge colour.
                aAdControl.GetCurrentImage = (BitmapImage image)=> 
                {
                    try
                    {                       

                        Bitmap bit = ToBitmap(image);
                        // A null result means ToBitmap failed and already logged the error, so the
                        // previous background is kept.
                        if (null != bit)
                        {
                            // Only the top-left pixel (0,0) is sampled, including its alpha value.
                            System.Drawing.Color tempColor = bit.GetPixel(0, 0);
                            SolidColorBrush bgcolor = new SolidColorBrush(System.Windows.Media.Color.FromArgb(tempColor.A, tempColor.R, tempColor.G, tempColor.B));
                            adGrid.Background = bgcolor;
                        }
                    }
                    catch (Exception aEx)
                    {                        
                        Diagnostics.AppLog.Log.Print.Error("广告背景色设置异常", aEx);
                    }
                };
                // Fixed ad size and display slot ID that are passed to the ad control.
                aAdControl.AdWidth = 1248;
                aAdControl.AdHeight = 260;
                aAdControl.AdDisplayID = 101001006;
                adGrid.Children.Add(aAdControl);
            }
            catch (Exception aEx)
            {
                Diagnostics.AppLog.Log.Print.Error(aEx);
            }
        }


        #region 辅助方法
        /// <summary>
        /// 根据平台标识获得选项卡标题
        /// </summary>
        /// <param name="aKey">平台标识</param>
        /// <returns>选项卡标题</returns>
        private string GetNameTitle(int aKey)
        {
            // Maps a platform key to its tab header. Any key not listed here returns an empty
            // string.
            switch (aKey)
            {
                case 0:
                    return "Sem";
                case 1:
                    return "Dou";
                case 2:
                    return "Crm";
                case 3:
                    return "Certification";
                case 10:
                    return "CloudDesktop";
                case 11:
                    return "CashBack";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 选项卡切换事件
        /// </summary>
        private void TabControl_StorCenter_SelectionChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                // When nothing is selected, for example after LoadStore clears the items, the cast
                // gives null and reading Tag throws. The catch below then logs the error and
                // nothing is sent.
                TabItem aCurrentTabItem = (TabItem)TabControl_AppStor.SelectedItem;//获得当前选项卡
                int aCode = 9999;
                string aDescription = "";
                // Tag holds a boxed int, and the constant patterns match it by value. A non-int
                // tag or an unlisted key falls through with aCode still 9999.
                switch (aCurrentTabItem.Tag)
                {
                    case 0:
                        aCode = 1002000;
                        aDescription = "云办公";
                        break;
                    case 3:
                        aCode = 1003000;
                        aDescription = "认证工具";
                        break;
                    case 1:
                        aCode = 1004000;
                        aDescription = "SEM投放";
                        break;
                    case 2:
                        aCode = 1005000;
                        aDescription = "营销工具";
                        break;
                    case 11:
                        aCode = 1006000;
                        aDescription = "返现宝"; 
                        break;
                    case 10:
                        aCode = 1007000;
                        aDescription = "返现宝(旧)"; 
                        break;
                }
                // 9999 marks "no platform matched", which covers the all-apps tab. It is replaced
                // by the app-center code.
                if (aCode == 9999)
                {
                    aDescription = "应用中心";//默认选项卡
                    aCode = 1001000;
                }
                
                EditorTrackingManager.Click(EModuleCodeV2.Editor_AppStore,aCode,aDescription,"", true);
            }
            catch (Exception aEx)
            {
                Diagnostics.AppLog.Log.Print.Error("应用中心选项卡切换异常", aEx);
            }
        }

        #region 位图转换
        /// <summary>
        /// BitmapImage转换为Bitmap
        /// </summary>
        /// <param name="bitmapsource">BitmapImage</param>
        /// <returns></returns>
        private static Bitmap ToBitmap(BitmapSource bitmapsource)
        {
            try
            {
                using (System.IO.MemoryStream outStream = new System.IO.MemoryStream())
                {
                    // The WPF image is encoded to BMP in memory so that System.Drawing can decode
                    // it.
                    BitmapEncoder enc = new BmpBitmapEncoder();
                    enc.Frames.Add(BitmapFrame.Create(bitmapsource));
                    enc.Save(outStream);
                    // A Bitmap read from a stream needs that stream for its lifetime. Copying it
                    // into a new Bitmap makes the result independent of outStream, which is
                    // disposed when the using block ends.
                    return new Bitmap(new System.Drawing.Bitmap(outStream));
                }
            }
            catch (Exception aEx)
            {
                Diagnostics.AppLog.Log.Print.Error("广告图片读取异常", aEx);
                // Callers must handle null. The ad callback skips recolouring in that case.
                return null;
            }
        }
        #endregion

        #endregion
    }
}
