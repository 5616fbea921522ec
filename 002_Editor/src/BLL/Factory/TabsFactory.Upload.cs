using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;

namespace Editor.BLL.Factory
{
    public static partial class TabsFactory
    {
        /// <summary>
        /// 上传后刷新关键词的标签 (the upload calls it for each keyword added online; no piece held it):
        /// the tags that hold the keyword as added locally (KeywordUUIDs) hold it by its online id
        /// (KeywordIDs) from now on.
        /// </summary>
        public static void RefreshKeyword(DBKey aKey, long aUUID, long aID, long aPlanUUID, DbConnection aConn)
        {
            foreach (MTabs tab in GetAllTabs(aKey))
            {
                List<long> uuids = ReadKeywordUUIDs(aConn, tab.UUID);
                if (!uuids.Remove(aUUID))
                {
                    continue;
                }
                SaveKeywordUUIDs(aConn, tab.UUID, uuids);
                tab.KeywordIDs = string.IsNullOrEmpty(tab.KeywordIDs) ? aID.ToString() : tab.KeywordIDs + "," + aID;
                using (DbCommand comm = tabsDal.GetUpdateCommand(aConn, tab.UUID, CTabs.KeywordIDs))
                {
                    tabsDal.SetParameter(comm, tab, CTabs.KeywordIDs);
                    tabsDal.ExecuteNonQuery(comm);
                }
            }
        }
    }
}
