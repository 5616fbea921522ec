
/*
 * Declares MAndroidRpt, a type that adds nothing to JW_AndroidRpt.
 */
namespace Editor.Domain.EditorDB
{
    public class MAndroidRpt:JW_AndroidRpt
    {
    }
}
