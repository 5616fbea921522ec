namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 本地校验状态：the status codes an editor edit files in LocalStatus for a column
    /// (加区域 / 去区域 markers on Regions; a column the editor left out of upload).
    /// </summary>
    public enum EValidationState
    {
        commRemoveRegion = 1,
        commAddRegion = 2,
        IgnoredByEditor = 3,
    }
}
