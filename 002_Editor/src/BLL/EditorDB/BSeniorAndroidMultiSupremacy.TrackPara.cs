using System;
using System.Collections.Generic;
using System.Linq;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidMultiSupremacy
    {
        /// <summary>
        /// 批量增加/删除追踪参数 (the calls of the batch tracking commands): the per-batch steps are the first commit's
        /// (BSeniorAndroidMultiSupremacy.BatchWorkers: AddTrackParaTask.ProcessBatch adds, DelTrackParaTask.ProcessBatch removes, each re-checks the edited columns into
        /// LocalStatus); what no piece holds is written here: the state AddTrackParaTask reads, the row steps it and DelTrackParaTask call
        /// (AddTrackParaToColumns, RemoveTrackParaFromColumns) and the two entries that set the state up and hand each batch
        /// of EditorConfig.TaskCount rows to it in one transaction. Columns: the kind's address columns.
        /// </summary>
        private static readonly string[] TrackUrlColumns = { nameof(JW_SeniorAndroidMultiSupremacy.TargetUrl), nameof(JW_SeniorAndroidMultiSupremacy.App1DownloadUrl), nameof(JW_SeniorAndroidMultiSupremacy.App2DownloadUrl), nameof(JW_SeniorAndroidMultiSupremacy.App3DownloadUrl) };

        private sealed partial class AddTrackParaTask
        {
            public TaskCommand aCommand;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumn;
            public string[] _UpdateColumn;
            public List<string> _ValidColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
            public string _DefaultUrl;
            public string _Para;
            public Predicate<LocalStatusModel> _UpdateColumnFilter;
            public Predicate<LocalStatusModel> _ClearedColumnFilter;
        }

        private static SqlColumn[] TrackSelectColumns()
        {
            return new[] { nameof(JW_SeniorAndroidMultiSupremacy.UUID), nameof(JW_SeniorAndroidMultiSupremacy.GroupUUID), nameof(JW_SeniorAndroidMultiSupremacy.Tag), nameof(JW_SeniorAndroidMultiSupremacy.LocalStatus) }
                .Concat(TrackUrlColumns).Select(c => new SqlColumn { ColumnName = c, TableName = JW_SeniorAndroidMultiSupremacy.TableName }).ToArray();
        }

        private static string[] TrackUpdateColumns()
        {
            return TrackUrlColumns.Concat(new[] { nameof(JW_SeniorAndroidMultiSupremacy.LocalStatus), nameof(JW_SeniorAndroidMultiSupremacy.Tag), nameof(JW_SeniorAndroidMultiSupremacy.LastUpdateTime) }).ToArray();
        }

        /// <summary>Adds the tracking parameter to each named non-empty address column; true when one changed.</summary>
        private static bool AddTrackParaToColumns(MSeniorAndroidMultiSupremacy aSource, List<string> aColumns, string aPara)
        {
            return EditTrackColumns(aSource, aColumns, v => UrlParameterEditor.AddUrlParameter(v, aPara));
        }

        /// <summary>Removes the tracking parameter from each named non-empty address column; true when one changed.</summary>
        private static bool RemoveTrackParaFromColumns(MSeniorAndroidMultiSupremacy aSource, List<string> aColumns)
        {
            return EditTrackColumns(aSource, aColumns, v => UrlParameterEditor.RemoveUrlParameter(v));
        }

        private static bool EditTrackColumns(MSeniorAndroidMultiSupremacy aSource, List<string> aColumns, Func<string, URLEditResult> aEdit)
        {
            bool _Changed = false;
            foreach (string _Column in aColumns.Where(TrackUrlColumns.Contains))
            {
                var _Property = typeof(MSeniorAndroidMultiSupremacy).GetProperty(_Column);
                string _Old = (string)_Property.GetValue(aSource);
                if (string.IsNullOrEmpty(_Old))
                {
                    continue;
                }
                URLEditResult _R = aEdit(_Old);
                if (_R != null && _R.Result && _R.NewValue != _Old)
                {
                    _Property.SetValue(aSource, _R.NewValue);
                    _Changed = true;
                }
            }
            return _Changed;
        }

        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            var _State = new AddTrackParaTask { aCommand = aCommand, aKey = aKey, _DBHelper = new DBHelper(aKey), _TreeStatus = new TreeEditStatusFactory(aKey), _TaskResult = true };
            _State._DBHelper.BeginTransaction();
            try
            {
                if (aCommand.IsCancel)
                {
                    _State._DBHelper.Rollback();
                    return false;
                }
                _State._SelectColumn = TrackSelectColumns();
                _State._UpdateColumn = TrackUpdateColumns();
                _State._ValidColumns = TrackUrlColumns.ToList();
                _State._DefaultUrl = AllowDomainFactory.GetPCAllowDomain(aKey).FirstOrDefault();
                _State._Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                _State._UpdateTime = DateTime.Now;
                _State._TaskTotalCount = aUUIDs.Count;
                foreach (List<long> _Batch in TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount))
                {
                    _State.ProcessBatch(_Batch);
                }
                return Finish(aCommand, _State._DBHelper, _State._TreeStatus, _State._TaskResult);
            }
            catch (Exception ex)
            {
                _State._DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _State._DBHelper.ReleaseWriter();
            }
        }

        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            var _State = new DelTrackParaTask { aCommand = aCommand, aKey = aKey, _DBHelper = new DBHelper(aKey), _TreeStatus = new TreeEditStatusFactory(aKey), _TaskResult = true };
            _State._DBHelper.BeginTransaction();
            try
            {
                if (aCommand.IsCancel)
                {
                    _State._DBHelper.Rollback();
                    return false;
                }
                _State._SelectColumn = TrackSelectColumns();
                _State._UpdateColumn = TrackUpdateColumns();
                _State._ValidColumns = TrackUrlColumns.ToList();
                _State._UpdateTime = DateTime.Now;
                _State._TaskTotalCount = aUUIDs.Count;
                foreach (List<long> _Batch in TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount))
                {
                    _State.ProcessBatch(_Batch);
                }
                return Finish(aCommand, _State._DBHelper, _State._TreeStatus, _State._TaskResult);
            }
            catch (Exception ex)
            {
                _State._DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _State._DBHelper.ReleaseWriter();
            }
        }

        /// <summary>Commits when every batch went through and the task was not cancelled, else rolls back.</summary>
        private static bool Finish(TaskCommand aCommand, DBHelper aDBHelper, TreeEditStatusFactory aTreeStatus, bool aTaskResult)
        {
            if (aCommand.IsCancel || !aTaskResult)
            {
                aDBHelper.Rollback();
                return false;
            }
            aDBHelper.Commit();
            aTreeStatus.Commit();
            return true;
        }
    }
}
