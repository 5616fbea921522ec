namespace Pro.EditorQH360Enterprise.Controls.Account
{
    /// <summary>
    /// 搜索类型下拉项: the text shown and its AccountSearchItemType value.
    /// </summary>
    public class AccountComboxItem
    {
        public string Text { get; set; }

        public int Value { get; set; }
    }
}
