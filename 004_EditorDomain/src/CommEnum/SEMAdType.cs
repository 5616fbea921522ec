/*
 * Three ad kinds, TEXT, VIDEO and PICTURE, valued 0 to 2 implicitly.
 */
namespace Editor.Domain.CommEnum
{
    public enum SEMAdType
    {
        TEXT,
        VIDEO,
        PICTURE,
    }
}
