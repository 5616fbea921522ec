using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// JW_SeniorSupremeGoods 业务逻辑
    /// </summary>
    public partial class BSeniorSupremeGoods
    {
        #region  高级编辑 公共字段

#if SUPREMEGOODS_BATCH_STATUS // JW_Batch/JW_Status/JW_UpdateTime columns, DBHelper.Reader/WriteStringsAndUUID, EditJudgmentBatch, SetModifyTimeBatchStatus, TaskCommand.ProgressAction: no part holds them; nothing calls these entries (BatchTrackPara's TrackURL is BSeniorSupremeGoods.TrackURL.cs)
        /// <summary>
        /// 万能编辑 公共
        /// </summary>
        /// <param name="aComm">任务控制</param>
        /// <param name="aKey">数据库Key</param>
        /// <param name="aSelectedUuid">要编辑的列表</param>
        /// <param name="aData">万能编辑数据</param>
        /// <returns></returns>
        public static AdvEditResult WordCommon(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordCommonEditModel aData)
        {
            // The transaction opens before the try block, so the finally at the end always
            // releases the writer, even on the early cancel return.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                // Cancellation before any row is touched returns false without a rollback, because
                // nothing has been written yet.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                //需要更新的列信息
                List<string> _UpdateColumns = new List<string> { MSeniorSupremeGoods.JW_UpdateTime, MSeniorSupremeGoods.JW_Batch, MSeniorSupremeGoods.JW_Status };
                // WriteStringsAndUUID writes only these columns: the three fixed bookkeeping
                // columns plus every column the user chose to edit.
                _UpdateColumns.AddRange(aData.Coloums);

                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // The selected ids are split into chunks by EditorConfig.TaskCount. Chunks run in
                // parallel, and each chunk walks its ids one after another on a single thread. All
                // chunks share one DBHelper and one transaction.
                Parallel.ForEach(Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (_PerTask) =>
                {
                    #region 开启线程池

                    foreach (long item in _PerTask)
                    {
                        // _TaskResult is shared by all chunks. Once one chunk fails or the user
                        // cancels, every other chunk stops at its next row instead of finishing
                        // its work.
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            _TaskResult = false;
                            break;
                        }

                        try
                        {
                            // An id of zero is never looked up. It is skipped and does not count
                            // toward progress.
                            if (item == 0)
                            {
                                continue;
                            }

                            MSeniorSupremeGoods _Source = _DBHelper.Reader.QueryByJW_UUID<MSeniorSupremeGoods>((int)item) as MSeniorSupremeGoods;
                            if (_Source == null)
                            {
                                continue;
                            }
                            // The clear runs before the wait-judgment check and before the edit,
                            // but it only changes the object in memory. If the row is then
                            // skipped, or the edit changes nothing, the cleared fields are never
                            // written.
                            if (aData.IsClearBefore)
                            {
                                ClearFieldBeforeProgress(_Source, aData);
                            }
                            // Rows that fail the wait-judgment check are left unchanged, even if
                            // they were cleared in memory above.
                            if (!EditJudgmentBatch<MSeniorSupremeGoods>.IsWaitJudgment(_Source))
                            {
                                continue;
                            }
                            // A row is written only when at least one edited column actually
                            // changed. Rows with no match are not written and not counted.
                            if (EditWordCommonFun(_Source, aData))
                            {
                                //进度加1
                                System.Threading.Interlocked.Increment(ref _TaskCurrentCount);
                                //处于优先级顶层
                                aComm.ProgressAction(_TaskTotalCount, _TaskCurrentCount);

                                // This fills the values for the three fixed columns placed at the
                                // front of _UpdateColumns. It must run before the write, or those
                                // columns would keep their old values.
                                _Source.SetModifyTimeBatchStatus();

                                if (aData.NeedBackup)
                                {
                                    // The backup is taken from the already edited object, before
                                    // the write. It is only committed after the database commit
                                    // below.
                                    _GridAgent.BackupGridValues(item, _Source);
                                }

                                _DBHelper.WriteStringsAndUUID(_UpdateColumns, item, _Source);
                            }
                        }
                        catch (Exception error)
                        {
                            LogContext.GetLogger().Print.Error(error);
                            _TaskResult = false;
                            break;
                        }

                    }

                    #endregion

                });

                // All rows commit together or none do. A cancel or a single failing row rolls back
                // every row already written by any chunk.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The order is: database commit first, then the grid backup, then the tree status.
                // The side stores are committed only once the row changes are final.
                _DBHelper.Commit();

                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }

                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception _Error)
            {
                // This catches failures outside the per-row loop, such as building the column list
                // or splitting the ids. Per-row errors are caught inside the loop and handled
                // through _TaskResult.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(_Error);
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
        /// 万能编辑方法
        /// </summary>
        /// <param name="aSource">当前数据</param>
        /// <param name="aData">万能编辑数据</param>
        /// <returns>是否成功</returns>
        private static bool EditWordCommonFun(MSeniorSupremeGoods aSource, WordCommonEditModel aData)
        {
            // The method returns true if any listed column changed. An exception is logged and
            // returns whatever was set before it, so earlier changes to the object remain.
            bool _Result = false;
            try
            {
                // Only the columns handled by the switch are edited. Null or unknown column names
                // are ignored, but they are still part of _UpdateColumns in the caller.
                foreach (string _Columns in aData.Coloums)
                {
                    if (_Columns == null)
                    {
                        continue;
                    }
                    switch (_Columns)
                    {
                        case MSeniorSupremeGoods.FIELD_Title:
                            {
                                // With IsSkipNull set, empty fields are left as they are rather
                                // than having the edit applied to them.
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aSource.Title))
                                {
                                    // In C#, a continue inside a switch moves to the next column
                                    // of the foreach. It does not just leave the switch.
                                    continue;
                                }
                                WordEditResult _CommonResult = WordEditHelper.WordEditCommon(aSource.Title, aData.CommonString);
                                if (!_CommonResult.Result)
                                {
                                    // When the helper reports no change, the field keeps its value
                                    // and does not mark the row as changed.
                                    continue;
                                }
                                aSource.Title = _CommonResult.NewValue;
                                _Result = true;
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_DescText:
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aSource.DescText))
                                {
                                    continue;
                                }
                                WordEditResult _CommonResult = WordEditHelper.WordEditCommon(aSource.DescText, aData.CommonString);
                                if (!_CommonResult.Result)
                                {
                                    continue;
                                }
                                aSource.DescText = _CommonResult.NewValue;
                                _Result = true;
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_ShowUrl:
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl))
                                {
                                    continue;
                                }
                                WordEditResult _CommonResult = WordEditHelper.WordEditCommon(aSource.ShowUrl, aData.CommonString);
                                if (!_CommonResult.Result)
                                {
                                    continue;
                                }
                                aSource.ShowUrl = _CommonResult.NewValue;
                                _Result = true;
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_TargetUrl:
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl))
                                {
                                    continue;
                                }
                                // URL fields go through the Http variant of the edit helper. The
                                // plain text fields use WordEditCommon.
                                WordEditResult _CommonResult = WordEditHelper.WordEditCommonHttp(aSource.TargetUrl, aData.CommonString);
                                if (!_CommonResult.Result)
                                {
                                    continue;
                                }
                                aSource.TargetUrl = _CommonResult.NewValue;
                                _Result = true;
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_PicTitle1:
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aSource.PicTitle1))
                                {
                                    continue;
                                }
                                WordEditResult _CommonResult = WordEditHelper.WordEditCommon(aSource.PicTitle1, aData.CommonString);
                                if (!_CommonResult.Result)
                                {
                                    continue;
                                }
                                aSource.PicTitle1 = _CommonResult.NewValue;
                                _Result = true;
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_PicTitle2:
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aSource.PicTitle2))
                                {
                                    continue;
                                }
                                WordEditResult _CommonResult = WordEditHelper.WordEditCommon(aSource.PicTitle2, aData.CommonString);
                                if (!_CommonResult.Result)
                                {
                                    continue;
                                }
                                aSource.PicTitle2 = _CommonResult.NewValue;
                                _Result = true;
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_PicTitle3:
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aSource.PicTitle3))
                                {
                                    continue;
                                }
                                WordEditResult _CommonResult = WordEditHelper.WordEditCommon(aSource.PicTitle3, aData.CommonString);
                                if (!_CommonResult.Result)
                                {
                                    continue;
                                }
                                aSource.PicTitle3 = _CommonResult.NewValue;
                                _Result = true;
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_ProTitle1:
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aSource.ProTitle1))
                                {
                                    continue;
                                }
                                WordEditResult _CommonResult = WordEditHelper.WordEditCommon(aSource.ProTitle1, aData.CommonString);
                                if (!_CommonResult.Result)
                                {
                                    continue;
                                }
                                aSource.ProTitle1 = _CommonResult.NewValue;
                                _Result = true;
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_ProPrice1:
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aSource.ProPrice1))
                                {
                                    continue;
                                }
                                WordEditResult _CommonResult = WordEditHelper.WordEditCommon(aSource.ProPrice1, aData.CommonString);
                                if (!_CommonResult.Result)
                                {
                                    continue;
                                }
                                aSource.ProPrice1 = _CommonResult.NewValue;
                                _Result = true;
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_ProUrl1:
                            {
                                if (aData.IsSkipNull && string.IsNullOrEmpty(aSource.ProUrl1))
                                {
                                    continue;
                                }
                                // ProUrl1 is a link field, so it takes the Http variant like
                                // TargetUrl.
                                WordEditResult _CommonResult = WordEditHelper.WordEditCommonHttp(aSource.ProUrl1, aData.CommonString);
                                if (!_CommonResult.Result)
                                {
                                    continue;
                                }
                                aSource.ProUrl1 = _CommonResult.NewValue;
                                _Result = true;
                                break;
                            }
                    }
                }
            }
            catch (Exception _Error)
            {
                LogContext.GetLogger().Print.Error(_Error);
            }
            return _Result;
        }

        /// <summary>
        /// 在编辑之前清除字段
        /// </summary>
        /// <param name="aSource">当前数据</param>
        /// <param name="aData">删除编辑数据</param>
        /// <returns></returns>
        private static bool ClearFieldBeforeProgress(MSeniorSupremeGoods aSource, WordDeleteEditModel aData)
        {
            // Clearing covers more columns than the text edit does: ProTitle2, ProUrl2, ProPrice2
            // and CheckMore can be cleared here but are not edited afterwards. The return value is
            // ignored by the caller.
            bool _Result = false;
            try
            {
                foreach (string _Columns in aData.Coloums)
                {
                    if (_Columns == null)
                    {
                        continue;
                    }
                    switch (_Columns)
                    {
                        case MSeniorSupremeGoods.FIELD_Title:
                            {
                                // A field that is already empty is not counted as cleared.
                                if (string.IsNullOrEmpty(aSource.Title))
                                {
                                    continue;
                                }
                                // Fields are set to an empty string, not null, so later
                                // IsNullOrEmpty checks treat them as empty.
                                aSource.Title = "";
                                _Result = true;
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_DescText:
                            {
                                if (string.IsNullOrEmpty(aSource.DescText))
                                {
                                    continue;
                                }
                                aSource.DescText = "";
                                _Result = true;
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_ShowUrl:
                            {
                                if (string.IsNullOrEmpty(aSource.ShowUrl))
                                {
                                    continue;
                                }
                                aSource.ShowUrl = "";
                                _Result = true;
                                break;
                            }

                        case MSeniorSupremeGoods.FIELD_TargetUrl:
                            {
                                if (string.IsNullOrEmpty(aSource.TargetUrl))
                                {
                                    continue;
                                }
                                aSource.TargetUrl = "";
                                _Result = true;
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_PicTitle1:
                            {
                                if (string.IsNullOrEmpty(aSource.PicTitle1))
                                {
                                    continue;
                                }
                                aSource.PicTitle1 = "";
                                _Result = true;
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_PicTitle2:
                            {
                                if (string.IsNullOrEmpty(aSource.PicTitle2))
                                {
                                    continue;
                                }
                                aSource.PicTitle2 = "";
                                _Result = true;
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_PicTitle3:
                            {
                                if (string.IsNullOrEmpty(aSource.PicTitle3))
                                {
                                    continue;
                                }
                                aSource.PicTitle3 = "";
                                _Result = true;
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_ProTitle1:
                            {
                                if (string.IsNullOrEmpty(aSource.ProTitle1))
                                {
                                    continue;
                                }
                                aSource.ProTitle1 = "";
                                _Result = true;
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_ProUrl1:
                            {
                                if (string.IsNullOrEmpty(aSource.ProUrl1))
                                {
                                    continue;
                                }
                                aSource.ProUrl1 = "";
                                _Result = true;
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_ProPrice1:
                            {
                                if (string.IsNullOrEmpty(aSource.ProPrice1))
                                {
                                    continue;
                                }
                                aSource.ProPrice1 = "";
                                _Result = true;
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_ProTitle2:
                            {
                                if (string.IsNullOrEmpty(aSource.ProTitle2))
                                {
                                    continue;
                                }
                                aSource.ProTitle2 = "";
                                _Result = true;
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_ProUrl2:
                            {
                                if (string.IsNullOrEmpty(aSource.ProUrl2))
                                {
                                    continue;
                                }
                                aSource.ProUrl2 = "";
                                _Result = true;
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_ProPrice2:
                            {
                                if (string.IsNullOrEmpty(aSource.ProPrice2))
                                {
                                    continue;
                                }
                                aSource.ProPrice2 = "";
                                _Result = true;
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_CheckMore:
                            {
                                if (string.IsNullOrEmpty(aSource.CheckMore))
                                {
                                    continue;
                                }
                                aSource.CheckMore = "";
                                _Result = true;
                                break;
                            }
                    }
                }
            }
            catch (Exception _Error)
            {
                LogContext.GetLogger().Print.Error(_Error);
            }
            return _Result;
        }


#if SUPREMEGOODS_BATCH_STATUS // JW_Batch/JW_Status/JW_UpdateTime columns, DBHelper.Reader/WriteStringsAndUUID, EditJudgmentBatch, SetModifyTimeBatchStatus, TaskCommand.ProgressAction: no part holds them; nothing calls these entries (BatchTrackPara's TrackURL is BSeniorSupremeGoods.TrackURL.cs)
        /// <summary>
        /// 替换图片 公共
        /// </summary>
        /// <param name="aComm">任务控制</param>
        /// <param name="aKey">数据库Key</param>
        /// <param name="aSelectedUuid">行编号列表</param>
        /// <param name="aData">替换图片数据</param>
        /// <returns>反馈结果</returns>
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

                //需要更新的列信息
                List<string> _UpdateColumns = new List<string> { MSeniorSupremeGoods.JW_UpdateTime, MSeniorSupremeGoods.JW_Batch, MSeniorSupremeGoods.JW_Status };
                _UpdateColumns.AddRange(aData.Coloums);

                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (_PerTask) =>
                {
                    #region 开启线程池

                    foreach (long item in _PerTask)
                    {
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            _TaskResult = false;
                            break;
                        }

                        try
                        {
                            if (item == 0)
                            {
                                continue;
                            }

                            MSeniorSupremeGoods _Source = _DBHelper.Reader.QueryByJW_UUID<MSeniorSupremeGoods>((int)item) as MSeniorSupremeGoods;
                            if (_Source == null)
                            {
                                continue;
                            }
                            // Image replacement skips the clear-before step, but it still applies
                            // the same wait-judgment filter as the text edit.
                            if (!EditJudgmentBatch<MSeniorSupremeGoods>.IsWaitJudgment(_Source))
                            {
                                continue;
                            }

                            // The row is written only if at least one picture column actually
                            // received a different path.
                            if (ImageEditFun(_Source, aData))
                            {
                                //进度加1
                                System.Threading.Interlocked.Increment(ref _TaskCurrentCount);
                                //处于优先级顶层
                                aComm.ProgressAction(_TaskTotalCount, _TaskCurrentCount);
                                _Source.SetModifyTimeBatchStatus();

                                _DBHelper.WriteStringsAndUUID(_UpdateColumns, item, _Source);
                            }
                        }
                        catch (Exception error)
                        {
                            LogContext.GetLogger().Print.Error(error);
                            _TaskResult = false;
                            break;
                        }

                    }

                    #endregion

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
            catch (Exception _Error)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(_Error);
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
        /// 替换图片
        /// </summary>
        /// <param name="aSource">数据库对象</param>
        /// <param name="aModel">替换图片数据</param>
        /// <returns></returns>
        public static bool ImageEditFun(MSeniorSupremeGoods aSource, ImageEditModel aModel)
        {
            // Every selected picture column receives the same ImagePath. A column that already
            // holds that path does not count as a change.
            bool _Result = false;
            try
            {

                foreach (string _Columns in aModel.Coloums)
                {
                    if (_Columns == null)
                    {
                        continue;
                    }
                    switch (_Columns)
                    {
                        case MSeniorSupremeGoods.FIELD_PicImg1:
                            {
                                // The comparison is by string value. Two paths that differ only in
                                // case or separators count as different.
                                if (aSource.PicImg1 != aModel.ImagePath)
                                {
                                    aSource.PicImg1 = aModel.ImagePath;
                                    _Result = true;
                                }
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_PicImg2:
                            {
                                if (aSource.PicImg2 != aModel.ImagePath)
                                {
                                    aSource.PicImg2 = aModel.ImagePath;
                                    _Result = true;
                                }
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_PicImg3:
                            {
                                if (aSource.PicImg3 != aModel.ImagePath)
                                {
                                    aSource.PicImg3 = aModel.ImagePath;
                                    _Result = true;
                                }
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_PicImg4:
                            {
                                if (aSource.PicImg4 != aModel.ImagePath)
                                {
                                    aSource.PicImg4 = aModel.ImagePath;
                                    _Result = true;
                                }
                                break;
                            }
                    }
                }


            }
            catch (Exception _Error)
            {
                LogContext.GetLogger().Print.Error(_Error);
            }
            return _Result;
        }



#if SUPREMEGOODS_BATCH_STATUS // JW_Batch/JW_Status/JW_UpdateTime columns, DBHelper.Reader/WriteStringsAndUUID, EditJudgmentBatch, SetModifyTimeBatchStatus, TaskCommand.ProgressAction: no part holds them; nothing calls these entries (BatchTrackPara's TrackURL is BSeniorSupremeGoods.TrackURL.cs)
        /// <summary>
        /// URL检测替换
        /// </summary>
        /// <param name="aComm">任务控制</param>
        /// <param name="aKey">数据源</param>
        /// <param name="UUIDs">编辑对象</param>
        /// <param name="aTemplate">URL检测替换数据</param>
        /// <returns></returns>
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
                    _EditResult.Result = false;
                    return _EditResult;
                }

                //需要更新的列信息
                List<string> _UpdateColumns = new List<string> { MSeniorSupremeGoods.JW_UpdateTime, MSeniorSupremeGoods.JW_Batch, MSeniorSupremeGoods.JW_Status };
                // When the template lists no columns, only the three fixed columns would be
                // written.
                if (aTemplate.URLModel.Coloums != null)
                {
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }

                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = UUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount), (_PerTask) =>
                {
                    #region 开启线程池

                    foreach (long item in _PerTask)
                    {
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            _TaskResult = false;
                            break;
                        }

                        try
                        {
                            if (item == 0)
                            {
                                continue;
                            }

                            // The long id is passed to the lookup as an int.
                            MSeniorSupremeGoods _Source = _DBHelper.Reader.QueryByJW_UUID<MSeniorSupremeGoods>((int)item) as MSeniorSupremeGoods;
                            if (_Source == null)
                            {
                                continue;
                            }
                            // Unlike the other two edits, tracking rewrite does not apply the
                            // wait-judgment filter. Any found row whose URL changes is written.
                            if (URLEditFun(_Source, aTemplate))
                            {
                                //进度加1
                                System.Threading.Interlocked.Increment(ref _TaskCurrentCount);
                                //处于优先级顶层
                                aComm.ProgressAction(_TaskTotalCount, _TaskCurrentCount);
                                _Source.SetModifyTimeBatchStatus();
                                _DBHelper.WriteStringsAndUUID(_UpdateColumns, item, _Source);
                            }

                        }
                        catch (Exception error)
                        {
                            LogContext.GetLogger().Print.Error(error);
                            _TaskResult = false;
                            break;
                        }

                    }

                    #endregion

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
            catch (Exception _Error)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(_Error);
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
        /// URL检测替换
        /// </summary>
        /// <param name="aSource">数据库数据</param>
        /// <param name="aModel">URL检测替换数据</param>
        /// <returns></returns>
        public static bool URLEditFun(MSeniorSupremeGoods aSource, MConditionTemplate aModel)
        {
            bool _Result = false;
            try
            {

                // Only TargetUrl, ProUrl1 and ProUrl2 are rewritten. Other listed columns are
                // ignored here.
                foreach (string _Columns in aModel.URLModel.Coloums)
                {
                    if (_Columns == null)
                    {
                        continue;
                    }
                    switch (_Columns)
                    {
                        case MSeniorSupremeGoods.FIELD_TargetUrl:
                            {
                                // The whole template is passed to the helper, which decides from
                                // it whether and how the URL changes.
                                URLEditResult _CommonResult = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                                if (!_CommonResult.Result)
                                {
                                    // An unchanged URL leaves the field as it is and moves on to
                                    // the next column.
                                    continue;
                                }
                                aSource.TargetUrl = _CommonResult.NewValue;
                                _Result = true;
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_ProUrl1:
                            {
                                URLEditResult _CommonResult = URLEditHelper.URLEditHttp(aSource.ProUrl1, aModel);
                                if (!_CommonResult.Result)
                                {
                                    continue;
                                }
                                aSource.ProUrl1 = _CommonResult.NewValue;
                                _Result = true;
                                break;
                            }
                        case MSeniorSupremeGoods.FIELD_ProUrl2:
                            {
                                URLEditResult _CommonResult = URLEditHelper.URLEditHttp(aSource.ProUrl2, aModel);
                                if (!_CommonResult.Result)
                                {
                                    continue;
                                }
                                aSource.ProUrl2 = _CommonResult.NewValue;
                                _Result = true;
                                break;
                            }
                    }
                }
            }
            catch (Exception _Error)
            {
                LogContext.GetLogger().Print.Error(_Error);
            }
            return _Result;
        }


        #endregion

    }
}
