using System.Windows;

namespace Report.ExControls.Windows.MultiLanguage
{
    /// <summary>
    /// 多语言文本
    /// </summary>
    public static class Language
    {
        /// <summary>
        /// The text that the application's resources hold under the key (a string resource); the
        /// key itself when there is none.
        /// </summary>
        public static string GetMultiLanguageText(string aKey)
        {
            string text = Application.Current != null ? Application.Current.TryFindResource(aKey) as string : null;
            return text ?? aKey;
        }
    }
}
