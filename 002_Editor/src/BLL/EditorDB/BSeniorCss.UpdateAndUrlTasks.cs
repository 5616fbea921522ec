/*
 * Runs two batch edit tasks over one chunk of SeniorCss rows, picked by a list of UUIDs.
 * TaskUpdateData writes each editable row either as a new backup row or as an in-place column
 * update. TaskURLData rebuilds each row's URL from a condition template and updates the row. Both
 * merge fresh validation errors into the row's LocalStatus JSON, promote a Default tag to Update,
 * and record the group in _TreeStatus. Both share the _TaskResult flag, aComm cancellation and
 * progress, and the counters, so a failure or cancel in one chunk stops the others at their next
 * check.
 */
using Editor.DalInterface.EditorDB;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Editor.Domain.EditorDB;
using DbData = Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using ConfigData = Editor.Domain.Config;
using Editor.BLL.Factory;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorCss

    {
        #region Task
        /// <summary>
        /// Processes one chunk of rows. Returns false if an earlier task already failed, on cancel,
        /// or on an exception, and true once the reader is exhausted.
        /// </summary>
        private bool TaskUpdateData(List<long> taskUuid)
        {
            try
            {
                // This is checked before any command is built, so chunks queued after a failure or
                // cancel do no database work.
                if (!_TaskResult) { return false; }
                if (aComm.IsCancel) { return false; }
                List<SqlWhere> whereList = new List<SqlWhere>();

                // Restricts the select to the UUIDs of this chunk only.
                SqlWhere whereContain = _SeniorCss.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorCss.UUID, taskUuid);
                whereList.Add(whereContain);
                DbCommand cmdselect = _SeniorCss.GetSelectCommand(_DBHelper.Conn, whereList, null, null, null);
                //Bak, 需插入新的数据
                DbCommand cmdInsert = null;
                // With NeedBackup each row is written as a new row through an insert command.
                // Otherwise it is written back to the same table, limited to _UpdateColumns. The
                // variable name cmdInsert covers both cases.
                if (aData.NeedBackup)
                {
                    cmdInsert = _SeniorCss.GetInsertCommand(_DBHelper.Conn);
                }
                //非Bak，需更新回原表
                else
                {
                    cmdInsert = _SeniorCss.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                }
                // The tag command is prepared once and reused for every row; only its UUID
                // parameter changes per row.
                DbCommand cmdTag = _SeniorCss.GetDefaultTagCommand(_DBHelper.Conn);
                using (cmdselect)
                {
                    using (cmdTag)
                    {
                        using (DbDataReader dr = _SeniorCss.ExecuteReader(cmdselect))
                        {
                            // A null reader is treated as no rows, and the method still returns
                            // true.
                            if (dr != null)
                            {
                                while (dr.Read())
                                {
                                    // Rechecked per row, so a sibling chunk's failure or a user
                                    // cancel stops this loop mid-chunk without further writes.
                                    if (!_TaskResult) { return false; }
                                    if (aComm.IsCancel) { return false; }
                                    MSeniorCss entity = new MSeniorCss();
                                    ReaderToModel(dr, entity);
                                    // Rows that cannot be edited still advance the progress
                                    // counter, so progress reaches the total. They do not add to
                                    // SuccessCount.
                                    if (!CanEdit(entity, aData))
                                    {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        continue;
                                    }
                                    if (aData.NeedBackup)
                                    {
                                        // SetAddDefault and UpdateBak run on the entity before it
                                        // is written as a backup. LocalStatus is saved and
                                        // restored around them so the error merge below starts
                                        // from the row's existing errors.
                                        string oldStatus = entity.LocalStatus;
                                        SetAddDefault(aKey, entity);
                                        UpdateBak(entity);
                                        entity.LocalStatus = oldStatus;
                                    }
                                    else
                                    {
                                        // Only the in-place path stamps _UpdateTime here.
                                        entity.LastUpdateTime = _UpdateTime;
                                    }
                                    // Validates only the columns that were edited (aData.Coloums).
                                    List<ValidResult> errList = ToValid(aKey, entity, aData.Coloums, true);
                                    List<LocalStatusModel> localStatus = null;
                                    if (errList != null && errList.Count > 0)
                                    {
                                        localStatus = new List<LocalStatusModel>();
                                        foreach (ValidResult valid in errList)
                                        {
                                            LocalStatusModel local = new LocalStatusModel();
                                            local.ColumnName = valid.ColumnName;
                                            local.ErrorCode = valid.ErrorCode;
                                            localStatus.Add(local);
                                        }
                                    }

                                    // Merge rule: stored errors for edited columns are replaced by
                                    // the new results, and errors for other columns are kept.
                                    // Example: stored [{A,1},{B,2}], edited [A], new [{A,3}] gives
                                    // [{B,2},{A,3}]; with no new errors it gives [{B,2}].
                                    List<LocalStatusModel> oldLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(entity.LocalStatus);

                                    if (localStatus != null && localStatus.Count > 0)
                                    {
                                        // A null result from Deserialize is treated as no prior
                                        // errors.
                                        if (oldLocalStatus == null)
                                        {
                                            oldLocalStatus = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            oldLocalStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        oldLocalStatus.AddRange(localStatus);
                                    }
                                    else
                                    {
                                        if (oldLocalStatus != null)
                                        {
                                            oldLocalStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                    }

                                    // An empty error list is stored as an empty string rather than
                                    // a serialized empty array.
                                    if (oldLocalStatus == null || oldLocalStatus.Count == 0)
                                    {
                                        entity.LocalStatus = "";
                                    }
                                    else
                                    {
                                        entity.LocalStatus = JsonHelper.SerializeObject(oldLocalStatus);
                                    }
                                    // Only a Default tag is promoted to Update; any other tag
                                    // value is kept as read.
                                    if (entity.Tag == ETagType.Default)
                                    {
                                        entity.Tag = ETagType.Update;
                                    }
                                    if (aData.NeedBackup)
                                    {
                                        // The backup path binds the whole entity to the insert
                                        // command.
                                        _SeniorCss.SetParameter(cmdInsert, entity);
                                        _SeniorCss.ExecuteNonQuery(cmdInsert);
                                    }
                                    else
                                    {
                                        // The UUID parameter selects the target row; the next call
                                        // binds the new values for _UpdateColumns only.
                                        _SeniorCss.SetParameter(cmdInsert, Editor.Domain.EditorDB.TableColumn.CSeniorCss.UUID, entity.UUID);
                                        _SeniorCss.SetParameter(cmdInsert, entity, _UpdateColumns.ToArray());
                                        _SeniorCss.ExecuteNonQuery(cmdInsert);
                                        //仅当开关关闭时，执行Tag更新
                                        if (ConfigData.EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            _SeniorCss.SetParameter(cmdTag, Editor.Domain.EditorDB.TableColumn.CSeniorCss.UUID, entity.UUID);
                                            _SeniorCss.ExecuteNonQuery(cmdTag);
                                        }
                                    }
                                    if (aData.NeedBackup)
                                    {
                                        // Only inserted backup rows are registered with
                                        // _GridAgent, while both paths record the group in
                                        // _TreeStatus.
                                        _GridAgent.Add(EDataType.SeniorCss, entity.GroupUUID, entity.UUID);
                                    }
                                    _TreeStatus.Add(EDataType.SeniorCss, entity.GroupUUID);


                                    // Progress and success counters are bumped by reference
                                    // through MyTools.CountIncrement, after the row's writes have
                                    // completed.
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and sets _TaskResult to false, which makes the other
                // chunks return at their next check. The using blocks dispose the reader, select
                // and tag commands on the way out.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
                return false;
            }
        }

        /// <summary>
        /// Processes one chunk for a URL edit. It has the same return contract as TaskUpdateData,
        /// but it always updates rows in place and never writes backups.
        /// </summary>
        private bool TaskURLData(List<long> taskUuid)
        {
            try
            {
                if (!_TaskResult) { return false; }
                if (aComm.IsCancel)
                {
                    // Unlike TaskUpdateData, a cancel here also reports completion to aComm with
                    // an abort message and a zero value.
                    aComm.Complate(null, null, "任务处理已被中止", 0);
                    return false;
                }

                // Each row's URL is built into _NewTemplate rather than aTemplate, so
                // URLModel.URLString on this copy holds the URL of the last row processed.
                MConditionTemplate _NewTemplate = new MConditionTemplate();
                _NewTemplate.Copy(aTemplate);

                List<SqlWhere> whereList = new List<SqlWhere>();
                SqlWhere whereUUID = _SeniorCss.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorCss.UUID, taskUuid);
                whereList.Add(whereUUID);

                // The union select supplies the PName and GName columns read below, on top of what
                // ReaderToModel fills.
                DbCommand cmdSelect = _SeniorCss.GetSelectUnionCommand(_DBHelper.Conn, whereList, null, null);
                DbCommand cmdUpdate = _SeniorCss.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns);
                DbCommand cmdTag = _SeniorCss.GetDefaultTagCommand(_DBHelper.Conn);
                using (cmdSelect)
                {
                    using (cmdUpdate)
                    {
                        using (cmdTag)
                        {
                            using (DbDataReader dr = _SeniorCss.ExecuteReader(cmdSelect))
                            {
                                if (dr != null)
                                {
                                    while (dr.Read())
                                    {
                                        if (!_TaskResult) { return false; }
                                        if (aComm.IsCancel)
                                        {
                                            aComm.Complate(null, null, "任务处理已被中止", 0);
                                            return false;
                                        }
                                        MSeniorCss entity = new MSeniorCss();
                                        ReaderToModel(dr, entity);

                                        // PName and GName are assigned only when the column is not
                                        // DBNull; otherwise the entity keeps its default values.
                                        var obj = new object();
                                        obj = dr["PName"];
                                        if (obj != DBNull.Value)
                                        {
                                            entity.PName = obj.ToString();
                                        }
                                        obj = dr["GName"];
                                        if (obj != DBNull.Value)
                                        {
                                            entity.GName = obj.ToString();
                                        }

                                        // Each row starts from the template's TargetURL, and
                                        // ApplyConditionEdit then applies that row's parameter
                                        // values into the builder.
                                        StringBuilder sbURL = new StringBuilder();
                                        sbURL.Append(_NewTemplate.TargetURL.ToString());

                                        // AID comes from aKey.Key via MyConvert.ToLong, while GID
                                        // and PID come from the row's own group and plan ids.
                                        ParameterValue aVal = new ParameterValue()
                                        {
                                            // 计划名称列 reads GName and 推广单元列 PName (UrlParameterEditor)
                                            GName = entity.PName,
                                            PName = entity.GName,
                                            AID = MyConvert.ToLong(aKey.Key),
                                            GID = entity.GroupID,
                                            PID = entity.PlanID,
                                        };
                                        UrlParameterEditing.UrlParameterEditor.ApplyConditionEdit(_NewTemplate, aVal, sbURL);
                                        // The built URL is stored on the template so URLEditFun
                                        // can apply it to this entity.
                                        _NewTemplate.URLModel.URLString = sbURL.ToString();
                                        URLEditFun(entity, _NewTemplate);

                                        // Validates only the columns the URL model reports as
                                        // edited.
                                        List<ValidResult> errList = ToValid(aKey, entity, _NewTemplate.URLModel.Coloums, true);

                                        List<LocalStatusModel> localStatus = null;
                                        if (errList != null && errList.Count > 0)
                                        {
                                            localStatus = new List<LocalStatusModel>();
                                            foreach (ValidResult valid in errList)
                                            {
                                                LocalStatusModel local = new LocalStatusModel();
                                                local.ColumnName = valid.ColumnName;
                                                local.ErrorCode = valid.ErrorCode;
                                                localStatus.Add(local);
                                            }
                                        }

                                        // Uses the same merge rule as TaskUpdateData, keyed on the
                                        // URL model's columns: stale errors for those columns are
                                        // replaced, and other columns' errors are kept.
                                        List<LocalStatusModel> oldLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(entity.LocalStatus);

                                        if (localStatus != null && localStatus.Count > 0)
                                        {
                                            if (oldLocalStatus == null)
                                            {
                                                oldLocalStatus = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                oldLocalStatus.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                            }
                                            oldLocalStatus.AddRange(localStatus);
                                        }
                                        else
                                        {
                                            if (oldLocalStatus != null)
                                            {
                                                oldLocalStatus.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                            }
                                        }

                                        if (oldLocalStatus == null || oldLocalStatus.Count == 0)
                                        {
                                            entity.LocalStatus = "";
                                        }
                                        else
                                        {
                                            entity.LocalStatus = JsonHelper.SerializeObject(oldLocalStatus);
                                        }
                                        if (entity.Tag == ETagType.Default)
                                        {
                                            entity.Tag = ETagType.Update;
                                        }
                                        // The update time is always stamped here, since this task
                                        // only updates in place.
                                        entity.LastUpdateTime = _UpdateTime;
            
                                        // The UUID parameter targets the row, then only the
                                        // _UpdateColumns values are bound before the update runs.
                                        _SeniorCss.SetParameter(cmdUpdate, Editor.Domain.EditorDB.TableColumn.CSeniorCss.UUID, entity.UUID);
                                        _SeniorCss.SetParameter(cmdUpdate, entity, _UpdateColumns.ToArray());
                                        _SeniorCss.ExecuteNonQuery(cmdUpdate);
                                        //仅当开关关闭时，执行Tag更新
                                        if (ConfigData.EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            _SeniorCss.SetParameter(cmdTag, Editor.Domain.EditorDB.TableColumn.CSeniorCss.UUID, entity.UUID);
                                            _SeniorCss.ExecuteNonQuery(cmdTag);
                                        }
 
                                        // Only _TreeStatus is updated; rows are not registered
                                        // with _GridAgent in this task.
                                        _TreeStatus.Add(EDataType.SeniorCss, entity.GroupUUID);


                                        // Progress and success are counted only after the update
                                        // (and the tag update, when enabled) succeeded for this
                                        // row.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // An exception is logged and sets _TaskResult to false so other chunks stop; no
                // completion message is sent on this path.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
                return false;
            }
        }

        #endregion
    }
}
