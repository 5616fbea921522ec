namespace Localization
{
    internal partial class LocalizedStrings
    {
        /// <summary>
        /// 资源使用的区域 (null: the current UI culture), read by every accessor.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
    }
}
