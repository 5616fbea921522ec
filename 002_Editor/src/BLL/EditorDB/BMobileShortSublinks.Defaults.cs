using System;
using System.Collections.Generic;
using System.Data.Common;
using App.Logging;
using Editor.DalInterface.Basic;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using DataColumn = Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The mobile short sublinks' task state and workers that the pieces use and no piece declares.
    /// </summary>
    public partial class BMobileShortSublinks
    {
        /// <summary>
        /// The local statuses a column edit replaces with its new validation results: those that ToValid
        /// files (under "PLAN", BMobileShortSublinks.QueriesAndChecks).
        /// </summary>
        private sealed class ColumnPredicateCache
        {
            internal static readonly ColumnPredicateCache Instance = new ColumnPredicateCache();

            internal bool MatchColumn1(LocalStatusModel e) { return e.ColumnName == "PLAN"; }

            internal bool MatchColumn2(LocalStatusModel e) { return e.ColumnName == "PLAN"; }

            internal bool MatchColumn3(LocalStatusModel e) { return e.ColumnName == "PLAN"; }

            internal bool MatchColumn4(LocalStatusModel e) { return e.ColumnName == "PLAN"; }

            internal bool MatchColumn5(LocalStatusModel e) { return e.ColumnName == "PLAN"; }

            internal bool MatchColumn6(LocalStatusModel e) { return e.ColumnName == "PLAN"; }

            internal bool MatchColumn7(LocalStatusModel e) { return e.ColumnName == "PLAN"; }

            internal bool MatchColumn8(LocalStatusModel e) { return e.ColumnName == "PLAN"; }

            internal bool MatchColumn9(LocalStatusModel e) { return e.ColumnName == "PLAN"; }

            internal bool MatchColumn10(LocalStatusModel e) { return e.ColumnName == "PLAN"; }

            internal bool MatchColumn11(LocalStatusModel e) { return e.ColumnName == "PLAN"; }

            internal bool MatchColumn12(LocalStatusModel e) { return e.ColumnName == "PLAN"; }
        }

        /// <summary>
        /// The key column the pieces filter and bind rows by (BMobileShortSublinks.DeletePasteWorkers).
        /// </summary>
        private static class ConstSql
        {
            internal const string WHERE_UUID = DataColumn.UUID;
        }

        private sealed partial class DeleteContext
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public System.Collections.Concurrent.ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public bool _TaskResult;
        }

        private sealed partial class DefaultTagWorker
        {
            public DbConnection aConn;
            public List<long> aIndexs;
        }

        private sealed partial class AddTrackParaContext
        {
            /// <summary>
            /// 任务更新 (AddTrackPara's batch): each row's link columns (_ValidColumns) take the mobile tracking
            /// parameter through the first commit's row step AddTrackPara (BMobileShortSublinks.TrackParaAddRestore, with the
            /// arguments UpdateTrackPara gives it); a row that changed is validated again and saved, as the other
            /// batch workers of BMobileShortSublinks.TagPauseWorkers do.
            /// </summary>
            internal void ProcessSublinkRows(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult) { return; }
                    if (aCommand.IsCancel) { return; }
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    _Wheres.Add(mobileShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, DataColumn.UUID, taskUuid));
                    using (DbCommand select = mobileShortSublinksDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, null))
                    using (DbCommand update = mobileShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                    using (DbCommand utagcmd = mobileShortSublinksDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader reader = mobileShortSublinksDal.ExecuteReader(select))
                    {
                        while (reader != null && reader.Read())
                        {
                            if (!_TaskResult) { return; }
                            if (aCommand.IsCancel) { return; }
                            MMobileShortSublinks _M = new MMobileShortSublinks();
                            ReaderToModel(reader, _M, null);
                            if (AddTrackPara(_M, _ValidColumns, _MPara, _PCPara))
                            {
                                SaveRow(_M, ToValid(aKey, _M), _UpdateTime, update, _UpdateColumn, utagcmd);
                                _TreeStatus.Add(EDataType.MobileShortSublinks, _M.GroupUUID);
                            }
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }
            /// <summary>
        /// DelTrackPara's state (BMobileShortSublinks.TrackParaAddRestore) and its batch worker.
        /// </summary>
        private sealed class ColumnValidationStatusTask
        {
            public TaskCommand aCommand;
            public DBKey aKey;
            public DBHelper _DBHelper;
            public TreeEditStatusFactory _TreeStatus;
            public string[] _UpdateColumn;
            public List<string> _ValidColumns;
            public DateTime _UpdateTime;
            public int _TaskTotalCount;
            public int _TaskCurrentCount;
            public bool _TaskResult;

            /// <summary>
            /// 任务更新: the tracking parameters go from each row's link columns (ClearUrls); a row that
            /// changed is validated again and saved.
            /// </summary>
            internal void ProcessSublinkRowsFiltered(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult) { return; }
                    if (aCommand.IsCancel) { return; }
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    _Wheres.Add(mobileShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, DataColumn.UUID, taskUuid));
                    using (DbCommand select = mobileShortSublinksDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, null))
                    using (DbCommand update = mobileShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                    using (DbCommand utagcmd = mobileShortSublinksDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader reader = mobileShortSublinksDal.ExecuteReader(select))
                    {
                        while (reader != null && reader.Read())
                        {
                            if (!_TaskResult) { return; }
                            if (aCommand.IsCancel) { return; }
                            MMobileShortSublinks _M = new MMobileShortSublinks();
                            ReaderToModel(reader, _M, null);
                            if (ClearUrls(_M, _ValidColumns))
                            {
                                SaveRow(_M, ToValid(aKey, _M), _UpdateTime, update, _UpdateColumn, utagcmd);
                                _TreeStatus.Add(EDataType.MobileShortSublinks, _M.GroupUUID);
                            }
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Add's state (BMobileShortSublinks.TrackParaAddRestore): the sublink aData is added once under each parent group.
        /// </summary>
        private sealed class AddState
        {
            public TaskCommand aComm;
            public DBKey aKey;
            public MMobileShortSublinks aData;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _ParentSelectColumns;
            public int _TaskTotalCount;
            public int _TaskCurrentCount;
            public bool _TaskResult;

            /// <summary>
            /// 任务添加: for each group of the batch, a copy of aData with a new UUID under the group and its plan.
            /// </summary>
            internal void CopyRowsToGroup(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult) { return; }
                    if (aComm.IsCancel) { return; }
                    Editor.DalInterface.EditorDB.IGroup groupDal = Factory.DalFactory.EditorDB.Group;
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    _Wheres.Add(groupDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid));
                    using (DbCommand select = groupDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _ParentSelectColumns))
                    using (DbCommand insert = mobileShortSublinksDal.GetInsertCommand(_DBHelper.Conn))
                    using (DbDataReader reader = groupDal.ExecuteReader(select))
                    {
                        while (reader != null && reader.Read())
                        {
                            if (!_TaskResult) { return; }
                            if (aComm.IsCancel) { return; }
                            MMobileShortSublinks _M = new MMobileShortSublinks();
                            _M.Copy(aData);
                            SetAddDefault(aKey, _M);
                            _M.Tag = ETagType.Add;
                            _M.GroupUUID = MyConvert.ToLong(reader["UUID"]);
                            _M.GroupID = MyConvert.ToLong(reader["ID"]);
                            _M.PlanUUID = MyConvert.ToLong(reader["PlanUUID"]);
                            _M.PlanID = MyConvert.ToLong(reader["PlanID"]);
                            List<LocalStatusModel> aLocalStatus = new List<LocalStatusModel>();
                            foreach (ValidResult v in ToValid(aKey, _M))
                            {
                                aLocalStatus.Add(new LocalStatusModel() { ColumnName = v.ColumnName, ErrorCode = v.ErrorCode });
                            }
                            _M.LocalStatus = aLocalStatus.Count == 0 ? "" : JsonHelper.SerializeObject(aLocalStatus);
                            mobileShortSublinksDal.SetParameter(insert, _M);
                            mobileShortSublinksDal.ExecuteNonQuery(insert);
                            _GridAgent.Add(EDataType.MobileShortSublinks, _M.GroupUUID, _M.UUID);
                            _TreeStatus.Add(EDataType.MobileShortSublinks, _M.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Restore's state (BMobileShortSublinks.TrackParaAddRestore): an added row goes, any other row takes its values back.
        /// </summary>
        private sealed class DeleteRestoreTask
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _SelectColumns;
            public System.Collections.Concurrent.ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskTotalCount;
            public int _TaskCurrentCount;
            public bool _TaskResult;

            /// <summary>
            /// 任务还原, as the guides' restore batch (BGuides.TrackAddRestoreWorkers).
            /// </summary>
            internal void DeleteOrRestoreRows(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult) { return; }
                    if (aComm.IsCancel) { return; }
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    _Wheres.Add(mobileShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, DataColumn.UUID, taskUuid));
                    using (DbCommand select = mobileShortSublinksDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns))
                    using (DbCommand restore = mobileShortSublinksDal.GetRestoreCommand(_DBHelper.Conn, 0L))
                    using (DbCommand delete = mobileShortSublinksDal.GetDeleteCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader reader = mobileShortSublinksDal.ExecuteReader(select))
                    {
                        while (reader != null && reader.Read())
                        {
                            if (!_TaskResult) { return; }
                            if (aComm.IsCancel) { return; }
                            long uuid = MyConvert.ToLong(reader[DataColumn.UUID]);
                            long group = MyConvert.ToLong(reader[DataColumn.GroupUUID]);
                            if ((ETagType)MyConvert.ToShort(reader[DataColumn.Tag]) == ETagType.Add)
                            {
                                _GridAgent.Delete(EDataType.MobileShortSublinks, uuid);
                                mobileShortSublinksDal.SetParameter(delete, DataColumn.UUID, uuid);
                                mobileShortSublinksDal.ExecuteNonQuery(delete);
                            }
                            else
                            {
                                mobileShortSublinksDal.SetParameter(restore, DataColumn.UUID, uuid);
                                mobileShortSublinksDal.ExecuteNonQuery(restore);
                            }
                            _ParentDic[group] = group;
                            _TreeStatus.Add(EDataType.MobileShortSublinks, group);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Files a row's validation results in its LocalStatus (replacing those ToValid filed before), tags an
        /// unchanged row Update and writes the update columns, as the workers of BMobileShortSublinks.TagPauseWorkers do.
        /// </summary>
        private static void SaveRow(MMobileShortSublinks aRow, List<ValidResult> aResults, DateTime aTime, DbCommand aUpdate, string[] aUpdateColumns, DbCommand aTagCommand)
        {
            var aLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(aRow.LocalStatus) ?? new List<LocalStatusModel>();
            aLocalStatus.RemoveAll(ColumnPredicateCache.Instance.MatchColumn1);
            foreach (ValidResult v in aResults)
            {
                aLocalStatus.Add(new LocalStatusModel() { ColumnName = v.ColumnName, ErrorCode = v.ErrorCode });
            }
            aRow.LocalStatus = aLocalStatus.Count == 0 ? "" : JsonHelper.SerializeObject(aLocalStatus);
            if (aRow.Tag == ETagType.Default) { aRow.Tag = ETagType.Update; }
            aRow.LastUpdateTime = aTime;
            mobileShortSublinksDal.SetParameter(aUpdate, DataColumn.UUID, aRow.UUID);
            mobileShortSublinksDal.SetParameter(aUpdate, aRow, aUpdateColumns);
            mobileShortSublinksDal.ExecuteNonQuery(aUpdate);
            if (EditorConfig.IgnoreTagCheck == 0)
            {
                mobileShortSublinksDal.SetParameter(aTagCommand, DataColumn.UUID, aRow.UUID);
                mobileShortSublinksDal.ExecuteNonQuery(aTagCommand);
            }
        }
    }
}
