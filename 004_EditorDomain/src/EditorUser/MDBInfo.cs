/*
 * Empty subclass of JW_DBInfo that adds no members, so it keeps its base's behavior unchanged.
 */
namespace Editor.Domain.EditorUser
{
    public class MDBInfo : JW_DBInfo
    {
    }
}
