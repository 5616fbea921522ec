namespace Pro.EditorQH360Enterprise.Common
{
    /// <summary>
    /// 编辑器窗口: the names of the editor's notice windows, as the usage tracking and the payment
    /// window record where they were opened from.
    /// </summary>
    public static class EEditorWindows
    {
        public const string 会员推荐特权窗口 = "会员推荐特权窗口";
        public const string 试用期剩7天窗口 = "试用期剩7天窗口";
        public const string 试用期剩最后1天窗口 = "试用期剩最后1天窗口";
    }
}
