namespace Editor.Domain.Common.Upload
{
    /// <summary>
    /// 上传失败的一条数据
    /// </summary>
    public class UploadWorkErrorItem
    {
        public long Uuid { get; set; }

        /// <summary>
        /// 错误代码
        /// </summary>
        public long Code { get; set; }

        /// <summary>
        /// 数据类型（显示文字）
        /// </summary>
        public string DataType { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 错误描述
        /// </summary>
        public string Desc { get; set; }
    }
}
