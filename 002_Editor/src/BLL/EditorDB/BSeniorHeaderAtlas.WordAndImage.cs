using System;
using System.Collections.Generic;
using System.Threading;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Config;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 业务逻辑类JW_SeniorHeaderAtlas
    /// </summary>
    public partial class BSeniorHeaderAtlas
    {
		#region
		/// <summary>
		/// Applies the insert edit to each selected column of one record and returns true if at
		/// least one column changed. The caller stamps editor and time only on a true result, so a
		/// record whose values all stay the same keeps its old stamp.
		/// </summary>
		private static bool SeniorHeaderAtlasWordInsertFun(Editor.Domain.EditorDB.MSeniorHeaderAtlas aSource, Editor.Domain.Common.WordInsertEditModel aModel)
        {
            bool _isedit = false;
            try
            {
                // Inside this switch, `continue` moves on to the next column in the foreach, not
                // out of the switch. Columns not listed in the cases are ignored.
                foreach (string s in aModel.Coloums)
                {
                    switch (s)
                    {
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Title:
                            {
                                // With IsSkipNull set, null or empty values are left alone and
                                // insertion only goes into text that already exists. Without it,
                                // empty values go to the helper as well.
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Title)) { continue; }

                                WordEditResult _result = WordEditHelper.WordEditInsert(aSource.Title, aModel.InsertString, aModel.Post);
                                // The new value is written only when the helper reports success,
                                // so a rejected edit leaves the field untouched.
                                if (_result.Result)//修改成功
                                {
                                    aSource.Title = _result.NewValue;
                                    _isedit = true;
                                }
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.DescText:
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.DescText)) { continue; }

                                WordEditResult _result = WordEditHelper.WordEditInsert(aSource.DescText, aModel.InsertString, aModel.Post);
                                if (_result.Result)//修改成功
                                {
                                    aSource.DescText = _result.NewValue;
                                    _isedit = true;
                                }
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.ShowUrl:
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl)) { continue; }

                                WordEditResult _result = WordEditHelper.WordEditInsert(aSource.ShowUrl, aModel.InsertString, aModel.Post);
                                if (_result.Result)//修改成功
                                {
                                    aSource.ShowUrl = _result.NewValue;
                                    _isedit = true;
                                }
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl:
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl)) { continue; }

                                // TargetUrl goes through the Http variant of the helper instead of
                                // the plain one used for the other text columns.
                                WordEditResult _result = WordEditHelper.WordEditInsertHttp(aSource.TargetUrl, aModel.InsertString, aModel.Post);
                                if (_result.Result)//修改成功
                                {
                                    aSource.TargetUrl = _result.NewValue;
                                    _isedit = true;
                                }
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Text1:
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Text1)) { continue; }

                                WordEditResult _result = WordEditHelper.WordEditInsert(aSource.Text1, aModel.InsertString, aModel.Post);
                                if (_result.Result)//修改成功
                                {
                                    aSource.Text1 = _result.NewValue;
                                    _isedit = true;
                                }
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Text2:
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Text2)) { continue; }

                                WordEditResult _result = WordEditHelper.WordEditInsert(aSource.Text2, aModel.InsertString, aModel.Post);
                                if (_result.Result)//修改成功
                                {
                                    aSource.Text2 = _result.NewValue;
                                    _isedit = true;
                                }
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Text3:
                            {
                                // This has the same condition as the `continue` guards above,
                                // written the other way round.
                                if (!aModel.IsSkipNull || !string.IsNullOrEmpty(aSource.Text3))
                                {
                                    WordEditResult _result = WordEditHelper.WordEditInsert(aSource.Text3, aModel.InsertString, aModel.Post);
                                    if (_result.Result)//修改成功
                                    {
                                        aSource.Text3 = _result.NewValue;
                                        _isedit = true;
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // An exception stops the loop, and any columns already changed stay changed.
                // _isedit still reports them, so the record is stamped and saved with a partial
                // edit.
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
            return _isedit;
        }
		#endregion

		#region 批量编辑(替换文本)


#if HEADERATLAS_EDIT_NODES
        // Runs each chunk through SeniorHeaderAtlasEditCommon.HeaderByRetain over DBHelper.DB with SeniorHeaderAtlasEdit
        // nodes (Header.Modifier/ModifierUuid/UpdateTime; SeniorHeaderAtlasColumn), TaskCommand.SetProgress and
        // AdvEditResult._ErrorResult, which no part holds under any name; nothing calls it.
        /// <summary>
        /// Clears the selected text columns on every selected record, batch by batch in parallel,
        /// inside a single transaction. The result is false on cancellation, on a failed batch or
        /// on an exception. The writer is released on every path.
        /// </summary>
        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordDeleteEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction is opened before the cancel check, so the early return below leaves
            // it to the release in the finally block.
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                // Cancellation before any work returns false without touching data. No rollback is
                // needed here because nothing has been written yet.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The audit columns always go into the update list along with the user's columns,
                // because the stamps set in the callback have to be written too.
                List<string> _UpdateColumns = new List<string>() { SeniorHeaderAtlasColumn.Modifier, SeniorHeaderAtlasColumn.UpdateTime, SeniorHeaderAtlasColumn.ModifierUuid };
                _UpdateColumns.AddRange(aData.Coloums);

                // The time is taken once, so every record changed by this run gets the same
                // UpdateTime.
                DateTime UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // The selected ids are split into sub-lists using EditorConfig.TaskCount. Each
                // sub-list is handled as one unit of work, and all of them share the one
                // transaction.
                var spArray = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);
                System.Threading.Tasks.Parallel.ForEach(spArray, sp =>
                {
                    // After a cancel or a failed batch, the batches that have not started yet skip
                    // their work. Batches already running still finish.
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        return;
                    }

                    SeniorHeaderAtlasEditCommon _HeaderCommon = new SeniorHeaderAtlasEditCommon();
                    Result _Handle = _HeaderCommon.HeaderByRetain(sp, _DBHelper.DB, delegate (SeniorHeaderAtlasEdit aNode)
                    {
                        // The handle edit and the column edit run the same function. If neither
                        // flag is set, no record is changed, but each record is still passed to
                        // HeaderByRetain.
                        if (aData.IsEditHandle)//编辑
                        {
                            // Editor and time are stamped only on records the delete function
                            // actually changed.
                            if (SeniorHeaderAtlasDeleteFun(aNode, aData))
                            {
                                aNode.Header.Modifier = aData.Modifier;
                                aNode.Header.ModifierUuid = aData.ModifierUuid;
                                aNode.Header.UpdateTime = UpdateTime;
                            }
                        }//"编辑
                        else if (aData.IsEditColumn)//编辑列
                        {
                            if (SeniorHeaderAtlasDeleteFun(aNode, aData))
                            {
                                aNode.Header.Modifier = aData.Modifier;
                                aNode.Header.ModifierUuid = aData.ModifierUuid;
                                aNode.Header.UpdateTime = UpdateTime;
                            }
                        }

                        // The callback always returns true, so any failure comes from
                        // HeaderByRetain itself and shows up in _Handle.
                        return true;
                    }, _UpdateColumns);//end

                    // Progress counts whole batches. For example, with 250 ids, after batches
                    // holding 100 ids have finished, progress reads 100 / 250 = 0.4. The float
                    // cast keeps the division from truncating to 0.
                    Interlocked.Add(ref _TaskCurrentCount, sp.Count);
                    aComm.SetProgress((float)_TaskCurrentCount / _TaskTotalCount);

                    // One failed batch marks the whole run failed, and its Result is kept for the
                    // caller.
                    if (!_Handle.Result)
                    {
                        _TaskResult = false;

                        _EditResult._ErrorResult = _Handle;
                    }
                });

                // A cancel during the parallel loop, or any failed batch, rolls back every batch
                // together, because they all share one transaction.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();

                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The database commit comes first. The grid index and the tree status are
                // committed only after the data is safely stored.
                _DBHelper.Commit();
                // The grid index is committed only when NeedBackup is set.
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
                _DBHelper.Rollback();

                App.Logging.LogContext.GetLogger().Print.Error(e);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        #endregion
        #region

        /// <summary>
        /// Sets each selected text column to an empty string. A column that is already null or
        /// empty counts as unchanged, so a record with nothing to clear is not stamped.
        /// </summary>
        private static bool SeniorHeaderAtlasDeleteFun(Editor.Domain.EditorDB.MSeniorHeaderAtlas aSource, Editor.Domain.Common.WordDeleteEditModel aModel)
        {
            bool _isedit = false;
            try
            {
                foreach (string s in aModel.Coloums)
                {
                    switch (s)
                    {
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Title:
                            {
                                if (string.IsNullOrEmpty(aSource.Title)) { continue; }//判断是否有值

                                // The value is set to an empty string, not null, so a cleared
                                // column holds "".
                                aSource.Title = "";
                                _isedit = true;
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.DescText:
                            {
                                if (string.IsNullOrEmpty(aSource.DescText)) { continue; }//判断是否有值

                                aSource.DescText = "";
                                _isedit = true;
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.ShowUrl:
                            {
                                if (string.IsNullOrEmpty(aSource.ShowUrl)) { continue; }//判断是否有值

                                aSource.ShowUrl = "";
                                _isedit = true;
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl:
                            {
                                if (string.IsNullOrEmpty(aSource.TargetUrl)) { continue; }//判断是否有值

                                aSource.TargetUrl = "";
                                _isedit = true;
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Text1:
                            {
                                if (string.IsNullOrEmpty(aSource.Text1)) { continue; }//判断是否有值

                                aSource.Text1 = "";
                                _isedit = true;
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Text2:
                            {
                                if (string.IsNullOrEmpty(aSource.Text2)) { continue; }//判断是否有值

                                aSource.Text2 = "";
                                _isedit = true;
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Text3:
                            {
                                if (!string.IsNullOrEmpty(aSource.Text3))
                                {
                                    aSource.Text3 = "";
                                    _isedit = true;
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
            return _isedit;
        }
        #endregion

        #region

#if HEADERATLAS_EDIT_NODES
        // Runs each chunk through SeniorHeaderAtlasEditCommon.HeaderByRetain over DBHelper.DB with SeniorHeaderAtlasEdit
        // nodes (Header.Modifier/ModifierUuid/UpdateTime; SeniorHeaderAtlasColumn), TaskCommand.SetProgress and
        // AdvEditResult._ErrorResult, which no part holds under any name; nothing calls it.
        /// <summary>
        /// Rewrites the selected text columns using CommonString. It follows the same transaction,
        /// batching, progress, rollback and commit rules as WordDelete.
        /// </summary>
        public static AdvEditResult WordCommon(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordCommonEditModel aData)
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

                List<string> _UpdateColumns = new List<string>() { SeniorHeaderAtlasColumn.Modifier, SeniorHeaderAtlasColumn.UpdateTime, SeniorHeaderAtlasColumn.ModifierUuid };
                _UpdateColumns.AddRange(aData.Coloums);

                DateTime UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                var spArray = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);
                System.Threading.Tasks.Parallel.ForEach(spArray, sp =>
                {
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        return;
                    }

                    SeniorHeaderAtlasEditCommon _HeaderCommon = new SeniorHeaderAtlasEditCommon();
                    Result _Handle = _HeaderCommon.HeaderByRetain(sp, _DBHelper.DB, delegate (SeniorHeaderAtlasEdit aNode)
                    {
                        if (aData.IsEditHandle)//编辑
                        {
                            // Editor and time are stamped only when at least one column was
                            // actually rewritten.
                            if (SeniorHeaderAtlasWordCommonFun(aNode, aData))
                            {
                                aNode.Header.Modifier = aData.Modifier;
                                aNode.Header.ModifierUuid = aData.ModifierUuid;
                                aNode.Header.UpdateTime = UpdateTime;
                            }
                        }//"编辑
                        else if (aData.IsEditColumn)//编辑列
                        {
                            if (SeniorHeaderAtlasWordCommonFun(aNode, aData))
                            {
                                aNode.Header.Modifier = aData.Modifier;
                                aNode.Header.ModifierUuid = aData.ModifierUuid;
                                aNode.Header.UpdateTime = UpdateTime;
                            }
                        }

                        return true;
                    }, _UpdateColumns);//end

                    Interlocked.Add(ref _TaskCurrentCount, sp.Count);
                    aComm.SetProgress((float)_TaskCurrentCount / _TaskTotalCount);

                    if (!_Handle.Result)
                    {
                        _TaskResult = false;

                        _EditResult._ErrorResult = _Handle;
                    }
                });

                // Cancellation or any failed batch rolls back all the batches together.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();

                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The data is committed before the grid index (only when NeedBackup is set) and
                // before the tree status.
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
                _DBHelper.Rollback();

                App.Logging.LogContext.GetLogger().Print.Error(e);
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
        /// Applies WordEditCommon to each selected column and returns true if anything changed. An
        /// exception keeps the columns already changed.
        /// </summary>
        private static bool SeniorHeaderAtlasWordCommonFun(Editor.Domain.EditorDB.MSeniorHeaderAtlas aSource, Editor.Domain.Common.WordCommonEditModel aModel)
        {
            bool _isedit = false;
            try
            {
                foreach (string s in aModel.Coloums)
                {
                    switch (s)
                    {
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Title:
                            {
                                // With IsSkipNull set, null or empty values are skipped. Otherwise
                                // they are rewritten as well.
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Title)) { continue; }

                                WordEditResult _result = WordEditHelper.WordEditCommon(aSource.Title, aModel.CommonString);
                                if (_result.Result)//修改成功
                                {
                                    aSource.Title = _result.NewValue;
                                    _isedit = true;
                                }
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.DescText:
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.DescText)) { continue; }

                                WordEditResult _result = WordEditHelper.WordEditCommon(aSource.DescText, aModel.CommonString);
                                if (_result.Result)//修改成功
                                {
                                    aSource.DescText = _result.NewValue;
                                    _isedit = true;
                                }
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.ShowUrl:
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl)) { continue; }

                                WordEditResult _result = WordEditHelper.WordEditCommon(aSource.ShowUrl, aModel.CommonString);
                                if (_result.Result)//修改成功
                                {
                                    aSource.ShowUrl = _result.NewValue;
                                    _isedit = true;
                                }
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.TargetUrl:
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl)) { continue; }

                                // TargetUrl uses the Http variant of the helper.
                                WordEditResult _result = WordEditHelper.WordEditCommonHttp(aSource.TargetUrl, aModel.CommonString);
                                if (_result.Result)//修改成功
                                {
                                    aSource.TargetUrl = _result.NewValue;
                                    _isedit = true;
                                }
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Text1:
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Text1)) { continue; }

                                WordEditResult _result = WordEditHelper.WordEditCommon(aSource.Text1, aModel.CommonString);
                                if (_result.Result)//修改成功
                                {
                                    aSource.Text1 = _result.NewValue;
                                    _isedit = true;
                                }
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Text2:
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Text2)) { continue; }

                                WordEditResult _result = WordEditHelper.WordEditCommon(aSource.Text2, aModel.CommonString);
                                if (_result.Result)//修改成功
                                {
                                    aSource.Text2 = _result.NewValue;
                                    _isedit = true;
                                }
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Text3:
                            {
                                if (!aModel.IsSkipNull || !string.IsNullOrEmpty(aSource.Text3))
                                {
                                    WordEditResult _result = WordEditHelper.WordEditCommon(aSource.Text3, aModel.CommonString);
                                    if (_result.Result)//修改成功
                                    {
                                        aSource.Text3 = _result.NewValue;
                                        _isedit = true;
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
            return _isedit;
        }
		#endregion

		#region

#if HEADERATLAS_EDIT_NODES
        // Runs each chunk through SeniorHeaderAtlasEditCommon.HeaderByRetain over DBHelper.DB with SeniorHeaderAtlasEdit
        // nodes (Header.Modifier/ModifierUuid/UpdateTime; SeniorHeaderAtlasColumn), TaskCommand.SetProgress and
        // AdvEditResult._ErrorResult, which no part holds under any name; nothing calls it.
        /// <summary>
        /// Sets the selected image columns to ImagePath across all selected records in one
        /// transaction. Unlike the text edits, it has no grid index step, so only the data and the
        /// tree status are committed.
        /// </summary>
        public static AdvEditResult ImageEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ImageEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                List<string> _UpdateColumns = new List<string>() { SeniorHeaderAtlasColumn.Modifier, SeniorHeaderAtlasColumn.UpdateTime, SeniorHeaderAtlasColumn.ModifierUuid };
                _UpdateColumns.AddRange(aData.Coloums);

                DateTime UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // The ids are batched the same way as in the text edits, and all batches share one
                // transaction.
                var spArray = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);
                System.Threading.Tasks.Parallel.ForEach(spArray, sp =>
                {
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        return;
                    }

                    SeniorHeaderAtlasEditCommon _HeaderCommon = new SeniorHeaderAtlasEditCommon();
                    Result _Handle = _HeaderCommon.HeaderByRetain(sp, _DBHelper.DB, delegate (SeniorHeaderAtlasEdit aNode)
                    {
                        if (aData.IsEditHandle)//编辑
                        {
                            // Records whose images already equal ImagePath are not stamped.
                            if (ImageEditFun(aNode, aData))
                            {
                                aNode.Header.Modifier = aData.Modifier;
                                aNode.Header.ModifierUuid = aData.ModifierUuid;
                                aNode.Header.UpdateTime = UpdateTime;
                            }
                        }//"编辑
                        else if (aData.IsEditColumn)//编辑列
                        {
                            if (ImageEditFun(aNode, aData))
                            {
                                aNode.Header.Modifier = aData.Modifier;
                                aNode.Header.ModifierUuid = aData.ModifierUuid;
                                aNode.Header.UpdateTime = UpdateTime;
                            }
                        }

                        return true;
                    }, _UpdateColumns);//end

                    Interlocked.Add(ref _TaskCurrentCount, sp.Count);
                    aComm.SetProgress((float)_TaskCurrentCount / _TaskTotalCount);

                    if (!_Handle.Result)
                    {
                        _TaskResult = false;

                        _EditResult._ErrorResult = _Handle;
                    }
                });

                // A cancel or a failed batch rolls back all the image changes together.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();

                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The data is committed before the tree status.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception e)
            {
                _DBHelper.Rollback();

                App.Logging.LogContext.GetLogger().Print.Error(e);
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
        /// Assigns ImagePath to each selected image column whose value differs. The comparison is
        /// ordinal string inequality, so a difference only in letter case counts as a change. A
        /// null ImagePath is assigned like any other value.
        /// </summary>
        public static bool ImageEditFun(Editor.Domain.EditorDB.MSeniorHeaderAtlas aSource, Editor.Domain.Common.ImageEditModel aModel)
        {
            bool _isedit = false;
            try
            {
                foreach (string s in aModel.Coloums)
                {
                    switch (s)
                    {
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.PicImg1:
                            {
                                // Skipping equal values keeps _isedit false when nothing changes,
                                // so the editor stamp is left alone.
                                if (aSource.PicImg1 != aModel.ImagePath)
                                {
                                    aSource.PicImg1 = aModel.ImagePath;
                                    _isedit = true;
                                }
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.PicImg2:
                            {
                                if (aSource.PicImg2 != aModel.ImagePath)
                                {
                                    aSource.PicImg2 = aModel.ImagePath;
                                    _isedit = true;
                                }
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.PicImg3:
                            {
                                if (aSource.PicImg3 != aModel.ImagePath)
                                {
                                    aSource.PicImg3 = aModel.ImagePath;
                                    _isedit = true;
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
            return _isedit;
        }
		#endregion

    }


}
