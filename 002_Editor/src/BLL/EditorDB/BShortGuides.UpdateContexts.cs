/*
 * Applies one batch of a bulk edit to short-guide rows, either by word replacement in
 * UpdateShortGuidesContext.ApplyUpdates or by URL-tracking template rules in
 * TemplateShortGuidesContext.ApplyTemplateUpdates. Both methods select the rows whose UUID is in
 * the given batch, turn each row into an MShortGuides model, edit it, rebuild its LocalStatus
 * validation list, move a Default tag to Update and write the row back with a prepared command
 * reused across rows. Progress and success counts, the tree status collector and the _TaskResult
 * flag are shared context state. A false flag or a cancelled TaskCommand stops the loop, and any
 * exception is logged and clears the flag, so later calls on the same context return at once.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    public partial class BShortGuides
    {
        private sealed partial class UpdateShortGuidesContext
        {
            /// <summary>
            /// 批量编辑：按词修改文本
            /// </summary>
            /// <param name="taskUuid"></param>
            internal void ApplyUpdates(List<long> taskUuid)
            {
                // Rows whose word edit changes nothing still advance the progress count but are
                // not written or tagged, and they do not count as successes; only rows that reach
                // the end of the loop add to _EditResult.SuccessCount.
                try
                {
                    // A failure in an earlier batch leaves _TaskResult false, so this batch does
                    // nothing.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    // Cancellation here only returns; unlike the template pass, it does not call
                    // Complate.
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    #region 条件SQL
                    List<SqlWhere> _WhereList = new List<SqlWhere>();
                    // Restricts the select to the UUIDs of this batch.
                    SqlWhere _Where = shortGuidesDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    _WhereList.Add(_Where);
                    #endregion

                    #region 指令
                    DbCommand _UpdateCmd;
                    // With NeedBackup the edited row is inserted as a new record through an insert
                    // command built from the whole model. Otherwise the command updates only
                    // _UpdateColumns for the row whose UUID is bound on each pass.
                    if (aData.NeedBackup)
                    {
                        _UpdateCmd = shortGuidesDal.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        _UpdateCmd = shortGuidesDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }
                    #endregion

                    // The select command, the default-tag command and the reader are disposed when
                    // the loop ends or returns early. The reader is read forward once, so each row
                    // is edited and written before the next row is read.
                    using (DbCommand _ListCmd = shortGuidesDal.GetSelectCommand(_DBHelper.Conn, _WhereList, null, null, null))
                    using (DbCommand _DefaultTag = shortGuidesDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader _Reader = shortGuidesDal.ExecuteReader(_ListCmd))
                    {
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                // The flags are checked again for each row, so a cancel or a
                                // failure stops the batch partway and leaves the rows already
                                // written in place.
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }

                                MShortGuides _Model = new MShortGuides();
                                ReaderToModel(_Reader, _Model, null);

                                // ApplyWordEdits returns false when the row should be left alone.
                                // The row still counts as processed, so progress can reach the
                                // total.
                                if (!ApplyWordEdits(_Model, aData))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    continue;
                                }

                                // On the backup path, SetAddDefault prepares the model under aKey,
                                // UpdateRepeat runs only when repeat handling is on, and UpdateBak
                                // runs last, before the insert.
                                if (aData.NeedBackup)
                                {
                                    SetAddDefault(aKey, _Model);
                                    if (_NeedRepeat)
                                    {
                                        UpdateRepeat(_Model);
                                    }
                                    UpdateBak(_Model);
                                }
                                else
                                {
                                    // The in-place path stamps the shared batch time, so every row
                                    // of this task carries the same LastUpdateTime.
                                    _Model.LastUpdateTime = _UpdateTime;
                                    if (_NeedRepeat)
                                    {
                                        UpdateRepeat(_Model);
                                    }
                                }

                                // ToValid checks the edited model, and each result becomes a
                                // LocalStatusModel that keeps only the column name and error code.
                                var _Valid = ToValid(aKey, _Model);
                                List<LocalStatusModel> _CurrModels = null;
                                if (_Valid != null && _Valid.Count > 0)
                                {
                                    _CurrModels = new List<LocalStatusModel>();
                                    foreach (ValidResult item in _Valid)
                                    {
                                        LocalStatusModel _CurrModel = new LocalStatusModel();
                                        _CurrModel.ColumnName = item.ColumnName;
                                        _CurrModel.ErrorCode = item.ErrorCode;
                                        _CurrModels.Add(_CurrModel);
                                    }
                                }

                                // Merges new validation results into the stored LocalStatus JSON.
                                // Example: the stored list holds three entries and ToValid returns
                                // two; entries matching MatchColumnName13 are removed and the two
                                // new ones are appended. With no results, entries matching
                                // MatchColumnName14 are removed instead. If nothing is left,
                                // LocalStatus becomes an empty string rather than an empty JSON
                                // array.
                                List<LocalStatusModel> _CurrList = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                if (_CurrModels != null && _CurrModels.Count > 0)
                                {
                                    if (_CurrList == null)
                                    {
                                        _CurrList = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        _CurrList.RemoveAll(ColumnFilterCache.Instance.MatchColumnName13);
                                    }
                                    _CurrList.AddRange(_CurrModels);
                                }
                                else
                                {
                                    if (_CurrList != null)
                                    {
                                        _CurrList.RemoveAll(ColumnFilterCache.Instance.MatchColumnName14);
                                    }
                                }
                                if (_CurrList == null || _CurrList.Count == 0)
                                {
                                    _Model.LocalStatus = "";
                                }
                                else
                                {
                                    _Model.LocalStatus = JsonHelper.SerializeObject(_CurrList);
                                }

                                //处理Tag状态至可翻译
                                if (_Model.Tag == ETagType.Default)
                                {
                                    _Model.Tag = ETagType.Update;
                                }

                                // _ParentDic maps GroupUUID to itself, so it acts as a set: many
                                // rows of one group leave one entry.
                                if (_NeedRepeat || aData.NeedBackup)
                                {
                                    _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                }

                                if (aData.NeedBackup)
                                {
                                    // The insert binds the whole model, so every field prepared
                                    // above goes into the new record.
                                    shortGuidesDal.SetParameter(_UpdateCmd, _Model);
                                    shortGuidesDal.ExecuteNonQuery(_UpdateCmd);
                                }
                                else
                                {
                                    // The UUID parameter is rebound for each row because the same
                                    // command object is reused across the loop.
                                    shortGuidesDal.SetParameter(_UpdateCmd, "UUID", _Model.UUID);
                                    shortGuidesDal.SetParameter(_UpdateCmd, _Model, _UpdateColumns.ToArray());
                                    shortGuidesDal.ExecuteNonQuery(_UpdateCmd);

                                    // Unless IgnoreTagCheck is set to something other than 0, the
                                    // default-tag command runs for the same UUID after the update.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        shortGuidesDal.SetParameter(_DefaultTag, "UUID", _Model.UUID);
                                        shortGuidesDal.ExecuteNonQuery(_DefaultTag);
                                    }
                                }

                                if (aData.NeedBackup)
                                {
                                    // Only inserted rows are reported to _GridAgent, while both
                                    // paths record the group in the tree status.
                                    _GridAgent.Add(EDataType.ShortGuides, _Model.GroupUUID, _Model.UUID);
                                }
                                _TreeStatus.Add(EDataType.ShortGuides, _Model.GroupUUID);
                                // Progress is reported after the write, so the reported count
                                // includes this row.
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception ends the batch. Nothing already written is undone in this
                    // method, and the cleared flag makes later calls return at once.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the state of one URL-tracking template edit as public fields that must be set
        /// before ApplyTemplateUpdates runs. Counters and the result flag persist across calls on
        /// the same instance.
        /// </summary>
        private sealed class TemplateShortGuidesContext
        {
            public TaskCommand aComm;
            /// <summary>
            /// Holds the template's rules and target URL. It is read only through a separate
            /// instance filled from it in ApplyTemplateUpdates.
            /// </summary>
            public MConditionTemplate aTemplate;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            /// <summary>
            /// Must be true for any work to happen; it is set false when an exception is caught.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Used both to build the update command and to bind its values, so this one list
            /// decides which columns are written.
            /// </summary>
            public List<string> _UpdateColumns;
            /// <summary>
            /// Counts processed rows, whether written or skipped, and is reported against
            /// _TaskTotalCount.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// Applied to every updated row, so a whole task shares one LastUpdateTime.
            /// </summary>
            public DateTime _UpdateTime;

            /// <summary>
            /// 批量编辑：符合URL状态跟踪配置规则文本
            /// </summary>
            /// <param name="taskUuid"></param>
            internal void ApplyTemplateUpdates(List<long> taskUuid)
            {
                // Unlike ApplyUpdates, every row is updated in place with no backup path. A cancel
                // calls Complate with the forced-cancel message key before returning.
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        aComm.Complate(null, null, "Act_Message_TaskCancel_Forcibly", 0);
                        return;
                    }

                    // Per-row URL changes go into this separate instance filled from aTemplate,
                    // not into aTemplate itself.
                    MConditionTemplate _Template = new MConditionTemplate();
                    _Template.Copy(aTemplate);

                    #region 条件SQL
                    List<SqlWhere> _WhereList = new List<SqlWhere>();
                    SqlWhere _Where = shortGuidesDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    _WhereList.Add(_Where);
                    #endregion

                    // The union select returns columns beyond those ReaderToModel maps, and these
                    // are read by name below.
                    using (DbCommand _ListCmd = shortGuidesDal.GetSelectUnionCommand(_DBHelper.Conn, _WhereList, null, null))
                    using (DbCommand _UpdateCmd = shortGuidesDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    using (DbCommand _DefaultTag = shortGuidesDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader _Reader = shortGuidesDal.ExecuteReader(_ListCmd))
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
                                    aComm.Complate(null, null, "Act_Message_TaskCancel_Forcibly", 0);
                                    return;
                                }

                                MShortGuides _Model = new MShortGuides();
                                ReaderToModel(_Reader, _Model, null);

                                // The column names come from the string table; a database null
                                // leaves PName or GName unchanged on the model.
                                object _Value = _Reader[StringTable.StringTable.GetString(50430)];
                                if (_Value != DBNull.Value)
                                {
                                    _Model.PName = _Value.ToString();
                                }
                                _Value = _Reader[StringTable.StringTable.GetString(50416)];
                                if (_Value != DBNull.Value)
                                {
                                    _Model.GName = _Value.ToString();
                                }

                                // The URL is rebuilt from TargetURL for every row, so edits from a
                                // previous row never carry over. Example: two rows with different
                                // GName values each start from the same TargetURL text and each
                                // gets its own result.
                                StringBuilder _URL = new StringBuilder();
                                _URL.Append(_Template.TargetURL.ToString());
                                // AID comes from aKey.Key through MyConvert.ToLong; the row's
                                // group and parameter names fill the rest.
                                ParameterValue _Parameter = new ParameterValue() { GName = _Model.GName, PName = _Model.PName, AID = MyConvert.ToLong(aKey.Key) };
                                UrlParameterEditor.ApplyConditionEdit(_Template, _Parameter, _URL);
                                // URLTrackFun receives the template with this row's URL, so it
                                // must run after this assignment.
                                _Template.URLModel.URLString = _URL.ToString();

                                // A false result skips the row as in ApplyUpdates: the row is
                                // counted for progress but not written.
                                if (!URLTrackFun(_Model, _Template))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    continue;
                                }

                                var _Valid = ToValid(aKey, _Model);
                                List<LocalStatusModel> _CurrModels = null;
                                if (_Valid != null && _Valid.Count > 0)
                                {
                                    _CurrModels = new List<LocalStatusModel>();
                                    foreach (ValidResult item in _Valid)
                                    {
                                        LocalStatusModel _CurrModel = new LocalStatusModel();
                                        _CurrModel.ColumnName = item.ColumnName;
                                        _CurrModel.ErrorCode = item.ErrorCode;
                                        _CurrModels.Add(_CurrModel);
                                    }
                                }

                                // This is the same merge as in ApplyUpdates, but with the
                                // MatchColumnName15 and MatchColumnName16 filters. If no entries
                                // remain, LocalStatus is cleared to an empty string.
                                List<LocalStatusModel> _CurrList = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                if (_CurrModels != null && _CurrModels.Count > 0)
                                {
                                    if (_CurrList == null)
                                    {
                                        _CurrList = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        _CurrList.RemoveAll(ColumnFilterCache.Instance.MatchColumnName15);
                                    }
                                    _CurrList.AddRange(_CurrModels);
                                }
                                else
                                {
                                    if (_CurrList != null)
                                    {
                                        _CurrList.RemoveAll(ColumnFilterCache.Instance.MatchColumnName16);
                                    }
                                }
                                if (_CurrList == null || _CurrList.Count == 0)
                                {
                                    _Model.LocalStatus = "";
                                }
                                else
                                {
                                    _Model.LocalStatus = JsonHelper.SerializeObject(_CurrList);
                                }

                                //处理Tag状态至可翻译
                                if (_Model.Tag == ETagType.Default)
                                {
                                    _Model.Tag = ETagType.Update;
                                }
                                // Set after the status and tag changes, so all of them go out in
                                // the single update below.
                                _Model.LastUpdateTime = _UpdateTime;

                                // Rebinding UUID and the chosen columns for each row lets one
                                // prepared command serve the whole batch.
                                shortGuidesDal.SetParameter(_UpdateCmd, "UUID", _Model.UUID);
                                shortGuidesDal.SetParameter(_UpdateCmd, _Model, _UpdateColumns.ToArray());
                                shortGuidesDal.ExecuteNonQuery(_UpdateCmd);

                                // The default-tag command runs only when IgnoreTagCheck is 0.
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    shortGuidesDal.SetParameter(_DefaultTag, "UUID", _Model.UUID);
                                    shortGuidesDal.ExecuteNonQuery(_DefaultTag);
                                }

                                // Only the group is recorded in the tree status; no _GridAgent
                                // entry is made because no new record is inserted.
                                _TreeStatus.Add(EDataType.ShortGuides, _Model.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the error and clears _TaskResult; rows already updated are not reverted
                    // here.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }
    }
}
