/*
 * Empty subclass of JW_User that adds no members, so it keeps its base's behavior unchanged.
 */
namespace Editor.Domain.EditorUser
{
    public class MUser : JW_User
    {
    }
}
