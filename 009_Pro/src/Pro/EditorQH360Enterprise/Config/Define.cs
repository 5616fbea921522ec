namespace Pro.EditorQH360Enterprise.Config
{
    /// <summary>
    /// Fixed names of the 360 editor: its data folder under the program folder and the link that
    /// opens the official QQ group.
    /// </summary>
    public class Define
    {
        /// <summary>
        /// 数据目录 (under the program's base directory)
        /// </summary>
        public const string QH360Dir = "QH360";
        /// <summary>
        /// 官方QQ群链接: not in the first commit; left empty, so opening it fails and is logged.
        /// </summary>
        public static string LinkQQOffcialGroup = string.Empty;
    }
}
