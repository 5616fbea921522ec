namespace Editor.Domain.Common.Upload
{
    /// <summary>
    /// 上传成功的一条记录（写入IBoxDB，上传结束后写回账户数据库）
    /// </summary>
    public class UploadSaveIBoxDBItem
    {
        public long DbIndex { get; set; }

        public int UploadDataType { get; set; }

        public int TagType { get; set; }

        public long ID { get; set; }

        public long PlanUUID { get; set; }

        public long PlanID { get; set; }

        public long GroupUUID { get; set; }

        public long GroupID { get; set; }
    }
}
