/*
 * Applies three kinds of bulk edit to the SeniorIndustryAdvancedStyle rows whose UUIDs are in one
 * batch. Each row is read into an MSeniorIndustryAdvancedStyle and changed by a per-row edit
 * function. Each task method follows the same path: select by the UUID list, skip rows the edit
 * function rejects, merge fresh validation errors for the edited columns into the row's
 * LocalStatus JSON, turn an Update tag into HasBackUp, save, and mark the row's group in the tree
 * status. The progress counter, the success count and the ref result flag are shared with the
 * caller. A false flag or a cancelled command stops the loop, and any exception is logged and
 * clears the flag.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.DalInterface;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System.Data.SqlClient;
using System.Data.SQLite;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Editor.BLL.Factory;
using Pro.Common;
namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIndustryAdvancedStyle
    {
        /// <summary>
        /// Pad edit for one batch of UUIDs. Unlike the other two tasks it has two save modes,
        /// chosen by aData.NeedBackup. When true, each accepted row is inserted as a new record
        /// after SetAddDefault and UpdateBak, then registered with _GridAgent. When false, the row
        /// is updated in place on the columns in _UpdateColumns, and the default-tag command also
        /// runs unless IgnoreTagCheck is set.
        /// </summary>
        private static void SetPadTask(List<string> _UpdateColumns, ref int _TaskCurrentCount, int _TaskTotalCount, DateTime _UpdateTime, ref bool _TaskResult, TaskCommand aComm, DBHelper _DBHelper, PhoneEditModel aData, DBKey aKey, TreeEditStatusFactory _TreeStatus, GridIndexFactory _GridAgent, AdvEditResult _EditResult, List<long> taskUuid)
        {
            try
            {
                // Checked before any database work, so a batch started after an earlier failure or
                // a cancel does nothing. _TaskResult is read through the ref, so this check sees
                // the caller's current value.
                if (!_TaskResult) { return; }
                if (aComm.IsCancel == true) { return; }
                var wheres = new List<SqlWhere>();
                // The only filter is that UUID is contained in taskUuid, so the batch list alone
                // decides which rows are touched.
                var w = _Dal.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", taskUuid);
                wheres.Add(w);

                DbCommand insertCommand;
                // The save command is built once before the loop, and only its parameters change
                // per row. With backup it is an insert that writes a whole row. Without backup it
                // is an update limited to the columns in _UpdateColumns.
                if (aData.NeedBackup == true)
                {
                    insertCommand = _Dal.GetInsertCommand(_DBHelper.Conn);
                }
                else
                {
                    insertCommand = _Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                }

                #region 查數據
                using (var selectCommand = _Dal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, null))
                {
                    #region 備用一個tag的修改
                    using (var defulatTagCommand = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    #endregion
                    {
                        using (var reader = _Dal.ExecuteReader(selectCommand))
                        {
                            // A null reader means no row of this batch is processed and no
                            // progress is reported for it.
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    // Rechecked for every row, so a failure flagged through the
                                    // ref flag or a cancel stops the batch midway. Returning
                                    // leaves the using blocks, which disposes the reader and the
                                    // commands they hold. Rows already written stay written.
                                    if (_TaskResult == false) { return; }
                                    if (aComm.IsCancel == true) { return; }
                                    var m = new MSeniorIndustryAdvancedStyle();//表實體
                                    ReaderToModel(reader, m, null);//顯示的數據
                                    // SetPadFun applies aData to m in memory; a false result means
                                    // this row is neither validated nor saved.
                                    bool isReplaceV = SetPadFun(m, aData);

                                    if (isReplaceV == false)
                                    {
                                        // Rejected rows still advance the progress count, so the
                                        // reported value can reach _TaskTotalCount, but they are
                                        // not added to SuccessCount.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        continue;
                                    }

                                    if (aData.NeedBackup == true)
                                    {
                                        // LocalStatus is kept aside and put back around
                                        // SetAddDefault and UpdateBak, so the validation merge
                                        // below works on the source row's status even if those
                                        // calls change it.
                                        var localStatus = m.LocalStatus;
                                        SetAddDefault(aKey, m);
                                        UpdateBak(m);
                                        m.LocalStatus = localStatus;
                                    }
                                    else
                                    {
                                        // Only the in-place update stamps LastUpdateTime, and
                                        // every row in the batch gets the same _UpdateTime.
                                        m.LastUpdateTime = _UpdateTime;
                                    }
                                    #region 校驗
                                    //全部重新校驗，，不然帳本的驗證狀態無法統計
                                    //0.98.2.0150合併下面的JSON數據
                                    var rss = ToValid(aKey, m, aData.Coloums, true);
                                    // Each ToValid result becomes a LocalStatusModel holding just
                                    // the column name and error code. jsonVs stays null when there
                                    // are no errors.
                                    List<LocalStatusModel> jsonVs = null;
                                    if (rss != null && rss.Count > 0)
                                    {
                                        jsonVs = new List<LocalStatusModel>();
                                        foreach (var r in rss)
                                        {
                                            LocalStatusModel l = new LocalStatusModel();
                                            l.ColumnName = r.ColumnName;
                                            l.ErrorCode = r.ErrorCode;
                                            jsonVs.Add(l);
                                        }
                                    }
                                    // Merge rule: any stored entry whose column is in
                                    // aData.Coloums is dropped, then the fresh errors are
                                    // appended, so entries for other columns survive. Example:
                                    // with Coloums [A,B], stored [{A,1},{C,2}] and fresh [{B,3}],
                                    // the result is [{C,2},{B,3}]; with no fresh errors it is
                                    // [{C,2}].
                                    var jsonV1 = JsonHelper.Deserialize<List<LocalStatusModel>>(m.LocalStatus);
                                    if (jsonVs != null && jsonVs.Count > 0)
                                    {
                                        if (jsonV1 == null)
                                        {
                                            jsonV1 = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            jsonV1.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        //獲取新的JSON列表
                                        jsonV1.AddRange(jsonVs);//再添加
                                    }
                                    else
                                    {
                                        if (jsonV1 != null)
                                        {
                                            jsonV1.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                    }
                                    // When no entries remain, an empty string is stored rather
                                    // than an empty JSON array.
                                    if (jsonV1 == null || jsonV1.Count == 0)
                                    {
                                        m.LocalStatus = "";
                                    }
                                    else
                                    {
                                        m.LocalStatus = JsonHelper.SerializeObject(jsonV1);
                                    }

                                    // A row tagged Update is re-tagged HasBackUp; any other tag is
                                    // left unchanged.
                                    if (m.Tag == Editor.Domain.CommEnum.ETagType.Update)
                                    {
                                        m.Tag = Editor.Domain.CommEnum.ETagType.HasBackUp;
                                    }
                                    #endregion
                                    #region 保存

                                    if (aData.NeedBackup == true)
                                    {
                                        // Backup path: every field of m is bound and a new row is
                                        // inserted. The default-tag command is not run on this
                                        // path.
                                        _Dal.SetParameter(insertCommand, m);

                                        _Dal.ExecuteNonQuery(insertCommand);
                                    }
                                    else
                                    {
                                        // The UUID key and the edited columns are bound on the
                                        // reused command, overwriting the previous row's values
                                        // before it executes.
                                        _Dal.SetParameter(insertCommand, "UUID", m.UUID);
                                        _Dal.SetParameter(insertCommand, m, _UpdateColumns.ToArray());
                                        _Dal.ExecuteNonQuery(insertCommand);

                                        //修改標識
                                        if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            // Runs for each updated row, keyed by its UUID, but
                                            // only while EditorConfig.IgnoreTagCheck is 0.
                                            _Dal.SetParameter(defulatTagCommand, "UUID", m.UUID);
                                            _Dal.ExecuteNonQuery(defulatTagCommand);
                                        }
                                    }

                                    if (aData.NeedBackup == true)
                                    {
                                        // Only inserted rows are registered with _GridAgent, keyed
                                        // by data type, group and UUID.
                                        _GridAgent.Add(Editor.Domain.CommEnum.EDataType.SeniorIndustryAdvancedStyle, m.GroupUUID, m.UUID);
                                    }
                                    // Add is called once per saved row, so a group holding several
                                    // edited rows is added repeatedly.
                                    _TreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorIndustryAdvancedStyle, m.GroupUUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    // SuccessCount counts saved rows only. With 10 rows read and 3
                                    // rejected, it rises by 7 while _TaskCurrentCount rises by 10.
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);

                                    #endregion
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure, including one partway through the loop, is logged and sets the
                // caller's flag to false, so later checks stop further work. Rows written before
                // the failure are not undone here.
                PubConstant.LogFacade.Print.Error(ex);
                _TaskResult = false;
            }
        }

        /// <summary>
        /// Phone edit for one batch. It uses the same select, validate and merge steps as the pad
        /// task, but always updates rows in place through a command limited to _UpdateColumns, with
        /// no backup insert and no grid registration.
        /// </summary>
        private static void PhoneEditTask(List<string> _UpdateColumns, ref int _TaskCurrentCount, int _TaskTotalCount, DateTime _UpdateTime, ref bool _TaskResult, TaskCommand aComm, DBHelper _DBHelper, PhoneEditModel aData, DBKey aKey, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult, List<long> taskUuid)
        {
            try
            {
                if (!_TaskResult) { return; }
                if (aComm.IsCancel == true) { return; }
                var wheres = new List<SqlWhere>();
                var w = _Dal.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", taskUuid);
                wheres.Add(w);

                #region 查數據
                // Both commands are created once for the batch and disposed with it; for each row
                // only their parameters change.
                using (var selectCommand = _Dal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, null))
                using (var updateCommand = _Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                {
                    #region 備用一個tag的修改
                    using (var defulatTagCommand = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    #endregion
                    {
                        using (var reader = _Dal.ExecuteReader(selectCommand))
                        {
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    // Checked per row so that a cancel or a failure reported
                                    // through the ref flag ends the batch without saving further
                                    // rows.
                                    if (_TaskResult == false) { return; }
                                    if (aComm.IsCancel == true) { return; }
                                    var m = new MSeniorIndustryAdvancedStyle();//表實體
                                    ReaderToModel(reader, m, null);//顯示的數據
                                    // PhoneEditFun applies aData to m; a false result skips
                                    // validation and saving for this row.
                                    bool isReplaceV = PhoneEditFun(m, aData);

                                    if (isReplaceV == false)
                                    {
                                        // Rejected rows advance progress but not SuccessCount.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        continue;
                                    }
                                    #region 校驗
                                    //全部重新校驗，，不然帳本的驗證狀態無法統計
                                    //0.98.2.0150合併下面的JSON數據
                                    var rss = ToValid(aKey, m, aData.Coloums, true);
                                    // Each ToValid error becomes a LocalStatusModel holding the
                                    // column name and error code.
                                    List<LocalStatusModel> jsonVs = null;
                                    if (rss != null && rss.Count > 0)
                                    {
                                        jsonVs = new List<LocalStatusModel>();
                                        foreach (var r in rss)
                                        {
                                            LocalStatusModel l = new LocalStatusModel();
                                            l.ColumnName = r.ColumnName;
                                            l.ErrorCode = r.ErrorCode;
                                            jsonVs.Add(l);
                                        }
                                    }
                                    // Same merge as the pad task: stored entries for columns in
                                    // aData.Coloums are replaced by the fresh errors, and entries
                                    // for other columns are kept.
                                    var jsonV1 = JsonHelper.Deserialize<List<LocalStatusModel>>(m.LocalStatus);
                                    if (jsonVs != null && jsonVs.Count > 0)
                                    {
                                        if (jsonV1 == null)
                                        {
                                            jsonV1 = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            jsonV1.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        //獲取新的JSON列表
                                        jsonV1.AddRange(jsonVs);//再添加
                                    }
                                    else
                                    {
                                        if (jsonV1 != null)
                                        {
                                            jsonV1.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                    }
                                    if (jsonV1 == null || jsonV1.Count == 0)
                                    {
                                        // An empty merged list is saved as an empty string.
                                        m.LocalStatus = "";
                                    }
                                    else
                                    {
                                        m.LocalStatus = JsonHelper.SerializeObject(jsonV1);
                                    }

                                    if (m.Tag == Editor.Domain.CommEnum.ETagType.Update)
                                    {
                                        m.Tag = Editor.Domain.CommEnum.ETagType.HasBackUp;
                                    }
                                    #endregion
                                    #region 保存

                                    // Every row saved in this batch gets the same _UpdateTime.
                                    m.LastUpdateTime = _UpdateTime;
                                    // Key and edited columns are rebound on the shared command for
                                    // this row before it executes.
                                    _Dal.SetParameter(updateCommand, "UUID", m.UUID);
                                    _Dal.SetParameter(updateCommand, m, _UpdateColumns.ToArray());
                                    _Dal.ExecuteNonQuery(updateCommand);

                                    //修改標識
                                    if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        // The default-tag command runs for this UUID only while
                                        // IgnoreTagCheck is 0.
                                        _Dal.SetParameter(defulatTagCommand, "UUID", m.UUID);
                                        _Dal.ExecuteNonQuery(defulatTagCommand);
                                    }

                                    // Marks the row's group in the tree status once per saved row.
                                    _TreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorIndustryAdvancedStyle, m.GroupUUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);

                                    #endregion
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Logs the error and clears the caller's flag; rows saved before the failure
                // remain.
                PubConstant.LogFacade.Print.Error(ex);
                _TaskResult = false;
            }
        }

        /// <summary>
        /// Image edit for one batch. It mirrors PhoneEditTask step for step, differing only in
        /// taking an ImageEditModel and applying it through ImageEditFun.
        /// </summary>
        private static void ImageEditTask(List<string> _UpdateColumns, ref int _TaskCurrentCount, int _TaskTotalCount, DateTime _UpdateTime, ref bool _TaskResult, TaskCommand aComm, DBHelper _DBHelper, ImageEditModel aData, DBKey aKey, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult, List<long> taskUuid)
        {
            try
            {
                if (!_TaskResult) { return; }
                if (aComm.IsCancel == true) { return; }
                var wheres = new List<SqlWhere>();
                var w = _Dal.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", taskUuid);
                wheres.Add(w);

                #region 查數據
                // The select and the column-limited update are built once and reused for every row
                // of the batch.
                using (var selectCommand = _Dal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, null))
                using (var updateCommand = _Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                {
                    #region 備用一個tag的修改
                    using (var defulatTagCommand = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    #endregion
                    {
                        using (var reader = _Dal.ExecuteReader(selectCommand))
                        {
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    // A cancel or a cleared result flag stops the batch at the
                                    // next row.
                                    if (_TaskResult == false) { return; }
                                    if (aComm.IsCancel == true) { return; }
                                    var m = new MSeniorIndustryAdvancedStyle();//表實體
                                    ReaderToModel(reader, m, null);//顯示的數據
                                    // ImageEditFun applies aData to m; false means the row is
                                    // counted for progress only.
                                    bool isReplaceV = ImageEditFun(m, aData);

                                    if (isReplaceV == false)
                                    {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        continue;
                                    }
                                    #region 校驗
                                    //全部重新校驗，，不然帳本的驗證狀態無法統計
                                    //0.98.2.0150合併下面的JSON數據
                                    var rss = ToValid(aKey, m, aData.Coloums, true);
                                    // Fresh validation errors for the edited columns, reduced to
                                    // column name and error code.
                                    List<LocalStatusModel> jsonVs = null;
                                    if (rss != null && rss.Count > 0)
                                    {
                                        jsonVs = new List<LocalStatusModel>();
                                        foreach (var r in rss)
                                        {
                                            LocalStatusModel l = new LocalStatusModel();
                                            l.ColumnName = r.ColumnName;
                                            l.ErrorCode = r.ErrorCode;
                                            jsonVs.Add(l);
                                        }
                                    }
                                    // Stored entries for the edited columns are replaced by the
                                    // fresh errors, and others are kept.
                                    var jsonV1 = JsonHelper.Deserialize<List<LocalStatusModel>>(m.LocalStatus);
                                    if (jsonVs != null && jsonVs.Count > 0)
                                    {
                                        if (jsonV1 == null)
                                        {
                                            jsonV1 = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            jsonV1.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        //獲取新的JSON列表
                                        jsonV1.AddRange(jsonVs);//再添加
                                    }
                                    else
                                    {
                                        if (jsonV1 != null)
                                        {
                                            jsonV1.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                    }
                                    // When nothing remains, LocalStatus is set to an empty string.
                                    if (jsonV1 == null || jsonV1.Count == 0)
                                    {
                                        m.LocalStatus = "";
                                    }
                                    else
                                    {
                                        m.LocalStatus = JsonHelper.SerializeObject(jsonV1);
                                    }

                                    // Update becomes HasBackUp; other tags pass through unchanged.
                                    if (m.Tag == Editor.Domain.CommEnum.ETagType.Update)
                                    {
                                        m.Tag = Editor.Domain.CommEnum.ETagType.HasBackUp;
                                    }
                                    #endregion
                                    #region 保存

                                    // All rows in the batch share one _UpdateTime.
                                    m.LastUpdateTime = _UpdateTime;
                                    _Dal.SetParameter(updateCommand, "UUID", m.UUID);
                                    _Dal.SetParameter(updateCommand, m, _UpdateColumns.ToArray());
                                    _Dal.ExecuteNonQuery(updateCommand);

                                    //修改標識
                                    if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        // Runs for each saved UUID while IgnoreTagCheck is 0.
                                        _Dal.SetParameter(defulatTagCommand, "UUID", m.UUID);
                                        _Dal.ExecuteNonQuery(defulatTagCommand);
                                    }

                                    // Records the row's group in the tree status for each saved
                                    // row.
                                    _TreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorIndustryAdvancedStyle, m.GroupUUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    // Only saved rows raise SuccessCount.
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);

                                    #endregion
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Logs the error and sets the caller's flag to false, so later batches checking it
                // do nothing.
                PubConstant.LogFacade.Print.Error(ex);
                _TaskResult = false;
            }
        }
    }
}
