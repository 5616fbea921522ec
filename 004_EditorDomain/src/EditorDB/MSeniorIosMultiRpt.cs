/*
 * Domain class over JW_SeniorIosMultiRpt that adds no members of its own.
 */
namespace Editor.Domain.EditorDB
{
    public class MSeniorIosMultiRpt : JW_SeniorIosMultiRpt
    {
    }
}
