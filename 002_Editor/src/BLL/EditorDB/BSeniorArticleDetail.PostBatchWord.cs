/*
 * Applies a batch delete-word or edit-word operation to MSeniorArticleDetail rows, one request
 * UUID group at a time, through the shared BatchTaskRequest driver. For each row read back by
 * UUID, a filter (Delete or Common) decides whether the row changes. A changed row is either
 * inserted as a backup copy or updated in place. Before it is written, the row is revalidated on
 * the edited columns and its LocalStatus JSON is merged with the new errors. Both methods share
 * the same closure state: a success flag, a progress counter and the caller's AdvEditResult. That
 * state lets one failure stop later callbacks and lets progress be reported against the number of
 * requested UUIDs.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorArticleDetail
    {
        /// <summary>
        /// Returns false only when a callback throws. Cancellation, a null reader or rows rejected
        /// by Delete still leave the result true, so callers must check aComm.IsCancel separately
        /// if they need to tell a cancelled run apart.
        /// </summary>
        public static bool PPostBatchDeleteDataWord(TaskCommand aComm, WordDeleteEditModel aData, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult)
        {
            // Captured by every callback invocation. Once the catch block clears it, each later
            // callback exits at its first check without touching the database.
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            // Progress is measured against the requested UUID count, not the rows actually read.
            // If some UUIDs match no row, the reported value can finish below the total.
            int _TaskTotalCount = aData.UUIDs.Count;
            // Taken once so every row updated in place during this run gets the same
            // LastUpdateTime.
            DateTime _UpdateTime = DateTime.Now;
            // These columns are the only ones written on the in-place update path. UUID is
            // included so the update command can bind it, and LocalStatus is included so the
            // merged error list persists.
            List<string> _UpdateColumns = new List<string>()
            {
                nameof(MSeniorArticleDetail.UUID),
                nameof(MSeniorArticleDetail.Removed),
                nameof(MSeniorArticleDetail.ValidResult),
                nameof(MSeniorArticleDetail.Tag),
                nameof(MSeniorArticleDetail.LastUpdateTime),
                nameof(MSeniorArticleDetail.ReviewStatus),
                nameof(MSeniorArticleDetail.ReviewPerson),
                nameof(MSeniorArticleDetail.ReviewRemark),
                nameof(MSeniorArticleDetail.ReviewTime),
                nameof(MSeniorArticleDetail.LocalStatus),
            };
            BatchTaskRequest(_TaskTotalCount, aComm, _DBHelper, (taskUuid) =>
            {
                try
                {
                    // do/while(false) turns the body into a block that break can leave early, for
                    // example on the null-reader check, while still running the using disposals.
                    do
                    {
                        if (!_TaskResult) break;
                        // Checked again per row inside the reader loop, so a cancel stops work
                        // mid-batch rather than only between batches.
                        if (aComm.IsCancel) break;
                        List<SqlWhere> wheres = new List<SqlWhere>();
                        SqlWhere sWhere = S.GetWhereContain(ESqlConnectionSign.And, nameof(MSeniorArticleDetail.UUID), taskUuid);
                        wheres.Add(sWhere);

                        DbCommand updateCmd;
                        // With NeedBackup the edited row is written as a new row through an insert
                        // command; otherwise the existing row is overwritten column by column.
                        if (aData.NeedBackup)
                        {
                            updateCmd = S.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            updateCmd = S.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
                        }
                        using (DbCommand detailCmd = S.GetSelectCommand(_DBHelper.Conn, wheres))
                        using (DbCommand defaultTagCmd = S.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                        using (DbDataReader reader = S.ExecuteReader(detailCmd))
                        {
                            // A null reader ends this callback quietly. _TaskResult stays true and
                            // no progress is reported for these UUIDs.
                            if (reader == null) break;
                            while (reader.Read())
                            {
                                if (!_TaskResult) break;
                                if (aComm.IsCancel) break;
                                MSeniorArticleDetail model = new MSeniorArticleDetail();
                                ReaderToModel(reader, model);
                                // Rows Delete declines still advance the progress counter so the
                                // bar keeps moving, but they are not added to
                                // _EditResult.SuccessCount.
                                if (!Delete(model, aData))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    continue;
                                }
                                if (aData.NeedBackup)
                                {
                                    // Backup rows go through SetAddDefault and UpdateBak before
                                    // validation, so the validation and LocalStatus merge below
                                    // see the values that will be inserted.
                                    SetAddDefault(aKey, model);
                                    UpdateBak(model);
                                }
                                else
                                {
                                    model.LastUpdateTime = _UpdateTime;
                                }
                                // Only the columns named in aData.Coloums are revalidated. The
                                // final true argument is passed through to ToValid unchanged.
                                List<ValidResult> valids = ToValid(aKey, model, aData.Coloums, true);
                                List<LocalStatusModel> lstLocal = null;
                                if (valids != null && valids.Count > 0)
                                {
                                    lstLocal = new List<LocalStatusModel>();
                                    foreach (ValidResult valid in valids)
                                    {
                                        LocalStatusModel local = new LocalStatusModel();
                                        local.ColumnName = valid.ColumnName;
                                        local.ErrorCode = valid.ErrorCode;
                                        lstLocal.Add(local);
                                    }
                                }
                                // Merge rule: stored entries for the edited columns are replaced
                                // by the new results, and entries for other columns are kept.
                                // Example: stored [A:e1, C:e2], Coloums [A, B], new errors [B:e3]
                                // gives [C:e2, B:e3]. If there are no new errors, only A is
                                // dropped, giving [C:e2].
                                List<LocalStatusModel> lstOldLocal = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                if (lstLocal != null && lstLocal.Count > 0)
                                {
                                    if (lstOldLocal == null)
                                    {
                                        lstOldLocal = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        // Stale errors for re-checked columns are removed before
                                        // appending, so the same column never carries both an old
                                        // and a new error.
                                        lstOldLocal.RemoveAll(e => { return aData.Coloums.Contains(e.ColumnName); });
                                    }
                                    lstOldLocal.AddRange(lstLocal);
                                }
                                else
                                {
                                    if (lstOldLocal != null)
                                    {
                                        lstOldLocal.RemoveAll(e => { return aData.Coloums.Contains(e.ColumnName); });
                                    }
                                }
                                // An empty list is stored as an empty string rather than "[]", so
                                // a clean row has blank LocalStatus.
                                if (lstOldLocal == null || lstOldLocal.Count == 0)
                                {
                                    model.LocalStatus = "";
                                }
                                else
                                {
                                    model.LocalStatus = JsonHelper.SerializeObject(lstOldLocal);
                                }
                                // A row still tagged as the default export is marked as changed
                                // data once it has been edited. Other tags are left as they are.
                                if (model.Tag == ETagType.DefaultExport) model.Tag = ETagType.ChangeData;
                                if (aData.NeedBackup)
                                {
                                    // The insert binds every field of the model, unlike the update
                                    // branch, which binds only _UpdateColumns.
                                    S.SetParameter(updateCmd, model);
                                    S.ExecuteNonQuery(updateCmd);
                                }
                                else
                                {
                                    // UUID is bound separately as the key, then the listed columns
                                    // are bound from the model.
                                    S.SetParameter(updateCmd, nameof(MSeniorArticleDetail.UUID), model.UUID);
                                    S.SetParameter(updateCmd, model, _UpdateColumns.ToArray());
                                    S.ExecuteNonQuery(updateCmd);
                                    // The default-tag command runs per updated row unless
                                    // EditorConfig.IgnoreTagCheck is nonzero. It is only used on
                                    // the in-place path; backup inserts skip it.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        S.SetParameter(defaultTagCmd, nameof(MSeniorArticleDetail.UUID), model.UUID);
                                        S.ExecuteNonQuery(defaultTagCmd);
                                    }
                                }
                                // Only a newly inserted backup row is registered with the grid
                                // index. In-place updates keep their existing entry.
                                if (aData.NeedBackup)
                                {
                                    _GridAgent.Add(EDataType.SeniorArticleDetail, model.GroupUUID, model.UUID);
                                }
                                // The row's group is marked in the tree status for both paths, so
                                // the tree refreshes even when no grid entry was added.
                                _TreeStatus.Add(EDataType.SeniorArticleDetail, model.GroupUUID);

                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                // SuccessCount lives on the caller's shared AdvEditResult and is
                                // incremented only for rows that were actually written.
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    } while (false);
                }
                catch (Exception ex)
                {
                    // Any exception in the batch is logged and clears the shared flag, which turns
                    // the whole method's result false and short-circuits the remaining callbacks.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            });

            return _TaskResult;
        }
        /// <summary>
        /// Same pipeline as PPostBatchDeleteDataWord, but rows are filtered and modified by Common
        /// with a WordCommonEditModel, and the in-place update writes a different column set. Its
        /// return value follows the same rules: false only after a caught exception.
        /// </summary>
        public static bool PPostBatchEditDataWord(TaskCommand aComm, WordCommonEditModel aData, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult)
        {
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = aData.UUIDs.Count;
            DateTime _UpdateTime = DateTime.Now;
            // The edit path writes the sheet and heading columns, drops Removed and ReviewTime,
            // and keeps the review, tag, validation and LocalStatus columns shared with the delete
            // path.
            List<string> _UpdateColumns = new List<string>()
            {
                nameof(MSeniorArticleDetail.UUID),
                nameof(MSeniorArticleDetail.SheetIDCell),
                nameof(MSeniorArticleDetail.TipTop),
                nameof(MSeniorArticleDetail.PageHeading_En),
                nameof(MSeniorArticleDetail.PageHeading_Cn),
                nameof(MSeniorArticleDetail.LastUpdateTime),
                nameof(MSeniorArticleDetail.ValidResult),
                nameof(MSeniorArticleDetail.Tag),
                nameof(MSeniorArticleDetail.ReviewStatus),
                nameof(MSeniorArticleDetail.ReviewPerson),
                nameof(MSeniorArticleDetail.ReviewRemark),
                nameof(MSeniorArticleDetail.LocalStatus),
            };
            BatchTaskRequest(_TaskTotalCount, aComm, _DBHelper, (taskUuid) =>
            {
                try
                {
                    do
                    {
                        if (!_TaskResult) break;
                        if (aComm.IsCancel) break;
                        List<SqlWhere> wheres = new List<SqlWhere>();
                        SqlWhere sWhere = S.GetWhereContain(ESqlConnectionSign.And, nameof(MSeniorArticleDetail.UUID), taskUuid);
                        wheres.Add(sWhere);

                        DbCommand updateCmd;
                        if (aData.NeedBackup)
                        {
                            updateCmd = S.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            updateCmd = S.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
                        }
                        using (DbCommand detailCmd = S.GetSelectCommand(_DBHelper.Conn, wheres))
                        using (DbCommand defaultTagCmd = S.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                        using (DbDataReader reader = S.ExecuteReader(detailCmd))
                        {
                            if (reader == null) break;
                            while (reader.Read())
                            {
                                if (!_TaskResult) break;
                                if (aComm.IsCancel) break;
                                MSeniorArticleDetail model = new MSeniorArticleDetail();
                                ReaderToModel(reader, model);
                                // Common both decides whether the row applies and changes it. A
                                // false result counts toward progress only, as in the delete path.
                                if (!Common(model, aData))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    continue;
                                }
                                if (aData.NeedBackup)
                                {
                                    SetAddDefault(aKey, model);
                                    UpdateBak(model);
                                }
                                else
                                {
                                    model.LastUpdateTime = _UpdateTime;
                                }
                                // The edited columns from aData.Coloums drive both this validation
                                // and the LocalStatus replacement below, so they must name the
                                // columns Common changed.
                                List<ValidResult> valids = ToValid(aKey, model, aData.Coloums, true);
                                List<LocalStatusModel> lstLocal = null;
                                if (valids != null && valids.Count > 0)
                                {
                                    lstLocal = new List<LocalStatusModel>();
                                    foreach (ValidResult valid in valids)
                                    {
                                        LocalStatusModel local = new LocalStatusModel();
                                        local.ColumnName = valid.ColumnName;
                                        local.ErrorCode = valid.ErrorCode;
                                        lstLocal.Add(local);
                                    }
                                }
                                List<LocalStatusModel> lstOldLocal = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                if (lstLocal != null && lstLocal.Count > 0)
                                {
                                    if (lstOldLocal == null)
                                    {
                                        lstOldLocal = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        lstOldLocal.RemoveAll(e => { return aData.Coloums.Contains(e.ColumnName); });
                                    }
                                    lstOldLocal.AddRange(lstLocal);
                                }
                                else
                                {
                                    if (lstOldLocal != null)
                                    {
                                        lstOldLocal.RemoveAll(e => { return aData.Coloums.Contains(e.ColumnName); });
                                    }
                                }
                                if (lstOldLocal == null || lstOldLocal.Count == 0)
                                {
                                    model.LocalStatus = "";
                                }
                                else
                                {
                                    model.LocalStatus = JsonHelper.SerializeObject(lstOldLocal);
                                }
                                // Same tag promotion as the delete path: DefaultExport becomes
                                // ChangeData after an edit.
                                if (model.Tag == ETagType.DefaultExport) model.Tag = ETagType.ChangeData;
                                if (aData.NeedBackup)
                                {
                                    S.SetParameter(updateCmd, model);
                                    S.ExecuteNonQuery(updateCmd);
                                }
                                else
                                {
                                    S.SetParameter(updateCmd, nameof(MSeniorArticleDetail.UUID), model.UUID);
                                    S.SetParameter(updateCmd, model, _UpdateColumns.ToArray());
                                    S.ExecuteNonQuery(updateCmd);
                                    // Skipped when EditorConfig.IgnoreTagCheck is nonzero, leaving
                                    // the row's tag as the update wrote it.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        S.SetParameter(defaultTagCmd, nameof(MSeniorArticleDetail.UUID), model.UUID);
                                        S.ExecuteNonQuery(defaultTagCmd);
                                    }
                                }
                                if (aData.NeedBackup)
                                {
                                    _GridAgent.Add(EDataType.SeniorArticleDetail, model.GroupUUID, model.UUID);
                                }
                                _TreeStatus.Add(EDataType.SeniorArticleDetail, model.GroupUUID);

                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    } while (false);
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            });

            // Cancellation still returns true here, so partial runs look successful unless the
            // caller checks aComm.IsCancel.
            return _TaskResult;
        }
    }
}
