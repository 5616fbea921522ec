namespace Editor.BLL.CheckRank
{
    /// <summary>
    /// 本地文件名：the folder beside the program that keeps local settings, and the file in it that
    /// keeps the region IP data.
    /// </summary>
    public static class DoNames
    {
        public const string LocalConfig = "LocalConfig";
        public const string QHMKey = "QHMKey.ini";
    }
}
