/*
 * Domain class over JW_SeniorIosRpt that adds no members of its own.
 */
namespace Editor.Domain.EditorDB
{
    public class MSeniorIosRpt : JW_SeniorIosRpt
    {

    }
}
