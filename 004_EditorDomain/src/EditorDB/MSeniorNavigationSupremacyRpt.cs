/*
 * Subclasses JW_SeniorNavigationSupremacyRpt, adding only an explicit public parameterless
 * constructor and no members.
 */
namespace Editor.Domain.EditorDB
{
    public class MSeniorNavigationSupremacyRpt : JW_SeniorNavigationSupremacyRpt
    {
        public MSeniorNavigationSupremacyRpt() { }
    }
}
