using System.Data.Common;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;

namespace Editor.BLL.EditorDB
{
    public partial class BTabs
    {
        /// <summary>
        /// 导入标签: the imported keyword's tags (Tabs) are written to the stored keyword (aOld; the
        /// imported one itself when it was added, aOld null). A keyword imported without tags keeps its own.
        /// </summary>
        public static void UpdateTabs(TaskCommand aComm, DBKey aKey, DbConnection aConn, MKeyword aOld, MKeyword aNew)
        {
            if (aNew == null || aNew.Tabs == null)
            {
                return;
            }
            long uuid = aOld != null ? aOld.UUID : aNew.UUID;
            using (DbCommand comm = DalFactory.EditorDB.Keyword.GetUpdateCommand(aConn, uuid, CKeyword.Tabs))
            {
                DalFactory.EditorDB.Keyword.SetParameter(comm, aNew, CKeyword.Tabs);
                DalFactory.EditorDB.Keyword.SetParameter(comm, CKeyword.UUID, uuid);
                DalFactory.EditorDB.Keyword.ExecuteNonQuery(comm);
            }
        }
    }
}
