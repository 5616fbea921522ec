/*
 * Runs the batch jobs over senior card rows: publishing one card per group, deleting cards,
 * marking cards for deletion, and re-validating cards. Each method gets uuids from _GridAgent in
 * lists through GetBatch and turns each list into one UUID IN filter. It then reads the matching
 * rows and writes them one at a time with commands prepared once per batch. The rows touched are
 * fed back into _GridAgent, _TreeStatus and, where passed, _ParentDic. Each method keeps a local
 * _TaskResult flag and progress counter shared by all its batches, so one thrown exception stops
 * every later batch and row.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 优选信息点表业务操作类
    /// </summary>
    public partial class BSeniorCard
    {
        /// <summary>
        /// 发布
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="aData"></param>
        /// <param name="aKey"></param>
        /// <param name="_GridAgent"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_ParentSelectColumns"></param>
        public static void PostToTask(TaskCommand aComm
            , DBHelper _DBHelper
            , MSeniorCard aData
            , DBKey aKey
            , GridIndexFactory _GridAgent
            , TreeEditStatusFactory _TreeStatus
            , SqlColumn[] _ParentSelectColumns)
        {
            // Captured by the batch lambda. After any batch throws, this turns false and each
            // later batch and row returns at its first check. The method still returns normally,
            // so the failure shows only in the log.
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            // The total counts group uuids, not cards, because each group read yields exactly one
            // inserted card. For example, 250 groups end at 250/250 unless the run is cancelled or
            // fails.
            int _TaskTotalCount = _GridAgent.GetCount(EDataType.Group);
            // GetBatch passes lists of group uuids. Each list becomes one IN filter, so a query's
            // size is bounded by the batch, not by the whole set.
            _GridAgent.GetBatch(EDataType.Group, (List<long> taskUuid) =>
            {
                try
                {
                    // This check is repeated per row below. A failure or cancel therefore stops
                    // both the current batch and every batch after it.
                    if (!_TaskResult)
                    {
                        return;
                    }

                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    // The filter is built by the Group DAL, not _SeniorCard, because these uuids
                    // are group uuids and the rows read are groups.
                    SqlWhere _Where = Editor.BLL.Factory.DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    List<SqlWhere> _WhereList = new List<SqlWhere>();
                    _WhereList.Add(_Where);
                    // One insert command is prepared per batch and reused for every row, with only
                    // its parameters rebound by SetParameter. It is disposed when the batch ends.
                    using (var _InsertComm = _SeniorCard.GetInsertCommand(_DBHelper.Conn))
                    {
                        // BGroup.GetDataReader passes the reader to the callback.
                        // _ParentSelectColumns limits the columns fetched, so GroupID, UUID,
                        // PlanID and PlanUUID must be among them; otherwise the reader indexer
                        // throws and the catch aborts the run.
                        BGroup.GetDataReader(_DBHelper.Conn
                            , _WhereList
                            , null
                            , null
                            , (_Reader) =>
                            {
                                // A null reader is treated as an empty batch: no rows, no error.
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            // This return leaves only the reader callback. The
                                            // outer batch lambda then completes without error.
                                            return;
                                        }

                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }

                                        // Each new card is a BaseCopy of the template aData. Only
                                        // its group and plan links and its identity are
                                        // overwritten from the group row.
                                        MSeniorCard _NewModel = new MSeniorCard();
                                        _NewModel.BaseCopy(aData);
                                        _NewModel.GroupID = MyConvert.ToLong(_Reader["GroupID"]);
                                        _NewModel.GroupUUID = MyConvert.ToLong(_Reader["UUID"]);
                                        _NewModel.PlanID = MyConvert.ToLong(_Reader["PlanID"]);
                                        _NewModel.PlanUUID = MyConvert.ToLong(_Reader["PlanUUID"]);
                                        // ID is reset to 0 and a fresh UUID is drawn from
                                        // GuidFactory for aKey. Each inserted card therefore gets
                                        // its own identity instead of the template's.
                                        _NewModel.ID = 0;
                                        _NewModel.UUID = GuidFactory.GetGuid(aKey);
                                        _SeniorCard.SetParameter(_InsertComm, _NewModel);
                                        _SeniorCard.ExecuteNonQuery(_InsertComm);
                                        // The new card is registered under its group in the grid
                                        // index and the group is marked edited. This lets later
                                        // tasks over EDataType.SeniorCard find it.
                                        _GridAgent.Add(EDataType.SeniorCard, _NewModel.GroupUUID, _NewModel.UUID);
                                        _TreeStatus.Add(EDataType.SeniorCard, _NewModel.GroupUUID);
                                        // The counter is passed by ref, so the variable captured
                                        // by the lambda is updated in place and the reported value
                                        // rises across batches.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
                                }
                            }
                            , _ParentSelectColumns.ToArray());
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            });

            return;
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="_GridAgent"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_SelectColumns"></param>
        /// <param name="_ParentDic"></param>
        public static void DeleteTask(TaskCommand aComm
            , DBHelper _DBHelper
            , GridIndexFactory _GridAgent
            , TreeEditStatusFactory _TreeStatus
            , SqlColumn[] _SelectColumns
            , ConcurrentDictionary<long, long> _ParentDic)
        {
            // Same stop-on-failure flag as in PostToTask. Here the total is the number of card
            // uuids in the index.
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = _GridAgent.GetCount(EDataType.SeniorCard);
            _GridAgent.GetBatch(EDataType.SeniorCard, (List<long> taskUuid) =>
            {
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }

                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    // These uuids are card uuids, so the filter targets the card table directly.
                    SqlWhere _Where = _SeniorCard.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    List<SqlWhere> _WhereList = new List<SqlWhere>();
                    _WhereList.Add(_Where);
                    // Per batch this prepares a select, a restore command and a delete command.
                    // The last two are built with key 0 and get the real key per row through their
                    // "UUID" parameter.
                    using (var _SelectComm = _SeniorCard.GetSelectCommand(_DBHelper.Conn, _WhereList, null, null, _SelectColumns))
                    {
                        using (var _Comm = _SeniorCard.GetRestoreCommand(_DBHelper.Conn, 0L))
                        {
                            using (var _CommDel = _SeniorCard.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader _Reader = _SeniorCard.ExecuteReader(_SelectComm))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                // Returning here leaves the using blocks, which
                                                // disposes the reader and all three commands for
                                                // this batch.
                                                return;
                                            }

                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            MSeniorCard _Model = new MSeniorCard();
                                            // The model is filled only for _SelectColumns. Tag,
                                            // UUID and GroupUUID must be among them for the branch
                                            // and bookkeeping below to see real values.
                                            ReaderToModel(_Reader, _Model, _SelectColumns);
                                            // Cards tagged Add are dropped from the grid index and
                                            // their row is deleted. Any other tag goes through the
                                            // restore command and stays in the index.
                                            if (_Model.Tag == ETagType.Add)
                                            {
                                                _GridAgent.Delete(EDataType.SeniorCard, _Model.UUID);
                                                _SeniorCard.SetParameter(_CommDel, "UUID", _Model.UUID);
                                                _SeniorCard.ExecuteNonQuery(_CommDel);
                                            }
                                            else
                                            {
                                                _SeniorCard.SetParameter(_Comm, "UUID", _Model.UUID);
                                                _SeniorCard.ExecuteNonQuery(_Comm);
                                            }
                                            // Every touched group uuid is stored as both key and
                                            // value. A group with many cards therefore appears
                                            // once, and a concurrent dictionary accepts writes
                                            // from several callers.
                                            _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                            // The parent group is flagged as edited in the tree,
                                            // whichever branch handled the card.
                                            _TreeStatus.Add(EDataType.SeniorCard, _Model.GroupUUID);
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
            });
            return;
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="_GridAgent"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_SelectColumns"></param>
        /// <param name="_UpdateColumns"></param>
        /// <param name="_ParentDic"></param>
        public static void UpdateTask(TaskCommand aComm
            , DBHelper _DBHelper
            , GridIndexFactory _GridAgent
            , TreeEditStatusFactory _TreeStatus
            , SqlColumn[] _SelectColumns
            , string[] _UpdateColumns
            , ConcurrentDictionary<long, long> _ParentDic)
        {
            // Same stop-on-failure flag and card-count total as DeleteTask.
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = _GridAgent.GetCount(EDataType.SeniorCard);
            _GridAgent.GetBatch(EDataType.SeniorCard, (List<long> taskUuid) =>
            {
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }

                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    SqlWhere _Where = _SeniorCard.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    List<SqlWhere> _WhereList = new List<SqlWhere>();
                    _WhereList.Add(_Where);
                    using (var _SelectComm = _SeniorCard.GetSelectCommand(_DBHelper.Conn, _WhereList, null, null, _SelectColumns))
                    {
                        // The update command is built from _UpdateColumns. Only those columns are
                        // written, with the key rebound per row through "UUID".
                        using (var _Comm = _SeniorCard.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                        {
                            using (var _CommDel = _SeniorCard.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader _Reader = _SeniorCard.ExecuteReader(_SelectComm))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }

                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            MSeniorCard _Model = new MSeniorCard();
                                            ReaderToModel(_Reader, _Model, _SelectColumns);
                                            // As in DeleteTask, Add-tagged cards are removed
                                            // outright from both the index and the table.
                                            if (_Model.Tag == ETagType.Add)
                                            {
                                                _GridAgent.Delete(EDataType.SeniorCard, _Model.UUID);
                                                _SeniorCard.SetParameter(_CommDel, "UUID", _Model.UUID);
                                                _SeniorCard.ExecuteNonQuery(_CommDel);
                                            }
                                            else
                                            {
                                                // Other cards are kept but tagged Delete and stamped
                                                // with the local clock. These values reach the row
                                                // only if Tag and LastUpdateTime are listed in
                                                // _UpdateColumns, because SetParameter binds just
                                                // those columns.
                                                _Model.Tag = ETagType.Delete;
                                                _Model.LastUpdateTime = DateTime.Now;
                                                _SeniorCard.SetParameter(_Comm, "UUID", _Model.UUID);
                                                _SeniorCard.SetParameter(_Comm, _Model, _UpdateColumns);
                                                _SeniorCard.ExecuteNonQuery(_Comm);
                                            }
                                            // The group is recorded for the caller and marked
                                            // edited for every card, whichever branch ran.
                                            _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                            _TreeStatus.Add(EDataType.SeniorCard, _Model.GroupUUID);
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
            });
            return;
        }
        /// <summary>
        /// 数据验证
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="aKey"></param>
        /// <param name="_GridAgent"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_SelectColumn"></param>
        /// <param name="_UpdateColumn"></param>
        /// <param name="_ValidColumns"></param>
        /// <param name="_UpdateTime"></param>
        public static void LocalValid(TaskCommand aCommand
            , DBHelper _DBHelper
            , DBKey aKey
            , GridIndexFactory _GridAgent
            , TreeEditStatusFactory _TreeStatus
            , SqlColumn[] _SelectColumn
            , string[] _UpdateColumn
            , List<string> _ValidColumns
            , DateTime _UpdateTime)
        {
            // Same stop-on-failure flag as the other tasks. Unlike them, rows here are not
            // rechecked for failure or cancel; the checks happen only per batch.
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = _GridAgent.GetCount(EDataType.SeniorCard);
            _GridAgent.GetBatch(EDataType.SeniorCard, (List<long> taskUuid) =>
            {
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }

                    if (aCommand.IsCancel)
                    {
                        return;
                    }

                    SqlWhere _Where = _SeniorCard.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    List<SqlWhere> _WhereList = new List<SqlWhere>();
                    _WhereList.Add(_Where);
                    using (var _Comm = _SeniorCard.GetSelectCommand(_DBHelper.Conn, _WhereList, null, null, _SelectColumn))
                    {
                        // Per batch this prepares a select, an update limited to _UpdateColumn,
                        // and a default-tag command. Both writers start with key 0 and are rebound
                        // per row.
                        using (var _LocalStatusComm = _SeniorCard.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumn))
                        {
                            using (var _DelComm = _SeniorCard.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                            {
                                using (DbDataReader _Reader = _SeniorCard.ExecuteReader(_Comm))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            MSeniorCard _Model = new MSeniorCard();
                                            ReaderToModel(_Reader, _Model, _SelectColumn);
                                            // Cards that IsInRange rejects for _ValidColumns still
                                            // count toward progress. This lets the bar reach the
                                            // total even when rows are skipped unvalidated.
                                            if (!IsInRange(_Model, _ValidColumns, null))
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }
                                            // ToValid returns this card's errors. Each one is
                                            // turned into a LocalStatusModel holding just its
                                            // column name and error code.
                                            List<ValidResult> uuidError = ToValid(aKey, _Model, _ValidColumns, true);
                                            List<LocalStatusModel> validError = null;
                                            if (uuidError != null && uuidError.Count > 0)
                                            {
                                                validError = new List<LocalStatusModel>();
                                                foreach (var item in uuidError)
                                                {
                                                    LocalStatusModel localStatusModelT = new LocalStatusModel();
                                                    localStatusModelT.ColumnName = item.ColumnName;
                                                    localStatusModelT.ErrorCode = item.ErrorCode;
                                                    validError.Add(localStatusModelT);
                                                }
                                            }
                                            // The card's stored LocalStatus JSON is read back. A
                                            // null result is handled in both branches below.
                                            List<LocalStatusModel> localStatusModel = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);

                                            // When new errors exist, entries whose ColumnName
                                            // appears in _UpdateColumn are dropped and the new
                                            // errors appended. For example, stored [A:1, B:2] with
                                            // A in _UpdateColumn and a new error A:3 becomes [B:2,
                                            // A:3].
                                            if (validError != null && validError.Count > 0)
                                            {
                                                //不能加编
                                                if (localStatusModel == null)
                                                {
                                                    localStatusModel = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    localStatusModel.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                                }
                                                localStatusModel.AddRange(validError);
                                            }
                                            else
                                            {
                                                // With no new errors, only the entries for
                                                // _UpdateColumn names are removed, and entries for
                                                // other columns survive.
                                                if (localStatusModel != null)
                                                {
                                                    localStatusModel.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                                }
                                            }
                                            //LocalStatus序列化
                                            if (localStatusModel == null || localStatusModel.Count == 0)
                                            {
                                                _Model.LocalStatus = "";
                                            }
                                            else
                                            {
                                                _Model.LocalStatus = JsonHelper.SerializeObject(localStatusModel);
                                            }
                                            //开启标记设置
                                            if (_Model.Tag == ETagType.Default)
                                            {
                                                _Model.Tag = ETagType.Update;
                                            }
                                            // _UpdateTime comes from the caller, so every card in
                                            // one run gets the same timestamp. UpdateTask, by
                                            // contrast, reads the clock per row.
                                            _Model.LastUpdateTime = _UpdateTime;
                                            _SeniorCard.SetParameter(_LocalStatusComm, "UUID", _Model.UUID);
                                            // Only the columns in _UpdateColumn are bound, so
                                            // LocalStatus, Tag and LastUpdateTime are written only
                                            // if listed there.
                                            _SeniorCard.SetParameter(_LocalStatusComm, _Model, _UpdateColumn.ToArray());
                                            _SeniorCard.ExecuteNonQuery(_LocalStatusComm);
                                            // When EditorConfig.IgnoreTagCheck is 0, the
                                            // default-tag command runs on the same uuid after the
                                            // update. Whatever it writes therefore comes after the
                                            // values just saved.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                _SeniorCard.SetParameter(_DelComm, "UUID", _Model.UUID);
                                                _SeniorCard.ExecuteNonQuery(_DelComm);
                                            }
                                            //设置一体化任务为编辑状态
                                            _TreeStatus.Add(EDataType.SeniorCard, _Model.GroupUUID);
                                            // Counted once per validated card, matching the
                                            // increment for skipped cards. Processed plus skipped
                                            // equals the index count.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logged with a fixed message argument and the exception. The flag then stops
                    // all later batches.
                    App.Logging.LogContext.GetLogger().Print.Error("WBP+4Whp4+rnHnqRaGCLIGNLeZSHpfTXIhvxj9FKDe8=", ex);
                    _TaskResult = false;
                }
            });
            return;
        }
    }
}
