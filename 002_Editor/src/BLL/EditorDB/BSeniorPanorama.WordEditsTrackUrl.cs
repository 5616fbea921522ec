using System;
using System.Collections.Generic;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.BLL.Factory;
using Editor.Domain.Config;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 业务逻辑类JW_SeniorPanorama 的摘要说明。
    /// </summary>
    public partial class BSeniorPanorama
    {
        #region 全字匹配编辑

        /// <summary>
        /// 全字编辑执行函数
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aRegex"></param>
        /// <param name="aModel"></param>
        /// <returns></returns>
        private static bool _EditWordReplace(MSeniorPanorama aSource, Regex aRegex, WordReplaceEditModel aModel)
        {
            // Returns true when at least one listed field was rewritten, so the caller writes only
            // records that actually changed.
            bool _IsChange = false;
            aRegex.ToString();
            string _ReplaceString = aModel.ReplaceString;//需要替换的字符

            try
            {
                // Field names that match none of the four branches are skipped without error.
                foreach (string _Field in aModel.Coloums)
                {
                    if (_Field == nameof(MSeniorPanorama.Title))
                    {
                        WordEditResult _Result = WordEditHelper.WordEditReplace(aSource.Title, _ReplaceString, aRegex);
                        if (_Result.Result)
                        {
                            aSource.Title = _Result.NewValue;
                            _IsChange = true;
                        }
                    }
                    else if (_Field == nameof(MSeniorPanorama.DescText))
                    {
                        WordEditResult _Result = WordEditHelper.WordEditReplace(aSource.DescText, _ReplaceString, aRegex);
                        if (_Result.Result)
                        {
                            aSource.DescText = _Result.NewValue;
                            _IsChange = true;
                        }
                    }
                    else if (_Field == nameof(MSeniorPanorama.ShowUrl))
                    {
                        WordEditResult _Result = WordEditHelper.WordEditReplace(aSource.ShowUrl, _ReplaceString, aRegex);
                        if (_Result.Result)
                        {
                            aSource.ShowUrl = _Result.NewValue;
                            _IsChange = true;
                        }
                    }
                    else if (_Field == nameof(MSeniorPanorama.TargetUrl))
                    {
                        // TargetUrl goes through the Http variant of the replace, which treats
                        // links separately from the plain-text fields.
                        WordEditResult _Result = WordEditHelper.WordEditReplaceHttp(aSource.TargetUrl, _ReplaceString, aRegex);
                        if (_Result.Result)
                        {
                            aSource.TargetUrl = _Result.NewValue;
                            _IsChange = true;
                        }
                    }
                }
            }
            catch (Exception oErr)
            {
                LogContext.GetLogger().Print.Error(oErr);
            }

            return _IsChange;
        }
        #endregion

        #region 全字匹配插入

#if PANORAMA_UPDATER_COLUMNS
        // Written for UpdaterUUID/UpdaterName/UpdateTime columns that the panorama table lacks (EditorField
        // names, AccountHelper's user, DBKey.Department), read and written through DalSeniorPanorama,
        // DBHelper.Reader/Writer and CloneEntity, which no part holds; nothing in the first commit calls
        // this form (BatchTrackPara's TrackURL is BSeniorPanorama.TrackURL.cs, over this piece's URLEditFun).
        /// <summary>
        /// 全字匹配插入任务
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordInsertEditModel aData)
        {
             // The transaction opens before the try, so if BeginTransaction throws there is no
             // rollback and the finally does not run; if it succeeds, every exit through the try
             // releases the writer in the finally.
             DBHelper _DBHelper = new DBHelper(aKey);
             _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent =new GridIndexFactory(aKey);

            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            AdvEditResult _EditResult = new AdvEditResult();

            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The three audit columns are always written along with the edited columns, so the
                // update time and the updater are recorded on every change.
                List<string> _UpdateColumns = new List<string>() { EditorField.UpdateTime, EditorField.UpdaterName, EditorField.UpdaterUUID };

                _UpdateColumns.AddRange(aData.Coloums);

                // One timestamp is taken for the whole run, so every record changed in this batch
                // gets the same UpdateTime.
                DateTime _UpdateTime = DateTime.Now;
                long _TaskTotalCount = aSelectedUuid.Count;
                long _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // The selection is cut into batches of EditorConfig.TaskCount ids and the batches
                // run in parallel; for example 1000 ids with a TaskCount of 200 give five batches,
                // each read from the database in a single query.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), aList =>
                {
                    ///一次获取数据，省去多次网络通讯，
                    List<MSeniorPanorama> _EditList = DalSeniorPanorama.GetModelLit(_DBHelper.Reader, aList);

                    foreach (MSeniorPanorama _Data in _EditList)
                    {
                        // _TaskResult is a plain shared bool written from several batches without
                        // a lock; once any batch sets it to false, every other batch stops at its
                        // next record.
                        if (!aComm.IsCancel && _TaskResult)
                        {
                            // The clone is taken before the edit so the unedited record stays
                            // available; nothing later in this loop reads it.
                            MSeniorPanorama _OldData = _Data.CloneEntity();

                            ////执行具体更新操作
                            if (_EditWordInsert(_Data, aData))
                            {
                                _Data.UpdaterName = AccountHelper.UserName;
                                _Data.UpdaterUUID = AccountHelper.UserUUID;
                                _Data.UpdateTime = _UpdateTime;
                                _GridAgent.Update(_Data, _UpdateColumns);
                                _TreeStatus.Update(_Data, EditorField.JW_SeniorPanorama, aKey.Department);

                                ////当前进度显示
                                long _TaskTotal = System.Threading.Interlocked.Increment(ref _TaskCurrentCount);
                                // The counter only moves for records that actually changed, so
                                // when some records need no edit the progress can finish below
                                // _TaskTotalCount.
                                OnTaskCountChanged(_TaskTotalCount, _TaskTotal);
                            }

                            ////当发现操作失败直接中断跳出
                            if (!_EditResult.Result)
                            {
                                _TaskResult = false;
                                break;
                            }
                        }
                        else
                        {
                            _TaskResult = false;
                            break;
                        }
                    }
                });

                // Cancellation is checked again after all batches finish, because a cancel that
                // arrives after the last record would otherwise still be committed.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }


                ///提交事务
                _DBHelper.Commit();
                ////提交网格表的更改
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                ////提交树表的更改
                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception oErr)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(oErr);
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
        /// 全字匹配插入执行函数
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aModel"></param>
        /// <returns></returns>
        private static bool _EditWordInsert(MSeniorPanorama aSource, WordInsertEditModel aModel)
        {
            bool _IsChange = false;

            try
            {
                foreach (string _Field in aModel.Coloums)
                {
                    if (_Field == nameof(MSeniorPanorama.Title))
                    {
                        // With IsSkipNull set, a field that is null or empty is left alone rather
                        // than having text inserted into it.
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Title))
                        {
                            continue;
                        }
                        WordEditResult _Result = WordEditHelper.WordEditInsert(aSource.Title, aModel.InsertString, aModel.Post);
                        if (_Result.Result)
                        {
                            aSource.Title = _Result.NewValue;
                            _IsChange = true;
                        }
                    }
                    else if (_Field == nameof(MSeniorPanorama.DescText))
                    {
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.DescText))
                        {
                            continue;
                        }
                        WordEditResult _Result = WordEditHelper.WordEditInsert(aSource.DescText, aModel.InsertString, aModel.Post);
                        if (_Result.Result)
                        {
                            aSource.DescText = _Result.NewValue;
                            _IsChange = true;
                        }
                    }
                    else if (_Field == nameof(MSeniorPanorama.ShowUrl))
                    {
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl))
                        {
                            continue;
                        }
                        WordEditResult _Result = WordEditHelper.WordEditInsert(aSource.ShowUrl, aModel.InsertString, aModel.Post);
                        if (_Result.Result)
                        {
                            aSource.ShowUrl = _Result.NewValue;
                            _IsChange = true;
                        }
                    }
                    else if (_Field == nameof(MSeniorPanorama.TargetUrl))
                    {
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl))
                        {
                            continue;
                        }
                        WordEditResult _Result = WordEditHelper.WordEditInsertHttp(aSource.TargetUrl, aModel.InsertString, aModel.Post);
                        if (_Result.Result)
                        {
                            aSource.TargetUrl = _Result.NewValue;
                            _IsChange = true;
                        }
                    }
                }
            }
            catch (Exception oErr)
            {
                LogContext.GetLogger().Print.Error(oErr);
            }

            return _IsChange;
        }
        #endregion

        #region 全字匹配删除

