namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 操作类型 (of an entry that BUDBSeries.UpdateLog records; BGuides.PauseDefaultTrack)
    /// </summary>
    public enum EOperate
    {
        /// <summary>
        /// 编辑
        /// </summary>
        Edit = 1,
    }
}
