namespace Pro.Common.Helper
{
    /// <summary>
    /// 推广链接（首页及报告用）: a sublink's id and description, as the sublink lookup by id
    /// gives it to the report download.
    /// </summary>
    public class CommonSublinkModel
    {
        public long SublinkID { get; set; }

        public string Description { get; set; }
    }
}
