using App.Logging;
using Editor.BLL;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 攻略即查业务类
    /// </summary>
    public partial class BShortGuides
    {
        /// <summary>
        /// 替换
        /// </summary>
        /// <param name="aModel">Model</param>
        /// <param name="reg">匹配的正则</param>
        /// <param name="aReplace">替换参数</param>
        /// <returns>是否替换</returns>
        static bool WordEditReplace(MShortGuides aModel, Regex reg, WordReplaceEditModel aReplace)
        {
            // Applies the regex replace to each column named in aReplace.Coloums and writes the
            // new values into aModel in place. Returns whether any column changed.
            var bResult = false;

            var vRegString = reg.ToString();
            var vReplaceString = aReplace.ReplaceString;
            try
            {
                foreach (var vColoum in aReplace.Coloums)
                {
                    switch (vColoum)
                    {
                        case "Title1":
                            {
                                var vEditResult = WordEditHelper.WordEditReplace(aModel.Title1, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    // Here continue moves on to the next column in the foreach. It
                                    // skips the assignment and leaves bResult as it was, so a
                                    // column with no match never marks the model as changed.
                                    continue;
                                }
                                // Here break only leaves the switch. The foreach still goes on to
                                // the next column, so several columns of one model can be replaced
                                // in one call, and bResult stays true once any of them matched.
                                aModel.Title1 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Title2":
                            {
                                var vEditResult = WordEditHelper.WordEditReplace(aModel.Title2, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Title2 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Title3":
                            {
                                var vEditResult = WordEditHelper.WordEditReplace(aModel.Title3, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Title3 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Title4":
                            {
                                var vEditResult = WordEditHelper.WordEditReplace(aModel.Title4, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Title4 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Text11":
                            {
                                var vEditResult = WordEditHelper.WordEditReplace(aModel.Text11, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Text11 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Text12":
                            {
                                var vEditResult = WordEditHelper.WordEditReplace(aModel.Text12, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Text12 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Text13":
                            {
                                var vEditResult = WordEditHelper.WordEditReplace(aModel.Text13, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Text13 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Text14":
                            {
                                var vEditResult = WordEditHelper.WordEditReplace(aModel.Text14, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Text14 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Text21":
                            {
                                var vEditResult = WordEditHelper.WordEditReplace(aModel.Text21, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Text21 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Text22":
                            {
                                var vEditResult = WordEditHelper.WordEditReplace(aModel.Text22, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Text22 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Text23":
                            {
                                var vEditResult = WordEditHelper.WordEditReplace(aModel.Text23, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Text23 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Text24":
                            {
                                var vEditResult = WordEditHelper.WordEditReplace(aModel.Text24, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Text24 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Text31":
                            {
                                var vEditResult = WordEditHelper.WordEditReplace(aModel.Text31, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Text31 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Text32":
                            {
                                var vEditResult = WordEditHelper.WordEditReplace(aModel.Text32, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Text32 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Text33":
                            {
                                var vEditResult = WordEditHelper.WordEditReplace(aModel.Text33, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Text33 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Text34":
                            {
                                var vEditResult = WordEditHelper.WordEditReplace(aModel.Text34, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Text34 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Text41":
                            {
                                var vEditResult = WordEditHelper.WordEditReplace(aModel.Text41, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Text41 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Text42":
                            {
                                var vEditResult = WordEditHelper.WordEditReplace(aModel.Text42, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Text42 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Text43":
                            {
                                var vEditResult = WordEditHelper.WordEditReplace(aModel.Text43, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Text43 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Text44":
                            {
                                var vEditResult = WordEditHelper.WordEditReplace(aModel.Text44, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Text44 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Url11":
                            {
                                // Link columns go through WordEditReplaceHttp instead of
                                // WordEditReplace, so URL values follow a replace rule of their
                                // own.
                                var vEditResult = WordEditHelper.WordEditReplaceHttp(aModel.Url11, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Url11 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Url12":
                            {
                                var vEditResult = WordEditHelper.WordEditReplaceHttp(aModel.Url12, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Url12 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Url13":
                            {
                                var vEditResult = WordEditHelper.WordEditReplaceHttp(aModel.Url13, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Url13 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Url14":
                            {
                                var vEditResult = WordEditHelper.WordEditReplaceHttp(aModel.Url14, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Url14 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Url21":
                            {
                                var vEditResult = WordEditHelper.WordEditReplaceHttp(aModel.Url21, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Url21 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Url22":
                            {
                                var vEditResult = WordEditHelper.WordEditReplaceHttp(aModel.Url22, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Url22 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Url23":
                            {
                                var vEditResult = WordEditHelper.WordEditReplaceHttp(aModel.Url23, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Url23 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Url24":
                            {
                                var vEditResult = WordEditHelper.WordEditReplaceHttp(aModel.Url24, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Url24 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Url31":
                            {
                                var vEditResult = WordEditHelper.WordEditReplaceHttp(aModel.Url31, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Url31 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Url32":
                            {
                                var vEditResult = WordEditHelper.WordEditReplaceHttp(aModel.Url32, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Url32 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Url33":
                            {
                                var vEditResult = WordEditHelper.WordEditReplaceHttp(aModel.Url33, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Url33 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Url34":
                            {
                                var vEditResult = WordEditHelper.WordEditReplaceHttp(aModel.Url34, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Url34 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Url41":
                            {
                                var vEditResult = WordEditHelper.WordEditReplaceHttp(aModel.Url41, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Url41 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Url42":
                            {
                                var vEditResult = WordEditHelper.WordEditReplaceHttp(aModel.Url42, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Url42 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Url43":
                            {
                                var vEditResult = WordEditHelper.WordEditReplaceHttp(aModel.Url43, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Url43 = vEditResult.NewValue; bResult = true; break;
                            }
                        case "Url44":
                            {
                                var vEditResult = WordEditHelper.WordEditReplaceHttp(aModel.Url44, vReplaceString, reg);
                                if (!vEditResult.Result)
                                {
                                    continue;
                                }
                                aModel.Url44 = vEditResult.NewValue; bResult = true; break;
                            }
                        default:
                            // A column name not listed above is ignored rather than rejected, so
                            // an unknown name in Coloums never fails the edit.
                            continue;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed. Changes already written to aModel for
                // earlier columns stay in place, and the result reports whether any of them
                // matched.
                LogContext.GetLogger().Print.Error(ex);
            }

            // True when at least one selected column was replaced. The caller writes back and
            // records history only for models that return true.
            return bResult;
        }

        // WordInsert reads and writes through iBoxDBDao, GridRecordSaver/SavePreResult, GridStatusHelper, MSGridIndex and
        // AdvEditResult fields (ChangedParentCount, ModuleName, RequestOperation, ...) and the columns Status_Flags and
        // Update_Time: another product's data layer and columns, held by no part under any name; nothing in the first
        // commit calls it.
#if SHORTGUIDES_IBOX_WORDINSERT
        /// <summary>
        /// 批量插入
        /// </summary>
        /// <param name="aComm">任务状态</param>
        /// <param name="aKey">数据库状态</param>
        /// <param name="aSelectedUuid">选中的UUID</param>
        /// <param name="aData">插入参数</param>
        /// <returns>编辑结果</returns>
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordInsertEditModel aData)
        {
            var _DBHelper = new DBHelper(aKey);
            // The transaction opens before anything else, so every exit path below ends in Commit
            // or Rollback. The finally block always releases the writer.
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();

            try
            {
                // A cancel seen before any work returns without a Rollback call. Nothing has been
                // written yet at this point.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                #region 准备更新字段
                // Only the columns in this list are written by UpdateOneByUUID. The audit fields
                // come first, followed by the user-chosen columns, so fields that were not edited
                // are never overwritten.
                List<string> _UpdateColumns = new List<string>()
                {
                    "Update_Time",
                    "Update_UserId",
                    "Editor_Flags",
                };
                //永久需要判断重复的数据
                bool _NeedRepeat = NeedRepeat(aData.Coloums);
                // Status_Flags is written only when duplicate checks or history are needed. That
                // is also the only case in which it is changed below.
                if (_NeedRepeat || aData.NeedBackup)
                {
                    _UpdateColumns.Add("Status_Flags");
                }
                _UpdateColumns.AddRange(aData.Coloums);
                #endregion

                // Used as a concurrent set of parent UUIDs, with key and value the same. TryAdd
                // makes repeat parents from parallel chunks harmless.
                var _ParentDic = new ConcurrentDictionary<long, long>();
                // One timestamp is taken for the whole batch, so every record edited in this run
                // gets the same Update_Time.
                var _UpdateTime = DateTime.Now;

                #region 批处理
                #region 任务状态
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                var _TaskResult = true;
                #endregion

                // The selection is split into chunks of EditorConfig.TaskCount UUIDs, and chunks
                // run in parallel against the one open transaction. An exception thrown inside any
                // chunk reaches the outer catch as an AggregateException after the loop ends, and
                // that catch rolls back every chunk's writes.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (v) =>
                {
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        return;
                    }

                    foreach (var vUuid in v)
                    {
                        // Each record is loaded and updated one at a time inside its chunk, all on
                        // the shared connection of the transaction.
                        var vModel = iBoxDBDao.GetOneByUUID<MShortGuides>(_DBHelper.Conn, aKey.TableName, vUuid);

                        #region 保存父ID
                        if (_NeedRepeat || aData.NeedBackup)
                        {
                            // A parent is recorded even when the replace later finds no match in
                            // its record. Those parents are still checked for duplicates.
                            _ParentDic.TryAdd(vModel.ParentUUID, vModel.ParentUUID);
                        }
                        #endregion

                        MShortGuides vOldModel = null;
                        if (aData.NeedBackup)
                        {
                            // The snapshot is copied before the replace mutates vModel, so the
                            // stored pre-edit state holds the old values.
                            vOldModel = new MShortGuides();
                            vOldModel.UpdateObjectValue(vModel);
                            _GridAgent.SavePreResult<MShortGuides>(vOldModel);
                        }
                        var vEditResult = WordEditReplace(vModel, aData.WordRegex, aData);

                        // Records with no match are not written, not stamped and not reported to
                        // the tree status.
                        if (!vEditResult)
                        {
                            continue;
                        }

                        vModel.Update_Time = _UpdateTime;
                        vModel.Update_UserId = UserConfig.UserId;
                        MSGridIndex vGridIndex = null;
                        if (aData.NeedBackup)
                        {
                            // With history on, the editor mark goes into Status_Flags. Without
                            // history it goes into Editor_Flags, which is always in the update
                            // list.
                            vModel.Status_Flags = GridStatusHelper.SetStatus(vModel.Status_Flags, GridStatusHelper.Check_Editor());

                            var vNewModel = new MShortGuides();
                            vNewModel.UpdateObjectValue(vModel);
                            // _SaveGridIndex is false here. The returned index is saved by
                            // _GridAgent.Update only after the record row itself has been written.
                            var vResult = _GridAgent.GridRecordSaver<MShortGuides>(_Comm: aComm, _EditorName: aKey.Name, _EditStatus: "查找替换_批量替换", _ModelName: ModelNameAttribute.GetEditorModelName(typeof(MShortGuides)),
            _Old: vOldModel, _New: vNewModel, _DBHelper: _DBHelper, _SaveGridIndex: false);
                            if (!vResult.Result)
                            {
                                // Throwing here, rather than skipping the record, stops the batch.
                                // It drives the shared rollback, so no record is saved without its
                                // change history.
                                throw new Exception("保存修改记录出错");
                            }
                            vGridIndex = vResult.GridIndex;
                        }
                        else
                        {
                            vModel.Editor_Flags = GridStatusHelper.SetStatus(vModel.Editor_Flags, GridStatusHelper.Check_Editor());
                        }

                        iBoxDBDao.UpdateOneByUUID<MShortGuides>(_DBHelper.Conn, aKey.TableName, vModel, _UpdateColumns);

                        // This marks the record as modified under its parent in the tree status.
                        // The mark only takes effect on _TreeStatus.Commit after the database
                        // commit.
                        _TreeStatus.GridModify(aKey.Name, "MShortGuides", vModel.ParentUUID, vModel.UUID);

                        #region 更新索引
                        if (aData.NeedBackup)
                        {
                            _GridAgent.Update(vGridIndex);
                        }
                        #endregion
                    }

                    #region 进度报告
                    Interlocked.Add(ref _TaskCurrentCount, 1);
                    // The step is the total divided by ReportPer, or 1 when the total is no larger
                    // than ReportPer. For example, with 1000 items and ReportPer 100, a report
                    // goes out every 10th count, and always when the count reaches the total. The
                    // counter is bumped once per chunk, not per record.
                    if (_TaskCurrentCount % (_TaskTotalCount > EditorConfig.ReportPer ? _TaskTotalCount / EditorConfig.ReportPer : 1) == 0 || _TaskTotalCount == _TaskCurrentCount)
                    {
                        var vTmpResult = new AdvEditResult()
                        {
                            ChangedParentCount = 0,
                            ChangedRecordCount = 0,
                            CurrentNumber = _TaskCurrentCount,
                            Extend1 = 0,
                            Extend2 = 0,
                            ModuleName = "FEditorList",
                            NeedRefresh = false,
                            RequestOperation = RequestCommandCode.TaskProcess,
                            Result = true,
                            SelectedUuids = new List<long>(),
                            TotalNumber = _TaskTotalCount,
                        };
                        aComm.TaskProcess(vTmpResult);
                    }
                    #endregion
                });
                #endregion

                #region 父结点字符型数字重复校验
                if (_NeedRepeat || aData.NeedBackup)
                {
                    // The duplicate check runs once over all touched parents after the parallel
                    // phase. It is skipped when IgnoreRepeatCheck is nonzero or no parent was
                    // gathered. An exception from it goes to the catch and rolls back.
                    if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                    {
                        RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                    }
                }
                #endregion

                // A cancel raised during the parallel phase is honored here. Work from chunks that
                // already finished is rolled back rather than committed.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The database commits first, then the grid history and the tree status. If the
                // database commit throws, neither of the others is committed.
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
                // Every failure ends here: errors from the parallel loop, a failed history save,
                // or the duplicate check. The whole batch is rolled back and the result is false.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // The writer is released on every path, including the early return on cancel.
                _DBHelper.ReleaseWriter();
            }
        }
#endif
    }
}
