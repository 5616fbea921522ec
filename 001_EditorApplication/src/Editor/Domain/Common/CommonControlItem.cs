namespace Editor.Domain.Common
{
    /// <summary>
    /// 下拉/列表项: the text a control shows and the value behind it.
    /// </summary>
    public class CommonControlItem
    {
        public CommonControlItem()
        {
        }

        public CommonControlItem(object aText, object aValue)
        {
            Text = aText;
            Value = aValue;
        }

        /// <summary>
        /// 显示文字
        /// </summary>
        public object Text { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public object Value { get; set; }

        public override string ToString()
        {
            return Text == null ? string.Empty : Text.ToString();
        }
    }
}
