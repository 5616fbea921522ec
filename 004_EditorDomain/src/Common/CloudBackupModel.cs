namespace Editor.Domain.Common
{
    /// <summary>
    /// 云备份信息
    /// </summary>
    public class CloudBackupModel
    {
        /// <summary>
        /// 备份文件的下载地址
        /// </summary>
        public string DownloadPath { get; set; }
    }
}
