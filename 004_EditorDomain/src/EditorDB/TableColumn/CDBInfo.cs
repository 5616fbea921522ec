/*
 * Names two columns, Version and LastUpdateTime, as constants equal to their identifiers.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CDBInfo
    {
        public const string Version = "Version";
        public const string LastUpdateTime = "LastUpdateTime";
    }
}
