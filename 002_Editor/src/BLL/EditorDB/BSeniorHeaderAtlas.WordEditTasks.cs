/*
 * Runs the batch word-edit tasks for senior header atlas rows: replace, regex, insert and delete.
 * Each public method builds a DB helper created with EWithTran.Yes, a grid index agent and a
 * tree-status tracker from the key. It then hands a delegate to DoWhileTask, which calls it with
 * lists of UUIDs. The delegate selects those rows and applies the matching edit function to each
 * model. For every row that function reports as changed, it writes the row back, either as an
 * in-place update or as a new row through the insert command, and records the group in the tree
 * status. Replace, regex and insert also revalidate the edited columns and merge the results into
 * the row's LocalStatus JSON, while a captured _TaskResult flag and aComm.IsCancel stop work
 * between batches and between rows.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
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
using System.Linq;
using System.Text.RegularExpressions;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 业务类型：基础层-信头地图集
    /// </summary>
    public partial class BSeniorHeaderAtlas
    {
        /// <summary>
        /// 批量编辑-复杂信头-替换
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public AdvEditResult HeaderAtlasTaskReplace(TaskCommand aComm, DBKey aKey, WordReplaceEditModel aData)
        {
            // Every exit returns this same object, including the early null check and the outer
            // catch, so the caller receives a SuccessCount covering only the rows written before
            // that exit.
            var _EditResult = new AdvEditResult();
            try
            {
                // A missing command or UUID list ends the task before any database object is
                // created. aData is not checked here, so a null aData throws at its first use
                // below, where the outer catch logs it and returns the empty result.
                if (aComm == null || aComm.UUIDS == null)
                {
                    return _EditResult;
                }
                // The helper's connection is shared by every command built inside the delegate.
                // The grid agent and tree tracker also live for the whole task, so each batch adds
                // to the same instances.
                var _DBHelper = DBHelperFactory.Create(aKey, EWithTran.Yes);
                var _GridAgent = GridIndexFactory.Create(aKey);
                var _TreeStatus = TreeEditStatusFactory.Create(aKey);
                // Progress is rows read out of the command's UUID count. For example, after the
                // third row read in a ten-UUID task, ReportValue receives (3, 10). A UUID with no
                // matching row is never counted.
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = aComm.UUIDS.Count;
                // Taken once, so every row updated in place by this task gets the same
                // LastUpdateTime.
                DateTime _UpdateTime = System.DateTime.Now;
                // These are the columns the update command writes. Tag, LocalStatus and
                // LastUpdateTime are written for every edited row because the code below may
                // change all three, and SH is written only when the edit targets that column.
                var _UpdateColumns = new List<string>();
                _UpdateColumns.Add(MSeniorHeaderAtlas._L_SeniorHeaderAtlas_Tag);
                _UpdateColumns.Add(MSeniorHeaderAtlas._L_SeniorHeaderAtlas_LocalStatus);
                _UpdateColumns.Add(MSeniorHeaderAtlas._L_SeniorHeaderAtlas_LastUpdateTime);
                if (aData.Coloums.Contains(MSeniorHeaderAtlas._L_SeniorHeaderAtlas_SH))
                {
                    _UpdateColumns.Add(MSeniorHeaderAtlas._L_SeniorHeaderAtlas_SH);
                }
                // Captured by the delegate and set to false when any batch throws. After that,
                // every later batch and row returns at once.
                bool _TaskResult = true;
                // DoWhileTask receives the command and the grid agent and calls this delegate with
                // lists of UUIDs. Each call reads and writes only the rows whose UUID is in its
                // list.
                _TaskResult = _DBHelper.DoWhileTask(aComm, _GridAgent, delegate (List<long> taskUuid)
                {
                    try
                    {
                        // Checked at the start of each batch, so one failed batch turns all the
                        // remaining ones into no-ops.
                        if (_TaskResult == false)
                        {
                            return;
                        }
                        if (aComm.IsCancel == true)
                        {
                            return;
                        }
                        List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                        // A single AND-connected containment condition on the UUID column limits
                        // the select to this batch's rows.
                        SqlWhere _SqlWhere = _Dal.GetWhereContain(ESqlConnectionSign.And, MSeniorHeaderAtlas._L_SeniorHeaderAtlas_UUID, taskUuid);
                        _SqlWheres.Add(_SqlWhere);

                        // The select, update and tag commands are built once per batch and reused
                        // for every row by resetting their parameters. The using block disposes
                        // them and the reader when the batch ends or returns early.
                        using (var _SelectCommand = _Dal.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null))
                        using (var _UpdateCommand = _Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        using (var _TagCommand = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        using (var _Reader = _Dal.ExecuteReader(_SelectCommand))
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    // Rechecked for each row, so a failure or cancel also stops
                                    // partway through a batch. The return leaves only this batch,
                                    // and the top-of-batch checks then skip the rest.
                                    if (_TaskResult == false)
                                    {
                                        return;
                                    }
                                    if (aComm.IsCancel == true)
                                    {
                                        return;
                                    }
                                    var _Model = new MSeniorHeaderAtlas();
                                    ReaderToModel(_Reader, _Model);
                                    // URLEditFun applies the replace described by aData to the
                                    // model. A false result means the row is not written: it still
                                    // advances progress but is not validated, saved or counted as
                                    // a success.
                                    if (URLEditFun(_Model, aData) == false)
                                    {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        continue;
                                    }

                                    //验证当前行
                                    List<ValidResult> _ValidResults = ToValid(aKey, _Model, aData.Coloums, true);
                                    //设置数据有效性状态
                                    List<LocalStatusModel> _NewLocalStatus = null;
                                    // ToValid checks only the edited columns (aData.Coloums) of
                                    // the changed model. Each failure it returns becomes a
                                    // column-name and error-code pair for LocalStatus.
                                    if (_ValidResults != null && _ValidResults.Count > 0)
                                    {
                                        _NewLocalStatus = new List<LocalStatusModel>();
                                        foreach (var _Item in _ValidResults)
                                        {
                                            LocalStatusModel _Status = new LocalStatusModel();
                                            _Status.ColumnName = _Item.ColumnName;
                                            _Status.ErrorCode = _Item.ErrorCode;
                                            _NewLocalStatus.Add(_Status);
                                        }
                                    }
                                    // LocalStatus holds a JSON list of per-column errors.
                                    // Deserializing it may give null, which both branches below
                                    // allow for.
                                    var _LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                    // Entries for the edited columns are replaced by the new
                                    // results, and entries for other columns are kept. For
                                    // example, stored [{SH,E1},{X,E2}] with Coloums [SH] and a new
                                    // {SH,E3} becomes [{X,E2},{SH,E3}]. With no new errors it
                                    // becomes [{X,E2}].
                                    if (_NewLocalStatus != null && _NewLocalStatus.Count > 0)
                                    {
                                        if (_LocalStatus == null)
                                        {
                                            _LocalStatus = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            _LocalStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        _LocalStatus.AddRange(_NewLocalStatus);
                                    }
                                    else
                                    {
                                        if (_LocalStatus != null)
                                        {
                                            _LocalStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                    }
                                    // An empty or missing list is stored as an empty string rather
                                    // than as serialized JSON, so a row with no errors carries no
                                    // status text.
                                    if (_LocalStatus == null || _LocalStatus.Count == 0)
                                    {
                                        _Model.LocalStatus = "";
                                    }
                                    else
                                    {
                                        _Model.LocalStatus = JsonHelper.SerializeObject(_LocalStatus);
                                    }
                                    // Only a Default tag is changed to Update. Any other tag the
                                    // row already has is left unchanged.
                                    if (_Model.Tag == ETagType.Default)
                                    {
                                        _Model.Tag = ETagType.Update;
                                    }
                                    _Model.LastUpdateTime = _UpdateTime;

                                    //执行编辑更新
                                    _Dal.SetParameter(_UpdateCommand, MSeniorHeaderAtlas._L_SeniorHeaderAtlas_UUID, _Model.UUID);
                                    // The UUID parameter set just above keys the update, and these
                                    // values fill only the columns in _UpdateColumns. The same
                                    // list must therefore be used both to build the command and to
                                    // set its parameters.
                                    _Dal.SetParameter(_UpdateCommand, _Model, _UpdateColumns.ToArray());
                                    _Dal.ExecuteNonQuery(_UpdateCommand);
                                    // When EditorConfig.IgnoreTagCheck is 0, the DAL's default tag
                                    // command also runs for the same UUID after the update. Any
                                    // other value skips it.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        _Dal.SetParameter(_TagCommand, MSeniorHeaderAtlas._L_SeniorHeaderAtlas_UUID, _Model.UUID);
                                        _Dal.ExecuteNonQuery(_TagCommand);
                                    }
                                    // Marks the row's group as edited in the tree status under the
                                    // HeaderAtlas data type.
                                    _TreeStatus.Add(EDataType.HeaderAtlas, _Model.GroupUUID);

                                    // The success count advances only here, after the update has
                                    // run without throwing. Progress also advances in the skip
                                    // branch above.
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // A failure on any row is logged and ends this batch, and the flag makes
                        // all later batches return immediately. This code does not undo rows that
                        // were already written before the failure.
                        Log.Print.Error(ex);
                        _TaskResult = false;
                    }
                });
                // Reached once DoWhileTask has finished. A cancelled or failed task still returns
                // the partial SuccessCount.
                return _EditResult;
            }
            catch (Exception ex)
            {
                // Catches failures outside the delegate, such as a null aData or a throwing
                // factory, and returns whatever was counted so far.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return _EditResult;
            }
        }
        /// <summary>
        /// 批量编辑-复杂信头-正则
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aData">编辑数据</param>
        /// <returns></returns>
        public AdvEditResult HeaderAtlasTaskRegex(TaskCommand aComm, DBKey aKey, WordReplaceEditModel aData)
        {
            // Uses the same guard and shared setup as the replace task. This variant adds a
            // compiled regex and an optional backup mode that writes a new row instead of updating
            // the existing one.
            var _EditResult = new AdvEditResult();
            try
            {
                if (aComm == null || aComm.UUIDS == null)
                {
                    return _EditResult;
                }
                var _DBHelper = DBHelperFactory.Create(aKey, EWithTran.Yes);
                var _GridAgent = GridIndexFactory.Create(aKey);
                var _TreeStatus = TreeEditStatusFactory.Create(aKey);
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = aComm.UUIDS.Count;
                DateTime _UpdateTime = System.DateTime.Now;
                var _UpdateColumns = new List<string>();
                _UpdateColumns.Add(MSeniorHeaderAtlas._L_SeniorHeaderAtlas_Tag);
                _UpdateColumns.Add(MSeniorHeaderAtlas._L_SeniorHeaderAtlas_LocalStatus);
                _UpdateColumns.Add(MSeniorHeaderAtlas._L_SeniorHeaderAtlas_LastUpdateTime);
                if (aData.Coloums.Contains(MSeniorHeaderAtlas._L_SeniorHeaderAtlas_SH))
                {
                    _UpdateColumns.Add(MSeniorHeaderAtlas._L_SeniorHeaderAtlas_SH);
                }
                // The pattern is compiled once from Word1 and reused for every row. A null or
                // invalid pattern throws here, before DoWhileTask runs, and the outer catch
                // returns a result with no successes.
                Regex _Regex = new Regex(aData.Word1);

                bool _TaskResult = true;
                _TaskResult = _DBHelper.DoWhileTask(aComm, _GridAgent, delegate (List<long> taskUuid)
                {
                    try
                    {
                        if (_TaskResult == false)
                        {
                            return;
                        }
                        if (aComm.IsCancel == true)
                        {
                            return;
                        }
                        List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                        SqlWhere _SqlWhere = _Dal.GetWhereContain(ESqlConnectionSign.And, MSeniorHeaderAtlas._L_SeniorHeaderAtlas_UUID, taskUuid);
                        _SqlWheres.Add(_SqlWhere);
                        // NeedBackup picks the write mode for the whole task. It is either an
                        // insert command that writes the full model as a new row, or an update
                        // command limited to _UpdateColumns, built afresh for each batch.
                        DbCommand _UpdateCommand;
                        if (aData.NeedBackup == true)
                        {
                            _UpdateCommand = _Dal.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            _UpdateCommand = _Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                        }

                        using (var _SelectCommand = _Dal.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null))
                        using (var _TagCommand = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        using (var _Reader = _Dal.ExecuteReader(_SelectCommand))
                        {
                            // A null reader means this batch has no rows to process. The batch
                            // then ends without reporting progress.
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    if (_TaskResult == false)
                                    {
                                        return;
                                    }
                                    if (aComm.IsCancel == true)
                                    {
                                        return;
                                    }
                                    var _Model = new MSeniorHeaderAtlas();
                                    ReaderToModel(_Reader, _Model);
                                    // RegexEditFun applies the compiled regex with aData to the
                                    // model. False means the row stays as it was read and counts
                                    // toward progress only.
                                    if (RegexEditFun(_Model, _Regex, aData) == false)
                                    {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        continue;
                                    }
                                    // In backup mode, SetAddDefault and UpdateBak prepare the
                                    // model for insertion. LocalStatus is saved first and restored
                                    // afterwards, so whatever those calls do to it, the merge
                                    // below starts from the status read from the source row.
                                    if (aData.NeedBackup == true)
                                    {
                                        string nLocalStatus = _Model.LocalStatus;
                                        SetAddDefault(aKey, _Model);
                                        UpdateBak(_Model);
                                        _Model.LocalStatus = nLocalStatus;
                                    }
                                    else
                                    {
                                        // Only the update path stamps the task-wide time. In
                                        // backup mode, LastUpdateTime is whatever the two calls
                                        // above left.
                                        _Model.LastUpdateTime = _UpdateTime;
                                    }
                                    //验证当前行
                                    List<ValidResult> _ValidResults = ToValid(aKey, _Model, aData.Coloums, true);
                                    //设置数据有效性状态
                                    List<LocalStatusModel> _NewLocalStatus = null;
                                    // Validation and the LocalStatus merge follow the same rule as
                                    // the replace task. They are applied to the model that will be
                                    // written, including the backup copy.
                                    if (_ValidResults != null && _ValidResults.Count > 0)
                                    {
                                        _NewLocalStatus = new List<LocalStatusModel>();
                                        foreach (var _Item in _ValidResults)
                                        {
                                            LocalStatusModel _Status = new LocalStatusModel();
                                            _Status.ColumnName = _Item.ColumnName;
                                            _Status.ErrorCode = _Item.ErrorCode;
                                            _NewLocalStatus.Add(_Status);
                                        }
                                    }
                                    var _LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                    if (_NewLocalStatus != null && _NewLocalStatus.Count > 0)
                                    {
                                        if (_LocalStatus == null)
                                        {
                                            _LocalStatus = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            _LocalStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        _LocalStatus.AddRange(_NewLocalStatus);
                                    }
                                    else
                                    {
                                        if (_LocalStatus != null)
                                        {
                                            _LocalStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                    }
                                    if (_LocalStatus == null || _LocalStatus.Count == 0)
                                    {
                                        _Model.LocalStatus = "";
                                    }
                                    else
                                    {
                                        _Model.LocalStatus = JsonHelper.SerializeObject(_LocalStatus);
                                    }
                                    // The Default-to-Update tag change happens before either
                                    // write, so the inserted copy carries it as well.
                                    if (_Model.Tag == ETagType.Default)
                                    {
                                        _Model.Tag = ETagType.Update;
                                    }

                                    //执行编辑更新
                                    if (aData.NeedBackup == true)
                                    {
                                        // The insert command takes its parameters from the whole
                                        // model rather than from a column list. Every field set
                                        // above, including Tag and LocalStatus, is therefore
                                        // written to the new row, and the tag command does not run
                                        // on this path.
                                        _Dal.SetParameter(_UpdateCommand, _Model);
                                        _Dal.ExecuteNonQuery(_UpdateCommand);
                                    }
                                    else
                                    {
                                        // The update path matches the replace task: the UUID key
                                        // first, then the listed columns, then the optional tag
                                        // command.
                                        _Dal.SetParameter(_UpdateCommand, MSeniorHeaderAtlas._L_SeniorHeaderAtlas_UUID, _Model.UUID);
                                        _Dal.SetParameter(_UpdateCommand, _Model, _UpdateColumns.ToArray());
                                        _Dal.ExecuteNonQuery(_UpdateCommand);
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            _Dal.SetParameter(_TagCommand, MSeniorHeaderAtlas._L_SeniorHeaderAtlas_UUID, _Model.UUID);
                                            _Dal.ExecuteNonQuery(_TagCommand);
                                        }
                                    }
                                    // Only rows written by the insert command are added to the
                                    // grid index agent, under the model's group and UUID as they
                                    // stand after UpdateBak.
                                    if (aData.NeedBackup == true)
                                    {
                                        _GridAgent.Add(EDataType.HeaderAtlas, _Model.GroupUUID, _Model.UUID);
                                    }
                                    // Both write modes mark the group in the tree status and count
                                    // the row as a success.
                                    _TreeStatus.Add(EDataType.HeaderAtlas, _Model.GroupUUID);

                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                        }

                    }
                    catch (System.Exception ex)
                    {
                        // As in the replace task, the logged failure sets the flag that stops
                        // every remaining batch.
                        Log.Print.Error(ex);
                        _TaskResult = false;
                    }
                });



                // Returns the number of rows written before completion, cancellation or failure.
                return _EditResult;
            }
            catch (Exception ex)
            {
                // Catches failures raised before or around DoWhileTask, including the regex
                // constructor, and returns the count so far.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return _EditResult;
            }
        }
        /// <summary>
        /// 批量编辑-复杂信头-插入
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public AdvEditResult HeaderAtlasTaskInsert(TaskCommand aComm, DBKey aKey, WordInsertEditModel aData)
        {
            // Follows the regex task step for step, using InsertEditFun and a WordInsertEditModel
            // in place of the regex.
            var _EditResult = new AdvEditResult();
            try
            {
                if (aComm == null || aComm.UUIDS == null)
                {
                    return _EditResult;
                }
                var _DBHelper = DBHelperFactory.Create(aKey, EWithTran.Yes);
                var _GridAgent = GridIndexFactory.Create(aKey);
                var _TreeStatus = TreeEditStatusFactory.Create(aKey);
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = aComm.UUIDS.Count;
                DateTime _UpdateTime = System.DateTime.Now;
                var _UpdateColumns = new List<string>();
                _UpdateColumns.Add(MSeniorHeaderAtlas._L_SeniorHeaderAtlas_Tag);
                _UpdateColumns.Add(MSeniorHeaderAtlas._L_SeniorHeaderAtlas_LocalStatus);
                _UpdateColumns.Add(MSeniorHeaderAtlas._L_SeniorHeaderAtlas_LastUpdateTime);
                // SH is added to the written columns only when the insert targets that column.
                // Tag, LocalStatus and LastUpdateTime are always written on the update path.
                if (aData.Coloums.Contains(MSeniorHeaderAtlas._L_SeniorHeaderAtlas_SH))
                {
                    _UpdateColumns.Add(MSeniorHeaderAtlas._L_SeniorHeaderAtlas_SH);
                }
                bool _TaskResult = true;
                _TaskResult = _DBHelper.DoWhileTask(aComm, _GridAgent, delegate (List<long> taskUuid)
                {
                    try
                    {
                        if (_TaskResult == false)
                        {
                            return;
                        }
                        if (aComm.IsCancel == true)
                        {
                            return;
                        }
                        List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                        SqlWhere _SqlWhere = _Dal.GetWhereContain(ESqlConnectionSign.And, MSeniorHeaderAtlas._L_SeniorHeaderAtlas_UUID, taskUuid);
                        _SqlWheres.Add(_SqlWhere);

                        DbCommand _UpdateCommand;
                        // The write mode is chosen again from NeedBackup for each batch: an insert
                        // for backup, otherwise an update restricted to _UpdateColumns.
                        if (aData.NeedBackup == true)
                        {
                            _UpdateCommand = _Dal.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            _UpdateCommand = _Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                        }

                        using (var _SelectCommand = _Dal.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null))
                        using (var _TagCommand = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        using (var _Reader = _Dal.ExecuteReader(_SelectCommand))
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    if (_TaskResult == false)
                                    {
                                        return;
                                    }
                                    if (aComm.IsCancel == true)
                                    {
                                        return;
                                    }
                                    var _Model = new MSeniorHeaderAtlas();
                                    ReaderToModel(_Reader, _Model);
                                    // InsertEditFun applies the insert edit described by aData to
                                    // the model. A false return skips the write but still counts
                                    // toward progress.
                                    if (InsertEditFun(_Model, aData) == false)
                                    {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        continue;
                                    }
                                    // Backup mode keeps the source row's LocalStatus across
                                    // SetAddDefault and UpdateBak, as in the regex task, so the
                                    // merge sees the original errors.
                                    if (aData.NeedBackup == true)
                                    {
                                        string nLocalStatus = _Model.LocalStatus;
                                        SetAddDefault(aKey, _Model);
                                        UpdateBak(_Model);
                                        _Model.LocalStatus = nLocalStatus;
                                    }
                                    else
                                    {
                                        _Model.LastUpdateTime = _UpdateTime;
                                    }
                                    //验证当前行
                                    List<ValidResult> _ValidResults = ToValid(aKey, _Model, aData.Coloums, true);
                                    //设置数据有效性状态
                                    List<LocalStatusModel> _NewLocalStatus = null;
                                    // Each failed column from ToValid becomes one LocalStatus
                                    // entry holding that column's name and error code.
                                    if (_ValidResults != null && _ValidResults.Count > 0)
                                    {
                                        _NewLocalStatus = new List<LocalStatusModel>();
                                        foreach (var _Item in _ValidResults)
                                        {
                                            LocalStatusModel _Status = new LocalStatusModel();
                                            _Status.ColumnName = _Item.ColumnName;
                                            _Status.ErrorCode = _Item.ErrorCode;
                                            _NewLocalStatus.Add(_Status);
                                        }
                                    }
                                    // Uses the same merge. For example, stored [{SH,E1}] with
                                    // Coloums [SH] and no new errors becomes an empty list, which
                                    // is then stored as an empty string.
                                    var _LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                    if (_NewLocalStatus != null && _NewLocalStatus.Count > 0)
                                    {
                                        if (_LocalStatus == null)
                                        {
                                            _LocalStatus = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            _LocalStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        _LocalStatus.AddRange(_NewLocalStatus);
                                    }
                                    else
                                    {
                                        if (_LocalStatus != null)
                                        {
                                            _LocalStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                    }
                                    if (_LocalStatus == null || _LocalStatus.Count == 0)
                                    {
                                        _Model.LocalStatus = "";
                                    }
                                    else
                                    {
                                        _Model.LocalStatus = JsonHelper.SerializeObject(_LocalStatus);
                                    }
                                    // A row already tagged with anything other than Default keeps
                                    // that tag. Only Default is changed to Update.
                                    if (_Model.Tag == ETagType.Default)
                                    {
                                        _Model.Tag = ETagType.Update;
                                    }

                                    //执行编辑更新
                                    if (aData.NeedBackup == true)
                                    {
                                        // Full-model insert of the prepared copy. The tag command
                                        // does not run on this path.
                                        _Dal.SetParameter(_UpdateCommand, _Model);
                                        _Dal.ExecuteNonQuery(_UpdateCommand);
                                    }
                                    else
                                    {
                                        _Dal.SetParameter(_UpdateCommand, MSeniorHeaderAtlas._L_SeniorHeaderAtlas_UUID, _Model.UUID);
                                        _Dal.SetParameter(_UpdateCommand, _Model, _UpdateColumns.ToArray());
                                        _Dal.ExecuteNonQuery(_UpdateCommand);
                                        // The tag command runs after the update only when
                                        // IgnoreTagCheck is 0.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            _Dal.SetParameter(_TagCommand, MSeniorHeaderAtlas._L_SeniorHeaderAtlas_UUID, _Model.UUID);
                                            _Dal.ExecuteNonQuery(_TagCommand);
                                        }
                                    }
                                    // The newly inserted row is registered with the grid index
                                    // agent. In-place updates are not registered there.
                                    if (aData.NeedBackup == true)
                                    {
                                        _GridAgent.Add(EDataType.HeaderAtlas, _Model.GroupUUID, _Model.UUID);
                                    }
                                    _TreeStatus.Add(EDataType.HeaderAtlas, _Model.GroupUUID);

                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Logs the failure and sets the flag, so later batches and rows return
                        // without writing.
                        Log.Print.Error(ex);
                        _TaskResult = false;
                    }
                });
                // The result carries only the count of rows actually written.
                return _EditResult;
            }
            catch (Exception ex)
            {
                // Outer failures, such as a null aData, are logged and the partial result is
                // returned.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return _EditResult;
            }
        }
        /// <summary>
        /// 批量编辑-复杂信头-删除
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public AdvEditResult HeaderAtlasTaskDelete(TaskCommand aComm, DBKey aKey, WordDeleteEditModel aData)
        {
            // Delete differs from the other three tasks. Every changed row is written through the
            // insert command after SetAddDefault and UpdateBak, with no validation, no LocalStatus
            // merge, no Tag change and no tag command.
            var _EditResult = new AdvEditResult();
            try
            {
                if (aComm == null || aComm.UUIDS == null)
                {
                    return _EditResult;
                }
                // The helper, grid agent and tree tracker are shared across batches exactly as in
                // the other tasks.
                var _DBHelper = DBHelperFactory.Create(aKey, EWithTran.Yes);
                var _GridAgent = GridIndexFactory.Create(aKey);
                var _TreeStatus = TreeEditStatusFactory.Create(aKey);
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = aComm.UUIDS.Count;
                DateTime _UpdateTime = System.DateTime.Now;
                var _UpdateColumns = new List<string>();
                _UpdateColumns.Add(MSeniorHeaderAtlas._L_SeniorHeaderAtlas_Tag);
                _UpdateColumns.Add(MSeniorHeaderAtlas._L_SeniorHeaderAtlas_LocalStatus);
                _UpdateColumns.Add(MSeniorHeaderAtlas._L_SeniorHeaderAtlas_LastUpdateTime);
                bool _TaskResult = true;
                _TaskResult = _DBHelper.DoWhileTask(aComm, _GridAgent, delegate (List<long> taskUuid)
                {
                    try
                    {
                        if (_TaskResult == false)
                        {
                            return;
                        }
                        if (aComm.IsCancel == true)
                        {
                            return;
                        }
                        List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                        SqlWhere _SqlWhere = _Dal.GetWhereContain(ESqlConnectionSign.And, MSeniorHeaderAtlas._L_SeniorHeaderAtlas_UUID, taskUuid);
                        _SqlWheres.Add(_SqlWhere);
                        // The insert command is the only write command in this task, built once
                        // for each batch.
                        DbCommand _UpdateCommand = _Dal.GetInsertCommand(_DBHelper.Conn);

                        using (var _SelectCommand = _Dal.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null))
                        using (var _TagCommand = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        using (var _Reader = _Dal.ExecuteReader(_SelectCommand))
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    if (_TaskResult == false)
                                    {
                                        return;
                                    }
                                    if (aComm.IsCancel == true)
                                    {
                                        return;
                                    }
                                    var _Model = new MSeniorHeaderAtlas();
                                    ReaderToModel(_Reader, _Model);
                                    // DeleteEditFun applies the delete edit from aData. A false
                                    // result leaves the row unwritten but still counts it toward
                                    // progress.
                                    if (DeleteEditFun(_Model, aData) == false)
                                    {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        continue;
                                    }
                                    // These run in this order before each insert, as in the backup
                                    // paths of the regex and insert tasks. Here, however,
                                    // LocalStatus is not saved and restored around them.
                                    SetAddDefault(aKey, _Model);
                                    UpdateBak(_Model);
                                    _Dal.SetParameter(_UpdateCommand, _Model);
                                    _Dal.ExecuteNonQuery(_UpdateCommand);
                                    // Each inserted row is added to the grid index agent under its
                                    // group and UUID, and its group is marked in the tree status.
                                    _GridAgent.Add(EDataType.HeaderAtlas, _Model.GroupUUID, _Model.UUID);

                                    _TreeStatus.Add(EDataType.HeaderAtlas, _Model.GroupUUID);

                                    // SuccessCount therefore equals the number of rows inserted by
                                    // this task.
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // A failure ends this batch and, through the flag, all later ones.
                        Log.Print.Error(ex);
                        _TaskResult = false;
                    }
                });
                // Returns the partial or complete insert count.
                return _EditResult;
            }
            catch (Exception ex)
            {
                // Logs failures outside the delegate and returns the count so far.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return _EditResult;
            }
        }
    }
}
