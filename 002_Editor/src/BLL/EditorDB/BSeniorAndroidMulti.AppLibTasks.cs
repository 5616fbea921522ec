/*
 * Rewrites batches of SeniorAndroidMulti rows picked by UUID, with one task class for each kind of
 * bulk edit. A caller fills a task's public fields, then calls Run once per UUID batch. Each Run
 * reads the selected columns, changes the model, and writes it back with one reused update
 * command. It then resets the tag when required, marks the row's group in the tree status, and
 * reports progress. Every Run on an instance shares the progress counters and the _TaskResult
 * flag. After one failure, later batches on that instance do nothing.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Privonex.shenmaapi.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidMulti
    {
        #region 应用库序号筛选
        private sealed partial class IndexFilters
        {
            /// <summary>
            /// Each predicate here tests only the relation's index. Names starting with First match
            /// 1, Second match 2 and Third match 3, and the trailing digit does not change the
            /// test.
            /// </summary>
            internal bool IsThird0(AppLibRelation a)
            {
                return a.index == 3;
            }

            internal bool IsFirst1(AppLibRelation a)
            {
                return a.index == 1;
            }

            internal bool IsSecond1(AppLibRelation a)
            {
                return a.index == 2;
            }

            internal bool IsThird1(AppLibRelation a)
            {
                return a.index == 3;
            }

            internal bool IsFirst2(AppLibRelation a)
            {
                return a.index == 1;
            }

            internal bool IsSecond2(AppLibRelation a)
            {
                return a.index == 2;
            }

            internal bool IsThird2(AppLibRelation a)
            {
                return a.index == 3;
            }

            internal bool IsFirst3(AppLibRelation a)
            {
                return a.index == 1;
            }

            internal bool IsSecond3(AppLibRelation a)
            {
                return a.index == 2;
            }

            internal bool IsThird3(AppLibRelation a)
            {
                return a.index == 3;
            }

            internal bool IsFirst4(AppLibRelation a)
            {
                return a.index == 1;
            }

            internal bool IsSecond4(AppLibRelation a)
            {
                return a.index == 2;
            }

            internal bool IsThird4(AppLibRelation a)
            {
                return a.index == 3;
            }

            internal bool IsFirst5(AppLibRelation a)
            {
                return a.index == 1;
            }

            internal bool IsSecond5(AppLibRelation a)
            {
                return a.index == 2;
            }

            internal bool IsThird5(AppLibRelation a)
            {
                return a.index == 3;
            }

            internal bool IsFirst6(AppLibRelation a)
            {
                return a.index == 1;
            }

            internal bool IsSecond6(AppLibRelation a)
            {
                return a.index == 2;
            }

            internal bool IsThird6(AppLibRelation a)
            {
                return a.index == 3;
            }

            internal bool IsFirst7(AppLibRelation a)
            {
                return a.index == 1;
            }

            internal bool IsSecond7(AppLibRelation a)
            {
                return a.index == 2;
            }

            internal bool IsThird7(AppLibRelation a)
            {
                return a.index == 3;
            }

            internal bool IsFirst8(AppLibRelation a)
            {
                return a.index == 1;
            }

            internal bool IsSecond8(AppLibRelation a)
            {
                return a.index == 2;
            }

            internal bool IsThird8(AppLibRelation a)
            {
                return a.index == 3;
            }
        }
        #endregion

        #region 批量更新应用库
        /// <summary>
        /// Replaces the app-library relation at one index in each row and copies the chosen app's
        /// logo, channel download URL and name into one picture slot.
        /// </summary>
        private sealed class AppLibUpdateTask
        {
            /// <summary>
            /// Shared by every batch: its IsCancel is polled before and during each batch, and
            /// ReportValue receives the running progress.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            /// <summary>
            /// Picks the slot written by the switch in Run. Only "Pic1", "Pic2" and "Pic3" change
            /// slot fields; any other value still rewrites the relations and the update time.
            /// </summary>
            public string aColumn;
            public MAndroidAuto aData;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Must be true before Run is called. An exception in any batch sets it to false, and
            /// every later Run on this instance then returns at once.
            /// </summary>
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public List<string> _UpdateColumns;
            /// <summary>
            /// Index of the relation to replace; the entry found with this index is removed before
            /// _NewApplib is added.
            /// </summary>
            public int _Index;
            public AppLibRelation _NewApplib;
            public DateTime _UpdateTime;
            /// <summary>
            /// Counts only rows whose AppLibRelations passes the check in Run, so rows skipped
            /// there never advance progress.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            internal void Run(List<long> taskUuid)
            {
                try
                {
                    // Stops early when an earlier batch on this instance has already failed.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    // 1. 构建动态参数化IN子句
                    var aSqlModels = new List<SqlWhere>();
                    // Restricts the select to the UUIDs of this batch only.
                    SqlWhere where = _dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorAndroidMulti.UUID), taskUuid);
                    aSqlModels.Add(where);

                    // The update and default-tag commands are built once per batch with 0L. Each
                    // row binds its own UUID before executing, so one command serves every row
                    // read.
                    using (DbCommand selectCmd = _dal.GetSelectCommand(_DBHelper.Conn, aSqlModels, null, null, _SelectColumns))
                    using (DbCommand update = _dal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray()))
                    using (DbCommand defaultCommand = _dal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader reader = _dal.ExecuteReader(selectCmd))
                    {
                        // A null reader makes the whole batch a no-op without setting _TaskResult
                        // to false.
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                // Both flags are rechecked for every row, so a cancel stops the
                                // batch mid-read and leaves earlier rows already written.
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }

                                var model = new MSeniorAndroidMulti();
                                ReaderToModel(reader, model, _SelectColumns);

                                if (!string.IsNullOrEmpty(model.AppLibRelations)
                                    && !model.AppLibRelations.Equals("http://"))
                                {
                                    // Only an untouched tag of 0 becomes Update; any other
                                    // existing tag is kept.
                                    if (model.Tag == 0)
                                    {
                                        model.Tag = ETagType.Update;
                                    }

                                    List<AppLibRelation> relations = MyJson.Deserialize<List<AppLibRelation>>(model.AppLibRelations);
                                    if (relations != null)
                                    {
                                        // Example: relations with indexes 1, 2, 3 and _Index 2
                                        // lose the index-2 entry, gain _NewApplib, then are
                                        // re-sorted with CompareIndex. If no entry has _Index,
                                        // _NewApplib is only appended and the list grows by one.
                                        AppLibRelation oldApplib = relations.Find(a => a.index == _Index);
                                        if (oldApplib != null)
                                        {
                                            relations.Remove(oldApplib);
                                        }
                                        relations.Add(_NewApplib);
                                        relations.Sort(IndexFilters.Instance.CompareIndex);
                                    }
                                    model.AppLibRelations = MyJson.SerializeObjectIgnoreNull(relations);

                                    switch (aColumn)
                                    {
                                        case "Pic1":
                                            model.Pic1Img = aData.App.appLogo;
                                            model.AndroiddownloadUrl1 = aData.Package.channelDownUrl;
                                            model.Appname1H1 = aData.App.appName;
                                            break;
                                        case "Pic2":
                                            model.Pic2Img = aData.App.appLogo;
                                            model.AndroiddownloadUrl2 = aData.Package.channelDownUrl;
                                            model.Appname2H1 = aData.App.appName;
                                            break;
                                        case "Pic3":
                                            model.Pic3Img = aData.App.appLogo;
                                            model.AndroiddownloadUrl3 = aData.Package.channelDownUrl;
                                            model.Appname3H1 = aData.App.appName;
                                            break;
                                    }

                                    // All rows in every batch get the same timestamp, which is set
                                    // once on the task.
                                    model.LastUpdateTime = _UpdateTime;

                                    // The UUID is bound first and the update columns are filled
                                    // from the model, so each execution writes only the current
                                    // row.
                                    _dal.SetParameter(update, nameof(JW_SeniorAndroidMulti.UUID), model.UUID);
                                    _dal.SetParameter(update, model, _UpdateColumns.ToArray());
                                    _dal.ExecuteNonQuery(update);
                                    // The default-tag command runs only when the tag check is not
                                    // switched off in the configuration.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        _dal.SetParameter(defaultCommand, nameof(JW_SeniorAndroidMulti.UUID), model.UUID);
                                        _dal.ExecuteNonQuery(defaultCommand);
                                    }
                                    // Records the row's group as edited so the tree can show its
                                    // changed state.
                                    _TreeStatus.Add(EDataType.SeniorAndroidMulti, model.GroupUUID);
                                    // The counter is passed by reference, so the shared count
                                    // itself is advanced before being reported against the total.
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in reading, JSON handling or writing ends this batch and marks
                    // the task as failed for later batches too.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }
        #endregion

        #region 默认前缀
        /// <summary>
        /// 网址补充，并更新本地状态
        /// </summary>
        private sealed class DefaultPrefixTask
        {
            /// <summary>
            /// Cancellation on this command is checked only once, before the batch is read; a batch
            /// already running completes every row.
            /// </summary>
            public TaskCommand aCommand;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumn;
            /// <summary>
            /// Columns being rewritten: the model values for these columns are written, and their
            /// old entries are cleared from the local status before new errors are merged in.
            /// </summary>
            public string[] _UpdateColumn;
            /// <summary>
            /// Written into TargetUrl only for rows whose TargetUrl is null or empty; existing URLs
            /// are kept.
            /// </summary>
            public string _DefaultUrl;
            /// <summary>
            /// Columns handed to IfNeedValid and ToValid. Rows that IfNeedValid rejects are counted
            /// for progress but not written.
            /// </summary>
            public List<string> _ValidColumns;
            public string _Para;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;

            internal void Run(List<long> taskUuid)
            {
                try
                {
                    if (aCommand.IsCancel || !_TaskResult)
                    {
                        return;
                    }

                    // 1. 构建动态参数化IN子句
                    var aSqlModels = new List<SqlWhere>();
                    SqlWhere where = _dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorAndroidMulti.UUID), taskUuid);
                    aSqlModels.Add(where);

                    using (DbCommand selectCmd = _dal.GetSelectCommand(_DBHelper.Conn, aSqlModels, null, null, _SelectColumn))
                    using (DbCommand update = _dal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumn))
                    using (DbCommand defaultCommand = _dal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader reader = _dal.ExecuteReader(selectCmd))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                var model = new MSeniorAndroidMulti();
                                ReaderToModel(reader, model, _SelectColumn);
                                // The default URL is filled in before validation, so the check
                                // sees the supplemented value.
                                if (string.IsNullOrEmpty(model.TargetUrl))
                                {
                                    model.TargetUrl = _DefaultUrl;
                                }
                                // A skipped row still advances progress, which keeps the count
                                // aligned with the total.
                                if (!IfNeedValid(model, _ValidColumns, _Para))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    continue;
                                }
                                // Each validation result becomes a LocalStatusModel that keeps
                                // only its column name and error code.
                                var r = ToValid(aKey, model, _ValidColumns, true);
                                List<LocalStatusModel> statusError = null;
                                if (r != null && r.Count > 0)
                                {
                                    statusError = new List<LocalStatusModel>();
                                    foreach (var item in r)
                                    {
                                        LocalStatusModel lm = new LocalStatusModel();
                                        lm.ColumnName = item.ColumnName;
                                        lm.ErrorCode = item.ErrorCode;
                                        statusError.Add(lm);
                                    }
                                }
                                //更新本地状态
                                var newStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                // Example: status {ColA:e1, ColB:e2}, _UpdateColumn [ColA] and a
                                // new error ColA:e3 give {ColB:e2, ColA:e3}. With no new errors
                                // the result is {ColB:e2}.
                                if (statusError != null && statusError.Count > 0)
                                {
                                    // A row with no stored status starts a fresh list, so new
                                    // errors are never lost.
                                    if (newStatus == null)
                                    {
                                        newStatus = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        newStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                    }

                                    newStatus.AddRange(statusError);
                                }
                                else if (newStatus != null)
                                {
                                    newStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                }

                                // An empty or missing status is stored as an empty string, not as
                                // "[]".
                                if (newStatus == null || newStatus.Count == 0)
                                {
                                    model.LocalStatus = "";
                                }
                                else
                                {
                                    model.LocalStatus = JsonHelper.SerializeObject(newStatus);
                                }

                                // As in AppLibUpdateTask, only a tag of 0 is raised to Update, and
                                // the row is then written with the shared timestamp.
                                if (model.Tag == 0)
                                {
                                    model.Tag = ETagType.Update;
                                }

                                model.LastUpdateTime = _UpdateTime;

                                _dal.SetParameter(update, nameof(JW_SeniorAndroidMulti.UUID), model.UUID);
                                _dal.SetParameter(update, model, _UpdateColumn.ToArray());
                                _dal.ExecuteNonQuery(update);
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    _dal.SetParameter(defaultCommand, nameof(JW_SeniorAndroidMulti.UUID), model.UUID);
                                    _dal.ExecuteNonQuery(defaultCommand);
                                }
                                _TreeStatus.Add(EDataType.SeniorAndroidMulti, model.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the failure and clears _TaskResult, so later batches on this instance
                    // return at their first check.
                    LogContext.GetLogger().Print.Error("发生异常", ex);
                    _TaskResult = false;
                }
            }
        }
        #endregion

        #region 数据验证
        private sealed partial class ValidateTask
        {
            /// <summary>
            /// Holds the same kind of per-run settings as DefaultPrefixTask: command, connection,
            /// key, tree status, result flag, select, update and validation columns, progress
            /// counters and timestamp. A caller fills these fields before use.
            /// </summary>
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
        }
        #endregion
    }
}
