namespace Pro.ExControls.UserControls.Filter
{
    /// <summary>
    /// 筛选项: a value the header filter offers or returns, with its display text.
    /// </summary>
    public class FilterItem
    {
        public FilterItem()
        {
        }

        public FilterItem(object aText, object aValue)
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

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsChecked { get; set; }

        public override string ToString()
        {
            return Text == null ? string.Empty : Text.ToString();
        }
    }
}
