/*
 * Applies batch edits to window records. Each context method reads the rows whose UUID is in the
 * given list and lets a BWindows helper change one model at a time. It then re-runs validation,
 * merges the results into the row's stored LocalStatus JSON and writes the row back. The context
 * objects hold the state a run shares: the connection, edit parameters, progress counters, the
 * failure flag, the tree and grid trackers and the parent-group set. The word replace and word
 * insert contexts either update rows in place or, when the edit asks for a backup, insert a new
 * row built from the changed model.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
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
    /// Name：窗户模块业务逻辑
    /// </summary>
    public partial class BWindows
    {
        private sealed partial class ImageEditContext
        {
            /// <summary>
            /// Handles one list of UUIDs for the image edit. Rows the helper leaves unchanged only
            /// advance progress. Changed rows are revalidated, tagged and updated by UUID with the
            /// columns in _UpdateColumns. An exception is logged and turns _TaskResult false
            /// instead of propagating, so a caller sees the failure only through that flag.
            /// </summary>
            internal void ApplyImageEdit(List<long> taskUuid)
            {
                try
                {
                    // Once any call on this context has failed, the flag is false and later calls
                    // stop here before opening a reader or touching the database.
                    if (!_TaskResult)
                    {
                        return;
                    }

                    // A cancel requested before this call starts skips the whole list; nothing is
                    // counted as progress.
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> sqlWheres = new List<SqlWhere>();
                    // A single condition on UUID against the list limits the select to the rows of
                    // this call only.
                    SqlWhere whereContain = BWindows.windowsDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    sqlWheres.Add(whereContain);

                    // The three commands are built once and reused for every row, with only their
                    // parameters changed per row. The using blocks dispose them and the reader on
                    // every exit, including the early returns inside the loop.
                    using (DbCommand commSelect = BWindows.windowsDal.GetSelectCommand(_DBHelper.Conn, sqlWheres, null, null, null))
                    using (DbCommand commandUpdate = BWindows.windowsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    using (DbCommand commDefTag = BWindows.windowsDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader render = BWindows.windowsDal.ExecuteReader(commSelect))
                    {
                        // A null reader is treated as no rows: the call ends without writing
                        // anything or reporting progress.
                        if (render != null)
                        {
                            while (render.Read())
                            {
                                // Rechecked before every row, so a cancel or a failure in another
                                // call stops this one midway; rows already written stay written.
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }

                                Editor.Domain.EditorDB.MWindows checkModel = new Editor.Domain.EditorDB.MWindows();
                                // ReaderToModel fills a fresh model for each row, so no values
                                // carry over from the previous row.
                                ReaderToModel(render, checkModel);
                                // False means the edit did not apply to this row. The row still
                                // counts toward progress so the reported value can reach the
                                // total, but not toward SuccessCount, and nothing is written.
                                if (!BWindows.ImageEditFun(checkModel, aData))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    continue;
                                }

                                // Validation runs on the edited model, so the status stored below
                                // reflects the new values rather than the old ones.
                                List<ValidResult> validResults = BWindows.ToValid(aKey, checkModel);
                                List<LocalStatusModel> localStatus = null;
                                // Each validation error becomes a LocalStatusModel holding only
                                // the column name and the error code.
                                if (validResults != null && validResults.Count > 0)
                                {
                                    localStatus = new List<LocalStatusModel>();
                                    foreach (ValidResult item in validResults)
                                    {
                                        LocalStatusModel model = new LocalStatusModel();
                                        model.ColumnName = item.ColumnName;
                                        model.ErrorCode = item.ErrorCode;
                                        localStatus.Add(model);
                                    }
                                }

                                // The current status comes from the JSON already stored on the
                                // row; the branches below handle a null list.
                                var list = JsonHelper.Deserialize<List<LocalStatusModel>>(checkModel.LocalStatus);
                                // Merge rule: the ten validation codes listed in RemoveAll are
                                // replaced by the fresh results, and any other stored codes are
                                // kept. Example: stored [Name: CanNotNull, Code: some other code]
                                // plus new [Name: StringTooLengthError] gives [Code: some other
                                // code, Name: StringTooLengthError].
                                if (localStatus != null && localStatus.Count > 0)
                                {
                                    if (list == null)
                                    {
                                        list = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        list.RemoveAll(itemErrorCode => itemErrorCode.ErrorCode == (int)EErroCode.StringTooLengthError || itemErrorCode.ErrorCode == (int)EErroCode.NOMATCH || itemErrorCode.ErrorCode == (int)EErroCode.IDHave || itemErrorCode.ErrorCode == (int)EErroCode.IDConnotNull || itemErrorCode.ErrorCode == (int)EErroCode.ValueNotMatch || itemErrorCode.ErrorCode == (int)EErroCode.OnlyWithNumberLetterReplenish || itemErrorCode.ErrorCode == (int)EErroCode.CanOnlyNumber || itemErrorCode.ErrorCode == (int)EErroCode.OnlyWithCRLF || itemErrorCode.ErrorCode == (int)EErroCode.ThirtyCharactersLimit || itemErrorCode.ErrorCode == (int)EErroCode.CanNotNull);
                                    }
                                    list.AddRange(localStatus);
                                }
                                else if (list != null)
                                {
                                    // With no new errors, only the ten validation codes are
                                    // cleared, so stale validation errors disappear while the
                                    // other codes survive.
                                    list.RemoveAll(itemErrorCode => itemErrorCode.ErrorCode == (int)EErroCode.StringTooLengthError || itemErrorCode.ErrorCode == (int)EErroCode.NOMATCH || itemErrorCode.ErrorCode == (int)EErroCode.IDHave || itemErrorCode.ErrorCode == (int)EErroCode.IDConnotNull || itemErrorCode.ErrorCode == (int)EErroCode.ValueNotMatch || itemErrorCode.ErrorCode == (int)EErroCode.OnlyWithNumberLetterReplenish || itemErrorCode.ErrorCode == (int)EErroCode.CanOnlyNumber || itemErrorCode.ErrorCode == (int)EErroCode.OnlyWithCRLF || itemErrorCode.ErrorCode == (int)EErroCode.ThirtyCharactersLimit || itemErrorCode.ErrorCode == (int)EErroCode.CanNotNull);
                                }

                                // An empty or null list is stored as an empty string instead of
                                // serialized empty JSON, so a row with no errors carries no status
                                // text.
                                if (list == null || list.Count == 0)
                                {
                                    checkModel.LocalStatus = "";
                                }
                                else
                                {
                                    checkModel.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(list);
                                }

                                // Only a Default tag is changed, to Update; any other tag is left
                                // as it is.
                                if (checkModel.Tag == ETagType.Default)
                                {
                                    checkModel.Tag = ETagType.Update;
                                }

                                // Every row written through this context gets the same
                                // _UpdateTime, not the clock at the moment of writing.
                                checkModel.LastUpdateTime = _UpdateTime;
                                // The UUID parameter selects the row to update. The second call
                                // copies only the values of the _UpdateColumns columns, which must
                                // be the same columns the update command was built with.
                                BWindows.windowsDal.SetParameter(commandUpdate, "UUID", checkModel.UUID);
                                BWindows.windowsDal.SetParameter(commandUpdate, checkModel, _UpdateColumns.ToArray());
                                BWindows.windowsDal.ExecuteNonQuery(commandUpdate);

                                // When IgnoreTagCheck is 0, the default-tag command also runs for
                                // the same UUID, after the update.
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    BWindows.windowsDal.SetParameter(commDefTag, "UUID", checkModel.UUID);
                                    BWindows.windowsDal.ExecuteNonQuery(commDefTag);
                                }

                                // Marks the row's group as edited in the tree tracker, then
                                // advances progress and the success count.
                                _TreeStatus.Add(EDataType.Windows, checkModel.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logging and then clearing _TaskResult makes the checks in this and every
                    // later call on the context return early.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the settings and counters for a regex word replace over window rows.
        /// ApplyWordReplace handles one list of UUIDs per call, and all calls on an instance share
        /// these fields.
        /// </summary>
        private sealed class WordReplaceContext
        {
            /// <summary>
            /// Gives the cancel flag checked before and during each call, and receives progress as
            /// current and total counts.
            /// </summary>
            public TaskCommand aComm;
            /// <summary>
            /// Edit settings passed to the replace helper; its NeedBackup flag chooses between
            /// update in place and insert of a new row.
            /// </summary>
            public WordReplaceEditModel aData;
            /// <summary>
            /// Its Conn is the connection that every command of a call is built on.
            /// </summary>
            public DBHelper _DBHelper;
            /// <summary>
            /// Passed to validation and, on the backup path, to SetAddDefault.
            /// </summary>
            public DBKey aKey;
            /// <summary>
            /// Receives the group and UUID of each row inserted on the backup path.
            /// </summary>
            public GridIndexFactory _GridAgent;
            /// <summary>
            /// Receives the group of every row written, on both paths.
            /// </summary>
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Its SuccessCount grows once for each row actually written.
            /// </summary>
            public AdvEditResult _EditResult;
            /// <summary>
            /// Cleared by any call that throws; once false, every later call and row check on this
            /// context returns at once.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Columns set by the in-place update; they build the update command and pick the model
            /// values copied into it.
            /// </summary>
            public List<string> _UpdateColumns;
            /// <summary>
            /// Passed with aData to the replace helper for each row.
            /// </summary>
            public Regex _Regex;
            /// <summary>
            /// Counts every row handled, written or not, and is reported against _TaskTotalCount.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// When set, UpdateRepeat runs on each changed row, and its group is recorded in
            /// _ParentDic.
            /// </summary>
            public bool _NeedRepeat;
            /// <summary>
            /// Stamped on rows updated in place.
            /// </summary>
            public DateTime _UpdateTime;
            /// <summary>
            /// Collects the GroupUUID of rows handled with repeat handling or backup; key and value
            /// are the same number.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;

            /// <summary>
            /// Works like the image edit, but the write depends on aData.NeedBackup. False updates
            /// the row in place. True inserts a row built from the edited model after
            /// SetAddDefault, optional UpdateRepeat and UpdateBak. Both paths revalidate and merge
            /// LocalStatus by the same rule.
            /// </summary>
            internal void ApplyWordReplace(List<long> taskUuid)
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

                    List<SqlWhere> sqlWheres3 = new List<SqlWhere>();
                    SqlWhere whereContain3 = BWindows.windowsDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    sqlWheres3.Add(whereContain3);
                    DbCommand commandUpdate3;
                    // The backup path writes a new row, so it needs the insert command, which
                    // takes every column, in place of the update limited to _UpdateColumns.
                    if (aData.NeedBackup)
                    {
                        commandUpdate3 = BWindows.windowsDal.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        commandUpdate3 = BWindows.windowsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }
                    using (DbCommand commSelect3 = BWindows.windowsDal.GetSelectCommand(_DBHelper.Conn, sqlWheres3, null, null, null))
                    using (DbCommand commDefTag3 = BWindows.windowsDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader render3 = BWindows.windowsDal.ExecuteReader(commSelect3))
                    {
                        // A null reader means no rows; nothing is written or counted.
                        if (render3 != null)
                        {
                            while (render3.Read())
                            {
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }

                                Editor.Domain.EditorDB.MWindows checkModel = new Editor.Domain.EditorDB.MWindows();
                                ReaderToModel(render3, checkModel);
                                // False means the replace changed nothing in this row, so it only
                                // counts toward progress and is not written.
                                if (!BWindows.ApplyWordReplaceToWindow(checkModel, _Regex, aData))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    continue;
                                }

                                if (aData.NeedBackup)
                                {
                                    // Order matters here: SetAddDefault is applied with aKey
                                    // first, UpdateRepeat runs only when _NeedRepeat is set, and
                                    // UpdateBak runs last, all before validation sees the model.
                                    SetAddDefault(aKey, checkModel);
                                    if (_NeedRepeat)
                                    {
                                        UpdateRepeat(checkModel);
                                    }

                                    UpdateBak(checkModel);
                                }
                                else
                                {
                                    // Rows updated in place get the shared _UpdateTime; this code
                                    // does not set LastUpdateTime on the backup path.
                                    checkModel.LastUpdateTime = _UpdateTime;
                                    if (_NeedRepeat)
                                    {
                                        UpdateRepeat(checkModel);
                                    }
                                }

                                // Validation runs after the backup and repeat steps, so it checks
                                // the values that will be written.
                                List<ValidResult> validResults = BWindows.ToValid(aKey, checkModel);
                                List<LocalStatusModel> localStatus = null;
                                if (validResults != null && validResults.Count > 0)
                                {
                                    localStatus = new List<LocalStatusModel>();
                                    foreach (ValidResult item in validResults)
                                    {
                                        LocalStatusModel model = new LocalStatusModel();
                                        model.ColumnName = item.ColumnName;
                                        model.ErrorCode = item.ErrorCode;
                                        localStatus.Add(model);
                                    }
                                }

                                var list = JsonHelper.Deserialize<List<LocalStatusModel>>(checkModel.LocalStatus);
                                // Same merge as the image edit: the ten validation codes are
                                // replaced by the new results, and other stored codes stay.
                                if (localStatus != null && localStatus.Count > 0)
                                {
                                    if (list == null)
                                    {
                                        list = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        list.RemoveAll(itemErrorCode => itemErrorCode.ErrorCode == (int)EErroCode.StringTooLengthError || itemErrorCode.ErrorCode == (int)EErroCode.NOMATCH || itemErrorCode.ErrorCode == (int)EErroCode.IDHave || itemErrorCode.ErrorCode == (int)EErroCode.IDConnotNull || itemErrorCode.ErrorCode == (int)EErroCode.ValueNotMatch || itemErrorCode.ErrorCode == (int)EErroCode.OnlyWithNumberLetterReplenish || itemErrorCode.ErrorCode == (int)EErroCode.CanOnlyNumber || itemErrorCode.ErrorCode == (int)EErroCode.OnlyWithCRLF || itemErrorCode.ErrorCode == (int)EErroCode.ThirtyCharactersLimit || itemErrorCode.ErrorCode == (int)EErroCode.CanNotNull);
                                    }
                                    list.AddRange(localStatus);
                                }
                                else if (list != null)
                                {
                                    list.RemoveAll(itemErrorCode => itemErrorCode.ErrorCode == (int)EErroCode.StringTooLengthError || itemErrorCode.ErrorCode == (int)EErroCode.NOMATCH || itemErrorCode.ErrorCode == (int)EErroCode.IDHave || itemErrorCode.ErrorCode == (int)EErroCode.IDConnotNull || itemErrorCode.ErrorCode == (int)EErroCode.ValueNotMatch || itemErrorCode.ErrorCode == (int)EErroCode.OnlyWithNumberLetterReplenish || itemErrorCode.ErrorCode == (int)EErroCode.CanOnlyNumber || itemErrorCode.ErrorCode == (int)EErroCode.OnlyWithCRLF || itemErrorCode.ErrorCode == (int)EErroCode.ThirtyCharactersLimit || itemErrorCode.ErrorCode == (int)EErroCode.CanNotNull);
                                }

                                // No errors left means an empty string is stored, not a serialized
                                // empty list.
                                if (list == null || list.Count == 0)
                                {
                                    checkModel.LocalStatus = "";
                                }
                                else
                                {
                                    checkModel.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(list);
                                }

                                // Only a Default tag becomes Update; other tags are kept.
                                if (checkModel.Tag == ETagType.Default)
                                {
                                    checkModel.Tag = ETagType.Update;
                                }

                                // The indexer write adds or overwrites, so a group seen on many
                                // rows leaves one entry, and the dictionary acts as a set of
                                // groups.
                                if (_NeedRepeat || aData.NeedBackup)
                                {
                                    _ParentDic[checkModel.GroupUUID] = checkModel.GroupUUID;
                                }

                                if (aData.NeedBackup)
                                {
                                    // The insert binds every column from the model; there is no
                                    // UUID parameter, and the default-tag command is not run on
                                    // this path.
                                    BWindows.windowsDal.SetParameter(commandUpdate3, checkModel);
                                    BWindows.windowsDal.ExecuteNonQuery(commandUpdate3);
                                }
                                else
                                {
                                    // The in-place update is keyed by UUID and copies only the
                                    // _UpdateColumns values.
                                    BWindows.windowsDal.SetParameter(commandUpdate3, "UUID", checkModel.UUID);
                                    BWindows.windowsDal.SetParameter(commandUpdate3, checkModel, _UpdateColumns.ToArray());
                                    BWindows.windowsDal.ExecuteNonQuery(commandUpdate3);
                                    // Only on the in-place path, and only when IgnoreTagCheck is
                                    // 0, does the default-tag command run for the row.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        BWindows.windowsDal.SetParameter(commDefTag3, "UUID", checkModel.UUID);
                                        BWindows.windowsDal.ExecuteNonQuery(commDefTag3);
                                    }
                                }

                                if (aData.NeedBackup)
                                {
                                    // Only rows inserted on the backup path are registered with
                                    // the grid tracker, by group and UUID.
                                    _GridAgent.Add(EDataType.Windows, checkModel.GroupUUID, checkModel.UUID);
                                }

                                // Both paths mark the group as edited and advance progress and
                                // SuccessCount.
                                _TreeStatus.Add(EDataType.Windows, checkModel.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is swallowed after logging; clearing _TaskResult makes later
                    // calls on this context stop at their first check.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the settings and counters for a word insert over window rows. Its fields match
        /// WordReplaceContext except that there is no regex and the edit data is a
        /// WordInsertEditModel.
        /// </summary>
        private sealed class WordInsertContext
        {
            public TaskCommand aComm;
            /// <summary>
            /// Passed to the insert helper; NeedBackup chooses between update in place and insert
            /// of a new row.
            /// </summary>
            public WordInsertEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            /// <summary>
            /// Cleared when a call throws, which stops every later call and row on this context.
            /// </summary>
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// When set, UpdateRepeat runs on each changed row and its group is recorded in
            /// _ParentDic.
            /// </summary>
            public bool _NeedRepeat;
            public DateTime _UpdateTime;
            /// <summary>
            /// Set of GroupUUIDs touched with repeat handling or backup, kept as key and value of
            /// the same number.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;

            /// <summary>
            /// Same flow as ApplyWordReplace: each row in the list is changed by the insert helper,
            /// then written in place or inserted as a new row, depending on aData.NeedBackup.
            /// </summary>
            internal void ApplyWordInsert(List<long> taskUuid)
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

                    List<SqlWhere> sqlWheres3 = new List<SqlWhere>();
                    SqlWhere whereContain3 = BWindows.windowsDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    sqlWheres3.Add(whereContain3);
                    DbCommand commandUpdate3;
                    // With a backup, the command is the full-row insert; without one, it is the
                    // update limited to _UpdateColumns.
                    if (aData.NeedBackup)
                    {
                        commandUpdate3 = BWindows.windowsDal.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        commandUpdate3 = BWindows.windowsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }
                    using (DbCommand commSelect3 = BWindows.windowsDal.GetSelectCommand(_DBHelper.Conn, sqlWheres3, null, null, null))
                    using (DbCommand commDefTag3 = BWindows.windowsDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader render3 = BWindows.windowsDal.ExecuteReader(commSelect3))
                    {
                        // A null reader means no rows; nothing is written or counted.
                        if (render3 != null)
                        {
                            while (render3.Read())
                            {
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }

                                Editor.Domain.EditorDB.MWindows checkModel = new Editor.Domain.EditorDB.MWindows();
                                ReaderToModel(render3, checkModel);
                                // The insert helper takes only the model and aData. False means no
                                // change, so the row only counts toward progress.
                                if (!BWindows.ApplyWordInsertToWindow(checkModel, aData))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    continue;
                                }

                                if (aData.NeedBackup)
                                {
                                    // SetAddDefault, the optional UpdateRepeat and UpdateBak run
                                    // in this order before validation, as in the replace context.
                                    SetAddDefault(aKey, checkModel);
                                    if (_NeedRepeat)
                                    {
                                        UpdateRepeat(checkModel);
                                    }

                                    UpdateBak(checkModel);
                                }
                                else
                                {
                                    // Only rows updated in place are stamped with the shared
                                    // _UpdateTime here.
                                    checkModel.LastUpdateTime = _UpdateTime;
                                    if (_NeedRepeat)
                                    {
                                        UpdateRepeat(checkModel);
                                    }
                                }

                                // Validation sees the model after every change, so the stored
                                // status matches what is written.
                                List<ValidResult> validResults = BWindows.ToValid(aKey, checkModel);
                                List<LocalStatusModel> localStatus = null;
                                if (validResults != null && validResults.Count > 0)
                                {
                                    localStatus = new List<LocalStatusModel>();
                                    foreach (ValidResult item in validResults)
                                    {
                                        LocalStatusModel model = new LocalStatusModel();
                                        model.ColumnName = item.ColumnName;
                                        model.ErrorCode = item.ErrorCode;
                                        localStatus.Add(model);
                                    }
                                }

                                var list = JsonHelper.Deserialize<List<LocalStatusModel>>(checkModel.LocalStatus);
                                // Same merge rule: the ten validation codes are replaced by the
                                // new results, and other stored codes are kept.
                                if (localStatus != null && localStatus.Count > 0)
                                {
                                    if (list == null)
                                    {
                                        list = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        list.RemoveAll(itemErrorCode => itemErrorCode.ErrorCode == (int)EErroCode.StringTooLengthError || itemErrorCode.ErrorCode == (int)EErroCode.NOMATCH || itemErrorCode.ErrorCode == (int)EErroCode.IDHave || itemErrorCode.ErrorCode == (int)EErroCode.IDConnotNull || itemErrorCode.ErrorCode == (int)EErroCode.ValueNotMatch || itemErrorCode.ErrorCode == (int)EErroCode.OnlyWithNumberLetterReplenish || itemErrorCode.ErrorCode == (int)EErroCode.CanOnlyNumber || itemErrorCode.ErrorCode == (int)EErroCode.OnlyWithCRLF || itemErrorCode.ErrorCode == (int)EErroCode.ThirtyCharactersLimit || itemErrorCode.ErrorCode == (int)EErroCode.CanNotNull);
                                    }
                                    list.AddRange(localStatus);
                                }
                                else if (list != null)
                                {
                                    list.RemoveAll(itemErrorCode => itemErrorCode.ErrorCode == (int)EErroCode.StringTooLengthError || itemErrorCode.ErrorCode == (int)EErroCode.NOMATCH || itemErrorCode.ErrorCode == (int)EErroCode.IDHave || itemErrorCode.ErrorCode == (int)EErroCode.IDConnotNull || itemErrorCode.ErrorCode == (int)EErroCode.ValueNotMatch || itemErrorCode.ErrorCode == (int)EErroCode.OnlyWithNumberLetterReplenish || itemErrorCode.ErrorCode == (int)EErroCode.CanOnlyNumber || itemErrorCode.ErrorCode == (int)EErroCode.OnlyWithCRLF || itemErrorCode.ErrorCode == (int)EErroCode.ThirtyCharactersLimit || itemErrorCode.ErrorCode == (int)EErroCode.CanNotNull);
                                }

                                if (list == null || list.Count == 0)
                                {
                                    checkModel.LocalStatus = "";
                                }
                                else
                                {
                                    checkModel.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(list);
                                }

                                if (checkModel.Tag == ETagType.Default)
                                {
                                    checkModel.Tag = ETagType.Update;
                                }

                                // Records the row's group once in _ParentDic when repeat handling
                                // or backup is active.
                                if (_NeedRepeat || aData.NeedBackup)
                                {
                                    _ParentDic[checkModel.GroupUUID] = checkModel.GroupUUID;
                                }

                                if (aData.NeedBackup)
                                {
                                    // The insert binds all columns from the model and runs no
                                    // default-tag command.
                                    BWindows.windowsDal.SetParameter(commandUpdate3, checkModel);
                                    BWindows.windowsDal.ExecuteNonQuery(commandUpdate3);
                                }
                                else
                                {
                                    BWindows.windowsDal.SetParameter(commandUpdate3, "UUID", checkModel.UUID);
                                    BWindows.windowsDal.SetParameter(commandUpdate3, checkModel, _UpdateColumns.ToArray());
                                    BWindows.windowsDal.ExecuteNonQuery(commandUpdate3);
                                    // The default-tag command follows the in-place update only
                                    // when IgnoreTagCheck is 0.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        BWindows.windowsDal.SetParameter(commDefTag3, "UUID", checkModel.UUID);
                                        BWindows.windowsDal.ExecuteNonQuery(commDefTag3);
                                    }
                                }

                                if (aData.NeedBackup)
                                {
                                    // Inserted rows are added to the grid tracker with their group
                                    // and UUID.
                                    _GridAgent.Add(EDataType.Windows, checkModel.GroupUUID, checkModel.UUID);
                                }

                                _TreeStatus.Add(EDataType.Windows, checkModel.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs and clears _TaskResult, so the remaining calls sharing this context
                    // return at their first check.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        private sealed partial class DeleteWindowsTaskState
        {
            /// <summary>
            /// Shared state for deleting words from window rows. The set of fields is the same as
            /// in WordInsertContext, with a WordDeleteEditModel as the edit data.
            /// </summary>
            public TaskCommand aComm;
            public WordDeleteEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            /// <summary>
            /// Same failure flag as the other contexts: true while the run is healthy.
            /// </summary>
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public bool _NeedRepeat;
            public DateTime _UpdateTime;
            /// <summary>
            /// Set of GroupUUIDs, stored as both key and value.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
        }
    }
}
