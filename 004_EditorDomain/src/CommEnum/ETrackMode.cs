namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// The tracking parameter's mode, the second value of DafaultValueConfig.DefaultXLPara
    /// (1 and 2, as the other pieces pass them for the PC and the mobile parameter).
    /// </summary>
    public enum ETrackMode
    {
        Track = 1,
        Untrack = 2,
    }
}
