using System;
using System.Collections.Generic;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 设置Url追踪: the entry that BatchTrackPara calls for this component around the first commit's
    /// worker AsyncSkipCampaign (BSeniorSubChain.16), with the task state that it reads and no piece
    /// declares (declared once, as it reads it); and URLEditFun, which it calls (the first commit's
    /// TrackURL and URLEditFun stand in BSeniorSubChain.9, written for columns and a data access the
    /// model lacks: UpdateUser, DaoFactory ...; this URLEditFun is its own body; when .9 comes in, the
    /// copy goes).
    /// </summary>
    public partial class BSeniorSubChain
    {
        private TaskCommand aComm;
        private DBKey aKey;
        private MConditionTemplate aTemplate;
        private DBHelper _DBHelper;
        private TreeEditStatusFactory _TreeStatus;
        private AdvEditResult _EditResult;
        private bool _TaskResult;
        private List<string> _UpdateColumns;
        private DateTime _UpdateTime;
        private int _TaskCurrentCount;
        private int _TaskTotalCount;

        /// <summary>
        /// Track编辑操作: AsyncSkipCampaign over the UUIDs in batches of EditorConfig.TaskCount, in one
        /// transaction.
        /// </summary>
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            BSeniorSubChain _Task = new BSeniorSubChain
            {
                aComm = aComm,
                aKey = aKey,
                aTemplate = aTemplate,
                _DBHelper = new DBHelper(aKey),
                _TreeStatus = new TreeEditStatusFactory(aKey),
                _EditResult = new AdvEditResult(),
                _TaskResult = true,
                _UpdateColumns = new List<string> { "Tag", "LocalStatus", "LastUpdateTime" },
                _UpdateTime = DateTime.Now,
                _TaskTotalCount = UUIDs.Count
            };
            if (aTemplate.URLModel.Coloums != null)
            {
                _Task._UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
            }
            _Task._DBHelper.BeginTransaction();
            try
            {
                foreach (List<long> _Part in TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount))
                {
                    _Task.AsyncSkipCampaign(_Part);
                }
                if (aComm.IsCancel || !_Task._TaskResult)
                {
                    _Task._DBHelper.Rollback();
                    _Task._EditResult.Result = false;
                    return _Task._EditResult;
                }
                _Task._DBHelper.Commit();
                _Task._TreeStatus.Commit();
                _Task._EditResult.Result = true;
                return _Task._EditResult;
            }
            catch (Exception ex)
            {
                _Task._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _Task._EditResult.Result = false;
                return _Task._EditResult;
            }
            finally
            {
                _Task._DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Only TargetUrl, Target1, Target2 and Target3 are handled; true when one changed.
        /// </summary>
        public static bool URLEditFun(MSeniorSubChain aSource, MConditionTemplate aModel)
        {
            bool IsModify = false;
            try
            {
                foreach (var _Coloum in aModel.URLModel.Coloums)
                {
                    URLEditResult _Result;
                    switch (_Coloum)
                    {
                        case nameof(MSeniorSubChain.TargetUrl):
                            _Result = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                            if (_Result.Result) { aSource.TargetUrl = _Result.NewValue; IsModify = true; }
                            break;
                        case nameof(MSeniorSubChain.Target1):
                            _Result = URLEditHelper.URLEditHttp(aSource.Target1, aModel);
                            if (_Result.Result) { aSource.Target1 = _Result.NewValue; IsModify = true; }
                            break;
                        case nameof(MSeniorSubChain.Target2):
                            _Result = URLEditHelper.URLEditHttp(aSource.Target2, aModel);
                            if (_Result.Result) { aSource.Target2 = _Result.NewValue; IsModify = true; }
                            break;
                        case nameof(MSeniorSubChain.Target3):
                            _Result = URLEditHelper.URLEditHttp(aSource.Target3, aModel);
                            if (_Result.Result) { aSource.Target3 = _Result.NewValue; IsModify = true; }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return IsModify;
        }
    }
}
