/*
 * Batch-updates keyword rows whose ids are in a given list, writing one new value to each row: the
 * mobile visit URL, the match type, or the word text. Each updater class reads the matching rows
 * with one select command and writes each row back with one reused update command. Along the way
 * it rewrites the row's JSON local-status list for the `ValidColumn` entry and may run a
 * default-tag command. It also marks the row's group in the tree status and advances a shared
 * progress counter. Each updater carries its state in public fields. `_TaskResult` must be true
 * before a call, and any exception sets it false so that later calls on the same instance do
 * nothing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Model;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Pro.Common;
using Editor.BLL.Factory;
using App.Logging;
namespace Editor.BLL.EditorDB
{
    public partial class BKeyword
    {
        #region 批量刷新本地状态
        private sealed partial class MobileVisitUrlUpdate
        {
            /// <summary>
            /// Applies `aData` as the new mobile visit URL to every keyword whose key is in
            /// `taskUuid`. It streams rows from the reader and writes each one back before reading
            /// the next, so the select and the updates share `_DBHelper.Conn` for the whole loop.
            /// </summary>
            internal void UpdateMobileVisitUrl(List<long> taskUuid)
            {
                try
                {
                    // A failed earlier batch or a cancelled task stops this batch before any
                    // command is built.
                    if (!_TaskResult) return;
                    if (aComm.IsCancel) return;
                    var where = new List<SqlWhere>();
                    where.Add(keywordDal.GetWhereContain(ESqlConnectionSign.And, d1.KeyWord, taskUuid));
                    // Each of the three commands is built once per batch with a placeholder key of
                    // 0, then re-bound and re-run for every row.
                    using (var selectComm = keywordDal.GetSelectCommand(_DBHelper.Conn, where, null, null, _SelectColumns))
                    using (var updateComm = keywordDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                    using (var tagComm = keywordDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    {
                        using (var reader = ((IBasic)keywordDal).ExecuteReader(selectComm))
                        {
                            // A null reader ends the batch without counting progress and without
                            // changing `_TaskResult`.
                            if (reader == null) return;
                            while (reader.Read())
                            {
                                // Both checks are repeated per row, so a cancel or a failure
                                // elsewhere stops the loop at the next row. Rows already written
                                // stay as written.
                                if (!_TaskResult) return;
                                if (aComm.IsCancel) return;
                                var model = new Editor.Domain.EditorDB.MKeyword();
                                ReaderToModel(reader, model, _SelectColumns);
                                // The parsed list may be null, and the code below treats null as a
                                // row with no status entries.
                                var ls = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                // With an error model, any entry for `ValidColumn` is replaced by
                                // `_ErrorModel`. Without one, such entries are only removed.
                                // Example: entries for columns A and `ValidColumn` become A plus
                                // `_ErrorModel` in the first case, and just A in the second. The
                                // filter delegate is created on first use and cached in the field.
                                if (_ErrorModel != null)
                                {
                                    if (ls == null) ls = new List<LocalStatusModel>();
                                    else
                                        ls.RemoveAll(ErrorFilter ?? (ErrorFilter = IsErrorColumn));
                                    ls.Add(_ErrorModel);
                                }
                                else
                                {
                                    if (ls != null) ls.RemoveAll(StatusFilter ?? (StatusFilter = IsStatusColumn));
                                }
                                // An empty result is stored as an empty string rather than as a
                                // serialized empty list.
                                if (ls == null || ls.Count == 0)
                                    model.LocalStatus = "";
                                else
                                    model.LocalStatus = JsonHelper.SerializeObject(ls);
                                // A row still tagged 未定义 is promoted to 有效词根 as part of the same
                                // write.
                                if (model.Tag == ETagType.未定义)
                                    model.Tag = ETagType.有效词根;
                                model.MobileVisitUrl = aData;
                                model.LastUpdateTime = _UpdateTime;
                                ((IBasic)keywordDal).SetParameter(updateComm, d1.KeyWord, model.UUID);
                                keywordDal.SetParameter(updateComm, model, _UpdateColumns);
                                ((IBasic)keywordDal).ExecuteNonQuery(updateComm);
                                // The default-tag command runs for this row only when
                                // `EditorConfig.IgnoreTagCheck` is 0.
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    ((IBasic)keywordDal).SetParameter(tagComm, d1.KeyWord, model.UUID);
                                    ((IBasic)keywordDal).ExecuteNonQuery(tagComm);
                                }
                                // Records the row's group under 词根组 so the tree can refresh it.
                                _TreeStatus.Add(EDataType.词根组, model.GroupUUID);
                                // The counter is passed by reference, so the total stays on this
                                // instance across batches. Progress is reported after every row.
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged rather than rethrown. Setting `_TaskResult` to false makes
                    // every later call on this instance return at its first check.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }

            /// <summary>
            /// Matches status entries that belong to `ValidColumn`. Used to remove old entries
            /// before `_ErrorModel` is appended.
            /// </summary>
            internal bool IsErrorColumn(LocalStatusModel e)
            {
                return e.ColumnName == ValidColumn;
            }

            /// <summary>
            /// Matches status entries that belong to `ValidColumn`. Used to clear them when there
            /// is no error model.
            /// </summary>
            internal bool IsStatusColumn(LocalStatusModel e)
            {
                return e.ColumnName == ValidColumn;
            }
        }

        /// <summary>
        /// Carries the state for setting the match type on a batch of keywords, with the same
        /// status, tag and progress handling as the mobile visit URL updater.
        /// </summary>
        private sealed class MatchTypeUpdate
        {
            /// <summary>
            /// Supplies the cancel flag and receives progress reports.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            /// <summary>
            /// The match type written to every row in the batch.
            /// </summary>
            public EMatchType aData;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Must be true on entry; set to false when any exception is caught.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Columns read into each model; they must cover the local status, tag, key and group
            /// used below.
            /// </summary>
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            /// <summary>
            /// When null, this batch clears the `ValidColumn` status instead of recording an error.
            /// </summary>
            public LocalStatusModel _ErrorModel;
            public string ValidColumn;
            public DateTime _UpdateTime;
            /// <summary>
            /// Running count of processed rows, kept across batches on this instance.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// Cached predicate, null until the first row that needs it.
            /// </summary>
            public Predicate<LocalStatusModel> ErrorFilter;
            public Predicate<LocalStatusModel> StatusFilter;

            /// <summary>
            /// Follows the same read, merge, write and report sequence as the mobile visit URL
            /// update, but assigns `aData` to `MatchType`.
            /// </summary>
            internal void UpdateMatchType(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult) return;
                    if (aComm.IsCancel) return;
                    var where = new List<SqlWhere>();
                    where.Add(keywordDal.GetWhereContain(ESqlConnectionSign.And, d1.KeyWord, taskUuid));
                    using (var selectComm = keywordDal.GetSelectCommand(_DBHelper.Conn, where, null, null, _SelectColumns))
                    using (var updateComm = keywordDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                    using (var tagComm = keywordDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    {
                        using (var reader = ((IBasic)keywordDal).ExecuteReader(selectComm))
                        {
                            if (reader == null) return;
                            while (reader.Read())
                            {
                                if (!_TaskResult) return;
                                if (aComm.IsCancel) return;
                                var model = new Editor.Domain.EditorDB.MKeyword();
                                ReaderToModel(reader, model, _SelectColumns);
                                var ls = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                if (_ErrorModel != null)
                                {
                                    if (ls == null) ls = new List<LocalStatusModel>();
                                    else
                                        ls.RemoveAll(ErrorFilter ?? (ErrorFilter = IsErrorColumn));
                                    ls.Add(_ErrorModel);
                                }
                                else
                                {
                                    if (ls != null) ls.RemoveAll(StatusFilter ?? (StatusFilter = IsStatusColumn));
                                }
                                if (ls == null || ls.Count == 0)
                                    model.LocalStatus = "";
                                else
                                    model.LocalStatus = JsonHelper.SerializeObject(ls);
                                if (model.Tag == ETagType.未定义)
                                    model.Tag = ETagType.有效词根;
                                // The new match type is set after the status and tag adjustments,
                                // so all three are saved by the single update below.
                                model.MatchType = aData;
                                model.LastUpdateTime = _UpdateTime;
                                ((IBasic)keywordDal).SetParameter(updateComm, d1.KeyWord, model.UUID);
                                keywordDal.SetParameter(updateComm, model, _UpdateColumns);
                                ((IBasic)keywordDal).ExecuteNonQuery(updateComm);
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    ((IBasic)keywordDal).SetParameter(tagComm, d1.KeyWord, model.UUID);
                                    ((IBasic)keywordDal).ExecuteNonQuery(tagComm);
                                }
                                _TreeStatus.Add(EDataType.词根组, model.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }

            internal bool IsErrorColumn(LocalStatusModel e)
            {
                return e.ColumnName == ValidColumn;
            }

            internal bool IsStatusColumn(LocalStatusModel e)
            {
                return e.ColumnName == ValidColumn;
            }
        }

        /// <summary>
        /// Carries the state for renaming keywords to `aData`. It differs from the other updaters
        /// by skipping rows that are not 默认词根 and by recording each touched group in `_ParentDic`.
        /// </summary>
        private sealed class WordUpdate
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public string aData;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public LocalStatusModel _ErrorModel;
            public string ValidColumn;
            /// <summary>
            /// Used as a set of group ids, keyed and valued by the same id. Writing an id again
            /// just overwrites it.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            public DateTime _UpdateTime;
            public Predicate<LocalStatusModel> ErrorFilter;
            public Predicate<LocalStatusModel> StatusFilter;

            internal void UpdateWord(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult) return;
                    if (aComm.IsCancel) return;
                    var where = new List<SqlWhere>();
                    where.Add(keywordDal.GetWhereContain(ESqlConnectionSign.And, d1.KeyWord, taskUuid));
                    using (var selectComm = keywordDal.GetSelectCommand(_DBHelper.Conn, where, null, null, _SelectColumns))
                    using (var updateComm = keywordDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                    using (var tagComm = keywordDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    {
                        using (var reader = ((IBasic)keywordDal).ExecuteReader(selectComm))
                        {
                            if (reader == null) return;
                            while (reader.Read())
                            {
                                if (!_TaskResult) return;
                                if (aComm.IsCancel) return;
                                var model = new Editor.Domain.EditorDB.MKeyword();
                                ReaderToModel(reader, model, _SelectColumns);
                                // Rows with any other tag are left unchanged but still counted, so
                                // progress can still reach `_TaskTotalCount`.
                                if (model.Tag != ETagType.默认词根)
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    continue;
                                }
                                var ls = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                if (_ErrorModel != null)
                                {
                                    if (ls == null) ls = new List<LocalStatusModel>();
                                    else
                                        ls.RemoveAll(ErrorFilter ?? (ErrorFilter = IsErrorColumn));
                                    ls.Add(_ErrorModel);
                                }
                                else
                                {
                                    if (ls != null) ls.RemoveAll(StatusFilter ?? (StatusFilter = IsStatusColumn));
                                }
                                if (ls == null || ls.Count == 0)
                                    model.LocalStatus = "";
                                else
                                    model.LocalStatus = JsonHelper.SerializeObject(ls);
                                if (model.Tag == ETagType.未定义)
                                    model.Tag = ETagType.有效词根;
                                // `WordLength` is the byte count of the text in
                                // `Encoding.Default`, not its character count. For example, "abc"
                                // gives 3 under any single-byte code page or UTF-8.
                                model.Word = aData;
                                model.WordLength = Encoding.Default.GetByteCount(aData);
                                // `UpdateRepeat` is called after the new word and length are set
                                // on the model and before the row is written.
                                UpdateRepeat(model);
                                // Collects the group of every renamed row for use after the batch.
                                _ParentDic[model.GroupUUID] = model.GroupUUID;
                                model.LastUpdateTime = _UpdateTime;
                                ((IBasic)keywordDal).SetParameter(updateComm, d1.KeyWord, model.UUID);
                                keywordDal.SetParameter(updateComm, model, _UpdateColumns);
                                ((IBasic)keywordDal).ExecuteNonQuery(updateComm);
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    ((IBasic)keywordDal).SetParameter(tagComm, d1.KeyWord, model.UUID);
                                    ((IBasic)keywordDal).ExecuteNonQuery(tagComm);
                                }
                                _TreeStatus.Add(EDataType.词根组, model.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }

            internal bool IsErrorColumn(LocalStatusModel e)
            {
                return e.ColumnName == ValidColumn;
            }

            internal bool IsStatusColumn(LocalStatusModel e)
            {
                return e.ColumnName == ValidColumn;
            }
        }
        #endregion

        private sealed partial class KeyUpdateContext
        {
            /// <summary>
            /// Holds the per-task fields used by a key-based update: the task command, connection,
            /// new value, tree status, target key, success flag, column lists, timestamp and
            /// progress counters. It has none of the local-status fields of the updaters above.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public string aData;
            public TreeEditStatusFactory _TreeStatus;
            public DBKey aKey;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public DateTime _UpdateTime;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }
    }
}
