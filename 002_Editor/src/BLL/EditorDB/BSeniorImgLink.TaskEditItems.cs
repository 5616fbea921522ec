/*
 * Batch-edits SeniorImgLink rows whose key is in a task's UUID list, in two passes: one applies a
 * default-image edit and one rebuilds and applies a URL. Each pass streams rows through a single
 * reader and turns each row into a model. It applies the edit function, re-validates the edited
 * columns and merges the results into the row's LocalStatus JSON, then writes the row back with
 * commands prepared once before the loop. The ref parameters are shared with the caller.
 * _TaskResult turning false stops all further work, while _TaskCurrentCount and
 * _EditResult.SuccessCount drive progress reports through aComm. The tree-status factory, and the
 * grid factory for inserted rows, collect the group UUIDs that were touched.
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
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;


namespace Editor.BLL.EditorDB
{
    public partial class BSeniorImgLink
    {
        #region 批量编辑

        /// <summary>
        /// 按任务批量编辑 默认图片
        /// </summary>
        private static void TaskEditDefaultImageItems(TaskCommand aComm, WordCommonEditModel aData, DBKey aKey, DBHelper _DBHelper,
            GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult,
            List<string> _UpdateColumns, int _TaskTotalCount, DateTime _UpdateTime,
            ref bool _TaskResult, ref int _TaskCurrentCount, List<long> taskUuid)
        {
            // Any exception is logged and sets _TaskResult to false, so this call and any later
            // call sharing the same flag stop without writing more rows.
            try
            {
                // A false flag means an earlier step already failed. On cancellation this method
                // just returns, without calling Complate as the URL pass does.
                if (!_TaskResult) { return; }
                if (aComm.IsCancel) { return; }

                List<SqlWhere> wheres = new List<SqlWhere>();
                // Selects only the rows whose key column is in taskUuid; the same column name is
                // later used to bind data.UUID on the update and tag commands.
                SqlWhere where = _dal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.Get(42344), taskUuid);
                wheres.Add(where);

                DbCommand saveCommand;
                // With NeedBackup each edited row is inserted as a new record through the insert
                // command; otherwise it is updated in place, writing only _UpdateColumns. The key
                // given at creation is 0 and is replaced per row.
                if (aData.NeedBackup)
                {
                    saveCommand = _dal.GetInsertCommand(_DBHelper.Conn);
                }
                else
                {
                    saveCommand = _dal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
                }

                IBasic db = _dal;

                // The select and tag commands are built once and reused for every row; only their
                // parameter values change inside the loop.
                using (DbCommand selectCommand = _dal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, null))
                {
                    using (DbCommand tagCommand = _dal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                    {
                        using (DbDataReader reader = db.ExecuteReader(selectCommand))
                        {
                            // A null reader ends the pass quietly: no rows are counted and
                            // _TaskResult is left unchanged.
                            if (reader == null) { return; }

                            while (reader.Read())
                            {
                                // These checks run for every row, so a failure or a cancel stops
                                // mid-stream; rows already written are not undone here.
                                if (!_TaskResult) { return; }
                                if (aComm.IsCancel) { return; }

                                MSeniorImgLink model = new MSeniorImgLink();
                                // Passing null for the column list fills the model from every
                                // column in the row, unlike the URL pass, which reads a fixed
                                // subset.
                                ReaderToModel(reader, model, null);
                                JW_SeniorImgLink data = model as JW_SeniorImgLink;

                                // Rows the edit rejects still advance progress but not
                                // SuccessCount: with 10 rows and 3 rejected, the current count
                                // ends at 10 and successes at 7.
                                if (!DefaultImageEditFun(model, aData))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    continue;
                                }

                                if (aData.NeedBackup)
                                {
                                    // SetAddDefault and UpdateBak prepare the model as a new
                                    // record. LocalStatus is saved first and restored afterwards,
                                    // so the row's existing validation status carries over to the
                                    // copy.
                                    string localStatusBak = data.LocalStatus;
                                    SetAddDefault(aKey, model);
                                    UpdateBak(model);
                                    data.LocalStatus = localStatusBak;
                                }
                                else
                                {
                                    // Only the in-place update stamps LastUpdateTime, taken from
                                    // the caller's single _UpdateTime so that every row in the
                                    // batch shares it.
                                    data.LastUpdateTime = _UpdateTime;
                                }

                                //字段验证
                                List<ValidResult> validResults = ToValid(aKey, model, aData.Coloums, true);
                                // Each validation failure becomes a status entry holding its
                                // column and error code; no failures leaves newStatus null.
                                List<LocalStatusModel> newStatus = null;
                                if (validResults != null && validResults.Count > 0)
                                {
                                    newStatus = new List<LocalStatusModel>();
                                    foreach (ValidResult valid in validResults)
                                    {
                                        LocalStatusModel status = new LocalStatusModel();
                                        status.ColumnName = valid.ColumnName;
                                        status.ErrorCode = valid.ErrorCode;
                                        newStatus.Add(status);
                                    }
                                }

                                // Merges by column. Old entries for the edited columns
                                // (aData.Coloums) are dropped and replaced by the new errors, and
                                // entries for other columns stay. Example: stored [A:e1, B:e2],
                                // edited [B], new [B:e3] gives [A:e1, B:e3]. With no new errors
                                // the result is [A:e1].
                                List<LocalStatusModel> localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(data.LocalStatus);
                                if (newStatus != null && newStatus.Count > 0)
                                {
                                    if (localStatus == null)
                                    {
                                        localStatus = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        localStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    localStatus.AddRange(newStatus);
                                }
                                else if (localStatus != null)
                                {
                                    localStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                }

                                // An empty or missing list is stored as an empty string rather
                                // than as an empty JSON array.
                                if (localStatus == null || localStatus.Count == 0)
                                {
                                    data.LocalStatus = "";
                                }
                                else
                                {
                                    data.LocalStatus = JsonHelper.SerializeObject(localStatus);
                                }

                                // Only an unmodified (Default) row is re-tagged as Update; any
                                // other tag is kept as it is.
                                if (data.Tag == ETagType.Default)
                                {
                                    data.Tag = ETagType.Update;
                                }

                                if (aData.NeedBackup)
                                {
                                    // The backup path binds every field for the insert and does
                                    // not run the tag command.
                                    _dal.SetParameter(saveCommand, data);
                                    db.ExecuteNonQuery(saveCommand);
                                }
                                else
                                {
                                    // Binds the row key first, then the values of the update
                                    // columns.
                                    db.SetParameter(saveCommand, StringTable.StringTable.Get(42344), data.UUID);
                                    _dal.SetParameter(saveCommand, data, _UpdateColumns.ToArray());
                                    db.ExecuteNonQuery(saveCommand);

                                    // When IgnoreTagCheck is 0, the tag command also runs for the
                                    // same row after its update.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        db.SetParameter(tagCommand, StringTable.StringTable.Get(42344), data.UUID);
                                        db.ExecuteNonQuery(tagCommand);
                                    }
                                }

                                if (aData.NeedBackup)
                                {
                                    // Only inserted rows are registered with the grid index; the
                                    // tree status below records the group of every saved row.
                                    _GridAgent.Add(EDataType.SeniorImgLink, data.GroupUUID, data.UUID);
                                }
                                _TreeStatus.Add(EDataType.SeniorImgLink, data.GroupUUID);

                                // A successful row advances both the progress count and the
                                // success count.
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown; the caller sees the failure only
                // through _TaskResult.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }
        #endregion

        #region 推广URL

        /// <summary>
        /// 按任务批量编辑 图文侧边链URL
        /// </summary>
        private static void TaskEditUrlWithLinkItems(TaskCommand aComm, MConditionTemplate aTemplate, DBKey aKey, DBHelper _DBHelper,
            TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult,
            List<string> _UpdateColumns, int _TaskTotalCount, DateTime _UpdateTime,
            ref bool _TaskResult, ref int _TaskCurrentCount, List<long> taskUuid)
        {
            // Same failure rule as the default-image pass: log the exception and set _TaskResult
            // to false.
            try
            {
                if (!_TaskResult) { return; }
                // Cancellation here is closed off with Complate and a message before returning.
                if (aComm.IsCancel)
                {
                    aComm.Complate(null, null, StringTable.StringTable.Get(181574), 0);
                    return;
                }

                // Works on a copy, so the per-row URL written into URLModel does not change the
                // caller's aTemplate. The copy itself is reused and overwritten on every row.
                MConditionTemplate _NewTemplate = new MConditionTemplate();
                _NewTemplate.Copy(aTemplate);

                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere where = _dal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.Get(42344), taskUuid);
                wheres.Add(where);

                // ReaderToModel fills only these seven columns, so other model fields keep their
                // defaults, and _UpdateColumns has to stay within what was loaded.
                SqlColumn[] columns = new SqlColumn[]
                {
                    new SqlColumn() { TableName = JW_SeniorImgLink.TableName, ColumnName = StringTable.StringTable.Get(42344) },
                    new SqlColumn() { TableName = JW_SeniorImgLink.TableName, ColumnName = StringTable.StringTable.Get(258) },
                    new SqlColumn() { TableName = JW_SeniorImgLink.TableName, ColumnName = StringTable.StringTable.Get(1448) },
                    new SqlColumn() { TableName = JW_SeniorImgLink.TableName, ColumnName = StringTable.StringTable.Get(1474) },
                    new SqlColumn() { TableName = JW_SeniorImgLink.TableName, ColumnName = StringTable.StringTable.Get(122782) },
                    new SqlColumn() { TableName = JW_SeniorImgLink.TableName, ColumnName = StringTable.StringTable.Get(122804) },
                    new SqlColumn() { TableName = JW_SeniorImgLink.TableName, ColumnName = StringTable.StringTable.Get(142736) }
                };

                IBasic db = _dal;

                // Uses the union select, whose result also carries the two name columns read into
                // PName and GName below.
                using (DbCommand selectCommand = _dal.GetSelectUnionCommand(_DBHelper.Conn, wheres, null, null))
                {
                    // Update, tag and select commands are created once and disposed together after
                    // the loop.
                    using (DbCommand updateCommand = _dal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray()))
                    {
                        using (DbCommand tagCommand = _dal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                        {
                            using (DbDataReader reader = db.ExecuteReader(selectCommand))
                            {
                                // A null reader ends the pass without counting any rows.
                                if (reader == null) { return; }

                                while (reader.Read())
                                {
                                    if (!_TaskResult) { return; }
                                    if (aComm.IsCancel)
                                    {
                                        aComm.Complate(null, null, StringTable.StringTable.Get(181574), 0);
                                        return;
                                    }

                                    MSeniorImgLink model = new MSeniorImgLink();
                                    ReaderToModel(reader, model, columns);
                                    JW_SeniorImgLink data = model as JW_SeniorImgLink;

                                    // NULL name values leave PName and GName unset rather than
                                    // setting them to empty strings.
                                    object value = reader[StringTable.StringTable.Get(116294)];
                                    if (value != DBNull.Value)
                                    {
                                        model.PName = value.ToString();
                                    }
                                    value = reader[StringTable.StringTable.Get(116280)];
                                    if (value != DBNull.Value)
                                    {
                                        model.GName = value.ToString();
                                    }

                                    //拼接URL参数
                                    StringBuilder urlBuilder = new StringBuilder();
                                    // Each row gets its own URL: the target URL plus condition
                                    // edits driven by the account key, group and plan IDs and
                                    // names. The result is placed on the template for URLEditFun
                                    // to apply.
                                    urlBuilder.Append(_NewTemplate.TargetURL.ToString());
                                    ParameterValue parameter = new ParameterValue()
                                    {
                                        GName = model.GName,
                                        PName = model.PName,
                                        AID = MyConvert.ToLong(aKey.Key),
                                        GID = data.GroupID,
                                        PID = data.PlanID
                                    };
                                    UrlParameterEditing.UrlParameterEditor.ApplyConditionEdit(_NewTemplate, parameter, urlBuilder);
                                    _NewTemplate.URLModel.URLString = urlBuilder.ToString();

                                    // Rejected rows skip validation and writing and report
                                    // progress without advancing either counter.
                                    if (!URLEditFun(model, _NewTemplate))
                                    {
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        continue;
                                    }

                                    //字段验证
                                    List<ValidResult> validResults = ToValid(aKey, model, _NewTemplate.URLModel.Coloums, true);
                                    List<LocalStatusModel> newStatus = null;
                                    if (validResults != null && validResults.Count > 0)
                                    {
                                        newStatus = new List<LocalStatusModel>();
                                        foreach (ValidResult valid in validResults)
                                        {
                                            LocalStatusModel status = new LocalStatusModel();
                                            status.ColumnName = valid.ColumnName;
                                            status.ErrorCode = valid.ErrorCode;
                                            newStatus.Add(status);
                                        }
                                    }

                                    // Same column-keyed merge as the default-image pass, limited
                                    // to the columns listed in URLModel.Coloums.
                                    List<LocalStatusModel> localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(data.LocalStatus);
                                    if (newStatus != null && newStatus.Count > 0)
                                    {
                                        if (localStatus == null)
                                        {
                                            localStatus = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            localStatus.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                        }
                                        localStatus.AddRange(newStatus);
                                    }
                                    else if (localStatus != null)
                                    {
                                        localStatus.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                    }

                                    // Stores an empty string instead of an empty JSON array when
                                    // no status entries remain.
                                    if (localStatus == null || localStatus.Count == 0)
                                    {
                                        data.LocalStatus = "";
                                    }
                                    else
                                    {
                                        data.LocalStatus = JsonHelper.SerializeObject(localStatus);
                                    }

                                    // With no backup path here, every accepted row is updated in
                                    // place, so the tag and update time are always set.
                                    if (data.Tag == ETagType.Default)
                                    {
                                        data.Tag = ETagType.Update;
                                    }
                                    data.LastUpdateTime = _UpdateTime;

                                    // The key parameter and the edited columns are rebound on the
                                    // shared update command for this row.
                                    db.SetParameter(updateCommand, StringTable.StringTable.Get(42344), data.UUID);
                                    _dal.SetParameter(updateCommand, data, _UpdateColumns.ToArray());
                                    db.ExecuteNonQuery(updateCommand);

                                    // Same rule as the other pass: the tag command runs only when
                                    // IgnoreTagCheck is 0.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        db.SetParameter(tagCommand, StringTable.StringTable.Get(42344), data.UUID);
                                        db.ExecuteNonQuery(tagCommand);
                                    }

                                    // Only the tree status is updated, because this pass never
                                    // inserts rows and so has no grid entries to add.
                                    _TreeStatus.Add(EDataType.SeniorImgLink, data.GroupUUID);

                                    // Progress and success counts advance together only for rows
                                    // that were written.
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, and _TaskResult carries the failure back
                // to the caller.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }
        #endregion
    }
}
