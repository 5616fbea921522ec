/*
 * Renders one platform's product list as AppItem tiles in WarpPanel_Panel. Instances can only be
 * created through GetInstantiation, which caches one control per integer key in a static
 * dictionary, so every caller that uses a given key gets the same control. Setting ProductList
 * fires the property-changed callback, which rebuilds the tiles from the new list and decodes each
 * product's icon from AppIconByte.
 */
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Pro.EditorQH360Enterprise.Manager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace Pro.EditorQH360Enterprise.Module.AppStoreModule
{
    /// <summary>
    /// 应用中心商品展示用户控件  用于展示某一平台的商品列表 
    /// </summary>
    public partial class StorCenterControl : UserControl
    {
        #region 设置厂文本属性 
        /// <summary>
        /// 设置厂文本属性  
        /// </summary>
        public List<MProduct> ProductList
        {
            // The property is stored as a dependency property. Its change callback runs only when
            // the new value differs from the old one, so assigning the same list instance again,
            // even after changing its contents, does not rebuild the tiles.
            get { return (List<MProduct>)GetValue(Prodcut_List_Property); }
            set { SetValue(Prodcut_List_Property, value); }
        }

        /// <summary>
        /// 设置厂文本属性  
        /// </summary>
        private static readonly DependencyProperty Prodcut_List_Property =
        DependencyProperty.Register(
            "ProductList",
            typeof(List<MProduct>),
            typeof(StorCenterControl), new PropertyMetadata(null, new PropertyChangedCallback(OnProdcut_List_PropertyChanged)));

        /// <summary>
        /// 各平台的控件实例
        /// </summary>
        private static Dictionary<int, StorCenterControl> ControlDic = new Dictionary<int, StorCenterControl>();

        /// <summary>
        /// 设置厂文本属性 更改通知  
        /// </summary>
        /// <param name="d">原对象</param>
        /// <param name="e">更改事件</param>
        private static void OnProdcut_List_PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                StorCenterControl aSender = d as StorCenterControl;
                if (null == aSender)
                {
                    return;
                }
                // A null or empty list returns before anything is cleared, so the tiles from the
                // previous list stay on screen.
                if (null == aSender.ProductList || aSender.ProductList.Count < 1)
                {
                    return;
                }


                // Clearing the panel before adding keeps the tiles matched to the current list
                // instead of adding to the old tiles.
                aSender.WarpPanel_Panel.Children.Clear();
                //循环设置应用商品数据  
                foreach (MProduct aProduct in aSender.ProductList)
                {
                    #region objc
                    AppItem aApp = new AppItem();
                    
                    aApp.ModelProduct = aProduct;
                    BitmapImage bmp = new BitmapImage();
                    bmp.BeginInit();
                    // If AppIconByte is null, the MemoryStream constructor throws. The catch then
                    // ends the loop, and tiles added before that product remain.
                    bmp.StreamSource = new System.IO.MemoryStream(aProduct.AppIconByte);
                    bmp.EndInit();
                    aApp.AppIconBit = bmp;
                    aSender.WarpPanel_Panel.Children.Add(aApp);
                    #endregion
                }
            }
            catch (Exception aEx)
            {
                Diagnostics.AppLog.Log.Print.Error("设置应用商品列表异常", aEx);
            }
        }
        #endregion

        #region 构造函数 
        /// <summary>
        /// 初始化对象  
        /// </summary>
        private StorCenterControl()
        {
            // The constructor is private, so instances can only be created through
            // GetInstantiation.
            InitializeComponent();
        }
        #endregion

        #region 获得实例化对象  
        /// <summary>
        /// 获得实例化对象 
        /// </summary>
        /// <param name="plat">平台标识</param>
        /// <returns></returns>
        public static StorCenterControl GetInstantiation(int plat)
        {
            try
            {
                // A control is created only the first time a key is requested. Later calls with
                // the same key return the cached instance.
                if (!ControlDic.Keys.Contains(plat))
                {
                    // The control is created inside InvokeHelper.Invoke at Normal priority, and
                    // the dictionary entry is written from inside that delegate.
                    InvokeHelper.Invoke(null, () =>
                    {
                        ControlDic[plat] = new StorCenterControl();
                    }, DispatcherPriority.Normal);
                }
                // If the delegate did not add the entry, this indexer throws KeyNotFoundException,
                // and the catch logs it and returns null.
                return ControlDic[plat];
            }
            catch (Exception aEx)
            {
                Diagnostics.AppLog.Log.Print.Error("获得应用中心控件实例异常", aEx);
                return null;
            }
        }
        #endregion
    }
}
