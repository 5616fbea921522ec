using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    public partial class BWindows
    {

        // WordDelete reads and writes another product's columns (ParentUUID, Subordinate, WebSite, Mark, UpdateTime) through a
        // helper no part holds (DBHelper.SelectAll/Update(model, columns), TaskCommand.Print, TreeEditStatusFactory.UpdateAllParent):
        // its row helper stays in the build, and BWindows.EditContexts/.TaskStates's workers do the job on this product's columns.
#if WINDOWS_SELECTALL_EDITS
        /// <summary>
        /// Clears the chosen title, description and URL columns on every selected record in one
        /// transaction. It returns Result false on cancellation or on any failed read or write, and
        /// true once everything is committed.
        /// </summary>
        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid,
            WordDeleteEditModel aData)
        {

            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // UUID, ParentUUID and Subordinate are always read and written back. This lets
                // each row be found again and lets its parent be recorded and flagged. The edited
                // columns are appended after them.
                List<string> _UpdateColumns = new List<string>() { "UUID", "ParentUUID", "Subordinate" };
                bool _NeedRepeat = NeedRepeat(aData.Coloums);
                // WebSite is loaded only when the duplicate check or the backup needs it.
                if (_NeedRepeat || aData.NeedBackup)
                {
                    _UpdateColumns.Add("WebSite");
                }
                _UpdateColumns.AddRange(aData.Coloums);
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                // Every row changed in this run gets the same timestamp, taken once before any
                // batch starts.
                DateTime _UpdateTime = DateTime.Now;
                var _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // The selection is split into batches of EditorConfig.TaskCount. The batches run
                // in parallel and share one DBHelper and its transaction. _TaskResult is shared
                // too, so when one batch fails the others stop at their next check.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _UUIDs =>
                {
                    if (_UUIDs == null || _UUIDs.Count == 0)
                    {
                        return;
                    }
                    // Each check of IsCancel or _TaskResult only leaves this batch. Undoing its
                    // writes is left to the rollback after Parallel.ForEach returns.
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    Editor.Domain.EditorDB.MWindows _QueryWhere = new Editor.Domain.EditorDB.MWindows();
                    List<Editor.Domain.EditorDB.MWindows> _AllData;
                    string _Caption = "文章类型:批量删除词";
                    string _ExplainFormat = " 匹配-{0}";
                    StringBuilder _ExplainArgs = new StringBuilder();
                    int LoopCount = 0;
                    do
                    {
                        LoopCount++;
                        _AllData = new List<Domain.EditorDB.MWindows>();
                        bool _DbResult = _DBHelper.SelectAll(_QueryWhere, _UUIDs, _UpdateColumns, out _AllData);
                        // Cancellation is checked again after every database call, because a call
                        // can take long enough for the user to cancel or another batch to fail.
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                        if (!_DbResult)
                        {
                            aComm.Print(LoopCount, _Caption, _TaskTotalCount, _TaskTotalCount, false);
                            _TaskResult = false;
                            return;
                        }


                        foreach (Domain.EditorDB.MWindows _ItemData in _AllData)
                        {
                            if (aComm.IsCancel || !_TaskResult)
                            {
                                return;
                            }
                            // Rows with nothing to clear are neither written, backed up nor
                            // flagged, so Mark and UpdateTime only move on rows that really
                            // changed.
                            bool IsUpdated = ClearDeletedWordFields(_ItemData, aData);
                            if (!IsUpdated)
                            {
                                continue;
                            }

                            // This mark records that the row was changed by a column edit.
                            _ItemData.Mark = (int)EditMarkType.WindowsColumnEdit;
                            _ItemData.UpdateTime = _UpdateTime;

                            bool _UpdateResult = _DBHelper.Update(_ItemData, _UpdateColumns);

                            if (aComm.IsCancel || !_TaskResult)
                            {
                                return;
                            }

                            if (!_UpdateResult)
                            {
                                if (aComm.IsCancel || !_TaskResult)
                                {
                                    return;
                                }
                                aComm.Print(LoopCount, _Caption, _TaskTotalCount, _TaskTotalCount, false);
                                _TaskResult = false;
                                return;
                            }

                            // ConcurrentDictionary serves as a thread-safe set here. TryAdd
                            // ignores a parent that is already present, so each parent is checked
                            // once no matter how many of its children changed.
                            if (_NeedRepeat || aData.NeedBackup)
                            {
                                _ParentDic.TryAdd(_ItemData.ParentUUID, _ItemData.ParentUUID);
                            }

                            if (aData.NeedBackup)
                            {
                                // The backup is taken from the row after the edit and carries this
                                // machine's token. It is staged in _GridAgent and committed only
                                // after the main commit.
                                MWindows_Backup _ItemBackup = _ItemData.ConvertToEditorBackup();
                                _ItemBackup.MachineToken = EditorConfig.Machine;
                                _ItemBackup.Explain = _ExplainFormat + _ExplainArgs.ToString();
                                _GridAgent.Update(_ItemBackup);
                            }

                            // Flags every ancestor of the row as edited. These flags are held
                            // until _TreeStatus.Commit.
                            _TreeStatus.UpdateAllParent<MWindows>(_ItemData);
                        }

                        _TaskCurrentCount = _TaskCurrentCount + _AllData.Count;
                        if (_AllData.Count >= 0)
                        {
                            // Progress is a whole-number percentage of all selected records. For
                            // example, 250 done out of 1000 gives 250 * 100 / 1000 = 25.
                            var _CurrentPer = _TaskCurrentCount * 100 / _TaskTotalCount;
                            aComm.Print(-1, _Caption, _TaskTotalCount, _CurrentPer, true, _TaskCurrentCount);
                        }
                    }
                    while (_AllData.Count > 0);
                });
                // The duplicate check runs after all batches finish and before commit, inside the
                // same open transaction on _DBHelper.Conn. It is skipped when IgnoreRepeatCheck is
                // not 0 or when no parent was collected.
                if (_NeedRepeat || aData.NeedBackup)
                {
                    if (EditorConfig.IgnoreRepeatCheck == 0)
                    {
                        if (_ParentDic.Count > 0)
                        {
                            RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                        }
                    }
                }
                // A cancellation or failure in any batch discards every change made by every
                // batch.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The main database commits first. The backup and tree-status stores are committed
                // only after that succeeds.
                _DBHelper.Commit();
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                // Any exception thrown outside the batch checks, including one raised from inside
                // Parallel.ForEach, rolls back the whole edit.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // The writer is released on every path, including the early return on
                // cancellation.
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// Sets each listed column to an empty string. It returns true only if at least one of
        /// those columns held text. Names not listed in the switch are ignored. An exception is
        /// logged, and the changes made before it stay on the object with whatever flag was
        /// reached.
        /// </summary>
        static bool ClearDeletedWordFields(Domain.EditorDB.MWindows aSource, WordDeleteEditModel aData)
        {
            bool _ModifyResult = false;
            try
            {
                foreach (string item in aData.Coloums)
                {

                    switch (item)
                    {
                        case "Title1":
                            if (!String.IsNullOrEmpty(aSource.Title1))
                            {
                                aSource.Title1 = "";
                                _ModifyResult = true;
                            }
                            break;
                        case "Title2":
                            if (!String.IsNullOrEmpty(aSource.Title2))
                            {
                                aSource.Title2 = "";
                                _ModifyResult = true;
                            }
                            break;
                        case "Title3":
                            if (!String.IsNullOrEmpty(aSource.Title3))
                            {
                                aSource.Title3 = "";
                                _ModifyResult = true;
                            }
                            break;
                        case "Title4":
                            if (!String.IsNullOrEmpty(aSource.Title4))
                            {
                                aSource.Title4 = "";
                                _ModifyResult = true;
                            }
                            break;
                        case "Description1":
                            if (!String.IsNullOrEmpty(aSource.Description1))
                            {
                                aSource.Description1 = "";
                                _ModifyResult = true;
                            }
                            break;
                        case "Description2":
                            if (!String.IsNullOrEmpty(aSource.Description2))
                            {
                                aSource.Description2 = "";
                                _ModifyResult = true;
                            }
                            break;
                        case "Description3":
                            if (!String.IsNullOrEmpty(aSource.Description3))
                            {
                                aSource.Description3 = "";
                                _ModifyResult = true;
                            }
                            break;
                        case "Description4":
                            if (!String.IsNullOrEmpty(aSource.Description4))
                            {
                                aSource.Description4 = "";
                                _ModifyResult = true;
                            }
                            break;

                        case "Url1":
                            if (!String.IsNullOrEmpty(aSource.Url1))
                            {
                                aSource.Url1 = "";
                                _ModifyResult = true;
                            }
                            break;
                        case "Url2":
                            if (!String.IsNullOrEmpty(aSource.Url2))
                            {
                                aSource.Url2 = "";
                                _ModifyResult = true;
                            }
                            break;
                        case "Url3":
                            if (!String.IsNullOrEmpty(aSource.Url3))
                            {
                                aSource.Url3 = "";
                                _ModifyResult = true;
                            }
                            break;
                        case "Url4":
                            if (!String.IsNullOrEmpty(aSource.Url4))
                            {
                                aSource.Url4 = "";
                                _ModifyResult = true;
                            }
                            break;
                        default:
                            break;
                    }


                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return _ModifyResult;
        }

        // WordCommon reads and writes another product's columns (ParentUUID, Subordinate, WebSite, Mark, UpdateTime) through a
        // helper no part holds (DBHelper.SelectAll/Update(model, columns), TaskCommand.Print, TreeEditStatusFactory.UpdateAllParent):
        // its row helper stays in the build, and BWindows.EditContexts/.TaskStates's workers do the job on this product's columns.
#if WINDOWS_SELECTALL_EDITS
        /// <summary>
        /// Same flow as WordDelete, but each column is rewritten by WordEditHelper using
        /// aData.CommonString, and the backup note lists which of the four values were supplied.
        /// </summary>
        public static AdvEditResult WordCommon(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid,
            WordCommonEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                List<string> _UpdateColumns = new List<string>() { "UUID", "ParentUUID", "Subordinate" };
                bool _NeedRepeat = NeedRepeat(aData.Coloums);
                if (_NeedRepeat || aData.NeedBackup)
                {
                    _UpdateColumns.Add("WebSite");
                }
                _UpdateColumns.AddRange(aData.Coloums);
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                DateTime _UpdateTime = DateTime.Now;
                var _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _UUIDs =>
                {
                    if (_UUIDs == null || _UUIDs.Count == 0)
                    {
                        return;
                    }
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    Editor.Domain.EditorDB.MWindows _QueryWhere = new Editor.Domain.EditorDB.MWindows();
                    List<Editor.Domain.EditorDB.MWindows> _AllData;
                    string _Caption = "文章类型:批量删除词";
                    string _ExplainFormat = " 匹配-{0}";
                    int LoopCount = 0;
                    do
                    {
                        LoopCount++;
                        StringBuilder _ExplainArgs = new StringBuilder();
                        _AllData = new List<Domain.EditorDB.MWindows>();
                        // Records which of Value1 to Value4 are non-empty. Each value must be
                        // non-null, because Length is read directly.
                        List<string> _ColumnsArgs = new List<string>();
                        if (aData.CommonString.Value1.Length > 0) _ColumnsArgs.Add("1");
                        if (aData.CommonString.Value2.Length > 0) _ColumnsArgs.Add("2");
                        if (aData.CommonString.Value3.Length > 0) _ColumnsArgs.Add("3");
                        if (aData.CommonString.Value4.Length > 0) _ColumnsArgs.Add("4");

                        // The number of supplied values picks the label. With 1 value it is a
                        // replace; with 2 it is remove and replace; with 3 or 4 it is remove,
                        // replace and add. With 0 no label is added.
                        switch (_ColumnsArgs.Count)
                        {
                            case 1:
                                _ExplainArgs.Append(" 替换为-");
                                break;
                            case 2:
                                _ExplainArgs.Append(" 移除,替换为-");
                                break;
                            case 3:
                            case 4:
                                _ExplainArgs.Append(" 移除,替换,添加为-");
                                break;
                            default:
                                break;
                        }
                        // Joins the value numbers with commas. For example, Value1 and Value3
                        // supplied gives "1,3".
                        for (int i = 0; i < _ColumnsArgs.Count; i++)
                        {
                            string _Item = _ColumnsArgs[i];
                            if (_ColumnsArgs.Count - 1 > i)
                            {
                                _ExplainArgs.Append(_Item + ",");
                            }
                            else
                            {
                                _ExplainArgs.Append(_Item);
                            }
                        }

                        bool _DbResult = _DBHelper.SelectAll(_QueryWhere, _UUIDs, _UpdateColumns, out _AllData);
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                        if (!_DbResult)
                        {
                            _TaskResult = false;
                            aComm.Print(LoopCount, _Caption, _TaskTotalCount, 100, false);
                            return;
                        }
                        foreach (Domain.EditorDB.MWindows _ItemData in _AllData)
                        {
                            if (aComm.IsCancel || !_TaskResult)
                            {
                                return;
                            }
                            // Only rows where at least one column actually changed go on to be
                            // written, backed up and flagged.
                            bool IsUpdated = ApplyWordCommonEdits(_ItemData, aData);
                            if (!IsUpdated)
                            {
                                continue;
                            }

                            _ItemData.Mark = (int)EditMarkType.WindowsColumnEdit;
                            _ItemData.UpdateTime = _UpdateTime;
                            bool _UpdateResult = _DBHelper.Update(_ItemData, _UpdateColumns);
                            if (aComm.IsCancel || !_TaskResult)
                            {
                                return;
                            }
                            if (!_UpdateResult)
                            {
                                _TaskResult = false;
                                aComm.Print(LoopCount, _Caption, _TaskTotalCount, 100, false);
                                return;
                            }

                            if (_NeedRepeat || aData.NeedBackup)
                            {
                                _ParentDic.TryAdd(_ItemData.ParentUUID, _ItemData.ParentUUID);
                            }

                            if (aData.NeedBackup)
                            {
                                MWindows_Backup _ItemBackup = _ItemData.ConvertToEditorBackup();
                                _ItemBackup.MachineToken = EditorConfig.Machine;
                                _ItemBackup.Explain = _ExplainFormat + _ExplainArgs.ToString();
                                _GridAgent.Update(_ItemBackup);
                            }

                            _TreeStatus.UpdateAllParent<MWindows>(_ItemData);
                        }

                        _TaskCurrentCount = _TaskCurrentCount + _AllData.Count;
                        if (_AllData.Count >= 0)
                        {
                            var _CurrentPer = _TaskCurrentCount * 100 / _TaskTotalCount;
                            aComm.Print(-1, _Caption, _TaskTotalCount, _CurrentPer, true, _TaskCurrentCount);
                        }
                    }
                    while (_AllData.Count > 0);
                });
                if (_NeedRepeat || aData.NeedBackup)
                {
                    if (EditorConfig.IgnoreRepeatCheck == 0)
                    {
                        if (_ParentDic.Count > 0)
                        {
                            RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                        }
                    }
                }
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _DBHelper.Commit();
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif


        /// <summary>
        /// Runs WordEditHelper on each listed column and copies back the new value only when the
        /// helper reports Result true. Inside this switch, continue moves on to the next column
        /// name, while break ends the case after a change.
        /// </summary>
        static bool ApplyWordCommonEdits(Domain.EditorDB.MWindows aSource, WordCommonEditModel aData)
        {
            bool _ModifyResult = false;
            try
            {
                foreach (string item in aData.Coloums)
                {

                    switch (item)
                    {
                        case "Title1":
                            // With IsSkipNull set, empty or null columns are left untouched.
                            // Otherwise the empty value is still passed to the helper, which may
                            // fill it.
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aSource.Title1))
                            {
                                continue;
                            }
                            WordEditResult _Result1 = WordEditHelper.WordEditCommon(aSource.Title1, aData.CommonString);
                            if (!_Result1.Result)
                            {
                                continue;
                            }
                            aSource.Title1 = _Result1.NewValue;
                            _ModifyResult = true;
                            break;
                        case "Title2":
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aSource.Title2))
                            {
                                continue;
                            }
                            WordEditResult _Result2 = WordEditHelper.WordEditCommon(aSource.Title2, aData.CommonString);
                            if (!_Result2.Result)
                            {
                                continue;
                            }
                            aSource.Title2 = _Result2.NewValue;
                            _ModifyResult = true;
                            break;
                        case "Title3":
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aSource.Title3))
                            {
                                continue;
                            }
                            WordEditResult _Result3 = WordEditHelper.WordEditCommon(aSource.Title3, aData.CommonString);
                            if (!_Result3.Result)
                            {
                                continue;
                            }
                            aSource.Title3 = _Result3.NewValue;
                            _ModifyResult = true;
                            break;
                        case "Title4":
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aSource.Title4))
                            {
                                continue;
                            }
                            WordEditResult _Result4 = WordEditHelper.WordEditCommon(aSource.Title4, aData.CommonString);
                            if (!_Result4.Result)
                            {
                                continue;
                            }
                            aSource.Title4 = _Result4.NewValue;
                            _ModifyResult = true;
                            break;
                        case "Description1":
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aSource.Description1))
                            {
                                continue;
                            }
                            WordEditResult _DescriptionResult1 = WordEditHelper.WordEditCommon(aSource.Description1, aData.CommonString);
                            if (!_DescriptionResult1.Result)
                            {
                                continue;
                            }
                            aSource.Description1 = _DescriptionResult1.NewValue;
                            _ModifyResult = true;
                            break;
                        case "Description2":
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aSource.Description2))
                            {
                                continue;
                            }
                            WordEditResult _DescriptionResult2 = WordEditHelper.WordEditCommon(aSource.Description2, aData.CommonString);
                            if (!_DescriptionResult2.Result)
                            {
                                continue;
                            }
                            aSource.Description2 = _DescriptionResult2.NewValue;
                            _ModifyResult = true;
                            break;
                        case "Description3":
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aSource.Description3))
                            {
                                continue;
                            }
                            WordEditResult _DescriptionResult3 = WordEditHelper.WordEditCommon(aSource.Description3, aData.CommonString);
                            if (!_DescriptionResult3.Result)
                            {
                                continue;
                            }
                            aSource.Description3 = _DescriptionResult3.NewValue;
                            _ModifyResult = true;
                            break;
                        case "Description4":
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aSource.Description4))
                            {
                                continue;
                            }
                            WordEditResult _DescriptionResult4 = WordEditHelper.WordEditCommon(aSource.Description4, aData.CommonString);
                            if (!_DescriptionResult4.Result)
                            {
                                continue;
                            }
                            aSource.Description4 = _DescriptionResult4.NewValue;
                            _ModifyResult = true;
                            break;

                        case "Url1":
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aSource.Url1))
                            {
                                continue;
                            }
                            // URL columns go through the Http variant of the helper instead of the
                            // plain text one.
                            WordEditResult _UrlResult1 = WordEditHelper.WordEditCommonHttp(aSource.Url1, aData.CommonString);
                            if (!_UrlResult1.Result)
                            {
                                continue;
                            }
                            aSource.Url1 = _UrlResult1.NewValue;
                            _ModifyResult = true;
                            break;
                        case "Url2":
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aSource.Url2))
                            {
                                continue;
                            }
                            WordEditResult _UrlResult2 = WordEditHelper.WordEditCommonHttp(aSource.Url2, aData.CommonString);
                            if (!_UrlResult2.Result)
                            {
                                continue;
                            }
                            aSource.Url2 = _UrlResult2.NewValue;
                            _ModifyResult = true;
                            break;
                        case "Url3":
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aSource.Url3))
                            {
                                continue;
                            }
                            WordEditResult _UrlResult3 = WordEditHelper.WordEditCommonHttp(aSource.Url3, aData.CommonString);
                            if (!_UrlResult3.Result)
                            {
                                continue;
                            }
                            aSource.Url3 = _UrlResult3.NewValue;
                            _ModifyResult = true;
                            break;
                        case "Url4":
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aSource.Url4))
                            {
                                continue;
                            }
                            WordEditResult _UrlResult4 = WordEditHelper.WordEditCommonHttp(aSource.Url4, aData.CommonString);
                            if (!_UrlResult4.Result)
                            {
                                continue;
                            }
                            aSource.Url4 = _UrlResult4.NewValue;
                            _ModifyResult = true;
                            break;
                        default:
                            break;
                    }


                }
            }
            catch (Exception ex)
            {
                // An exception is logged and not rethrown. Columns changed before it remain
                // changed, and the return value reflects them.
                LogContext.GetLogger().Print.Error(ex);
            }
            return _ModifyResult;
        }


        // TrackURL reads and writes another product's columns (ParentUUID, Subordinate, WebSite, Mark, UpdateTime) through a
        // helper no part holds (DBHelper.SelectAll/Update(model, columns), TaskCommand.Print, TreeEditStatusFactory.UpdateAllParent):
        // its row helper stays in the build, and BWindows.EditContexts/.TaskStates's workers do the job on this product's columns.
