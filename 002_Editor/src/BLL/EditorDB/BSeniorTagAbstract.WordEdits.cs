using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级属性封面数据表库访问对象
    /// </summary>
    public partial class BSeniorTagAbstract
    {
        #region 行编辑

        #region 文字

#if TAGABSTRACT_DI_UPDATEPERSON // UpdateTime/UpdatePerson/EditStatue/DBCatatory columns, DIFactory/CreateMultipleSQLAgentHelper, GridIndexFactory.EditLog, TreeNodeType: no part holds them; nothing calls these entries
        /// <summary>
        /// 文字插入
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordInsertEditModel aData)
        {
            AdvEditResult _EditResult = new AdvEditResult();
            var _DBHelper = new DBHelper(aKey);
            // The transaction opens before the try, so the finally block releases the writer on
            // every exit path, including the early return on cancel.
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                // A cancel raised before any batch starts returns false before any row is read or
                // written.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // Only these columns are written back: the three audit columns plus the text
                // columns the user chose. Columns outside this list keep their stored values even
                // though they are loaded.
                var _UpdateColumns = new List<String> { DBColumnMapping.UpdateTime, DBColumnMapping.UpdatePerson, DBColumnMapping.EditStatue };
                _UpdateColumns.AddRange(aData.Coloums);
                // One timestamp is taken up front so every row changed by this edit carries the
                // same update time, whichever batch handled it.
                var _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // The selected ids are split into batches according to EditorConfig.TaskCount, and
                // the batches run in parallel. All batches share one DBHelper, and so one
                // transaction, which the outer code commits or rolls back as a whole.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (item) =>
                {
                    // Each batch has its own multi-statement agent. The updates, edit logs and
                    // tree-status rows for the batch go through it and are flushed by
                    // CommitHashSql at the end of the batch.
                    var _MSql = DBHelperFactory.CreateMultipleSQLAgentHelper(_DBHelper);
                    try
                    {
                        // All ten text columns are loaded whatever the selection, because
                        // WordInsertEdit may touch any of them. The same list is passed to the
                        // edit log. Ids with no matching row are simply absent from the result.
                        var _Cols = new List<String> { "Uuid", "DBCatatory", nameof(JW_SeniorTagAbstract.Title), nameof(JW_SeniorTagAbstract.DescText), nameof(JW_SeniorTagAbstract.Tag1H1), nameof(JW_SeniorTagAbstract.Text1), nameof(JW_SeniorTagAbstract.Tag2H1), nameof(JW_SeniorTagAbstract.Text2), nameof(JW_SeniorTagAbstract.ShowUrl), nameof(JW_SeniorTagAbstract.TargetUrl), nameof(JW_SeniorTagAbstract.TargetUrl1), nameof(JW_SeniorTagAbstract.TargetUrl2) };
                        _Cols.AddRange(_UpdateColumns);
                        var _SeniorTagData = DIFactory.JWSeniorTagAbstractDS.GetCellsByUuidFromDB(_DBHelper, item.ToArray(), _Cols);
                        foreach (var _SeniorTag in _SeniorTagData)
                        {
                            // A declined confirmation stops this batch and marks the whole edit as
                            // failed, so the outer check rolls back every batch.
                            if (aData.Confirm.Result == false)
                            {
                                _TaskResult = false;
                                return;
                            }
                            // A cancel, or a failure in another batch, stops this batch at the
                            // next row. Rows already processed here are not flushed, because the
                            // check after the loop skips CommitHashSql.
                            if (aComm.IsCancel || !_TaskResult)
                            {
                                return;
                            }
                            // Only rows where at least one field actually changed are written,
                            // logged and marked in the tree. A row with nothing to change still
                            // counts toward progress.
                            if (WordInsertEdit(_SeniorTag, aData))
                            {
                                _SeniorTag.UpdatePerson = aData.UpdatePerson;
                                _SeniorTag.UpdateTime = _UpdateTime;
                                _SeniorTag.EditStatue = aData.EditStatue;
                                DIFactory.JWSeniorTagAbstractDS.Update(_MSql, _SeniorTag, _UpdateColumns.ToArray());
                                _GridAgent.EditLog(_MSql, aData.UpdatePerson, aData.DB_Catagory, "SeniorTag[" + (_SeniorTag.Uuid) + "]", null, _Cols, "中校规范高级-文字插入");
                                _TreeStatus.AddUpdateInfo(_MSql, aData.DB_Catagory, aData.UpdatePerson, TreeNodeType.SeniorTag, _SeniorTag.Uuid);
                            }
                            // Batches run concurrently, so the counter is incremented atomically.
                            // Progress is reported against the number of selected ids. For
                            // example, if 3 of 200 ids have no row, progress ends at 197/200.
                            Interlocked.Increment(ref _TaskCurrentCount);
                            aComm.ProgressFunc(_TaskTotalCount, _TaskCurrentCount);
                        }
                        // This batch's buffered statements are flushed only when no cancel or
                        // failure has been seen by the end of its loop.
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            _DBHelper.Rollback();
                            return;
                        }
                        _MSql.CommitHashSql();
                    }
                    catch (Exception ex)
                    {
                        // An exception in one batch marks the whole edit as failed. The other
                        // batches see the flag at their next row and stop.
                        _TaskResult = false;
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                    }
                });
                // This check runs after every batch has finished. Any cancel or failure discards
                // the work of all batches, not just the one that failed.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The data transaction commits first. The edit log is committed only when
                // NeedBackup is set, and tree edit status is committed last, so neither is
                // persisted for an edit that rolled back.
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
                // An unexpected error outside the batches rolls back the whole transaction and
                // reports failure instead of throwing.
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
        /// 文字插入逻辑语句 需增加库表 将会运行所包含的所有对应属性
        /// </summary>
        /// <param name="aWordEditData"></param>
        /// <param name="aData"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool WordInsertEdit(MSeniorTagAbstract aWordEditData, WordInsertEditModel aData)
        {
            // Returns true when at least one selected column received a new value. The caller
            // writes and logs the row only in that case.
            var _TaskResult = false;
            try
            {
                // Columns not matched by any case are ignored. Inside the switch, continue moves
                // on to the next column rather than leaving the switch.
                foreach (var _Column in aData.Coloums)
                {
                    switch (_Column)
                    {
                        case nameof(JW_SeniorTagAbstract.Title):
                            {
                                // With IsSkipNull set, empty or null fields get no inserted text.
                                // Without it, empty fields are passed to the helper as they are.
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aWordEditData.Title))
                                {
                                    continue;
                                }
                                var _EditResult = WordEditHelper.WordEditInsert(aWordEditData.Title, aData.InsertString, aData.Post);
                                // When the helper reports no change, the field stays untouched and
                                // does not mark the row as changed.
                                if (!_EditResult.Result)
                                {
                                    continue;
                                }
                                aWordEditData.Title = _EditResult.NewValue;
                                _TaskResult = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.DescText):
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aWordEditData.DescText))
                                {
                                    continue;
                                }
                                var _EditResult = WordEditHelper.WordEditInsert(aWordEditData.DescText, aData.InsertString, aData.Post);
                                if (!_EditResult.Result)
                                {
                                    continue;
                                }
                                aWordEditData.DescText = _EditResult.NewValue;
                                _TaskResult = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.Tag1H1):
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aWordEditData.Tag1H1))
                                {
                                    continue;
                                }
                                var _EditResult = WordEditHelper.WordEditInsert(aWordEditData.Tag1H1, aData.InsertString, aData.Post);
                                if (!_EditResult.Result)
                                {
                                    continue;
                                }
                                aWordEditData.Tag1H1 = _EditResult.NewValue;
                                _TaskResult = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.Text1):
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aWordEditData.Text1))
                                {
                                    continue;
                                }
                                var _EditResult = WordEditHelper.WordEditInsert(aWordEditData.Text1, aData.InsertString, aData.Post);
                                if (!_EditResult.Result)
                                {
                                    continue;
                                }
                                aWordEditData.Text1 = _EditResult.NewValue;
                                _TaskResult = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.Tag2H1):
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aWordEditData.Tag2H1))
                                {
                                    continue;
                                }
                                var _EditResult = WordEditHelper.WordEditInsert(aWordEditData.Tag2H1, aData.InsertString, aData.Post);
                                if (!_EditResult.Result)
                                {
                                    continue;
                                }
                                aWordEditData.Tag2H1 = _EditResult.NewValue;
                                _TaskResult = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.Text2):
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aWordEditData.Text2))
                                {
                                    continue;
                                }
                                var _EditResult = WordEditHelper.WordEditInsert(aWordEditData.Text2, aData.InsertString, aData.Post);
                                if (!_EditResult.Result)
                                {
                                    continue;
                                }
                                aWordEditData.Text2 = _EditResult.NewValue;
                                _TaskResult = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.ShowUrl):
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aWordEditData.ShowUrl))
                                {
                                    continue;
                                }
                                var _EditResult = WordEditHelper.WordEditInsert(aWordEditData.ShowUrl, aData.InsertString, aData.Post);
                                if (!_EditResult.Result)
                                {
                                    continue;
                                }
                                aWordEditData.ShowUrl = _EditResult.NewValue;
                                _TaskResult = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.TargetUrl):
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aWordEditData.TargetUrl))
                                {
                                    continue;
                                }
                                // The three target URL columns go through the HTTP-aware insert
                                // helper, while the text columns and ShowUrl use the plain one.
                                var _EditResult = WordEditHelper.WordEditInsertHttp(aWordEditData.TargetUrl, aData.InsertString, aData.Post);
                                if (!_EditResult.Result)
                                {
                                    continue;
                                }
                                aWordEditData.TargetUrl = _EditResult.NewValue;
                                _TaskResult = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.TargetUrl1):
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aWordEditData.TargetUrl1))
                                {
                                    continue;
                                }
                                var _EditResult = WordEditHelper.WordEditInsertHttp(aWordEditData.TargetUrl1, aData.InsertString, aData.Post);
                                if (!_EditResult.Result)
                                {
                                    continue;
                                }
                                aWordEditData.TargetUrl1 = _EditResult.NewValue;
                                _TaskResult = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.TargetUrl2):
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aWordEditData.TargetUrl2))
                                {
                                    continue;
                                }
                                var _EditResult = WordEditHelper.WordEditInsertHttp(aWordEditData.TargetUrl2, aData.InsertString, aData.Post);
                                if (!_EditResult.Result)
                                {
                                    continue;
                                }
                                aWordEditData.TargetUrl2 = _EditResult.NewValue;
                                _TaskResult = true;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and not rethrown. Fields edited before it keep their new
                // values on the object, and the return value reflects the changes made so far.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return _TaskResult;
        }


