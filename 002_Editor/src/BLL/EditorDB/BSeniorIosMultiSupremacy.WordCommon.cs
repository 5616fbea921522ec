using System.Collections.Generic;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using System;
using System.Threading.Tasks;
using Pro.Common;
using Jw.Common;
using Privonex.shenmaapi.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosMultiSupremacy
    {
         private static bool FileclearDataByColumns(MSeniorIosMultiSupremacy aFile, WordDeleteEditModel aData)
        {
            var result = false;
            try
            {
                // AppLibRelations lists the app slots (Index 1 to 3) that are tied to a word
                // library. It may deserialize to null, so every use below checks for null first.
                var appRel = Pro.Common.MyJson.Deserialize<List<AppLibRelation>>(aFile.AppLibRelations);
                // Column names that match no case fall through to default and are ignored.
                // Repeating a column is harmless because the second pass finds the field already
                // empty.
                foreach (var item in aData.Coloums)
                {
                    // Returns true only if at least one field actually went from non-empty to
                    // empty. A row whose chosen columns are all blank gives false, so the caller
                    // will not save it.
                    switch (item)
                    {
                        case "Title":
                            if (!string.IsNullOrEmpty(aFile.Title))
                            {
                                aFile.Title = "";
                                result = true;
                            }
                            break;
                        case "DescText":
                            if (!string.IsNullOrEmpty(aFile.DescText))
                            {
                                aFile.DescText = "";
                                result = true;
                            }
                            break;
                        case "ShowUrl":
                            if (!string.IsNullOrEmpty(aFile.ShowUrl))
                            {
                                aFile.ShowUrl = "";
                                result = true;
                            }
                            break;
                        case "TargetUrl":
                            if (!string.IsNullOrEmpty(aFile.TargetUrl))
                            {
                                aFile.TargetUrl = "";
                                result = true;
                            }
                            break;
                        case "App1Desc":
                            if (!string.IsNullOrEmpty(aFile.App1Desc))
                            {
                                aFile.App1Desc = "";
                                result = true;
                            }
                            break;
                        case "App2Desc":
                            if (!string.IsNullOrEmpty(aFile.App2Desc))
                            {
                                aFile.App2Desc = "";
                                result = true;
                            }
                            break;
                        case "App3Desc":
                            if (!string.IsNullOrEmpty(aFile.App3Desc))
                            {
                                aFile.App3Desc = "";
                                result = true;
                            }
                            break;
                        case "More":
                            if (!string.IsNullOrEmpty(aFile.More))
                            {
                                aFile.More = "";
                                result = true;
                            }
                            break;
                        // App name, download URL and preview image for a slot are left untouched
                        // while a library relation exists for that slot. Title, descriptions,
                        // show/target URLs, More and PicImg have no such guard.
                        case "App1Name":
                            // This is the same slot guard as the other App1/App2/App3 fields: a
                            // relation with Index 1 protects App1Name, App1DownloadUrl and
                            // Pic1Img.
                            if (appRel != null && appRel.Find(r => r.index == 1) != null)
                            {
                                break;
                            }
                            if (!string.IsNullOrEmpty(aFile.App1Name))
                            {
                                aFile.App1Name = "";
                                result = true;
                            }
                            break;
                        case "App2Name":
                            if (appRel != null && appRel.Find(r => r.index == 2) != null)
                            {
                                break;
                            }
                            if (!string.IsNullOrEmpty(aFile.App2Name))
                            {
                                aFile.App2Name = "";
                                result = true;
                            }
                            break;
                        case "App3Name":
                            if (appRel != null && appRel.Find(r => r.index == 3) != null)
                            {
                                break;
                            }
                            if (!string.IsNullOrEmpty(aFile.App3Name))
                            {
                                aFile.App3Name = "";
                                result = true;
                            }
                            break;
                        case "App1DownloadUrl":
                            if (appRel != null && appRel.Find(r => r.index == 1) != null)
                            {
                                break;
                            }
                            if (!string.IsNullOrEmpty(aFile.App1DownloadUrl))
                            {
                                aFile.App1DownloadUrl = "";
                                result = true;
                            }
                            break;
                        case "App2DownloadUrl":
                            if (appRel != null && appRel.Find(r => r.index == 2) != null)
                            {
                                break;
                            }
                            if (!string.IsNullOrEmpty(aFile.App2DownloadUrl))
                            {
                                aFile.App2DownloadUrl = "";
                                result = true;
                            }
                            break;
                        case "App3DownloadUrl":
                            if (appRel != null && appRel.Find(r => r.index == 3) != null)
                            {
                                break;
                            }
                            if (!string.IsNullOrEmpty(aFile.App3DownloadUrl))
                            {
                                aFile.App3DownloadUrl = "";
                                result = true;
                            }
                            break;
                        case "PicImg":
                            if (!string.IsNullOrEmpty(aFile.PicImg))
                            {
                                aFile.PicImg = "";
                                result = true;
                            }
                            break;
                        case "Pic1Img":
                            if (appRel != null && appRel.Find(r => r.index == 1) != null)
                            {
                                break;
                            }
                            if (!string.IsNullOrEmpty(aFile.Pic1Img))
                            {
                                aFile.Pic1Img = "";
                                result = true;
                            }
                            break;
                        case "Pic2Img":
                            if (appRel != null && appRel.Find(r => r.index == 2) != null)
                            {
                                break;
                            }
                            if (!string.IsNullOrEmpty(aFile.Pic2Img))
                            {
                                aFile.Pic2Img = "";
                                result = true;
                            }
                            break;
                        case "Pic3Img":
                            if (appRel != null && appRel.Find(r => r.index == 3) != null)
                            {
                                break;
                            }
                            if (!string.IsNullOrEmpty(aFile.Pic3Img))
                            {
                                aFile.Pic3Img = "";
                                result = true;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and swallowed. Fields cleared before the failure stay
                // cleared on the object, and result still reports whatever was set up to that
                // point.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return result;
        }
#if IOSMULTISUPREMACY_EDITMODE // WordCommon: EditModeEnum, WordSpliceEditModel/WordTreeGeneraEditModel, WordCommonEditModel.Mode/UpdateOper, DataStatus and Editor.BLL.Common, which no part holds; nothing calls it
        /// <summary>
        /// Applies one bulk edit mode to the selected rows. The rows are split into batches, and
        /// each batch runs on its own DBHelper transaction in parallel. Returns Result false on
        /// cancellation, on any failed batch, or on an exception.
        /// </summary>
        public static AdvEditResult WordCommon(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordCommonEditModel aData)
        {
            // The outer transaction is committed or rolled back only after every batch has
            // finished. The grid and tree status commits below follow its outcome.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // Idx, UpdateOper and UpdateTime are always written with an edited row, on top of
                // the columns the user chose. The column list is shared read-only by all batches.
                var _UpdateColumns = new List<string>
                {
                    "Idx",
                    "UpdateOper",
                    "UpdateTime"
                };
                _UpdateColumns.AddRange(aData.Coloums);

                // Taken once so every row touched by this run carries the same UpdateTime.
                var _UpdateTime = DateTime.Now;

                var _TaskTotalCount = aSelectedUuid.Count;
                var _TaskCurrentCount = 0;
                // This flag is shared by all batches. Any batch that fails or sees cancellation
                // sets it to false, and the other batches stop at their next check and roll back
                // their own transaction.
                var _TaskResult = true;

                // EditorConfig.TaskCount sets the size of each batch. Each batch gets its own
                // factories, so patch rows and grid updates are not shared between threads.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount)
                , (_FileUuid) =>
                {
                    var _DBHelperTask = new DBHelper(aKey);
                    _DBHelperTask.BeginTransaction();
                    var _GridAgentTask = new GridIndexFactory(aKey);

                    var _PatchUpdateFactory = new PatchUpdateFactory(aKey);
                    var _PatchAddFactory = new PatchAddFactory(aKey);
                    var _PatchDelFactory = new PatchDelFactory(aKey);

                    try
                    {
                        // Checked before any work, so batches that start after a failure or cancel
                        // do nothing.
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            _TaskResult = false;
                            _DBHelperTask.Rollback();
                            return;
                        }

                        var _FileAgentTask = new JW_SeniorIosMultiSupremacyFactory(aKey, _DBHelperTask.DataBase);

                        var _DataList = _FileAgentTask.Query(_FileUuid);

                        // 对本段数据循环操作
                        var flag = 0;
                        foreach (var _Item in _DataList)
                        {
                            var _File = _Item;
                            var _Result1 = false;
                            var _Result2 = false;
                            // 之前没被删除过，需要参与Update修改操作
                            if ((flag == 31) || ((flag == 11) || ((flag == 3) || ((flag == 14) || ((flag == 30) || ((flag == 7) || ((flag == 26) || ((flag == 19) || ((flag == 6) || ((flag == 22) || ((flag == 5) || ((flag == 24) || ((flag == 15) || ((flag == 18) || ((flag == 10) || ((flag == 1) || ((flag == 0) || ((flag == 21) || ((flag == 4) || ((flag == 25) || ((flag == 17) || ((flag == 9) || ((flag == 2) || ((flag == 23) || ((flag == 8) || ((flag == 27) || ((flag == 20) || ((flag == 16) || ((flag == 12) || (flag == 28))))))))))))))))))))))))))))))
                            {
                                // With a mode not listed here, _Result1 stays false and the row is
                                // not saved.
                                switch (aData.Mode)
                                {
                                    // 清空选定列
                                    case EditModeEnum.ClearData:
                                        _Result1 = FileclearDataByColumns(_File as MSeniorIosMultiSupremacy, aData as WordDeleteEditModel);
                                        break;
                                    // 替换选定列
                                    case EditModeEnum.Replace:
                                        _Result1 = Editor.BLL.Common.CWordEditTool.FilereplaceDataByColumns(_File as MSeniorIosMultiSupremacy, aData as WordReplaceEditModel);
                                        break;
                                    // 替换预览图地址
                                    case EditModeEnum.ReplaceAppPic:
                                        _Result1 = Editor.BLL.Common.CWordEditTool.FilereplacePicURL(_File as MSeniorIosMultiSupremacy, aData as WordReplaceAppPicEditModel);
                                        break;
                                    // 拼接选定列
                                    case EditModeEnum.Splice:
                                        _Result1 = Editor.BLL.Common.CWordEditTool.FilespliceDataByColumns(_File as MSeniorIosMultiSupremacy, aData as WordSpliceEditModel);
                                        break;
                                    // 词库生成
                                    case EditModeEnum.WordTreeGenera:
                                            _Result1 = Editor.BLL.Common.CWordEditTool.FilewordTreeGenera(_File as MSeniorIosMultiSupremacy, aData as WordTreeGeneraEditModel);
                                        break;
                                    // 词库应用
                                    case EditModeEnum.WordTreeApp:
                                            _Result1 = Editor.BLL.Common.CWordEditTool.FilewordTreeApp(_File as MSeniorIosMultiSupremacy, aData as WordTreeAppEditModel);
                                        break;
                                    case EditModeEnum.Condition:
                                        _Result1 = Editor.BLL.Common.CWordEditTool.FilereplaceConditionByColumns(_File as MSeniorIosMultiSupremacy, aData as WordReplaceEditModel);
                                        break;
                                    default:
                                        break;
                                }
                                // Only a row that really changed is marked Modified, stamped and
                                // recorded as an edit patch with _UpdateColumns. _Result2 tells
                                // whether the database update succeeded.
                                if (_Result1)
                                {
                                    // 1、 参与Update修改操作
                                    _File.DataStatus = DataStatus.Modified;
                                    _File.UpdateOper = aData.UpdateOper;
                                    _File.UpdateTime = _UpdateTime;
                                    _PatchUpdateFactory.AddEditRow(_File, _UpdateColumns);
                                    _Result2 = _FileAgentTask.Update(_File);
                                }
                                else if (aData.Mode == EditModeEnum.Splice)
                                {
                                    // 配合客户端自增功能，自减操作
                                    // 先做减，确保不影响Idx重新读取
                                    var _Column = (aData as WordSpliceEditModel).Coloums[0];
                                    var _AutoDesc = new AutoDescBuilder
                                    {
                                        Step = -1,
                                        Value = 0
                                    };
                                    switch (aData.Mode)
                                    {
                                        case EditModeEnum.Splice:
                                            _File = Editor.BLL.Common.CWordEditTool.FilespliceDescData(_File as MSeniorIosMultiSupremacy, _Column, _AutoDesc) as MSeniorIosMultiSupremacy;
                                            break;
                                        default:
                                            break;
                                    }
                                    // This row is saved and patched, and _Result2 takes the update
                                    // result, so the patch flush, grid update and tree mark below
                                    // also run for it.
                                    _File.DataStatus = DataStatus.Modified;
                                    _File.UpdateOper = aData.UpdateOper;
                                    _File.UpdateTime = _UpdateTime;
                                    _PatchUpdateFactory.AddEditRow(_File, _UpdateColumns);
                                    _Result2 = _FileAgentTask.Update(_File);
                                }
                            }
                            else
                            {
                                switch (aData.Mode)
                                {
                                    // 清空选定列
                                    case EditModeEnum.ClearData:
                                        _Result1 = FileclearDataByColumns(_File as MSeniorIosMultiSupremacy, aData as WordDeleteEditModel);
                                        break;
                                    // 替换选定列
                                    case EditModeEnum.Replace:
                                        _Result1 = Editor.BLL.Common.CWordEditTool.FilereplaceDataByColumns(_File as MSeniorIosMultiSupremacy, aData as WordReplaceEditModel);
                                        break;
                                    // 替换预览图地址
                                    case EditModeEnum.ReplaceAppPic:
                                        _Result1 = Editor.BLL.Common.CWordEditTool.FilereplacePicURL(_File as MSeniorIosMultiSupremacy, aData as WordReplaceAppPicEditModel);
                                        break;
                                    // 拼接选定列
                                    case EditModeEnum.Splice:
                                        _Result1 = Editor.BLL.Common.CWordEditTool.FilespliceDataByColumns(_File as MSeniorIosMultiSupremacy, aData as WordSpliceEditModel);
                                        break;
                                    // 词库生成
                                    case EditModeEnum.WordTreeGenera:
                                            _Result1 = Editor.BLL.Common.CWordEditTool.FilewordTreeGenera(_File as MSeniorIosMultiSupremacy, aData as WordTreeGeneraEditModel);
                                        break;
                                    // 词库应用
                                    case EditModeEnum.WordTreeApp:
                                            _Result1 = Editor.BLL.Common.CWordEditTool.FilewordTreeApp(_File as MSeniorIosMultiSupremacy, aData as WordTreeAppEditModel);
                                        break;
                                    case EditModeEnum.Condition:
                                        _Result1 = Editor.BLL.Common.CWordEditTool.FilereplaceConditionByColumns(_File as MSeniorIosMultiSupremacy, aData as WordReplaceEditModel);
                                        break;
                                    default:
                                        break;
                                }
                                if (_Result1)
                                {
                                    _File.DataStatus = DataStatus.Modified;
                                    _File.UpdateOper = aData.UpdateOper;
                                    _File.UpdateTime = _UpdateTime;
                                    // In this branch a changed row is also recorded as an
                                    // edit row.
                                    _PatchUpdateFactory.AddEditRow(_File, _UpdateColumns);
                                    _Result2 = _FileAgentTask.Update(_File);
                                }
                                else if (aData.Mode == EditModeEnum.Splice)
                                {
                                    var _Column = (aData as WordSpliceEditModel).Coloums[0];
                                    var _AutoDesc = new AutoDescBuilder
                                    {
                                        Step = -1,
                                        Value = 0
                                    };
                                    switch (aData.Mode)
                                    {
                                        case EditModeEnum.Splice:
                                            _File = Editor.BLL.Common.CWordEditTool.FilespliceDescData(_File as MSeniorIosMultiSupremacy, _Column, _AutoDesc) as MSeniorIosMultiSupremacy;
                                            break;
                                        default:
                                            break;
                                    }
                                    _File.DataStatus = DataStatus.Modified;
                                    _File.UpdateOper = aData.UpdateOper;
                                    _File.UpdateTime = _UpdateTime;
                                    _PatchUpdateFactory.AddEditRow(_File, _UpdateColumns);
                                    _Result2 = _FileAgentTask.Update(_File);
                                }
                            }

                            // 在第二次事务前检查事务状态，提升性能
                            if (aComm.IsCancel || !_TaskResult)
                            {
                                _TaskResult = false;
                                _DBHelperTask.Rollback();
                                return;
                            }

                            // Pending patch rows are flushed only when the row update reported
                            // success.
                            if (_Result2)
                            {
                                _PatchUpdateFactory.Update();
                                _PatchDelFactory.Update();
                                _PatchAddFactory.Update();

                                // The grid index is touched only when a backup was requested,
                                // which matches the commit of _GridAgent at the end.
                                if (aData.NeedBackup)
                                {
                                    _GridAgentTask.Update(_File.Idx);
                                }
                                _TreeStatus.EditFile(_File.Idx);
                            }
                            flag++;
                            // _TaskCurrentCount and the progress callback are shared across
                            // threads, so the increment and the report happen under one lock.
                            // Reports can come in any batch order, but the count rises by one per
                            // row.
                            lock (_obj)
                            {
                                aComm.BuilderProgress(_TaskTotalCount, ++_TaskCurrentCount, "处理中");
                            }
                        }
                        // Commits this batch's rows even though other batches may still be
                        // running.
                        _DBHelperTask.Commit();
                    }
                    catch (Exception ex)
                    {
                        // A failure in any one batch marks the whole run as failed through
                        // _TaskResult.
                        _TaskResult = false;
                        _DBHelperTask.Rollback();
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                    }
                    finally
                    {
                        // The writer is released whether the batch committed, rolled back or
                        // threw.
                        _DBHelperTask.ReleaseWriter();
                    }
                });

                // Parallel.ForEach has returned, so every batch has finished before the overall
                // result is decided.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The grid and tree status are committed only after the outer database commit
                // succeeds.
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
                // The outer writer is released on every path, including the early return on
                // cancel.
                _DBHelper.ReleaseWriter();
            }
        }
#endif
    }
}