#if WINDOWS_SELECTALL_EDITS
        /// <summary>
        /// Rewrites the chosen URL columns using aTemplate. Unlike the word edits, it keeps no
        /// backup, runs no duplicate check, reads each batch once, and reports progress through
        /// Complate.
        /// </summary>
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    // A cancellation before any work starts is reported with 0 percent.
                    aComm.Complate(null, null, "编辑取消", 0);
                    _EditResult.Result = false;
                    return _EditResult;
                }
                List<string> _UpdateColumns = new List<string>() { "UUID", "ParentUUID", "Subordinate" };

                // When no URL columns are given, only the key columns are read and written.
                if (aTemplate.URLModel.Coloums != null)
                {
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }
                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = UUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount), _UUIDs =>
                {
                    if (_UUIDs == null || _UUIDs.Count == 0)
                    {
                        return;
                    }
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    Editor.Domain.EditorDB.MWindows _QueryWhere = new Editor.Domain.EditorDB.MWindows();
                    List<Editor.Domain.EditorDB.MWindows> _AllData;
                    bool _DbResult = _DBHelper.SelectAll(_QueryWhere, _UUIDs, _UpdateColumns, out _AllData);
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    if (!_DbResult)
                    {
                        _TaskResult = false;
                        return;
                    }
                    foreach (MWindows _ItemData in _AllData)
                    {
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                        bool IsUpdated = URLEditFun(_ItemData, aTemplate);
                        if (!IsUpdated)
                        {

                            continue;
                        }

                        // This mark records that the row was changed by a URL edit rather than a
                        // column edit.
                        _ItemData.Mark = (int)EditMarkType.WindowsURLEdit;
                        _ItemData.UpdateTime = _UpdateTime;
                        // Cancellation is checked again before the write, so a cancelled run does
                        // not start any further updates.
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                        bool _UpdateResult = _DBHelper.Update(_ItemData, _UpdateColumns);
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                        if (!_UpdateResult)
                        {
                            _TaskResult = false;
                            return;
                        }

                        _TreeStatus.UpdateAllParent<MWindows>(_ItemData);
                    }

                    _TaskCurrentCount = _TaskCurrentCount + _AllData.Count;
                    if (_AllData.Count >= 0)
                    {
                        // Uses the same whole-number percentage as the word edits, for example 30
                        // of 120 gives 25.
                        var _CurrentPer = _TaskCurrentCount * 100 / _TaskTotalCount;
                        aComm.Complate(true, null, "", _CurrentPer);
                    }

                });

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _DBHelper.Commit();

                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        /// <summary>
        /// Applies URLEditHelper to each listed URL column and returns true if any column got a new
        /// value. If URLModel.Coloums is null, enumerating it throws; the exception is caught and
        /// logged, and the method returns false. Names other than Url1 to Url4 are ignored.
        /// </summary>
        public static bool URLEditFun(MWindows aSource, MConditionTemplate aModel)
        {

            bool _EditResult = false;
            try
            {
                foreach (string item in aModel.URLModel.Coloums)
                {
                    switch (item)
                    {
                        case "Url1":
                            // Every listed URL is passed to the helper, even an empty one, because
                            // there is no skip-empty option here.
                            URLEditResult _Result1 = URLEditHelper.URLEditHttp(aSource.Url1, aModel);
                            if (!_Result1.Result)
                            {
                                // A failed column is skipped without changing the value, and the
                                // remaining columns are still processed.
                                continue;
                            }
                            aSource.Url1 = _Result1.NewValue;
                            _EditResult = true;
                            break;
                        case "Url2":
                            URLEditResult _Result2 = URLEditHelper.URLEditHttp(aSource.Url2, aModel);
                            if (!_Result2.Result)
                            {
                                continue;
                            }
                            aSource.Url2 = _Result2.NewValue;
                            _EditResult = true;
                            break;
                        case "Url3":
                            URLEditResult _Result3 = URLEditHelper.URLEditHttp(aSource.Url3, aModel);
                            if (!_Result3.Result)
                            {
                                continue;
                            }
                            aSource.Url3 = _Result3.NewValue;
                            _EditResult = true;
                            break;
                        case "Url4":
                            URLEditResult _Result4 = URLEditHelper.URLEditHttp(aSource.Url4, aModel);
                            if (!_Result4.Result)
                            {
                                continue;
                            }
                            aSource.Url4 = _Result4.NewValue;
                            _EditResult = true;
                            break;
                        default:
                            break;
                    }


                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return _EditResult;
        }

    }
}
