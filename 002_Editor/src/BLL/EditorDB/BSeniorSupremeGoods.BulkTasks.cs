using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.Domain.Error;
using Editor.Domain.Common;

using Pro.Common;


namespace Editor.BLL.EditorDB
{
    public partial class BSeniorSupremeGoods
    {
        #region 批量修改

#if SUPREMEGOODS_MERGER_FILTER // BulkChangeTask.ChangeData: the edit it writes is made by MergerDataFiter, which no part holds under any name (its rule, and what it merges into the row, the task's state does not show); nothing constructs BulkChangeTask
        private sealed partial class BulkChangeTask
        {
            /// <summary>
            /// 批量修改数据
            /// </summary>
            internal void ChangeData(List<long> taskUuid)
            {
                try
                {
                    // A failure or cancel in an earlier batch skips this whole batch. Inside the
                    // loop below, cancel is not checked per row.
                    if (aCommand.IsCancel || !_TaskResult) { return; }
                    List<SqlWhere> mWhere = new List<SqlWhere>();
                    SqlWhere mUuidWhere = DAL.GetWhereContain(ESqlConnectionSign.And, nameof(MSeniorSupremeGoods.UUID), taskUuid);
                    mWhere.Add(mUuidWhere);
                    using (DbCommand mSelectComm = DAL.GetSelectCommand(_DBHelper.Conn, mWhere, null, null, _SelectColumn))
                    {
                        // The command is built once with a placeholder UUID of 0 and reused. Each
                        // row sets its own UUID before executing.
                        using (DbCommand mUpdateComm = DAL.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                        {
                            using (DbCommand tagComm = DAL.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader mSelectReader = DAL.ExecuteReader(mSelectComm))
                                {
                                    if (mSelectReader != null)
                                    {
                                        while (mSelectReader.Read())
                                        {
                                            MSeniorSupremeGoods aData = new MSeniorSupremeGoods();
                                            ReaderToModel(mSelectReader, aData, _SelectColumn);
                                            // Rows the merge filter rejects are not written, but
                                            // they still count toward progress so the reported
                                            // count can reach the total.
                                            if (!MergerDataFiter(aData, _ValidColumns))
                                            {
                                                // The counter is incremented by reference because
                                                // batches share the same count and total.
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }

                                            #region 验证数据

                                            List<ValidResult> mValidResult = ToValid(aKey, aData, _ValidColumns, true);
                                            List<LocalStatusModel> mValidStatus = null;
                                            if (mValidResult != null && mValidResult.Count > 0)
                                            {
                                                mValidStatus = new List<LocalStatusModel>();
                                                foreach (ValidResult mValidModel in mValidResult)
                                                {
                                                    LocalStatusModel mModel = new LocalStatusModel();
                                                    mModel.ColumnName = mValidModel.ColumnName;
                                                    mModel.ErrorCode = mValidModel.ErrorCode;
                                                    mValidStatus.Add(mModel);
                                                }
                                            }

                                            // The stored status is JSON. An empty or missing value
                                            // is treated as no list and handled below.
                                            List<LocalStatusModel> mLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(aData.LocalStatus);
                                            if (mValidStatus != null && mValidStatus.Count > 0)
                                            {
                                                if (mLocalStatus == null)
                                                {
                                                    mLocalStatus = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    // Drop the old marks only for the columns this edit
                                                    // writes, so errors on untouched columns survive and
                                                    // the new results replace the stale ones.
                                                    mLocalStatus.RemoveAll(_Temp => _UpdateColumn.Contains(_Temp.ColumnName));
                                                }
                                                mLocalStatus.AddRange(mValidStatus);
                                            }
                                            else if (mLocalStatus != null)
                                            {
                                                // No new errors, so the edited columns are cleared
                                                // of old marks while the other columns keep theirs.
                                                mLocalStatus.RemoveAll(_Temp => _UpdateColumn.Contains(_Temp.ColumnName));
                                            }

                                            #endregion
                                            if (mLocalStatus == null || mLocalStatus.Count == 0)
                                            {
                                                // An empty list is stored as an empty string, not as
                                                // a serialized empty array, so a row with no errors
                                                // has no status text.
                                                aData.LocalStatus = "";

                                            }
                                            else
                                            {
                                                aData.LocalStatus = JsonHelper.SerializeObject(mLocalStatus);
                                            }

                                            // Only an Original row becomes ValidUpdate. A
                                            // ValidInsert row stays an insert and other tags are
                                            // left as they are, so the row's pending action is not
                                            // replaced by an update.
                                            if (aData.Tag == ETagType.Default)
                                            {
                                                aData.Tag = ETagType.Update;
                                            }
                                            aData.LastUpdateTime = _UpdateTime;
                                            // The UUID must be set for every row. Otherwise the
                                            // reused command would update the previous row again.
                                            DAL.SetParameter(mUpdateComm, nameof(MSeniorSupremeGoods.UUID), aData.UUID);
                                            DAL.SetParameter(mUpdateComm, aData, _UpdateColumn.ToArray());
                                            DAL.ExecuteNonQuery(mUpdateComm);
                                            // The default-tag command runs only when
                                            // IgnoreTagCheck is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                DAL.SetParameter(tagComm, nameof(MSeniorSupremeGoods.UUID), aData.UUID);
                                                DAL.ExecuteNonQuery(tagComm);
                                            }
                                            // The parent group is marked as edited even if this
                                            // row's status did not change.
                                            _TreeStatus.Add(EDataType.SeniorSupremeGoods, aData.GroupUUID);
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception aEx)
                {
                    App.Logging.LogContext.GetLogger().Print.Error("批量修改数据", aEx);
                    // Clearing the flag stops all later batches at their entry check. Rows already
                    // written by this batch stay written.
                    _TaskResult = false;
                }
            }
        }
#endif
        #endregion

        #region 添加下级

        /// <summary>
        /// Copies one record into each selected group. The caller sets every field, and _TaskResult
        /// must start true or every batch returns at once.
        /// </summary>
        private sealed class AddChildTask
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public MSeniorSupremeGoods aData;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// These group columns must include ID, UUID, PlanID and PlanUUID, which are read from
            /// each group row below.
            /// </summary>
            public SqlColumn[] _ParentSelectColumns;

            /// <summary>
            /// 添加下级
            /// </summary>
            internal void AddChildren(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult) { return; }
                    if (aComm.IsCancel) { return; }
                    List<SqlWhere> mWhere = new List<SqlWhere>();
                    SqlWhere mUuidWhere = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Group.UUID), taskUuid);
                    mWhere.Add(mUuidWhere);
                    using (DbCommand mInsertComm = DAL.GetInsertCommand(_DBHelper.Conn))
                    {
                        BGroup.GetDataReader(_DBHelper.Conn, mWhere, null, null, (_Reader) =>
                        {
                            if (_Reader == null) { return; }
                            while (_Reader.Read())
                            {
                                // Both the shared failure flag and cancel are checked per group,
                                // so a stop ends the copy after the current row. Copies already
                                // inserted stay.
                                if (!_TaskResult) { break; }
                                if (aComm.IsCancel) { break; }
                                MSeniorSupremeGoods rData = new MSeniorSupremeGoods();
                                // Start from the source record, then move the copy into the group
                                // and plan of the current group row.
                                rData.BaseCopy(aData);
                                rData.GroupID = MyConvert.ToLong(_Reader[nameof(JW_Group.ID)]);
                                rData.GroupUUID = MyConvert.ToLong(_Reader[nameof(JW_Group.UUID)]);
                                rData.PlanID = MyConvert.ToLong(_Reader[nameof(JW_Group.PlanID)]);
                                rData.PlanUUID = MyConvert.ToLong(_Reader[nameof(JW_Group.PlanUUID)]);
                                // The copy keeps no ID of the source. It is told apart only by the
                                // fresh UUID from the key below.
                                rData.ID = 0;
                                rData.UUID = GuidFactory.GetGuid(aKey);
                                DAL.SetParameter(mInsertComm, rData);
                                DAL.ExecuteNonQuery(mInsertComm);
                                // The new row is added to the grid index under its group, so it
                                // shows without a reload.
                                _GridAgent.Add(EDataType.SeniorSupremeGoods, rData.GroupUUID, rData.UUID);
                                _TreeStatus.Add(EDataType.SeniorSupremeGoods, rData.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        }, _ParentSelectColumns.ToArray());
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }
        #endregion

        #region 批量恢复

        /// <summary>
        /// Undoes local edits for a batch of UUIDs. The caller sets every field, and _TaskResult
        /// must start true.
        /// </summary>
        private sealed class BulkRestoreTask
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// 批量恢复数据
            /// </summary>
            internal void RestoreData(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult) { return; }
                    if (aComm.IsCancel) { return; }
                    List<SqlWhere> mWhere = new List<SqlWhere>();
                    SqlWhere mUuidWhere = DAL.GetWhereContain(ESqlConnectionSign.And, nameof(MSeniorSupremeGoods.UUID), taskUuid);
                    mWhere.Add(mUuidWhere);
                    using (DbCommand mSelectComm = DAL.GetSelectCommand(_DBHelper.Conn, mWhere, null, null, _SelectColumns))
                    {
                        // The restore and delete commands are built once with a placeholder UUID
                        // of 0 and reused per row.
                        using (DbCommand mUpdateComm = DAL.GetRestoreCommand(_DBHelper.Conn, 0))
                        {
                            using (DbCommand mDelComm = DAL.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader mSelectReader = DAL.ExecuteReader(mSelectComm))
                                {
                                    if (mSelectReader != null)
                                    {
                                        while (mSelectReader.Read())
                                        {
                                            // Checked per row, so a cancel or another batch's
                                            // failure stops this one mid-way. Rows already handled
                                            // stay restored.
                                            if (!_TaskResult) { break; }
                                            if (aComm.IsCancel) { break; }

                                            MSeniorSupremeGoods aData = new MSeniorSupremeGoods();
                                            ReaderToModel(mSelectReader, aData, _SelectColumns);
                                            // A ValidInsert row was only ever added locally, so
                                            // restoring it means removing it outright, from the
                                            // grid index and then from the table.
                                            if (aData.Tag == ETagType.Add)
                                            {
                                                // 物理删除数据
                                                _GridAgent.Delete(EDataType.SeniorSupremeGoods, aData.UUID);
                                                DAL.SetParameter(mDelComm, nameof(MSeniorSupremeGoods.UUID), aData.UUID);
                                                DAL.ExecuteNonQuery(mDelComm);
                                            }
                                            else
                                            {
                                                //修改数据
                                                DAL.SetParameter(mUpdateComm, nameof(MSeniorSupremeGoods.UUID), aData.UUID);
                                                DAL.ExecuteNonQuery(mUpdateComm);
                                            }

                                            //更新父节点
                                            _ParentDic[aData.GroupUUID] = aData.GroupUUID;
                                            _TreeStatus.Add(EDataType.SeniorSupremeGoods, aData.GroupUUID);

                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception aEx)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(aEx);
                    _TaskResult = false;
                }
            }
        }
        #endregion

        #region 批量删除

        /// <summary>
        /// Deletes a batch of UUIDs, either physically or by tag. The caller sets every field, and
        /// _TaskResult must start true.
        /// </summary>
        private sealed class BulkDeleteTask
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// 批量操作删除
            /// </summary>
            internal void DeleteData(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult) { return; }
                    if (aComm.IsCancel) { return; }
                    List<SqlWhere> mWhere = new List<SqlWhere>();
                    SqlWhere mUuidWhere = DAL.GetWhereContain(ESqlConnectionSign.And, nameof(MSeniorSupremeGoods.UUID), taskUuid);
                    mWhere.Add(mUuidWhere);
                    using (DbCommand mSelectComm = DAL.GetSelectCommand(_DBHelper.Conn, mWhere, null, null, _SelectColumns))
                    {
                        using (DbCommand mUpdateComm = DAL.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            using (DbCommand mDelComm = DAL.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader mSelectReader = DAL.ExecuteReader(mSelectComm))
                                {
                                    if (mSelectReader != null)
                                    {
                                        while (mSelectReader.Read())
                                        {
                                            // Checked per row. Rows handled before a stop stay
                                            // deleted or tagged.
                                            if (!_TaskResult) { break; }
                                            if (aComm.IsCancel) { break; }
                                            MSeniorSupremeGoods aData = new MSeniorSupremeGoods();
                                            ReaderToModel(mSelectReader, aData, _SelectColumns);
                                            // A ValidInsert row is removed outright, because there
                                            // is nothing to mark. Every other row is kept and
                                            // tagged ValidDelete so the deletion stays recorded.
                                            if (aData.Tag == ETagType.Add)
                                            {
                                                // 物理删除数据
                                                _GridAgent.Delete(EDataType.SeniorSupremeGoods, aData.UUID);
                                                DAL.SetParameter(mDelComm, nameof(MSeniorSupremeGoods.UUID), aData.UUID);
                                                DAL.ExecuteNonQuery(mDelComm);
                                            }
                                            else
                                            {
                                                //修改数据
                                                aData.Tag = ETagType.Delete;
                                                // Each soft-deleted row gets its own current time,
                                                // unlike bulk change, which stamps every row with
                                                // one shared time.
                                                aData.LastUpdateTime = DateTime.Now;
                                                DAL.SetParameter(mUpdateComm, nameof(MSeniorSupremeGoods.UUID), aData.UUID);
                                                // Only the listed update columns are written, so
                                                // they must include the tag and update time set
                                                // above.
                                                DAL.SetParameter(mUpdateComm, aData, _UpdateColumns);
                                                DAL.ExecuteNonQuery(mUpdateComm);
                                            }
                                            //更新父节点
                                            _ParentDic[aData.GroupUUID] = aData.GroupUUID;
                                            _TreeStatus.Add(EDataType.SeniorSupremeGoods, aData.GroupUUID);

                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception aEx)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(aEx);
                    _TaskResult = false;
                }
            }
        }
        #endregion

        private sealed partial class BulkKeyTask
        {
            /// <summary>
            /// The caller fills these fields before the task runs. _TaskResult must start true.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

    }
}
