namespace Editor.BLL
{
    /// <summary>
    /// 界面处理 (BGuides.WordDelete sends it through TaskCommand.UiSyn): the progress that an edit reports, in
    /// tenths of a percent.
    /// </summary>
    public static class DealUI
    {
        /// <summary>
        /// 当前进度（千分比）
        /// </summary>
        public static int Percent { get; private set; }

        /// <summary>
        /// 设置进度
        /// </summary>
        public static void SetPercent(object aPercent)
        {
            Percent = (int)aPercent;
        }
    }
}
