using System.Windows.Media.Imaging;
using Privonex.MainSDK.V2.MyEnums;

namespace Pro.EditorQH360Enterprise.Module
{
    /// <summary>
    /// 应用商品: one product of the app store.
    /// </summary>
    public class MProduct
    {
        public string AppName { get; set; }

        public EProduct AppType { get; set; }

        public BitmapImage AppIcon { get; set; }

        public byte[] AppIconByte { get; set; }
    }
}
