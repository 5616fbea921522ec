using Privonex.MainSDK.V2.MyEnums;

namespace Pro.EditorSogouEnterprise.Config
{
    /// <summary>
    /// Process-wide settings of the running product, held in static fields so every window reads
    /// the same values.
    /// </summary>
    public class ProductConfig
    {
        /// <summary>
        /// 运行的产品
        /// </summary>
        public static EProduct ExecProductType;
        /// <summary>
        /// 编辑器产品
        /// </summary>
        public static EProduct EditType;
        /// <summary>
        /// 推广平台
        /// </summary>
        public static EPlatform ProductPlatform = EPlatform.Sogou;
    }
}
