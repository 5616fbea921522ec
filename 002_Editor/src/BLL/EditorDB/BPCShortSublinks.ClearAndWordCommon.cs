using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using System.Threading.Tasks;
using App.Logging;

namespace Editor.BLL.EditorDB
{

    public partial class BPCShortSublinks
    {
        /// <summary>
        /// Empties each requested column that holds a value and returns true only if at least one
        /// of them changed. Column names not in the list are ignored. Errors are logged and the
        /// changes made so far are kept.
        /// </summary>
        private static bool ClearColumnValues(Editor.Domain.EditorDB.MPCShortSublinks aModel, Editor.Domain.Common.WordDeleteEditModel aData)
        {
            var result = false;
            try
            {
                foreach (var col in aData.Coloums)
                {
                    switch (col)
                    {
                        case "text1":
                            // An empty string stays as it is and does not count as a change. A
                            // null value counts as empty.
                            if (!string.IsNullOrEmpty(aModel.Text1))
                            {
                                aModel.Text1 = "";
                                result = true;
                            }
                            break;
                        case "text2":
                            if (!string.IsNullOrEmpty(aModel.Text2))
                            {
                                aModel.Text2 = "";
                                result = true;
                            }
                            break;
                        case "text3":
                            if (!string.IsNullOrEmpty(aModel.Text3))
                            {
                                aModel.Text3 = "";
                                result = true;
                            }
                            break;
                        case "text4":
                            if (!string.IsNullOrEmpty(aModel.Text4))
                            {
                                aModel.Text4 = "";
                                result = true;
                            }
                            break;
                        case "text5":
                            if (!string.IsNullOrEmpty(aModel.Text5))
                            {
                                aModel.Text5 = "";
                                result = true;
                            }
                            break;
                        case "text6":
                            if (!string.IsNullOrEmpty(aModel.Text6))
                            {
                                aModel.Text6 = "";
                                result = true;
                            }
                            break;
                        case "text7":
                            if (!string.IsNullOrEmpty(aModel.Text7))
                            {
                                aModel.Text7 = "";
                                result = true;
                            }
                            break;
                        case "text8":
                            if (!string.IsNullOrEmpty(aModel.Text8))
                            {
                                aModel.Text8 = "";
                                result = true;
                            }
                            break;
                        case "text9":
                            if (!string.IsNullOrEmpty(aModel.Text9))
                            {
                                aModel.Text9 = "";
                                result = true;
                            }
                            break;
                        case "text10":
                            if (!string.IsNullOrEmpty(aModel.Text10))
                            {
                                aModel.Text10 = "";
                                result = true;
                            }
                            break;
                        case "url1":
                            if (!string.IsNullOrEmpty(aModel.Url1))
                            {
                                aModel.Url1 = "";
                                result = true;
                            }
                            break;
                        case "url2":
                            if (!string.IsNullOrEmpty(aModel.Url2))
                            {
                                aModel.Url2 = "";
                                result = true;
                            }
                            break;
                        case "url3":
                            if (!string.IsNullOrEmpty(aModel.Url3))
                            {
                                aModel.Url3 = "";
                                result = true;
                            }
                            break;
                        case "url4":
                            if (!string.IsNullOrEmpty(aModel.Url4))
                            {
                                aModel.Url4 = "";
                                result = true;
                            }
                            break;
                        case "url5":
                            if (!string.IsNullOrEmpty(aModel.Url5))
                            {
                                aModel.Url5 = "";
                                result = true;
                            }
                            break;
                        case "url6":
                            if (!string.IsNullOrEmpty(aModel.Url6))
                            {
                                aModel.Url6 = "";
                                result = true;
                            }
                            break;
                        case "url7":
                            if (!string.IsNullOrEmpty(aModel.Url7))
                            {
                                aModel.Url7 = "";
                                result = true;
                            }
                            break;
                        case "url8":
                            if (!string.IsNullOrEmpty(aModel.Url8))
                            {
                                aModel.Url8 = "";
                                result = true;
                            }
                            break;
                        case "url9":
                            if (!string.IsNullOrEmpty(aModel.Url9))
                            {
                                aModel.Url9 = "";
                                result = true;
                            }
                            break;
                        case "url10":
                            if (!string.IsNullOrEmpty(aModel.Url10))
                            {
                                aModel.Url10 = "";
                                result = true;
                            }
                            break;

                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed, so the caller gets false when nothing was cleared before
                // the error.
                LogContext.GetLogger().Print.Error(ex);
            }
            return result;
        }

#if PCSHORTSUBLINKS_WORDCOMMON_COLUMNS
        // Another product's model (MColumnData, node_uuid, __GetValue/__SetValue, BDataBaseLoader, WordCommonEditModel's
        // Lhs/Rhs/TargetState/TableIndex): no table holds them; the row edit runs in .WordAndTemplateWorkers (CommonTaskState).
        /// <summary>
        /// Applies a single edit mode to every selected row, split into batches that run in
        /// parallel on a shared connection. Changes are committed only if the edit was not
        /// cancelled and every batch update succeeded. Otherwise the whole transaction is rolled
        /// back.
        /// </summary>
        public static Editor.Domain.Common.AdvEditResult WordCommon(Editor.Domain.Common.TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordCommonEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction opens before the try block, but the writer is released in finally on
            // every path, including the early cancel return.
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();
            try
            {
                // This early return makes no Rollback call. Only ReleaseWriter in finally runs,
                // and it rolls the transaction back.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // Audit columns are always written, whatever the edit mode.
                var _UpdateColumns = new List<string> { "last_uid", "last_time", "last_state" };
                var _NeedRepeat = NeedRepeat(aData.Coloums);
                // node_uuid must be loaded and written back because the duplicate check and the
                // backup both group rows by their parent node.
                if (_NeedRepeat || aData.NeedBackup)
                {
                    _UpdateColumns.Add("node_uuid");
                }
                _UpdateColumns.AddRange(aData.Coloums);
                var _ParentDic = new ConcurrentDictionary<long, long>();
                var _UpdateTime = DateTime.Now;
                long _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // Each task receives one slice of the selected ids, cut into pieces of
                // EditorConfig.TaskCount. The lambda body runs concurrently across slices.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (t) =>
                {
                    IEnumerable<MPCShortSublinks> _DataSource = null;
                    // Only the rows in this slice are loaded, so each task edits its own models.
                    _DataSource = BDataBaseLoader.FromWhere<MPCShortSublinks>(_DBHelper.Conn, Editor.DalInterface.EditorDB.DPCShortSublinks.GetUUIDWhere(t));
                    var _ColumnDatas = new List<MColumnData>();
                    // The new value is computed once per column, and then every row in the slice
                    // is edited.
                    foreach (var _ColumnName in aData.Coloums)
                    {
                        var ColumnValue = Editor.Domain.EditorDB.JW_PCShortSublinks.GetModelValue(aData, _ColumnName);
                        switch (_ColumnName)
                        {
                            case "text1":
                            case "text2":
                            case "text3":
                            case "text4":
                            case "text5":
                            case "text6":
                            case "text7":
                            case "text8":
                            case "text9":
                            case "text10":
                            case "url1":
                            case "url2":
                            case "url3":
                            case "url4":
                            case "url5":
                            case "url6":
                            case "url7":
                            case "url8":
                            case "url9":
                            case "url10":
                                foreach (var _DataModel in _DataSource)
                                {
                                    switch (aData.EditState)
                                    {
                                        case EditState.RepMov:
                                            var _CharValue = Convert.ToString(_DataModel.__GetValue(_ColumnName));
                                            // The search text is replaced by whatever value the
                                            // back handler returns for this row and column. The
                                            // result is kept in a local used only for this row.
                                            var _Lhs = ReSingleBackHandler.GetBackValue(_DBHelper.Conn, _DataModel.URL_uuid, 7, Editor.DalInterface.EditorDB.DPCShortSublinks.cname[_ColumnName], aData.Lhs);
                                            if (string.IsNullOrEmpty(_Lhs))
                                            {
                                                // With no search text there is nothing to match, so
                                                // this row is skipped for this column.
                                                continue;
                                            }
                                            switch (aData.TargetState)
                                            {
                                                case TargetState.Left:
                                                    if (_CharValue.StartsWith(_Lhs))
                                                    {
                                                        _DataModel.__SetValue(_ColumnName, string.Format("{0}{1}", aData.Rhs, _CharValue.Substring(_Lhs.Length)));
                                                        _ColumnDatas.Add(new MColumnData(Editor.DalInterface.EditorDB.DPCShortSublinks.cname[_ColumnName], string.Format("{0}{1}", aData.Rhs, _CharValue.Substring(_Lhs.Length))));
                                                    }
                                                    break;
                                                case TargetState.Right:
                                                    if (_CharValue.EndsWith(_Lhs))
                                                    {
                                                        // Suffix replace. The value keeps its first Length
                                                        // minus Lhs.Length characters and Rhs is appended.
                                                        // For example, "a.htm" with Lhs ".htm" and Rhs
                                                        // ".html" gives "a.html".
                                                        _DataModel.__SetValue(_ColumnName, string.Format("{0}{1}", ValueDispose.Left(_CharValue, _CharValue.Length - _Lhs.Length), aData.Rhs));
                                                        _ColumnDatas.Add(new MColumnData(Editor.DalInterface.EditorDB.DPCShortSublinks.cname[_ColumnName], string.Format("{0}{1}", ValueDispose.Left(_CharValue, _CharValue.Length - _Lhs.Length), aData.Rhs)));
                                                    }
                                                    break;
                                            }
                                            break;
                                        case EditState.Single:
                                            _DataModel.__SetValue(_ColumnName, aData.Single);
                                            _ColumnDatas.Add(new MColumnData(Editor.DalInterface.EditorDB.DPCShortSublinks.cname[_ColumnName], aData.Single));
                                            break;
                                        case EditState.Del:
                                            // The whole list of requested columns is cleared on
                                            // this row, not only _ColumnName. Repeating the call
                                            // for later columns in the outer loop finds them
                                            // already empty. The bool result is not used here.
                                            ClearColumnValues(_DataModel, new WordDeleteEditModel
                                            {
                                                Coloums = aData.Coloums,
                                                EditState = EditState.Del,
                                                EditUUIDs = aData.EditUUIDs,
                                                TableIndex = aData.TableIndex,
                                                TargetState = aData.TargetState,
                                                Lhs = aData.Lhs,
                                                Rhs = aData.Rhs,
                                                NeedBackup = aData.NeedBackup
                                            });
                                            // The "__REF_DEL__" marker is recorded in place of an
                                            // empty value. The backup step receives it in the
                                            // column data list.
                                            _ColumnDatas.Add(new MColumnData(Editor.DalInterface.EditorDB.DPCShortSublinks.cname[_ColumnName], "__REF_DEL__"));
                                            break;
                                        case EditState.Ad:
                                            switch (aData.TargetState)
                                            {
                                                case TargetState.Left:
                                                    // Left prepends Rhs and Right appends it. For
                                                    // example, Rhs "x" on "ab" gives "xab" or "abx".
                                                    // A null stored value is treated as empty.
                                                    var _TempRhsValue = Convert.ToString(_DataModel.__GetValue(_ColumnName));
                                                    _DataModel.__SetValue(_ColumnName, string.Format("{0}{1}", aData.Rhs, _TempRhsValue));
                                                    _ColumnDatas.Add(new MColumnData(Editor.DalInterface.EditorDB.DPCShortSublinks.cname[_ColumnName], string.Format("{0}{1}", aData.Rhs, _TempRhsValue)));
                                                    break;
                                                case TargetState.Right:
                                                    var _TempLhsValue = Convert.ToString(_DataModel.__GetValue(_ColumnName));
                                                    _DataModel.__SetValue(_ColumnName, string.Format("{0}{1}", _TempLhsValue, aData.Rhs));
                                                    _ColumnDatas.Add(new MColumnData(Editor.DalInterface.EditorDB.DPCShortSublinks.cname[_ColumnName], string.Format("{0}{1}", _TempLhsValue, aData.Rhs)));
                                                    break;
                                            }
                                            break;
                                    }
                                }
                                break;
                        }
                    }
                    // When the key has MacCMSField set, last_time is also written as a timespan of
                    // the single timestamp taken before the loop. All rows in the edit share that
                    // value.
                    if (aKey.MacCMSField && !_ColumnDatas.Exists(x => x.ColCName == "last_time"))
                    {
                        _ColumnDatas.Add(new MColumnData("last_time", _UpdateTime.ToTimespan().ToString()));
                    }
                    if (_ColumnDatas.Count > 0)
                    {
                        foreach (var _ColumnData in _ColumnDatas)
                        {
                            // _UpdateColumns is one List shared by all parallel tasks, and it is
                            // grown here without a lock.
                            if (!_UpdateColumns.Contains(_ColumnData.ColCName))
                            {
                                _UpdateColumns.Add(_ColumnData.ColCName);
                            }
                        }
                        if (aData.NeedBackup)
                        {
                            // Backups are queued per slice and only become permanent through
                            // _GridAgent.Commit after the database commit.
                            _GridAgent.AddBackup(_DataSource, aData.TableIndex, _ColumnDatas, aKey.GridType);
                        }
                    }

                    // If the edit was cancelled or another slice already failed, this slice skips
                    // its write. Its edits to the in-memory models are discarded.
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    // The first failing update marks the whole edit as failed, which leads to the
                    // rollback after the loop. _TaskResult is a plain bool shared by all tasks.
                    if (!BDataBaseLoader.Update(_DBHelper.Conn, _UpdateColumns, _DataSource) && _TaskResult)
                    {
                        _TaskResult = false;
                        return;
                    }
                    if (_NeedRepeat || aData.NeedBackup)
                    {
                        foreach (var _DataModel in _DataSource)
                        {
                            // The dictionary is used as a set of distinct parent nodes. TryAdd
                            // ignores duplicates that come from several rows or slices.
                            _ParentDic.TryAdd(_DataModel.node_uuid, _DataModel.node_uuid);
                        }
                    }
                    // Both the counter and the progress value are updated without synchronization.
                    // For example, 250 of 1000 ids done gives a Schedule of 25.
                    _TaskCurrentCount += t.Count;
                    aComm.Schedule = ((double)_TaskCurrentCount / (double)_TaskTotalCount) * 100;
                });
                if (_NeedRepeat || aData.NeedBackup)
                {
                    // The duplicate check runs once, after every slice has finished, over all
                    // touched parents. A config value other than 0 turns it off.
                    if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                    {
                        RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                    }
                }
                // Cancellation or any failed slice discards every change made in this call.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The database commits first. Backups and tree status are then committed only
                // after the data is stored.
                _DBHelper.Commit();
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;

            }
            catch (Exception e)
            {
                // Any exception, including one thrown inside Parallel.ForEach, undoes the whole
                // transaction.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif
    }
}