#if PANORAMA_UPDATER_COLUMNS
        // Written for UpdaterUUID/UpdaterName/UpdateTime columns that the panorama table lacks (EditorField
        // names, AccountHelper's user, DBKey.Department), read and written through DalSeniorPanorama,
        // DBHelper.Reader/Writer and CloneEntity, which no part holds; nothing in the first commit calls
        // this form (BatchTrackPara's TrackURL is BSeniorPanorama.TrackURL.cs, over this piece's URLEditFun).
        /// <summary>
        /// 全字匹配删除任务
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordDeleteEditModel aData)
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

                List<string> _UpdateColumns = new List<string>() { EditorField.UpdateTime, EditorField.UpdaterName, EditorField.UpdaterUUID };

                _UpdateColumns.AddRange(aData.Coloums);

                DateTime _UpdateTime = DateTime.Now;
                long _TaskTotalCount = aSelectedUuid.Count;
                long _TaskCurrentCount = 0;
                bool _TaskResult = true;


                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), aList =>
                {
                    ///一次获取数据，省去多次网络通讯，
                    List<MSeniorPanorama> _EditList = DalSeniorPanorama.GetModelLit(_DBHelper.Reader, aList);

                    foreach (MSeniorPanorama _Data in _EditList)
                    {
                        if (!aComm.IsCancel && _TaskResult)
                        {
                            MSeniorPanorama _OldData = _Data.CloneEntity();
                            ///执行具体更新操作
                            if (_EditWordDelete(_Data, aData))
                            {
                                _Data.UpdaterName = AccountHelper.UserName;
                                _Data.UpdaterUUID = AccountHelper.UserUUID;
                                _Data.UpdateTime = _UpdateTime;

                                _GridAgent.Update(_Data, _UpdateColumns);
                                _TreeStatus.Update(_Data, EditorField.JW_SeniorPanorama, aKey.Department);

                                ////当前进度显示
                                long _TaskTotal = System.Threading.Interlocked.Increment(ref _TaskCurrentCount);
                                OnTaskCountChanged(_TaskTotalCount, _TaskTotal);
                            }

                            ////当发现操作失败直接中断跳出
                            if (!_EditResult.Result)
                            {
                                _TaskResult = false;
                                break;
                            }
                        }
                        else
                        {
                            _TaskResult = false;
                            break;
                        }
                    }
                });

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                ///提交事务
                _DBHelper.Commit();
                ////提交网格表的更改
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                ////提交树表的更改
                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception oErr)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(oErr);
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
        /// 全字匹配删除执行函数
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aModel"></param>
        /// <returns></returns>
        private static bool _EditWordDelete(MSeniorPanorama aSource, WordDeleteEditModel aModel)
        {
            bool _IsChange = false;

            try
            {
                foreach (string _Field in aModel.Coloums)
                {
                    if (_Field == nameof(MSeniorPanorama.Title))
                    {
                        // Fields that are already empty are skipped, so a record whose chosen
                        // fields are all empty counts as unchanged and is neither written nor
                        // counted in the progress.
                        if (string.IsNullOrEmpty(aSource.Title))
                        {
                            continue;
                        }
                        // Delete always clears the whole field to an empty string and never sets
                        // it to null.
                        aSource.Title = string.Empty;
                        _IsChange = true;
                    }
                    else if (_Field == nameof(MSeniorPanorama.DescText))
                    {
                        if (string.IsNullOrEmpty(aSource.DescText))
                        {
                            continue;
                        }
                        aSource.DescText = string.Empty;
                        _IsChange = true;
                    }
                    else if (_Field == nameof(MSeniorPanorama.ShowUrl))
                    {
                        if (string.IsNullOrEmpty(aSource.ShowUrl))
                        {
                            continue;
                        }
                        aSource.ShowUrl = string.Empty;
                        _IsChange = true;
                    }
                    else if (_Field == nameof(MSeniorPanorama.TargetUrl))
                    {
                        if (string.IsNullOrEmpty(aSource.TargetUrl))
                        {
                            continue;
                        }
                        aSource.TargetUrl = string.Empty;
                        _IsChange = true;
                    }
                }
            }
            catch (Exception oErr)
            {
                LogContext.GetLogger().Print.Error(oErr);
            }

            return _IsChange;
        }
        #endregion

        #region 全字匹配通用

