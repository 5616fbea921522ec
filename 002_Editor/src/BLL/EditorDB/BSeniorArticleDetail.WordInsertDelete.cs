using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;

//*****************************
//          高级信息页
//*****************************
namespace Editor.BLL.EditorDB
{
    public partial class BSeniorArticleDetail
    {
        /// <summary>
        /// 高级信息页插入JSON
        /// </summary>
        /// <param name="aM"></param>
        /// <param name="aData"></param> 
        /// <returns></returns>
        private static bool WordInsert_JsonArticleDetails(MSeniorArticleDetail aM, WordInsertEditModel aData)
        {
            // Starts false and becomes true only when at least one chosen column actually changes,
            // so the caller writes the row only when there is something to save.
            bool _Result = false;
            try
            {
                foreach (var item in aData.Coloums)
                {
                    switch (item)
                    {
                        //标题
                        case nameof(JW_SeniorArticleDetail.Title):
                            {
                                // The continue here moves on to the next chosen column, not out of
                                // the switch, so an empty field is left untouched when IsSkipNull
                                // is set. Without IsSkipNull, empty fields are also passed to the
                                // insert helper.
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aM.Title))
                                    continue;
                                //判断当前列的值是否存在并执行插入操作
                                WordEditResult _Result1 = WordEditHelper.WordEditInsert(aM.Title, aData.InsertString, aData.Post);
                                // The field and the changed flag are updated only when the helper
                                // reports success. A column the helper declines leaves both the
                                // value and the flag as they were.
                                if (_Result1.Result)
                                {
                                    aM.Title = _Result1.NewValue;
                                    _Result = true;
                                }
                                break;
                            }
                        //描述文本
                        case nameof(JW_SeniorArticleDetail.DescText):
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aM.DescText))
                                    continue;
                                //判断当前列的值是否存在并执行插入操作
                                WordEditResult _Result2 = WordEditHelper.WordEditInsert(aM.DescText, aData.InsertString, aData.Post);
                                if (_Result2.Result)
                                {
                                    aM.DescText = _Result2.NewValue;
                                    _Result = true;
                                }
                                break;

                            }
                        //文章1标题
                        case nameof(JW_SeniorArticleDetail.Article1Title):
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aM.Article1Title))
                                    continue;
                                //判断当前列的值是否存在并执行插入操作
                                WordEditResult _Result16 = WordEditHelper.WordEditInsert(aM.Article1Title, aData.InsertString, aData.Post);
                                if (_Result16.Result)
                                {
                                    aM.Article1Title = _Result16.NewValue;
                                    _Result = true;
                                }
                                break;
                            }
                        //文章2标题
                        case nameof(JW_SeniorArticleDetail.Article2Title):
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aM.Article2Title))
                                    continue;
                                //判断当前列的值是否存在并执行插入操作
                                WordEditResult _Result17 = WordEditHelper.WordEditInsert(aM.Article2Title, aData.InsertString, aData.Post);
                                if (_Result17.Result)
                                {
                                    aM.Article2Title = _Result17.NewValue;
                                    _Result = true;
                                }
                                break;
                            }
                        //文章1内容
                        case nameof(JW_SeniorArticleDetail.Article1Text):
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aM.Article1Text))
                                    continue;
                                //判断当前列的值是否存在并执行插入操作
                                WordEditResult _Result18 = WordEditHelper.WordEditInsert(aM.Article1Text, aData.InsertString, aData.Post);
                                if (_Result18.Result)
                                {
                                    aM.Article1Text = _Result18.NewValue;
                                    _Result = true;
                                }
                                break;
                            }
                        //文章2内容
                        case nameof(JW_SeniorArticleDetail.Article2Text):
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aM.Article2Text))
                                    continue;
                                //判断当前列的值是否存在并执行插入操作
                                WordEditResult _Result19 = WordEditHelper.WordEditInsert(aM.Article2Text, aData.InsertString, aData.Post);
                                if (_Result19.Result)
                                {
                                    aM.Article2Text = _Result19.NewValue;
                                    _Result = true;
                                }
                                break;
                            }
                        //文章1链接
                        case nameof(JW_SeniorArticleDetail.Article1Url):
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aM.Article1Url))
                                    continue;
                                //判断当前列的值是否存在并执行插入操作
                                WordEditResult _Result20 = WordEditHelper.WordEditInsert(aM.Article1Url, aData.InsertString, aData.Post);
                                if (_Result20.Result)
                                {
                                    aM.Article1Url = _Result20.NewValue;
                                    _Result = true;
                                }
                                break;
                            }
                        //文章2链接
                        case nameof(JW_SeniorArticleDetail.Article2Url):
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aM.Article2Url))
                                    continue;
                                //判断当前列的值是否存在并执行插入操作
                                WordEditResult _Result21 = WordEditHelper.WordEditInsert(aM.Article2Url, aData.InsertString, aData.Post);
                                if (_Result21.Result)
                                {
                                    aM.Article2Url = _Result21.NewValue;
                                    _Result = true;
                                }
                                break;
                            }
                        //显示链接
                        case nameof(JW_SeniorArticleDetail.ShowUrl):
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aM.ShowUrl))
                                    continue;
                                //判断当前列的值是否存在并执行插入操作
                                WordEditResult _Result4 = WordEditHelper.WordEditInsert(aM.ShowUrl, aData.InsertString, aData.Post);
                                if (_Result4.Result)
                                {
                                    aM.ShowUrl = _Result4.NewValue;
                                    _Result = true;
                                }
                                break;
                            }
                        //目标链接                       
                        case nameof(JW_SeniorArticleDetail.TargetUrl):
                            {
                                // The target link goes through WordEditInsertHttp rather than
                                // WordEditInsert, unlike every other column. Keep that split if
                                // columns are added or moved.
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aM.TargetUrl))
                                    continue;
                                //判断当前列的值是否存在并执行插入操作
                                WordEditResult _Result5 = WordEditHelper.WordEditInsertHttp(aM.TargetUrl, aData.InsertString, aData.Post);
                                if (_Result5.Result)
                                {
                                    aM.TargetUrl = _Result5.NewValue;
                                    _Result = true;
                                }
                                break;
                            }

                    }
                }
            }
            catch (Exception theE)
            {
                //写入日志
                App.Logging.LogContext.GetLogger().Print.Error(theE);
            }
            // If a helper throws part-way through the loop, the error is only logged. Columns
            // already changed stay changed on aM, and true is still returned if any of them
            // changed, so the caller saves that partial edit.
            return _Result;
        }
        //==========================高级内容页整块处理（删除，插入）==========================

        #region 整块编辑
        // Written for another data layer: DBHelper.Writer/MSeniorArticleDetailDal, WhereModel, LockHelper, MNodeConfig,
        // TreeEditStatusFactory.SetStatus, GridIndexFactory.UpBackupData; nothing in the first commit calls it
        // (WordDelete_JsonArticleDetails is its row step).
