/*
 * Subclasses JW_SeniorIosMultiSupremacyRpt, adding only an explicit public parameterless
 * constructor and no members.
 */
namespace Editor.Domain.EditorDB
{
    public class MSeniorIosMultiSupremacyRpt : JW_SeniorIosMultiSupremacyRpt
    {
        public MSeniorIosMultiSupremacyRpt() { }
    }
}
