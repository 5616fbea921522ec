/*
 * Runs two batch edits over a chunk of SeniorHunter rows, given as a list of UUIDs: a word edit
 * and a target-URL edit. Each method streams the matching rows through a data reader and applies
 * the edit to each row. It then revalidates only the edited columns, merges those results into the
 * row's LocalStatus JSON, marks Default tags as Update and writes the row back with a reused
 * command. The methods share task state with the rest of the class: _TaskResult becomes false on
 * any exception and stops later work, _Comm.IsCancel is checked before and during each loop, and
 * progress and success counts are raised through MyTools.CountIncrement with ref.
 */
using Editor.DalInterface.Basic;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Editor.Domain.Common;
using Prilarix.Common;
using Editor.BLL.Factory;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHunter
    {
        private void BatchUpdateSynWord_4Task(List<long> taskUuid)
        {
            try
            {
                // A failure recorded earlier in _TaskResult skips this chunk entirely; on cancel
                // this method returns without reporting completion.
                if (!_TaskResult) return;
                if (_Comm.IsCancel)
                {
                    return;
                }

                List<SqlWhere> sqlWheres = new List<SqlWhere>();
                // Limits the select to the UUIDs of this chunk only.
                var sqlWhereTask = IBJw_SeniorHunter.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorHunter.UUID), taskUuid);
                sqlWheres.Add(sqlWhereTask);
                DbCommand dbCommand;
                // In backup mode every edited row is written as a full insert; otherwise only
                // _UpdateColumns are updated. Either command is built once and rebound for each
                // row.
                if (_CommonData.BatchEdit.NeedBackup)
                {
                    dbCommand = IBJw_SeniorHunter.GetInsertCommand(_DBHelper.Conn);
                }
                else
                {
                    dbCommand = IBJw_SeniorHunter.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                }
                // No column list is passed, so the full row is read; the backup insert binds the
                // whole model.
                using (DbCommand dbCommand2 = IBJw_SeniorHunter.GetSelectCommand(_DBHelper.Conn, sqlWheres, null, null))
                using (DbCommand tagCommand = IBJw_SeniorHunter.GetDefaultTagCommand(_DBHelper.Conn, 0))
                using (DbDataReader dbReader = IBJw_SeniorHunter.ExecuteReader(dbCommand2))
                {
                    // A null reader ends the chunk quietly, with no progress reported.
                    if (dbReader == null) { return; }
                    while (dbReader.Read())
                    {
                        // Checked for every row so that a failure or cancel elsewhere stops the
                        // loop part-way through the chunk.
                        if (!_TaskResult)
                        {
                            return;
                        }
                        if (_Comm.IsCancel)
                        {
                            return;
                        }
                        MSeniorHunter cv = new MSeniorHunter();
                        ReaderToModel(dbReader, cv, null);
                        // When the edit does not apply, the row counts as processed for progress
                        // but is neither written nor counted as a success.
                        if (!SynWord_4EditWord(cv, _CommonData.BatchEdit))
                        {
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            _Comm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            continue;
                        }

                        if (_CommonData.BatchEdit.NeedBackup)
                        {
                            // LocalStatus is kept aside and restored after SetAddDefaultBase and
                            // UpdateBak, so the merge below always starts from the row's stored
                            // status.
                            string localStatus = cv.LocalStatus;
                            SetAddDefaultBase(_Key, cv);
                            UpdateBak(cv);
                            cv.LocalStatus = localStatus;
                        }
                        else
                        {
                            // Every row in the batch gets the same shared _UpdateTime stamp.
                            cv.LastUpdateTime = _UpdateTime;
                        }
                        // Only the edited columns are revalidated; the final true argument is
                        // passed through to ToValid.
                        List<ValidResult> validResults = ToValid(_Key, cv,
                            _CommonData.BatchEdit.Coloums, true);
                        List<LocalStatusModel> lsmls = null;
                        // Each validation result becomes one LocalStatusModel holding its column
                        // name and error code.
                        if (validResults != null && validResults.Count > 0)
                        {
                            lsmls = new List<LocalStatusModel>();
                            foreach (ValidResult vr in validResults)
                            {
                                LocalStatusModel lsml = new LocalStatusModel();
                                lsml.ColumnName = vr.ColumnName;
                                lsml.ErrorCode = vr.ErrorCode;
                                lsmls.Add(lsml);
                            }
                        }
                        // Existing status entries for the row; a null result means no stored
                        // entries.
                        var lsms = JsonHelper.Deserialize<List<LocalStatusModel>>(cv.LocalStatus);
                        // Entries for edited columns are replaced and entries for other columns
                        // are kept. Example: stored [A:e1, B:e2], edited B, new [B:e3] gives
                        // [A:e1, B:e3]; with no new errors it gives [A:e1].
                        if (lsmls != null && lsmls.Count > 0)
                        {
                            if (lsms == null)
                            {
                                lsms = new List<LocalStatusModel>();
                            }
                            else
                            {
                                lsms.RemoveAll(e => _CommonData.BatchEdit.Coloums.Contains(e.ColumnName));
                            }
                            lsms.AddRange(lsmls);
                        }
                        else
                        {
                            if (lsms != null)
                            {
                                lsms.RemoveAll(e => _CommonData.BatchEdit.Coloums.Contains(e.ColumnName));
                            }
                        }
                        // An empty result is stored as an empty string, not as an empty JSON
                        // array.
                        if (lsms == null || lsms.Count == 0)
                        {
                            cv.LocalStatus = "";
                        }
                        else
                        {
                            cv.LocalStatus = JsonHelper.SerializeObject(lsms);
                        }
                        // Only Default is changed to Update; any other tag is left as it is.
                        if (cv.Tag == ETagType.Default)
                        {
                            //编辑判断非默认
                            cv.Tag = ETagType.Update;
                        }
                        if (_CommonData.BatchEdit.NeedBackup)
                        {
                            // The insert binds every field of the model.
                            IBJw_SeniorHunter.SetParameter(dbCommand, cv);
                            IBJw_SeniorHunter.ExecuteNonQuery(dbCommand);
                        }
                        else
                        {
                            // The UUID parameter picks the target row; then only the edited
                            // columns are bound.
                            IBJw_SeniorHunter.SetParameter(dbCommand, nameof(JW_SeniorHunter.UUID), cv.UUID);
                            IBJw_SeniorHunter.SetParameter(dbCommand, cv, _UpdateColumns.ToArray());
                            IBJw_SeniorHunter.ExecuteNonQuery(dbCommand);
                            // The tag command runs only when IgnoreTagCheck is 0, and always after
                            // the row update has run.
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                IBJw_SeniorHunter.SetParameter(tagCommand, nameof(JW_SeniorHunter.UUID), cv.UUID);
                                IBJw_SeniorHunter.ExecuteNonQuery(tagCommand);
                            }
                        }
                        if (_CommonData.BatchEdit.NeedBackup)
                        {
                            // The grid is notified only in backup mode, while the tree status for
                            // the row's group is updated in both modes.
                            _GridAgent.Add(EDataType.SeniorHunter, cv.GroupUUID, cv.UUID);
                        }
                        _TreeStatus.Add(EDataType.SeniorHunter, cv.GroupUUID);
                        // Progress is reported after the write, and the success count rises only
                        // for rows that reached this point.
                        MyTools.CountIncrement(ref _TaskCurrentCount);
                        _Comm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and sets _TaskResult to false, so this and later calls
                // that check it stop. Rows already written are not rolled back here.
                LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }

        /// <summary>
        /// 优化，不插入全部字段
        /// </summary>
        /// <param name="taskUuid"></param>
        private void BatchURLEdit_4Task(List<long> taskUuid)
        {
            try
            {
                if (!_TaskResult) return;
                if (_Comm.IsCancel)
                {
                    // Unlike the word edit, a cancel here also reports completion through _Comm
                    // before returning.
                    _Comm.Complate(null, null, "用户已取消", 0);
                    return;
                }
                //构建目标URL
                MConditionTemplate newTemplate = new MConditionTemplate();
                // Works on a copy in newTemplate, whose URLString is rewritten for each row.
                newTemplate.Copy(_CommonData.Template);

                //处理SQL
                List<SqlWhere> sqlWheres = new List<SqlWhere>();
                var sqlWhereTask = IBJw_SeniorHunter.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorHunter.UUID), taskUuid);
                sqlWheres.Add(sqlWhereTask);
                // ReaderToModel maps only these seven columns: the fields that URLEditFun,
                // validation, the update and the tree need.
                SqlColumn[] sqlColumns = {
                    new SqlColumn(){ TableName = JW_SeniorHunter.TableName ,ColumnName = nameof(JW_SeniorHunter.UUID)},
                    new SqlColumn(){ TableName = JW_SeniorHunter.TableName ,ColumnName = nameof(JW_SeniorHunter.PlanID)},
                    new SqlColumn(){ TableName = JW_SeniorHunter.TableName ,ColumnName = nameof(JW_SeniorHunter.GroupID)},
                    new SqlColumn(){ TableName = JW_SeniorHunter.TableName ,ColumnName = nameof(JW_SeniorHunter.LocalStatus)},
                    new SqlColumn(){ TableName = JW_SeniorHunter.TableName ,ColumnName = nameof(JW_SeniorHunter.Tag)},
                    new SqlColumn(){ TableName = JW_SeniorHunter.TableName ,ColumnName = nameof(JW_SeniorHunter.GroupUUID)},
                    new SqlColumn(){ TableName = JW_SeniorHunter.TableName ,ColumnName = nameof(JW_SeniorHunter.TargetUrl)}
                };
                // The union select also returns ParentName and Name columns, which are read by
                // name below.
                using (DbCommand dbCommand = IBJw_SeniorHunter.GetSelectUnionComm(_DBHelper.Conn, sqlWheres))
                using (DbCommand dbCommand2 = IBJw_SeniorHunter.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                using (DbCommand tagCommand = IBJw_SeniorHunter.GetDefaultTagCommand(_DBHelper.Conn, 0))
                using (DbDataReader dbReader = IBJw_SeniorHunter.ExecuteReader(dbCommand))
                {
                    // A null reader ends the chunk quietly, with no progress reported.
                    if (dbReader == null) { return; }
                    while (dbReader.Read())
                    {
                        // Checked for every row so that a failure or cancel stops the loop
                        // part-way through the chunk.
                        if (!_TaskResult)
                        {
                            return;
                        }
                        if (_Comm.IsCancel)
                        {
                            _Comm.Complate(null, null, "用户已取消", 0);
                            return;
                        }
                        MSeniorHunter caf = new MSeniorHunter();
                        ReaderToModel(dbReader, caf, sqlColumns);
                        object tempdata = new object();
                        tempdata = dbReader["ParentName"];
                        // A DBNull value leaves PName or GName at its default.
                        if (tempdata != DBNull.Value)
                        {
                            caf.PName = tempdata.ToString();
                        }
                        tempdata = dbReader["Name"];
                        if (tempdata != DBNull.Value)
                        {
                            caf.GName = tempdata.ToString();
                        }
                        // The builder starts from the template's target URL, and
                        // ApplyConditionEdit writes into it using this row's names and IDs.
                        StringBuilder sb = new StringBuilder();
                        sb.Append(newTemplate.TargetURL.ToString());
                        ParameterValue newValue = new ParameterValue();
                        newValue.GName = caf.GName;
                        newValue.PName = caf.PName;
                        // The account key fills the AID placeholder; group and plan IDs fill GID
                        // and PID as numbers.
                        newValue.AID = MyConvert.ToLong(_Key.Key);
                        newValue.GID = caf.GroupID;
                        newValue.PID = caf.PlanID;
                        UrlParameterEditing.UrlParameterEditor.ApplyConditionEdit(newTemplate, newValue, sb);
                        // The rebuilt URL goes into the shared copy, so URLEditFun sees this row's
                        // URL.
                        newTemplate.URLModel.URLString = sb.ToString();
                        // When the edit does not apply, the row is skipped with no write and no
                        // success count.
                        if (!URLEditFun(caf, newTemplate))
                        {
                            _Comm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            continue;
                        }
                        // Revalidates only the columns listed in the template's URL model.
                        List<ValidResult> validResults = ToValid(_Key, caf,
                            newTemplate.URLModel.Coloums, true);
                        List<LocalStatusModel> lsmls = null;
                        if (validResults != null && validResults.Count > 0)
                        {
                            lsmls = new List<LocalStatusModel>();
                            foreach (ValidResult vr in validResults)
                            {
                                LocalStatusModel lsml = new LocalStatusModel();
                                lsml.ColumnName = vr.ColumnName;
                                lsml.ErrorCode = vr.ErrorCode;
                                lsmls.Add(lsml);
                            }
                        }
                        // Stored entries are merged as in the word edit: entries for the edited
                        // columns are replaced and entries for other columns are kept.
                        var lsms = JsonHelper.Deserialize<List<LocalStatusModel>>(caf.LocalStatus);
                        if (lsmls != null && lsmls.Count > 0)
                        {
                            if (lsms == null)
                            {
                                lsms = new List<LocalStatusModel>();
                            }
                            else
                            {
                                lsms.RemoveAll(e => newTemplate.URLModel.Coloums.Contains(e.ColumnName));
                            }
                            lsms.AddRange(lsmls);
                        }
                        else
                        {
                            if (lsms != null)
                            {
                                lsms.RemoveAll(e => newTemplate.URLModel.Coloums.Contains(e.ColumnName));
                            }
                        }
                        // An empty result is stored as an empty string.
                        if (lsms == null || lsms.Count == 0)
                        {
                            caf.LocalStatus = "";
                        }
                        else
                        {
                            caf.LocalStatus = JsonHelper.SerializeObject(lsms);
                        }
                        // Only Default is changed to Update; any other tag is left as it is.
                        if (caf.Tag == ETagType.Default)
                        {
                            //编辑判断非默认
                            caf.Tag = ETagType.Update;
                        }
                        // This path always updates in place; no backup insert is made.
                        caf.LastUpdateTime = _UpdateTime;
                        // The UUID picks the target row, then only _UpdateColumns are bound from
                        // the model.
                        IBJw_SeniorHunter.SetParameter(dbCommand2, nameof(JW_SeniorHunter.UUID), caf.UUID);
                        IBJw_SeniorHunter.SetParameter(dbCommand2, caf, _UpdateColumns.ToArray());
                        IBJw_SeniorHunter.ExecuteNonQuery(dbCommand2);
                        // The tag command runs only when IgnoreTagCheck is 0, after the update.
                        if (EditorConfig.IgnoreTagCheck == 0)
                        {
                            IBJw_SeniorHunter.SetParameter(tagCommand, nameof(JW_SeniorHunter.UUID), caf.UUID);
                            IBJw_SeniorHunter.ExecuteNonQuery(tagCommand);
                        }
                        // Marks the row's group in the tree status; this method does not notify
                        // the grid.
                        _TreeStatus.Add(EDataType.SeniorHunter, caf.GroupUUID);

                        // Progress and success counts rise only for rows that were written.
                        MyTools.CountIncrement(ref _TaskCurrentCount);
                        _Comm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the exception and sets _TaskResult to false, which stops this and later
                // chunks; earlier writes are kept.
                LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }
    }
}
