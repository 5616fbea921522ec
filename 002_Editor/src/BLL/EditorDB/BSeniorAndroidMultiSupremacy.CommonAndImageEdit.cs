using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Config;
using Editor.DalInterface.EditorDB;
using Editor.BLL.Factory;
using Editor.DalSQLite.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidMultiSupremacy
    {
        #region WordEditResult

        /// <summary>
        /// Applies the text edit to each chosen column of one row in place and returns true if at
        /// least one column actually changed. Inside the switch, "continue" moves on to the next
        /// column and "break" only leaves the switch, so both go on with the remaining columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool WordNeedEdit(MSeniorAndroidMultiSupremacy aSource, WordCommonEditModel aModel)
        {
            // Stays false when no column changes, so the caller can skip writing rows that are
            // left as they were.
            bool _Result = false;

            try
            {
                // The library relation list is read once per row and shared by every column case
                // below. When it is null, no column is skipped for being library-managed.
                var _AppLibRelations = Pro.Common.MyJson.Deserialize<List<Privonex.shenmaapi.Model.AppLibRelation>>(aSource.AppLibRelations);

                foreach (var _CloumName in aModel.Coloums)
                {
                    switch (_CloumName)
                    {
                        // Title, description, the app descriptions, More and PicImg have no
                        // library check and are always eligible for the edit.
                        case nameof(JW_SeniorAndroidMultiSupremacy.Title):
                            {
                                // When IsSkipNull is set, an empty field is left alone instead of
                                // being passed to the edit helper.
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Title))
                                { continue; }

                                var _Result3 = Domain.Common.WordEditHelper.WordEditCommon(aSource.Title, aModel.CommonString);
                                // The helper reports Result false when nothing matched, and the
                                // field then keeps its old value.
                                if (!_Result3.Result) { continue; }

                                aSource.Title = _Result3.NewValue;
                                _Result = true;
                                break;
                            }
                        case nameof(JW_SeniorAndroidMultiSupremacy.DescText):
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.DescText))
                                { continue; }

                                var _Result3 = Domain.Common.WordEditHelper.WordEditCommon(aSource.DescText, aModel.CommonString);
                                if (!_Result3.Result) { continue; }

                                aSource.DescText = _Result3.NewValue;
                                _Result = true;
                                break;
                            }
                        case nameof(JW_SeniorAndroidMultiSupremacy.ShowUrl):
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl))
                                { continue; }

                                var _Result3 = Domain.Common.WordEditHelper.WordEditCommon(aSource.ShowUrl, aModel.CommonString);
                                if (!_Result3.Result) { continue; }

                                aSource.ShowUrl = _Result3.NewValue;
                                _Result = true;
                                break;
                            }
                        case nameof(JW_SeniorAndroidMultiSupremacy.TargetUrl):
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl))
                                { continue; }

                                // Link fields go through the Http variant of the helper, while
                                // plain text fields use WordEditCommon.
                                var _Result3 = Domain.Common.WordEditHelper.WordEditCommonHttp(aSource.TargetUrl, aModel.CommonString);
                                if (!_Result3.Result) { continue; }

                                aSource.TargetUrl = _Result3.NewValue;
                                _Result = true;
                                break;
                            }
                        case nameof(JW_SeniorAndroidMultiSupremacy.App1Desc):
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.App1Desc))
                                { continue; }

                                var _Result3 = Domain.Common.WordEditHelper.WordEditCommon(aSource.App1Desc, aModel.CommonString);
                                if (!_Result3.Result) { continue; }

                                aSource.App1Desc = _Result3.NewValue;
                                _Result = true;
                                break;
                            }
                        case nameof(JW_SeniorAndroidMultiSupremacy.App2Desc):
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.App2Desc))
                                { continue; }

                                var _Result3 = Domain.Common.WordEditHelper.WordEditCommon(aSource.App2Desc, aModel.CommonString);
                                if (!_Result3.Result) { continue; }

                                aSource.App2Desc = _Result3.NewValue;
                                _Result = true;
                                break;
                            }
                        case nameof(JW_SeniorAndroidMultiSupremacy.App3Desc):
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.App3Desc))
                                { continue; }

                                var _Result3 = Domain.Common.WordEditHelper.WordEditCommon(aSource.App3Desc, aModel.CommonString);
                                if (!_Result3.Result) { continue; }

                                aSource.App3Desc = _Result3.NewValue;
                                _Result = true;
                                break;
                            }
                        case nameof(JW_SeniorAndroidMultiSupremacy.More):
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.More))
                                { continue; }

                                var _Result3 = Domain.Common.WordEditHelper.WordEditCommon(aSource.More, aModel.CommonString);
                                if (!_Result3.Result) { continue; }

                                aSource.More = _Result3.NewValue;
                                _Result = true;
                                break;
                            }
                        case nameof(JW_SeniorAndroidMultiSupremacy.App1Name):
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.App1Name))
                                { continue; }

                                // An app name that matches a library entry by FileName belongs to
                                // a library-managed app and is not edited.
                                if (_AppLibRelations != null && _AppLibRelations.Find(i => i.FileName == aSource.App1Name) != null) { continue; }

                                var _Result3 = Domain.Common.WordEditHelper.WordEditCommon(aSource.App1Name, aModel.CommonString);
                                if (!_Result3.Result) { continue; }

                                aSource.App1Name = _Result3.NewValue;
                                _Result = true;
                                break;
                            }
                        case nameof(JW_SeniorAndroidMultiSupremacy.App2Name):
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.App2Name))
                                { continue; }

                                if (_AppLibRelations != null && _AppLibRelations.Find(i => i.FileName == aSource.App2Name) != null) { continue; }

                                var _Result3 = Domain.Common.WordEditHelper.WordEditCommon(aSource.App2Name, aModel.CommonString);
                                if (!_Result3.Result) { continue; }

                                aSource.App2Name = _Result3.NewValue;
                                _Result = true;
                                break;
                            }
                        case nameof(JW_SeniorAndroidMultiSupremacy.App3Name):
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.App3Name))
                                { continue; }

                                if (_AppLibRelations != null && _AppLibRelations.Find(i => i.FileName == aSource.App3Name) != null) { continue; }

                                var _Result3 = Domain.Common.WordEditHelper.WordEditCommon(aSource.App3Name, aModel.CommonString);
                                if (!_Result3.Result) { continue; }

                                aSource.App3Name = _Result3.NewValue;
                                _Result = true;
                                break;
                            }
                        case nameof(JW_SeniorAndroidMultiSupremacy.App1DownloadUrl):
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.App1DownloadUrl))
                                { continue; }

                                // The download link is skipped based on the app name, not on the
                                // link itself, so it stays locked whenever its app's name matches
                                // a library FileName.
                                if (_AppLibRelations != null && _AppLibRelations.Find(i => i.FileName == aSource.App1Name) != null) { continue; }

                                var _Result3 = Domain.Common.WordEditHelper.WordEditCommonHttp(aSource.App1DownloadUrl, aModel.CommonString);
                                if (!_Result3.Result) { continue; }

                                aSource.App1DownloadUrl = _Result3.NewValue;
                                _Result = true;
                                break;
                            }
                        case nameof(JW_SeniorAndroidMultiSupremacy.App2DownloadUrl):
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.App2DownloadUrl))
                                { continue; }

                                if (_AppLibRelations != null && _AppLibRelations.Find(i => i.FileName == aSource.App2Name) != null) { continue; }

                                var _Result3 = Domain.Common.WordEditHelper.WordEditCommonHttp(aSource.App2DownloadUrl, aModel.CommonString);
                                if (!_Result3.Result) { continue; }

                                aSource.App2DownloadUrl = _Result3.NewValue;
                                _Result = true;
                                break;
                            }
                        case nameof(JW_SeniorAndroidMultiSupremacy.App3DownloadUrl):
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.App3DownloadUrl))
                                { continue; }

                                if (_AppLibRelations != null && _AppLibRelations.Find(i => i.FileName == aSource.App3Name) != null) { continue; }

                                var _Result3 = Domain.Common.WordEditHelper.WordEditCommonHttp(aSource.App3DownloadUrl, aModel.CommonString);
                                if (!_Result3.Result) { continue; }

                                aSource.App3DownloadUrl = _Result3.NewValue;
                                _Result = true;
                                break;
                            }
                        case nameof(JW_SeniorAndroidMultiSupremacy.PicImg):
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.PicImg))
                                { continue; }

                                var _Result3 = Domain.Common.WordEditHelper.WordEditCommon(aSource.PicImg, aModel.CommonString);
                                if (!_Result3.Result) { continue; }

                                aSource.PicImg = _Result3.NewValue;
                                _Result = true;
                                break;
                            }
                        case nameof(JW_SeniorAndroidMultiSupremacy.Pic1Img):
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Pic1Img))
                                { continue; }

                                // Image fields compare the library PicName with the app name, not
                                // with the image value. A library entry matched this way keeps the
                                // image unchanged.
                                if (_AppLibRelations != null && _AppLibRelations.Find(i => i.PicName == aSource.App1Name) != null) { continue; }

                                var _Result3 = Domain.Common.WordEditHelper.WordEditCommon(aSource.Pic1Img, aModel.CommonString);
                                if (!_Result3.Result) { continue; }

                                aSource.Pic1Img = _Result3.NewValue;
                                _Result = true;
                                break;
                            }
                        case nameof(JW_SeniorAndroidMultiSupremacy.Pic2Img):
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Pic2Img))
                                { continue; }

                                if (_AppLibRelations != null && _AppLibRelations.Find(i => i.PicName == aSource.App2Name) != null) { continue; }

                                var _Result3 = Domain.Common.WordEditHelper.WordEditCommon(aSource.Pic2Img, aModel.CommonString);
                                if (!_Result3.Result) { continue; }

                                aSource.Pic2Img = _Result3.NewValue;
                                _Result = true;
                                break;
                            }
                        case nameof(JW_SeniorAndroidMultiSupremacy.Pic3Img):
                            {
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Pic3Img))
                                { continue; }

                                if (_AppLibRelations != null && _AppLibRelations.Find(i => i.PicName == aSource.App3Name) != null) { continue; }

                                var _Result3 = Domain.Common.WordEditHelper.WordEditCommon(aSource.Pic3Img, aModel.CommonString);
                                if (!_Result3.Result) { continue; }

                                aSource.Pic3Img = _Result3.NewValue;
                                _Result = true;
                                break;
                            }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is logged and the method returns what it had so far. Columns
                // already changed before the failure stay changed on aSource.
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
            return _Result;
        }

        #endregion

        // ImageEdit and TrackURL write ModifyTime/ModifyValue/ModifyType columns that no android multi-supremacy table
        // holds, through DPSeniorAndroidMultiSupremacy (a data access built with no account key), UpdateSchedule,
        // AddOrUpdateStatus and BTreeNodeStatus of another data layer; TrackURL reads and writes each row back without
        // applying the template. BatchTrackPara's TrackURL is BSeniorAndroidMultiSupremacy.TrackURL.cs (written).
