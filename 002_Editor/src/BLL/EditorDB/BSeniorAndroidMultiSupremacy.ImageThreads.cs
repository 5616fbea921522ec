/*
 * Runs batched in-place edits over SeniorAndroidMultiSupremacy rows. Each routine sets up a
 * TaskBatchAction whose TaskThread delegate gets one batch key, selects the matching rows and
 * rebuilds each as a model. It applies an edit function, revalidates the edited columns and merges
 * the errors into the row's LocalStatus JSON, then writes the row back. The delegates share a
 * failure flag, progress counters, one update timestamp and a tree-status collector. The
 * AdvEditResult returned after RunTask holds only the success count the delegates accumulated.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Data;
using Pro.Common;
using Editor.DalInterface;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// {B6B57A2F-93E6-4DB7-B004-F054E5B9BA70}
    /// 其他
    /// </summary>
    public partial class BSeniorAndroidMultiSupremacy
    {
        /// <summary>
        /// Edits the rows in place, or writes copies when aData.NeedBackup is set. aDBKey seeds the
        /// tree-status collector, and aData.Key drives validation, defaults, counting and batching.
        /// </summary>
        private AdvEditResult UpdateThread(TaskCommand aComm, DBHelper _DBHelper, string aDBKey, ImageEditModel aData)
        {
            // Shared by every batch delegate. A caught exception sets it to false, and each later
            // batch and row checks it and returns early. Rows already written before the failure
            // stay written.
            bool _TaskResult = true;
            DBKey aKey = aData.Key;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            // This refers to the same list as aData.Coloums, not a copy. It names both the columns
            // the UPDATE sets and the LocalStatus entries that get replaced.
            List<string> _UpdateColumns = aData.Coloums;
            // Taken once, before any batch runs, so every row updated in one run gets the same
            // LastUpdateTime.
            DateTime _UpdateTime = Pro.Common.MyTools.GetDateTime();
            // Collects the GroupUUID of each row this run writes, keyed by the string database
            // key.
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aDBKey, aComm.CancelIng);
            AdvEditResult _EditResult = new AdvEditResult();
            _EditResult.SuccessCount = 0;
            _EditResult.FailCount = 0;

            // Work is split into batches of BigDataComponent.BatchTakeSize, and each batch reaches
            // TaskThread as one taskUuid.
            var _Action = new TaskBatchAction(BigDataComponent.BatchTakeSize);
            _Action.MaxDeepDegree = 3;
            {
                _Action.IsCancel = aComm.IsCancel;

                // Called once per batch. It builds its own WHERE clause from taskUuid, so it needs
                // no shared row list.
                _Action.TaskThread += (taskUuid) =>
                {
                    try
                    {
                        // Checked again inside the read loop, so a failure or cancel also stops a
                        // batch that is part way through.
                        if (!_TaskResult) return;
                        if (aComm.IsCancel) return;

                        //携程内来自己计算每批数据源
                        List<SqlWhere> mWhere = new List<SqlWhere>();
                        // Limits the SELECT to rows whose UUID is contained in this batch's
                        // taskUuid value.
                        var uuidWhere = JW_SeniorAndroidMultiSupremacyDAL.GetWhereContain(ESqlConnectionSign.And, JW_SeniorAndroidMultiSupremacy.Field_UUID, taskUuid);
                        mWhere.Add(uuidWhere);

                        bool needBackup = aData.NeedBackup;

                        DbCommand cRealName;
                        // With backup on, each edited model is written through an INSERT built
                        // from the whole model. Otherwise an UPDATE sets only _UpdateColumns for
                        // the row with the bound UUID.
                        if (needBackup)
                        {
                            cRealName = JW_SeniorAndroidMultiSupremacyDAL.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            cRealName = JW_SeniorAndroidMultiSupremacyDAL.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                        }

                        using (System.Data.Common.DbCommand oCmd = JW_SeniorAndroidMultiSupremacyDAL.GetSelectCommand(_DBHelper.Conn, mWhere, null, null))
                        {
                            // Created once per batch and reused for every row. Only the non-backup
                            // path runs it, and only when the tag check is on.
                            using (var cTag = JW_SeniorAndroidMultiSupremacyDAL.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (var oReader = ((IBasic)JW_SeniorAndroidMultiSupremacyDAL).ExecuteReader(oCmd))
                                {
                                    // A null reader ends the batch without counting or reporting
                                    // any rows.
                                    if (oReader != null)
                                    {
                                        while (oReader.Read())
                                        {
                                            if (!_TaskResult) return;
                                            if (aComm.IsCancel) return;

                                            MSeniorAndroidMultiSupremacy oModel = new MSeniorAndroidMultiSupremacy();
                                            BSeniorAndroidMultiSupremacy.ReaderToModel(oReader, oModel);

                                            // When the edit function returns false, the row still
                                            // advances progress but is not written and does not
                                            // count as a success.
                                            bool dVal = ImageEditBakFun(oModel, aData);
                                            if (dVal == false)
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }

                                            if (needBackup)
                                            {
                                                // SetAddDefault and UpdateBak run between these two
                                                // lines. The row's original LocalStatus is saved and
                                                // put back so the merge below starts from its
                                                // existing errors.
                                                string localStatus = oModel.LocalStatus;
                                                SetAddDefault(aKey, oModel);
                                                UpdateBak(oModel);
                                                oModel.LocalStatus = localStatus;
                                            }
                                            else
                                            {
                                                // Only the in-place update path stamps the shared
                                                // time here. The backup copy gets whatever
                                                // SetAddDefault and UpdateBak set.
                                                oModel.LastUpdateTime = _UpdateTime;
                                            }

                                            // Only the edited columns are revalidated. Errors on
                                            // other columns are left as they were in LocalStatus.
                                            var validResults = ToValid(aKey, oModel, aData.Coloums);

                                            //验证
                                            List<LocalStatusModel> newStatus = null;
                                            if (validResults != null && validResults.Count > 0)
                                            {
                                                newStatus = new List<LocalStatusModel>();
                                                foreach (var validResult in validResults)
                                                {
                                                    LocalStatusModel statusModel = new LocalStatusModel();
                                                    statusModel.ColumnName = validResult.ColumnName;
                                                    statusModel.ErrorCode = validResult.ErrorCode;
                                                    newStatus.Add(statusModel);
                                                }
                                            }

                                            // For example, stored status [A:e1, B:e2] with Coloums
                                            // [A] and a new error A:e3 becomes [B:e2, A:e3]. With
                                            // no new errors it becomes [B:e2]. If stored status
                                            // holds only A, it becomes empty.
                                            List<LocalStatusModel> sBck = JsonHelper.Deserialize<List<LocalStatusModel>>(oModel.LocalStatus);

                                            if (newStatus != null && newStatus.Count > 0)
                                            {
                                                if (sBck == null) sBck = new List<LocalStatusModel>();
                                                else sBck.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                sBck.AddRange(newStatus);

                                            }
                                            else
                                            {
                                                if (sBck != null) sBck.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                            }

                                            // An empty merged list is stored as "" rather than
                                            // "[]". Just after this, a row still tagged Default is
                                            // retagged Update, and any other tag is kept.
                                            if (sBck == null || sBck.Count == 0)
                                                oModel.LocalStatus = "";
                                            else
                                                oModel.LocalStatus = JsonHelper.SerializeObject(sBck);

                                            //恢复时，不修改状态
                                            if (oModel.Tag == ETagType.Default)
                                                oModel.Tag = ETagType.Update;

                                            if (needBackup)
                                            {
                                                // The insert takes every parameter from the model,
                                                // including the UUID and defaults set by
                                                // SetAddDefault.
                                                JW_SeniorAndroidMultiSupremacyDAL.SetParameter(cRealName, oModel);
                                                ((IBasic)JW_SeniorAndroidMultiSupremacyDAL).ExecuteNonQuery(cRealName);
                                            }
                                            else
                                            {
                                                ((IBasic)JW_SeniorAndroidMultiSupremacyDAL).SetParameter(cRealName, JW_SeniorAndroidMultiSupremacy.Field_UUID, oModel.UUID);
                                                // The UUID parameter picks the target row. Only the
                                                // listed columns are bound, so other fields on the
                                                // model are not written.
                                                JW_SeniorAndroidMultiSupremacyDAL.SetParameter(cRealName, oModel, _UpdateColumns.ToArray());
                                                ((IBasic)JW_SeniorAndroidMultiSupremacyDAL).ExecuteNonQuery(cRealName);

                                                // The tag command runs for this UUID only when
                                                // EditorConfig.IgnoreTagCheck is 0. Any other value
                                                // skips it.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    ((IBasic)JW_SeniorAndroidMultiSupremacyDAL).SetParameter(cTag, JW_SeniorAndroidMultiSupremacy.Field_UUID, oModel.UUID);
                                                    ((IBasic)JW_SeniorAndroidMultiSupremacyDAL).ExecuteNonQuery(cTag);
                                                }
                                            }

                                            if (needBackup)
                                            {
                                                // Only inserted backup copies are registered with
                                                // _GridAgent. Every written row, inserted or
                                                // updated, is added to the tree status below.
                                                _GridAgent.Add(EDataType.SeniorAndroidMultiSupremacy, oModel.GroupUUID, oModel.UUID);
                                            }
                                            _TreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, oModel.GroupUUID);

                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            // The success count rises only after the write has
                                            // run. FailCount is never incremented anywhere in this
                                            // routine.
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged, and the flag stops the remaining batches and
                        // rows. The method still returns the partial success count, not an error.
                        MyFactory.GetLog().Print.Error(ex);
                        _TaskResult = false;
                    }
                };

                // Total-count delegate. It forwards the output target and batch WHERE to DataCount
                // for this key.
                _Action.TaskTotalCounting = (iOut, aWhere) =>
                {
                    return DataCount(aKey, iOut, aWhere, null);
                };

                // The batch columns and the aggregation key below both come from the same DBKey,
                // so batches are formed over this data set's key column.
                _Action.TaskBatchColumn = BigDataComponent.BigDataGetColumns(aKey);

                _Action.TaskMessage = (iCurCount, iTotalCount) =>
                {
                    // Produces text such as "（5/20）正在批量编辑数据" from the current and total counts.
                    return $"（{iCurCount}/{iTotalCount}）" + "正在批量编辑数据";
                };

                _Action.TaskAggregationKey = BigDataComponent.BigDataGetColumnName(aKey);
            }

            _Action.RunTask();
            return _EditResult;
        }

        /// <summary>
        /// Follows the same flow as UpdateThread but always updates rows in place and never
        /// inserts. It calls ImageEditFun, stamps the time on every written row, and sets no
        /// total-count delegate.
        /// </summary>
        private AdvEditResult DeleteThread(TaskCommand aComm, DBHelper _DBHelper, DBKey aKey,ImageEditModel aData)
        {
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            List<string> _UpdateColumns = aData.Coloums;
            DateTime _UpdateTime = Pro.Common.MyTools.GetDateTime();
            // The tree-status collector here is seeded with DBList rather than a key string.
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(DBList, aComm.CancelIng);
            AdvEditResult _EditResult = new AdvEditResult();
            _EditResult.SuccessCount = 0;
            _EditResult.FailCount = 0;

            var _Action = new TaskBatchAction(BigDataComponent.BatchTakeSize);
            _Action.MaxDeepDegree = 3;
            {
                _Action.IsCancel = aComm.IsCancel;

                _Action.TaskThread += (taskUuid) =>
                {
                    try
                    {
                        if (!_TaskResult) return;
                        if (aComm.IsCancel) return;

                        //携程内来自己计算每批数据源
                        List<SqlWhere> mWhere = new List<SqlWhere>();
                        var uuidWhere = JW_SeniorAndroidMultiSupremacyDAL.GetWhereContain(ESqlConnectionSign.And, JW_SeniorAndroidMultiSupremacy.Field_UUID, taskUuid);
                        mWhere.Add(uuidWhere);

                        // The select, update and tag commands and the reader are all disposed when
                        // the batch ends, including on early return or an exception.
                        using (System.Data.Common.DbCommand oCmd = JW_SeniorAndroidMultiSupremacyDAL.GetSelectCommand(_DBHelper.Conn, mWhere, null, null))
                        {
                            using (var cRealName = JW_SeniorAndroidMultiSupremacyDAL.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                            {
                                using (var cTag = JW_SeniorAndroidMultiSupremacyDAL.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                {
                                    using (var oReader = ((IBasic)JW_SeniorAndroidMultiSupremacyDAL).ExecuteReader(oCmd))
                                    {
                                        if (oReader != null)
                                        {
                                            while (oReader.Read())
                                            {
                                                if (!_TaskResult) return;
                                                if (aComm.IsCancel) return;

                                                MSeniorAndroidMultiSupremacy oModel = new MSeniorAndroidMultiSupremacy();
                                                BSeniorAndroidMultiSupremacy.ReaderToModel(oReader, oModel);

                                                // ImageEditFun decides whether the row changes. Rows
                                                // it rejects are counted for progress only, as in
                                                // UpdateThread.
                                                bool dVal = ImageEditFun(oModel, aData);
                                                if (!dVal)
                                                {
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                    continue;
                                                }

                                                // Same validation and LocalStatus merge as
                                                // UpdateThread. Errors for the edited columns are
                                                // replaced, and an empty result is stored as "".
                                                var validResults = ToValid(aKey, oModel, aData.Coloums);

                                                //验证
                                                List<LocalStatusModel> newStatus = null;
                                                if (validResults != null && validResults.Count > 0)
                                                {
                                                    newStatus = new List<LocalStatusModel>();
                                                    foreach (var validResult in validResults)
                                                    {
                                                        LocalStatusModel statusModel = new LocalStatusModel();
                                                        statusModel.ColumnName = validResult.ColumnName;
                                                        statusModel.ErrorCode = validResult.ErrorCode;
                                                        newStatus.Add(statusModel);
                                                    }
                                                }

                                                List<LocalStatusModel> sBck = JsonHelper.Deserialize<List<LocalStatusModel>>(oModel.LocalStatus);

                                                if (newStatus != null && newStatus.Count > 0)
                                                {
                                                    if (sBck == null) sBck = new List<LocalStatusModel>();
                                                    else sBck.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                    sBck.AddRange(newStatus);
                                                }
                                                else
                                                {
                                                    if (sBck != null) sBck.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }

                                                if (sBck == null || sBck.Count == 0)
                                                    oModel.LocalStatus = "";
                                                else
                                                    oModel.LocalStatus = JsonHelper.SerializeObject(sBck);

                                                // Only a Default tag becomes Update. Rows already
                                                // tagged otherwise keep their tag.
                                                if (oModel.Tag == ETagType.Default)
                                                    oModel.Tag = ETagType.Update;

                                                // Set after validation and just before the write.
                                                // Every row this routine writes gets the one
                                                // timestamp from the start of the run.
                                                oModel.LastUpdateTime = _UpdateTime;

                                                ((IBasic)JW_SeniorAndroidMultiSupremacyDAL).SetParameter(cRealName, JW_SeniorAndroidMultiSupremacy.Field_UUID, oModel.UUID);
                                                // Binds only _UpdateColumns from the model. The UUID
                                                // bound just above selects the row to update.
                                                JW_SeniorAndroidMultiSupremacyDAL.SetParameter(cRealName, oModel, _UpdateColumns.ToArray());
                                                ((IBasic)JW_SeniorAndroidMultiSupremacyDAL).ExecuteNonQuery(cRealName);

                                                // As in UpdateThread, the per-row tag command runs
                                                // only when IgnoreTagCheck is 0.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    ((IBasic)JW_SeniorAndroidMultiSupremacyDAL).SetParameter(cTag, JW_SeniorAndroidMultiSupremacy.Field_UUID, oModel.UUID);
                                                    ((IBasic)JW_SeniorAndroidMultiSupremacyDAL).ExecuteNonQuery(cTag);
                                                }

                                                // Each written row's GroupUUID goes to the tree
                                                // status. Nothing is added to _GridAgent on this
                                                // path.
                                                _TreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, oModel.GroupUUID);

                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                // Success is counted once per written row. Skipped
                                                // rows and rows lost to an exception are not
                                                // counted.
                                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // One failing row stops every remaining batch through the shared flag.
                        // Earlier updates are not rolled back here.
                        MyFactory.GetLog().Print.Error(ex);
                        _TaskResult = false;
                    }
                };

                _Action.TaskBatchColumn = BigDataComponent.BigDataGetColumns(aKey);

                _Action.TaskMessage = (iCurCount, iTotalCount) =>
                {
                    // Produces text such as "（3/10）正在批量删除数据". This routine's own writes are
                    // updates.
                    return $"（{iCurCount}/{iTotalCount}）" + "正在批量删除数据";
                };

                _Action.TaskAggregationKey = BigDataComponent.BigDataGetColumnName(aKey);
            }

            // After RunTask, _EditResult holds whatever success count the batch delegates
            // recorded.
            _Action.RunTask();
            return _EditResult;
        }
    }
}
