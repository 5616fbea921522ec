using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SeniorBanner: the entries that create .WordEditWorkers's batch workers, which no piece holds, in the form of the other
    /// components' word edits (BSeniorGoodsWindow.CommonImageTrack's WordCommon: one transaction, batches of TaskCount, the grid
    /// backups committed when asked, the tree status after): 批量删除 (DeleteEditTask, each listed column emptied)
    /// and 统一修改 (CommonEditTask, BSeniorBanner.TrackUrlAndPara's _WordEditFun); DeleteEditWorker's state (its Run repeats DeleteEditTask.Run) and the
    /// row step validDelete, which BSeniorBanner.WordEditWorkers reads and no piece declares.
    /// </summary>
    public partial class BSeniorBanner
    {
        private static List<string> WordEditColumns(List<string> aColumns)
        {
            List<string> _UpdateColumns = new List<string>(aColumns ?? new List<string>());
            _UpdateColumns.AddRange(new[] { nameof(JW_SeniorBanner.LocalStatus), nameof(JW_SeniorBanner.Tag), nameof(JW_SeniorBanner.LastUpdateTime) });
            return _UpdateColumns;
        }

        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordDeleteEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            DeleteEditContext _Context = new DeleteEditContext() { aComm = aComm, aData = aData, _DBHelper = _DBHelper, aKey = aKey, _GridAgent = new GridIndexFactory(aKey), _TreeStatus = new TreeEditStatusFactory(aKey), _EditResult = new AdvEditResult() };
            try
            {
                if (aComm.IsCancel) { _Context._EditResult.Result = false; return _Context._EditResult; }
                DeleteEditTask _Task = new DeleteEditTask() { Context = _Context, _TaskResult = true, _UpdateColumns = WordEditColumns(aData.Coloums), _TaskTotalCount = aSelectedUuid.Count, _UpdateTime = DateTime.Now };
                _Context._EditResult.TotalCount = aSelectedUuid.Count;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _Task.Run);
                if (aComm.IsCancel || !_Task._TaskResult) { _DBHelper.Rollback(); _Context._EditResult.Result = false; return _Context._EditResult; }
                _DBHelper.Commit();
                if (aData.NeedBackup) { _Context._GridAgent.Commit(); }
                _Context._TreeStatus.Commit();
                _Context._EditResult.Result = true;
                return _Context._EditResult;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _Context._EditResult.Result = false;
                return _Context._EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        public static AdvEditResult WordCommon(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordCommonEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            CommonEditContext _Context = new CommonEditContext() { aComm = aComm, aData = aData, _DBHelper = _DBHelper, aKey = aKey, _GridAgent = new GridIndexFactory(aKey), _TreeStatus = new TreeEditStatusFactory(aKey), _EditResult = new AdvEditResult() };
            try
            {
                if (aComm.IsCancel) { _Context._EditResult.Result = false; return _Context._EditResult; }
                CommonEditTask _Task = new CommonEditTask() { Context = _Context, _TaskResult = true, _UpdateColumns = WordEditColumns(aData.Coloums), _TaskTotalCount = aSelectedUuid.Count, _UpdateTime = DateTime.Now };
                _Context._EditResult.TotalCount = aSelectedUuid.Count;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _Task.Run);
                if (aComm.IsCancel || !_Task._TaskResult) { _DBHelper.Rollback(); _Context._EditResult.Result = false; return _Context._EditResult; }
                _DBHelper.Commit();
                if (aData.NeedBackup) { _Context._GridAgent.Commit(); }
                _Context._TreeStatus.Commit();
                _Context._EditResult.Result = true;
                return _Context._EditResult;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _Context._EditResult.Result = false;
                return _Context._EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 批量删除 of one row: each listed text column that holds a value is emptied; false when none changed (as
        /// BSeniorGolden.WordDeleteCommon's ClearColumns).
        /// </summary>
        private static bool validDelete(MSeniorBanner aModel, WordDeleteEditModel aData)
        {
            bool _Edited = false;
            foreach (string _Column in aData.Coloums)
            {
                PropertyInfo _Property = typeof(JW_SeniorBanner).GetProperty(_Column);
                if (_Property != null && _Property.PropertyType == typeof(string) && !string.IsNullOrEmpty((string)_Property.GetValue(aModel)))
                {
                    _Property.SetValue(aModel, string.Empty);
                    _Edited = true;
                }
            }
            return _Edited;
        }

        /// <summary>
        /// DeleteEditWorker's task state (.WordEditWorkers's Run reads it; no piece declares it), as DeleteEditTask holds it.
        /// </summary>
        private sealed partial class DeleteEditWorker
        {
            public DeleteEditContext Context;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
        }
    }
}
