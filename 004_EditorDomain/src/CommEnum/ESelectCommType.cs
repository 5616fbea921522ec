/*
 * Three unlabelled choices with implicit values Lite 0, Default 1, Full 2.
 */
namespace Editor.Domain.CommEnum
{
    public enum ESelectCommType
    {
        Lite,
        Default,
        Full
    }
}
