/*
 * Applies batch edits to guide rows, one list of UUIDs per call: each worker reads the rows whose
 * UUID is in the list, changes each row in memory, and writes the changed rows back. The change is
 * one of three kinds: clearing selected fields, applying word edits, or rebuilding a tracking URL
 * from a condition template. WordDeleteTask and WordCommonState either update a row in place or,
 * when backup is requested, send it through SetAddDefault and UpdateBak and insert it;
 * ConditionTemplateTaskState always updates in place. After each change the row is validated again
 * with ToValid, and its LocalStatus JSON is rebuilt: entries whose Source is "ENGINE" are dropped
 * and the new errors are appended. Each state object keeps a _TaskResult flag, progress and
 * success counters and tree tracking across its calls; an exception is logged and clears
 * _TaskResult, so later calls and rows on that state stop early.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    public partial class BGuides
    {
        #region 批量替换

        #region 自定义

        private sealed partial class WordDeleteTask
        {
            /// <summary>
            /// Clears the fields chosen in aData on one batch of guide rows. It returns at once if
            /// an earlier failure cleared _TaskResult or the command was cancelled. Both are
            /// checked again before each row, so a stop takes effect between rows and not in the
            /// middle of a write. A cancel returns without completing the command.
            /// </summary>
            internal void ProcessUpdates(List<long> taskUuid)
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }

                    if (aComm.IsCancel == true)
                    {
                        return;
                    }

                    // A single UUID-in-list condition joined with And selects exactly the rows of
                    // this batch.
                    List<SqlWhere> whereList = new List<SqlWhere>();
                    //当前工作行可能在多个任务里，不能仅凭包含判断工作行
                    SqlWhere sqlWhere = guideDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Guides.UUID), taskUuid);
                    whereList.Add(sqlWhere);

                    //取批量语句
                    DbCommand aEditCommand;
                    // The kind of command is fixed for the whole batch by aData.NeedBackup: backup
                    // writes a full row with the insert command, otherwise the update touches only
                    // _UpdateColumns. The update command is built with UUID 0L, and its UUID
                    // parameter is set again for every row before it runs.
                    if (aData.NeedBackup)
                    {
                        aEditCommand = guideDal.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        aEditCommand = guideDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
                    }

                    // The select command, the default-tag command and the reader are disposed when
                    // this block ends, including on an early return or an exception. Rows are read
                    // one at a time while the writes go through commands on the same
                    // _DBHelper.Conn.
                    using (DbCommand aSelectCommand = guideDal.GetSelectCommand(_DBHelper.Conn, whereList, null, null, null))
                    using (DbCommand aDefaultCommand = guideDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader aReader = guideDal.ExecuteReader(aSelectCommand))
                    {
                        // A null reader means no rows are processed and both counters stay as they
                        // were.
                        if (aReader != null)
                        {
                            while (aReader.Read())
                            {
                                if (_TaskResult == false)
                                {
                                    return;
                                }

                                if (aComm.IsCancel == true)
                                {
                                    return;
                                }
                                // Each row gets a fresh MGuides, so no values carry over from the
                                // previous row.
                                var aModel = new MGuides();
                                ReaderToModel(aReader, aModel, null);

                                // When ClearSelectedGuideFields returns false the row is not
                                // written, but it still advances _TaskCurrentCount so progress can
                                // reach _TaskTotalCount; only written rows add to SuccessCount.
                                // For 10 rows where 3 return false and nothing fails, the task
                                // ends at 10 of 10 with 7 successes.
                                if (ClearSelectedGuideFields(aModel, aData) == false)
                                {
                                    //报告工作行
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    continue;
                                }

                                //需要进行备份
                                if (aData.NeedBackup)
                                {
                                    // In backup mode the edited row passes through SetAddDefault
                                    // with aKey, then optional repeat handling and UpdateBak, and
                                    // is inserted further down instead of being updated in place.
                                    SetAddDefault(aKey, aModel);

                                    if (_NeedRepeat == true)
                                    {
                                        UpdateRepeat(aModel);
                                    }

                                    //进行备份
                                    UpdateBak(aModel);
                                }
                                else
                                {
                                    // When updating in place, only LastUpdateTime is stamped, with
                                    // the _UpdateTime set for the whole run, so every row this
                                    // state writes carries the same time.
                                    aModel.LastUpdateTime = _UpdateTime;

                                    if (_NeedRepeat == true)
                                    {
                                        UpdateRepeat(aModel);
                                    }
                                }

                                //进行合法检查
                                var aValidResults = ToValid(aKey, aModel);
                                // Validation errors become LocalStatusModel entries that carry
                                // only ColumnName and ErrorCode; Source keeps LocalStatusModel's
                                // default value.
                                List<LocalStatusModel> aNewLocalStatus = null;
                                if (aValidResults != null && aValidResults.Count > 0)
                                {
                                    aNewLocalStatus = new List<LocalStatusModel>();

                                    foreach (var aItem in aValidResults)
                                    {
                                        LocalStatusModel aNewStatus = new LocalStatusModel();
                                        aNewStatus.ColumnName = aItem.ColumnName;
                                        aNewStatus.ErrorCode = aItem.ErrorCode;
                                        aNewLocalStatus.Add(aNewStatus);

                                    }

                                }

                                // The stored LocalStatus JSON is the starting point. Entries with
                                // Source "ENGINE" are removed whether or not new errors exist, so
                                // a clean validation clears them while entries from other sources
                                // stay. Example: old [A from ENGINE, B from another source] plus
                                // new error C gives [B, C]; with no new error it gives [B].
                                List<LocalStatusModel> aOldLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(aModel.LocalStatus);

                                if (aNewLocalStatus != null && aNewLocalStatus.Count > 0)
                                {
                                    if (aOldLocalStatus == null)
                                    {
                                        aOldLocalStatus = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        //合并来源往外覆盖,只显示优先级高的
                                        aOldLocalStatus.RemoveAll(p => p.Source == "ENGINE");
                                    }

                                    //进行旧错误合并
                                    aOldLocalStatus.AddRange(aNewLocalStatus);

                                }
                                //最终结果不是非法
                                else
                                {
                                    //合并来源往外覆盖
                                    if (aOldLocalStatus != null)
                                    {
                                        aOldLocalStatus.RemoveAll(p => p.Source == "ENGINE");
                                    }

                                }

                                //保存回原数组
                                if (aOldLocalStatus == null || aOldLocalStatus.Count == 0)
                                {
                                    // When nothing remains, an empty string is stored rather than
                                    // an empty JSON array.
                                    aModel.LocalStatus = "";
                                }
                                else
                                {
                                    aModel.LocalStatus = JsonHelper.SerializeObject(aOldLocalStatus);
                                }

                                // Only the Default tag is raised to Update; any other tag stays as
                                // it is.
                                if (aModel.Tag == ETagType.Default)
                                {
                                    aModel.Tag = ETagType.Update;
                                }

                                //收集父级
                                if (_NeedRepeat == true || aData.NeedBackup)
                                {
                                    // _ParentDic works as a set of touched group UUIDs, with the
                                    // same value as key and value, so many rows in one group leave
                                    // a single entry. It is filled only when repeat handling or
                                    // backup ran.
                                    _ParentDic[aModel.GroupUUID] = aModel.GroupUUID;
                                }
                                if (aData.NeedBackup)
                                {
                                    // The insert takes every parameter from the model, so the
                                    // backup row is the edited copy.
                                    guideDal.SetParameter(aEditCommand, aModel);

                                    guideDal.ExecuteNonQuery(aEditCommand);
                                }
                                else
                                {
                                    //update时更新条件里uuid的参数
                                    guideDal.SetParameter(aEditCommand, nameof(JW_Guides.UUID), aModel.UUID);

                                    //重设参数
                                    guideDal.SetParameter(aEditCommand, aModel, _UpdateColumns.ToArray());

                                    // The UUID condition and the _UpdateColumns values are set
                                    // again on the same command before each execution, so one
                                    // command object serves every row in the batch.
                                    guideDal.ExecuteNonQuery(aEditCommand);

                                    //如果开启验收系统，则额外更改验收状态
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        // When IgnoreTagCheck is 0, the default-tag command runs
                                        // for the same UUID right after the update. Backup inserts
                                        // never run it.
                                        guideDal.SetParameter(aDefaultCommand, nameof(JW_Guides.UUID), aModel.UUID);

                                        guideDal.ExecuteNonQuery(aDefaultCommand);
                                    }
                                }

                                //设置本地化专用索引
                                if (aData.NeedBackup)
                                {
                                    // Only inserted backup rows are registered with _GridAgent
                                    // under their group, while _TreeStatus records the group for
                                    // every written row.
                                    _GridAgent.Add(EDataType.Guides, aModel.GroupUUID, aModel.UUID);
                                }

                                //设置本地化专用父级
                                _TreeStatus.Add(EDataType.Guides, aModel.GroupUUID);

                                //报告工作行
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                // Progress is reported before SuccessCount grows, so the reported
                                // value counts finished rows, skipped ones included.
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception ends this batch. It is logged, and clearing _TaskResult makes
                    // later calls on this state, and their row loops, return at once.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        #endregion

        #region 基础批量修改

        /// <summary>
        /// Holds what a word-edit run shares across its batch calls: the command and edit data, the
        /// connection, the key, grid and tree tracking, the result and counters, the column list
        /// for updates, the run's timestamp and the set of touched parent groups. ProcessCommon
        /// reads and changes these fields on every call.
        /// </summary>
        private sealed class WordCommonState
        {
            public TaskCommand aComm;
            public WordCommonEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public bool _NeedRepeat;
            public DateTime _UpdateTime;
            /// <summary>
            /// Set of touched group UUIDs, keyed and valued by GroupUUID, filled only in backup or
            /// repeat mode.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;

            /// <summary>
            /// Runs the same read, edit, validate and write pass as ProcessUpdates, but the change
            /// to each row comes from ApplyWordEdits with aData. A cancel returns quietly without
            /// completing the command.
            /// </summary>
            internal void ProcessCommon(List<long> taskUuid)
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }

                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> whereList = new List<SqlWhere>();
                    //当前工作行可能在多个任务里，不能仅凭包含判断工作行
                    SqlWhere sqlWhere = guideDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Guides.UUID), taskUuid);
                    whereList.Add(sqlWhere);

                    //取批量语句
                    DbCommand aEditCommand;
                    // NeedBackup picks insert or column update once for the batch; the update is
                    // built with UUID 0L and that parameter is set again for each row.
                    if (aData.NeedBackup)
                    {
                        aEditCommand = guideDal.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        aEditCommand = guideDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
                    }

                    using (DbCommand aSelectCommand = guideDal.GetSelectCommand(_DBHelper.Conn, whereList, null, null, null))
                    using (DbCommand aDefaultCommand = guideDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader aReader = guideDal.ExecuteReader(aSelectCommand))
                    {
                        if (aReader != null)
                        {
                            while (aReader.Read())
                            {
                                if (_TaskResult == false)
                                {
                                    return;
                                }

                                if (aComm.IsCancel)
                                {
                                    return;
                                }


                                var aModel = new MGuides();
                                ReaderToModel(aReader, aModel, null);

                                // A false result from ApplyWordEdits leaves the row as it was
                                // read. It still counts toward progress but is neither validated
                                // nor written.
                                if (ApplyWordEdits(aModel, aData) == false)
                                {
                                    //报告工作行
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    continue;
                                }

                                //需要进行备份
                                if (aData.NeedBackup)
                                {
                                    // Backup branch: SetAddDefault runs first, then repeat
                                    // handling and UpdateBak, and the result is inserted later on.
                                    SetAddDefault(aKey, aModel);

                                    if (_NeedRepeat == true)
                                    {
                                        UpdateRepeat(aModel);
                                    }

                                    //进行备份
                                    UpdateBak(aModel);
                                }
                                else
                                {
                                    // In-place branch: only LastUpdateTime changes here, with the
                                    // run-wide _UpdateTime.
                                    aModel.LastUpdateTime = _UpdateTime;

                                    if (_NeedRepeat == true)
                                    {
                                        UpdateRepeat(aModel);
                                    }
                                }

                                //进行合法检查
                                var aValidResults = ToValid(aKey, aModel);
                                List<LocalStatusModel> aNewLocalStatus = null;
                                // A null or empty validation result leaves aNewLocalStatus null,
                                // which leads to the branch below that only strips the ENGINE
                                // entries.
                                if (aValidResults != null && aValidResults.Count > 0)
                                {
                                    aNewLocalStatus = new List<LocalStatusModel>();

                                    foreach (var aItem in aValidResults)
                                    {
                                        LocalStatusModel aNewStatus = new LocalStatusModel();
                                        aNewStatus.ColumnName = aItem.ColumnName;
                                        aNewStatus.ErrorCode = aItem.ErrorCode;
                                        aNewLocalStatus.Add(aNewStatus);

                                    }

                                }

                                // Merge rule: ENGINE-sourced entries are always dropped, and any
                                // new errors are appended after whatever remains.
                                List<LocalStatusModel> aOldLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(aModel.LocalStatus);

                                if (aNewLocalStatus != null && aNewLocalStatus.Count > 0)
                                {
                                    if (aOldLocalStatus == null)
                                    {
                                        aOldLocalStatus = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        //合并来源往外覆盖,只显示优先级高的
                                        aOldLocalStatus.RemoveAll(p => p.Source == "ENGINE");
                                    }

                                    //进行旧错误合并
                                    aOldLocalStatus.AddRange(aNewLocalStatus);

                                }
                                //最终结果不是非法
                                else
                                {
                                    //合并来源往外覆盖
                                    if (aOldLocalStatus != null)
                                    {
                                        aOldLocalStatus.RemoveAll(p => p.Source == "ENGINE");
                                    }

                                }


                                //保存回原数组
                                if (aOldLocalStatus == null || aOldLocalStatus.Count == 0)
                                {
                                    aModel.LocalStatus = "";
                                }
                                else
                                {
                                    aModel.LocalStatus = JsonHelper.SerializeObject(aOldLocalStatus);
                                }

                                // Default becomes Update; other tags are kept.
                                if (aModel.Tag == ETagType.Default)
                                {
                                    aModel.Tag = ETagType.Update;
                                }

                                //收集父级
                                if (_NeedRepeat == true || aData.NeedBackup)
                                {
                                    // Repeated writes for the same group overwrite one entry
                                    // instead of adding more.
                                    _ParentDic[aModel.GroupUUID] = aModel.GroupUUID;
                                }

                                if (aData.NeedBackup)
                                {
                                    guideDal.SetParameter(aEditCommand, aModel);

                                    guideDal.ExecuteNonQuery(aEditCommand);
                                }
                                else
                                {
                                    //update时更新条件里uuid的参数
                                    guideDal.SetParameter(aEditCommand, nameof(JW_Guides.UUID), aModel.UUID);

                                    //重设参数
                                    guideDal.SetParameter(aEditCommand, aModel, _UpdateColumns.ToArray());

                                    // In update mode a row takes one or two statements: the column
                                    // update, then the default-tag command when IgnoreTagCheck is
                                    // 0.
                                    guideDal.ExecuteNonQuery(aEditCommand);

                                    //如果开启验收系统，则额外更改验收状态
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        guideDal.SetParameter(aDefaultCommand, nameof(JW_Guides.UUID), aModel.UUID);

                                        guideDal.ExecuteNonQuery(aDefaultCommand);
                                    }
                                }

                                //设置本地化专用索引
                                if (aData.NeedBackup)
                                {
                                    // The grid index is only extended for inserted backup rows.
                                    _GridAgent.Add(EDataType.Guides, aModel.GroupUUID, aModel.UUID);
                                }

                                //设置本地化专用父级
                                _TreeStatus.Add(EDataType.Guides, aModel.GroupUUID);


                                //报告工作行
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                // Skipped and written rows both count here; SuccessCount below
                                // counts only written rows.
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logging and clearing _TaskResult stops this batch and any later call on the
                    // same state.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        #endregion

        #region 链式批量更改

        /// <summary>
        /// State for applying one condition template to guide rows. Unlike the word workers it has
        /// no backup mode, grid tracker or parent set, and every changed row is updated in place.
        /// </summary>
        private sealed class ConditionTemplateTaskState
        {
            public TaskCommand aComm;
            public MConditionTemplate aTemplate;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;

            /// <summary>
            /// Rebuilds each row's URL from the template using that row's plan and group names, and
            /// writes the row when URLTrackFun accepts it. A cancel found before or during the
            /// batch calls Complate with a manual-stop message before it returns.
            /// </summary>
            internal void ProcessTemplate(List<long> taskUuid)
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }

                    if (aComm.IsCancel)
                    {
                        aComm.Complate(null, null, "手动停止", 0);
                        return;
                    }

                    // Works on a copy, so rewriting URLModel.URLString for each row never changes
                    // the shared aTemplate, which each call copies again at its start.
                    MConditionTemplate aCopyTemplate = new MConditionTemplate();
                    aCopyTemplate.Copy(aTemplate);

                    List<SqlWhere> whereList = new List<SqlWhere>();
                    //当前工作行可能在多个任务里，不能仅凭包含判断工作行
                    SqlWhere sqlWhere = guideDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Guides.UUID), taskUuid);
                    whereList.Add(sqlWhere);

                    //取批量语句
                    using (DbCommand aSelectCommand = guideDal.GetSelectUnionCommand(_DBHelper.Conn, whereList, null, null))
                    using (DbCommand aUpdateCommand = guideDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray()))
                    using (DbCommand aDefaultCommand = guideDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader aReader = guideDal.ExecuteReader(aSelectCommand))
                    {
                        // The union select returns planName and groupName columns alongside the
                        // guide fields; a null reader skips the batch.
                        if (aReader != null)
                        {
                            while (aReader.Read())
                            {
                                if (_TaskResult == false)
                                {
                                    return;
                                }

                                if (aComm.IsCancel)
                                {
                                    aComm.Complate(null, null, "手动停止", 0);
                                    return;
                                }


                                var aModel = new MGuides();
                                // The two-argument ReaderToModel fills the guide fields; the
                                // joined names are read separately below.
                                ReaderToModel(aReader, aModel);

                                // A DBNull planName or groupName leaves PName or GName at MGuides'
                                // default.
                                object bobj = new object();
                                bobj = aReader["planName"];
                                if (bobj != DBNull.Value)
                                {
                                    aModel.PName = bobj.ToString();
                                }

                                bobj = aReader["groupName"];
                                if (bobj != DBNull.Value)
                                {
                                    aModel.GName = bobj.ToString();
                                }

                                //判断工作行是否要执行替换
                                {
                                    // The URL is rebuilt from TargetURL in a new StringBuilder for
                                    // each row, so edits from the previous row never pile up. The
                                    // condition edits get the row's GName and PName and aKey.Key
                                    // converted to a long AID.
                                    StringBuilder sb = new StringBuilder();
                                    sb.Append(aCopyTemplate.TargetURL.ToString());
                                    ParameterValue parameterValue = new ParameterValue()
                                    {
                                        GName = aModel.GName,
                                        PName = aModel.PName,
                                        AID = MyConvert.ToLong(aKey.Key),
                                    };
                                    UrlParameterEditor.ApplyConditionEdit(aCopyTemplate, parameterValue, sb);
                                    aCopyTemplate.URLModel.URLString = sb.ToString();
                                    // URLTrackFun decides from the model and the rebuilt copy;
                                    // false skips the row without validation or a write.
                                    if (URLTrackFun(aModel, aCopyTemplate) == false)
                                    {
                                        //报告工作行
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        continue;
                                    }
                                }



                                //进行合法检查
                                var aValidResults = ToValid(aKey, aModel);
                                // The same validation and LocalStatus merge as the word workers:
                                // ENGINE entries are dropped and new errors appended.
                                List<LocalStatusModel> aNewLocalStatus = null;
                                if (aValidResults != null && aValidResults.Count > 0)
                                {
                                    aNewLocalStatus = new List<LocalStatusModel>();

                                    foreach (var aItem in aValidResults)
                                    {
                                        LocalStatusModel aNewStatus = new LocalStatusModel();
                                        aNewStatus.ColumnName = aItem.ColumnName;
                                        aNewStatus.ErrorCode = aItem.ErrorCode;
                                        aNewLocalStatus.Add(aNewStatus);

                                    }

                                }

                                List<LocalStatusModel> aOldLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(aModel.LocalStatus);

                                if (aNewLocalStatus != null && aNewLocalStatus.Count > 0)
                                {
                                    if (aOldLocalStatus == null)
                                    {
                                        aOldLocalStatus = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        //合并来源往外覆盖,只显示优先级高的
                                        aOldLocalStatus.RemoveAll(p => p.Source == "ENGINE");
                                    }

                                    //进行旧错误合并
                                    aOldLocalStatus.AddRange(aNewLocalStatus);

                                }
                                //最终结果不是非法
                                else
                                {
                                    //合并来源往外覆盖
                                    if (aOldLocalStatus != null)
                                    {
                                        aOldLocalStatus.RemoveAll(p => p.Source == "ENGINE");
                                    }

                                }


                                //保存回原数组
                                if (aOldLocalStatus == null || aOldLocalStatus.Count == 0)
                                {
                                    aModel.LocalStatus = "";
                                }
                                else
                                {
                                    aModel.LocalStatus = JsonHelper.SerializeObject(aOldLocalStatus);
                                }

                                // Only the Default tag is raised to Update.
                                if (aModel.Tag == ETagType.Default)
                                {
                                    aModel.Tag = ETagType.Update;
                                }

                                // LastUpdateTime is stamped after ToValid has run, just before the
                                // write.
                                aModel.LastUpdateTime = _UpdateTime;

                                //update时更新条件里uuid的参数
                                guideDal.SetParameter(aUpdateCommand, nameof(JW_Guides.UUID), aModel.UUID);

                                //重设参数
                                guideDal.SetParameter(aUpdateCommand, aModel, _UpdateColumns.ToArray());

                                // The update carries only _UpdateColumns, and its UUID condition
                                // is set again before each execution.
                                guideDal.ExecuteNonQuery(aUpdateCommand);

                                //如果开启验收系统，则额外更改验收状态
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    guideDal.SetParameter(aDefaultCommand, nameof(JW_Guides.UUID), aModel.UUID);

                                    // The default-tag command follows the update only while
                                    // IgnoreTagCheck is 0.
                                    guideDal.ExecuteNonQuery(aDefaultCommand);
                                }

                                //设置本地化专用父级
                                _TreeStatus.Add(EDataType.Guides, aModel.GroupUUID);


                                //报告工作行
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                // Only the group is recorded for the tree here; this mode keeps no
                                // grid index or parent set.
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                // SuccessCount grows only for rows that were actually updated.
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception is logged and clears _TaskResult, so later calls on this state
                    // return at their first check.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        #endregion

        #endregion
    }

}
