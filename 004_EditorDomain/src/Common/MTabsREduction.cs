namespace Editor.Domain.Common
{
    /// <summary>
    /// 标签还原：云端的一份标签备份（列表中的一项）
    /// </summary>
    public class MTabsREduction
    {
        /// <summary>
        /// 备份名称（云端文件的描述）
        /// </summary>
        public string BackUpName { get; set; }

        /// <summary>
        /// 备份ID（云端文件的fid）
        /// </summary>
        public string BackUpUUID { get; set; }

        /// <summary>
        /// 创建时间（云端文件给出的文本）
        /// </summary>
        public string CreatTime { get; set; }

        /// <summary>
        /// 名称的拼音首字母（大写），供搜索
        /// </summary>
        public string PinYin { get; set; }
    }
}
