/*
 * Applies a template-driven batch edit to the slogan-card rows of the senior goods word package
 * and returns only after the background work has finished. Both methods follow the same path. The
 * executor lambda selects the rows matching a task UUID and turns each into a model. A helper then
 * applies the template to it, an image/value edit or a URL rewrite. The changed columns are
 * validated and the errors merged into the row's LocalStatus JSON, the row is flagged for update
 * and written back, and its parent group is recorded as inconsistent. The executor and completion
 * callback share captured locals: a success flag, a processed-row counter and the AdvEditResult
 * handed back to the caller.
 */
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Config = Editor.Domain.Config;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// G-文字卡。
    /// 高阶词包的文字卡
    /// </summary>
    public partial class BSeniorGoodsCardSlogan
    {



        #region 积木块高级操作


        #region TaskBatchEdit 批量修改数据

        /// <summary>
        /// 批量修改文字卡
        /// </summary>
        /// <param name="aComm">任务方法</param>
        /// <param name="aData">模板</param>
        /// <param name="aKey">品牌DB主键</param>
        /// <param name="_DBHelper">数据库工厂对象</param>
        /// <param name="_TreeStatus">树编辑操作类</param>
        /// <returns>结果集</returns>
        public static AdvEditResult TaskBatchEdit(TaskCommand aComm, MConditionTemplate aData, DBKey aKey, DBHelper _DBHelper, TreeEditStatusFactory _TreeStatus)
        {
            // Serves as both the return value and the completion signal: the completion callback
            // sets IsCallback on it, and the wait loop at the end of the method polls that flag.
            AdvEditResult _EditResult = new AdvEditResult();
            // Taken once before the task starts, so every row written in this batch gets the same
            // LastUpdateTime.
            DateTime _UpdateTime = DateTime.Now;
            // Captured by the lambdas; once an exception sets it to false, later executor calls
            // and loop iterations return at once, and the completion callback reports it as the
            // overall result.
            bool _TaskResult = true;
            // This one list decides which columns the update command writes, which columns are
            // validated and which old LocalStatus entries are replaced.
            List<String> _UpdateColumns = aData.ValueModel.Coloums;
            // _TaskCurrentCount counts processed rows, including rows the image helper skips;
            // _TaskTotalCount is passed as the total to ReportValue and is not changed in this
            // method.
            int _TaskCurrentCount = 0; int _TaskTotalCount = 0;

            NotifiyTask nt = new NotifiyTask();
            // Receives a task UUID and handles every row whose UUID column matches the condition
            // built from it.
            nt.ExecutTask = (taskUuid) =>
            {
                try
                {
                    // Checked before any command is created, so a failed or cancelled batch opens
                    // no further readers.
                    if (!_TaskResult) return;
                    if (aComm.IsCancel) return;
                    List<SqlWhere> lsWhere = new List<SqlWhere>();
                    SqlWhere whUUID = QSeniorGoodsCardSlogan.GetWhereContain(DBContext.JW_SeniorGoodsCardSlogan.UUIDC.UUID, taskUuid);
                    lsWhere.Add(whUUID);


                    // The update and tag commands are built once with 0 and reused for every row,
                    // with only their parameters reset, so they must stay alive for the whole
                    // reader loop.
                    using (DbCommand cmd = QSeniorGoodsCardSlogan.GetSelectCommand(_DBHelper.Conn, lsWhere))
                    using (DbCommand cmdUpdateI = QSeniorGoodsCardSlogan.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    using (DbCommand cmdTagDefault = QSeniorGoodsCardSlogan.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader reader = QSeniorGoodsCardSlogan.ExecuteReader(cmd))
                    {
                        // A null reader is treated as no rows; the executor then ends without
                        // setting a failure.
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                // Checked per row, so a cancel or failure stops mid-batch; rows
                                // already written stay written.
                                if (!_TaskResult) return;
                                if (aComm.IsCancel) return;
                                MSeniorGoodsCardSlogan model = new MSeniorGoodsCardSlogan();
                                // Fills the model from the current reader row before the helper
                                // edits it in memory.
                                ReaderToModel(reader, model);
                                //图片辅助
                                if (!ImageEditFun(model, aData))
                                {
                                    //计数
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    //任务进度报告
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    // A row rejected by the image helper counts toward progress
                                    // but is neither validated, written nor counted as a success.
                                    continue;
                                }

                                //*检验
                                List<ValidResult> lsMistake = ToValid(aKey, model, _UpdateColumns, true);
                                //本地检查结果处理
                                List<LocalStatusModel> lsModelStatus = null;
                                // Each validation error becomes one LocalStatusModel holding its
                                // column name and error code.
                                if (lsMistake != null && lsMistake.Count > 0)
                                {
                                    lsModelStatus = new List<LocalStatusModel>();
                                    foreach (ValidResult vr in lsMistake)
                                    {
                                        LocalStatusModel lsm = new LocalStatusModel();
                                        lsm.ColumnName = vr.ColumnName;
                                        lsm.ErrorCode = vr.ErrorCode;
                                        lsModelStatus.Add(lsm);
                                    }
                                }
                                // Merge example: old entries for columns A and B with
                                // _UpdateColumns = [A]; a new error on A replaces the old A entry
                                // and keeps B. If validation passes, only the A entry is dropped
                                // and B stays.
                                List<LocalStatusModel> lsOldModelStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                if (lsModelStatus != null && lsModelStatus.Count > 0)
                                {
                                    // With no stored list there is nothing to remove, so the new
                                    // errors form the whole list.
                                    if (lsOldModelStatus == null) lsOldModelStatus = new List<LocalStatusModel>();
                                    else lsOldModelStatus.RemoveAll(e => _UpdateColumns.Contains(e.ColumnName));
                                    lsOldModelStatus.AddRange(lsModelStatus);
                                }
                                else if (lsOldModelStatus != null)
                                {
                                    // Clears stale errors for the edited columns; afterwards an
                                    // empty list is stored as an empty string, not as serialized
                                    // JSON.
                                    lsOldModelStatus.RemoveAll(e => _UpdateColumns.Contains(e.ColumnName));
                                }
                                //重新赋值
                                if (lsOldModelStatus == null || lsOldModelStatus.Count == 0) model.LocalStatus = "";
                                else model.LocalStatus = JsonHelper.SerializeObject(lsOldModelStatus);
                                //*标记
                                //标记
                                if (model.Tag == ETagType.Default) model.Tag = ETagType.NeedUpdate;
                                //*更新
                                model.LastUpdateTime = _UpdateTime;
                                // Binds the row key. The model's Tag has just moved from Default
                                // to NeedUpdate, and other tag values are kept.
                                QSeniorGoodsCardSlogan.SetParameter(cmdUpdateI, DBContext.JW_SeniorGoodsCardSlogan.UUIDC.UUID, model.UUID);
                                // Column parameters are taken from the model after the helper and
                                // the status merge have changed it.
                                QSeniorGoodsCardSlogan.SetParameter(cmdUpdateI, model, _UpdateColumns.ToArray());
                                // Writes this row before the next reader row is handled; there is
                                // no batching across rows.
                                QSeniorGoodsCardSlogan.ExecuteNonQuery(cmdUpdateI);
                                //标记上层树为不一致
                                if (Config.EditorConfig.IgnoreTagCheck == 0)
                                {
                                    // Runs only when EditorConfig.IgnoreTagCheck is 0; any other
                                    // value skips the default-tag command for this row.
                                    QSeniorGoodsCardSlogan.SetParameter(cmdTagDefault, DBContext.JW_SeniorGoodsCardSlogan.UUIDC.UUID, model.UUID);
                                    QSeniorGoodsCardSlogan.ExecuteNonQuery(cmdTagDefault);
                                }
                                //通知上层节点为不一致状态
                                _TreeStatus.Add(EDataType.G_SloganCard, model.GroupUUID);

                                //计数
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                //任务进度报告
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                // Incremented only for rows actually written, so _TaskCurrentCount
                                // minus SuccessCount gives the rows the helper skipped.
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and swallowed; only _TaskResult carries the failure
                    // on to the completion callback.
                    Log4Jw.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            };

            // Runs after the task ends: it reports the outcome to aComm, then publishes the result
            // under lockCallback, which releases the wait loop.
            nt.CompleteTask = (sender, e) =>
            {
                // Errors surfaced through the event args are logged separately from those caught
                // inside the executor.
                if (e.Error != null)
                {
                    Log4Jw.GetLogger().Print.Error(e.Error);
                }
                // Reports the processed-row count, skipped rows included, with prompt message 25.
                aComm.Complate(_TaskResult, null, NClass.GetPromptMsg(25), _TaskCurrentCount);
                //加锁
                lock (_EditResult.lockCallback)
                {
                    // Set inside the same lock as IsSuccess and Prompt, so the three are updated
                    // together.
                    _EditResult.IsCallback = true;
                    _EditResult.IsSuccess = _TaskResult;
                    // Prompt carries only e.Error; exceptions caught in the executor leave it
                    // empty and only make IsSuccess false.
                    _EditResult.Prompt = e.Error != null ? e.Error.Message : string.Empty;
                }
            };
            nt.ProgressTask = (sender, e) =>
            {
                // Percentages are reported as a value out of 100; a zero percentage is ignored.
                if (e.ProgressPercentage > 0) aComm.ReportValue(e.ProgressPercentage, 100);
            };
            //异步，并且能取消，尽量自己不要定义和调用异步
            nt.BeginInvokeTask();
            // Spins until the completion callback sets IsCallback, so the caller sees a
            // synchronous call even though the work runs as a task.
            while (!_EditResult.IsCallback) { }
            // SuccessCount, IsSuccess and Prompt are all filled by this point.
            return _EditResult;
        }

        #endregion


        #region TaskBatchEditURL 批量高级URL 数据

        /// <summary>
        /// 批量修改URL
        /// </summary>
        /// <param name="aComm">任务方法</param>
        /// <param name="aTemplate">模板</param>
        /// <param name="aKey">品牌DB主键</param>
        /// <param name="_DBHelper">数据库工厂对象</param>
        /// <param name="_TreeStatus">树编辑操作类</param>
        /// <returns>结果集</returns>
        public static AdvEditResult TaskBatchEditURL(TaskCommand aComm, MConditionTemplate aTemplate, DBKey aKey, DBHelper _DBHelper, TreeEditStatusFactory _TreeStatus)
        {
            // Same role as in TaskBatchEdit: the return value and the completion flag polled by
            // the wait loop.
            AdvEditResult _EditResult = new AdvEditResult();
            DateTime _UpdateTime = DateTime.Now;
            bool _TaskResult = true;
            // Columns come from the URL part of the original template and decide what the update
            // command writes.
            List<String> _UpdateColumns = aTemplate.URLModel.Coloums;
            int _TaskCurrentCount = 0; int _TaskTotalCount = 0;

            NotifiyTask nt = new NotifiyTask();
            nt.ExecutTask = (taskUuid) =>
            {
                try
                {
                    if (!_TaskResult) return;
                    // On cancel this reports completion at once, with a null result, prompt 181574
                    // and a count of 0, before returning.
                    if (aComm.IsCancel) { aComm.Complate(null, null, NClass.GetPromptMsg<String>(181574), 0); return; }

                    //复制克隆一份。因为后面的替换操作会污染模板
                    MConditionTemplate pNewTemplate = new MConditionTemplate();
                    // One copy serves all rows of this executor call; each row overwrites its
                    // URLString before URLEditFun reads it.
                    pNewTemplate.Copy(aTemplate);

                    List<SqlWhere> lsWhere = new List<SqlWhere>();
                    SqlWhere whUUID = QSeniorGoodsCardSlogan.GetWhereContain(DBContext.JW_SeniorGoodsCardSlogan.UUIDC.UUID, taskUuid);
                    lsWhere.Add(whUUID);



                    // Only these seven columns are mapped into the model: the key, the plan and
                    // group IDs and names, and both site links.
                    SqlColumn[] scColumn = new SqlColumn[]
                    {
                        new SqlColumn(){TableName = DBContext.JW_SeniorGoodsCardSlogan.TableName,ColumnName = DBContext.JW_SeniorGoodsCardSlogan.UUIDC.UUID},
                        new SqlColumn(){TableName = DBContext.JW_SeniorGoodsCardSlogan.TableName,ColumnName = DBContext.JW_SeniorGoodsCardSlogan.PlanIDC.PlanID},
                        new SqlColumn(){TableName = DBContext.JW_SeniorGoodsCardSlogan.TableName,ColumnName = DBContext.JW_SeniorGoodsCardSlogan.GroupIDC.GroupID},
                        new SqlColumn(){TableName = DBContext.JW_SeniorGoodsCardSlogan.TableName,ColumnName = DBContext.JW_SeniorGoodsCardSlogan.PlanNameC.PlanName},
                        new SqlColumn(){TableName = DBContext.JW_SeniorGoodsCardSlogan.TableName,ColumnName = DBContext.JW_SeniorGoodsCardSlogan.GroupNameC.GroupName},
                        new SqlColumn(){TableName = DBContext.JW_SeniorGoodsCardSlogan.TableName,ColumnName = DBContext.JW_SeniorGoodsCardSlogan.SiteLinkC.SiteLink},
                        new SqlColumn(){TableName = DBContext.JW_SeniorGoodsCardSlogan.TableName,ColumnName = DBContext.JW_SeniorGoodsCardSlogan.MSiteLinkC.MSiteLink},
                    };


                    // The union select exposes PlanName and GroupName, which are read into the
                    // model's name fields below.
                    using (DbCommand cmd = QSeniorGoodsCardSlogan.GetSelectUnionComm(_DBHelper.Conn, lsWhere))
                    using (DbCommand cmdUpdateI = QSeniorGoodsCardSlogan.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    using (DbCommand cmdTagDefault = QSeniorGoodsCardSlogan.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader reader = QSeniorGoodsCardSlogan.ExecuteReader(cmd))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                if (!_TaskResult) return;
                                // A cancel mid-loop reports completion with a count of 0, even
                                // when rows were already written.
                                if (aComm.IsCancel) { aComm.Complate(null, null, NClass.GetPromptMsg<String>(181574), 0); return; }

                                MSeniorGoodsCardSlogan model = new MSeniorGoodsCardSlogan();
                                ReaderToModel(reader, model, scColumn);
                                object obj = new object();
                                // Names stay unset when the column is DBNull; the initial new
                                // object() is always overwritten by the read.
                                if (DBNull.Value != (obj = reader[DBContext.JW_SeniorGoodsCardSlogan.PlanNameC.PlanName])) model.PName = obj.ToString();
                                if (DBNull.Value != (obj = reader[DBContext.JW_SeniorGoodsCardSlogan.GroupNameC.GroupName])) model.GName = obj.ToString();

                                System.Text.StringBuilder newurl = new System.Text.StringBuilder();
                                // Each row starts again from the copy's TargetURL, so placeholders
                                // are filled with that row's own plan and group values.
                                newurl.Append(pNewTemplate.TargetURL.ToString());

                                // AID comes from the DB key; GID and PID are the numeric IDs
                                // turned into strings.
                                ParameterValue pv = new ParameterValue() { GName = model.GName, PName = model.PName, AID = aKey.Key, GID = model.GroupID.ToString(), PID = model.PlanID.ToString() };
                                //替换系统参数变量和用户自定义变量
                                pNewTemplate.ReplacePublicAndCustomerParameter(pv, newurl);

                                // URLEditFun reads the rewritten URL from here rather than from
                                // TargetURL.
                                pNewTemplate.URLModel.URLString = newurl.ToString();

                                //URL辅助
                                if (!URLEditFun(model, pNewTemplate))
                                {
                                    //只执行了进度调用
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    // A rejected row is skipped without validation or a write;
                                    // progress is reported with the current count.
                                    continue;
                                }
                                //*检验
                                List<ValidResult> lsMistake = ToValid(aKey, model, pNewTemplate.URLModel.Coloums, true);
                                //本地检查结果处理
                                List<LocalStatusModel> lsModelStatus = null;
                                if (lsMistake != null && lsMistake.Count > 0)
                                {
                                    lsModelStatus = new List<LocalStatusModel>();
                                    foreach (ValidResult vr in lsMistake)
                                    {
                                        LocalStatusModel lsm = new LocalStatusModel();
                                        lsm.ColumnName = vr.ColumnName;
                                        lsm.ErrorCode = vr.ErrorCode;
                                        lsModelStatus.Add(lsm);
                                    }
                                }
                                // Same merge as in TaskBatchEdit, keyed on the copy's URL columns:
                                // old entries for those columns are replaced or dropped, and
                                // others are kept.
                                List<LocalStatusModel> lsOldModelStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                if (lsModelStatus != null && lsModelStatus.Count > 0)
                                {
                                    if (lsOldModelStatus == null) lsOldModelStatus = new List<LocalStatusModel>();
                                    else
                                        lsOldModelStatus.RemoveAll(e => pNewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                    lsOldModelStatus.AddRange(lsModelStatus);
                                }
                                else if (lsOldModelStatus != null)
                                {
                                    lsOldModelStatus.RemoveAll(e => pNewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                }
                                //重新赋值
                                if (lsOldModelStatus == null || lsOldModelStatus.Count == 0) model.LocalStatus = "";
                                else model.LocalStatus = JsonHelper.SerializeObject(lsOldModelStatus);
                                //*标记
                                //标记
                                if (model.Tag == ETagType.Default) model.Tag = ETagType.NeedUpdate;
                                //*更新
                                model.LastUpdateTime = _UpdateTime;
                                // Binds the row key on the reused update command; the Tag has just
                                // moved from Default to NeedUpdate.
                                QSeniorGoodsCardSlogan.SetParameter(cmdUpdateI, DBContext.JW_SeniorGoodsCardSlogan.UUIDC.UUID, model.UUID);
                                QSeniorGoodsCardSlogan.SetParameter(cmdUpdateI, model, _UpdateColumns.ToArray());
                                // The row is written with the URL columns set by URLEditFun on the
                                // model.
                                QSeniorGoodsCardSlogan.ExecuteNonQuery(cmdUpdateI);
                                //标记上层树为不一致
                                if (Config.EditorConfig.IgnoreTagCheck == 0)
                                {
                                    // Runs only when IgnoreTagCheck is 0, as in TaskBatchEdit.
                                    QSeniorGoodsCardSlogan.SetParameter(cmdTagDefault, DBContext.JW_SeniorGoodsCardSlogan.UUIDC.UUID, model.UUID);
                                    QSeniorGoodsCardSlogan.ExecuteNonQuery(cmdTagDefault);
                                }
                                //通知上层节点为不一致状态
                                _TreeStatus.Add(EDataType.G_SloganCard, model.GroupUUID);
                                //计数
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                //任务进度报告
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                // Counts only rows written; skipped and cancelled rows are
                                // excluded.
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logged and swallowed; _TaskResult makes the remaining rows and executor
                    // calls return.
                    Log4Jw.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            };

            // Same completion protocol as TaskBatchEdit, apart from its prompt message.
            nt.CompleteTask = (sender, e) =>
            {
                if (e.Error != null)
                {
                    Log4Jw.GetLogger().Print.Error(e.Error);
                }
                // Uses prompt message 27 and passes the processed count.
                aComm.Complate(_TaskResult, null, NClass.GetPromptMsg(27), _TaskCurrentCount);
                //加锁
                lock (_EditResult.lockCallback)
                {
                    _EditResult.IsCallback = true;
                    _EditResult.IsSuccess = _TaskResult;
                    // Only e.Error fills Prompt; executor exceptions show only as IsSuccess false.
                    _EditResult.Prompt = e.Error != null ? e.Error.Message : string.Empty;
                }
            };
            nt.ProgressTask = (sender, e) =>
            {
                // A zero percentage is ignored; other values are reported out of 100.
                if (e.ProgressPercentage > 0) aComm.ReportValue(e.ProgressPercentage, 100);
            };
            //异步，并且能取消，尽量自己不要定义和调用异步
            nt.BeginInvokeTask();

            // Blocks the calling thread until the completion callback has run.
            while (!_EditResult.IsCallback) { }
            return _EditResult;
        }

        #endregion


        #endregion

    }
}
