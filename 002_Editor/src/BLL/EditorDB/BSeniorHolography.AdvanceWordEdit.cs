/*
 * Runs three batch edits (AdvanceInsert, AdvanceDelete, AdvanceCommon) over the
 * JW_SeniorHolography rows of one user's database, all with the same flow; AdvanceCommon also
 * builds a regex from its filter rule. Each method first builds the list of columns a plain update
 * writes, then hands a callback to _DBHelper.GetTaskDataByPage, which calls it with a task value.
 * The callback selects the matching rows, filters them, and revalidates the columns named in the
 * edit model. It then merges the results into the row's LocalStatus JSON and writes the row back,
 * either as a backup insert or as a column update. A shared _TaskResult flag and the command's
 * IsCancel are checked before each callback's work and before each row, progress is reported after
 * every row read, and the groups of written rows are recorded in the tree edit status and, for
 * inserts, the grid index.
 */
namespace Editor.BLL.EditorDB
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.SQLite;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Editor.BLL;
    using Pro.Common;
    using Editor.BLL.Factory;
    using Editor.DalInterface;
    using Editor.DalSQLite;
    using Editor.DalSQLite.Basic;
    using Editor.Domain;
    using Editor.Domain.Common;
    using Editor.Domain.CommEnum;
    using Editor.Domain.Config;
    using Editor.Domain.Error;
    using Editor.Domain.EditorDB;
    using Editor.Domain.SQL;
    using Editor.Domain.SQL.Enum;
    using Editor.Domain.SQL.Model;

    /// <summary>
    /// DB:EditorDB 表名:JW_SeniorHolography (5001)全息编辑
    /// </summary>
    public partial class BSeniorHolography
    {
        #region 批量词更

        /// <summary>
        /// 批量词更
        /// </summary>
        /// <param name="aComm">返回任务执行情况命令</param>
        /// <param name="aData">批量词更模型</param>
        public void AdvanceInsert(TaskCommand aComm, WordInsertEditModel aData)
        {
            // Gates all work: it starts false and only becomes true when a command with a Sender
            // is passed in; the catch below sets it back to false, so after one callback throws,
            // every later callback and row returns at once.
            bool _TaskResult = false;
            // Denominator for every progress report, filled once before paging starts.
            int _TaskTotalCount = 0;
            // Rows read so far, counting both written rows and rows skipped by the filter; e.g.
            // after the 50th row read with a total of 200 the report is (50, 200).
            int _TaskCurrentCount = 0;
            List<string> _UpdateColumns;
            // SuccessCount is incremented only for rows that pass the filter and are written.
            AdvEditResult _EditResult = new AdvEditResult();
            // Built from the user's UUID; the grid index, the tree status and Count all work
            // against the database for this key.
            DBKey _UserKey = DBKey.NewDBKey(aData.UserUUID, null);
            // Grid index entries are added only on the backup path, one per inserted row.
            GridIndexFactory _GridAgent = new GridIndexFactory(aData.LoginPath);
            _GridAgent.SetDB(GetDB(_UserKey));
            // Tree edit status gets the group of every written row, in both backup and update
            // mode.
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aData.LoginPath);
            _TreeStatus.SetDB(GetDB(_UserKey));
            // Taken once, so every row updated in this run gets the same LastUpdateTime.
            DateTime _UpdateTime = DateTime.Now;
            // Columns the non-backup update writes: identity and local status always, the rest
            // chosen by config flags. Example: IgnoreTagCheck 0, EnablePromiseWord 1,
            // EnablePromiseSymbol 0 gives identity, local status, tag, lexeme.
            _UpdateColumns = new List<string>();
            _UpdateColumns.Add(MSeniorHolography.IDENTITY_NAME);
            // Without a command or its Sender the flag stays false, and each callback returns
            // before it reads aComm.IsCancel, which is why the flag check always comes first.
            if (aComm != null && aComm.Sender != null)
            {
                _TaskResult = true;
            }
            if (aData != null)
            {
                // Counted with a null second argument, once for the whole run, not per page.
                _TaskTotalCount = this.Count(_UserKey, null);
            }
            string _StatusColoumn = MSeniorHolography.JW_LocalStatusColumn;
            _UpdateColumns.Add(_StatusColoumn);
            // With the tag check on (0), the tag column is written and the default tag command
            // runs after each update; otherwise the sync time column is written and that command
            // is skipped.
            if (EditorConfig.IgnoreTagCheck == 0)
            {
                _UpdateColumns.Add(MSeniorHolography.JW_TagColumn);
            }
            else
            {
                _UpdateColumns.Add(MSeniorHolography.JW_SyncTimeColumn);
            }
            // Lexeme and connector columns join the update only when their flags in the word
            // factory's config equal exactly 1.
            if (Factory.Word.EditorConfig.EnablePromiseWord == 1)
            {
                _UpdateColumns.Add(MSeniorHolography.LexemeColumn);
            }
            if (Factory.Word.EditorConfig.EnablePromiseSymbol == 1)
            {
                _UpdateColumns.Add(MSeniorHolography.ConnectorColumn);
            }
            // The lambda runs once per task value GetTaskDataByPage passes in; a return inside it
            // ends only that call, so the method keeps paging and each later call stops at the
            // checks below.
            _DBHelper.GetTaskDataByPage(aComm, _UserKey, null,
            (taskUuid) =>
            {
                try
                {
                    // Skip the page after an error or when no usable command was given.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> _WhereList = new List<SqlWhere>();
                    // Selects the rows whose UUID column matches this task value, as a contain
                    // condition joined with And.
                    SqlWhere _SqlWhere = JW_SeniorHolistCommand.GetWhereContain(ESqlConnectionSign.And, MSeniorHolography.JW_UUidColumn, taskUuid);
                    _WhereList.Add(_SqlWhere);
                    DbCommand _Update;
                    // Backup mode writes the full row with an insert; otherwise only the columns
                    // in _UpdateColumns are updated, keyed by EDIT_UUID. The command is built anew
                    // for each page.
                    if (aData.NeedBackup)
                    {
                        _Update = JW_SeniorHolistCommand.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        _Update = JW_SeniorHolistCommand.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }
                    using (DbCommand _SelectCommmand = JW_SeniorHolistCommand.GetSelectCommand(_DBHelper.Conn,
                           _WhereList,
                           null,
                           null,
                           null))
                    {
                        // Built once per page and rerun for each updated row while the tag check
                        // is on.
                        using (DbCommand _TagSelectCommmand = JW_SeniorHolistCommand.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (DbDataReader reader = db.ExecuteReader(_SelectCommmand))
                            {
                                // A null reader lets the page end without work.
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        // Rechecked per row so a cancel or a failure flag takes
                                        // effect in the middle of a page, not only between pages.
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MSeniorHolography _EditModel = new MSeniorHolography();
                                        // Fill a fresh model from the current row; no model is
                                        // reused between rows.
                                        BSeniorHolography.ReaderToModel(reader, _EditModel, null);
                                        // Rejected rows still advance progress but are not
                                        // validated, written or counted as successes.
                                        if (!FilterByPromiseWord(_EditModel, aData))
                                        {
                                            Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            continue;
                                        }
                                        // Backup mode applies add-time defaults and backup fields
                                        // before the insert; update mode only stamps the shared
                                        // update time.
                                        if (aData.NeedBackup)
                                        {
                                            BSeniorHolography.SetAddDefault(_UserKey, _EditModel);
                                            BSeniorHolography.UpdateBak(_EditModel);
                                        }
                                        else
                                        {
                                            _EditModel.LastUpdateTime = _UpdateTime;
                                        }
                                        // Revalidates only the columns named in aData.Coloums;
                                        // each ValidResult becomes a LocalStatusModel carrying its
                                        // column name and error code.
                                        List<ValidResult> _Results = BSeniorHolography.ToValid(_UserKey, _EditModel, aData.Coloums, true);
                                        List<LocalStatusModel> _StatusList = null;
                                        if (_Results != null && _Results.Count > 0)
                                        {
                                            _StatusList = new List<LocalStatusModel>();
                                            foreach (ValidResult item in _Results)
                                            {
                                                LocalStatusModel _Status = new LocalStatusModel();
                                                _Status.ColumnName = item.ColumnName;
                                                _Status.ErrorCode = item.ErrorCode;
                                                _StatusList.Add(_Status);
                                            }
                                        }
                                        // LocalStatus is a JSON list of per-column errors. The
                                        // merge replaces entries for the edited columns and keeps
                                        // the rest: stored A and C, Coloums A and B, new error on
                                        // B gives C and B; with no new error it gives C.
                                        List<LocalStatusModel> _Status_ = Editor.Domain.Common.JsonHelper.Deserialize<List<LocalStatusModel>>(_EditModel.LocalStatus);
                                        if (_StatusList != null && _StatusList.Count > 0)
                                        {
                                            // A row with no stored status simply takes the new
                                            // errors.
                                            if (_Status_ == null)
                                            {
                                                _Status_ = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                _Status_.RemoveAll((e) => { return aData.Coloums.Contains(e.ColumnName); });
                                            }
                                            _Status_.AddRange(_StatusList);
                                        }
                                        else if (_Status_ != null)
                                        {
                                            // No new errors: only the stale entries for the edited
                                            // columns are dropped.
                                            _Status_.RemoveAll((e) => { return aData.Coloums.Contains(e.ColumnName); });
                                        }
                                        // An empty or null list is stored as an empty string,
                                        // never as an empty JSON array.
                                        if (_Status_ != null && _Status_.Count > 0)
                                        {
                                            _EditModel.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(_Status_);
                                        }
                                        else
                                        {
                                            _EditModel.LocalStatus = "";
                                        }
                                        // An untracked row becomes Update once it is edited; any
                                        // other tag is kept as read.
                                        if (_EditModel.Tag == ETagType.UnTracked)
                                        {
                                            _EditModel.Tag = ETagType.Update;
                                        }
                                        if (aData.NeedBackup)
                                        {
                                            // The insert takes every parameter from the model.
                                            JW_SeniorHolistCommand.SetParameter(_Update, _EditModel);
                                            db.ExecuteNonQuery(_Update);
                                        }
                                        else
                                        {
                                            // Update path: bind the row key first, then only the
                                            // listed columns.
                                            db.SetParameter(_Update, MEditDbField.EDIT_UUID, _EditModel.UUID);
                                            JW_SeniorHolistCommand.SetParameter(_Update, _EditModel, _UpdateColumns.ToArray());
                                            db.ExecuteNonQuery(_Update);
                                            //最后一次更新的属性
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                // Runs the default tag command for this UUID after
                                                // the row's update has executed.
                                                db.SetParameter(_TagSelectCommmand, MEditDbField.EDIT_UUID, _EditModel.UUID);
                                                db.ExecuteNonQuery(_TagSelectCommmand);
                                            }
                                        }
                                        if (aData.NeedBackup)
                                        {
                                            // Only inserted rows are added to the grid index,
                                            // under their group and UUID.
                                            _GridAgent.Add(EDataType.JW_SeniorHolography, _EditModel.GroupUUID, _EditModel.UUID);
                                        }
                                        // Every written row marks its group in the tree edit
                                        // status.
                                        _TreeStatus.Add(EDataType.JW_SeniorHolography, _EditModel.GroupUUID);
                                        Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        // Success is counted after progress is reported, so a
                                        // failure on a later row leaves earlier successes counted.
                                        Pro.Common.MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the error and clears the flag; the rest of this page is abandoned and
                    // all later callbacks return immediately.
                    this.Print.Error(ex);
                    _TaskResult = false;
                }
            }
          );
        }

        #endregion

        #region 批量词除

        /// <summary>
        /// 批量词除
        /// </summary>
        /// <param name="aComm">返回任务执行情况命令</param>
        /// <param name="aData">批量词除模型</param>
        public void AdvanceDelete(TaskCommand aComm, WordDeleteEditModel aData)
        {
            // Same setup as AdvanceInsert; the update column list is built once and reused for
            // every row of every page.
            List<string> _UpdateColumns;
            // Shared with the callback: false means no command or an earlier failure, and both
            // stop every later row.
            bool _TaskResult = false;
            int _TaskTotalCount = 0;
            int _TaskCurrentCount = 0;
            AdvEditResult _EditResult = new AdvEditResult();
            DBKey _UserKey = DBKey.NewDBKey(aData.UserUUID, null);
            // Grid index entries here are likewise added only for rows inserted in backup mode.
            GridIndexFactory _GridAgent = new GridIndexFactory(aData.LoginPath);
            _GridAgent.SetDB(GetDB(_UserKey));
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aData.LoginPath);
            _TreeStatus.SetDB(GetDB(_UserKey));
            // One timestamp for the whole run, written into every row in update mode.
            DateTime _UpdateTime = DateTime.Now;
            _UpdateColumns = new List<string>();
            _UpdateColumns.Add(MSeniorHolography.IDENTITY_NAME);
            // A missing command or Sender leaves the flag false, so paging still runs but every
            // callback returns at once.
            if (aComm != null && aComm.Sender != null)
            {
                _TaskResult = true;
            }
            if (aData != null)
            {
                // Total for progress reports, taken before any page is read.
                _TaskTotalCount = this.Count(_UserKey, null);
            }
            string _StatusColoumn = MSeniorHolography.JW_LocalStatusColumn;
            _UpdateColumns.Add(_StatusColoumn);
            // The tag check decides between writing the tag column and writing the sync time
            // column.
            if (EditorConfig.IgnoreTagCheck == 0)
            {
                _UpdateColumns.Add(MSeniorHolography.JW_TagColumn);
            }
            else
            {
                _UpdateColumns.Add(MSeniorHolography.JW_SyncTimeColumn);
            }
            // Promise flags must equal 1 for the lexeme or connector column to be written.
            if (Factory.Word.EditorConfig.EnablePromiseWord == 1)
            {
                _UpdateColumns.Add(MSeniorHolography.LexemeColumn);
            }
            if (Factory.Word.EditorConfig.EnablePromiseSymbol == 1)
            {
                _UpdateColumns.Add(MSeniorHolography.ConnectorColumn);
            }
            // Per-row flow matches AdvanceInsert; the delete model only feeds its own
            // FilterByPromiseWord overload, the revalidated columns and the backup choice.
            _DBHelper.GetTaskDataByPage(aComm, _UserKey, null,
            (taskUuid) =>
            {
                try
                {
                    // Flag first so a null aComm is never read.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> _WhereList = new List<SqlWhere>();
                    // Rows are picked by a contain match of the task value on the UUID column.
                    SqlWhere _SqlWhere = JW_SeniorHolistCommand.GetWhereContain(ESqlConnectionSign.And, MSeniorHolography.JW_UUidColumn, taskUuid);
                    _WhereList.Add(_SqlWhere);
                    DbCommand _Update;
                    // NeedBackup picks between a full-row insert and a column update keyed by
                    // EDIT_UUID.
                    if (aData.NeedBackup)
                    {
                        _Update = JW_SeniorHolistCommand.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        _Update = JW_SeniorHolistCommand.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }
                    using (DbCommand _SelectCommmand = JW_SeniorHolistCommand.GetSelectCommand(_DBHelper.Conn,
                            _WhereList,
                            null,
                            null,
                            null))
                    {
                        // Reused for each updated row of this page when the tag check is on.
                        using (DbCommand _TagSelectCommmand = JW_SeniorHolistCommand.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (DbDataReader reader = db.ExecuteReader(_SelectCommmand))
                            {
                                if (reader != null)
                                {
                                    // Each row is checked for cancel and failure before it is read
                                    // into a model.
                                    while (reader.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MSeniorHolography _EditModel = new MSeniorHolography();
                                        BSeniorHolography.ReaderToModel(reader, _EditModel, null);
                                        // Rows the delete filter rejects only advance progress.
                                        if (!FilterByPromiseWord(_EditModel, aData))
                                        {
                                            Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            continue;
                                        }
                                        // Backup rows get add defaults and backup fields; updated
                                        // rows get the shared update time.
                                        if (aData.NeedBackup)
                                        {
                                            BSeniorHolography.SetAddDefault(_UserKey, _EditModel);
                                            BSeniorHolography.UpdateBak(_EditModel);
                                        }
                                        else
                                        {
                                            _EditModel.LastUpdateTime = _UpdateTime;
                                        }
                                        // Only the edited columns are revalidated; their errors
                                        // become status entries.
                                        List<ValidResult> _Results = BSeniorHolography.ToValid(_UserKey, _EditModel, aData.Coloums, true);
                                        List<LocalStatusModel> _StatusList = null;
                                        if (_Results != null && _Results.Count > 0)
                                        {
                                            _StatusList = new List<LocalStatusModel>();
                                            foreach (ValidResult item in _Results)
                                            {
                                                LocalStatusModel _Status = new LocalStatusModel();
                                                _Status.ColumnName = item.ColumnName;
                                                _Status.ErrorCode = item.ErrorCode;
                                                _StatusList.Add(_Status);
                                            }
                                        }
                                        // Merge as in AdvanceInsert: entries for the edited
                                        // columns are replaced, entries for other columns kept.
                                        List<LocalStatusModel> _Status_ = Editor.Domain.Common.JsonHelper.Deserialize<List<LocalStatusModel>>(_EditModel.LocalStatus);
                                        if (_StatusList != null && _StatusList.Count > 0)
                                        {
                                            if (_Status_ == null)
                                            {
                                                _Status_ = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                // Drop old entries for the edited columns before
                                                // adding the new ones, so no column appears twice.
                                                _Status_.RemoveAll((e) => { return aData.Coloums.Contains(e.ColumnName); });
                                            }
                                            _Status_.AddRange(_StatusList);
                                        }
                                        else if (_Status_ != null)
                                        {
                                            // No new errors: only the edited columns' old entries
                                            // are cleared.
                                            _Status_.RemoveAll((e) => { return aData.Coloums.Contains(e.ColumnName); });
                                        }
                                        // An empty result is stored as an empty string.
                                        if (_Status_ != null && _Status_.Count > 0)
                                        {
                                            _EditModel.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(_Status_);
                                        }
                                        else
                                        {
                                            _EditModel.LocalStatus = "";
                                        }
                                        // An untracked row is retagged Update; other tags stay.
                                        if (_EditModel.Tag == ETagType.UnTracked)
                                        {
                                            _EditModel.Tag = ETagType.Update;
                                        }
                                        // Insert binds the whole model; the update binds only the
                                        // key and the listed columns.
                                        if (aData.NeedBackup)
                                        {
                                            JW_SeniorHolistCommand.SetParameter(_Update, _EditModel);
                                            db.ExecuteNonQuery(_Update);
                                        }
                                        else
                                        {
                                            db.SetParameter(_Update, MEditDbField.EDIT_UUID, _EditModel.UUID);
                                            JW_SeniorHolistCommand.SetParameter(_Update, _EditModel, _UpdateColumns.ToArray());
                                            db.ExecuteNonQuery(_Update);
                                            //最后一次更新的属性
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                // The tag command runs only after a plain update,
                                                // never after a backup insert.
                                                db.SetParameter(_TagSelectCommmand, MEditDbField.EDIT_UUID, _EditModel.UUID);
                                                db.ExecuteNonQuery(_TagSelectCommmand);
                                            }
                                        }
                                        if (aData.NeedBackup)
                                        {
                                            // Inserted rows are indexed under their group and
                                            // UUID.
                                            _GridAgent.Add(EDataType.JW_SeniorHolography, _EditModel.GroupUUID, _EditModel.UUID);
                                        }
                                        // Every written row marks its group in the tree edit
                                        // status.
                                        _TreeStatus.Add(EDataType.JW_SeniorHolography, _EditModel.GroupUUID);
                                        Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        // Counted only after the row has been written.
                                        Pro.Common.MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception ends this page and turns every later callback into an
                    // immediate return.
                    this.Print.Error(ex);
                    _TaskResult = false;
                }
            }
          );
        }

        #endregion

        #region 批量词换

        /// <summary>
        /// 批量词换
        /// </summary>
        /// <param name="aComm">返回任务执行情况命令</param>
        /// <param name="aData">批量词换模型</param>
        public void AdvanceCommon(TaskCommand aComm, WordCommonEditModel aData)
        {
            bool _TaskResult = false;
            int _TaskTotalCount = 0;
            int _TaskCurrentCount = 0;
            AdvEditResult _EditResult = new AdvEditResult();
            // Built once from FilterRule and reused for every row; it goes to the three-argument
            // FilterByPromiseWord, where this method differs from the other two.
            Regex _Regex = CommHelper.SetRegex(aData.FilterRule);
            // The user key selects the database used by the grid index, the tree status and Count.
            DBKey _UserKey = DBKey.NewDBKey(aData.UserUUID, null);
            GridIndexFactory _GridAgent = new GridIndexFactory(aData.LoginPath);
            _GridAgent.SetDB(GetDB(_UserKey));
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aData.LoginPath);
            _TreeStatus.SetDB(GetDB(_UserKey));
            // Shared update time for every row in update mode.
            DateTime _UpdateTime = DateTime.Now;
            // Identity and local status columns are always written; config adds the others.
            List<string> _UpdateColumns = new List<string>();
            _UpdateColumns.Add(MSeniorHolography.IDENTITY_NAME);
            // Without a command or its Sender nothing is edited: the flag stays false.
            if (aComm != null && aComm.Sender != null)
            {
                _TaskResult = true;
            }
            if (aData != null)
            {
                // Total for progress, counted once before paging.
                _TaskTotalCount = this.Count(_UserKey, null);
            }
            string _StatusColoumn = MSeniorHolography.JW_LocalStatusColumn;
            _UpdateColumns.Add(_StatusColoumn);
            // Tag check on writes the tag column and later runs the default tag command; off
            // writes the sync time column instead.
            if (EditorConfig.IgnoreTagCheck == 0)
            {
                _UpdateColumns.Add(MSeniorHolography.JW_TagColumn);
            }
            else
            {
                _UpdateColumns.Add(MSeniorHolography.JW_SyncTimeColumn);
            }
            // Flags must equal 1 to add the lexeme or connector column.
            if (Factory.Word.EditorConfig.EnablePromiseWord == 1)
            {
                _UpdateColumns.Add(MSeniorHolography.LexemeColumn);
            }
            if (Factory.Word.EditorConfig.EnablePromiseSymbol == 1)
            {
                _UpdateColumns.Add(MSeniorHolography.ConnectorColumn);
            }
            // One callback call per task value; a return ends only that call.
            _DBHelper.GetTaskDataByPage(aComm, _UserKey, null,
            (taskUuid) =>
            {
                try
                {
                    // Flag checked before aComm so a null command is never read.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> _WhereList = new List<SqlWhere>();
                    // Contain match of the task value on the UUID column, joined with And.
                    SqlWhere _SqlWhere = JW_SeniorHolistCommand.GetWhereContain(ESqlConnectionSign.And, MSeniorHolography.JW_UUidColumn, taskUuid);
                    _WhereList.Add(_SqlWhere);
                    DbCommand _Update;
                    // Backup inserts the full row; otherwise only the listed columns are updated
                    // by EDIT_UUID.
                    if (aData.NeedBackup)
                    {
                        _Update = JW_SeniorHolistCommand.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        _Update = JW_SeniorHolistCommand.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }
                    using (DbCommand _SelectCommmand = JW_SeniorHolistCommand.GetSelectCommand(_DBHelper.Conn,
                           _WhereList,
                           null,
                           null,
                           null))
                    {
                        // Reused per updated row while the tag check is on.
                        using (DbCommand _TagSelectCommmand = JW_SeniorHolistCommand.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (DbDataReader reader = db.ExecuteReader(_SelectCommmand))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        // Per-row checks let a cancel or failure stop the page
                                        // midway.
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MSeniorHolography _EditModel = new MSeniorHolography();
                                        BSeniorHolography.ReaderToModel(reader, _EditModel, null);
                                        // Rows the regex-based filter rejects only advance
                                        // progress; nothing is written for them.
                                        if (!FilterByPromiseWord(_EditModel, _Regex, aData))
                                        {
                                            Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            continue;
                                        }
                                        // Backup rows get add defaults and backup fields; updated
                                        // rows get the shared time.
                                        if (aData.NeedBackup)
                                        {
                                            BSeniorHolography.SetAddDefault(_UserKey, _EditModel);
                                            BSeniorHolography.UpdateBak(_EditModel);
                                        }
                                        else
                                        {
                                            _EditModel.LastUpdateTime = _UpdateTime;
                                        }
                                        // Revalidate only the edited columns and turn each error
                                        // into a status entry.
                                        List<ValidResult> _Results = BSeniorHolography.ToValid(_UserKey, _EditModel, aData.Coloums, true);
                                        List<LocalStatusModel> _StatusList = null;
                                        if (_Results != null && _Results.Count > 0)
                                        {
                                            _StatusList = new List<LocalStatusModel>();
                                            foreach (ValidResult item in _Results)
                                            {
                                                LocalStatusModel _Status = new LocalStatusModel();
                                                _Status.ColumnName = item.ColumnName;
                                                _Status.ErrorCode = item.ErrorCode;
                                                _StatusList.Add(_Status);
                                            }
                                        }
                                        // Merge keeps status entries for columns outside Coloums
                                        // and replaces those inside it.
                                        List<LocalStatusModel> _Status_ = Editor.Domain.Common.JsonHelper.Deserialize<List<LocalStatusModel>>(_EditModel.LocalStatus);
                                        if (_StatusList != null && _StatusList.Count > 0)
                                        {
                                            if (_Status_ == null)
                                            {
                                                _Status_ = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                // Remove the edited columns' old entries so the new
                                                // errors do not duplicate them.
                                                _Status_.RemoveAll((e) => { return aData.Coloums.Contains(e.ColumnName); });
                                            }
                                            _Status_.AddRange(_StatusList);
                                        }
                                        else if (_Status_ != null)
                                        {
                                            // No new errors: clear only the edited columns' old
                                            // entries.
                                            _Status_.RemoveAll((e) => { return aData.Coloums.Contains(e.ColumnName); });
                                        }
                                        // Non-empty lists are stored as JSON, empty ones as an
                                        // empty string.
                                        if (_Status_ != null && _Status_.Count > 0)
                                        {
                                            _EditModel.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(_Status_);
                                        }
                                        else
                                        {
                                            _EditModel.LocalStatus = "";
                                        }
                                        // Untracked rows become Update; other tags are kept.
                                        if (_EditModel.Tag == ETagType.UnTracked)
                                        {
                                            _EditModel.Tag = ETagType.Update;
                                        }
                                        if (aData.NeedBackup)
                                        {
                                            // Insert binds every field of the model.
                                            JW_SeniorHolistCommand.SetParameter(_Update, _EditModel);
                                            db.ExecuteNonQuery(_Update);
                                        }
                                        else
                                        {
                                            // Bind the key, then only the listed columns, so
                                            // unlisted columns keep their stored values.
                                            db.SetParameter(_Update, MEditDbField.EDIT_UUID, _EditModel.UUID);
                                            JW_SeniorHolistCommand.SetParameter(_Update, _EditModel, _UpdateColumns.ToArray());
                                            db.ExecuteNonQuery(_Update);
                                            //最后一次更新的属性
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                // Default tag command for this UUID, only on the
                                                // update path and only with the tag check on.
                                                db.SetParameter(_TagSelectCommmand, MEditDbField.EDIT_UUID, _EditModel.UUID);
                                                db.ExecuteNonQuery(_TagSelectCommmand);
                                            }
                                        }
                                        if (aData.NeedBackup)
                                        {
                                            // Only inserted rows enter the grid index.
                                            _GridAgent.Add(EDataType.JW_SeniorHolography, _EditModel.GroupUUID, _EditModel.UUID);
                                        }
                                        // Every written row marks its group in the tree edit
                                        // status.
                                        _TreeStatus.Add(EDataType.JW_SeniorHolography, _EditModel.GroupUUID);
                                        Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        // Success counted only for written rows.
                                        Pro.Common.MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the error and clears the flag, so later rows and callbacks return at
                    // once.
                    this.Print.Error(ex);
                    _TaskResult = false;
                }
            }
          );
        }

        #endregion
    }
}
