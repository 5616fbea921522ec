namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 是否 (the conflict and repeat status values that BLinks sets on a new link: R0 = no)
    /// </summary>
    public enum YesOrNoEnum
    {
        R0 = 0,
    }
}