#if BSENIORANDROIDMULTISUPREMACY_MODIFY_COLUMNS
        /// <summary>
        /// 批量替换图片
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult ImageEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ImageEditModel aData)
        {
            // The transaction is opened before anything else, so every update made by the parallel
            // workers below either commits together or rolls back together.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            AdvEditResult _EditResult = new AdvEditResult();

            try
            {
                // A cancel that arrives before the work starts returns false. The finally block
                // still releases the writer.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The modify-tracking columns are always written, together with the image columns
                // the user chose.
                List<string> _UpdateColumns = new List<string>() { JWNCName.ModifyTime, JWNCName.ModifyValue,JWNCName.ModifyType };
                _UpdateColumns.AddRange(aData.Coloums);
                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // The UUIDs are split into chunks of EditorConfig.TaskCount, and each chunk runs
                // on its own worker with its own data-access instance.
                System.Threading.Tasks.Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _tUUIDs =>
                {
                    DPSeniorAndroidMultiSupremacy _DB = new DPSeniorAndroidMultiSupremacy();

                    while (_tUUIDs.Count > 0)
                    {
                        //取消任务
                        if (aComm.IsCancel || !_TaskResult) { break; }

                        var _tUUID = _tUUIDs[0];
                        _tUUIDs.RemoveAt(0);

                        MSeniorAndroidMultiSupremacy _tData = _DB.GetMSeniorAndroidMultiSupremacy(_tUUID);
                        // Rows whose images already match the new path are not written and do not
                        // advance the progress count.
                        if (!ImageEditFun(_tData, aData)) { continue; }

                        int _Effect = _DB.UpdateMSeniorAndroidMultiSupremacy(_tUUID, _tData, _UpdateColumns);
                        // An update that touches no row counts as a failure of the whole batch,
                        // which leads to a rollback below.
                        if (_Effect < 1)
                        {
                            _TaskResult = false;
                            break;
                        }

                        // Interlocked gives each finished row its own count even when several
                        // workers finish at the same time.
                        int _CurrentCount = Interlocked.Increment(ref _TaskCurrentCount);
                        // UpdateSchedule returning false is treated like a failure and stops the
                        // remaining work.
                        _TaskResult = aComm.UpdateSchedule(_TaskTotalCount, _CurrentCount);

                        _TreeStatus.AddOrUpdateStatus(_tUUID, BTreeNodeStatus.GetNowStatus(_TaskCurrentCount, _TaskTotalCount));
                    }
                });

                // Cancellation or any failure rolls back every row, so the batch never ends up
                // partly applied.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The database is committed before the tree statuses, so node statuses are only
                // stored after the row changes are saved.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception e)
            {
                // An exception thrown by a worker reaches this point after Parallel.ForEach
                // finishes, and the whole transaction is rolled back.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(e);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // The writer is released on every path, including the early cancel return and the
                // exception path.
                _DBHelper.ReleaseWriter();
            }
        }

