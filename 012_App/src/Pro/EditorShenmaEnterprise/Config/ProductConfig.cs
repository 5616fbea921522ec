using Privonex.MainSDK.V2.MyEnums;

namespace Pro.EditorShenmaEnterprise.Config
{
    /// <summary>
    /// Process-wide settings of the running product.
    /// </summary>
    public class ProductConfig
    {
        /// <summary>
        /// 运行的产品
        /// </summary>
        public static EProduct ExecProductType;
    }
}
