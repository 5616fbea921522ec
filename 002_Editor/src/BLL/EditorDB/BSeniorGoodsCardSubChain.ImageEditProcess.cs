/*
 * Applies one image edit, described by an ImageEditModel, to SeniorGoodsCardSubChain rows. There
 * are four variants: an edit of picked UUIDs that can either update rows or insert backup rows, a
 * variant that takes a condition template, a manual assign edit, and an edit that always inserts
 * backup rows. Each public method checks its inputs, builds an AdvEditResult, then passes TaskInit
 * and a local TaskRun to aKey.TaskHandle. TaskRun reads a batch of rows by UUID, applies the edit,
 * merges validation errors into LocalStatus, moves a Default tag to Update and writes the row. The
 * flag _TaskResult, the progress counter and the result's SuccessCount are shared between each
 * method and its TaskRun through closure capture. A successful run calls _TreeStatus.Update, and
 * _GridAgent.AllRefresh runs in finally on every path that enters the try.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Config;
using System.Collections.Generic;
using System;
using Editor.Domain.EditorDB;
using System.Data.Common;
using Editor.DalInterface.Basic;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Editor.Domain.SQL.Enum;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Error;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 精高商品卡子链
    /// </summary>
    public partial class BSeniorGoodsCardSubChain
    {
        #region 图片修改

        /// <summary>
        /// 字符修改
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aData"></param>
        /// <param name="aFind"></param>
        /// <returns></returns>
        public AdvEditResult ImageEditProcess(TaskCommand aComm, DBKey aKey, ImageEditModel aData, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, List<long> aFind)
        {
            // Returns null, not a failed result, when there is nothing to do: no edit data, a null
            // or empty UUID list, or WhetherImageEdit rejecting the edit settings. Callers must
            // therefore handle null separately from a result whose Result is false.
            if (aData == null || aFind == null || aFind.Count == 0 || WhetherImageEdit(aData) == false)
            {
                return null;
            }
            // The helper is resolved once from aKey. TaskRun captures it and builds every command
            // of every batch on its Conn.
            DBHelper _DBHelper = DBHelper.GetDBHelper(aKey);
            AdvEditResult _EditResult = new AdvEditResult(aFind.Count);
            try
            {
                // A cancel before any work returns a failed result carrying the cancel message.
                // The finally block below still runs AllRefresh.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    _EditResult.Message = "操作已取消";
                    return _EditResult;
                }
                // AllCount is the base of FailureCount at the end: UUIDs picked minus rows
                // actually written.
                _EditResult.AllCount = aFind.Count;
                // One timestamp is taken for the whole run, so every row updated in place during
                // this call gets the same LastUpdateTime.
                DateTime _UpdateTime = DateTime.Now;
                // TaskRun advances this counter for every row it reads, whether or not the edit
                // applied. It is reported against the number of picked UUIDs.
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = aFind.Count;

                //修改的字段校验并更新更新SQL
                List<string> _UpdateColumns = new List<string>();
                // The update command built in TaskRun binds only these three columns. The UUID is
                // bound separately as the row key.
                _UpdateColumns.Add(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LocalStatus);
                _UpdateColumns.Add(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag);
                _UpdateColumns.Add(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LastUpdateTime);

                // TaskHandle splits the picked UUIDs into batches and calls TaskRun once per
                // batch. Its return value and the flag set by TaskRun decide whether the run is
                // reported as a success.
                bool _TaskResult = true;
                // Operand order matters here. TaskHandle runs first, so when _TaskResult is read
                // on the right of && it already holds any failure set inside TaskRun. If
                // TaskHandle itself returns false, the && short-circuits to false. Example:
                // TaskHandle returns true but one batch threw, so true && false gives false.
                _TaskResult = aKey.TaskHandle(ECodeTask.HandNum, TaskInit, TaskRun) && _TaskResult;

                // A failed run returns without calling _TreeStatus.Update, so the groups TaskRun
                // recorded before the failure are not stored. SuccessCount still counts the rows
                // written up to that point.
                if (_TaskResult == false)
                {
                    _EditResult.Result = false;
                    _EditResult.Message = "操作失败";
                    return _EditResult;
                }
                else
                {
                    //数据存储
                    _TreeStatus.Update();
                    // This branch is also reached after a cancel in mid-run. TaskRun returns
                    // quietly on cancel without clearing _TaskResult, so the result reports
                    // success and counts only the rows handled before the cancel.
                    _EditResult.Result = true;
                    _EditResult.Message = "";
                    // Example: 10 UUIDs picked, 3 rows rejected by ImageEditTry and 7 written
                    // gives a FailureCount of 10 − 7 = 3. A UUID that returned no row from the
                    // select also ends up in the failure count, and so does a row skipped because
                    // of a cancel.
                    _EditResult.FailureCount = _EditResult.AllCount - _EditResult.SuccessCount;
                    return _EditResult;
                }

                //taskUuid任务此次需要操作的UUID
                void TaskRun(List<long> taskUuid)
                {
                    // TaskRun is called with one group of UUIDs at a time. Apart from its own
                    // locals, everything it reads or changes is captured from the enclosing
                    // method.
                    try
                    {
                        // Once any call has failed, later calls return at once and touch nothing.
                        if (_TaskResult == false)
                        {
                            return;
                        }
                        // Cancel is polled here once per call and again for every row below.
                        // Returning here leaves _TaskResult as it is, so a cancel is not treated
                        // as a failure.
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        List<SqlWhere> _UUIDWheres = new List<SqlWhere>();
                        // The WHERE clause limits the select to this call's UUIDs, joined with
                        // And.
                        SqlWhere _UUIDWhere = iDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, taskUuid);
                        _UUIDWheres.Add(_UUIDWhere);
                        DbCommand aSave;
                        // NeedBackup fixes the write mode for the whole batch: either insert a
                        // full backup row, or update the three listed columns of the existing row.
                        if (aData.NeedBackup)
                        {
                            aSave = iDal.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            aSave = iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                        }
                        // The select, default-tag and save commands are built once per batch and
                        // reused for each row, with parameters rebound for each row.
                        using (DbCommand aSelect = iDal.GetSelectCommand(_DBHelper.Conn, _UUIDWheres, null, null, null))
                        {
                            using (DbCommand aDefTag = iDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader _Reader = iDal.ExecuteReader(aSelect))
                                {
                                    // If the reader is null, the batch is skipped: nothing is
                                    // counted or reported and no failure is flagged.
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            // These checks repeat for each row so that a failure
                                            // or cancel also stops work in the middle of a batch,
                                            // not only between batches.
                                            if (_TaskResult == false)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            MSeniorGoodsCardSubChain _GetModel = new MSeniorGoodsCardSubChain();
                                            // Each row is loaded into a fresh model so that no
                                            // field carries over from the previous row.
                                            ReaderToModel(_Reader, _GetModel, null);
                                            //修改尝试
                                            if (ImageEditTry(_GetModel, aData) == false)
                                            {
                                                // A row the edit does not apply to still advances
                                                // progress, but it is neither written nor added to
                                                // SuccessCount, so it ends up in FailureCount.
                                                _TaskCurrentCount.CountIncrement();
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }

                                            // In backup mode the row is prepared for insert
                                            // through SetAddDefault and UpdateBak. LocalStatus is
                                            // saved before those calls and restored after them, so
                                            // the merge below starts from the row's own error list
                                            // and not from what those calls leave in it.
                                            if (aData.NeedBackup)
                                            {
                                                string aLocalStatus = _GetModel.LocalStatus;
                                                SetAddDefault(aKey, _GetModel);
                                                UpdateBak(_GetModel);
                                                _GetModel.LocalStatus = aLocalStatus;
                                            }
                                            else
                                            {
                                                // Only update mode stamps the run's shared time. In
                                                // backup mode this method does not set
                                                // LastUpdateTime.
                                                _GetModel.LastUpdateTime = _UpdateTime;
                                            }

                                            //验证
                                            List<ValidResult> aValids = ToValid(aKey, _GetModel, aData.Coloums, true);
                                            // Only the columns named in aData.Coloums are
                                            // validated. Each failure becomes one LocalStatusModel
                                            // holding the column name and error code.
                                            List<LocalStatusModel> aSetLocalStatus = null;
                                            if (aValids != null && aValids.Count > 0)
                                            {
                                                aSetLocalStatus = new List<LocalStatusModel>();
                                                foreach (ValidResult item in aValids)
                                                {
                                                    LocalStatusModel aNewData = new LocalStatusModel();
                                                    aNewData.ColumnName = item.ColumnName;
                                                    aNewData.ErrorCode = item.ErrorCode;
                                                    aSetLocalStatus.Add(aNewData);
                                                }
                                            }

                                            // LocalStatus holds a serialized list of errors per
                                            // column. Entries for the edited columns are replaced
                                            // by this edit's results and entries for other columns
                                            // are kept. Example: stored [A:1, B:2], Coloums [B]
                                            // and a new error B:5 give [A:1, B:5].
                                            List<LocalStatusModel> aTemp = _GetModel.LocalStatus.Deserialize<List<LocalStatusModel>>();
                                            if (aSetLocalStatus != null && aSetLocalStatus.Count > 0)
                                            {
                                                // If there is no stored list but there are new
                                                // errors, the result is just the new errors.
                                                if (aTemp == null)
                                                {
                                                    aTemp = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    aTemp.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));//删除本次修改的
                                                }
                                                aTemp.AddRange(aSetLocalStatus);
                                            }
                                            else
                                            {
                                                // With no new errors, old errors on the edited
                                                // columns are cleared. Example: stored [A:1, B:2],
                                                // Coloums [B], B now valid, gives [A:1]. A null
                                                // stored list stays null.
                                                if (aTemp != null)
                                                {
                                                    aTemp.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));//删除本次修改的
                                                }
                                            }

                                            // An empty list is stored as an empty string, not as a
                                            // serialized empty array. Example: stored [B:2],
                                            // Coloums [B] and B now valid give "".
                                            if (aTemp == null || aTemp.Count == 0)
                                            {
                                                _GetModel.LocalStatus = "";
                                            }
                                            else
                                            {
                                                _GetModel.LocalStatus = aTemp.SerializeObject();
                                            }

                                            // Only a row still at Default is moved to Update. Any
                                            // other tag is left unchanged.
                                            if (_GetModel.Tag == ETagType.Default)
                                            {
                                                _GetModel.Tag = ETagType.Update;
                                            }

                                            // The insert binds every field of the model. The
                                            // update path instead binds the UUID key and then the
                                            // three listed columns.
                                            if (aData.NeedBackup)
                                            {
                                                iDal.SetParameter(aSave, _GetModel);
                                                iDal.ExecuteNonQuery(aSave);
                                            }
                                            else
                                            {
                                                iDal.SetParameter(aSave, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, _GetModel.UUID);
                                                iDal.SetParameter(aSave, _GetModel, _UpdateColumns.ToArray());
                                                iDal.ExecuteNonQuery(aSave);
                                                // When IgnoreTagCheck is 0, the default-tag command
                                                // runs for the same UUID right after the update. Any
                                                // other value skips it, and backup mode never runs
                                                // it.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    iDal.SetParameter(aDefTag, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, _GetModel.UUID);
                                                    iDal.ExecuteNonQuery(aDefTag);
                                                }
                                            }
                                            // Only backup mode adds the row to the grid agent.
                                            // AllRefresh then runs in finally.
                                            if (aData.NeedBackup)
                                            {
                                                _GridAgent.Add(EDataType.SeniorGoodsCardSubChain, _GetModel.GroupUUID, _GetModel.UUID);
                                            }
                                            // The group of every written row is recorded, but
                                            // these groups are stored only by _TreeStatus.Update
                                            // when the whole run succeeds.
                                            _TreeStatus.Add(EDataType.SeniorGoodsCardSubChain, _GetModel.GroupUUID);

                                            // Progress is reported after the write, so the
                                            // reported value includes this row.
                                            _TaskCurrentCount.CountIncrement();
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                            // SuccessCount counts only rows actually written. It
                                            // is the value subtracted from AllCount to get
                                            // FailureCount.
                                            _EditResult.SuccessCount.CountIncrement();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Marks the run as failed. This flag is combined with the value returned
                        // by TaskHandle.
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                        // After this, each remaining TaskRun call returns at its first check, so
                        // no more rows are written in this run.
                        _TaskResult = false;
                    }
                }
            }
            finally
            {
                // Runs on every exit from the try: cancel, failure or success. The early null
                // return above never reaches it.
                _GridAgent.AllRefresh();
            }
        }
        #endregion
        #region 模板修改 

        /// <summary>
        /// 查询修改
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public AdvEditResult FindEdit(TaskCommand aComm, DBKey aKey, ImageEditModel aData, GridIndexFactory _GridAgent, MConditionTemplate aTemplate, TreeEditStatusFactory _TreeStatus)
        {
            // Same guard as the other variants, except that a template is required instead of a
            // UUID list. No list is passed, so no empty-list check applies.
            if (aData == null || aTemplate == null || WhetherImageEdit(aData) == false)
            {
                return null;
            }
            DBHelper _DBHelper = DBHelper.GetDBHelper(aKey);
            // No picked list exists here, so the result is created with 0, and the progress total
            // set below is also 0.
            AdvEditResult _EditResult = new AdvEditResult(0);
            try
            {
                // A cancel before the run starts returns a failed result. The grid is still
                // refreshed in finally.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    _EditResult.Message = "操作已取消";
                    return _EditResult;
                }
                // Shared by every row this run updates, so all of them carry the same
                // LastUpdateTime.
                DateTime _UpdateTime = DateTime.Now;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;

                //修改的字段校验并更新更新SQL
                List<string> _UpdateColumns = new List<string>();
                // These three columns, plus the UUID key, are all the update command binds for
                // each row.
                _UpdateColumns.Add(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LocalStatus);
                _UpdateColumns.Add(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag);
                _UpdateColumns.Add(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LastUpdateTime);

                // Each batch is handed to TaskRun. Whether the run succeeds is decided by
                // TaskHandle's return value and the flag set by TaskRun.
                bool _TaskResult = true;
                // TaskHandle is evaluated before _TaskResult is read, so a failure flagged inside
                // TaskRun makes the whole expression false. A false return from TaskHandle
                // short-circuits it.
                _TaskResult = aKey.TaskHandle(ECodeTask.HandNum, TaskInit, TaskRun) && _TaskResult;

                // On failure the tree groups recorded so far are not stored, because
                // _TreeStatus.Update is skipped.
                if (_TaskResult == false)
                {
                    _EditResult.Result = false;
                    _EditResult.Message = "操作失败";
                    return _EditResult;
                }
                else
                {
                    //数据存储
                    _TreeStatus.Update();
                    // A mid-run cancel also reaches this branch, because cancel does not clear
                    // _TaskResult.
                    _EditResult.Result = true;
                    _EditResult.Message = "";
                    // FailureCount is AllCount minus SuccessCount. This method does not assign
                    // AllCount, so AllCount keeps whatever value AdvEditResult(0) gave it.
                    _EditResult.FailureCount = _EditResult.AllCount - _EditResult.SuccessCount;
                    return _EditResult;
                }

                //taskUuid任务此次需要操作的UUID
                void TaskRun(List<long> taskUuid)
                {
                    // Runs once per group of UUIDs handed over by TaskHandle, using the state
                    // captured from FindEdit.
                    try
                    {
                        // Any earlier failure turns the remaining calls into no-ops.
                        if (_TaskResult == false)
                        {
                            return;
                        }
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        List<SqlWhere> _UUIDWheres = new List<SqlWhere>();
                        // The select is limited to this call's UUIDs.
                        SqlWhere _UUIDWhere = iDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, taskUuid);
                        _UUIDWheres.Add(_UUIDWhere);
                        List<SqlWhere> _IncludeWheres = aTemplate.IncludeWhere;
                        List<List<SqlWhere>> _Exclud = aTemplate.ExcludedWhere;
                        // This variant always updates rows in place. It never builds an insert
                        // command or writes backup rows.
                        using (DbCommand aSelect = iDal.GetSelectCommand(_DBHelper.Conn, _UUIDWheres, null, null, null))
                        {
                            using (DbCommand aupdate = iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                            {
                                using (DbCommand aDefTag = iDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader _Reader = iDal.ExecuteReader(aSelect))
                                    {
                                        // A null reader skips the batch silently, without flagging
                                        // a failure.
                                        if (_Reader != null)
                                        {
                                            while (_Reader.Read())
                                            {
                                                // Per-row checks let a failure or cancel stop the
                                                // loop in the middle of a batch.
                                                if (_TaskResult == false)
                                                {
                                                    return;
                                                }
                                                if (aComm.IsCancel)
                                                {
                                                    return;
                                                }
                                                MSeniorGoodsCardSubChain _GetModel = new MSeniorGoodsCardSubChain();
                                                // A fresh model for each row keeps earlier rows'
                                                // values out of this one.
                                                ReaderToModel(_Reader, _GetModel, null);
                                                //修改尝试
                                                if (ImageEditFun(_GetModel, aData) == false)
                                                {
                                                    // This variant uses ImageEditFun rather than
                                                    // ImageEditTry. A row it rejects only advances
                                                    // progress and is not written.
                                                    _TaskCurrentCount.CountIncrement();
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                    continue;
                                                }

                                                //验证
                                                List<ValidResult> aValids = ToValid(aKey, _GetModel, aData.Coloums, true);
                                                // Validation is limited to aData.Coloums. The
                                                // results are turned into column and error-code
                                                // entries for LocalStatus.
                                                List<LocalStatusModel> aSetLocalStatus = null;
                                                if (aValids != null && aValids.Count > 0)
                                                {
                                                    aSetLocalStatus = new List<LocalStatusModel>();
                                                    foreach (ValidResult item in aValids)
                                                    {
                                                        LocalStatusModel aNewData = new LocalStatusModel();
                                                        aNewData.ColumnName = item.ColumnName;
                                                        aNewData.ErrorCode = item.ErrorCode;
                                                        aSetLocalStatus.Add(aNewData);
                                                    }
                                                }

                                                // Merges as in the other variants: errors on the
                                                // edited columns are replaced by the new ones, and
                                                // errors on other columns stay.
                                                List<LocalStatusModel> aTemp = _GetModel.LocalStatus.Deserialize<List<LocalStatusModel>>();
                                                if (aSetLocalStatus != null && aSetLocalStatus.Count > 0)
                                                {
                                                    if (aTemp == null)
                                                    {
                                                        aTemp = new List<LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        aTemp.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));//删除本次修改的
                                                    }
                                                    aTemp.AddRange(aSetLocalStatus);
                                                }
                                                else
                                                {
                                                    if (aTemp != null)
                                                    {
                                                        aTemp.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));//删除本次修改的
                                                    }
                                                }

                                                // An empty merged list is stored as an empty string
                                                // rather than as a serialized empty list.
                                                if (aTemp == null || aTemp.Count == 0)
                                                {
                                                    _GetModel.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    _GetModel.LocalStatus = aTemp.SerializeObject();
                                                }

                                                // A Default tag becomes Update. Every other tag is
                                                // preserved.
                                                if (_GetModel.Tag == ETagType.Default)
                                                {
                                                    _GetModel.Tag = ETagType.Update;
                                                }

                                                // Every updated row gets the run's single timestamp
                                                // before the columns are bound.
                                                _GetModel.LastUpdateTime = _UpdateTime;
                                                // The UUID key is bound first, then the three column
                                                // values from the model, so the update reaches only
                                                // this row.
                                                iDal.SetParameter(aupdate, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, _GetModel.UUID);
                                                iDal.SetParameter(aupdate, _GetModel, _UpdateColumns.ToArray());
                                                iDal.ExecuteNonQuery(aupdate);
                                                // With IgnoreTagCheck at 0, the default-tag command
                                                // also runs for this UUID after the update.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    iDal.SetParameter(aDefTag, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, _GetModel.UUID);
                                                    iDal.ExecuteNonQuery(aDefTag);
                                                }
                                                // Groups are collected here and stored only if the
                                                // run ends in success.
                                                _TreeStatus.Add(EDataType.SeniorGoodsCardSubChain, _GetModel.GroupUUID);

                                                _TaskCurrentCount.CountIncrement();
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                                // Counted only after the write has run, so rows
                                                // rejected by the edit never count as successes.
                                                _EditResult.SuccessCount.CountIncrement();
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
                        // Any remaining rows and batches see this flag and stop, so no more rows
                        // are written.
                        _TaskResult = false;
                    }
                }
            }
            finally
            {
                // Runs on cancel, failure and success alike. It is not reached when the guard at
                // the top returns null.
                _GridAgent.AllRefresh();
            }
        }
        #endregion
        #region 手工修改 

        /// <summary>
        /// 查询修改
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public AdvEditResult AssignEdit(TaskCommand aComm, DBKey aKey, ImageEditModel aData, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, List<long> aFind)
        {
            // Returns null when there is no edit data, no UUIDs, or WhetherImageEdit rejects the
            // settings. Only inputs that pass this guard produce a result object.
            if (aData == null || aFind == null || aFind.Count == 0 || WhetherImageEdit(aData) == false)
            {
                return null;
            }
            // Every batch builds its commands on this helper's Conn.
            DBHelper _DBHelper = DBHelper.GetDBHelper(aKey);
            // Sized from the picked UUIDs, which are also the progress total.
            AdvEditResult _EditResult = new AdvEditResult(aFind.Count);
            try
            {
                // A cancel before any work returns a failed result with the cancel message.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    _EditResult.Message = "操作已取消";
                    return _EditResult;
                }
                // AllCount minus SuccessCount gives FailureCount when the run ends.
                _EditResult.AllCount = aFind.Count;
                // One time value for the whole run, written to each updated row.
                DateTime _UpdateTime = DateTime.Now;
                int _TaskCurrentCount = 0;
                // The counter counts every row read, whether or not it was edited, and is reported
                // against this total.
                int _TaskTotalCount = aFind.Count;

                //修改的字段校验并更新更新SQL
                List<string> _UpdateColumns = new List<string>();
                // Only these three columns are bound by the update, apart from the UUID key.
                _UpdateColumns.Add(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LocalStatus);
                _UpdateColumns.Add(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag);
                _UpdateColumns.Add(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LastUpdateTime);

                // TaskHandle's return value and the flag set by TaskRun decide whether the result
                // is reported as success.
                bool _TaskResult = true;
                // Because TaskHandle is called before _TaskResult is read, a batch that threw
                // makes the combined value false even when TaskHandle returns true.
                _TaskResult = aKey.TaskHandle(ECodeTask.HandNum, TaskInit, TaskRun) && _TaskResult;

                // On failure, _TreeStatus.Update is skipped and the partial counts are returned
                // with the failure message.
                if (_TaskResult == false)
                {
                    _EditResult.Result = false;
                    _EditResult.Message = "操作失败";
                    return _EditResult;
                }
                else
                {
                    //数据存储
                    _TreeStatus.Update();
                    // Also reached after a mid-run cancel, with counts that cover only the rows
                    // handled before it.
                    _EditResult.Result = true;
                    _EditResult.Message = "";
                    // Example: 5 picked, 4 written gives FailureCount 1, whether that row was
                    // rejected by ImageEditFun or was missing from the table.
                    _EditResult.FailureCount = _EditResult.AllCount - _EditResult.SuccessCount;
                    return _EditResult;
                }

                //taskUuid任务此次需要操作的UUID
                void TaskRun(List<long> taskUuid)
                {
                    // Called by TaskHandle with one group of UUIDs. It shares the flag, counter
                    // and result with AssignEdit.
                    try
                    {
                        if (_TaskResult == false)
                        {
                            return;
                        }
                        // A cancel returns without marking failure, so it is not reported as an
                        // error.
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        List<SqlWhere> _UUIDWheres = new List<SqlWhere>();
                        // The WHERE clause selects only the UUIDs in this call.
                        SqlWhere _UUIDWhere = iDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, taskUuid);
                        _UUIDWheres.Add(_UUIDWhere);
                        using (DbCommand aSelect = iDal.GetSelectCommand(_DBHelper.Conn, _UUIDWheres, null, null, null))
                        {
                            // Rows are always updated in place here. The command is reused for
                            // each row of the batch.
                            using (DbCommand aupdate = iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                            {
                                using (DbCommand aDefTag = iDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader _Reader = iDal.ExecuteReader(aSelect))
                                    {
                                        // If the reader is null, the whole batch is skipped and
                                        // nothing is counted.
                                        if (_Reader != null)
                                        {
                                            while (_Reader.Read())
                                            {
                                                // A failure or cancel seen here ends the batch
                                                // before the next row.
                                                if (_TaskResult == false)
                                                {
                                                    return;
                                                }
                                                if (aComm.IsCancel)
                                                {
                                                    return;
                                                }
                                                MSeniorGoodsCardSubChain _GetModel = new MSeniorGoodsCardSubChain();
                                                // Each row fills a new model, so no value is carried
                                                // over between rows.
                                                ReaderToModel(_Reader, _GetModel, null);
                                                //修改尝试
                                                if (ImageEditFun(_GetModel, aData) == false)
                                                {
                                                    // A row the edit does not apply to still advances
                                                    // progress but is left out of SuccessCount, so it
                                                    // shows up as a failure.
                                                    _TaskCurrentCount.CountIncrement();
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                    continue;
                                                }

                                                //验证
                                                List<ValidResult> aValids = ToValid(aKey, _GetModel, aData.Coloums, true);
                                                // Only columns in aData.Coloums are validated. Each
                                                // failure yields a column name and an error code.
                                                List<LocalStatusModel> aSetLocalStatus = null;
                                                if (aValids != null && aValids.Count > 0)
                                                {
                                                    aSetLocalStatus = new List<LocalStatusModel>();
                                                    foreach (ValidResult item in aValids)
                                                    {
                                                        LocalStatusModel aNewData = new LocalStatusModel();
                                                        aNewData.ColumnName = item.ColumnName;
                                                        aNewData.ErrorCode = item.ErrorCode;
                                                        aSetLocalStatus.Add(aNewData);
                                                    }
                                                }

                                                // Existing errors on the edited columns are replaced
                                                // by the new ones, and errors on other columns are
                                                // kept.
                                                List<LocalStatusModel> aTemp = _GetModel.LocalStatus.Deserialize<List<LocalStatusModel>>();
                                                if (aSetLocalStatus != null && aSetLocalStatus.Count > 0)
                                                {
                                                    if (aTemp == null)
                                                    {
                                                        aTemp = new List<LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        aTemp.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));//删除本次修改的
                                                    }
                                                    aTemp.AddRange(aSetLocalStatus);
                                                }
                                                else
                                                {
                                                    if (aTemp != null)
                                                    {
                                                        aTemp.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));//删除本次修改的
                                                    }
                                                }

                                                // An empty error list is stored as an empty string.
                                                if (aTemp == null || aTemp.Count == 0)
                                                {
                                                    _GetModel.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    _GetModel.LocalStatus = aTemp.SerializeObject();
                                                }

                                                // Moves a Default tag to Update and leaves any other
                                                // tag unchanged.
                                                if (_GetModel.Tag == ETagType.Default)
                                                {
                                                    _GetModel.Tag = ETagType.Update;
                                                }

                                                // The shared run time is written to LastUpdateTime,
                                                // which is one of the three bound columns.
                                                _GetModel.LastUpdateTime = _UpdateTime;
                                                iDal.SetParameter(aupdate, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, _GetModel.UUID);
                                                iDal.SetParameter(aupdate, _GetModel, _UpdateColumns.ToArray());
                                                iDal.ExecuteNonQuery(aupdate);
                                                // The default-tag command runs only when
                                                // IgnoreTagCheck is 0, and always after the update
                                                // for the same UUID.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    iDal.SetParameter(aDefTag, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, _GetModel.UUID);
                                                    iDal.ExecuteNonQuery(aDefTag);
                                                }
                                                // Groups recorded here are stored only if the run
                                                // succeeds.
                                                _TreeStatus.Add(EDataType.SeniorGoodsCardSubChain, _GetModel.GroupUUID);

                                                _TaskCurrentCount.CountIncrement();
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                                // Counts only rows whose update was executed.
                                                _EditResult.SuccessCount.CountIncrement();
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
                        // Later calls and later rows check this flag and stop without writing.
                        _TaskResult = false;
                    }
                }
            }
            finally
            {
                // Refreshes the grid however the try was left. The null return at the top never
                // gets here.
                _GridAgent.AllRefresh();
            }
        }
        #endregion
        #region 备份SQL修改 

        /// <summary>
        /// SQL修改
        /// </summary>
        /// <param name="aData"></param>
        /// <returns></returns>
        public AdvEditResult ImageEditBakSQLProcess(TaskCommand aComm, DBKey aKey, ImageEditModel aData, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, List<long> aFind)
        {
            // The guard matches the other variants, and returns null rather than a failed result.
            if (aData == null || aFind == null || aFind.Count == 0 || WhetherImageEdit(aData) == false)
            {
                return null;
            }
            DBHelper _DBHelper = DBHelper.GetDBHelper(aKey);
            // Sized from the picked UUIDs, which are also used for progress and for FailureCount.
            AdvEditResult _EditResult = new AdvEditResult(aFind.Count);
            try
            {
                // A cancel before any work returns at once with a failed result.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    _EditResult.Message = "操作已取消";
                    return _EditResult;
                }
                // FailureCount will be AllCount minus the number of rows inserted.
                _EditResult.AllCount = aFind.Count;
                DateTime _UpdateTime = DateTime.Now;
                int _TaskCurrentCount = 0;
                // Progress is reported against the number of picked UUIDs, counting every row
                // read.
                int _TaskTotalCount = aFind.Count;

                //修改的字段校验并更新更新SQL
                List<string> _UpdateColumns = new List<string>();
                _UpdateColumns.Add(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LocalStatus);
                _UpdateColumns.Add(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag);
                _UpdateColumns.Add(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LastUpdateTime);

                bool _TaskResult = true;
                // TaskHandle runs before _TaskResult is read on the right of &&, so a failure
                // flagged in TaskRun makes the result false. A false return from TaskHandle
                // short-circuits the expression.
                _TaskResult = aKey.TaskHandle(ECodeTask.HandNum, TaskInit, TaskRun) && _TaskResult;

                // On failure the collected tree groups are not stored. The grid is still refreshed
                // in finally.
                if (_TaskResult == false)
                {
                    _EditResult.Result = false;
                    _EditResult.Message = "操作失败";
                    return _EditResult;
                }
                else
                {
                    //数据存储
                    _TreeStatus.Update();
                    // A cancel in mid-run also lands here, with only the rows inserted so far
                    // counted.
                    _EditResult.Result = true;
                    _EditResult.Message = "";
                    // Example: 8 picked, 6 inserted gives a FailureCount of 2.
                    _EditResult.FailureCount = _EditResult.AllCount - _EditResult.SuccessCount;
                    return _EditResult;
                }

                //taskUuid任务此次需要操作的UUID
                void TaskRun(List<long> taskUuid)
                {
                    // Runs per group of UUIDs. It shares the flag, counter and result with
                    // ImageEditBakSQLProcess.
                    try
                    {
                        if (_TaskResult == false)
                        {
                            return;
                        }
                        // Cancel returns without setting failure.
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        List<SqlWhere> _UUIDWheres = new List<SqlWhere>();
                        // The select is limited to this call's UUIDs.
                        SqlWhere _UUIDWhere = iDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID, taskUuid);
                        _UUIDWheres.Add(_UUIDWhere);
                        using (DbCommand aSelect = iDal.GetSelectCommand(_DBHelper.Conn, _UUIDWheres, null, null, null))
                        {
                            // This variant always writes backup rows. It builds only an insert
                            // command, which is reused for each row.
                            using (DbCommand aInsert = iDal.GetInsertCommand(_DBHelper.Conn))
                            {

                                using (DbDataReader _Reader = iDal.ExecuteReader(aSelect))
                                {
                                    // A null reader skips the batch with nothing counted.
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            // Per-row checks let a failure or cancel stop the loop
                                            // before the next row.
                                            if (_TaskResult == false)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            MSeniorGoodsCardSubChain _GetModel = new MSeniorGoodsCardSubChain();
                                            // Each row is read into a new model.
                                            ReaderToModel(_Reader, _GetModel, null);
                                            //修改尝试
                                            if (ImageEditFun(_GetModel, aData) == false)
                                            {
                                                // A row ImageEditFun rejects advances progress only.
                                                // No backup row is inserted for it.
                                                _TaskCurrentCount.CountIncrement();
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }

                                            //验证
                                            string aLocalStatus = _GetModel.LocalStatus;
                                            // The edit has already been applied. SetAddDefault and
                                            // UpdateBak then prepare the model for insert, and
                                            // LocalStatus, saved just before, is restored so the
                                            // merge below starts from the row's own errors.
                                            SetAddDefault(aKey, _GetModel);
                                            UpdateBak(_GetModel);
                                            _GetModel.LocalStatus = aLocalStatus;
                                            // Validation runs after that preparation, and only on
                                            // the columns in aData.Coloums.
                                            List<ValidResult> aValids = ToValid(aKey, _GetModel, aData.Coloums, true);
                                            List<LocalStatusModel> aSetLocalStatus = null;
                                            if (aValids != null && aValids.Count > 0)
                                            {
                                                aSetLocalStatus = new List<LocalStatusModel>();
                                                foreach (ValidResult item in aValids)
                                                {
                                                    LocalStatusModel aNewData = new LocalStatusModel();
                                                    aNewData.ColumnName = item.ColumnName;
                                                    aNewData.ErrorCode = item.ErrorCode;
                                                    aSetLocalStatus.Add(aNewData);
                                                }
                                            }

                                            // Merge rule: errors on the edited columns are
                                            // replaced by the new results, and errors on other
                                            // columns are kept. Example: stored [A:1, B:2],
                                            // Coloums [B], no new error, gives [A:1].
                                            List<LocalStatusModel> aTemp = _GetModel.LocalStatus.Deserialize<List<LocalStatusModel>>();
                                            if (aSetLocalStatus != null && aSetLocalStatus.Count > 0)
                                            {
                                                if (aTemp == null)
                                                {
                                                    aTemp = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    aTemp.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));//删除本次修改的
                                                }
                                                aTemp.AddRange(aSetLocalStatus);
                                            }
                                            else
                                            {
                                                if (aTemp != null)
                                                {
                                                    aTemp.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));//删除本次修改的
                                                }
                                            }

                                            // An empty merged list is stored as an empty string.
                                            if (aTemp == null || aTemp.Count == 0)
                                            {
                                                _GetModel.LocalStatus = "";
                                            }
                                            else
                                            {
                                                _GetModel.LocalStatus = aTemp.SerializeObject();
                                            }

                                            // Only a Default tag is moved to Update. Other tags
                                            // are kept on the inserted row.
                                            if (_GetModel.Tag == ETagType.Default)
                                            {
                                                _GetModel.Tag = ETagType.Update;
                                            }

                                            // The insert binds every field of the prepared model.
                                            iDal.SetParameter(aInsert, _GetModel);
                                            iDal.ExecuteNonQuery(aInsert);

                                            // Each inserted row is added to the grid agent.
                                            // AllRefresh runs in finally.
                                            _GridAgent.Add(EDataType.SeniorGoodsCardSubChain, _GetModel.GroupUUID, _GetModel.UUID);
                                            // Groups recorded here are stored only when the run
                                            // ends in success.
                                            _TreeStatus.Add(EDataType.SeniorGoodsCardSubChain, _GetModel.GroupUUID);

                                            _TaskCurrentCount.CountIncrement();
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                            // SuccessCount counts inserted rows only.
                                            _EditResult.SuccessCount.CountIncrement();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                        // Remaining batches and rows see the flag and stop, so nothing more is
                        // inserted.
                        _TaskResult = false;
                    }
                }
            }
            finally
            {
                // Runs after cancel, failure or success. It is not reached when the guard at the
                // top returns null.
                _GridAgent.AllRefresh();
            }
        }
        #endregion
    }
}
