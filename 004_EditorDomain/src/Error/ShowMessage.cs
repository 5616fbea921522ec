namespace Editor.Domain.Error
{
    /// <summary>
    /// 提示信息代码：each value is its code in the language table (key error_code). The first
    /// commit holds neither these numbers nor the table, so they are numbered here from 9902031.
    /// </summary>
    public static class ShowMessage
    {
        /// <summary>
        /// 显示网址不支持 os.cn 域名
        /// </summary>
        public const long REC_UNSUPPORT_OSCN_DEMAIN_FOR_DATA = 9902031;

        /// <summary>
        /// 样式创意的目标网址错误
        /// </summary>
        public const long SENIORCSS_UI_TARGETURL = 9902032;
    }
}
