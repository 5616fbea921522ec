namespace Editor.Domain.Common
{
    /// <summary>
    /// 文字批量编辑的结果：Result is true when the value changed, NewValue holds the new text.
    /// </summary>
    public class WordEditResult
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
