namespace Editor.Domain.Common
{
    /// <summary>
    /// URL批量编辑的结果：Result is true when the address changed, NewValue holds the new address.
    /// </summary>
    public class URLEditResult
    {
        /// <summary>
        /// 是否改变
        /// </summary>
        public bool Result { get; set; }

        /// <summary>
        /// 编辑后的值
        /// </summary>
        public string NewValue { get; set; }
    }
}
