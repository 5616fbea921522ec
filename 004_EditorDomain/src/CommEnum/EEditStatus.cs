namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 编辑状态 (the mark TreeEditStatusFactory.UpdateEditStatus records for an edited record; BGuides.PauseDefaultTrack)
    /// </summary>
    public enum EEditStatus
    {
        /// <summary>
        /// 已编辑
        /// </summary>
        Edited = 1,
    }
}