#if PANORAMA_UPDATER_COLUMNS
        // Written for UpdaterUUID/UpdaterName/UpdateTime columns that the panorama table lacks (EditorField
        // names, AccountHelper's user, DBKey.Department), read and written through DalSeniorPanorama,
        // DBHelper.Reader/Writer and CloneEntity, which no part holds; nothing in the first commit calls
        // this form (BatchTrackPara's TrackURL is BSeniorPanorama.TrackURL.cs, over this piece's URLEditFun).
        /// <summary>
        /// 全字匹配通用任务
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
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

                List<string> _UpdateColumns = new List<string>() { EditorField.UpdateTime, EditorField.UpdaterName, EditorField.UpdaterUUID };

                _UpdateColumns.AddRange(aData.Coloums);

                DateTime _UpdateTime = DateTime.Now;
                long _TaskTotalCount = aSelectedUuid.Count;
                long _TaskCurrentCount = 0;
                bool _TaskResult = true;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), aList =>
                {
                    ///一次获取数据，省去多次网络通讯，
                    List<MSeniorPanorama> _EditList = DalSeniorPanorama.GetModelLit(_DBHelper.Reader, aList);

                    foreach (MSeniorPanorama _Data in _EditList)
                    {
                        if (!aComm.IsCancel && _TaskResult)
                        {
                            MSeniorPanorama _OldData = _Data.CloneEntity();
                            ////执行具体更新操作
                            if (_EditWordCommon(_Data, aData))
                            {
                                _Data.UpdaterName = AccountHelper.UserName;
                                _Data.UpdaterUUID = AccountHelper.UserUUID;
                                _Data.UpdateTime = _UpdateTime;

                                _GridAgent.Update(_Data, _UpdateColumns);
                                _TreeStatus.Update(_Data, EditorField.JW_SeniorPanorama, aKey.Department);

                                ////当前进度显示
                                long _TaskTotal = System.Threading.Interlocked.Increment(ref _TaskCurrentCount);
                                OnTaskCountChanged(_TaskTotalCount, _TaskTotal);
                            }

                            ////当发现操作失败直接中断跳出
                            if (!_EditResult.Result)
                            {
                                _TaskResult = false;
                                break;
                            }
                        }
                        else
                        {
                            _TaskResult = false;
                            break;
                        }
                    }
                });

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                ///提交事务
                _DBHelper.Commit();
                ////提交网格表的更改
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                ////提交树表的更改
                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception oErr)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(oErr);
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
        /// 全字匹配通用执行函数
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aModel"></param>
        /// <returns></returns>
        private static bool _EditWordCommon(MSeniorPanorama aSource, WordCommonEditModel aModel)
        {
            bool _IsChange = false;

            try
            {
                foreach (string _Field in aModel.Coloums)
                {
                    if (_Field == nameof(MSeniorPanorama.Title))
                    {
                        // As in insert, IsSkipNull keeps the common edit off fields that are null
                        // or empty.
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Title))
                        {
                            continue;
                        }
                        WordEditResult _Result = WordEditHelper.WordEditCommon(aSource.Title, aModel.CommonString);
                        if (_Result.Result)
                        {
                            aSource.Title = _Result.NewValue;
                            _IsChange = true;
                        }
                    }
                    else if (_Field == nameof(MSeniorPanorama.DescText))
                    {
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.DescText))
                        {
                            continue;
                        }
                        WordEditResult _Result = WordEditHelper.WordEditCommon(aSource.DescText, aModel.CommonString);
                        if (_Result.Result)
                        {
                            aSource.DescText = _Result.NewValue;
                            _IsChange = true;
                        }
                    }
                    else if (_Field == nameof(MSeniorPanorama.ShowUrl))
                    {
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl))
                        {
                            continue;
                        }
                        WordEditResult _Result = WordEditHelper.WordEditCommon(aSource.ShowUrl, aModel.CommonString);
                        if (_Result.Result)
                        {
                            aSource.ShowUrl = _Result.NewValue;
                            _IsChange = true;
                        }
                    }
                    else if (_Field == nameof(MSeniorPanorama.TargetUrl))
                    {
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl))
                        {
                            continue;
                        }
                        WordEditResult _Result = WordEditHelper.WordEditCommonHttp(aSource.TargetUrl, aModel.CommonString);
                        if (_Result.Result)
                        {
                            aSource.TargetUrl = _Result.NewValue;
                            _IsChange = true;
                        }
                    }
                }
            }
            catch (Exception oErr)
            {
                LogContext.GetLogger().Print.Error(oErr);
            }

            return _IsChange;
        }
        #endregion

        #region URL编辑

