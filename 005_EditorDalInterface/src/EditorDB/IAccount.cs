using System.Data.Common;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// Account 数据操作接口: the account row's upload command (UploadWorkHelper writes the account back
    /// after the platform took its change; no file held it).
    /// </summary>
    public interface IAccount : Basic.IBasic
    {
        DbCommand GetUploadUpdateCommand(DbConnection aConn, long aUuid);
    }
}
