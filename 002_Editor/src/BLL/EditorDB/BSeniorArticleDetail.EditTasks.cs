/*
 * Runs advanced batch edits on senior article detail rows, one slice of UUIDs per Run call. Each
 * Run selects the rows whose UUID is in the slice and applies an edit function to each row model.
 * It then revalidates the edited columns, merges the results into the row's JSON LocalStatus, and
 * writes the row back through a command prepared once per slice. In CopyOrUpdateTask that write
 * can be an insert of a copy instead of an update. The context classes carry what every slice
 * shares: the task command for cancel and progress, the database helper, the edit data, the key,
 * the tree status factory and the result counters. _TaskResult works as a stop flag that an
 * exception sets false and that each Run checks before starting and before every row.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using App.Logging;
namespace Editor.BLL.EditorDB
{
    public partial class BSeniorArticleDetail
    {
        #region 高级批量修改
        /// <summary>
        /// 按UUID分批修改或复制
        /// </summary>
        private sealed partial class CopyOrUpdateTask
        {
            /// <summary>
            /// Handles one slice of UUIDs and may be called many times on the same instance, so the
            /// counters and _TaskResult carry over between slices; Context and _UpdateColumns must
            /// be set before the first call.
            /// </summary>
            internal void Run(List<long> taskUuid)
            {
                try
                {
                    // A slice that starts after a failure or a cancel request does no database
                    // work at all.
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (Context.aComm.IsCancel == true)
                    {
                        return;
                    }
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    // Restricts the select to exactly the UUIDs of this slice, so each call only
                    // touches its own rows.
                    SqlWhere where = iObject.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorArticleDetail.UUID), taskUuid);
                    wheres.Add(where);
                    DbCommand saveCommand;
                    // One save command is chosen per slice and reused for every row, with only its
                    // parameters reset: with NeedBackup the row is inserted as a copy, otherwise
                    // it is updated.
                    if (Context.aData.NeedBackup == true)
                    {
                        saveCommand = iObject.GetInsertCommand(Context._DBHelper.Conn);
                    }
                    else
                    {
                        // Only the columns in _UpdateColumns are written by this update, so
                        // columns outside the edit keep their stored values.
                        saveCommand = iObject.GetUpdateCommand(Context._DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }
                    using (DbCommand selectCommand = iObject.GetSelectCommand(Context._DBHelper.Conn, wheres, null, null, null))
                    {
                        // The tag command is prepared once per slice whether or not IgnoreTagCheck
                        // later lets it run.
                        using (DbCommand updateTagCommand = iObject.GetDefaultTagCommand(Context._DBHelper.Conn, 0))
                        {
                            using (DbDataReader reader = iObject.ExecuteReader(selectCommand))
                            {
                                // A null reader means the slice ends quietly: no rows are written
                                // and no progress is reported for it.
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        // Checked again per row so a failure or cancel takes
                                        // effect in the middle of a slice; rows already saved
                                        // before that point stay saved.
                                        if (_TaskResult == false)
                                        {
                                            return;
                                        }
                                        if (Context.aComm.IsCancel == true)
                                        {
                                            return;
                                        }
                                        MSeniorArticleDetail model = new MSeniorArticleDetail();
                                        ReaderToModel(reader, model, null);
                                        // When CommonFun returns false the row is skipped but
                                        // still counted for progress (not for success), so
                                        // _TaskCurrentCount still reaches _TaskTotalCount when
                                        // some rows are left unchanged.
                                        if (CommonFun(model, Context.aData) == false)
                                        {
                                            Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                            Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }
                                        if (Context.aData.NeedBackup == true)
                                        {
                                            // The row's own LocalStatus is saved and put back
                                            // after SetAddDefault and UpdateBak, so the status
                                            // merge below starts from the value read from the
                                            // database.
                                            string _Local_Status = model.LocalStatus;
                                            SetAddDefault(Context.aKey, model);
                                            UpdateBak(model);
                                            model.LocalStatus = _Local_Status;
                                        }
                                        else
                                        {
                                            // In the update path every row gets the same
                                            // _UpdateTime held on the task, so all rows of the run
                                            // share one timestamp.
                                            model.LastUpdateTime = _UpdateTime;
                                        }
                                        // Only the edited columns (Coloums) are revalidated; the
                                        // last argument is passed as true.
                                        List<ValidResult> _ValidResult = ToValid(Context.aKey, model, Context.aData.Coloums, true);
                                        List<LocalStatusModel> _LocalStatusModels = null;
                                        // Each validation failure becomes one LocalStatusModel
                                        // holding just its column name and error code.
                                        if (_ValidResult != null && _ValidResult.Count > 0)
                                        {
                                            _LocalStatusModels = new List<LocalStatusModel>();
                                            foreach (var item in _ValidResult)
                                            {
                                                LocalStatusModel _LocalStatusModel = new LocalStatusModel();
                                                _LocalStatusModel.ColumnName = item.ColumnName;
                                                _LocalStatusModel.ErrorCode = item.ErrorCode;
                                                _LocalStatusModels.Add(_LocalStatusModel);
                                            }
                                        }
                                        //
                                        List<LocalStatusModel> _LocalStatusModels_Old = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                        // Merges the new errors into the stored ones by column.
                                        // Example: stored [Title:e1, Author:e2], Coloums contains
                                        // Title, validation reports Title:e3. The stored Title
                                        // entry is removed and Title:e3 is appended, giving
                                        // [Author:e2, Title:e3]; Author is kept because it was not
                                        // edited.
                                        if (_LocalStatusModels != null && _LocalStatusModels.Count > 0)
                                        {
                                            if (_LocalStatusModels_Old == null)
                                            {
                                                _LocalStatusModels_Old = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                // Old entries for the edited columns are dropped
                                                // before the fresh ones are added, so an edited
                                                // column never carries both its stale and its new
                                                // error.
                                                _LocalStatusModels_Old.RemoveAll(e => Context.aData.Coloums.Contains(e.ColumnName));
                                            }
                                            _LocalStatusModels_Old.AddRange(_LocalStatusModels);
                                        }
                                        else if (_LocalStatusModels_Old != null)
                                        {
                                            // No new errors: removing the edited columns' entries
                                            // marks them as fixed while leaving errors on other
                                            // columns in place. From [Title:e1] with Title edited,
                                            // the list becomes empty.
                                            _LocalStatusModels_Old.RemoveAll(e => Context.aData.Coloums.Contains(e.ColumnName));
                                        }
                                        //
                                        if (_LocalStatusModels_Old == null || _LocalStatusModels_Old.Count == 0)
                                        {
                                            // An empty status is stored as an empty string rather
                                            // than an empty JSON array.
                                            model.LocalStatus = "";
                                        }
                                        else
                                        {
                                            model.LocalStatus = JsonHelper.SerializeObject(_LocalStatusModels_Old);
                                        }
                                        // Only a Default tag is moved to Update; any other tag
                                        // value is left as it is.
                                        if (model.Tag == ETagType.Default)
                                        {
                                            model.Tag = ETagType.Update;
                                        }
                                        if (Context.aData.NeedBackup == true)
                                        {
                                            //执行添加
                                            iObject.SetParameter(saveCommand, model);
                                            // The insert takes its parameters from the whole
                                            // model, including the new key and the restored
                                            // LocalStatus.
                                            iObject.ExecuteNonQuery(saveCommand);
                                        }
                                        else
                                        {
                                            //执行修改
                                            iObject.SetParameter(saveCommand, nameof(JW_SeniorArticleDetail.UUID), model.UUID);
                                            // The UUID parameter selects the row and the other
                                            // parameters are filled from the model for the update
                                            // columns only.
                                            iObject.SetParameter(saveCommand, model, _UpdateColumns.ToArray());
                                            iObject.ExecuteNonQuery(saveCommand);
                                            // The tag command runs only when IgnoreTagCheck is
                                            // exactly 0, once per saved row, keyed by the same
                                            // UUID.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                iObject.SetParameter(updateTagCommand, nameof(JW_SeniorArticleDetail.UUID), model.UUID);
                                                iObject.ExecuteNonQuery(updateTagCommand);
                                            }
                                        }
                                        if (Context.aData.NeedBackup == true)
                                        {
                                            // Only copied rows are added to _GridAgent, by group
                                            // and UUID; updated rows are not added.
                                            Context._GridAgent.Add(EDataType.SeniorArticleDetail, model.GroupUUID, model.UUID);
                                        }
                                        //制作Treeview感叹号
                                        Context._TreeStatus.Add(EDataType.SeniorArticleDetail, model.GroupUUID);
                                        // A saved row advances both the progress count and the
                                        // shared success count.
                                        Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                        Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        Pro.Common.MyTools.CountIncrement(ref Context._EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is logged and _TaskResult is set false, which stops every
                    // later row and slice. Writes already executed are not undone here.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }
        /// <summary>
        /// 批量修改的公共数据
        /// </summary>
        private sealed class ImageEditContext
        {
            /// <summary>
            /// Used for IsCancel checks and for ReportValue progress updates.
            /// </summary>
            public TaskCommand aComm;
            /// <summary>
            /// Its Conn is the connection on which every command of every slice is built.
            /// </summary>
            public DBHelper _DBHelper;
            /// <summary>
            /// Supplies the edited columns (Coloums) and is passed to ImageEditFun for each row.
            /// </summary>
            public ImageEditModel aData;
            public DBKey aKey;
            /// <summary>
            /// Receives each saved row's group UUID so the tree can mark the group.
            /// </summary>
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// SuccessCount is increased once per written row, across all slices.
            /// </summary>
            public AdvEditResult _EditResult;
        }
        /// <summary>
        /// 按UUID分批修改
        /// </summary>
        private sealed class ImageEditTask
        {
            /// <summary>
            /// Must be true before the first Run; once an exception sets it false, every later Run
            /// returns at once.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Both the columns the update writes and the model values bound to them.
            /// </summary>
            public List<string> _UpdateColumns;
            /// <summary>
            /// Advanced for every row read, edited or skipped, and reported against
            /// _TaskTotalCount.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// Written into LastUpdateTime of every updated row.
            /// </summary>
            public DateTime _UpdateTime;
            public ImageEditContext Context;
            /// <summary>
            /// Same flow as CopyOrUpdateTask.Run, but ImageEditFun applies the edit, every row is
            /// always updated in place, and no copy is ever inserted.
            /// </summary>
            internal void Run(List<long> taskUuid)
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (Context.aComm.IsCancel == true)
                    {
                        return;
                    }
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = iObject.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorArticleDetail.UUID), taskUuid);
                    wheres.Add(where);
                    // Select, update and tag commands are each created once per slice and disposed
                    // when the slice ends.
                    using (DbCommand selectCommand = iObject.GetSelectCommand(Context._DBHelper.Conn, wheres, null, null, null))
                    {
                        using (DbCommand updateCommand = iObject.GetUpdateCommand(Context._DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand updateTagCommand = iObject.GetDefaultTagCommand(Context._DBHelper.Conn, 0))
                            {
                                using (DbDataReader reader = iObject.ExecuteReader(selectCommand))
                                {
                                    // A null reader ends the slice without writing or reporting
                                    // progress.
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            // Rechecked per row so a failure or cancel stops the
                                            // slice part way through.
                                            if (_TaskResult == false)
                                            {
                                                return;
                                            }
                                            if (Context.aComm.IsCancel == true)
                                            {
                                                return;
                                            }
                                            MSeniorArticleDetail model = new MSeniorArticleDetail();
                                            ReaderToModel(reader, model, null);
                                            // Rows that ImageEditFun declines are counted for
                                            // progress but not for success.
                                            if (ImageEditFun(model, Context.aData) == false)
                                            {
                                                Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                                Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }
                                            // Only the edited columns are revalidated, and the
                                            // results replace those columns' old entries in
                                            // LocalStatus.
                                            List<ValidResult> _ValidResult = ToValid(Context.aKey, model, Context.aData.Coloums, true);
                                            List<LocalStatusModel> _LocalStatusModels = null;
                                            if (_ValidResult != null && _ValidResult.Count > 0)
                                            {
                                                _LocalStatusModels = new List<LocalStatusModel>();
                                                foreach (var item in _ValidResult)
                                                {
                                                    LocalStatusModel _LocalStatusModel = new LocalStatusModel();
                                                    _LocalStatusModel.ColumnName = item.ColumnName;
                                                    _LocalStatusModel.ErrorCode = item.ErrorCode;
                                                    _LocalStatusModels.Add(_LocalStatusModel);
                                                }
                                            }
                                            //
                                            List<LocalStatusModel> _LocalStatusModels_Old = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                            // Same merge as in CopyOrUpdateTask: entries for
                                            // edited columns are replaced by the new errors, while
                                            // entries for other columns are kept.
                                            if (_LocalStatusModels != null && _LocalStatusModels.Count > 0)
                                            {
                                                if (_LocalStatusModels_Old == null)
                                                {
                                                    _LocalStatusModels_Old = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    _LocalStatusModels_Old.RemoveAll(e => Context.aData.Coloums.Contains(e.ColumnName));
                                                }
                                                _LocalStatusModels_Old.AddRange(_LocalStatusModels);
                                            }
                                            else if (_LocalStatusModels_Old != null)
                                            {
                                                // With no new errors, the edited columns' old
                                                // entries are removed so they no longer show as
                                                // invalid.
                                                _LocalStatusModels_Old.RemoveAll(e => Context.aData.Coloums.Contains(e.ColumnName));
                                            }
                                            //
                                            if (_LocalStatusModels_Old == null || _LocalStatusModels_Old.Count == 0)
                                            {
                                                // Nothing left is stored as an empty string.
                                                model.LocalStatus = "";
                                            }
                                            else
                                            {
                                                model.LocalStatus = JsonHelper.SerializeObject(_LocalStatusModels_Old);
                                            }
                                            // Default becomes Update; other tags are kept.
                                            if (model.Tag == ETagType.Default)
                                            {
                                                model.Tag = ETagType.Update;
                                            }
                                            //执行修改
                                            model.LastUpdateTime = _UpdateTime;
                                            // LastUpdateTime is set just before this line, after
                                            // validation, so every row of the run is stamped with
                                            // the same _UpdateTime.
                                            iObject.SetParameter(updateCommand, nameof(JW_SeniorArticleDetail.UUID), model.UUID);
                                            iObject.SetParameter(updateCommand, model, _UpdateColumns.ToArray());
                                            iObject.ExecuteNonQuery(updateCommand);
                                            // The tag command runs per row only when
                                            // IgnoreTagCheck equals 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                iObject.SetParameter(updateTagCommand, nameof(JW_SeniorArticleDetail.UUID), model.UUID);
                                                iObject.ExecuteNonQuery(updateTagCommand);
                                            }
                                            //制作Treeview感叹号
                                            Context._TreeStatus.Add(EDataType.SeniorArticleDetail, model.GroupUUID);
                                            // Progress and success counters advance only after the
                                            // update has executed.
                                            Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                            Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            Pro.Common.MyTools.CountIncrement(ref Context._EditResult.SuccessCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and _TaskResult is set false, so this slice and all
                    // later ones stop; rows already updated are left as written.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }
        /// <summary>
        /// 按条件模板批量修改的公共数据
        /// </summary>
        private sealed partial class TemplateEditContext
        {
            /// <summary>
            /// Polled for cancel and used to report progress.
            /// </summary>
            public TaskCommand aComm;
            /// <summary>
            /// The condition template the edit is driven by.
            /// </summary>
            public MConditionTemplate aTemplate;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            /// <summary>
            /// Unlike ImageEditContext, this context also holds the run state (flag, columns,
            /// counters, timestamp) that ImageEditTask keeps on the task itself.
            /// </summary>
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            /// <summary>
            /// Progress so far, reported against _TaskTotalCount.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
        }
        #endregion
    }
}
