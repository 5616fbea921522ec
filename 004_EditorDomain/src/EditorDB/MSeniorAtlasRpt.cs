/*
 * Subclasses JW_SeniorAtlasRpt, adding only an explicit public parameterless constructor and no
 * members.
 */
namespace Editor.Domain.EditorDB
{
    public class MSeniorAtlasRpt : JW_SeniorAtlasRpt
    {
        public MSeniorAtlasRpt() { }
    }
}
