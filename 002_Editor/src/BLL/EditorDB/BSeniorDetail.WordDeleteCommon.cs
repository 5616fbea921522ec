using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Editor.Domain.EditorDB;
using Editor.Domain.Config;
using Editor.Domain.Common;

using Editor.BLL.Factory;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorDetail
    {
        #region  批量编辑
#if BSENIORDETAIL_UPDATETICKS_UPDATEUUID // over an object mapper (DBHelper.GetItem/Update by DBKey.SeniorDetail), columns UpdateTime/UpdateTimeTicks/UpdateUuid (TimeTagHelper) that no table holds, an edit-count grid (EditRight/EditTable/EditFlag) and TaskProcessData progress; nothing calls it
#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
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

                List<string> _UpdateColumns = new List<string>() { "UpdateTime", "UpdateTimeTicks", "UpdateUuid" };

                _UpdateColumns.AddRange(aData.Coloums);

                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aSelectedUuid.Count;

                int _TaskCurrentCount = 0;

                bool _TaskResult = true;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (( List<long> _List ) =>
                 {
                     foreach (long _Uuid in _List)
                     {
                         if (aComm.IsCancel || !_TaskResult)
                         {
                             return;
                         }

                         try
                         {
                             MSeniorDetail _MSeniorDetail = _DBHelper.GetItem<MSeniorDetail>(_Uuid, aKey.SeniorDetail);

                             if (_MSeniorDetail == null)
                             {
                                 continue;
                             }

                             if (!WordDeleteEditHelper_MSeniorDetail(_MSeniorDetail, aData))
                             {
                                 continue;
                             }

                             _MSeniorDetail.UpdateTime = _UpdateTime;

                             _MSeniorDetail.UpdateTimeTicks = _UpdateTime.Ticks;

                             _MSeniorDetail.UpdateUuid = TimeTagHelper.UpdateUuid;

                             if (_DBHelper.Update(_MSeniorDetail, aKey.SeniorDetail, _UpdateColumns))
                             {
                                 if (aData.NeedBackup)
                                 {
                                     _GridAgent.CommitEditCountAsEdited(EditRight.Common, EditTable.SeniorDetail, EditFlag.Delete, _Uuid);
                                 }
                             }
                             else
                             {
                                 _TaskResult = false;
                             }
                         }
                         catch (Exception _e)
                         {
                             App.Logging.LogContext.GetLogger().Print.Error(_e);
                             _TaskResult = false;
                         }
                         finally
                         {
                             _TaskCurrentCount += 1;
                             if (_TaskCurrentCount % EditorConfig.ShowProcessAccpetCnt == 0)
                             {
                                 aComm.CallBackMethod(new TaskProcessData("SeniorDetail.Delete", _TaskCurrentCount, _TaskTotalCount, DateTime.Now - _UpdateTime));
                             }
                             else if (_TaskCurrentCount >= _TaskTotalCount)
                             {
                                 aComm.CallBackMethod(new TaskProcessData("SeniorDetail.Delete", _TaskCurrentCount, _TaskTotalCount, DateTime.Now - _UpdateTime));
                             }
                         }
                     }
                 }));

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();

                    _EditResult.Result = false;

                    return _EditResult;
                }
                else
                {
                    _DBHelper.Commit();

                    if (aData.NeedBackup)
                    {
                        _GridAgent.Commit();
                    }

                    _TreeStatus.Commit();

                    _EditResult.Result = true;

                    return _EditResult;
                }
            }
            catch (Exception _e)
            {
                _DBHelper.Rollback();

                App.Logging.LogContext.GetLogger().Print.Error(_e);

                _EditResult.Result = false;

                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        private static bool WordDeleteEditHelper_MSeniorDetail(MSeniorDetail _Data, WordDeleteEditModel _Para)
        {
            bool _Result = false;
            try
            {
                foreach (string val in _Para.Coloums)
                {
                    switch (val)
                    {
                        case "Title":
                            {
                                if (string.IsNullOrEmpty(_Data.Title))
                                {
                                    continue;
                                }
                                _Data.Title = "";
                                _Result = true; continue;
                            }
                        case "DescText":
                            {
                                if (string.IsNullOrEmpty(_Data.DescText))
                                {
                                    continue;
                                }
                                _Data.DescText = "";
                                _Result = true; continue;
                            }
                        case "ShowUrl":
                            {
                                if (string.IsNullOrEmpty(_Data.ShowUrl))
                                {
                                    continue;
                                }
                                _Data.ShowUrl = "";
                                _Result = true; continue;
                            }
                        case "TargetUrl":
                            {
                                if (string.IsNullOrEmpty(_Data.TargetUrl))
                                {
                                    continue;
                                }
                                _Data.TargetUrl = "";
                                _Result = true; continue;
                            }
                        case "SubpathH11":
                            {
                                if (string.IsNullOrEmpty(_Data.SubpathH11))
                                {
                                    continue;
                                }
                                _Data.SubpathH11 = "";
                                _Result = true; continue;
                            }
                        case "SubpathH12":
                            {
                                if (string.IsNullOrEmpty(_Data.SubpathH12))
                                {
                                    continue;
                                }
                                _Data.SubpathH12 = "";
                                _Result = true; continue;
                            }
                        case "SubpathH13":
                            {
                                if (string.IsNullOrEmpty(_Data.SubpathH13))
                                {
                                    continue;
                                }
                                _Data.SubpathH13 = "";
                                _Result = true; continue;
                            }
                        case "SubpathH1Des1":
                            {
                                if (string.IsNullOrEmpty(_Data.SubpathH1Des1))
                                {
                                    continue;
                                }
                                _Data.SubpathH1Des1 = "";
                                _Result = true; continue;
                            }
                        case "SubpathH1Des2":
                            {
                                if (string.IsNullOrEmpty(_Data.SubpathH1Des2))
                                {
                                    continue;
                                }
                                _Data.SubpathH1Des2 = "";
                                _Result = true; continue;
                            }
                        case "SubpathH1Des3":
                            {
                                if (string.IsNullOrEmpty(_Data.SubpathH1Des3))
                                {
                                    continue;
                                }
                                _Data.SubpathH1Des3 = "";
                                _Result = true; continue;
                            }
                        case "SubpathUrl":
                            {
                                if (string.IsNullOrEmpty(_Data.SubpathUrl))
                                {
                                    continue;
                                }
                                _Data.SubpathUrl = "";
                                _Result = true; continue;
                            }
                    }
                }
            }
            catch (Exception _e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(_e);
            }
            return _Result;
        }
#endregion 


#region  批量替换

/// <summary>
        /// 批量编辑SeniorDetail
        /// </summary>
        /// <param name="aComm">命令</param>
        /// <param name="aKey">库</param>
        /// <param name="aSelectedUuid">列表</param>
        /// <returns>结果</returns>
#if BSENIORDETAIL_UPDATETICKS_UPDATEUUID // over an object mapper (DBHelper.GetItem/Update by DBKey.SeniorDetail), columns UpdateTime/UpdateTimeTicks/UpdateUuid (TimeTagHelper) that no table holds, an edit-count grid (EditRight/EditTable/EditFlag) and TaskProcessData progress; nothing calls it
#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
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

                List<string> _UpdateColumns = new List<string>() { "UpdateTime", "UpdateTimeTicks", "UpdateUuid" };

                _UpdateColumns.AddRange(aData.Coloums);

                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aSelectedUuid.Count;

                int _TaskCurrentCount = 0;

                bool _TaskResult = true;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (( List<long> _List ) =>
                 {
                     foreach (long _Uuid in _List)
                     {
                         if (aComm.IsCancel || !_TaskResult)
                         {
                             return;
                         }

                         try
                         {
                             MSeniorDetail _MSeniorDetail = _DBHelper.GetItem<MSeniorDetail>(_Uuid, aKey.SeniorDetail);

                             if (_MSeniorDetail == null)
                             {
                                 continue;
                             }

                             if (!WordEditHelper_MSeniorDetail(_MSeniorDetail, aData))
                             {
                                 continue;
                             }

                             _MSeniorDetail.UpdateTime = _UpdateTime;

                             _MSeniorDetail.UpdateTimeTicks = _UpdateTime.Ticks;

                             _MSeniorDetail.UpdateUuid = TimeTagHelper.UpdateUuid;

                             if (_DBHelper.Update(_MSeniorDetail, aKey.SeniorDetail, _UpdateColumns))
                             {
                                 if (aData.NeedBackup)
                                 {
                                     _GridAgent.CommitEditCountAsEdited(EditRight.Common, EditTable.SeniorDetail, EditFlag.Update, _Uuid);
                                 }
                             }
                             else
                             {
                                 _TaskResult = false;
                             }
                         }
                         catch (Exception _e)
                         {
                             App.Logging.LogContext.GetLogger().Print.Error(_e);
                             _TaskResult = false;
                         }
                         finally
                         {
                             _TaskCurrentCount += 1;
                             if (_TaskCurrentCount % EditorConfig.ShowProcessAccpetCnt == 0)
                             {
                                 aComm.CallBackMethod(new TaskProcessData("SeniorDetail.Update", _TaskCurrentCount, _TaskTotalCount, DateTime.Now - _UpdateTime));
                             }
                             else if (_TaskCurrentCount >= _TaskTotalCount)
                             {
                                 aComm.CallBackMethod(new TaskProcessData("SeniorDetail.Update", _TaskCurrentCount, _TaskTotalCount, DateTime.Now - _UpdateTime));
                             }
                         }
                     }
                 }));

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();

                    _EditResult.Result = false;

                    return _EditResult;
                }
                else
                {
                    _DBHelper.Commit();

                    if (aData.NeedBackup)
                    {
                        _GridAgent.Commit();
                    }

                    _TreeStatus.Commit();

                    _EditResult.Result = true;

                    return _EditResult;
                }
            }
            catch (Exception _e)
            {
                _DBHelper.Rollback();

                App.Logging.LogContext.GetLogger().Print.Error(_e);

                _EditResult.Result = false;

                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        private static bool WordEditHelper_MSeniorDetail(MSeniorDetail _Data, WordInsertEditModel _Para)
        {
            bool _Result = false;
            try
            {
                foreach (string val in _Para.Coloums)
                {
                    switch (val)
                    {
                        case "Title":
                            {
                                if (_Para.IsSkipNull && string.IsNullOrEmpty(_Data.Title))
                                {
                                    continue;
                                }
                                var _WriteRes = WordEditHelper.WordEditInsert(_Data.Title, _Para.InsertString, _Para.Post);
                                if (!_WriteRes.Result)
                                {
                                    continue;
                                }
                                _Data.Title = _WriteRes.NewValue;
                                _Result = true;
                                continue;
                            }
                        case "DescText":
                            {
                                if (_Para.IsSkipNull && string.IsNullOrEmpty(_Data.DescText))
                                {
                                    continue;
                                }
                                var _WriteRes = WordEditHelper.WordEditInsert(_Data.DescText, _Para.InsertString, _Para.Post);
                                if (!_WriteRes.Result)
                                {
                                    continue;
                                }
                                _Data.DescText = _WriteRes.NewValue;
                                _Result = true;
                                continue;
                            }
                        case "ShowUrl":
                            {
                                if (_Para.IsSkipNull && string.IsNullOrEmpty(_Data.ShowUrl))
                                {
                                    continue;
                                }
                                var _WriteRes = WordEditHelper.WordEditInsert(_Data.ShowUrl, _Para.InsertString, _Para.Post);
                                if (!_WriteRes.Result)
                                {
                                    continue;
                                }
                                _Data.ShowUrl = _WriteRes.NewValue;
                                _Result = true;
                                continue;
                            }
                        case "TargetUrl":
                            {
                                if (_Para.IsSkipNull && string.IsNullOrEmpty(_Data.TargetUrl))
                                {
                                    continue;
                                }
                                var _WriteRes = WordEditHelper.WordEditInsertHttp(_Data.TargetUrl, _Para.InsertString, _Para.Post);
                                if (!_WriteRes.Result)
                                {
                                    continue;
                                }
                                _Data.TargetUrl = _WriteRes.NewValue;
                                _Result = true;
                                continue;
                            }
                        case "SubpathH11":
                            {
                                if (_Para.IsSkipNull && string.IsNullOrEmpty(_Data.SubpathH11))
                                {
                                    continue;
                                }
                                var _WriteRes = WordEditHelper.WordEditInsert(_Data.SubpathH11, _Para.InsertString, _Para.Post);
                                if (!_WriteRes.Result)
                                {
                                    continue;
                                }
                                _Data.SubpathH11 = _WriteRes.NewValue;
                                _Result = true;
                                continue;
                            }
                        case "SubpathH12":
                            {
                                if (_Para.IsSkipNull && string.IsNullOrEmpty(_Data.SubpathH12))
                                {
                                    continue;
                                }
                                var _WriteRes = WordEditHelper.WordEditInsert(_Data.SubpathH12, _Para.InsertString, _Para.Post);
                                if (!_WriteRes.Result)
                                {
                                    continue;
                                }
                                _Data.SubpathH12 = _WriteRes.NewValue;
                                _Result = true;
                                continue;
                            }
                        case "SubpathH13":
                            {
                                if (_Para.IsSkipNull && string.IsNullOrEmpty(_Data.SubpathH13))
                                {
                                    continue;
                                }
                                var _WriteRes = WordEditHelper.WordEditInsert(_Data.SubpathH13, _Para.InsertString, _Para.Post);
                                if (!_WriteRes.Result)
                                {
                                    continue;
                                }
                                _Data.SubpathH13 = _WriteRes.NewValue;
                                _Result = true;
                                continue;
                            }
                        case "SubpathH1Des1":
                            {
                                if (_Para.IsSkipNull && string.IsNullOrEmpty(_Data.SubpathH1Des1))
                                {
                                    continue;
                                }
                                var _WriteRes = WordEditHelper.WordEditInsert(_Data.SubpathH1Des1, _Para.InsertString, _Para.Post);
                                if (!_WriteRes.Result)
                                {
                                    continue;
                                }
                                _Data.SubpathH1Des1 = _WriteRes.NewValue;
                                _Result = true;
                                continue;
                            }
                        case "SubpathH1Des2":
                            {
                                if (_Para.IsSkipNull && string.IsNullOrEmpty(_Data.SubpathH1Des2))
                                {
                                    continue;
                                }
                                var _WriteRes = WordEditHelper.WordEditInsert(_Data.SubpathH1Des2, _Para.InsertString, _Para.Post);
                                if (!_WriteRes.Result)
                                {
                                    continue;
                                }
                                _Data.SubpathH1Des2 = _WriteRes.NewValue;
                                _Result = true;
                                continue;
                            }
                        case "SubpathH1Des3":
                            {
                                if (_Para.IsSkipNull && string.IsNullOrEmpty(_Data.SubpathH1Des3))
                                {
                                    continue;
                                }
                                var _WriteRes = WordEditHelper.WordEditInsert(_Data.SubpathH1Des3, _Para.InsertString, _Para.Post);
                                if (!_WriteRes.Result)
                                {
                                    continue;
                                }
                                _Data.SubpathH1Des3 = _WriteRes.NewValue;
                                _Result = true;
                                continue;
                            }
                        case "SubpathUrl":
                            {
                                if (_Para.IsSkipNull && string.IsNullOrEmpty(_Data.SubpathUrl))
                                {
                                    continue;
                                }
                                var _WriteRes = WordEditHelper.WordEditInsertHttp(_Data.SubpathUrl, _Para.InsertString, _Para.Post);
                                if (!_WriteRes.Result)
                                {
                                    continue;
                                }
                                _Data.SubpathUrl = _WriteRes.NewValue;
                                _Result = true;
                                continue;
                            }
                    }
                }
            }
            catch (Exception _e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(_e);
            }
            return _Result;
        }
        #endregion 
    }
}
