using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SeniorBanner: the entries that create .BatchWorkers's batch workers, which no piece holds (in the form of the other
    /// components' AddTrackPara/DelTrackPara/EditDefault: one transaction, batches of TaskCount on up to 8 threads,
    /// tree status committed after): 批量增加追踪参数 (FillDefaultUrlTask: empty addresses take the account's first
    /// PC domain, then the account's tracking parameter), 批量删除追踪参数 (DelTrackParaTask: the tracking parameter removed),
    /// 批量默认设置 (ColumnUpdateWorker: one value on one column, checked once).
    /// </summary>
    public partial class BSeniorBanner
    {
        /// <summary>
        /// The address columns the tracking edits work on.
        /// </summary>
        private static readonly string[] TrackUrlColumns = { nameof(JW_SeniorBanner.TargetUrl), nameof(JW_SeniorBanner.SubpathUrl1), nameof(JW_SeniorBanner.SubpathUrl2), nameof(JW_SeniorBanner.SubpathUrl3) };

        private static SqlColumn[] TrackSelectColumns()
        {
            return new[] { nameof(JW_SeniorBanner.UUID), nameof(JW_SeniorBanner.GroupUUID), nameof(JW_SeniorBanner.LocalStatus), nameof(JW_SeniorBanner.Tag) }
                .Concat(TrackUrlColumns).Select(c => new SqlColumn() { ColumnName = c, TableName = JW_SeniorBanner.TableName }).ToArray();
        }

        private static string[] TrackUpdateColumns()
        {
            return TrackUrlColumns.Concat(new[] { nameof(JW_SeniorBanner.LocalStatus), nameof(JW_SeniorBanner.Tag), nameof(JW_SeniorBanner.LastUpdateTime) }).ToArray();
        }

        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aCommand.IsCancel) { return false; }
                FillDefaultUrlTask _Task = new FillDefaultUrlTask()
                {
                    aCommand = aCommand, _DBHelper = _DBHelper, aKey = aKey, _TreeStatus = _TreeStatus, _TaskResult = true,
                    _SelectColumn = TrackSelectColumns(), _UpdateColumn = TrackUpdateColumns(), _ValidColumns = TrackUrlColumns.ToList(),
                    _DefaultUrl = AllowDomainFactory.GetPCAllowDomain(aKey)[0], _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key),
                    _TaskTotalCount = aUUIDs.Count, _UpdateTime = DateTime.Now
                };
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 }, _Task.UpdateTask);
                if (aCommand.IsCancel || !_Task._TaskResult) { _DBHelper.Rollback(); return false; }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aCommand.IsCancel) { return false; }
                DelTrackParaTask _Task = new DelTrackParaTask()
                {
                    aCommand = aCommand, _DBHelper = _DBHelper, aKey = aKey, _TreeStatus = _TreeStatus, _TaskResult = true,
                    _SelectColumn = TrackSelectColumns(), _UpdateColumn = TrackUpdateColumns(), _ValidColumns = TrackUrlColumns.ToList(),
                    _TaskTotalCount = aUUIDs.Count, _UpdateTime = DateTime.Now
                };
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 }, _Task.ValidTask);
                if (aCommand.IsCancel || !_Task._TaskResult) { _DBHelper.Rollback(); return false; }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 批量默认设置: aData on the column aColumn of each row (ColumnUpdateWorker), the value checked once (SeniorBannerValidate).
        /// </summary>
        public static bool EditDefault(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, string aData, string aColumn)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel) { return false; }
                ValidResult _Valid = Editor.Bll.Validate.Template.SeniorBannerValidate.Validate(aKey, aData, aColumn);
                LocalStatusModel _ErrorModel = null;
                if (_Valid != null && _Valid.IsError)
                {
                    _ErrorModel = new LocalStatusModel() { ColumnName = aColumn, ErrorCode = _Valid.ErrorCode };
                }
                ColumnUpdateWorker _Task = new ColumnUpdateWorker()
                {
                    aComm = aComm, _DBHelper = _DBHelper, _TreeStatus = _TreeStatus, _TaskResult = true, aColumn = aColumn, aData = aData,
                    ValidColumn = aColumn, _ErrorModel = _ErrorModel,
                    _SelectColumns = new[] { nameof(JW_SeniorBanner.UUID), nameof(JW_SeniorBanner.GroupUUID), nameof(JW_SeniorBanner.LocalStatus), nameof(JW_SeniorBanner.Tag) }
                        .Select(c => new SqlColumn() { ColumnName = c, TableName = JW_SeniorBanner.TableName }).ToArray(),
                    _UpdateColumns = new List<string>() { aColumn, nameof(JW_SeniorBanner.LocalStatus), nameof(JW_SeniorBanner.Tag), nameof(JW_SeniorBanner.LastUpdateTime) },
                    _TaskTotalCount = aSelectedUuid.Count, _UpdateTime = DateTime.Now
                };
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 }, _Task.UpdateTask);
                if (aComm.IsCancel || !_Task._TaskResult) { _DBHelper.Rollback(); return false; }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// ColumnUpdateWorker's task state (.BatchWorkers's UpdateTask reads it; no piece declares it), as EditDefault sets it.
        /// </summary>
        private sealed partial class ColumnUpdateWorker
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public List<string> _UpdateColumns;
            public LocalStatusModel _ErrorModel;
            public string ValidColumn;
            public string aColumn;
            public string aData;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
        }

        private sealed partial class DelTrackParaTask
        {
            /// <summary>
            /// The row's old statuses of the written columns (.BatchWorkers's ValidTask drops them when the row checks clean).
            /// </summary>
            private bool IsClearedColumn(LocalStatusModel e)
            {
                return _UpdateColumn.Contains(e.ColumnName);
            }
        }
    }
}
