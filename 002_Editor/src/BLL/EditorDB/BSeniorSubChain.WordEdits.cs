using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using System.Data.SQLite;
using System.Data.Common;
using log4net;


namespace Editor.BLL.EditorDB
{
    public partial class BSeniorSubChain
    {
        /// <summary>
        /// 在选定列中替换文字
        /// </summary>
        /// <param name="_Data"></param>
        /// <param name="_Replace"></param>
        /// <param name="aData"></param>
        /// <returns>是否有改动</returns>
        static bool WordReplace(MSeniorSubChain _Data, System.Text.RegularExpressions.Regex _Replace, WordReplaceEditModel aData)
        {
            // Returns true when at least one selected column was changed on _Data. The caller
            // decides whether to save the record.
            bool _IsChange = false;
            _Replace.ToString();
            var _ReplaceString = aData.ReplaceString;
            try
            {
                // Column names are matched exactly and case-sensitively. Unknown names fall
                // through the switch and change nothing.
                foreach (var _Item in aData.Coloums)
                {
                    // Null column names are ignored rather than throwing.
                    if (_Item == null) { continue; }
                    switch (_Item)
                    {
                        case "Title":
                            {
                                var _Result = WordEditHelper.WordEditReplace(_Data.Title, _ReplaceString, _Replace);
                                if (_Result.Result)
                                {
                                    _Data.Title = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                        case "DescText":
                            {
                                var _Result = WordEditHelper.WordEditReplace(_Data.DescText, _ReplaceString, _Replace);
                                if (_Result.Result)
                                {
                                    _Data.DescText = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                        case "ShowUrl":
                            {
                                var _Result = WordEditHelper.WordEditReplace(_Data.ShowUrl, _ReplaceString, _Replace);
                                if (_Result.Result)
                                {
                                    _Data.ShowUrl = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                        case "TargetUrl":
                            {
                                // Target URL fields use the Http variant of the replace helper.
                                // The other text fields use the plain variant.
                                var _Result = WordEditHelper.WordEditReplaceHttp(_Data.TargetUrl, _ReplaceString, _Replace);
                                if (_Result.Result)
                                {
                                    _Data.TargetUrl = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                        case "H11":
                            {
                                var _Result = WordEditHelper.WordEditReplace(_Data.H11, _ReplaceString, _Replace);
                                if (_Result.Result)
                                {
                                    _Data.H11 = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                        case "Text1":
                            {
                                var _Result = WordEditHelper.WordEditReplace(_Data.Text1, _ReplaceString, _Replace);
                                if (_Result.Result)
                                {
                                    _Data.Text1 = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                        case "Target1":
                            {
                                var _Result = WordEditHelper.WordEditReplaceHttp(_Data.Target1, _ReplaceString, _Replace);
                                if (_Result.Result)
                                {
                                    _Data.Target1 = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                        case "H21":
                            {
                                var _Result = WordEditHelper.WordEditReplace(_Data.H21, _ReplaceString, _Replace);
                                if (_Result.Result)
                                {
                                    _Data.H21 = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                        case "Text2":
                            {
                                var _Result = WordEditHelper.WordEditReplace(_Data.Text2, _ReplaceString, _Replace);
                                if (_Result.Result)
                                {
                                    _Data.Text2 = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                        case "Target2":
                            {
                                var _Result = WordEditHelper.WordEditReplaceHttp(_Data.Target2, _ReplaceString, _Replace);
                                if (_Result.Result)
                                {
                                    _Data.Target2 = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                        case "H31":
                            {
                                var _Result = WordEditHelper.WordEditReplace(_Data.H31, _ReplaceString, _Replace);
                                if (_Result.Result)
                                {
                                    _Data.H31 = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                        case "Text3":
                            {
                                var _Result = WordEditHelper.WordEditReplace(_Data.Text3, _ReplaceString, _Replace);
                                if (_Result.Result)
                                {
                                    _Data.Text3 = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                        case "Target3":
                            {
                                var _Result = WordEditHelper.WordEditReplaceHttp(_Data.Target3, _ReplaceString, _Replace);
                                if (_Result.Result)
                                {
                                    _Data.Target3 = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return _IsChange;
        }
#if SUBCHAIN_UPDATEUID_DALBASE // UpdateUid/UpdateTime/UpdateBatch and MediaUuid columns through DalBase<DSeniorSubChain>.Instance, TreeStatus.Edited buffers: no part holds them; nothing calls these entries
        /// <summary>
        /// Applies an insert edit to every selected record inside one database transaction and
        /// returns Result true only when the whole batch is committed. The transaction is opened
        /// before the try block, so the finally block releases the writer on every path, including
        /// an early return on cancel.
        /// </summary>
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordInsertEditModel aData)
        {
            var _DBHelper = new Factory.DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new Factory.GridIndexFactory(aKey);
            var _TreeStatus = new Factory.TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                // A cancel raised before any work starts returns false before any record has been
                // read or changed.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The three audit columns are always written, followed by every selected column. A
                // selected column is written even when its value did not change, or when it was
                // skipped because it was empty.
                List<string> _UpdateColumns = new List<string>();
                _UpdateColumns.AddRange(new string[] { "UpdateUid", "UpdateTime", "UpdateBatch" });
                _UpdateColumns.AddRange(aData.Coloums);
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // The selected ids are split into chunks of EditorConfig.TaskCount, and the chunks
                // run concurrently. All chunks share the same _DBHelper, so every read and write
                // below goes through the one open transaction.
                Parallel.ForEach(Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, Editor.Domain.Config.EditorConfig.TaskCount), (_TaskWordQuery) =>
                {
                    foreach (var _TaskWord in _TaskWordQuery)
                    {
                        // On cancel, the remaining ids in a chunk are passed over one by one
                        // rather than breaking out, so Parallel.ForEach finishes normally and the
                        // rollback below decides the outcome.
                        if (aComm.IsCancel || !_TaskResult) { continue; }
                        MSeniorSubChain _Data = DalBase<DSeniorSubChain>.Instance.GetModel(_TaskWord, false, _DBHelper);
                        // An id with no matching row is skipped and does not advance the progress
                        // count, so progress can end below the total.
                        if (_Data == null) { continue; }
                        foreach (var _Item in aData.Coloums)
                        {
                            switch (_Item)
                            {
                                case "Title":
                                    {
                                        // Inside the switch, continue moves on to the next
                                        // selected column and leaves this field unchanged. With
                                        // IsSkipNull set, both null and empty values are left as
                                        // they are.
                                        if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.Title)) { continue; }
                                        var _Result = WordEditHelper.WordEditInsert(_Data.Title, aData.InsertString, aData.Post);
                                        if (_Result.Result)
                                        {
                                            _Data.Title = _Result.NewValue;
                                        }
                                    }
                                    break;
                                case "DescText":
                                    {
                                        if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.DescText)) { continue; }
                                        var _Result = WordEditHelper.WordEditInsert(_Data.DescText, aData.InsertString, aData.Post);
                                        if (_Result.Result)
                                        {
                                            _Data.DescText = _Result.NewValue;
                                        }
                                    }
                                    break;
                                case "ShowUrl":
                                    {
                                        if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.ShowUrl)) { continue; }
                                        var _Result = WordEditHelper.WordEditInsert(_Data.ShowUrl, aData.InsertString, aData.Post);
                                        if (_Result.Result)
                                        {
                                            _Data.ShowUrl = _Result.NewValue;
                                        }
                                    }
                                    break;
                                case "TargetUrl":
                                    {
                                        if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.TargetUrl)) { continue; }
                                        // Target URL fields go through the Http variant of the
                                        // insert helper. The other text fields use the plain
                                        // variant.
                                        var _Result = WordEditHelper.WordEditInsertHttp(_Data.TargetUrl, aData.InsertString, aData.Post);
                                        if (_Result.Result)
                                        {
                                            _Data.TargetUrl = _Result.NewValue;
                                        }
                                    }
                                    break;
                                case "H11":
                                    {
                                        if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.H11)) { continue; }
                                        var _Result = WordEditHelper.WordEditInsert(_Data.H11, aData.InsertString, aData.Post);
                                        if (_Result.Result)
                                        {
                                            _Data.H11 = _Result.NewValue;
                                        }
                                    }
                                    break;
                                case "Text1":
                                    {
                                        if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.Text1)) { continue; }
                                        var _Result = WordEditHelper.WordEditInsert(_Data.Text1, aData.InsertString, aData.Post);
                                        if (_Result.Result)
                                        {
                                            _Data.Text1 = _Result.NewValue;
                                        }
                                    }
                                    break;
                                case "Target1":
                                    {
                                        if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.Target1)) { continue; }
                                        var _Result = WordEditHelper.WordEditInsertHttp(_Data.Target1, aData.InsertString, aData.Post);
                                        if (_Result.Result)
                                        {
                                            _Data.Target1 = _Result.NewValue;
                                        }
                                    }
                                    break;
                                case "H21":
                                    {
                                        if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.H21)) { continue; }
                                        var _Result = WordEditHelper.WordEditInsert(_Data.H21, aData.InsertString, aData.Post);
                                        if (_Result.Result)
                                        {
                                            _Data.H21 = _Result.NewValue;
                                        }
                                    }
                                    break;
                                case "Text2":
                                    {
                                        if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.Text2)) { continue; }
                                        var _Result = WordEditHelper.WordEditInsert(_Data.Text2, aData.InsertString, aData.Post);
                                        if (_Result.Result)
                                        {
                                            _Data.Text2 = _Result.NewValue;
                                        }
                                    }
                                    break;
                                case "Target2":
                                    {
                                        if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.Target2)) { continue; }
                                        var _Result = WordEditHelper.WordEditInsertHttp(_Data.Target2, aData.InsertString, aData.Post);
                                        if (_Result.Result)
                                        {
                                            _Data.Target2 = _Result.NewValue;
                                        }
                                    }
                                    break;
                                case "H31":
                                    {
                                        if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.H31)) { continue; }
                                        var _Result = WordEditHelper.WordEditInsert(_Data.H31, aData.InsertString, aData.Post);
                                        if (_Result.Result)
                                        {
                                            _Data.H31 = _Result.NewValue;
                                        }
                                    }
                                    break;
                                case "Text3":
                                    {
                                        if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.Text3)) { continue; }
                                        var _Result = WordEditHelper.WordEditInsert(_Data.Text3, aData.InsertString, aData.Post);
                                        if (_Result.Result)
                                        {
                                            _Data.Text3 = _Result.NewValue;
                                        }
                                    }
                                    break;
                                case "Target3":
                                    {
                                        if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.Target3)) { continue; }
                                        var _Result = WordEditHelper.WordEditInsertHttp(_Data.Target3, aData.InsertString, aData.Post);
                                        if (_Result.Result)
                                        {
                                            _Data.Target3 = _Result.NewValue;
                                        }
                                    }
                                    break;
                            }
                        }
                        // The backup entry is recorded per row before the row is written. It is
                        // made permanent only by _GridAgent.Commit after the database commit
                        // succeeds.
                        if (aData.NeedBackup)
                        {
                            _GridAgent.Edit(_Data.Uuid, _Data.MediaUuid);
                        }
                        DalBase<DSeniorSubChain>.Instance.Edit(_Data, _UpdateColumns, _DBHelper);
                        // The edited row is marked Edited, and the status change is propagated to
                        // its parents with false and to its children with true. These are
                        // buffered, and they reach storage only through _TreeStatus.Commit.
                        _TreeStatus.EditBuffer(_Data.Uuid, TreeStatus.Edited);
                        _TreeStatus.UpdateAllParentStatusBuffer(false, _Data);
                        _TreeStatus.UpdateAllChildStatusBuffer(true, _Data);
                        // Chunks finish in any order, so the shared counter is advanced with
                        // Interlocked to keep the reported progress exact.
                        aComm.Update(_TaskTotalCount, Interlocked.Increment(ref _TaskCurrentCount), null);
                    }
                });
                // This is checked after all chunks have finished. A cancel at any point discards
                // every row written so far, so a partially completed batch never stays in the
                // database.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The database is committed first, then the backup, then the tree status. If the
                // database commit throws, the catch rolls back and neither buffer is committed.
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
                App.Logging.LogContext.GetLogger().Print.Error(ex);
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
        /// 在选定列中插入文字
        /// </summary>
        /// <param name="_Data"></param>
        /// <param name="aData"></param>
        /// <returns>是否有改动</returns>
        static bool WordInsert(MSeniorSubChain _Data, WordInsertEditModel aData)
        {
            // Returns true when at least one selected column received inserted text. Exceptions
            // are logged and swallowed, and fields changed before a failure keep their new values.
            bool _IsChange = false;
            try
            {
                foreach (var _Item in aData.Coloums)
                {
                    if (_Item == null) { continue; }
                    switch (_Item)
                    {
                        case "Title":
                            {
                                // With IsSkipNull set, a null or empty field is left untouched,
                                // and continue moves on to the next column.
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.Title)) { continue; }
                                var _Result = WordEditHelper.WordEditInsert(_Data.Title, aData.InsertString, aData.Post);
                                if (_Result.Result)
                                {
                                    _Data.Title = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                        case "DescText":
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.DescText)) { continue; }
                                var _Result = WordEditHelper.WordEditInsert(_Data.DescText, aData.InsertString, aData.Post);
                                if (_Result.Result)
                                {
                                    _Data.DescText = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                        case "ShowUrl":
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.ShowUrl)) { continue; }
                                var _Result = WordEditHelper.WordEditInsert(_Data.ShowUrl, aData.InsertString, aData.Post);
                                if (_Result.Result)
                                {
                                    _Data.ShowUrl = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                        case "TargetUrl":
                            {
                                // Target URL fields use the Http variant of the insert helper.
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.TargetUrl)) { continue; }
                                var _Result = WordEditHelper.WordEditInsertHttp(_Data.TargetUrl, aData.InsertString, aData.Post);
                                if (_Result.Result)
                                {
                                    _Data.TargetUrl = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                        case "H11":
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.H11)) { continue; }
                                var _Result = WordEditHelper.WordEditInsert(_Data.H11, aData.InsertString, aData.Post);
                                if (_Result.Result)
                                {
                                    _Data.H11 = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                        case "Text1":
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.Text1)) { continue; }
                                var _Result = WordEditHelper.WordEditInsert(_Data.Text1, aData.InsertString, aData.Post);
                                if (_Result.Result)
                                {
                                    _Data.Text1 = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                        case "Target1":
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.Target1)) { continue; }
                                var _Result = WordEditHelper.WordEditInsertHttp(_Data.Target1, aData.InsertString, aData.Post);
                                if (_Result.Result)
                                {
                                    _Data.Target1 = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                        case "H21":
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.H21)) { continue; }
                                var _Result = WordEditHelper.WordEditInsert(_Data.H21, aData.InsertString, aData.Post);
                                if (_Result.Result)
                                {
                                    _Data.H21 = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                        case "Text2":
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.Text2)) { continue; }
                                var _Result = WordEditHelper.WordEditInsert(_Data.Text2, aData.InsertString, aData.Post);
                                if (_Result.Result)
                                {
                                    _Data.Text2 = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                        case "Target2":
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.Target2)) { continue; }
                                var _Result = WordEditHelper.WordEditInsertHttp(_Data.Target2, aData.InsertString, aData.Post);
                                if (_Result.Result)
                                {
                                    _Data.Target2 = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                        case "H31":
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.H31)) { continue; }
                                var _Result = WordEditHelper.WordEditInsert(_Data.H31, aData.InsertString, aData.Post);
                                if (_Result.Result)
                                {
                                    _Data.H31 = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                        case "Text3":
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.Text3)) { continue; }
                                var _Result = WordEditHelper.WordEditInsert(_Data.Text3, aData.InsertString, aData.Post);
                                if (_Result.Result)
                                {
                                    _Data.Text3 = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                        case "Target3":
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(_Data.Target3)) { continue; }
                                var _Result = WordEditHelper.WordEditInsertHttp(_Data.Target3, aData.InsertString, aData.Post);
                                if (_Result.Result)
                                {
                                    _Data.Target3 = _Result.NewValue;
                                    _IsChange = true;
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return _IsChange;
        }
