/*
 * Three column names, ID, Name and IsImportant, spelled like their constants.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class COnlineTabs
    {

        public const string ID = "ID";

        public const string Name = "Name";

        public const string IsImportant = "IsImportant";
    }
}
