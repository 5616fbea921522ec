using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 设置Url追踪: the job that BatchTrackPara calls for this component, which no piece holds: one transaction over
    /// the selected rows, each batch run by BSeniorHunter.BatchTasks's URL edit worker (BatchURLEdit_4Task) on a job instance
    /// that holds its state; the tree status committed after the transaction.
    /// </summary>
    public partial class BSeniorHunter
    {
        /// <summary>
        /// Track编辑操作
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            BSeniorHunter _Job = new BSeniorHunter();
            _Job._Comm = aComm;
            _Job._Key = aKey;
            _Job._DBHelper = new DBHelper(aKey);
            _Job._DBHelper.BeginTransaction();
            _Job._TreeStatus = new TreeEditStatusFactory(aKey);
            _Job._CommonData.Template = aTemplate;
            AdvEditResult _EditResult = _Job._EditResult;
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _Job._UpdateColumns = new List<string> { "Tag", "LastUpdateTime", "LocalStatus" };
                if (aTemplate.URLModel.Coloums != null)
                {
                    _Job._UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }
                _Job._UpdateTime = DateTime.Now;
                _Job._TaskTotalCount = UUIDs.Count;
                _EditResult.TotalCount = UUIDs.Count;
                foreach (List<long> _Part in TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount))
                {
                    _Job.BatchURLEdit_4Task(_Part);
                }
                // a cancel or a failed batch keeps none of the run's edits
                if (aComm.IsCancel || !_Job._TaskResult)
                {
                    _Job._DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _Job._DBHelper.Commit();
                _Job._TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                _Job._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _Job._DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Track 编辑操作: true when the template changed one of the listed addresses; an empty address
        /// stays empty.
        /// </summary>
        public static bool URLEditFun(MSeniorHunter aSource, MConditionTemplate aModel)
        {
            bool _Result = false;
            try
            {
                foreach (string _Column in aModel.URLModel.Coloums)
                {
                    switch (_Column)
                    {
                        case "TargetUrl":
                            aSource.TargetUrl = BSeniorAndroidMulti.TrackEdit(aSource.TargetUrl, aModel, ref _Result);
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
    }
}