#if SUBCHAIN_UPDATEUID_DALBASE // UpdateUid/UpdateTime/UpdateBatch and MediaUuid columns through DalBase<DSeniorSubChain>.Instance, TreeStatus.Edited buffers: no part holds them; nothing calls these entries
        /// <summary>
        /// Clears the selected columns on every selected record inside one transaction.
        /// Cancellation, rollback, backup and tree-status handling follow the same order as
        /// WordInsert.
        /// </summary>
        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordDeleteEditModel aData)
        {
            var _DBHelper = new Factory.DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new Factory.GridIndexFactory(aKey);
            var _TreeStatus = new Factory.TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The three audit columns are always written, plus every selected column, so each
                // cleared column is written back as null.
                List<string> _UpdateColumns = new List<string>();
                _UpdateColumns.AddRange(new string[] { "UpdateUid", "UpdateTime", "UpdateBatch" });
                _UpdateColumns.AddRange(aData.Coloums);
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // The chunks run concurrently over the shared _DBHelper and its single open
                // transaction.
                Parallel.ForEach(Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, Editor.Domain.Config.EditorConfig.TaskCount), (_TaskWordQuery) =>
                {
                    foreach (var _TaskWord in _TaskWordQuery)
                    {
                        // On cancel, the rest of the chunk is skipped so the loop ends normally,
                        // and the check after the loop rolls everything back.
                        if (aComm.IsCancel || !_TaskResult) { continue; }
                        MSeniorSubChain _Data = DalBase<DSeniorSubChain>.Instance.GetModel(_TaskWord, false, _DBHelper);
                        // An id with no row is skipped and does not advance the progress count.
                        if (_Data == null) { continue; }
                        foreach (var _Item in aData.Coloums)
                        {
                            switch (_Item)
                            {
                                case "Title":
                                    {
                                        // Clearing stores null rather than an empty string. An
                                        // IsSkipNull check in a later insert treats both the same
                                        // way.
                                        _Data.Title = null;
                                    }
                                    break;
                                case "DescText":
                                    {
                                        _Data.DescText = null;
                                    }
                                    break;
                                case "ShowUrl":
                                    {
                                        _Data.ShowUrl = null;
                                    }
                                    break;
                                case "TargetUrl":
                                    {
                                        _Data.TargetUrl = null;
                                    }
                                    break;
                                case "H11":
                                    {
                                        _Data.H11 = null;
                                    }
                                    break;
                                case "Text1":
                                    {
                                        _Data.Text1 = null;
                                    }
                                    break;
                                case "Target1":
                                    {
                                        _Data.Target1 = null;
                                    }
                                    break;
                                case "H21":
                                    {
                                        _Data.H21 = null;
                                    }
                                    break;
                                case "Text2":
                                    {
                                        _Data.Text2 = null;
                                    }
                                    break;
                                case "Target2":
                                    {
                                        _Data.Target2 = null;
                                    }
                                    break;
                                case "H31":
                                    {
                                        _Data.H31 = null;
                                    }
                                    break;
                                case "Text3":
                                    {
                                        _Data.Text3 = null;
                                    }
                                    break;
                                case "Target3":
                                    {
                                        _Data.Target3 = null;
                                    }
                                    break;
                            }
                        }
                        // The backup entry is committed only after the database commit succeeds.
                        if (aData.NeedBackup)
                        {
                            _GridAgent.Edit(_Data.Uuid, _Data.MediaUuid);
                        }
                        DalBase<DSeniorSubChain>.Instance.Edit(_Data, _UpdateColumns, _DBHelper);
                        _TreeStatus.EditBuffer(_Data.Uuid, TreeStatus.Edited);
                        _TreeStatus.UpdateAllParentStatusBuffer(false, _Data);
                        _TreeStatus.UpdateAllChildStatusBuffer(true, _Data);
                        // Chunks run in parallel, so progress is counted with Interlocked.
                        aComm.Update(_TaskTotalCount, Interlocked.Increment(ref _TaskCurrentCount), null);
                    }
                });
                // Any cancel during the run rolls back every cleared row, so the batch is applied
                // completely or not at all.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The database is committed before the backup and the tree status, so those
                // buffers are never committed for a rolled-back batch.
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
                // Exceptions from the parallel loop arrive here wrapped in an AggregateException.
                // The transaction is rolled back, and the tree-status and backup buffers are left
                // uncommitted.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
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
