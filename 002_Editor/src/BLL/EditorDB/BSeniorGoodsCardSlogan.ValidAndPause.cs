/*
 * Validates a senior goods card slogan record column by column and carries the helpers and task
 * classes that run batch database updates on these records. Valid runs the same per-column check
 * for each of 17 fields in a fixed order and collects the errors, stopping after the first one
 * unless every column is asked for. The conflict-check and default-tag helpers each build one
 * command from the shared _Basic layer, run it, and log any exception instead of throwing.
 * UpdatePauseTask and UpdateValueTask hold the state that one batch job shares across the chunks
 * of UUIDs it processes.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.Basic;

using Pro.Common;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSlogan
    {
        #region 验证数据

        /// <summary>
        /// Returns every error found in aItem, or only the first one when aValidAll is false; an
        /// empty list means no column failed. Columns not listed below are not checked.
        /// </summary>
        private async System.Threading.Tasks.Task<List<ValidResult>> Valid(DBKey aKey, MSeniorGoodsCardSlogan aItem, bool aValidAll)
        {
            List<ValidResult> ValidationResultList = new List<ValidResult>();

            // Set after the first error when aValidAll is false, so later column checks return
            // without adding results.
            bool needBreak = false;

            List<System.Threading.Tasks.Task> taskList = new List<System.Threading.Tasks.Task>();
            // Checks one column: the column name picks which property of aItem goes to the
            // template validator, and the name is also passed along to it.
            void innerValid(string column)
            {
                try
                {
                    // Tested before validating so that no work is done once an earlier column has
                    // already set the stop flag.
                    if (needBreak)
                    {
                        return;
                    }

                    ValidResult Result = null;
                    if (column == Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Title)
                    {
                        Result = Validate.Template.SeniorGoodsCardSloganValidate.Validate(aKey, aItem.Title, column);
                    }
                    else if (column == Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ShowUrl)
                    {
                        Result = Validate.Template.SeniorGoodsCardSloganValidate.Validate(aKey, aItem.ShowUrl, column);
                    }
                    else if (column == Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.TargetUrl)
                    {
                        Result = Validate.Template.SeniorGoodsCardSloganValidate.Validate(aKey, aItem.TargetUrl, column);
                    }
                    else if (column == Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProTitle1)
                    {
                        Result = Validate.Template.SeniorGoodsCardSloganValidate.Validate(aKey, aItem.ProTitle1, column);
                    }
                    else if (column == Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProDesc1)
                    {
                        Result = Validate.Template.SeniorGoodsCardSloganValidate.Validate(aKey, aItem.ProDesc1, column);
                    }
                    else if (column == Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProH11)
                    {
                        Result = Validate.Template.SeniorGoodsCardSloganValidate.Validate(aKey, aItem.ProH11, column);
                    }
                    else if (column == Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProH12)
                    {
                        Result = Validate.Template.SeniorGoodsCardSloganValidate.Validate(aKey, aItem.ProH12, column);
                    }
                    else if (column == Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProPrice1)
                    {
                        Result = Validate.Template.SeniorGoodsCardSloganValidate.Validate(aKey, aItem.ProPrice1, column);
                    }
                    else if (column == Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl1)
                    {
                        Result = Validate.Template.SeniorGoodsCardSloganValidate.Validate(aKey, aItem.ProUrl1, column);
                    }
                    else if (column == Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProTitle2)
                    {
                        Result = Validate.Template.SeniorGoodsCardSloganValidate.Validate(aKey, aItem.ProTitle2, column);
                    }
                    else if (column == Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProDesc2)
                    {
                        Result = Validate.Template.SeniorGoodsCardSloganValidate.Validate(aKey, aItem.ProDesc2, column);
                    }
                    else if (column == Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProH21)
                    {
                        Result = Validate.Template.SeniorGoodsCardSloganValidate.Validate(aKey, aItem.ProH21, column);
                    }
                    else if (column == Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProH22)
                    {
                        Result = Validate.Template.SeniorGoodsCardSloganValidate.Validate(aKey, aItem.ProH22, column);
                    }
                    else if (column == Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProPrice2)
                    {
                        Result = Validate.Template.SeniorGoodsCardSloganValidate.Validate(aKey, aItem.ProPrice2, column);
                    }
                    else if (column == Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl2)
                    {
                        Result = Validate.Template.SeniorGoodsCardSloganValidate.Validate(aKey, aItem.ProUrl2, column);
                    }
                    else if (column == Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProPicImg1)
                    {
                        Result = Validate.Template.SeniorGoodsCardSloganValidate.Validate(aKey, aItem.ProPicImg1, column);
                    }
                    else if (column == Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProPicImg2)
                    {
                        Result = Validate.Template.SeniorGoodsCardSloganValidate.Validate(aKey, aItem.ProPicImg2, column);
                    }

                    // Tested again after validating, so a result is not added once the stop flag
                    // has been set.
                    if (needBreak)
                    {
                        return;
                    }

                    // Only error results are kept; a null or passing result adds nothing.
                    if (Result != null && Result.IsError)
                    {
                        // The record UUID and column name are written onto the result, so callers
                        // can tell which record and field failed.
                        Result.UUID = aItem.UUID; // 自动赋值
                        Result.ColumnName = column.ToString(); // 自动赋值

                        // The list is locked because innerValid runs on thread-pool threads
                        // started by Task.Factory.StartNew.
                        lock (ValidationResultList)
                        {
                            ValidationResultList.Add(Result);
                        }

                        if (!aValidAll)
                        {
                            needBreak = true;
                        }
                    }
                }
                catch (Exception Ex)
                {
                    // An exception in one column is logged and swallowed, so that column gives no
                    // result and the checks after it still run.
                    LogContext.GetLogger().Print.Error(Ex);
                }
            }

            // Each StartNew is awaited before the next one starts, so columns are checked one
            // after another in this order; with aValidAll false, the first failing column in this
            // order is the one reported.
            await System.Threading.Tasks.Task.Factory.StartNew(() => innerValid(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Title));
            await System.Threading.Tasks.Task.Factory.StartNew(() => innerValid(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ShowUrl));
            await System.Threading.Tasks.Task.Factory.StartNew(() => innerValid(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.TargetUrl));
            await System.Threading.Tasks.Task.Factory.StartNew(() => innerValid(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProTitle1));
            await System.Threading.Tasks.Task.Factory.StartNew(() => innerValid(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProDesc1));
            await System.Threading.Tasks.Task.Factory.StartNew(() => innerValid(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProH11));
            await System.Threading.Tasks.Task.Factory.StartNew(() => innerValid(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProH12));
            await System.Threading.Tasks.Task.Factory.StartNew(() => innerValid(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProPrice1));
            await System.Threading.Tasks.Task.Factory.StartNew(() => innerValid(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl1));
            await System.Threading.Tasks.Task.Factory.StartNew(() => innerValid(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProTitle2));
            await System.Threading.Tasks.Task.Factory.StartNew(() => innerValid(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProDesc2));
            await System.Threading.Tasks.Task.Factory.StartNew(() => innerValid(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProH21));
            await System.Threading.Tasks.Task.Factory.StartNew(() => innerValid(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProH22));
            await System.Threading.Tasks.Task.Factory.StartNew(() => innerValid(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProPrice2));
            await System.Threading.Tasks.Task.Factory.StartNew(() => innerValid(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl2));
            await System.Threading.Tasks.Task.Factory.StartNew(() => innerValid(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProPicImg1));
            await System.Threading.Tasks.Task.Factory.StartNew(() => innerValid(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProPicImg2));

            await System.Threading.Tasks.Task.WhenAll(taskList);

            return ValidationResultList;
        }

        #endregion

        #region GetConflictValidCommand - 执行冲突检测命令

        /// <summary>
        /// Runs the conflict check for all records under one parent group, bound through the
        /// GroupUUID parameter.
        /// </summary>
        private void GetConflictValidCommands(DbConnection aConn, long ParentUuid)
        {
            try
            {
                // The command is disposed when the block ends, even if running it throws.
                using (DbCommand CmdValid = _Basic.GetConflictValidCommand(aConn, 0))
                {
                    _Basic.SetParameter(CmdValid, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.GroupUUID, ParentUuid);

                    _Basic.ExecuteNonQuery(CmdValid);
                }
            }
            catch (Exception Ex)
            {
                // Errors are logged and not rethrown, so the caller gets no sign that the check
                // failed.
                LogContext.GetLogger().Print.Error(Ex);
            }
        }

        #endregion

        #region GetDefaultTag - 执行写入默认标记命令

        /// <summary>
        /// Runs one default-tag command built for the whole list of indexes in aIndexs.
        /// </summary>
        private void GetDefaultTagCommands(DbConnection aConn, List<long> aIndexs)
        {
            try
            {
                using (DbCommand CmdTag = _Basic.GetDefaultTagCommand(aConn, aIndexs))
                {
                    _Basic.ExecuteNonQuery(CmdTag);
                }
            }
            catch (Exception Ex)
            {
                // As with the conflict check, a failure is only logged.
                LogContext.GetLogger().Print.Error(Ex);
            }
        }

        #endregion

        #region UpdatePause - 批量更新暂停状态

        /// <summary>
        /// Shared state for one batch pause update; Run is called once per chunk of UUIDs, and the
        /// fields carry the outcome and progress from one chunk to the next.
        /// </summary>
        private sealed class UpdatePauseTask
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            /// <summary>
            /// The pause value written to every selected record.
            /// </summary>
            public EPause aData;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Acts as the job's go-on flag: Run sets it to false on any exception, and later Run
            /// calls then return at once.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Columns read by the select and used by ReaderToModel to fill each item.
            /// </summary>
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            /// <summary>
            /// One timestamp shared by all records in the job, so every updated row gets the same
            /// LastUpdateTime.
            /// </summary>
            public DateTime _UpdateTime;
            /// <summary>
            /// Rows finished so far, passed by ref to MyTools.CountIncrement and reported against
            /// _TaskTotalCount.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// Selects the records whose UUID is in taskUuid and updates each one in turn, with one
            /// update command and one tag command reused for every row.
            /// </summary>
            internal void Run(List<long> taskUuid)
            {
                try
                {
                    // Skips the chunk when an earlier chunk has already failed.
                    if (!_TaskResult)
                    {
                        return;
                    }

                    // Skips the chunk when the user has cancelled the command.
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> WhereList = new List<SqlWhere>();
                    // Builds a UUID IN (taskUuid) filter, so only this chunk's rows are read.
                    SqlWhere Where = _Basic.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, taskUuid);
                    WhereList.Add(Where);

                    // The update and tag commands are built with a UUID of 0 and get the real UUID
                    // as a parameter for each row before they run.
                    using (DbCommand CmdSelect = _Basic.GetSelectCommand(_DBHelper.Conn, WhereList, null, null, _SelectColumns))
                    using (DbCommand CmdUpdate = _Basic.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                    using (DbCommand CmdTag = _Basic.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader Reader = _Basic.ExecuteReader(CmdSelect))
                    {
                        // A null reader ends the chunk without marking the job as failed.
                        if (Reader == null)
                        {
                            return;
                        }

                        while (Reader.Read())
                        {
                            // Checked on every row, so a failure or cancel elsewhere stops this
                            // chunk partway; rows already written stay written.
                            if (!_TaskResult)
                            {
                                return;
                            }

                            if (aComm.IsCancel)
                            {
                                return;
                            }

                            MSeniorGoodsCardSlogan Item = new MSeniorGoodsCardSlogan();
                            ReaderToModel(Reader, Item, _SelectColumns);

                            // Only rows still tagged Default are changed to Update; any other tag
                            // is kept as it is.
                            if (Item.Tag == ETagType.Default)
                            {
                                Item.Tag = ETagType.Update;
                            }

                            Item.Pause = aData;
                            Item.LastUpdateTime = _UpdateTime;

                            // Binds the row's UUID to pick the target row, then binds the values
                            // of _UpdateColumns from the modified item.
                            _Basic.SetParameter(CmdUpdate, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, Item.UUID);
                            _Basic.SetParameter(CmdUpdate, Item, _UpdateColumns);
                            _Basic.ExecuteNonQuery(CmdUpdate);

                            // The per-row tag command runs only when EditorConfig.IgnoreTagCheck
                            // is 0.
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                _Basic.SetParameter(CmdTag, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, Item.UUID);
                                _Basic.ExecuteNonQuery(CmdTag);
                            }

                            // Records the row's group for the data type, so the tree edit status
                            // can be updated for that group.
                            _TreeStatus.Add(EDataType.SeniorGoodsCardSlogan, Item.GroupUUID);

                            // Adds one row to the progress count and reports it, for example 3 of
                            // 10 after the third row when the total is 10.
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                        }
                    }
                }
                catch (Exception Ex)
                {
                    LogContext.GetLogger().Print.Error(Ex);
                    // Marks the whole job as failed, so that any later Run call returns at once.
                    _TaskResult = false;
                }
            }
        }

        #endregion

        #region UpdateValue - 批量更新字段值

        private sealed partial class UpdateValueTask
        {
            /// <summary>
            /// Shared state for a batch job that writes one column value to many records, in the
            /// same pattern as UpdatePauseTask.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            /// <summary>
            /// Name of the column to write; the new value comes in aData as a string.
            /// </summary>
            public string aColumn;
            public string aData;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Go-on flag for the job, in the same way as _TaskResult in UpdatePauseTask.
            /// </summary>
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            /// <summary>
            /// Columns the update writes, kept as a list of names instead of an array.
            /// </summary>
            public List<string> _UpdateColumns;
            public LocalStatusModel _ErrorModel;
            public string ValidColumn;
            /// <summary>
            /// One timestamp shared by every record the job updates.
            /// </summary>
            public DateTime _UpdateTime;
            /// <summary>
            /// Progress count of finished rows, reported against _TaskTotalCount.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        #endregion
    }
}
