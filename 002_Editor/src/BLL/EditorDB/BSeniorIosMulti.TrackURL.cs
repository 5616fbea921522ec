using System;
using System.Collections.Generic;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 设置Url追踪: the entry that BatchTrackPara calls for this component around the first commit's
    /// worker TemplateUpdateTask.ApplyUrlTemplate (BSeniorIosMulti.UrlTemplateTask), with the task state that ApplyUrlTemplate reads and no piece declares;
    /// and URLEditFun, which ApplyUrlTemplate calls and no piece holds (as the iOS detail's).
    /// </summary>
    public partial class BSeniorIosMulti
    {
        private sealed partial class TemplateUpdateTask
        {
            public TaskCommand aComm;
            public DBKey aKey;
            public MConditionTemplate aTemplate;
            public DBHelper _DBHelper;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public DateTime _UpdateTime;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// Track编辑操作: ApplyUrlTemplate over the UUIDs in batches of EditorConfig.TaskCount, in one transaction.
        /// </summary>
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            TemplateUpdateTask _Task = new TemplateUpdateTask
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
                    _Task.ApplyUrlTemplate(_Part);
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
        /// URL轨迹编辑: true when the template changed one of the listed addresses; an empty address
        /// stays empty, and a download address is left to the app library while an app of it is chosen.
        /// </summary>
        public static bool URLEditFun(MSeniorIosMulti aSource, MConditionTemplate aModel)
        {
            bool _Result = false;
            try
            {
                bool _NoAppLib = string.IsNullOrEmpty(aSource.AppLibRelations) || aSource.AppLibRelations.Equals("无");
                foreach (string _Column in aModel.URLModel.Coloums)
                {
                    switch (_Column)
                    {
                        case "TargetUrl":
                            aSource.TargetUrl = TrackEdit(aSource.TargetUrl, aModel, ref _Result);
                            break;
                        case "IosdownloadUrl1":
                            if (_NoAppLib) aSource.IosdownloadUrl1 = TrackEdit(aSource.IosdownloadUrl1, aModel, ref _Result);
                            break;
                        case "IosdownloadUrl2":
                            if (_NoAppLib) aSource.IosdownloadUrl2 = TrackEdit(aSource.IosdownloadUrl2, aModel, ref _Result);
                            break;
                        case "IosdownloadUrl3":
                            if (_NoAppLib) aSource.IosdownloadUrl3 = TrackEdit(aSource.IosdownloadUrl3, aModel, ref _Result);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return _Result;
        }

        private static string TrackEdit(string aUrl, MConditionTemplate aModel, ref bool aChanged)
        {
            if (string.IsNullOrEmpty(aUrl))
            {
                return aUrl;
            }
            URLEditResult _Edit = URLEditHelper.URLEditHttp(aUrl, aModel);
            if (!_Edit.Result)
            {
                return aUrl;
            }
            aChanged = true;
            return _Edit.NewValue;
        }
    }
}