#if BSENIORARTICLEDETAIL_WRITER
        /// <summary>
        /// 个体存储之删除
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid">选中的UUID</param>
        /// <param name="aData">编辑对象</param>
        /// <returns></returns>
        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordDeleteEditModel aData)
        {
            // All workers share this one helper, its transaction and its Writer. Every row update
            // and backup below lands in the same transaction and is committed or rolled back as a
            // unit.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                // A cancel before any work returns without calling Rollback. Nothing has been
                // written yet, and the finally block still releases the writer.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The written column set is always the three node bookkeeping columns plus exactly
                // the columns chosen for editing. Columns outside this list are not saved even if
                // they were changed on the model.
                List<string> _UpdateColumns = new List<string>() { MNodeConfig.WhetherPlugs, MNodeConfig.NodeEditTime, MNodeConfig.NodeEditTarget };
                _UpdateColumns.AddRange(aData.Coloums);
                // Taken once so that every row touched by this batch gets the same edit time.
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // The selected parent UUIDs are split into chunks by EditorConfig.TaskCount, and
                // the chunks run in parallel. Each chunk walks its UUIDs in order.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _UpdateUuids =>
                {
                    foreach (var _Uuid in _UpdateUuids)
                    {
                        // The check is repeated per parent and per row so a cancel stops each
                        // worker at its next step instead of at the end of its chunk.
                        if (aComm.IsCancel || !_TaskResult)
                            break;
                        //更新现有节点
                        WhereModel _Where = new WhereModel(MSeniorDetailConfig.ParentUUID, JW_Operator.equal, _Uuid);
                        List<MSeniorArticleDetail> _UpdateData = _DBHelper.MSeniorArticleDetailDal.Get(_Where);
                        foreach (var _UpdateM in _UpdateData)
                        {
                            if (aComm.IsCancel || !_TaskResult)
                                break;
                            // Only rows whose cleared columns were non-empty are written, backed
                            // up and marked. Rows that are already blank cause no database write.
                            if (WordDelete_JsonArticleDetails(_UpdateM, aData))
                            {
                                _DBHelper.MSeniorArticleDetailDal.UpdateMut(_UpdateM, _UpdateColumns, _UpdateTime, _DBHelper.Writer);
                                // The backup uses the same Writer, so it is part of the open
                                // transaction.
                                if (aData.NeedBackup)
                                    _GridAgent.UpBackupData(_UpdateM.UUID, _DBHelper.Writer);
                                // The row is marked as edited here. The status is only persisted
                                // by the Commit on the tree status after the database commit.
                                _TreeStatus.SetStatus(_UpdateM.UUID, false);
                            }
                        }
                        if (aComm.IsCancel)
                        {
                            _EditResult.Result = false;
                            // This return leaves only the current worker's lambda. Other chunks
                            // stop at their own checks, and the rollback below runs once
                            // Parallel.ForEach has finished.
                            return;
                        }
                        using (LockHelper _LockModule = new LockHelper(HashIds.MutCreatLocks, _Uuid.ToString()))
                        {
                            _LockModule.WaitOne();
                            _TaskCurrentCount++;
                            _LockModule.ReleaseMutex();
                        }
                    }
                });
                // Cancellation after the parallel run discards every update made by all workers,
                // not just the unfinished ones.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The database commit comes first, and the backup and edit-status commits follow
                // it. If the database commit throws, the catch rolls back and those two are never
                // committed.
                _DBHelper.Commit();
                // The grid backups are only committed when backups were requested, which matches
                // the calls made inside the loop.
                if (aData.NeedBackup)
                    _GridAgent.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception e)
            {
                // Any exception from a worker reaches here wrapped by Parallel.ForEach, and the
                // whole batch is rolled back.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(e);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // Runs on every path, including the early cancel return, so the writer is always
                // released.
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        /// <summary>
        /// 文章详情之删除
        /// </summary>
        /// <param name="aM"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        private static bool WordDelete_JsonArticleDetails(MSeniorArticleDetail aM, WordDeleteEditModel aData)
        {
            // Deletion means setting a column to an empty string. The result is true only if some
            // chosen column held a value before the delete.
            bool _Result = false;
            try
            {
                foreach (var item in aData.Coloums)
                {
                    // Unlike the insert path, the delete path also handles the two article picture
                    // columns.
                    switch (item)
                    {
                        //标题
                        case nameof(JW_SeniorArticleDetail.Title):
                            {
                                if(!string.IsNullOrEmpty(aM.Title))
                                {
                                    aM.Title = "";
                                    _Result = true;
                                }                                
                                break;
                            }
                        //描述文本
                        case nameof(JW_SeniorArticleDetail.DescText):
                            {
                                if (!string.IsNullOrEmpty(aM.DescText))
                                {
                                    aM.DescText = "";
                                    _Result = true;
                                }
                                break;
                            }
                        //显示链接
                        case nameof(JW_SeniorArticleDetail.ShowUrl):
                            {
                                if (!string.IsNullOrEmpty(aM.ShowUrl))
                                {
                                    aM.ShowUrl = "";
                                    _Result = true;
                                }
                                break;
                            }
                        //目标链接                       
                        case nameof(JW_SeniorArticleDetail.TargetUrl):
                            {

                                if (!string.IsNullOrEmpty(aM.TargetUrl))
                                {
                                    aM.TargetUrl = "";
                                    _Result = true;
                                }
                                break;
                            }
                        //文章1标题
                        case nameof(JW_SeniorArticleDetail.Article1Title):
                            {
                                if (!string.IsNullOrEmpty(aM.Article1Title))
                                {
                                    aM.Article1Title = "";
                                    _Result = true;
                                }
                                break;
                            }
                        //文章1内容
                        case nameof(JW_SeniorArticleDetail.Article1Text):
                            {
                                if (!string.IsNullOrEmpty(aM.Article1Text))
                                {
                                    aM.Article1Text = "";
                                    _Result = true;
                                }
                                break;
                            }
                        //文章1链接
                        case nameof(JW_SeniorArticleDetail.Article1Url):
                            {
                                if (!string.IsNullOrEmpty(aM.Article1Url))
                                {
                                    aM.Article1Url = "";
                                    _Result = true;
                                }
                                break;
                            }
                        //文章1图片链接
                        case nameof(JW_SeniorArticleDetail.Article1Pic):
                            {
                                if (!string.IsNullOrEmpty(aM.Article1Pic))
                                {
                                    aM.Article1Pic = "";
                                    _Result = true;
                                }
                                break;
                            }
                        //文章2标题
                        case nameof(JW_SeniorArticleDetail.Article2Title):
                            {
                                if (!string.IsNullOrEmpty(aM.Article2Title))
                                {
                                    aM.Article2Title = "";
                                    _Result = true;
                                }
                                break;
                            }
                        //文章2内容
                        case nameof(JW_SeniorArticleDetail.Article2Text):
                            {
                                if (!string.IsNullOrEmpty(aM.Article2Text))
                                {
                                    aM.Article2Text = "";
                                    _Result = true;
                                }
                                break;
                            }
                        //文章2链接
                        case nameof(JW_SeniorArticleDetail.Article2Url):
                            {
                                if (!string.IsNullOrEmpty(aM.Article2Url))
                                {
                                    aM.Article2Url = "";
                                    _Result = true;
                                }
                                break;
                            }
                        //文章2图片链接
                        case nameof(JW_SeniorArticleDetail.Article2Pic):
                            {
                                if (!string.IsNullOrEmpty(aM.Article2Pic))
                                {
                                    aM.Article2Pic = "";
                                    _Result = true;
                                }
                                break;
                            }
                        // Chosen columns without a case here are ignored. They are still included
                        // in the column list that the caller writes.
                        default:
                            break;
                    }
                }
            }
            catch (Exception theE)
            {
                //写入日志
                App.Logging.LogContext.GetLogger().Print.Error(theE);
            }
            return _Result;
        }
        #endregion

        #region 整块插入
        // Written for another data layer: DBHelper.Writer/MSeniorArticleDetailDal, WhereModel, LockHelper, MNodeConfig,
        // TreeEditStatusFactory.SetStatus, GridIndexFactory.UpBackupData; nothing in the first commit calls it
        // (.ImageAndTrackUrl's CommonFun is its row step).
#if BSENIORARTICLEDETAIL_WRITER
        /// <summary>
        /// 文章详情公共方法
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public static AdvEditResult WordCommon(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordCommonEditModel aData)
        {
            // The insert path uses the same single-transaction setup as WordDelete. All row
            // updates and backups share this helper's Writer.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                // As in WordDelete, a cancel before any work returns without a rollback, and the
                // writer is released in finally.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The written columns are the node bookkeeping columns plus the columns chosen for
                // insertion.
                List<string> _UpdateColumns = new List<string>() { MNodeConfig.WhetherPlugs, MNodeConfig.NodeEditTime, MNodeConfig.NodeEditTarget };
                _UpdateColumns.AddRange(aData.Coloums);
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // Runs in chunks in parallel like WordDelete. This loop has no mid-chunk cancel
                // return, so a cancel is only noticed at the per-parent and per-row checks.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _UpdateUuids =>
                {
                    foreach (var _Uuid in _UpdateUuids)
                    {
                        if (aComm.IsCancel || !_TaskResult)
                            break;
                        //更新现有节点

                        WhereModel _Where = new WhereModel(MSeniorDetailConfig.ParentUUID, JW_Operator.equal, _Uuid);
                        List<MSeniorArticleDetail> _UpdateData = _DBHelper.MSeniorArticleDetailDal.Get(_Where);
                        foreach (var _UpdateM in _UpdateData)
                        {
                            if (aComm.IsCancel || !_TaskResult)
                                break;
                            // A row is written, backed up and marked only when
                            // WordCommon_JsonArticleDetails reports a change.
                            if (WordCommon_JsonArticleDetails(_UpdateM, aData))
                            {                                
                                _DBHelper.MSeniorArticleDetailDal.UpdateMut(_UpdateM, _UpdateColumns, _UpdateTime, _DBHelper.Writer);
                                if (aData.NeedBackup)
                                    _GridAgent.UpBackupData(_UpdateM.UUID, _DBHelper.Writer);
                                _TreeStatus.SetStatus(_UpdateM.UUID, false);
                            }
                        }
                        using (LockHelper _LockModule = new LockHelper(HashIds.MutCreatLocks, _Uuid.ToString()))
                        {
                            _LockModule.WaitOne();
                            _TaskCurrentCount++;
                            _LockModule.ReleaseMutex();
                        }
                    }
                });
                // Cancellation after the parallel run rolls back every change from every worker.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The database commit comes before the backup and edit-status commits. An
                // exception here skips them and triggers the rollback in catch.
                _DBHelper.Commit();
                if (aData.NeedBackup)
                    _GridAgent.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception e)
            {
                // Any failure in any worker discards the whole batch.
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
    }
}
