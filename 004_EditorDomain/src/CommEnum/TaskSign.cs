namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// The task's mark that BWindows.Other's TaskExecute1/2/3 take (and do not read); no piece names its values.
    /// </summary>
    public enum TaskSign
    {
    }
}
