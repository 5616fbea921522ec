using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using UrlParameterEditing;
using DataColumn = Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks;

namespace Editor.BLL.EditorDB
{
    public partial class BMobileShortSublinks
    {
        /// <summary>
        /// 字段URL编辑 (the call of the batch tracking command): .CommonEditTrackUrl's TrackURL is written on another product's
        /// framework and stays under its #if; this entry runs the first commit's batch worker (.SublinkTaskState's
        /// SublinkTaskState.Run over the state .WordEditWorkers declares) on the selected rows in batches of
        /// EditorConfig.TaskCount, in one transaction.
        /// </summary>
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
                    aComm.Complate(null, null, "任务已经取消!", 0);
                    _EditResult.Result = false;
                    return _EditResult;
                }
                List<string> _UpdateColumns = new List<string>() { DataColumn.Tag, DataColumn.LastUpdateTime, DataColumn.LocalStatus };
                if (aTemplate.URLModel.Coloums != null)
                {
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }
                _EditResult.TotalCount = UUIDs.Count;
                SublinkTaskState _State = new SublinkTaskState()
                {
                    aComm = aComm,
                    aTemplate = aTemplate,
                    _DBHelper = _DBHelper,
                    aKey = aKey,
                    _TreeStatus = _TreeStatus,
                    _EditResult = _EditResult,
                    _TaskResult = true,
                    _UpdateColumns = _UpdateColumns,
                    _TaskTotalCount = UUIDs.Count,
                    _UpdateTime = DateTime.Now
                };
                foreach (List<long> _Part in TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount))
                {
                    if (aComm.IsCancel || !_State._TaskResult)
                    {
                        break;
                    }
                    _State.Run(_Part);
                }
                if (aComm.IsCancel || !_State._TaskResult)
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
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
    }
}
