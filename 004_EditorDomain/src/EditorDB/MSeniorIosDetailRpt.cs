/*
 * Domain class over JW_SeniorIosDetailRpt that adds no members of its own.
 */
namespace Editor.Domain.EditorDB
{
    public class MSeniorIosDetailRpt : JW_SeniorIosDetailRpt
    {

    }
}
