/*
 * Holds a tab's identifier, color and name as settable strings, with no validation or defaults.
 */
namespace Editor.Domain.EditorDB
{
    public class TabCustom
    {
        public string TabUUID { get; set; }
        public string TabColor { get; set; }
        public string TabName { get; set; }
    }
}