#if PANORAMA_UPDATER_COLUMNS
        // Written for UpdaterUUID/UpdaterName/UpdateTime columns that the panorama table lacks (EditorField
        // names, AccountHelper's user, DBKey.Department), read and written through DalSeniorPanorama,
        // DBHelper.Reader/Writer and CloneEntity, which no part holds; nothing in the first commit calls
        // this form (BatchTrackPara's TrackURL is BSeniorPanorama.TrackURL.cs, over this piece's URLEditFun).
        /// <summary>
        /// URL编辑任务
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="UUIDs"></param>
        /// <param name="aTemplate"></param>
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

                List<string> _UpdateColumns = new List<string>() { EditorField.UpdateTime, EditorField.UpdaterName, EditorField.UpdaterUUID };

                // Unlike the word edits, Coloums may be null here, and then only the audit columns
                // are listed; but URLEditFun iterates the same list without a null check, and the
                // exception that raises is logged there.
                if (aTemplate.URLModel.Coloums != null) 
                { _UpdateColumns.AddRange(aTemplate.URLModel.Coloums); }

                DateTime _UpdateTime = DateTime.Now;
                long _TaskTotalCount = UUIDs.Count;
                long _TaskCurrentCount = 0;
                bool _TaskResult = true;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount), aList =>
                {
                    ///一次获取数据，省去多次网络通讯，
                    List<MSeniorPanorama> _EditList = DalSeniorPanorama.GetModelLit(_DBHelper.Reader, aList);

                    foreach (MSeniorPanorama _Data in _EditList)
                    {
                        if (!aComm.IsCancel && _TaskResult)
                        {
                            MSeniorPanorama _OldData = _Data.CloneEntity();
                            ////执行具体更新操作
                            if (URLEditFun(_Data, aTemplate))
                            {
                                _Data.UpdaterName = AccountHelper.UserName;
                                _Data.UpdaterUUID = AccountHelper.UserUUID;
                                _Data.UpdateTime = _UpdateTime;

                                // This edit writes each record straight through the shared
                                // transaction writer instead of going through a grid agent, so its
                                // changes commit or roll back together with the transaction.
                                DalSeniorPanorama.Update(_Data, _DBHelper.Writer, _UpdateColumns);
                                ////树是状态信息
                                _TreeStatus.Update(_Data, EditorField.JW_SeniorPanorama, aKey.Department);

                                ////当前进度显示
                                long _TaskTotal = System.Threading.Interlocked.Increment(ref _TaskCurrentCount);
                                OnTaskCountChanged(_TaskTotalCount, _TaskTotal);
                            }

                            ////当发现操作失败直接中断跳出
                            if (!_EditResult.Result)
                            {
                                _TaskResult = false;
                                break;
                            }
                        }
                        else
                        {
                            _TaskResult = false;
                            break;
                        }
                    }
                });

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                ///提交事务
                _DBHelper.Commit();

                ////提交树表的更改
                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception oErr)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(oErr);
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
        /// 文字链接编辑执行函数
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aModel"></param>
        /// <returns></returns>
        public static bool URLEditFun(MSeniorPanorama aSource, MConditionTemplate aModel)
        {
            bool _IsChange = false;

            try
            {

                // Only TargetUrl is handled here; any other column named in the template is
                // ignored.
                foreach (string _Field in aModel.URLModel.Coloums)
                {
                    if (_Field == nameof(MSeniorPanorama.TargetUrl))
                    {
                        // The whole template is passed in, so the rewrite rules come from the
                        // template and not from the record.
                        URLEditResult _Result = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                        if (_Result.Result)
                        {
                            aSource.TargetUrl = _Result.NewValue;
                            _IsChange = true;
                        }
                    }
                }
            }
            catch (Exception oErr)
            {
                LogContext.GetLogger().Print.Error(oErr);
            }

            return _IsChange;
        }
        #endregion
    }
}
