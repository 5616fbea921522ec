/*
 * Report-side highlight type adding no members to JW_HighlightRpt.
 */
namespace Editor.Domain.EditorDB
{
    public class MHighlightRpt : JW_HighlightRpt
    {

    }
}
