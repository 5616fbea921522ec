/*
 * Declares the sublink report type, adding no members to its base.
 */
namespace Editor.Domain.EditorDB
{
    public class MMobileShortSublinksRpt : JW_MobileShortSublinksRpt
    {

    }
}
