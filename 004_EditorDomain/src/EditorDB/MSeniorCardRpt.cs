/*
 * Subclasses JW_SeniorCardRpt, adding only an explicit public parameterless constructor and no
 * members.
 */
namespace Editor.Domain.EditorDB
{
    public class MSeniorCardRpt : JW_SeniorCardRpt
    {
        public MSeniorCardRpt() { }
    }
}
