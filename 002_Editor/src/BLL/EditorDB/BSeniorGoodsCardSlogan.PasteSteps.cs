using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 文案库: the batch steps that BSeniorGoodsCardSlogan.DeleteReAddPaste's DeleteReAdd, CopyCreate, CutMove and
    /// CutForDifferentDB run on each chunk of selected UUIDs, written from those callers.
    /// </summary>
    public partial class BSeniorGoodsCardSlogan
    {
        /// <summary>
        /// 任务连接 (.DeleteReAddPaste's per-chunk connection): the database's one shared connection (DBHelper's), handed
        /// out so that each chunk's writes fall into the transaction that the caller's DBHelper began;
        /// null when the database file is not there. Leaving its `using` does not close the shared one.
        /// </summary>
        private static class DataHelper
        {
            public static TaskDbConnection GetTaskDbConnection(TaskCommand aComm, DBKey aKey)
            {
                DbConnection tConn = new DBHelper(aKey).Conn;
                return tConn == null ? null : new TaskDbConnection { Conn = tConn };
            }
        }

        private sealed class TaskDbConnection : IDisposable
        {
            public DbConnection Conn;

            public static implicit operator DbConnection(TaskDbConnection aTask) => aTask.Conn;

            public void Dispose() { }
        }

        /// <summary>
        /// 进度: one chunk of aCount items done.
        /// </summary>
        private static void TaskProgressReport(TaskCommand aComm, ref int aTotal, ref int aCurrent, int aCount)
        {
            aComm.ReportValue(Interlocked.Add(ref aCurrent, aCount), aTotal);
        }

        /// <summary>
        /// 删除添加 (one chunk): each selected row is copied as a new row (new UUID) in its own plan and
        /// group; the original is removed when still tagged Add, else tagged Delete.
        /// </summary>
        private static bool DeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, SqlColumn[] aSelectColumns, string[] aUpdateColumns, List<long> aUUIDs)
        {
            try
            {
                SqlWhere _Where = _RDAL.GetWhereIn(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, aUUIDs);
                using (DbCommand _SelectCommand = _RDAL.GetSelectCommand(aConn, new List<SqlWhere> { _Where }, null, null, aSelectColumns))
                using (DbCommand _UpdateCommand = _RDAL.GetUpdateCommand(aConn, 0, aUpdateColumns))
                using (DbCommand _DeleteCommand = _RDAL.GetDeleteCommand(aConn, 0))
                using (DbDataReader _Reader = _RDAL.ExecuteReader(_SelectCommand))
                {
                    while (_Reader != null && _Reader.Read())
                    {
                        if (aComm.IsCancel)
                            return false;
                        MSeniorGoodsCardSlogan _Model = new MSeniorGoodsCardSlogan();
                        ReaderToModel(_Reader, _Model, aSelectColumns);
                        long _NewUUID = GuidFactory.GetGuid(aKey);
                        _RDAL.ExecuteNonQuery(_RDAL.GetDeleteReAddCommand(aConn, _Model.UUID, _Model.PlanUUID, _Model.PlanID, _Model.GroupUUID, _Model.GroupID, _NewUUID));
                        aGridAgent.Add(EDataType.SeniorGoodsCardSlogan, _Model.GroupUUID, _NewUUID);
                        RetireRow(aConn, aGridAgent, _UpdateCommand, _DeleteCommand, _Model, aUpdateColumns);
                        aTreeStatus.Add(EDataType.SeniorGoodsCardSlogan, _Model.GroupUUID);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 复制产生 (one chunk): each selected row copied into the target group (new UUID, tagged Add).
        /// </summary>
        private static bool CopyCreate(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, SqlColumn[] aSelectColumns, string[] aUpdateColumns, long aNewGroupUUID, long aNewPlanUUID, long aNewGroupID, ConcurrentDictionary<long, long> aSaveGroupUUID, List<long> aUUIDs)
        {
            return CopyRows(aComm, aConn, aKey, aGridAgent, aTreeStatus, aSelectColumns, null, aNewGroupUUID, aNewPlanUUID, aNewGroupID, aSaveGroupUUID, aUUIDs);
        }

        /// <summary>
        /// 剪切移动 (one chunk, same database): each selected row copied into the target group, the
        /// original removed when still tagged Add, else tagged Delete.
        /// </summary>
        private static bool CutMove(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, SqlColumn[] aSelectColumns, long aNewGroupUUID, long aNewPlanUUID, long aNewGroupID, ConcurrentDictionary<long, long> aSaveGroupUUID, List<long> aUUIDs)
        {
            string[] _UpdateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.LastUpdateTime };
            return CopyRows(aComm, aConn, aKey, aGridAgent, aTreeStatus, aSelectColumns, _UpdateColumns, aNewGroupUUID, aNewPlanUUID, aNewGroupID, aSaveGroupUUID, aUUIDs);
        }

        private static bool CopyRows(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, SqlColumn[] aSelectColumns, string[] aRetireColumns, long aNewGroupUUID, long aNewPlanUUID, long aNewGroupID, ConcurrentDictionary<long, long> aSaveGroupUUID, List<long> aUUIDs)
        {
            try
            {
                SqlWhere _Where = _RDAL.GetWhereIn(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, aUUIDs);
                using (DbCommand _SelectCommand = _RDAL.GetSelectCommand(aConn, new List<SqlWhere> { _Where }, null, null, aSelectColumns))
                using (DbCommand _UpdateCommand = aRetireColumns == null ? null : _RDAL.GetUpdateCommand(aConn, 0, aRetireColumns))
                using (DbCommand _DeleteCommand = aRetireColumns == null ? null : _RDAL.GetDeleteCommand(aConn, 0))
                using (DbDataReader _Reader = _RDAL.ExecuteReader(_SelectCommand))
                {
                    while (_Reader != null && _Reader.Read())
                    {
                        if (aComm.IsCancel)
                            return false;
                        MSeniorGoodsCardSlogan _Model = new MSeniorGoodsCardSlogan();
                        ReaderToModel(_Reader, _Model, aSelectColumns);
                        long _NewUUID = GuidFactory.GetGuid(aKey);
                        // The callers hand the target group's UUID, plan UUID and ID; the plan ID goes in as 0 (as ParentDeleteReAdd).
                        _RDAL.ExecuteNonQuery(_RDAL.GetCopyCommand(aConn, _Model.UUID, aNewPlanUUID, 0, aNewGroupUUID, aNewGroupID, _NewUUID));
                        aGridAgent.Add(EDataType.SeniorGoodsCardSlogan, aNewGroupUUID, _NewUUID);
                        if (aRetireColumns != null)
                            RetireRow(aConn, aGridAgent, _UpdateCommand, _DeleteCommand, _Model, aRetireColumns);
                        aTreeStatus.Add(EDataType.SeniorGoodsCardSlogan, aNewGroupUUID);
                        aSaveGroupUUID[aNewGroupUUID] = aNewGroupUUID;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// The original of a moved row: removed outright when still tagged Add, else tagged Delete.
        /// </summary>
        private static void RetireRow(DbConnection aConn, GridIndexFactory aGridAgent, DbCommand aUpdateCommand, DbCommand aDeleteCommand, MSeniorGoodsCardSlogan aModel, string[] aUpdateColumns)
        {
            if (aModel.Tag == ETagType.Add)
            {
                aGridAgent.Delete(EDataType.SeniorGoodsCardSlogan, aModel.UUID);
                _RDAL.SetParameter(aDeleteCommand, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, aModel.UUID);
                _RDAL.ExecuteNonQuery(aDeleteCommand);
            }
            else
            {
                aModel.Tag = ETagType.Delete;
                aModel.LastUpdateTime = DateTime.Now;
                _RDAL.SetParameter(aUpdateCommand, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, aModel.UUID);
                _RDAL.SetParameter(aUpdateCommand, aModel, aUpdateColumns);
                _RDAL.ExecuteNonQuery(aUpdateCommand);
            }
        }

        /// <summary>
        /// 移动 (one chunk, from another database): each selected row read whole from the source and
        /// inserted into the target group as a new row (as ParentPaste_Copy_DiffKey: defaults, the
        /// listed columns re-checked, the tracking parameter aParas[0] set). The source rows are left as they are.
        /// </summary>
        private static bool Move(TaskCommand aComm, DBKey aKey, GridIndexFactory aGridAgent, DbConnection aTargetConn, DbConnection aSourceConn, string[] aParas, List<string> aValidColumns, long aNewGroupUUID, long aNewPlanUUID, long aNewGroupID, List<long> aUUIDs)
        {
            try
            {
                List<string> _TrackColumns = new List<string> { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.TargetUrl, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl1, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl2 };
                SqlWhere _Where = _RDAL.GetWhereIn(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, aUUIDs);
                using (DbCommand _InsertCommand = _RDAL.GetInsertCommand(aTargetConn))
                using (DbCommand _SelectCommand = _RDAL.GetSelectCommand(aSourceConn, new List<SqlWhere> { _Where }, null, null))
                using (DbDataReader _Reader = _RDAL.ExecuteReader(_SelectCommand))
                {
                    while (_Reader != null && _Reader.Read())
                    {
                        if (aComm.IsCancel)
                            return false;
                        MSeniorGoodsCardSlogan _Model = new MSeniorGoodsCardSlogan();
                        ReaderToModel(_Reader, _Model);
                        _Model.GroupID = aNewGroupID;
                        _Model.GroupUUID = aNewGroupUUID;
                        _Model.PlanUUID = aNewPlanUUID;
                        _Model.PlanID = 0;
                        SetAddDefault(aKey, _Model);
                        List<LocalStatusModel> _Status = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus) ?? new List<LocalStatusModel>();
                        _Status.RemoveAll(t => aValidColumns.Contains(t.ColumnName));
                        foreach (var _Item in ToValid(aKey, _Model, aValidColumns, true) ?? new List<ValidResult>())
                            _Status.Add(new LocalStatusModel { ColumnName = _Item.ColumnName, ErrorCode = _Item.ErrorCode });
                        _Model.LocalStatus = _Status.Count == 0 ? "" : JsonHelper.SerializeObject(_Status);
                        UpdateTrackPara(aKey, _Model, _TrackColumns, aParas[0]);
                        _RDAL.SetParameter(_InsertCommand, _Model);
                        _RDAL.ExecuteNonQuery(_InsertCommand);
                        aGridAgent.Add(EDataType.SeniorGoodsCardSlogan, aNewGroupUUID, _Model.UUID);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
    }
}
