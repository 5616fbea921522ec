namespace Pro.EditorQH360Enterprise.Controls.Account.Model
{
    /// <summary>
    /// 帐户搜索标签
    /// </summary>
    public class AccountSearchModel
    {
        /// <summary>
        /// 搜索项目类型
        /// </summary>
        public AccountSearchItemType ItemType { get; set; }
        /// <summary>
        /// 搜索项目显示文本
        /// </summary>
        public string ItemText { get; set; }
        /// <summary>
        /// 删除项目ID
        /// </summary>
        public string Text { get; set; }
    }
}
