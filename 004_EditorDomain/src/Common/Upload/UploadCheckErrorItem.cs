namespace Editor.Domain.Common.Upload
{
    /// <summary>
    /// 上传前检查发现的一条错误
    /// </summary>
    public class UploadCheckErrorItem
    {
        public long Code { get; set; }

        public string DataType { get; set; }

        public string Name { get; set; }

        public string Desc { get; set; }
    }
}
