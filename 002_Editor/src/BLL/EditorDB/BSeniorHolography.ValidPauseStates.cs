/*
 * Holds the per-task state classes that BSeniorHolography uses for its record operations:
 * per-column validation, the conflict check for a group, resetting default tags, setting the pause
 * value, and overwriting one text column. Each class carries its inputs, such as connection,
 * command, selected and updated columns, counters and flags, as public fields that must be set
 * before its method runs. The pause and column-value methods take a list of record uuids and
 * select those rows. They rewrite each row through one update command that is reused for every
 * row, record the row's group in the tree status and report progress. Exceptions are logged and
 * not rethrown; the batch methods also clear _TaskResult, so any later call on the same instance
 * returns at once.
 */
using Editor.Bll.Validate.Template;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHolography
    {
        private sealed partial class ValidateColumnState
        {
            /// <summary>
            /// Checks one named column of aItem with SeniorHolographyValidate and adds any error to
            /// the shared ValidationResultList. Calls are linked through needBreak: in
            /// stop-on-first-error mode, the first error makes every later call return without
            /// validating.
            /// </summary>
            internal void ValidateColumn(string column)
            {
                try
                {
                    // Skips the work if an earlier column already failed while aValidAll is false.
                    if (this.needBreak)
                        return;
                    Editor.Domain.Error.ValidResult validResult = (Editor.Domain.Error.ValidResult)null;
                    // A null column leaves validResult null, so nothing is recorded and
                    // column.ToString() below is never reached.
                    if (column != null)
                    {
                        string index1;
                        if ((index1 = column) != null)
                        {
                            // Each branch passes that column's current value, for example "Price"
                            // passes the Price property. A name outside these eleven leaves
                            // validResult null, and the column is treated as valid.
                            if (index1 == "Title")
                                validResult = SeniorHolographyValidate.Validate(this.aKey, (object)((JW_SeniorHolography)this.aItem).Title, column);
                            else if (index1 == "DescText")
                                validResult = SeniorHolographyValidate.Validate(this.aKey, (object)((JW_SeniorHolography)this.aItem).DescText, column);
                            else if (index1 == "ShowUrl")
                                validResult = SeniorHolographyValidate.Validate(this.aKey, (object)((JW_SeniorHolography)this.aItem).ShowUrl, column);
                            else if (index1 == "TargetUrl")
                                validResult = SeniorHolographyValidate.Validate(this.aKey, (object)((JW_SeniorHolography)this.aItem).TargetUrl, column);
                            else if (index1 == "PicImg")
                                validResult = SeniorHolographyValidate.Validate(this.aKey, (object)((JW_SeniorHolography)this.aItem).PicImg, column);
                            else if (index1 == "Price")
                                validResult = SeniorHolographyValidate.Validate(this.aKey, (object)((JW_SeniorHolography)this.aItem).Price, column);
                            else if (index1 == "Attribute2")
                                validResult = SeniorHolographyValidate.Validate(this.aKey, (object)((JW_SeniorHolography)this.aItem).Attribute2, column);
                            else if (index1 == "Text2")
                                validResult = SeniorHolographyValidate.Validate(this.aKey, (object)((JW_SeniorHolography)this.aItem).Text2, column);
                            else if (index1 == "Attribute3")
                                validResult = SeniorHolographyValidate.Validate(this.aKey, (object)((JW_SeniorHolography)this.aItem).Attribute3, column);
                            else if (index1 == "Text3")
                                validResult = SeniorHolographyValidate.Validate(this.aKey, (object)((JW_SeniorHolography)this.aItem).Text3, column);
                            else if (index1 == "ProUrl")
                                validResult = SeniorHolographyValidate.Validate(this.aKey, (object)((JW_SeniorHolography)this.aItem).ProUrl, column);
                        }
                    }
                    // Checked again after validating because the lock below shows that calls can
                    // overlap. A result found after another call has already stopped the run is
                    // dropped.
                    if (this.needBreak)
                        return;
                    if (validResult != null && validResult.IsError)
                    {
                        // Stamps the error with the record uuid and column name so the caller can
                        // tell which row and field it belongs to.
                        validResult.UUID = ((JW_SeniorHolography)this.aItem).UUID;
                        validResult.ColumnName = column.ToString();
                        // The list is shared by every call, so adds are serialized on the list
                        // itself.
                        lock (this.ValidationResultList)
                            this.ValidationResultList.Add(validResult);
                        // With aValidAll set, errors keep being collected for every column.
                        // Otherwise this first error sets needBreak and ends the run for the calls
                        // that follow.
                        if (this.aValidAll)
                            return;
                        this.needBreak = true;
                    }
                }
                catch (Exception ex)
                {
                    // A validator exception is only logged. That column adds no result and does
                    // not set needBreak.
                    App.Logging.LogContext.GetLogger().Print.Error((object)ex);
                }
            }
        }

        /// <summary>
        /// Runs the conflict-check command for one group through aConn, which must be assigned
        /// first.
        /// </summary>
        private sealed class ConflictValidState
        {
            public DbConnection aConn;

            /// <summary>
            /// ParentUuid is bound as the GroupUUID parameter. Failures are logged only, and no
            /// status flag reports them to the caller.
            /// </summary>
            internal void SetConflictValid(long ParentUuid)
            {
                try
                {
                    // The command is built with a placeholder key of 0. The group uuid is then
                    // bound through the GroupUUID parameter before it runs.
                    using (DbCommand conflictValidCommand = dal.GetConflictValidCommand(this.aConn, 0L))
                    {
                        dal.SetParameter(conflictValidCommand, nameof(JW_SeniorHolography.GroupUUID), (object)ParentUuid);
                        dal.ExecuteNonQuery(conflictValidCommand);
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error((object)ex);
                }
            }
        }

        /// <summary>
        /// Runs the default-tag command once, built from the aIndexs list on aConn; both fields
        /// must be set before the call.
        /// </summary>
        private sealed class DefaultTagState
        {
            public DbConnection aConn;
            public List<long> aIndexs;

            internal void SetDefaultTag(List<long> taskUuid)
            {
                try
                {
                    // The command is built from aIndexs, and it is disposed right after it runs.
                    using (DbCommand defaultTagCommand = dal.GetDefaultTagCommand(this.aConn, this.aIndexs))
                        dal.ExecuteNonQuery(defaultTagCommand);
                }
                catch (Exception ex)
                {
                    // Errors are logged and swallowed, so the caller cannot tell whether the tags
                    // were reset.
                    App.Logging.LogContext.GetLogger().Print.Error((object)ex);
                }
            }
        }

        /// <summary>
        /// Sets the pause value aData on a batch of records and writes each one back, with tag
        /// handling, tree status and progress updates.
        /// </summary>
        private sealed class PauseState
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public EPause aData;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public DateTime _UpdateTime;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// Selects the rows whose UUID is in taskUuid and updates them one at a time. The
            /// counters and _TaskResult persist across calls, so one instance can be run over
            /// several uuid batches.
            /// </summary>
            internal void UpdatePause(List<long> taskUuid)
            {
                try
                {
                    // _TaskResult is false once an earlier batch has thrown, so the remaining
                    // batches are skipped.
                    if (!this._TaskResult)
                        return;
                    if (this.aComm.IsCancel)
                        return;
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    // Builds an UUID IN (taskUuid) filter, joined with AND, for the select.
                    SqlWhere whereContain = dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorHolography.UUID), taskUuid);
                    wheres.Add(whereContain);
                    using (DbCommand selectCommand = dal.GetSelectCommand(this._DBHelper.Conn, wheres, (List<SqlSort>)null, (List<SqlGroup>)null, this._SelectColumns))
                    {
                        // The update and default-tag commands are created once with key 0, and the
                        // UUID parameter is rebound for each row. This avoids building a command
                        // per record.
                        using (DbCommand updateCommand = dal.GetUpdateCommand(this._DBHelper.Conn, 0L, this._UpdateColumns))
                        {
                            using (DbCommand defaultTagCommand = dal.GetDefaultTagCommand(this._DBHelper.Conn, 0L))
                            {
                                using (DbDataReader dataReader = dal.ExecuteReader(selectCommand))
                                {
                                    if (dataReader != null)
                                    {
                                        while (dataReader.Read())
                                        {
                                            // Checked on every row, so a failure or a cancel stops
                                            // mid-batch. Rows already written stay written.
                                            if (!this._TaskResult)
                                                break;
                                            if (this.aComm.IsCancel)
                                                break;
                                            MSeniorHolography seniorHolography = new MSeniorHolography();
                                            BSeniorHolography.ReaderToModel(dataReader, seniorHolography, this._SelectColumns);
                                            // Only a Default tag is changed to Update, which marks
                                            // an unchanged record as modified. Any other tag is
                                            // kept as it is.
                                            if (((JW_SeniorHolography)seniorHolography).Tag == ETagType.Default)
                                                ((JW_SeniorHolography)seniorHolography).Tag = ETagType.Update;
                                            ((JW_SeniorHolography)seniorHolography).Pause = this.aData;
                                            ((JW_SeniorHolography)seniorHolography).LastUpdateTime = this._UpdateTime;
                                            // The uuid is bound first, and then the values for
                                            // _UpdateColumns, so the command targets this row with
                                            // its new values.
                                            dal.SetParameter(updateCommand, nameof(JW_SeniorHolography.UUID), (object)((JW_SeniorHolography)seniorHolography).UUID);
                                            dal.SetParameter(updateCommand, (JW_SeniorHolography)seniorHolography, this._UpdateColumns);
                                            dal.ExecuteNonQuery(updateCommand);
                                            // When IgnoreTagCheck is 0, the default-tag command
                                            // also runs for this uuid after the update.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                dal.SetParameter(defaultTagCommand, nameof(JW_SeniorHolography.UUID), (object)((JW_SeniorHolography)seniorHolography).UUID);
                                                dal.ExecuteNonQuery(defaultTagCommand);
                                            }
                                            // Records the row's group so the tree view can refresh
                                            // the status of that group.
                                            this._TreeStatus.Add(EDataType.SeniorHolography, ((JW_SeniorHolography)seniorHolography).GroupUUID);
                                            // The shared counter is incremented by reference, and
                                            // progress is reported as current over total, for
                                            // example 3 of 10 after the third row.
                                            MyTools.CountIncrement(ref this._TaskCurrentCount);
                                            this.aComm.ReportValue((double)this._TaskCurrentCount, (double)this._TaskTotalCount, (object)null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the error and clears _TaskResult so later batches on this instance
                    // return at once.
                    App.Logging.LogContext.GetLogger().Print.Error((object)ex);
                    this._TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Writes aData into the column named aColumn for a batch of records. It also adds or
        /// clears this column's entry in each record's LocalStatus JSON list.
        /// </summary>
        private sealed class ColumnValueState
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public string aColumn;
            public string aData;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public List<string> _UpdateColumns;
            public LocalStatusModel _ErrorModel;
            public string ValidColumn;
            public DateTime _UpdateTime;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// The two predicates are created on first use and cached on the instance, so each row
            /// reuses them.
            /// </summary>
            public Predicate<LocalStatusModel> errorColumnMatch;
            public Predicate<LocalStatusModel> validColumnMatch;

            /// <summary>
            /// Follows the same select, reuse and update loop as UpdatePause. Before the new value
            /// is set, each row's LocalStatus list is rewritten.
            /// </summary>
            internal void UpdateColumnValue(List<long> taskUuid)
            {
                try
                {
                    if (!this._TaskResult)
                        return;
                    if (this.aComm.IsCancel)
                        return;
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere whereContain = dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorHolography.UUID), taskUuid);
                    wheres.Add(whereContain);
                    using (DbCommand selectCommand = dal.GetSelectCommand(this._DBHelper.Conn, wheres, (List<SqlSort>)null, (List<SqlGroup>)null, this._SelectColumns))
                    {
                        using (DbCommand updateCommand = dal.GetUpdateCommand(this._DBHelper.Conn, 0L, this._UpdateColumns.ToArray()))
                        {
                            using (DbCommand defaultTagCommand = dal.GetDefaultTagCommand(this._DBHelper.Conn, 0L))
                            {
                                using (DbDataReader dataReader = dal.ExecuteReader(selectCommand))
                                {
                                    if (dataReader != null)
                                    {
                                        while (dataReader.Read())
                                        {
                                            if (!this._TaskResult)
                                                break;
                                            if (this.aComm.IsCancel)
                                                break;
                                            MSeniorHolography seniorHolography = new MSeniorHolography();
                                            BSeniorHolography.ReaderToModel(dataReader, seniorHolography, this._SelectColumns);
                                            // LocalStatus holds a JSON list of per-column status
                                            // entries. It can deserialize to null when the stored
                                            // text is empty.
                                            List<LocalStatusModel> localStatusModelList = JsonHelper.Deserialize<List<LocalStatusModel>>(((JW_SeniorHolography)seniorHolography).LocalStatus);
                                            // With an error model, old entries for ValidColumn are
                                            // removed and _ErrorModel is added, so this path
                                            // leaves at most one entry for that column. Without
                                            // one, only the entries for ValidColumn are removed.
                                            // For example, [Title, Price] with ValidColumn "Price"
                                            // and no error model becomes [Title].
                                            if (this._ErrorModel != null)
                                            {
                                                if (localStatusModelList == null)
                                                    localStatusModelList = new List<LocalStatusModel>();
                                                else
                                                    localStatusModelList.RemoveAll(this.errorColumnMatch ?? (this.errorColumnMatch = new Predicate<LocalStatusModel>(IsErrorColumn)));
                                                localStatusModelList.Add(this._ErrorModel);
                                            }
                                            else if (localStatusModelList != null)
                                                localStatusModelList.RemoveAll(this.validColumnMatch ?? (this.validColumnMatch = new Predicate<LocalStatusModel>(IsValidColumn)));
                                            // An empty or missing list is stored as an empty
                                            // string rather than "[]".
                                            if (localStatusModelList == null || localStatusModelList.Count == 0)
                                                ((JW_SeniorHolography)seniorHolography).LocalStatus = "";
                                            else
                                                ((JW_SeniorHolography)seniorHolography).LocalStatus = JsonHelper.SerializeObject((object)localStatusModelList);
                                            // As in UpdatePause, only a Default tag becomes
                                            // Update.
                                            if (((JW_SeniorHolography)seniorHolography).Tag == ETagType.Default)
                                                ((JW_SeniorHolography)seniorHolography).Tag = ETagType.Update;
                                            // An aColumn outside these eleven names changes no
                                            // field. The row is still written with its new
                                            // LocalStatus, tag and LastUpdateTime.
                                            if (this.aColumn != null)
                                            {
                                                string aColumn;
                                                if ((aColumn = this.aColumn) != null)
                                                {
                                                    if (aColumn == "Title")
                                                        ((JW_SeniorHolography)seniorHolography).Title = this.aData;
                                                    else if (aColumn == "DescText")
                                                        ((JW_SeniorHolography)seniorHolography).DescText = this.aData;
                                                    else if (aColumn == "TargetUrl")
                                                        ((JW_SeniorHolography)seniorHolography).TargetUrl = this.aData;
                                                    else if (aColumn == "ShowUrl")
                                                        ((JW_SeniorHolography)seniorHolography).ShowUrl = this.aData;
                                                    else if (aColumn == "PicImg")
                                                        ((JW_SeniorHolography)seniorHolography).PicImg = this.aData;
                                                    else if (aColumn == "Price")
                                                        ((JW_SeniorHolography)seniorHolography).Price = this.aData;
                                                    else if (aColumn == "Attribute2")
                                                        ((JW_SeniorHolography)seniorHolography).Attribute2 = this.aData;
                                                    else if (aColumn == "Text2")
                                                        ((JW_SeniorHolography)seniorHolography).Text2 = this.aData;
                                                    else if (aColumn == "Attribute3")
                                                        ((JW_SeniorHolography)seniorHolography).Attribute3 = this.aData;
                                                    else if (aColumn == "Text3")
                                                        ((JW_SeniorHolography)seniorHolography).Text3 = this.aData;
                                                    else if (aColumn == "ProUrl")
                                                        ((JW_SeniorHolography)seniorHolography).ProUrl = this.aData;
                                                }
                                            }
                                            ((JW_SeniorHolography)seniorHolography).LastUpdateTime = this._UpdateTime;
                                            dal.SetParameter(updateCommand, nameof(JW_SeniorHolography.UUID), (object)((JW_SeniorHolography)seniorHolography).UUID);
                                            // The values are taken from the same _UpdateColumns
                                            // list the update command was built with, so the
                                            // parameters line up with the SET columns.
                                            dal.SetParameter(updateCommand, (JW_SeniorHolography)seniorHolography, this._UpdateColumns.ToArray());
                                            dal.ExecuteNonQuery(updateCommand);
                                            // When IgnoreTagCheck is 0, the default-tag command
                                            // also runs for this record.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                dal.SetParameter(defaultTagCommand, nameof(JW_SeniorHolography.UUID), (object)((JW_SeniorHolography)seniorHolography).UUID);
                                                dal.ExecuteNonQuery(defaultTagCommand);
                                            }
                                            // Records the group for the tree status and reports
                                            // progress in the same way as UpdatePause.
                                            this._TreeStatus.Add(EDataType.SeniorHolography, ((JW_SeniorHolography)seniorHolography).GroupUUID);
                                            MyTools.CountIncrement(ref this._TaskCurrentCount);
                                            this.aComm.ReportValue((double)this._TaskCurrentCount, (double)this._TaskTotalCount, (object)null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception ends the batch and clears _TaskResult, so later calls return
                    // early.
                    App.Logging.LogContext.GetLogger().Print.Error((object)ex);
                    this._TaskResult = false;
                }
            }

            /// <summary>
            /// Matches entries whose ColumnName equals ValidColumn. It is used to drop the old
            /// entry before _ErrorModel is added.
            /// </summary>
            internal bool IsErrorColumn(LocalStatusModel e) => e.ColumnName == this.ValidColumn;

            /// <summary>
            /// Uses the same test as IsErrorColumn, and it is used when the column has become valid
            /// and its entry is cleared.
            /// </summary>
            internal bool IsValidColumn(LocalStatusModel e) => e.ColumnName == this.ValidColumn;
        }

        private sealed partial class DefaultValueState
        {
            /// <summary>
            /// aCommand is the task whose cancel flag and progress reporting the operation uses.
            /// </summary>
            public TaskCommand aCommand;
            public DBHelper _DBHelper;
            /// <summary>
            /// aKey identifies the database the operation works on.
            /// </summary>
            public Editor.Domain.Common.DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Same role as in the other batch states: once false, the work should stop.
            /// </summary>
            public bool _TaskResult;
            public SqlColumn[] _SelectColumn;
            public string[] _UpdateColumn;
            /// <summary>
            /// _DefaultUrl and _Para are inputs for the default-value operation, and _ValidColumns
            /// lists the columns it checks.
            /// </summary>
            public string _DefaultUrl;
            public List<string> _ValidColumns;
            public string _Para;
            /// <summary>
            /// Progress counters, read as current over total when progress is reported.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
            /// <summary>
            /// Cached predicates for LocalStatus entries, in the same pattern as ColumnValueState.
            /// </summary>
            public Predicate<LocalStatusModel> errorColumnMatch;
            public Predicate<LocalStatusModel> validColumnMatch;
        }
    }
}
