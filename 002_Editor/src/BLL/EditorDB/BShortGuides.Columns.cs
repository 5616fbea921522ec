namespace Editor.BLL.EditorDB
{
    public partial class BShortGuides
    {
        /// <summary>
        /// The column that Update and Delete by index filter on: the short guide's UUID
        /// </summary>
        public const string NSortIndex = "UUID";
    }
}
