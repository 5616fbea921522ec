using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Pro.EditorQH360Enterprise.Module.AppStoreModule
{
    /// <summary>
    /// 应用商品项: one product of the app store, its icon over its name.
    /// </summary>
    public class AppItem : UserControl
    {
        private readonly Image Image_Icon = new Image() { Width = 64, Height = 64 };

        private readonly TextBlock TextBlock_Name = new TextBlock() { HorizontalAlignment = HorizontalAlignment.Center };

        private MProduct _ModelProduct;

        public AppItem()
        {
            StackPanel panel = new StackPanel() { Margin = new Thickness(8) };
            panel.Children.Add(Image_Icon);
            panel.Children.Add(TextBlock_Name);
            Content = panel;
        }

        public MProduct ModelProduct
        {
            get { return _ModelProduct; }
            set
            {
                _ModelProduct = value;
                TextBlock_Name.Text = value == null ? "" : value.AppName;
            }
        }

        public BitmapImage AppIconBit
        {
            get { return Image_Icon.Source as BitmapImage; }
            set { Image_Icon.Source = value; }
        }
    }
}
