using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorBanner
    {
        #region 增

        /// <summary>
        /// Inserts one copy of aData under every group whose UUID is in taskUuid, with the group
        /// and plan keys taken from that group's row. taskUuid is drained as batches are taken, so
        /// the caller's list is empty afterwards unless the loop stopped early. The progress total
        /// is the number of group UUIDs, so it is only reached if every UUID matches a group row.
        /// </summary>
        public static void AddTask(DBHelper _DBHelper, TaskCommand aComm, List<long> taskUuid, MSeniorBanner aData, DBKey aKey)
        {
            GridIndexFactory _GridAgent = new GridIndexFactory(_DBHelper.Key);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(_DBHelper.Key);
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = taskUuid.Count;
            // Only these four columns are read, because the new banner needs nothing else from its
            // group.
            SqlColumn[] _ParentSelectColumns = new SqlColumn[] { CGroup.ID, CGroup.UUID, CGroup.PlanID, CGroup.PlanUUID };

            void DoSave(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult)
                        return;

                    if (aComm.IsCancel)
                        return;

                    List<SqlWhere> _WhereList = new List<SqlWhere>();
                    SqlWhere whereUuid = DalFactory.EditorDB.Group.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, CGroup.UUID, taskUuid);
                    _WhereList.Add(whereUuid);

                    using (DbCommand InsertComm = ddataaccess.GetInsertCommand(_DBHelper.Conn))
                    {
                        BGroup.GetDataReader(_DBHelper.Conn, _WhereList, null, null,
                            delegate (DbDataReader _Reader)
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        // Returning here leaves only the reader callback, and
                                        // DoSave then disposes the insert command. The outer loop
                                        // sees the same flag or cancel state and stops taking
                                        // batches.
                                        if (!_TaskResult)
                                            return;

                                        if (aComm.IsCancel)
                                            return;

                                        MSeniorBanner _Data = new MSeniorBanner();

                                        // Every field starts from the template, and the parent
                                        // keys below then overwrite it for this group.
                                        _Data.BaseCopy(aData);
                                        _Data.GroupID = MyConvert.ToLong(_Reader[CGroup.ID]);
                                        _Data.GroupUUID = MyConvert.ToLong(_Reader[CGroup.UUID]);
                                        _Data.PlanID = MyConvert.ToLong(_Reader[CGroup.PlanID]);
                                        _Data.PlanUUID = MyConvert.ToLong(_Reader[CGroup.PlanUUID]);
                                        // The template's ID is cleared, and each row gets its own
                                        // UUID from aKey, so no two inserted rows share an
                                        // identifier.
                                        _Data.ID = 0;
                                        _Data.UUID = GuidFactory.GetGuid(aKey);

                                        ddataaccess.SetParameter(InsertComm, _Data);
                                        ddataaccess.ExecuteNonQuery(InsertComm);
                                        // The grid index and the tree edit mark are updated right
                                        // after each insert, so they stay in step with the rows
                                        // written before any failure or cancel.
                                        _GridAgent.Add(EDataType.SeniorBanner, _Data.GroupUUID, _Data.UUID);
                                        _TreeStatus.Add(EDataType.SeniorBanner, _Data.GroupUUID);

                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
                                }
                            }, _ParentSelectColumns.ToArray());
                    }
                }
                catch (Exception ex)
                {
                    // A failure stops only the current batch. The flag then ends the outer loop,
                    // and rows already written in earlier batches are not undone here.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }

            int _OneSelectCount = _TaskTotalCount;

            while (_OneSelectCount > 0)
            {
                if (!_TaskResult)
                    break;

                if (aComm.IsCancel)
                    break;

                List<long> _TaskUuid;

                // The lock covers taking and removing a batch as one step, so another thread
                // locking the same list never sees a half-removed batch.
                lock (taskUuid)
                {
                    // Batches keep the IN list at most EditorConfig.TaskCount long. If that were 100,
                    // 250 UUIDs would run as 100, 100 and 50, and the loop would end once the
                    // remaining count reached 0. An empty list runs no batch at all.
                    _TaskUuid = taskUuid.Take(EditorConfig.TaskCount).ToList();
                    taskUuid.RemoveRange(0, Math.Min(EditorConfig.TaskCount, taskUuid.Count));
                    _OneSelectCount = taskUuid.Count;
                }

                DoSave(_TaskUuid);
            }
            // The grid index and tree marks are handed on after the last batch (the factories keep them until Commit).
            _GridAgent.Commit(); _TreeStatus.Commit();
        }

        #endregion

        #region 删

