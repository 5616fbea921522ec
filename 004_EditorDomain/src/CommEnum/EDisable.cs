namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 禁用: the value of EditorConfig.IgnoreValidate that switches validation off (1, as the validators read it)
    /// </summary>
    public enum EDisable
    {
        Disable = 1,
    }
}
