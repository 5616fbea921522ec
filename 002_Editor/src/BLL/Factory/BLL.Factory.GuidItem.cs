/*
 * A plain holder for two long identifiers, UUID and UUIDInDB.
 */
namespace Editor.BLL.Factory
{
    public class GuidItem
    {
        public long UUID;
        public long UUIDInDB;
    }
}
