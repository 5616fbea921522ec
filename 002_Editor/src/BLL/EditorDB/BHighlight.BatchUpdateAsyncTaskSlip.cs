using System;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Pro.Common;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.CommEnum;
#if BHIGHLIGHT_TASKSLIP // the tracking-report SDK's EditResult/MTaskState types, which no part holds
using Privonex.TrackingReportSDK;
using Privonex.TrackingReportSDK.Interface;
#endif

namespace Editor.BLL.EditorDB
{
    public partial class BHighlight
    {
#if BHIGHLIGHT_TASKSLIP // over the tracking-report SDK's EditResult/MTaskState types and a DoTaskSlipWrap worker, which no part holds; nothing calls it
        public Task<EditResult> BatchUpdateAsyncTaskSlip(SqlColumn[] sqlColums,
          string key, int value,
          IProgress<MTaskState> progress,
          System.Threading.CancellationTokenSource cancellationTokenSource
          )
        {
            return Task.Factory.StartNew<EditResult>(() =>
            {
                return DoTaskSlipWrap(sqlColums, key, value, progress, cancellationTokenSource);
            });
        }
#endif

        private sealed partial class LogoEditWorker
        {
            internal void UpdateTaskBatch(List<long> taskUuid)
            {
                try
                {
                    // _TaskResult is shared across batches. Once any batch fails, the remaining
                    // batches stop without touching more rows.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (State.aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = highlight.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
                    wheres.Add(where);
                    // The commands are built once per batch and reused for every row. Only the
                    // UUID and column parameters change between executions.
                    using (DbCommand selectCommand = highlight.GetSelectCommand(State._DBHelper.Conn, wheres, null, null, null))
                    using (DbCommand updateCommand = highlight.GetUpdateCommand(State._DBHelper.Conn, 0L, _UpdateColumns.ToArray()))
                    using (DbCommand tagCommand = highlight.GetDefaultTagCommand(State._DBHelper.Conn, 0L))
                    using (DbDataReader reader = highlight.ExecuteReader(selectCommand))
                    {
                        // A null reader ends the batch without advancing the progress count.
                        if (reader == null)
                        {
                            return;
                        }
                        while (reader.Read())
                        {
                            // Failure and cancellation are checked again per row, so a stop takes
                            // effect mid-batch. Rows already saved stay saved.
                            if (!_TaskResult)
                            {
                                return;
                            }
                            if (State.aComm.IsCancel)
                            {
                                return;
                            }
                            MHighlight model = new MHighlight();
                            ReaderToModel(reader, model, null);
                            if (!LogoEditFun(model, State.aData))
                            {
                                // Rows that LogoEditFun rejects still advance progress, so the
                                // current count can reach the total. They are not counted as
                                // successes.
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                State.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                continue;
                            }

                            List<ValidResult> validResults = ToValid(State.aKey, model, State.aData.Coloums, true);
                            List<LocalStatusModel> newStatus = null;
                            if (validResults != null && validResults.Count > 0)
                            {
                                newStatus = new List<LocalStatusModel>();
                                foreach (ValidResult validResult in validResults)
                                {
                                    LocalStatusModel status = new LocalStatusModel();
                                    status.ColumnName = validResult.ColumnName;
                                    status.ErrorCode = validResult.ErrorCode;
                                    newStatus.Add(status);
                                }
                            }
                            // Merge rule: new errors replace the entries matched by State.MatchesEditedColumn and
                            // are appended. With no new errors, only the entries matched by
                            // State.MatchesClearedColumn are dropped and the rest stay.
                            List<LocalStatusModel> localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                            if (newStatus != null && newStatus.Count > 0)
                            {
                                if (localStatus == null)
                                {
                                    localStatus = new List<LocalStatusModel>();
                                }
                                else
                                {
                                    localStatus.RemoveAll(State.MatchesEditedColumn);
                                }
                                localStatus.AddRange(newStatus);
                            }
                            else if (localStatus != null)
                            {
                                localStatus.RemoveAll(State.MatchesClearedColumn);
                            }
                            // An empty or missing list is stored as an empty string, not as an
                            // empty JSON array.
                            if (localStatus == null || localStatus.Count == 0)
                            {
                                model.LocalStatus = "";
                            }
                            else
                            {
                                model.LocalStatus = JsonHelper.SerializeObject(localStatus);
                            }
                            // Only untagged rows become Modified; an existing tag is kept.
                            if (model.Tag == ETagType.Default)
                            {
                                model.Tag = ETagType.Update;
                            }
                            // Every row in the run gets the same update time.
                            model.LastUpdateTime = _UpdateTime;
                            highlight.SetParameter(updateCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), model.UUID);
                            highlight.SetParameter(updateCommand, model, _UpdateColumns.ToArray());
                            highlight.ExecuteNonQuery(updateCommand);
                            // The default tag command runs only when IgnoreTagCheck is 0.
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                highlight.SetParameter(tagCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), model.UUID);
                                highlight.ExecuteNonQuery(tagCommand);
                            }
                            // Records the row's group so its status can be refreshed after the
                            // run.
                            State._TreeStatus.Add(EDataType.Highlight, model.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            State.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            // SuccessCount counts only rows that were actually written.
                            MyTools.CountIncrement(ref State._EditResult.SuccessCount);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged rather than rethrown. Clearing _TaskResult makes the
                    // other batches stop early.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }
    }
}