#endif
        /// <summary>
        /// 替换单条数据的图片
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ImageEditFun(MSeniorAndroidMultiSupremacy aSource, ImageEditModel aModel)
        {
            // Returns true only if at least one chosen image column got a different path. This
            // lets the batch skip rows that need no write.
            bool _Result = false;
            try
            {
                var _AppLibRelations = Pro.Common.MyJson.Deserialize<List<Privonex.shenmaapi.Model.AppLibRelation>>(aSource.AppLibRelations);

                foreach (var _CloumName in aModel.Coloums)
                {
                    switch (_CloumName)
                    {
                        case nameof(JW_SeniorAndroidMultiSupremacy.PicImg):
                            {
                                // Plain inequality means setting the same path again is not
                                // counted as a change.
                                if (aSource.PicImg != aModel.ImagePath)
                                {
                                    aSource.PicImg = aModel.ImagePath;
                                    _Result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorAndroidMultiSupremacy.Pic1Img):
                            {
                                // Library-managed images, matched by PicName against the app name,
                                // keep their current image. PicImg has no such check.
                                if (_AppLibRelations != null && _AppLibRelations.Find(i => i.PicName == aSource.App1Name) != null) { continue; }

                                if (aSource.Pic1Img != aModel.ImagePath)
                                {
                                    aSource.Pic1Img = aModel.ImagePath;
                                    _Result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorAndroidMultiSupremacy.Pic2Img):
                            {
                                if (_AppLibRelations != null && _AppLibRelations.Find(i => i.PicName == aSource.App2Name) != null) { continue; }

                                if (aSource.Pic2Img != aModel.ImagePath)
                                {
                                    aSource.Pic2Img = aModel.ImagePath;
                                    _Result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorAndroidMultiSupremacy.Pic3Img):
                            {
                                if (_AppLibRelations != null && _AppLibRelations.Find(i => i.PicName == aSource.App3Name) != null) { continue; }

                                if (aSource.Pic3Img != aModel.ImagePath)
                                {
                                    aSource.Pic3Img = aModel.ImagePath;
                                    _Result = true;
                                }
                                break;
                            }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed, and images replaced before the failure stay
                // replaced on aSource.
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
            return _Result;
        }

#if BSENIORANDROIDMULTISUPREMACY_MODIFY_COLUMNS
        /// <summary>
        /// 批量设置追踪URL
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            // This follows the same transaction, parallel-chunk and rollback pattern as ImageEdit.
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

                List<string> _UpdateColumns = new List<string>() { JWNCName.ModifyTime, JWNCName.ModifyValue, JWNCName.ModifyType };
                // With no URL columns chosen, only the modify-tracking columns are written.
                if (aTemplate.URLModel.Coloums != null)
                {
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }
                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = UUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                System.Threading.Tasks.Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount), _tUUIDs =>
                {
                    DPSeniorAndroidMultiSupremacy _DB = new DPSeniorAndroidMultiSupremacy();

                    while (_tUUIDs.Count > 0)
                    {
                        //取消任务
                        if (aComm.IsCancel || !_TaskResult) { break; }

                        var _tUUID = _tUUIDs[0];
                        _tUUIDs.RemoveAt(0);

                        // There is no change check here, so every selected row is written and
                        // every row counts toward progress.
                        MSeniorAndroidMultiSupremacy _tData = _DB.GetMSeniorAndroidMultiSupremacy(_tUUID);

                        int _Effect = _DB.UpdateMSeniorAndroidMultiSupremacy(_tUUID, _tData, _UpdateColumns);
                        // A row whose update affects nothing fails the whole batch and causes a
                        // rollback.
                        if (_Effect < 1)
                        {
                            _TaskResult = false;
                            break;
                        }

                        int _CurrentCount = Interlocked.Increment(ref _TaskCurrentCount);
                        _TaskResult = aComm.UpdateSchedule(_TaskTotalCount, _CurrentCount);

                        _TreeStatus.AddOrUpdateStatus(_tUUID, BTreeNodeStatus.GetNowStatus(_TaskCurrentCount, _TaskTotalCount));
                    }
                });

                // Cancellation or failure from any worker discards all updates made in this run.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The data is committed first, and only then are the tree node statuses stored.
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
    }
}