#if TAGABSTRACT_DI_UPDATEPERSON // UpdateTime/UpdatePerson/EditStatue/DBCatatory columns, DIFactory/CreateMultipleSQLAgentHelper, GridIndexFactory.EditLog, TreeNodeType: no part holds them; nothing calls these entries
        /// <summary>
        /// 文字删除
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordDeleteEditModel aData)
        {
            AdvEditResult _EditResult = new AdvEditResult();
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                var _UpdateColumns = new List<String> { DBColumnMapping.UpdateTime, DBColumnMapping.UpdatePerson, DBColumnMapping.EditStatue };
                _UpdateColumns.AddRange(aData.Coloums);
                var _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (item) =>
                {
                    var _MSql = DBHelperFactory.CreateMultipleSQLAgentHelper(_DBHelper);
                    try
                    {
                        var _Cols = new List<String> { "Uuid", "DBCatatory", nameof(JW_SeniorTagAbstract.Title), nameof(JW_SeniorTagAbstract.DescText), nameof(JW_SeniorTagAbstract.Tag1H1), nameof(JW_SeniorTagAbstract.Text1), nameof(JW_SeniorTagAbstract.Tag2H1), nameof(JW_SeniorTagAbstract.Text2), nameof(JW_SeniorTagAbstract.ShowUrl), nameof(JW_SeniorTagAbstract.TargetUrl), nameof(JW_SeniorTagAbstract.TargetUrl1), nameof(JW_SeniorTagAbstract.TargetUrl2) };
                        _Cols.AddRange(_UpdateColumns);
                        var _SeniorTagData = DIFactory.JWSeniorTagAbstractDS.GetCellsByUuidFromDB(_DBHelper, item.ToArray(), _Cols);
                        foreach (var _SeniorTag in _SeniorTagData)
                        {
                            if (aData.Confirm.Result == false)
                            {
                                _TaskResult = false;
                                return;
                            }
                            if (aComm.IsCancel || !_TaskResult)
                            {
                                return;
                            }
                            if (WordDeleteEdit(_SeniorTag, aData))
                            {
                                _SeniorTag.UpdatePerson = aData.UpdatePerson;
                                _SeniorTag.UpdateTime = _UpdateTime;
                                _SeniorTag.EditStatue = aData.EditStatue;
                                DIFactory.JWSeniorTagAbstractDS.Update(_MSql, _SeniorTag, _UpdateColumns.ToArray());
                                _GridAgent.EditLog(_MSql, aData.UpdatePerson, aData.DB_Catagory, "SeniorTag[" + (_SeniorTag.Uuid) + "]", null, _Cols, "中校规范高级-文字删除");
                                _TreeStatus.AddUpdateInfo(_MSql, aData.DB_Catagory, aData.UpdatePerson, TreeNodeType.SeniorTag, _SeniorTag.Uuid);
                            }
                            Interlocked.Increment(ref _TaskCurrentCount);
                            aComm.ProgressFunc(_TaskTotalCount, _TaskCurrentCount);
                        }
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            _DBHelper.Rollback();
                            return;
                        }
                        _MSql.CommitHashSql();
                    }
                    catch (Exception ex)
                    {
                        _TaskResult = false;
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                    }
                });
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
        /// 文字删除逻辑语句 需增加库表 将会运行所包含的所有对应属性
        /// </summary>
        /// <param name="aWordEditData"></param>
        /// <param name="aData"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool WordDeleteEdit(MSeniorTagAbstract aWordEditData, WordDeleteEditModel aData)
        {
            // Returns true only if some selected field was non-empty and was cleared. A row whose
            // chosen fields are all empty already is left unwritten.
            var _TaskResult = false;
            try
            {
                foreach (var _Column in aData.Coloums)
                {
                    switch (_Column)
                    {
                        case nameof(JW_SeniorTagAbstract.Title):
                            {
                                // Already-empty fields are skipped whatever IsSkipNull says, so
                                // clearing never counts as a change on its own. Cleared fields
                                // become an empty string, not null.
                                if (string.IsNullOrEmpty(aWordEditData.Title))
                                {
                                    continue;
                                }
                                aWordEditData.Title = "";
                                _TaskResult = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.DescText):
                            {
                                if (string.IsNullOrEmpty(aWordEditData.DescText))
                                {
                                    continue;
                                }
                                aWordEditData.DescText = "";
                                _TaskResult = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.ShowUrl):
                            {
                                if (string.IsNullOrEmpty(aWordEditData.ShowUrl))
                                {
                                    continue;
                                }
                                aWordEditData.ShowUrl = "";
                                _TaskResult = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.TargetUrl):
                            {
                                if (string.IsNullOrEmpty(aWordEditData.TargetUrl))
                                {
                                    continue;
                                }
                                aWordEditData.TargetUrl = "";
                                _TaskResult = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.Tag1H1):
                            {
                                if (string.IsNullOrEmpty(aWordEditData.Tag1H1))
                                {
                                    continue;
                                }
                                aWordEditData.Tag1H1 = "";
                                _TaskResult = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.Text1):
                            {
                                if (string.IsNullOrEmpty(aWordEditData.Text1))
                                {
                                    continue;
                                }
                                aWordEditData.Text1 = "";
                                _TaskResult = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.TargetUrl1):
                            {
                                if (string.IsNullOrEmpty(aWordEditData.TargetUrl1))
                                {
                                    continue;
                                }
                                aWordEditData.TargetUrl1 = "";
                                _TaskResult = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.Tag2H1):
                            {
                                if (string.IsNullOrEmpty(aWordEditData.Tag2H1))
                                {
                                    continue;
                                }
                                aWordEditData.Tag2H1 = "";
                                _TaskResult = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.Text2):
                            {
                                if (string.IsNullOrEmpty(aWordEditData.Text2))
                                {
                                    continue;
                                }
                                aWordEditData.Text2 = "";
                                _TaskResult = true;
                            }
                            break;
                        case nameof(JW_SeniorTagAbstract.TargetUrl2):
                            {
                                if (string.IsNullOrEmpty(aWordEditData.TargetUrl2))
                                {
                                    continue;
                                }
                                aWordEditData.TargetUrl2 = "";
                                _TaskResult = true;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and not rethrown. Fields cleared before it stay cleared
                // on the object.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return _TaskResult;
        }

#if TAGABSTRACT_DI_UPDATEPERSON // UpdateTime/UpdatePerson/EditStatue/DBCatatory columns, DIFactory/CreateMultipleSQLAgentHelper, GridIndexFactory.EditLog, TreeNodeType: no part holds them; nothing calls these entries
        /// <summary>
        /// 文字通用替换
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult WordCommon(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordCommonEditModel aData)
        {
            // The batching, cancel, rollback and commit order here match WordInsert. Only the
            // per-row edit, WordCommonEdit, and the log label differ.
            AdvEditResult _EditResult = new AdvEditResult();
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                var _UpdateColumns = new List<String> { DBColumnMapping.UpdateTime, DBColumnMapping.UpdatePerson, DBColumnMapping.EditStatue };
                _UpdateColumns.AddRange(aData.Coloums);
                var _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (item) =>
                {
                    var _MSql = DBHelperFactory.CreateMultipleSQLAgentHelper(_DBHelper);
                    try
                    {
                        var _Cols = new List<String> { "Uuid", "DBCatatory", nameof(JW_SeniorTagAbstract.Title), nameof(JW_SeniorTagAbstract.DescText), nameof(JW_SeniorTagAbstract.Tag1H1), nameof(JW_SeniorTagAbstract.Text1), nameof(JW_SeniorTagAbstract.Tag2H1), nameof(JW_SeniorTagAbstract.Text2), nameof(JW_SeniorTagAbstract.ShowUrl), nameof(JW_SeniorTagAbstract.TargetUrl), nameof(JW_SeniorTagAbstract.TargetUrl1), nameof(JW_SeniorTagAbstract.TargetUrl2) };
                        _Cols.AddRange(_UpdateColumns);
                        var _SeniorTagData = DIFactory.JWSeniorTagAbstractDS.GetCellsByUuidFromDB(_DBHelper, item.ToArray(), _Cols);
                        foreach (var _SeniorTag in _SeniorTagData)
                        {
                            if (aData.Confirm.Result == false)
                            {
                                _TaskResult = false;
                                return;
                            }
                            if (aComm.IsCancel || !_TaskResult)
                            {
                                return;
                            }
                            // Rows are written only when WordCommonEdit reports a change. Rows it
                            // leaves unchanged still advance progress.
                            if (WordCommonEdit(_SeniorTag, aData))
                            {
                                _SeniorTag.UpdatePerson = aData.UpdatePerson;
                                _SeniorTag.UpdateTime = _UpdateTime;
                                _SeniorTag.EditStatue = aData.EditStatue;
                                DIFactory.JWSeniorTagAbstractDS.Update(_MSql, _SeniorTag, _UpdateColumns.ToArray());
                                _GridAgent.EditLog(_MSql, aData.UpdatePerson, aData.DB_Catagory, "SeniorTag[" + (_SeniorTag.Uuid) + "]", null, _Cols, "中校规范高级-文字通用替换");
                                _TreeStatus.AddUpdateInfo(_MSql, aData.DB_Catagory, aData.UpdatePerson, TreeNodeType.SeniorTag, _SeniorTag.Uuid);
                            }
                            Interlocked.Increment(ref _TaskCurrentCount);
                            aComm.ProgressFunc(_TaskTotalCount, _TaskCurrentCount);
                        }
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            _DBHelper.Rollback();
                            return;
                        }
                        _MSql.CommitHashSql();
                    }
                    catch (Exception ex)
                    {
                        _TaskResult = false;
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                    }
                });
                // Any cancel, declined confirmation or batch exception rolls back all batches
                // together.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The same commit order applies here: data first, then the optional edit log, then
                // tree status.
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
                // The writer is released on every path, including the early cancel return and the
                // error path.
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        #endregion

        #endregion

    }
}
