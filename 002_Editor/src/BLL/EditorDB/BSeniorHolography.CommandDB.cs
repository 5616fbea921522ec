/*
 * Runs batch edits on SeniorHolography rows in the editor database: re-checking rows and rewriting
 * their stored check results, copying one record under each chosen group, and deleting or
 * restoring rows. Each method turns a list of UUIDs into one "UUID in list" condition and reads
 * the matching rows through a single reader. It then runs a command that was prepared once,
 * filling in new parameters for every row. The callers share _TaskResult and _TaskCurrentCount by
 * ref. Any exception is logged and sets _TaskResult to false, and every method returns at once
 * when that flag is false or the command is cancelled, so chained batches stop after the first
 * failure. Progress is reported row by row, and each touched group UUID is passed to _TreeStatus.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Collections.Concurrent;
using Pro.Common;

using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Error;
using Editor.Domain.Config;

using Editor.BLL.Factory;
using Editor.Domain;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级全息
    /// </summary>
    public partial class BSeniorHolography
    {

        /**********************************下面是编辑库代码**********************************/
        #region InvalidczCommandDB
        /// <summary>
        /// 修改单位Valid条件下的通用语句（标记为0）
        /// </summary>
        public void InvalidczCommandDB(TaskCommand aCommand, DBHelper _DBHelper, DBKey aKey, List<long> taskUuid, string[] _UpdateColumn, string _DefaultUrl, List<string> _ValidColumns, string _Para, TreeEditStatusFactory _TreeStatus, ref bool _TaskResult, ref int _TaskCurrentCount, int _TaskTotalCount, DateTime _UpdateTime, SqlColumn[] _SelectColumn)
        {
            // Any failure, including one from the data layer, ends in the catch below, which logs
            // it and clears _TaskResult instead of throwing to the caller.
            try
            {
                // Cancellation and earlier failure are checked only here, before any query. Once
                // the reader loop starts it runs to the end of the result set.
                if (aCommand.IsCancel || _TaskResult==false) { return; }


                // One condition selects the whole batch, so a single query serves every UUID in
                // taskUuid.
                List<SqlWhere> _Where = new List<SqlWhere>();
                SqlWhere _UUidContainWhere = DalFactory.EditorDB.SeniorHolography.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.UUID, taskUuid);
                _Where.Add(_UUidContainWhere);


                // The rows read here are the only source of _data below, and later steps read
                // LocalStatus, Tag, UUID, GroupUUID, TargetUrl and ProUrl from it.
                using (DbCommand _Comm = DalFactory.EditorDB.SeniorHolography.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumn))
                {
                    // The update command is built once and reused for every row, and its
                    // parameters are overwritten before each execution.
                    using (DbCommand _UpdateComm = DalFactory.EditorDB.SeniorHolography.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                    {
                        // Prepared up front even though it only runs when
                        // EditorConfig.IgnoreTagCheck is 0.
                        using (DbCommand _DefaultTagComm = DalFactory.EditorDB.SeniorHolography.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {


                            // The update and tag commands run on the same connection while this
                            // reader is still open.
                            using (DbDataReader _Reader = DalFactory.EditorDB.SeniorHolography.ExecuteReader(_Comm))
                            {
                                // A null reader skips the loop, so nothing is counted or reported.
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {




                                        // A fresh model per row keeps values from one row from
                                        // leaking into the next.
                                        MSeniorHolography _data = new MSeniorHolography();
                                        ReaderToModel(_Reader, _data, _SelectColumn);




                                        //判定：数据库现有数据和批量赋值后数据，是否有修改
                                        #region 判定：数据是否有修改




                                        if (string.IsNullOrEmpty(_data.TargetUrl)) { _data.TargetUrl = _DefaultUrl; }
                                        // Empty TargetUrl and ProUrl are replaced with _DefaultUrl
                                        // before comparison and checking. If either column is in
                                        // _UpdateColumn, the default is written back to the row.
                                        if (string.IsNullOrEmpty(_data.ProUrl)) { _data.ProUrl = _DefaultUrl; }




                                        //判定：数据同步后和批量赋值后数据，是否有修改
                                        if (VerSeniorHolography(_data, _ValidColumns, _Para) == false)
                                        {
                                            // Rows that VerSeniorHolography rejects are still
                                            // counted, so progress can reach _TaskTotalCount, but
                                            // they get no check, update, tag change or tree entry.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }
                                        #endregion








                                        //Valid检验
                                        List<ValidResult> _ValidList = ToValid(aKey, _data, _ValidColumns, true);








                                        #region 写入Local
                                        // Each check result becomes a LocalStatus entry holding
                                        // its column name and error code. The list stays null when
                                        // the check found nothing.
                                        List<LocalStatusModel> _LocalStatusNew = null;
                                        if (_ValidList != null && _ValidList.Count > 0)
                                        {
                                            _LocalStatusNew = new List<LocalStatusModel>();
                                            foreach (ValidResult _tmp in _ValidList)
                                            {
                                                LocalStatusModel _res = new LocalStatusModel { ColumnName = _tmp.ColumnName, ErrorCode = _tmp.ErrorCode };
                                                _LocalStatusNew.Add(_res);
                                            }
                                        }






                                        // The results already stored on the row are parsed from
                                        // JSON. A null list is treated below as having no stored
                                        // results.
                                        List<LocalStatusModel> _LocalStatua = JsonHelper.Deserialize<List<LocalStatusModel>>(_data.LocalStatus);






                                        //新增 数据监测结果
                                        if (_LocalStatusNew != null && _LocalStatusNew.Count > 0)
                                        {
                                            // With no stored list, a new one is started to hold
                                            // the new results.
                                            if (_LocalStatua == null)
                                            {
                                                _LocalStatua = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                // Old results are cleared for the columns being
                                                // written and for the validated columns, and results
                                                // for other columns are kept. For example, stored
                                                // results for A and B, with _UpdateColumn and
                                                // _ValidColumns = {A} and a new A result, end as B
                                                // plus the new A.
                                                _LocalStatua.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName) || _ValidColumns.Contains(e.ColumnName));
                                            }
                                            // Appending after the removal leaves each checked
                                            // column with only its new results. A column with two
                                            // errors gets two entries.
                                            _LocalStatua.AddRange(_LocalStatusNew);
                                        }
                                        else
                                        {
                                            //删除 数据监测结果
                                            if (_LocalStatua != null)
                                            {
                                                // No new errors means stale results for the written
                                                // and validated columns are dropped. Results for
                                                // other columns stay.
                                                _LocalStatua.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName) || _ValidColumns.Contains(e.ColumnName));
                                            }
                                        }


                                        // An empty result list is stored as an empty string rather
                                        // than as an empty JSON array.
                                        if (_LocalStatua == null || _LocalStatua.Count == 0)
                                        {
                                            _data.LocalStatus = "";
                                        }
                                        else
                                        {
                                            // Surviving and new results are written back as one
                                            // JSON array in LocalStatus.
                                            _data.LocalStatus = JsonHelper.SerializeObject(_LocalStatua);
                                        }
                                        #endregion








                                        // Only a Default tag moves to Update, which marks an
                                        // untouched row as changed. Every other tag is left as it
                                        // is.
                                        if (_data.Tag == ETagType.Default) { _data.Tag = ETagType.Update; }
                                        // Every row in one call gets the same _UpdateTime.
                                        _data.LastUpdateTime = _UpdateTime;








                                        // The UUID parameter picks the row to update, and the next
                                        // call fills in the values of the _UpdateColumn columns
                                        // from _data.
                                        DalFactory.EditorDB.SeniorHolography.SetParameter(_UpdateComm, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.UUID, _data.UUID);
                                        DalFactory.EditorDB.SeniorHolography.SetParameter(_UpdateComm, _data, _UpdateColumn.ToArray());
                                        DalFactory.EditorDB.SeniorHolography.ExecuteNonQuery(_UpdateComm);








                                        //修改TAG为2
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            // Runs after the update for the same UUID, and is
                                            // skipped entirely when IgnoreTagCheck is not 0.
                                            DalFactory.EditorDB.SeniorHolography.SetParameter(_DefaultTagComm, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.UUID, _data.UUID);
                                            DalFactory.EditorDB.SeniorHolography.ExecuteNonQuery(_DefaultTagComm);
                                        }








                                        // Records the row's group so the tree can show that group
                                        // as edited.
                                        _TreeStatus.Add(EDataType.SeniorHolography, _data.GroupUUID);








                                        // Rows that reach here are counted the same way as skipped
                                        // rows, once each.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);








                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Rows updated before the failure stay written, because this method opens no
                // transaction, and _TaskCurrentCount keeps the rows already counted.
                App.Logging.LogContext.GetLogger().Print.Error("InvalidczCommandDB", e);
                _TaskResult = false;
            }
        }
        #endregion
        #region InvalidyzCommandDB
        /// <summary>
        /// 修改单位Valid条件下的通用语句（标记为0）
        /// </summary>
        public void InvalidyzCommandDB(TaskCommand aCommand, DBHelper _DBHelper, DBKey aKey, List<long> taskUuid,string[] _UpdateColumn, List<string> _ValidColumns, TreeEditStatusFactory _TreeStatus, ref bool _TaskResult, ref int _TaskCurrentCount, int _TaskTotalCount, DateTime _UpdateTime, SqlColumn[] _SelectColumn)
        {
            // Same flow as InvalidczCommandDB, but with no default URL and no _Para. The change
            // test calls VerSeniorHolography with the columns alone.
            try
            {
                // As above, cancellation is checked only once, before the query.
                if (aCommand.IsCancel || _TaskResult==false) { return; }


                // The condition matches every UUID in taskUuid with one select.
                List<SqlWhere> _Where = new List<SqlWhere>();
                SqlWhere _UUidContainWhere = DalFactory.EditorDB.SeniorHolography.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.UUID, taskUuid);
                _Where.Add(_UUidContainWhere);


                // The select list decides which fields of _data are filled for the change test,
                // the check and the update.
                using (DbCommand _Comm = DalFactory.EditorDB.SeniorHolography.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumn))
                {
                    using (DbCommand _UpdateComm = DalFactory.EditorDB.SeniorHolography.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                    {
                        using (DbCommand _DefaultTagComm = DalFactory.EditorDB.SeniorHolography.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {


                            // The update and tag commands run on this connection while the reader
                            // is open.
                            using (DbDataReader _Reader = DalFactory.EditorDB.SeniorHolography.ExecuteReader(_Comm))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        // A new model per row, as in InvalidczCommandDB.
                                        MSeniorHolography _data = new MSeniorHolography();
                                        ReaderToModel(_Reader, _data, _SelectColumn);




                                        //判定：数据同步后和批量赋值后数据，是否有修改
                                        if (VerSeniorHolography(_data, _ValidColumns) == false)
                                        {
                                            // Unchanged rows still count toward progress but are
                                            // not written.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }








                                        //Valid检验
                                        List<ValidResult> _ValidList = ToValid(aKey, _data, _ValidColumns, true);








                                        #region 写入Local
                                        // Converts check results into column and error-code
                                        // entries. The list is null when there are none.
                                        List<LocalStatusModel> _LocalStatusNew = null;
                                        if (_ValidList != null && _ValidList.Count > 0)
                                        {
                                            _LocalStatusNew = new List<LocalStatusModel>();
                                            foreach (ValidResult _tmp in _ValidList)
                                            {
                                                LocalStatusModel _res = new LocalStatusModel { ColumnName = _tmp.ColumnName, ErrorCode = _tmp.ErrorCode };
                                                _LocalStatusNew.Add(_res);
                                            }
                                        }






                                        // Stored results for the row. A null list is handled
                                        // below.
                                        List<LocalStatusModel> _LocalStatua = JsonHelper.Deserialize<List<LocalStatusModel>>(_data.LocalStatus);






                                        //新增 数据监测结果
                                        if (_LocalStatusNew != null && _LocalStatusNew.Count > 0)
                                        {
                                            // No stored results yet, so a new list holds the new
                                            // ones.
                                            if (_LocalStatua == null)
                                            {
                                                _LocalStatua = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                // Same rule as above: results for columns in
                                                // _UpdateColumn or _ValidColumns are replaced, and
                                                // the others are kept.
                                                _LocalStatua.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName) || _ValidColumns.Contains(e.ColumnName));
                                            }
                                            // New results follow the removal, so each checked
                                            // column holds only this run's results.
                                            _LocalStatua.AddRange(_LocalStatusNew);
                                        }
                                        else
                                        {
                                            //删除 数据监测结果
                                            if (_LocalStatua != null)
                                            {
                                                // No new results: only stale entries for these
                                                // columns are dropped.
                                                _LocalStatua.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName) || _ValidColumns.Contains(e.ColumnName));
                                            }
                                        }


                                        // An empty list is saved as an empty string.
                                        if (_LocalStatua == null || _LocalStatua.Count == 0)
                                        {
                                            _data.LocalStatus = "";
                                        }
                                        else
                                        {
                                            // Otherwise the merged list is saved as JSON.
                                            _data.LocalStatus = JsonHelper.SerializeObject(_LocalStatua);
                                        }
                                        #endregion








                                        // Default becomes Update, and other tags are kept.
                                        if (_data.Tag == ETagType.Default) { _data.Tag = ETagType.Update; }
                                        _data.LastUpdateTime = _UpdateTime;








                                        // Keys the update by UUID, then loads the update column
                                        // values from _data before executing.
                                        DalFactory.EditorDB.SeniorHolography.SetParameter(_UpdateComm, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.UUID, _data.UUID);
                                        DalFactory.EditorDB.SeniorHolography.SetParameter(_UpdateComm, _data, _UpdateColumn.ToArray());
                                        DalFactory.EditorDB.SeniorHolography.ExecuteNonQuery(_UpdateComm);








                                        //修改TAG为2
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            // The tag command runs per row only when
                                            // IgnoreTagCheck is 0.
                                            DalFactory.EditorDB.SeniorHolography.SetParameter(_DefaultTagComm, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.UUID, _data.UUID);
                                            DalFactory.EditorDB.SeniorHolography.ExecuteNonQuery(_DefaultTagComm);
                                        }








                                        // Marks the row's group as edited in the tree.
                                        _TreeStatus.Add(EDataType.SeniorHolography, _data.GroupUUID);








                                        // Counts and reports the processed row.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);








                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Logs under this method's name and fails the batch, and rows already written stay
                // written.
                App.Logging.LogContext.GetLogger().Print.Error("InvalidyzCommandDB", e);
                _TaskResult = false;
            }
        }
        #endregion




        #region 加载列表

        /// <summary>
        /// 复制数据行
        /// 实验组 > 高级全息
        /// </summary>
        /// <param name="aComm">通讯协议</param>
        /// <param name="_DBHelper">数据库情报</param>
        /// <param name="aData">基础数据信息</param>
        /// <param name="aKey">加密处理</param>
        /// <param name="_GridAgent">列表全局唯一值</param>
        /// <param name="_TreeStatus">树全局唯一值</param>
        /// <param name="taskUuid">实验组关键列值列表</param>
        /// <param name="_TaskResult">任务结果</param>
        /// <param name="_TaskCurrentCount">当前处理进度</param>
        /// <param name="_TaskTotalCount">总处理进度</param>
        /// <param name="_ParentSelectColumns">参数实验组需要取的列</param>
        public void GridRowCommandDB(TaskCommand aComm, DBHelper _DBHelper, MSeniorHolography aData, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, List<long> taskUuid, ref bool _TaskResult, ref int _TaskCurrentCount, int _TaskTotalCount, SqlColumn[] _ParentSelectColumns)
        {
            try
            {
                // A failed or cancelled batch makes this call do nothing and leaves the counts
                // unchanged.
                if (_TaskResult == false) { return; }
                if (aComm.IsCancel) { return; }


                // Here taskUuid holds group UUIDs, and the condition is built against the Group
                // table, not SeniorHolography.
                List<SqlWhere> _Where = new List<SqlWhere>();
                SqlWhere _IDContainWhere = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Group.UUID), taskUuid);
                _Where.Add(_IDContainWhere);


                // Ref parameters cannot be captured by the lambda below, so local copies are used.
                // _Result is only read inside it, and _CurrentCount is copied back afterwards.
                bool _Result = _TaskResult;
                int _CurrentCount = _TaskCurrentCount;


                // One insert command serves every copied row, with its parameters replaced per
                // row.
                using (DbCommand _InsertComm = DalFactory.EditorDB.SeniorHolography.GetInsertCommand(_DBHelper.Conn))
                {
                    // The callback receives the reader over the selected groups, limited to
                    // _ParentSelectColumns.
                    BGroup.GetDataReader(_DBHelper.Conn, _Where, null, null,
                    (_Reader) =>
                    {
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                // Returning leaves the callback, so no further groups are copied.
                                // Rows already inserted stay in place.
                                if (_Result == false) { return; }
                                if (aComm.IsCancel) { return; }


                                // Each group gets its own copy of aData, so changes to one copy do
                                // not affect the others.
                                MSeniorHolography _CopyData = new MSeniorHolography();
                                _CopyData.BaseCopy(aData);


                                // These reads need ID, UUID, PlanID and PlanUUID among
                                // _ParentSelectColumns.
                                _CopyData.GroupID = MyConvert.ToLong(_Reader[nameof(JW_Group.ID)]);
                                // The copy is re-parented to the current group and its plan, and
                                // the other fields keep aData's values.
                                _CopyData.GroupUUID = MyConvert.ToLong(_Reader[nameof(JW_Group.UUID)]);
                                _CopyData.PlanID = MyConvert.ToLong(_Reader[nameof(JW_Group.PlanID)]);
                                _CopyData.PlanUUID = MyConvert.ToLong(_Reader[nameof(JW_Group.PlanUUID)]);


                                // ID is reset to 0 and a new UUID comes from GuidFactory, so each
                                // inserted copy gets its own key instead of aData's.
                                _CopyData.ID = 0;
                                _CopyData.UUID = GuidFactory.GetGuid(aKey);


                                // The insert parameters are filled from the whole copy and
                                // executed at once, one insert per group.
                                DalFactory.EditorDB.SeniorHolography.SetParameter(_InsertComm, _CopyData);
                                DalFactory.EditorDB.SeniorHolography.ExecuteNonQuery(_InsertComm);


                                // Registers the new row under its group so the grid can list it.
                                _GridAgent.Add(EDataType.SeniorHolography, _CopyData.GroupUUID, _CopyData.UUID);


                                // Marks the group as edited in the tree.
                                _TreeStatus.Add(EDataType.SeniorHolography, _CopyData.GroupUUID);










                                // Progress is counted per inserted copy on the local counter.
                                MyTools.CountIncrement(ref _CurrentCount);
                                aComm.ReportValue(_CurrentCount, _TaskTotalCount);
                            }
                        }
                    }, _ParentSelectColumns.ToArray());
                }


                // Only reached without an exception. After a failure, _TaskCurrentCount keeps its
                // value from before this call, even if some copies were inserted.
                _TaskCurrentCount = _CurrentCount;
            }
            catch (Exception e)
            {
                // Logs the failure and fails the whole batch.
                App.Logging.LogContext.GetLogger().Print.Error(e);
                _TaskResult = false;
            }
        }

        #endregion




        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="aComm">通讯协议</param>
        /// <param name="_DBHelper">数据库情报</param>
        /// <param name="_GridAgent">列表全局唯一</param>
        /// <param name="_TreeStatus">右树全局唯一</param>
        /// <param name="taskUuid">对象关键列值列表</param>
        /// <param name="_ParentDic">需要改变tag值的实验组id</param>
        /// <param name="_TaskResult">任务结果</param>
        /// <param name="_TaskCurrentCount">当前进度值</param>
        /// <param name="_TaskTotalCount">更新总值</param>
        /// <param name="_SelectColumns">需要取的列</param>
        public void DeleteCommandDB(TaskCommand aComm, DBHelper _DBHelper, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, List<long> taskUuid, ConcurrentDictionary<long, long> _ParentDic, ref bool _TaskResult, ref int _TaskCurrentCount, int _TaskTotalCount, SqlColumn[] _SelectColumns)
        {
            try
            {
                // A failed or cancelled batch skips the delete and leaves the counts unchanged.
                if (_TaskResult == false) { return; }
                if (aComm.IsCancel) { return; }




                // One select gathers every row named in taskUuid.
                List<SqlWhere> _Where = new List<SqlWhere>();
                SqlWhere _UUidContainWhere = DalFactory.EditorDB.SeniorHolography.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.UUID, taskUuid);
                _Where.Add(_UUidContainWhere);


                // Tag, UUID and GroupUUID are read from each row below.
                using (DbCommand _Comm = DalFactory.EditorDB.SeniorHolography.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumns))
                {
                    // The restore and delete commands are built once and keyed by UUID per row.
                    using (DbCommand _RestoreComm = DalFactory.EditorDB.SeniorHolography.GetRestoreCommand(_DBHelper.Conn, 0))
                    {
                        using (DbCommand _DeleteComm = DalFactory.EditorDB.SeniorHolography.GetDeleteCommand(_DBHelper.Conn, 0))
                        {
                            // Both commands run on this connection while the reader is open.
                            using (DbDataReader _Reader = DalFactory.EditorDB.SeniorHolography.ExecuteReader(_Comm))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        // Unlike the two Invalid methods, cancellation is checked
                                        // for every row, so a cancel stops the loop partway. Rows
                                        // already handled stay deleted or restored.
                                        if (_TaskResult == false) { return; }
                                        if (aComm.IsCancel) { return; }


                                        // A fresh model per row.
                                        MSeniorHolography _data = new MSeniorHolography();
                                        ReaderToModel(_Reader, _data, _SelectColumns);


                                        //从服务器取回的数据被删除的，则直接删除，反之则是恢复
                                        if (_data.Tag == ETagType.Delete)
                                        {
                                            // The row leaves the grid before it is removed from
                                            // the table.
                                            _GridAgent.Delete(EDataType.SeniorHolography, _data.UUID);


                                            DalFactory.EditorDB.SeniorHolography.SetParameter(_DeleteComm, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.UUID, _data.UUID);
                                            DalFactory.EditorDB.SeniorHolography.ExecuteNonQuery(_DeleteComm);
                                        }
                                        else
                                        {
                                            // A row with any tag other than Delete is restored
                                            // instead of removed.
                                            DalFactory.EditorDB.SeniorHolography.SetParameter(_RestoreComm, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.UUID, _data.UUID);
                                            DalFactory.EditorDB.SeniorHolography.ExecuteNonQuery(_RestoreComm);
                                        }


                                        // The group is keyed by its own UUID, so several rows from
                                        // one group leave a single entry. The concurrent
                                        // dictionary accepts the repeated writes.
                                        _ParentDic[_data.GroupUUID] = _data.GroupUUID;
                                        // Marks the group as edited in the tree.
                                        _TreeStatus.Add(EDataType.SeniorHolography, _data.GroupUUID);


                                        // Both deleted and restored rows count toward progress.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
                                }
                            }
                        }
                    }
                }


            }
            catch (Exception e)
            {
                // Logs the error and fails the batch, and rows already deleted or restored stay
                // that way.
                App.Logging.LogContext.GetLogger().Print.Error(e);
                _TaskResult = false;
            }
        }
        #endregion
        /**********************************上面是编辑库代码**********************************/


    }
}
