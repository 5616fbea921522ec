namespace Pro.EditorQH360Enterprise.Common
{
    /// <summary>
    /// 提示语的键
    /// </summary>
    public enum ELanguageKey
    {
        NetError,
        ServerError,
        OprFail,
        OprFailQH,
        OprFailQH360Elect,
    }

    public class CommonHelper
    {
        /// <summary>
        /// The text of a key in the current language. The language tables are not part of the
        /// program's files, so the key itself is the text (as LogLang does).
        /// </summary>
        public static string GetNowLanguageById(ELanguageKey aKey)
        {
            return aKey.ToString();
        }
    }
}