#if SENIORBANNER_GROUPCOUNT // DBHelper.Update_GroupCount: a per-group count of banners that no table holds (JW_Group/CGroup hold only NegativeCount, ExactNegativeCount, ImageCounts, ImagePCCount, ImageMobileCount); nothing calls DeleteTask
        /// <summary>
        /// Takes banner UUIDs. A row tagged Add is removed outright together with its grid index
        /// entry. Every other row goes through the restore command instead. Progress counts rows
        /// found against UUIDs requested.
        /// </summary>
        public static void DeleteTask(DBHelper _DBHelper, TaskCommand aComm, List<long> taskUuid)
        {
            GridIndexFactory _GridAgent = new GridIndexFactory(_DBHelper.Key);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(_DBHelper.Key);
            bool _TaskResult = true;
            // All columns are read, because the Tag and GroupUUID of each row decide what happens
            // to it.
            SqlColumn[] _SelectColumns = BSeniorBanner.Db.Columns.ToArray();
            // Used as a set of the group UUIDs that were touched, so each group's count is
            // refreshed once however many of its banners were handled.
            ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = taskUuid.Count;
            void DoSave(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult)
                        return;

                    if (aComm.IsCancel)
                        return;

                    List<SqlWhere> _WhereList = new List<SqlWhere>();
                    SqlWhere whereUuid = ddataaccess.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, BSeniorBanner.Db.UUID, taskUuid);
                    _WhereList.Add(whereUuid);

                    using (DbCommand SelectComm = ddataaccess.GetSelectCommand(_DBHelper.Conn, _WhereList, null, null, _SelectColumns))
                    {
                        using (DbCommand RestoreComm = ddataaccess.GetRestoreCommand(_DBHelper.Conn, 0))
                        {
                            using (DbCommand DeleteComm = ddataaccess.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader Reader = ddataaccess.ExecuteReader(SelectComm))
                                {
                                    if (Reader != null)
                                    {
                                        while (Reader.Read())
                                        {
                                            if (!_TaskResult)
                                                return;

                                            if (aComm.IsCancel)
                                                return;

                                            MSeniorBanner _Data = new MSeniorBanner();
                                            ReaderToModel(Reader, _Data, _SelectColumns);

                                            if (_Data.Tag == ETagType.Add)
                                            {
                                                _GridAgent.Delete(EDataType.SeniorBanner, _Data.UUID);
                                                // The delete and restore commands are prepared once
                                                // per batch and only their UUID parameter is rebound
                                                // for each row.
                                                ddataaccess.SetParameter(DeleteComm, BSeniorBanner.Db.UUID, _Data.UUID);
                                                ddataaccess.ExecuteNonQuery(DeleteComm);
                                            }
                                            else
                                            {
                                                ddataaccess.SetParameter(RestoreComm, BSeniorBanner.Db.UUID, _Data.UUID);
                                                ddataaccess.ExecuteNonQuery(RestoreComm);
                                            }

                                            _ParentDic[_Data.GroupUUID] = _Data.GroupUUID;
                                            _TreeStatus.Add(EDataType.SeniorBanner, _Data.GroupUUID);

                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }

            int _OneSelectCount = _TaskTotalCount;

            while (_OneSelectCount > 0)
            {
                if (!_TaskResult)
                    break;

                if (aComm.IsCancel)
                    break;

                List<long> _TaskUuid;

                lock (taskUuid)
                {
                    _TaskUuid = taskUuid.Take(EditorConfig.TaskCount).ToList();
                    taskUuid.RemoveRange(0, Math.Min(EditorConfig.TaskCount, taskUuid.Count));
                    _OneSelectCount = taskUuid.Count;
                }

                DoSave(_TaskUuid);
            }
            // The grid index and tree marks are handed on after the last batch (the factories keep them until Commit).
            _GridAgent.Commit(); _TreeStatus.Commit();

            // This runs after the loop even when it stopped on cancel or failure, so groups
            // touched by the batches already done still get their counts refreshed.
            foreach (var item in _ParentDic.Keys)
            {
                _DBHelper.Update_GroupCount(item);
            }
        }
#endif

        #endregion

        #region 改

        /// <summary>
        /// Writes the columns named in _UpdateColumns for each banner UUID, taking the values from
        /// the row as stored.
        /// </summary>
        public static void UpdateTask(DBHelper _DBHelper, TaskCommand aComm, List<long> taskUuid, string[] _UpdateColumns)
        {
            GridIndexFactory _GridAgent = new GridIndexFactory(_DBHelper.Key);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(_DBHelper.Key);
            bool _TaskResult = true;
            SqlColumn[] _SelectColumns = BSeniorBanner.Db.Columns.ToArray();
            ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = taskUuid.Count;
            void DoSave(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult)
                        return;

                    if (aComm.IsCancel)
                        return;

                    List<SqlWhere> _WhereList = new List<SqlWhere>();
                    SqlWhere whereUuid = ddataaccess.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, BSeniorBanner.Db.UUID, taskUuid);
                    _WhereList.Add(whereUuid);

                    using (DbCommand SelectComm = ddataaccess.GetSelectCommand(_DBHelper.Conn, _WhereList, null, null, _SelectColumns))
                    {
                        using (DbCommand UpdateComm = ddataaccess.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            using (DbCommand DeleteComm = ddataaccess.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader Reader = ddataaccess.ExecuteReader(SelectComm))
                                {
                                    if (Reader != null)
                                    {
                                        while (Reader.Read())
                                        {
                                            if (!_TaskResult)
                                                return;

                                            if (aComm.IsCancel)
                                                return;

                                            MSeniorBanner _Data = new MSeniorBanner();
                                            ReaderToModel(Reader, _Data, _SelectColumns);

                                            if (_Data.Tag == ETagType.Add)
                                            {
                                                _GridAgent.Delete(EDataType.SeniorBanner, _Data.UUID);
                                                ddataaccess.SetParameter(DeleteComm, BSeniorBanner.Db.UUID, _Data.UUID);
                                                ddataaccess.ExecuteNonQuery(DeleteComm);
                                            }
                                            else
                                            {
                                                // Tag and time are set before the parameters are
                                                // bound, so they are written if _UpdateColumns names
                                                // those columns. The WHERE parameter is the
                                                // unchanged UUID.
                                                _Data.Tag = ETagType.Update;
                                                _Data.LastUpdateTime = DateTime.Now;

                                                ddataaccess.SetParameter(UpdateComm, BSeniorBanner.Db.UUID, _Data.UUID);
                                                ddataaccess.SetParameter(UpdateComm, _Data, _UpdateColumns);
                                                ddataaccess.ExecuteNonQuery(UpdateComm);
                                            }

                                            _ParentDic[_Data.GroupUUID] = _Data.GroupUUID;
                                            _TreeStatus.Add(EDataType.SeniorBanner, _Data.GroupUUID);

                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }

            int _OneSelectCount = _TaskTotalCount;

            while (_OneSelectCount > 0)
            {
                if (!_TaskResult)
                    break;

                if (aComm.IsCancel)
                    break;

                List<long> _TaskUuid;

                lock (taskUuid)
                {
                    _TaskUuid = taskUuid.Take(EditorConfig.TaskCount).ToList();
                    taskUuid.RemoveRange(0, Math.Min(EditorConfig.TaskCount, taskUuid.Count));
                    _OneSelectCount = taskUuid.Count;
                }

                DoSave(_TaskUuid);
            }
            // The grid index and tree marks are handed on after the last batch (the factories keep them until Commit).
            _GridAgent.Commit(); _TreeStatus.Commit();
        }

        #endregion

        #region 删 除 复 增

        /// <summary>
        /// For each banner UUID, creates a copy under a new UUID in the same plan and group, then
        /// retires the original. A row tagged Add is deleted, and any other row is marked Update.
        /// </summary>
        public static void DeleteReAddTask(DBHelper _DBHelper, TaskCommand aComm, List<long> taskUuid, DBKey aKey)
        {
            GridIndexFactory _GridAgent = new GridIndexFactory(_DBHelper.Key);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(_DBHelper.Key);
            bool _TaskResult = true;
            SqlColumn[] _SelectColumns = BSeniorBanner.Db.Columns.ToArray();
            // Only these two columns are written to an original that is kept, and every other
            // field stays as it was.
            string[] _UpdateColumns = new string[] { BSeniorBanner.Db.Tag.ColumnName, BSeniorBanner.Db.LastUpdateTime.ColumnName };
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = taskUuid.Count;
            void DoSave(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult)
                        return;

                    if (aComm.IsCancel)
                        return;

                    List<SqlWhere> _WhereList = new List<SqlWhere>();
                    SqlWhere whereUuid = ddataaccess.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, BSeniorBanner.Db.UUID, taskUuid);
                    _WhereList.Add(whereUuid);

                    using (DbCommand SelectComm = ddataaccess.GetSelectCommand(_DBHelper.Conn, _WhereList, null, null, _SelectColumns))
                    {
                        using (DbCommand UpdateComm = ddataaccess.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            using (DbCommand DeleteComm = ddataaccess.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader Reader = ddataaccess.ExecuteReader(SelectComm))
                                {
                                    if (Reader != null)
                                    {
                                        while (Reader.Read())
                                        {
                                            if (!_TaskResult)
                                                return;

                                            if (aComm.IsCancel)
                                                return;

                                            MSeniorBanner _Data = new MSeniorBanner();
                                            ReaderToModel(Reader, _Data, _SelectColumns);

                                            // A new UUID is drawn for each source row, so several
                                            // rows in one batch never get the same replacement
                                            // key.
                                            long CUuid = GuidFactory.GetGuid(aKey);

                                            // The copy is made before the original is deleted or
                                            // re-tagged. If the copy fails, the exception reaches
                                            // the catch while the original is still untouched.
                                            using (DbCommand comm = ddataaccess.GetDeleteReAddCommand(_DBHelper.Conn, _Data.UUID,_Data.PlanUUID,_Data.PlanID, _Data.GroupUUID,_Data.GroupID, CUuid))
                                            {
                                                ddataaccess.ExecuteNonQuery(comm);
                                                // The grid entry for the new UUID is added before
                                                // the old one is dropped, so the group never shows a
                                                // gap for this banner.
                                                _GridAgent.Add(EDataType.SeniorBanner, _Data.GroupUUID, CUuid);
                                                
                                                if (_Data.Tag == ETagType.Add)
                                                {
                                                    _GridAgent.Delete(EDataType.SeniorBanner, _Data.UUID);
                                                    ddataaccess.SetParameter(DeleteComm, BSeniorBanner.Db.UUID, _Data.UUID);
                                                    ddataaccess.ExecuteNonQuery(DeleteComm);
                                                }
                                                else
                                                {
                                                    // This marks the kept original as edited. Only Tag
                                                    // and LastUpdateTime are rebound, as _UpdateColumns
                                                    // defines.
                                                    _Data.Tag = ETagType.Update;
                                                    _Data.LastUpdateTime = DateTime.Now;

                                                    ddataaccess.SetParameter(UpdateComm, BSeniorBanner.Db.UUID, _Data.UUID);
                                                    ddataaccess.SetParameter(UpdateComm, _Data, _UpdateColumns);
                                                    ddataaccess.ExecuteNonQuery(UpdateComm);
                                                }
                                            }

                                            // No group counts are refreshed here. Each row adds
                                            // one new banner and either keeps or removes one old
                                            // banner in the same group.
                                            _TreeStatus.Add(EDataType.SeniorBanner, _Data.GroupUUID);

                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }

            int _OneSelectCount = _TaskTotalCount;

            while (_OneSelectCount > 0)
            {
                if (!_TaskResult)
                    break;

                if (aComm.IsCancel)
                    break;

                List<long> _TaskUuid;

                lock (taskUuid)
                {
                    _TaskUuid = taskUuid.Take(EditorConfig.TaskCount).ToList();
                    taskUuid.RemoveRange(0, Math.Min(EditorConfig.TaskCount, taskUuid.Count));
                    _OneSelectCount = taskUuid.Count;
                }

                DoSave(_TaskUuid);
            }
            // The grid index and tree marks are handed on after the last batch (the factories keep them until Commit).
            _GridAgent.Commit(); _TreeStatus.Commit();
        }

        #endregion
    }
}
