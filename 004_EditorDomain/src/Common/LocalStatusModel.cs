namespace Editor.Domain.Common
{
    /// <summary>
    /// 本地校验状态：一列的一个错误（以JSON保存在LocalStatus列中）
    /// </summary>
    public class LocalStatusModel
    {
        /// <summary>
        /// 列名
        /// </summary>
        public string ColumnName { get; set; }

        /// <summary>
        /// 错误代码
        /// </summary>
        public long ErrorCode { get; set; }

        /// <summary>
        /// 来源（"ENGINE": the validation engine's; the guides' edits drop those before filing their own）
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// 说明
        /// </summary>
        public string Message { get; set; }

        public LocalStatusModel() { }

        public LocalStatusModel(string aColumnName, long aErrorCode, string aMessage)
        {
            ColumnName = aColumnName;
            ErrorCode = aErrorCode;
            Message = aMessage;
        }
    }
}
