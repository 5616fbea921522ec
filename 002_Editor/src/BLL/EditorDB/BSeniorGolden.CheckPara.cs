/*
 * Rewrites the URL columns of JW_SeniorGolden rows, and writes lists of rows through reused
 * commands. URLEditFun applies one URL edit to the columns a condition template names and reports
 * whether any of them changed. CheckPara opens a transaction and reads each row's URL columns,
 * then lets CheckModel add a parameter string built from a configured format and the database key.
 * Each changed row is then saved, its tag is optionally recalculated and its group is recorded for
 * the tree status; the work commits only if no cancel arrived. UpdateTrackPara strips tracking
 * parameters and may add them again, while Insert and Replace execute one reused command per list
 * item.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// JW_SeniorGolden业务逻辑
    /// </summary>
    public partial class BSeniorGolden
    {
        /// <summary>
        /// 使用URL编辑条件模板处理
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aModel"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
            public static bool URLEditFun(MSeniorGolden aSource, MConditionTemplate aModel)
        {
            // result only ever flips from false to true, so once any column changes it stays true
            // even if later columns are not edited.
            bool result = false;
            try
            {
                // Only column names listed in the template's URLModel.Coloums are edited, in list
                // order. Names that match none of the ten URL cases fall through the switch and
                // change nothing. A name listed twice is edited twice, with the second pass
                // starting from the value the first one left.
                foreach (var item in aModel.URLModel.Coloums)
                {
                    if (item == null) continue;
                    switch (item)
                    {
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.TargetUrl:
                            {
                                // URLEditHttp gets the current column value together with the
                                // whole template. NewValue is stored only when Result is true, so
                                // an edit that reports false leaves the field as it was.
                                URLEditResult temp = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                                if (temp.Result)
                                {
                                    aSource.TargetUrl = temp.NewValue;
                                    result = true;
                                }
                            }
                            break;
case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl11:
                            {
                                // Same pattern as TargetUrl. Each of the nine subpath cases reads
                                // and writes its own field, so a new URL column needs a case here,
                                // in CheckModel and in CheckPara's column lists.
                                URLEditResult temp = URLEditHelper.URLEditHttp(aSource.SubpathUrl11, aModel);
                                if (temp.Result)
                                {
                                    aSource.SubpathUrl11 = temp.NewValue;
                                    result = true;
                                }
                            }
                            break;
case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl12:
                            {
                                URLEditResult temp = URLEditHelper.URLEditHttp(aSource.SubpathUrl12, aModel);
                                if (temp.Result)
                                {
                                    aSource.SubpathUrl12 = temp.NewValue;
                                    result = true;
                                }
                            }
                            break;
case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl13:
                            {
                                URLEditResult temp = URLEditHelper.URLEditHttp(aSource.SubpathUrl13, aModel);
                                if (temp.Result)
                                {
                                    aSource.SubpathUrl13 = temp.NewValue;
                                    result = true;
                                }
                            }
                            break;
case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl21:
                            {
                                URLEditResult temp = URLEditHelper.URLEditHttp(aSource.SubpathUrl21, aModel);
                                if (temp.Result)
                                {
                                    aSource.SubpathUrl21 = temp.NewValue;
                                    result = true;
                                }
                            }
                            break;
case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl22:
                            {
                                URLEditResult temp = URLEditHelper.URLEditHttp(aSource.SubpathUrl22, aModel);
                                if (temp.Result)
                                {
                                    aSource.SubpathUrl22 = temp.NewValue;
                                    result = true;
                                }
                            }
                            break;
case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl23:
                            {
                                URLEditResult temp = URLEditHelper.URLEditHttp(aSource.SubpathUrl23, aModel);
                                if (temp.Result)
                                {
                                    aSource.SubpathUrl23 = temp.NewValue;
                                    result = true;
                                }
                            }
                            break;
case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl31:
                            {
                                URLEditResult temp = URLEditHelper.URLEditHttp(aSource.SubpathUrl31, aModel);
                                if (temp.Result)
                                {
                                    aSource.SubpathUrl31 = temp.NewValue;
                                    result = true;
                                }
                            }
                            break;
case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl32:
                            {
                                URLEditResult temp = URLEditHelper.URLEditHttp(aSource.SubpathUrl32, aModel);
                                if (temp.Result)
                                {
                                    aSource.SubpathUrl32 = temp.NewValue;
                                    result = true;
                                }
                            }
                            break;
case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl33:
                            {
                                URLEditResult temp = URLEditHelper.URLEditHttp(aSource.SubpathUrl33, aModel);
                                if (temp.Result)
                                {
                                    aSource.SubpathUrl33 = temp.NewValue;
                                    result = true;
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown. Fields rewritten before the throw keep
                // their new values on aSource.
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
            // After an exception this still returns true if an earlier column had changed, so true
            // does not mean every listed column was processed.
            return result;
        }

        /// <summary>
        /// 参数检查
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aComm"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            // The transaction begins at once, and every read and write below goes through db.Conn
            // inside it.
            DBHelper db = new DBHelper(aKey);
            db.BeginTransaction();

            // The tree status factory collects the group IDs of saved rows. It pushes them only
            // through Commit, after the database commit.
            TreeEditStatusFactory tf = new TreeEditStatusFactory(aKey);

            try
            {
                // Returning here still runs the finally block. It releases the writer, which rolls
                // back the transaction begun above, and reports progress.
                if (aComm.IsCancel) return;

                // The twelve columns read per row. UUID addresses the update, the ten URL columns
                // are what CheckModel edits, and Tag is needed for the Default check further down.
                // ReaderToModel fills the model from exactly these columns.
                SqlColumn[] columns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGolden.UUID, TableName = JW_SeniorGolden.TableName }, new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGolden.TargetUrl, TableName = JW_SeniorGolden.TableName }, new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl11, TableName = JW_SeniorGolden.TableName }, new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl12, TableName = JW_SeniorGolden.TableName }, new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl13, TableName = JW_SeniorGolden.TableName }, new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl21, TableName = JW_SeniorGolden.TableName }, new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl22, TableName = JW_SeniorGolden.TableName }, new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl23, TableName = JW_SeniorGolden.TableName }, new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl31, TableName = JW_SeniorGolden.TableName }, new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl32, TableName = JW_SeniorGolden.TableName }, new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl33, TableName = JW_SeniorGolden.TableName }, new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGolden.Tag, TableName = JW_SeniorGolden.TableName }
                };

                // The columns written back on update. They include Tag and GroupUUID
                // as well as the ten URL columns.
                string[] updateSQL = new string[]
                {
Editor.Domain.EditorDB.TableColumn.CSeniorGolden.TargetUrl, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl11, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl12, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl13, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl21, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl22, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl23, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl31, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl32, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl33, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.GroupUUID
                };
                // CheckModel edits only the names in this list. It mirrors the ten URL entries of
                // updateSQL, so Tag and GroupUUID are written back but never changed by the URL
                // step.
                List<string> ColsList = new List<string>() { Editor.Domain.EditorDB.TableColumn.CSeniorGolden.TargetUrl, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl11, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl12, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl13, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl21, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl22, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl23, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl31, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl32, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl33 };

                // A single timestamp is taken before the loop, so every row saved in this run gets
                // the same LastUpdateTime.
                DateTime dt = DateTime.Now;
                // Both the per-row loop and the final commit decision check exec.
                bool exec = true;

                // This is the parameter text CheckModel adds: the configured DefaultXLPara format
                // with aKey.Key substituted. It is computed once and shared by all rows.
                string tmp = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                // A second cancel check runs before any command is created or any row is read.
                if (aComm.IsCancel) return;
                // The select passes null for three arguments and asks for the twelve columns
                // above. The update and tag commands below are built once and reused for every
                // row, with only their parameters changing per row.
                using (var selCmd = _SeniorGolden.GetSelectCommand(
                    db.Conn, null, null, null, columns))
                {
                    using (var upCmd = _SeniorGolden.GetUpdateCommand(
                        db.Conn, 0, updateSQL))
                    {
                        using (var updateTagCmd = _SeniorGolden.GetDefaultTagCommand(
                            db.Conn, 0))
                        {
                            // The reader stays open while upCmd and updateTagCmd run on the same
                            // connection, so rows are updated while the select is still being
                            // read.
                            using (var reader = _SeniorGolden.ExecuteReader(selCmd))
                            {
                                // A null reader skips the loop and writes nothing. With no cancel,
                                // the code then reaches the commit branch and commits an empty
                                // transaction.
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        // These checks run once per row, so a cancel stops the
                                        // scan between rows. Updates already executed are lost
                                        // with the uncommitted transaction.
                                        if (!exec) return;

                                        if (aComm.IsCancel) return;
                                        // A fresh model per row means no values carry over from
                                        // the previous row.
                                        MSeniorGolden model = new MSeniorGolden();
                                        ReaderToModel(reader, model, columns);
                                        #region 公式处理

                                        // CheckModel rewrites the model's URL fields in memory and
                                        // returns true only when at least one changed. Unchanged
                                        // rows are not validated, not written and not added to the
                                        // tree. If CheckModel throws, it returns false and the row
                                        // is skipped.
                                        if (CheckModel(model, tmp, ColsList))
                                        {
                                            // ToValid runs on the edited model, so validation sees
                                            // the new URL values.
                                            List<ValidResult> check = ToValid(aKey, model);

                                            List<LocalStatusModel> columStates = null;
                                            //验证码结果处理
                                            if (check != null && check.Count > 0)
                                            {
                                                // Each validation result becomes one
                                                // LocalStatusModel carrying its column name and
                                                // error code. A null or empty result leaves
                                                // columStates null.
                                                columStates = new List<Editor.Domain.Common.LocalStatusModel>();
                                                foreach (var item in check)
                                                {
                                                    LocalStatusModel temp = new LocalStatusModel();
                                                    temp.ColumnName = item.ColumnName;
                                                    temp.ErrorCode = item.ErrorCode;
                                                    columStates.Add(temp);
                                                }
                                            }

                                            // An unset tag becomes Update before the row is
                                            // saved. Tags that are already set keep their value.
                                            if (model.Tag == ETagType.Default)
                                            {
                                                model.Tag = ETagType.Update;
                                            }
                                            model.LastUpdateTime = dt;

                                            // The UUID read for this row selects which row the
                                            // update touches. The following call copies the
                                            // updateSQL columns from the model into the command.
                                            _SeniorGolden.SetParameter(upCmd, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.UUID, model.UUID);
                                            _SeniorGolden.SetParameter(upCmd, model, updateSQL);
                                            // The update executes immediately inside the open
                                            // transaction. Its return value is ignored, so an
                                            // update that matches no row goes unnoticed here.
                                            _SeniorGolden.ExecuteNonQuery(upCmd);

                                            //following is tag calc
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                _SeniorGolden.SetParameter(updateTagCmd, Editor.Domain.EditorDB.TableColumn.CSeniorGolden.UUID, model.UUID);
                                                _SeniorGolden.ExecuteNonQuery(updateTagCmd);
                                            }

                                            //更新校验树
                                            tf.Add(EDataType.SeniorGolden, model.GroupUUID);
                                        }
                                        #endregion
                                    }
                                }
                            }
                        }
                    }
                }

                // Commits only when the loop ran to the end without cancellation. A cancel inside
                // the loop returns early, but the finally block still runs, and its ReleaseWriter
                // rolls back. Both the database transaction and the tree commit therefore depend on
                // reaching this point.
                if (aComm.IsCancel || !exec)
                {
                    // This branch is reached when a cancel arrives after the loop has finished, or
                    // when exec is false.
                    db.Rollback();
                }
                else
                {
                    // The database commits first and the tree second. If Commit throws, the catch
                    // rolls back and tf.Commit never runs, so the tree never records groups of
                    // rows that were not saved.
                    db.Commit();
                    tf.Commit();
                }
            }
            catch (Exception e)
            {
                // Any exception from reading, editing or writing lands here. The whole run is
                // rolled back, so no partial set of rows is kept, and the exception is not
                // rethrown to the caller.
                db.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorGolden:CheckPara check error!", e);
            }
            finally
            {
                // ReleaseWriter runs on every exit: normal completion, a cancel return or an
                // exception.
                db.ReleaseWriter();
                // Progress is reported as aCurrentCount against aComm.MaxValue on every exit,
                // including cancel and failure, so the caller's progress advances even when
                // nothing was saved.
                aComm.ReportValue(aCurrentCount, aComm.MaxValue, null);
            }
        }

        /// <summary>
        /// 检测Model,返回True表示Model有修改
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CheckModel(MSeniorGolden a, string c, List<string> d)
        {
            try
            {
                // res only turns true, so the result is true if any listed column took a new
                // value.
                bool res = false;
                // CheckPara passes d filled with the ten URL column names. Each name picks which
                // field AddUrlParameter edits, and names outside these ten do nothing.
                foreach (var item in d)
                {
                    // Null entries are skipped instead of reaching the switch.
                    if (item == null) continue;
                    switch (item)
                    {
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.TargetUrl:
                            {
                                // AddUrlParameter gets the current field value and the parameter
                                // text c. The field is replaced with NewValue only when Result is
                                // true; otherwise it keeps its value.
                                URLEditResult temp = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(a.TargetUrl, c);
                                if (temp.Result)
                                {
                                    a.TargetUrl = temp.NewValue;
                                    res = true;
                                }
                            }
                            break;
case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl11:
                            {
                                // Same pattern as TargetUrl. Each field is handled on its own, so
                                // one field reporting false does not stop the others.
                                URLEditResult temp = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(a.SubpathUrl11, c);
                                if (temp.Result)
                                {
                                    a.SubpathUrl11 = temp.NewValue;
                                    res = true;
                                }
                            }
                            break;
case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl12:
                            {
                                URLEditResult temp = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(a.SubpathUrl12, c);
                                if (temp.Result)
                                {
                                    a.SubpathUrl12 = temp.NewValue;
                                    res = true;
                                }
                            }
                            break;
case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl13:
                            {
                                URLEditResult temp = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(a.SubpathUrl13, c);
                                if (temp.Result)
                                {
                                    a.SubpathUrl13 = temp.NewValue;
                                    res = true;
                                }
                            }
                            break;
case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl21:
                            {
                                URLEditResult temp = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(a.SubpathUrl21, c);
                                if (temp.Result)
                                {
                                    a.SubpathUrl21 = temp.NewValue;
                                    res = true;
                                }
                            }
                            break;
case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl22:
                            {
                                URLEditResult temp = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(a.SubpathUrl22, c);
                                if (temp.Result)
                                {
                                    a.SubpathUrl22 = temp.NewValue;
                                    res = true;
                                }
                            }
                            break;
case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl23:
                            {
                                URLEditResult temp = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(a.SubpathUrl23, c);
                                if (temp.Result)
                                {
                                    a.SubpathUrl23 = temp.NewValue;
                                    res = true;
                                }
                            }
                            break;
case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl31:
                            {
                                URLEditResult temp = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(a.SubpathUrl31, c);
                                if (temp.Result)
                                {
                                    a.SubpathUrl31 = temp.NewValue;
                                    res = true;
                                }
                            }
                            break;
case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl32:
                            {
                                URLEditResult temp = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(a.SubpathUrl32, c);
                                if (temp.Result)
                                {
                                    a.SubpathUrl32 = temp.NewValue;
                                    res = true;
                                }
                            }
                            break;
case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl33:
                            {
                                URLEditResult temp = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(a.SubpathUrl33, c);
                                if (temp.Result)
                                {
                                    a.SubpathUrl33 = temp.NewValue;
                                    res = true;
                                }
                            }
                            break;
                    }
                }
                return res;
            }
            catch (Exception e)
            {
                // On an exception this returns false, even if earlier fields of this model were
                // already rewritten. CheckPara then treats the row as unchanged and does not write
                // it.
                App.Logging.LogContext.GetLogger().Print.Error("JW_SeniorGolden:CheckModel error!", e);
                return false;
            }
        }

        /// <summary>
        /// 预览工具依赖
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateTrackPara(DBKey aKey, MSeniorGolden aModel, List<string> aColumns, string aPCPara)
        {
            try
            {
                // A null model returns without touching any column.
                if (aModel == null) return;
                // Removal runs on every call with a model, before IsConv is checked.
                RemoveTrackParaFromColumns(aModel, aColumns);
                // When IsConv is false, the method stops after removal, so the columns are left
                // with the removal step applied and nothing added.
                if (!EditorConfig.IsConv) return;

                // aPCPara is used only by this add step.
                AddTrackParaToColumns(aModel, aColumns, aPCPara);

            }
            catch (Exception e)
            {
                // Exceptions are logged and not rethrown, so the model may be left with only the
                // removal applied.
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorGolden:UpdateTrackPara error!", e);
            }
        }

        /// <summary>
        /// 插入多条数据
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aList"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(System.Data.Common.DbConnection aConn, List<MSeniorGolden> aList)
        {
            try
            {
                // count sums the affected-row counts that ExecuteNonQuery reports for each item.
                int count = 0;

                // One insert command serves the whole list, and only its parameters are reset per
                // item.
                var cmd = _SeniorGolden.GetInsertCommand(aConn);
                foreach (var item in aList)
                {
                    _SeniorGolden.SetParameter(cmd, item);
                    int tempCount = _SeniorGolden.ExecuteNonQuery(cmd);
                    count += tempCount;
                }
                // An empty list returns 0 without executing anything.
                return count;
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                // -1 signals failure and differs from the 0 returned for an empty list. A null
                // aList also ends here, because foreach throws on null. Items inserted before the
                // exception are not undone by this method.
                return -1;
            }
        }

        /// <summary>
        /// 替换多条数据
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aList"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(System.Data.Common.DbConnection aConn, List<MSeniorGolden> aList)
        {
            try
            {
                int count = 0;

                // Works like Insert but with the replace command, reused for every item.
                var cmd = _SeniorGolden.GetReplaceCommand(aConn);
                foreach (var item in aList)
                {
                    _SeniorGolden.SetParameter(cmd, item);
                    int tempCount = _SeniorGolden.ExecuteNonQuery(cmd);
                    count += tempCount;
                }
                // The result is the sum of the counts each execution reported, or 0 for an empty
                // list.
                return count;
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                // As in Insert, -1 means failure, and items replaced before the exception are not
                // undone here.
                return -1;
            }
        }
    }
}
