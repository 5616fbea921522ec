namespace Editor.Domain.Common.Upload
{
    /// <summary>
    /// 上传成功的一条数据
    /// </summary>
    public class UploadWorkSuccessItem
    {
        public long UUID { get; set; }

        public long ID { get; set; }

        public long PlanUUID { get; set; }

        public long PlanID { get; set; }

        public long GroupUUID { get; set; }

        public long GroupID { get; set; }

        /// <summary>
        /// 关键词的标签未绑定成功（新增后绑定标签前为 true）
        /// </summary>
        public bool TabsFail { get; set; }
    }
}
