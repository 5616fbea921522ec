/*
 * Explicit values 0 to 3 pin each operation's number against reordering.
 */
namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// URL操作枚举
    /// </summary>
    public enum EURLEditOpt
    {
        URL = 0,
        Append = 1,
        Parameter = 2,
        Delete = 3
    }
}
