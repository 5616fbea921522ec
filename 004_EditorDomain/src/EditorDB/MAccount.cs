namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 账户（JW_Account 表的一行）
    /// </summary>
    public class MAccount : JW_Account
    {
    }
}
