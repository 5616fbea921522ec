/*
 * Subclasses JW_SeniorSubChainRpt, adding only an explicit public parameterless constructor and no
 * members.
 */
namespace Editor.Domain.EditorDB
{
    public class MSeniorSubChainRpt : JW_SeniorSubChainRpt
    {
        public MSeniorSubChainRpt() { }
    }
}
