/*
 * Rewrites the URL field of each selected SeniorIosMulti row from a condition template, then saves
 * each rewritten row. ApplyUrlTemplate loads the rows whose key is in the given list. For each row
 * it builds a URL from a working copy of the template and checks it with URLEditFun. If the check
 * passes, it validates the row, merges the errors into the row's LocalStatus JSON and writes the
 * row back. It reads and updates task state shared with the rest of TemplateUpdateTask:
 * _TaskResult, the cancel flag on aComm, the progress and success counters, and _TreeStatus.
 * UrlTemplateState holds the working template copy for one call.
 */
namespace Editor.BLL.EditorDB
{
    using Editor.DalInterface.Basic;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    public partial class BSeniorIosMulti
    {
        private sealed partial class TemplateUpdateTask
        {
            /// <summary>
            /// Processes the rows whose key is in taskUuid, one at a time, in reader order. It
            /// stops early when _TaskResult is false or the task is cancelled. Each row that passes
            /// URLEditFun gets its URL, LocalStatus, Tag and LastUpdateTime saved. Rows that fail
            /// are skipped but still report progress. Any exception is logged and clears
            /// _TaskResult instead of propagating, so a caller must check _TaskResult afterwards.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void ApplyUrlTemplate(System.Collections.Generic.List<long> taskUuid)
            {
                try
                {
                    // The state object is created before the early exits, so it exists even when
                    // the method returns at once.
                    BSeniorIosMulti.UrlTemplateState a = new BSeniorIosMulti.UrlTemplateState();
                    // If an earlier step of this task already failed, the method does nothing. No
                    // completion or progress is reported here.
                    if (!_TaskResult)
                    {
                        return;
                    }

                    // A cancel before any query reports completion through aComm with a fixed
                    // message and a count of 0, then returns.
                    if (aComm.IsCancel)
                    {
                        aComm.Complate(null, null, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(181574), 0);
                        return;
                    }

                    // Every per-row edit below goes to this new template instance, which Copy
                    // fills from aTemplate.
                    a._NewTemplate = new Editor.Domain.Common.MConditionTemplate();
                    a._NewTemplate.Copy(aTemplate);
                    List<Editor.Domain.SQL.Model.SqlWhere> sqlWheres = new List<Editor.Domain.SQL.Model.SqlWhere>();
                    // The filter keeps only rows whose key column value appears in taskUuid. The
                    // same column key is later bound to prarms.UUID for the update and tag
                    // commands. It is the only condition, joined with And.
                    Editor.Domain.SQL.Model.SqlWhere taskwhere = BSeniorIosMulti._idal.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);


                    sqlWheres.Add(taskwhere);
                    // These eight columns tell ReaderToModel which reader fields to copy into the
                    // model. All of them belong to the JW_SeniorIosMulti table.
                    Editor.Domain.SQL.Model.SqlColumn[] selectColumns = new Editor.Domain.SQL.Model.SqlColumn[]
                    {

                                 new Editor.Domain.SQL.Model.SqlColumn
                                 {
                                     TableName= Editor.Domain.EditorDB.JW_SeniorIosMulti.TableName,
                                     ColumnName= lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344)
                                 },
                                 new Editor.Domain.SQL.Model.SqlColumn
                                 {
                                     TableName= Editor.Domain.EditorDB.JW_SeniorIosMulti.TableName,
                                     ColumnName= lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258)
                                 },
                                 new Editor.Domain.SQL.Model.SqlColumn
                                 {
                                     TableName= Editor.Domain.EditorDB.JW_SeniorIosMulti.TableName,
                                     ColumnName= lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(3096)
                                 },
                                 new Editor.Domain.SQL.Model.SqlColumn
                                 {
                                     TableName= Editor.Domain.EditorDB.JW_SeniorIosMulti.TableName,
                                     ColumnName= lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(3154)
                                 },
                                 new Editor.Domain.SQL.Model.SqlColumn
                                 {
                                     TableName= Editor.Domain.EditorDB.JW_SeniorIosMulti.TableName,
                                     ColumnName= lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(3212)
                                 },
                                 new Editor.Domain.SQL.Model.SqlColumn
                                 {
                                     TableName= Editor.Domain.EditorDB.JW_SeniorIosMulti.TableName,
                                     ColumnName= lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804)
                                 },
                                   new Editor.Domain.SQL.Model.SqlColumn
                                 {
                                     TableName= Editor.Domain.EditorDB.JW_SeniorIosMulti.TableName,
                                     ColumnName= lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142736)
                                 },
                                   new Editor.Domain.SQL.Model.SqlColumn
                                 {
                                     TableName= Editor.Domain.EditorDB.JW_SeniorIosMulti.TableName,
                                     ColumnName= lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782)
                                 }


                    };
                    // The select has no sort and no grouping, so rows arrive in whatever order the
                    // database returns them.
                    using (System.Data.Common.DbCommand comm = BSeniorIosMulti._idal.GetSelectUnionCommand(_DBHelper.Conn, sqlWheres, (List<Editor.Domain.SQL.Model.SqlSort>)null, (List<Editor.Domain.SQL.Model.SqlGroup>)null))
                    {
                        // The update command is built once with key 0 and the update column list,
                        // then reused for every row. Its parameters are overwritten for each row
                        // before it runs.
                        using (System.Data.Common.DbCommand updateComm = BSeniorIosMulti._idal.GetUpdateCommand(_DBHelper.Conn, 0L, this._UpdateColumns.ToArray()))
                        {
                            // The default-tag command is likewise built once and rebound to each
                            // row's UUID before it runs.
                            using (System.Data.Common.DbCommand ignoreTagComm = BSeniorIosMulti._idal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                            {
                                using (System.Data.Common.DbDataReader reader = ( BSeniorIosMulti._idal as Editor.DalInterface.Basic.IBasic).ExecuteReader(comm))
                                {
                                    // A null reader means no rows are processed and nothing is
                                    // reported. The method then ends normally.
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            // The checks repeat for every row, so a failure or
                                            // cancel stops mid-stream. Rows already written stay
                                            // updated.
                                            if (!this._TaskResult)
                                            {
                                                return;
                                            }

                                            if (aComm.IsCancel)
                                            {
                                                // This is the same completion report as the
                                                // pre-query cancel. The current count is not passed
                                                // here; the value given is 0.
                                                aComm.Complate(null, null, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(181574), 0);
                                                return;
                                            }

                                            Editor.Domain.EditorDB.MSeniorIosMulti prarms = new Editor.Domain.EditorDB.MSeniorIosMulti();
                                            // This fills the model from the columns listed in
                                            // selectColumns. The two name fields below are read
                                            // separately because they are not in that list.
                                            BSeniorIosMulti.ReaderToModel(reader, prarms, selectColumns);
                                            object oGName = new object();
                                            oGName = reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116294)];
                                            // A DBNull value leaves the model property at its
                                            // default rather than setting it to a string.
                                            if (oGName != DBNull.Value)
                                            {
                                                prarms.PName = oGName.ToString();
                                            }

                                            object oPName = new object();
                                            oPName = reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116280)];
                                            if (oPName != DBNull.Value)
                                            {
                                                prarms.GName = oPName.ToString();
                                            }


                                            // Each row starts again from the template's TargetURL.
                                            // ApplyConditionEdit then fills the builder using this
                                            // row's names and IDs plus the account key from aKey.
                                            StringBuilder sb = new StringBuilder();
                                            sb.Append(a._NewTemplate.TargetURL.ToString());//获取模板
                                            Editor.Domain.Common.ParameterValue pvalue = new Editor.Domain.Common.ParameterValue
                                            {
                                                GName = prarms.GName,
                                                PName = prarms.PName,
                                                AID = Pro.Common.MyConvert.ToLong(aKey.Key),
                                                GID = prarms.GroupID,
                                                PID = prarms.PlanID
                                            };

                                            UrlParameterEditing.UrlParameterEditor.ApplyConditionEdit(a._NewTemplate, pvalue, sb);

                                            // URLString is overwritten for every row on the shared
                                            // working template. The value checked and saved is
                                            // therefore always the URL of the current row.
                                            a._NewTemplate.URLModel.URLString = sb.ToString();

                                            // When URLEditFun returns false, the row is not
                                            // written. Progress is reported with the current count
                                            // unchanged, and the success count is not incremented.
                                            if (!BSeniorIosMulti.URLEditFun(prarms, a._NewTemplate))
                                            {
                                                //URL解析不一致处理办法
                                                this.aComm.ReportValue((double)this._TaskCurrentCount, (double)this._TaskTotalCount, null);
                                            }
                                            else
                                            {

                                                // ToValid's results are converted to
                                                // LocalStatusModel entries carrying only the column
                                                // name and the error code.
                                                var dbresults = BSeniorIosMulti.ToValid(aKey, prarms, a._NewTemplate.URLModel.Coloums, true);
                                                List<Editor.Domain.Common.LocalStatusModel> errorlocalStatusModels = null;
                                                if (dbresults != null && dbresults.Count > 0)
                                                {

                                                    errorlocalStatusModels = new List<Editor.Domain.Common.LocalStatusModel>();
                                                    foreach (var item in dbresults)
                                                    {
                                                        Editor.Domain.Common.LocalStatusModel model = new Editor.Domain.Common.LocalStatusModel();
                                                        model.ColumnName = item.ColumnName;
                                                        model.ErrorCode = item.ErrorCode;
                                                        errorlocalStatusModels.Add(model);


                                                    }

                                                }
                                                // LocalStatus holds a JSON list of per-column
                                                // errors. Deserializing it may give null, for
                                                // example when there is no stored status.
                                                List<Editor.Domain.Common.LocalStatusModel> localStatusModels = Editor.Domain.Common.JsonHelper.Deserialize<List<Editor.Domain.Common.LocalStatusModel>>(prarms.LocalStatus);


                                                // Entries for the template's URL columns are
                                                // replaced, and entries for other columns are kept.
                                                // Example: stored [X, Y], with Y a URL column and a
                                                // new error on Y, gives [X, Y(new)]. With no new
                                                // errors, the same input gives [X].
                                                if (errorlocalStatusModels != null && errorlocalStatusModels.Count > 0)
                                                {

                                                    if (localStatusModels == null)
                                                    {
                                                        localStatusModels = new List<Editor.Domain.Common.LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        localStatusModels.RemoveAll(e => a._NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                    }
                                                    localStatusModels.AddRange(errorlocalStatusModels);
                                                }
                                                else
                                                {
                                                    // If there are no new errors and no stored list,
                                                    // localStatusModels stays null, and LocalStatus
                                                    // becomes an empty string below.
                                                    if (localStatusModels != null)
                                                    {
                                                        localStatusModels.RemoveAll(e => a._NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                                    }
                                                }
                                                // An empty result is stored as an empty string, not
                                                // as an empty JSON array.
                                                if (localStatusModels == null || localStatusModels.Count == 0)
                                                {
                                                    prarms.LocalStatus = "";
                                                }
                                                else
                                                {

                                                    prarms.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(localStatusModels);
                                                }
                                                // Only an untouched row (Default) becomes Update; any other
                                                // tag is saved unchanged.
                                                if (prarms.Tag == Editor.Domain.CommEnum.ETagType.Default)
                                                {
                                                    prarms.Tag = Editor.Domain.CommEnum.ETagType.Update;
                                                }

                                                // All rows saved in this run share the same
                                                // _UpdateTime. The key is bound first, then the
                                                // update columns, and only then does the command
                                                // run.
                                                prarms.LastUpdateTime = this._UpdateTime;
                                                ( BSeniorIosMulti._idal as Editor.DalInterface.Basic.IBasic).SetParameter(updateComm, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), prarms.UUID);
                                                BSeniorIosMulti._idal.SetParameter(updateComm, prarms, this._UpdateColumns.ToArray());
                                                (BSeniorIosMulti._idal as Editor.DalInterface.Basic.IBasic).ExecuteNonQuery(updateComm);
                                                // The default-tag command runs for the row only when
                                                // the IgnoreTagCheck setting is 0. For any other
                                                // value, only the update runs.
                                                if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    (BSeniorIosMulti._idal as Editor.DalInterface.Basic.IBasic).SetParameter(ignoreTagComm, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), prarms.UUID);
                                                    (BSeniorIosMulti._idal as Editor.DalInterface.Basic.IBasic).ExecuteNonQuery(ignoreTagComm);
                                                }


                                                // This records the row's group UUID under the
                                                // SeniorIosMulti data type in _TreeStatus.
                                                this._TreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorIosMulti, prarms.GroupUUID);
                                                // The progress counter advances only for saved rows,
                                                // so skipped rows leave it unchanged in later
                                                // reports.
                                                Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue((double)_TaskCurrentCount, (double)_TaskTotalCount, null);

                                                Pro.Common.MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                            }

                                        }
                                    }
                                }

                            }

                        }
                    }

                }
                catch (Exception ex)
                {
                    // Leaving a using block disposes the reader and all three commands, even when
                    // an exception is thrown. The failure is then recorded only through
                    // _TaskResult.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    this._TaskResult = false;
                }

            }
        }

        /// <summary>
        /// Holds the working copy of the template for one call of ApplyUrlTemplate, along with column filters
        /// over its URL columns.
        /// </summary>
        private sealed class UrlTemplateState
        {
            /// <summary>
            /// This is the working template ApplyUrlTemplate fills and edits for each row. It is
            /// set after the state object is constructed.
            /// </summary>
            public Editor.Domain.Common.MConditionTemplate _NewTemplate;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public UrlTemplateState()
            {
                NJexmoPeeBQTXfhhygw.TPF3WPP1a9VANXKtexs.iW35GyhzjxjSR();
            }

            /// <summary>
            /// This is a predicate over status entries. IsErrorTemplateColumn has a matching
            /// signature.
            /// </summary>
            public System.Predicate<Editor.Domain.Common.LocalStatusModel> errorColumnFilter;

            /// <summary>
            /// Returns true when the entry's column name is one of the working template's URL
            /// columns. It needs _NewTemplate and its URLModel to be set first.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool IsErrorTemplateColumn(Editor.Domain.Common.LocalStatusModel e)
            {
                return _NewTemplate.URLModel.Coloums.Contains(e.ColumnName);
            }


            /// <summary>
            /// This is a predicate over status entries. IsTemplateColumn has a matching signature.
            /// </summary>
            public System.Predicate<Editor.Domain.Common.LocalStatusModel> columnFilter;

            /// <summary>
            /// This applies the same test as IsErrorTemplateColumn and as the RemoveAll lambdas in
            /// ApplyUrlTemplate: whether the entry's column is in the template's URL column list.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool IsTemplateColumn(Editor.Domain.Common.LocalStatusModel e)
            {
                return _NewTemplate.URLModel.Coloums.Contains(e.ColumnName);
            }
        }

    }
}
