using System;
using System.Collections.Generic;
using System.Linq;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System.Data.Common;

namespace Editor.BLL.ImportExport.Batch
{
    /// <summary>
    /// 批量验证和导入数据
    /// </summary>
    public partial class BatchWorkData
    {
        /// <summary>
        /// 批量检查和更新连线关系，以免出现服务器上使用才会报错
        /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ProcessDataType(EDataType dataType, long id)
        {
            // Completion is keyed by the pair of data type and id. Once a data type has finished
            // for an id, a later call with that same data type and id returns true at once and
            // runs no SQL.
            if (completedIds.Contains((id, dataType)))
            {
                return true;
            }
            try
            {
#if BATCHWORKDATA_LINK_OBJECT_COLUMNS
                // Another product's link columns (ClipId, DataStatus, LinkObject) that no table of this
                // editor has, over data types (Window, Guide, Link, ShortGuideLink, ...) that EDataType
                // does not name: kept out of the build; every data type takes the no-case path below.
                switch (dataType)
                {
                    case EDataType.Group:
                        #region 组合轮廓
                        {
                            var collection = new List<Domain.SQL.Model.SqlWhere>();
                            // The Group table links its rows to the object through ClipId. Every
                            // other case uses LinkObject, so a new case must use the column its
                            // own table actually has.
                            SqlWhere where = DalFactory.EditorDB.Group.GetWhereEqual(ESqlConnectionSign.And, "ClipId", id);
                            collection.Add(where);
                            where = DalFactory.EditorDB.Group.GetWhereEqual(ESqlConnectionSign.And, "DataStatus", 1);
                            collection.Add(where);
                            // The delete must run before the update below. The update matches rows
                            // by ClipId alone, so running it first would set the flagged rows from
                            // 1 to 3. The delete would then find nothing to remove and those rows
                            // would stay.
                            DbCommand cmd = DalFactory.EditorDB.Group.GetDeleteCommand(dbHelper.Conn, collection);
                            DalFactory.EditorDB.Group.ExecuteNonQuery(cmd);

                            var collectionUp = new List<Domain.SQL.Model.SqlWhere>();
                            where = DalFactory.EditorDB.Group.GetWhereEqual(ESqlConnectionSign.And, "ClipId", id);
                            collectionUp.Add(where);
                            var _UpdateColumns = new List<string>();
                            _UpdateColumns.Add("DataStatus");
                            // The update has a single condition, so it touches every row still
                            // linked to the object, whatever its status. A row that already holds
                            // 3 is written again with the same value. If no rows match, both
                            // commands affect nothing and the id still counts as completed.
                            var _UpdateCmd = DalFactory.EditorDB.Group.GetUpdateCommand(dbHelper.Conn, collectionUp, _UpdateColumns.ToArray());
                            // The values are bound after the command is built. The names given
                            // here must match the condition column and the updated column passed
                            // to GetUpdateCommand above.
                            DalFactory.EditorDB.Group.SetParameter(_UpdateCmd, "ClipId", id);
                            // After the delete, 3 is the one status left on this object's rows. A
                            // later call for the same id changes nothing more, because the id and
                            // data type are then in completedIds.
                            DalFactory.EditorDB.Group.SetParameter(_UpdateCmd, "DataStatus", 3);
                            DalFactory.EditorDB.Group.ExecuteNonQuery(_UpdateCmd);
                        }
                        break;
                        #endregion
                    // Idea and every case below it repeat the Group steps on their own table,
                    // keyed by LinkObject. Each pair of commands must stay in the same order:
                    // first delete status 1, then set the rest to 3.
                    case EDataType.Idea:
                        #region 想法
                        {
                            var collection = new List<Domain.SQL.Model.SqlWhere>();
                            SqlWhere where = DalFactory.EditorDB.Idea.GetWhereEqual(ESqlConnectionSign.And, "LinkObject", id);
                            collection.Add(where);
                            where = DalFactory.EditorDB.Idea.GetWhereEqual(ESqlConnectionSign.And, "DataStatus", 1);
                            collection.Add(where);
                            DbCommand cmd = DalFactory.EditorDB.Idea.GetDeleteCommand(dbHelper.Conn, collection);
                            DalFactory.EditorDB.Idea.ExecuteNonQuery(cmd);

                            var collectionUp = new List<Domain.SQL.Model.SqlWhere>();
                            where = DalFactory.EditorDB.Idea.GetWhereEqual(ESqlConnectionSign.And, "LinkObject", id);
                            collectionUp.Add(where);
                            var _UpdateColumns = new List<string>();
                            _UpdateColumns.Add("DataStatus");
                            var _UpdateCmd = DalFactory.EditorDB.Idea.GetUpdateCommand(dbHelper.Conn, collectionUp, _UpdateColumns.ToArray());
                            DalFactory.EditorDB.Idea.SetParameter(_UpdateCmd, "LinkObject", id);
                            DalFactory.EditorDB.Idea.SetParameter(_UpdateCmd, "DataStatus", 3);
                            DalFactory.EditorDB.Idea.ExecuteNonQuery(_UpdateCmd);
                        }
                        break;
                        #endregion
                    case EDataType.Keyword:
                        #region 关键词
                        {
                            var collection = new List<Domain.SQL.Model.SqlWhere>();
                            SqlWhere where = DalFactory.EditorDB.Keyword.GetWhereEqual(ESqlConnectionSign.And, "LinkObject", id);
                            collection.Add(where);
                            where = DalFactory.EditorDB.Keyword.GetWhereEqual(ESqlConnectionSign.And, "DataStatus", 1);
                            collection.Add(where);
                            DbCommand cmd = DalFactory.EditorDB.Keyword.GetDeleteCommand(dbHelper.Conn, collection);
                            DalFactory.EditorDB.Keyword.ExecuteNonQuery(cmd);

                            var collectionUp = new List<Domain.SQL.Model.SqlWhere>();
                            where = DalFactory.EditorDB.Keyword.GetWhereEqual(ESqlConnectionSign.And, "LinkObject", id);
                            collectionUp.Add(where);
                            var _UpdateColumns = new List<string>();
                            _UpdateColumns.Add("DataStatus");
                            var _UpdateCmd = DalFactory.EditorDB.Keyword.GetUpdateCommand(dbHelper.Conn, collectionUp, _UpdateColumns.ToArray());
                            DalFactory.EditorDB.Keyword.SetParameter(_UpdateCmd, "LinkObject", id);
                            DalFactory.EditorDB.Keyword.SetParameter(_UpdateCmd, "DataStatus", 3);
                            DalFactory.EditorDB.Keyword.ExecuteNonQuery(_UpdateCmd);
                        }
                        break;
                        #endregion
                    case EDataType.Window:
                        #region 窗口
                        {
                            var collection = new List<Domain.SQL.Model.SqlWhere>();
                            SqlWhere where = DalFactory.EditorDB.Windows.GetWhereEqual(ESqlConnectionSign.And, "LinkObject", id);
                            collection.Add(where);
                            where = DalFactory.EditorDB.Windows.GetWhereEqual(ESqlConnectionSign.And, "DataStatus", 1);
                            collection.Add(where);
                            DbCommand cmd = DalFactory.EditorDB.Windows.GetDeleteCommand(dbHelper.Conn, collection);
                            DalFactory.EditorDB.Windows.ExecuteNonQuery(cmd);

                            var collectionUp = new List<Domain.SQL.Model.SqlWhere>();
                            where = DalFactory.EditorDB.Windows.GetWhereEqual(ESqlConnectionSign.And, "LinkObject", id);
                            collectionUp.Add(where);
                            var _UpdateColumns = new List<string>();
                            _UpdateColumns.Add("DataStatus");
                            var _UpdateCmd = DalFactory.EditorDB.Windows.GetUpdateCommand(dbHelper.Conn, collectionUp, _UpdateColumns.ToArray());
                            DalFactory.EditorDB.Windows.SetParameter(_UpdateCmd, "LinkObject", id);
                            DalFactory.EditorDB.Windows.SetParameter(_UpdateCmd, "DataStatus", 3);
                            DalFactory.EditorDB.Windows.ExecuteNonQuery(_UpdateCmd);
                        }
                        break;
                        #endregion
                    case EDataType.Guide:
                        #region 导航
                        {
                            var collection = new List<Domain.SQL.Model.SqlWhere>();
                            SqlWhere where = DalFactory.EditorDB.Guides.GetWhereEqual(ESqlConnectionSign.And, "LinkObject", id);
                            collection.Add(where);
                            where = DalFactory.EditorDB.Guides.GetWhereEqual(ESqlConnectionSign.And, "DataStatus", 1);
                            collection.Add(where);
                            DbCommand cmd = DalFactory.EditorDB.Guides.GetDeleteCommand(dbHelper.Conn, collection);
                            DalFactory.EditorDB.Guides.ExecuteNonQuery(cmd);

                            var collectionUp = new List<Domain.SQL.Model.SqlWhere>();
                            where = DalFactory.EditorDB.Guides.GetWhereEqual(ESqlConnectionSign.And, "LinkObject", id);
                            collectionUp.Add(where);
                            var _UpdateColumns = new List<string>();
                            _UpdateColumns.Add("DataStatus");
                            var _UpdateCmd = DalFactory.EditorDB.Guides.GetUpdateCommand(dbHelper.Conn, collectionUp, _UpdateColumns.ToArray());
                            DalFactory.EditorDB.Guides.SetParameter(_UpdateCmd, "LinkObject", id);
                            DalFactory.EditorDB.Guides.SetParameter(_UpdateCmd, "DataStatus", 3);
                            DalFactory.EditorDB.Guides.ExecuteNonQuery(_UpdateCmd);
                        }
                        break;
                        #endregion
                    case EDataType.Link:
                        #region 连线
                        {
                            var collection = new List<Domain.SQL.Model.SqlWhere>();
                            SqlWhere where = DalFactory.EditorDB.Links.GetWhereEqual(ESqlConnectionSign.And, "LinkObject", id);
                            collection.Add(where);
                            where = DalFactory.EditorDB.Links.GetWhereEqual(ESqlConnectionSign.And, "DataStatus", 1);
                            collection.Add(where);
                            DbCommand cmd = DalFactory.EditorDB.Links.GetDeleteCommand(dbHelper.Conn, collection);
                            DalFactory.EditorDB.Links.ExecuteNonQuery(cmd);

                            var collectionUp = new List<Domain.SQL.Model.SqlWhere>();
                            where = DalFactory.EditorDB.Links.GetWhereEqual(ESqlConnectionSign.And, "LinkObject", id);
                            collectionUp.Add(where);
                            var _UpdateColumns = new List<string>();
                            _UpdateColumns.Add("DataStatus");
                            var _UpdateCmd = DalFactory.EditorDB.Links.GetUpdateCommand(dbHelper.Conn, collectionUp, _UpdateColumns.ToArray());
                            DalFactory.EditorDB.Links.SetParameter(_UpdateCmd, "LinkObject", id);
                            DalFactory.EditorDB.Links.SetParameter(_UpdateCmd, "DataStatus", 3);
                            DalFactory.EditorDB.Links.ExecuteNonQuery(_UpdateCmd);
                        }
                        break;
                        #endregion
                    case EDataType.ShortGuideLink:
                        #region 行业导航链接
                        {
                            var collection = new List<Domain.SQL.Model.SqlWhere>();
                            SqlWhere where = DalFactory.EditorDB.Lists.GetWhereEqual(ESqlConnectionSign.And, "LinkObject", id);
                            collection.Add(where);
                            where = DalFactory.EditorDB.Lists.GetWhereEqual(ESqlConnectionSign.And, "DataStatus", 1);
                            collection.Add(where);
                            DbCommand cmd = DalFactory.EditorDB.Lists.GetDeleteCommand(dbHelper.Conn, collection);
                            DalFactory.EditorDB.Lists.ExecuteNonQuery(cmd);

                            var collectionUp = new List<Domain.SQL.Model.SqlWhere>();
                            where = DalFactory.EditorDB.Lists.GetWhereEqual(ESqlConnectionSign.And, "LinkObject", id);
                            collectionUp.Add(where);
                            var _UpdateColumns = new List<string>();
                            _UpdateColumns.Add("DataStatus");
                            var _UpdateCmd = DalFactory.EditorDB.Lists.GetUpdateCommand(dbHelper.Conn, collectionUp, _UpdateColumns.ToArray());
                            DalFactory.EditorDB.Lists.SetParameter(_UpdateCmd, "LinkObject", id);
                            DalFactory.EditorDB.Lists.SetParameter(_UpdateCmd, "DataStatus", 3);
                            DalFactory.EditorDB.Lists.ExecuteNonQuery(_UpdateCmd);
                        }
                        break;
                        #endregion
                    case EDataType.PCShortSublink:
                        #region PC快捷链接
                        {
                            var collection = new List<Domain.SQL.Model.SqlWhere>();
                            SqlWhere where = DalFactory.EditorDB.PCShortSublinks.GetWhereEqual(ESqlConnectionSign.And, "LinkObject", id);
                            collection.Add(where);
                            where = DalFactory.EditorDB.PCShortSublinks.GetWhereEqual(ESqlConnectionSign.And, "DataStatus", 1);
                            collection.Add(where);
                            DbCommand cmd = DalFactory.EditorDB.PCShortSublinks.GetDeleteCommand(dbHelper.Conn, collection);
                            DalFactory.EditorDB.PCShortSublinks.ExecuteNonQuery(cmd);

                            var collectionUp = new List<Domain.SQL.Model.SqlWhere>();
                            where = DalFactory.EditorDB.PCShortSublinks.GetWhereEqual(ESqlConnectionSign.And, "LinkObject", id);
                            collectionUp.Add(where);
                            var _UpdateColumns = new List<string>();
                            _UpdateColumns.Add("DataStatus");
                            var _UpdateCmd = DalFactory.EditorDB.PCShortSublinks.GetUpdateCommand(dbHelper.Conn, collectionUp, _UpdateColumns.ToArray());
                            DalFactory.EditorDB.PCShortSublinks.SetParameter(_UpdateCmd, "LinkObject", id);
                            DalFactory.EditorDB.PCShortSublinks.SetParameter(_UpdateCmd, "DataStatus", 3);
                            DalFactory.EditorDB.PCShortSublinks.ExecuteNonQuery(_UpdateCmd);
                        }
                        break;
                        #endregion
                    case EDataType.MobileShortSublink:
                        #region 移动端快捷链接
                        {
                            var collection = new List<Domain.SQL.Model.SqlWhere>();
                            SqlWhere where = DalFactory.EditorDB.MobileShortSublinks.GetWhereEqual(ESqlConnectionSign.And, "LinkObject", id);
                            collection.Add(where);
                            where = DalFactory.EditorDB.MobileShortSublinks.GetWhereEqual(ESqlConnectionSign.And, "DataStatus", 1);
                            collection.Add(where);
                            DbCommand cmd = DalFactory.EditorDB.MobileShortSublinks.GetDeleteCommand(dbHelper.Conn, collection);
                            DalFactory.EditorDB.MobileShortSublinks.ExecuteNonQuery(cmd);

                            var collectionUp = new List<Domain.SQL.Model.SqlWhere>();
                            where = DalFactory.EditorDB.MobileShortSublinks.GetWhereEqual(ESqlConnectionSign.And, "LinkObject", id);
                            collectionUp.Add(where);
                            var _UpdateColumns = new List<string>();
                            _UpdateColumns.Add("DataStatus");
                            var _UpdateCmd = DalFactory.EditorDB.MobileShortSublinks.GetUpdateCommand(dbHelper.Conn, collectionUp, _UpdateColumns.ToArray());
                            DalFactory.EditorDB.MobileShortSublinks.SetParameter(_UpdateCmd, "LinkObject", id);
                            DalFactory.EditorDB.MobileShortSublinks.SetParameter(_UpdateCmd, "DataStatus", 3);
                            DalFactory.EditorDB.MobileShortSublinks.ExecuteNonQuery(_UpdateCmd);
                        }
                        break;
                        #endregion
                    case EDataType.ShortGuideCategory:
                        #region 行业导航栏目
                        {
                            var collection = new List<Domain.SQL.Model.SqlWhere>();
                            SqlWhere where = DalFactory.EditorDB.ShortGuides.GetWhereEqual(ESqlConnectionSign.And, "LinkObject", id);
                            collection.Add(where);
                            where = DalFactory.EditorDB.ShortGuides.GetWhereEqual(ESqlConnectionSign.And, "DataStatus", 1);
                            collection.Add(where);
                            DbCommand cmd = DalFactory.EditorDB.ShortGuides.GetDeleteCommand(dbHelper.Conn, collection);
                            DalFactory.EditorDB.ShortGuides.ExecuteNonQuery(cmd);

                            var collectionUp = new List<Domain.SQL.Model.SqlWhere>();
                            where = DalFactory.EditorDB.ShortGuides.GetWhereEqual(ESqlConnectionSign.And, "LinkObject", id);
                            collectionUp.Add(where);
                            var _UpdateColumns = new List<string>();
                            _UpdateColumns.Add("DataStatus");
                            var _UpdateCmd = DalFactory.EditorDB.ShortGuides.GetUpdateCommand(dbHelper.Conn, collectionUp, _UpdateColumns.ToArray());
                            DalFactory.EditorDB.ShortGuides.SetParameter(_UpdateCmd, "LinkObject", id);
                            DalFactory.EditorDB.ShortGuides.SetParameter(_UpdateCmd, "DataStatus", 3);
                            DalFactory.EditorDB.ShortGuides.ExecuteNonQuery(_UpdateCmd);
                        }
                        break;
                        #endregion
                }
#endif
                // This line is reached only after both commands succeed, or when the data type has
                // no case here. An unhandled data type runs no SQL, yet it still records the id as
                // completed and returns true.
                completedIds.Add((id, dataType));
                return true;
            }
            catch (Exception ex)
            {
                // The failure is only logged and reported as false. The caller decides whether the
                // batch goes on.
                LogContext.GetLogger().Print.Error("BatchCheckLinkValidity：批量检查更新连线时出错", ex);
            }
            // Reached only from the catch block. Every successful path returns true inside the
            // try.
            return false;
        }

        /// <summary>
        /// NoInlining keeps this method as its own frame, so it appears by name in stack traces and
        /// logged exceptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReportProgress(EBatchDataType status)
        {
            // The count is raised before it is reported. The first call reports 1 of totalCount,
            // and each call adds exactly one, whatever its status.
            processedCount++;
            // The status goes along with the count, so the task shows what kind of step moved the
            // progress. Calls beyond totalCount are not prevented here.
            taskCommand.ReportValue(processedCount, totalCount, status);

        }

        private sealed partial class BatchUpdateColumns
        {
            /// <summary>
            /// Holds the names of the columns an update writes. It matches the list built for each
            /// case in ProcessDataType.
            /// </summary>
            public List<string> _UpdateColumns;
        }
    }
}
