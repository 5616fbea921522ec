/*
 * Applies a word-level batch edit (regex replace, string insert, or removal around strings) to
 * SeniorSubChain rows as part of the partial BSeniorSubChain class. Each public method builds a
 * SET column list, opens one DBHelper connection, and passes a row callback to
 * BatchUpdateMultiTaskLong, which calls it with lists of UUIDs. The callback reads those rows and
 * edits each model in memory with a helper. It then re-validates the chosen columns, merges the
 * results into the row's LocalStatus JSON, and turns a Default tag into Update. Finally it either
 * inserts the edited row as a new record (NeedBackup) or updates it in place, recording the row's
 * group in TreeEditStatusFactory and, for inserts, the row in GridIndexFactory. Once the try block
 * is entered, each method ends by handing its AdvEditResult to aComm.ReportReturn.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;

using log4net;
using Pro.Common;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;
using Editor.Domain.Config;
namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 网站情报的通知(关联DB)
    /// </summary>
	public partial class BSeniorSubChain
	{
        /// <summary>
        /// 批量编辑(替换)
        /// </summary>
        public static void BatchReplace(Domain.Common.TaskCommand aComm, Domain.Common.DBKey aKey, Domain.Common.WordReplaceEditModel aData)
        {
            // Result and SuccessCount are filled in by the batch below and handed to
            // aComm.ReportReturn in finally, also after a cancel or an exception.
            AdvEditResult _EditResult = new AdvEditResult();
            //
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            // Both factories are created before the try block, so an exception here never reaches
            // the finally and nothing is reported through aComm; during the run they collect the
            // GroupUUID (and, for the grid, the row UUID) of each written row.
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            //
            try
            {
                // Posts the status text before any work, so the caller shows it even if the run is
                // cancelled at once.
                aComm.ReportText(null, new int[] { 1 }, new string[] { "正在替换网站情报的通知数据" });
                ////
                //_UpdateColumns
                List<string> _UpdateColumns = new List<string>();
                // Builds the SET list from the chosen columns. Query-only columns and UUID are
                // never written, LocalStatus and Tag, which the edit sets, follow the chosen ones,
                // and LastUpdateTime is always appended once at the end, even when it was not
                // chosen. Example: chosen [X, UUID, LastUpdateTime] gives [X, LocalStatus, Tag,
                // LastUpdateTime].
                foreach (string column in aData.Coloums)
                {
                    // 加载字段不是更新字段
                    if (m_QueryColumns.Contains(column))
                        continue;
                    // 自动编号,系统自动设置,不在此设置
                    if (column.Equals("UUID"))
                        continue;
                    // 最后修改日期最后设置
                    if (column.Equals("LastUpdateTime"))
                        continue;
                    //
                    _UpdateColumns.Add(column);
                }
                _UpdateColumns.AddRange(new string[] { "LocalStatus", "Tag" });
                // LastUpdateTime 最后设置
                _UpdateColumns.Add("LastUpdateTime");
                //
                Regex _Regex = new Regex(aData.FindText);
                //
                bool _TaskResult = true;
                // Counts every row read, whether or not it was edited, and is passed to
                // ReportValue after each one.
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;
                // Taken once before any chunk runs, so every row updated in place during this run
                // gets the same LastUpdateTime; rows inserted as backups are not given this value
                // here.
                DateTime _UpdateTime = DateTime.Now;
                //
                using (DBHelper _DBHelper = new DBHelper(aKey))
                {
                    // 编辑数据
                    if (aComm.IsCancel)
                        return;
                    // BatchUpdateMultiTaskLong is given 300 and five callbacks: the first does the
                    // work for one list of UUIDs, and the other four only write to the console.
                    // Its outcome is stored in the bool Result and later combined with
                    // _TaskResult.
                    _EditResult.Result = new BatchUpdateMultiTaskLong(300, delegate (List<long> taskUuid)
                    {
                        // Any exception inside a chunk is caught here instead of reaching
                        // BatchUpdateMultiTaskLong; it is logged and sets _TaskResult false, which
                        // is how a failure reaches the final Result.
                        try
                        {
                            // _TaskResult is shared by all calls of this callback, so once one
                            // chunk fails, every later chunk returns at once without touching the
                            // database.
                            if (!_TaskResult)
                                return;
                            // Cancel is checked per chunk and again per row; rows already written
                            // before the cancel stay written.
                            if (aComm.IsCancel)
                                return;
                            // 设置查询条件(更新数据)
                            List<SqlWhere> _SqlWhereList = new List<SqlWhere>();
                            // Restricts the select to rows whose UUID is in this call's list, so
                            // each call handles only its own list.
                            SqlWhere _SqlWhere = m_Dal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                            _SqlWhereList.Add(_SqlWhere);
                            // 备份:添加, 否则:更新
                            DbCommand _EditCommand;
                            // The edit command is built once per chunk on the shared connection
                            // and reused for every row by resetting its parameters. With
                            // NeedBackup the edited row goes in as a new record; otherwise the
                            // existing record is updated using only _UpdateColumns.
                            if (aData.NeedBackup)
                                _EditCommand = m_Dal.GetInsertCommand(_DBHelper.Conn);
                            else
                                _EditCommand = m_Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                            // Reads the full rows for this list; ReaderToModel below copies each
                            // one into a fresh model.
                            using (DbCommand _SelectCommand = m_Dal.GetSelectCommand(_DBHelper.Conn, _SqlWhereList, null, null, null))
                            {
                                // Prepared for each chunk, but executed only on the in-place
                                // update path and only when EditorConfig.IgnoreTagCheck is 0.
                                using (DbCommand _SetTagCommand = m_Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader _TreeReader = m_Dal.ExecuteReader(_SelectCommand))
                                    {
                                        // A null reader means this chunk processes no rows and
                                        // adds nothing to the counts.
                                        if (_TreeReader != null)
                                        {
                                            while (_TreeReader.Read())
                                            {
                                                // Leaving by return instead of break ends the whole
                                                // chunk; the using blocks still dispose the reader
                                                // and the commands.
                                                if (!_TaskResult)
                                                    return;
                                                if (aComm.IsCancel)
                                                    return;
                                                // 更新数据
                                                MSeniorSubChain _UpdateModel = new MSeniorSubChain();
                                                // 从读取赋值
                                                ReaderToModel(_TreeReader, _UpdateModel, null);
                                                // 替换内容(输入数据变化,退出替换)
                                                if (!ReplaceEditFun(_UpdateModel, _Regex, aData))
                                                {
                                                    // A row for which ReplaceEditFun returns false still
                                                    // advances progress, but it is not written, not
                                                    // added to tree or grid status, and not counted in
                                                    // SuccessCount.
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                    continue;
                                                }
                                                // Backup
                                                if (aData.NeedBackup)
                                                {
                                                    // On the backup path the model is prepared as a new
                                                    // record before validation, so ToValid and the
                                                    // LocalStatus merge below see the values these calls
                                                    // set; _UpdateTime is not applied on this path.
                                                    SetAddDefault(aKey, _UpdateModel);
                                                    UpdateBak(_UpdateModel);
                                                }
                                                else
                                                {
                                                    // LastUpdateTime
                                                    _UpdateModel.LastUpdateTime = _UpdateTime;
                                                }

                                                // Thesaurus和速查数据 
                                                List<ValidResult> _Valid = ToValid(aKey, _UpdateModel, aData.Coloums, true);
                                                // 本地状态
                                                List<LocalStatusModel> _LocalStatus = null;
                                                // ToValid checks the chosen columns (aData.Coloums,
                                                // not _UpdateColumns) of the edited model. Each
                                                // returned ValidResult becomes a LocalStatusModel
                                                // carrying only its column name and error code.
                                                if (_Valid != null && _Valid.Count > 0)
                                                {
                                                    _LocalStatus = new List<LocalStatusModel>();
                                                    foreach (ValidResult vr in _Valid)
                                                    {
                                                        LocalStatusModel ls = new LocalStatusModel();
                                                        ls.ColumnName = vr.ColumnName;
                                                        ls.ErrorCode = vr.ErrorCode;
                                                        _LocalStatus.Add(ls);
                                                    }
                                                }
                                                // LocalStatus
                                                List<LocalStatusModel> _DbLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_UpdateModel.LocalStatus);
                                                // Merge rule: stored entries for any chosen column
                                                // are dropped and replaced by the fresh results,
                                                // while entries for other columns stay. Example:
                                                // stored [{A,e1},{B,e2}], chosen [A], validation
                                                // [{A,e3}] gives [{B,e2},{A,e3}]; with no validation
                                                // results it gives [{B,e2}].
                                                if (_LocalStatus != null && _LocalStatus.Count > 0)
                                                {
                                                    // With no stored list but fresh results, a new list
                                                    // is started so the results alone are kept.
                                                    if (_DbLocalStatus == null)
                                                        _DbLocalStatus = new List<LocalStatusModel>();
                                                    else
                                                        _DbLocalStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                    _DbLocalStatus.AddRange(_LocalStatus);
                                                }
                                                else
                                                {
                                                    if (_DbLocalStatus != null)
                                                        _DbLocalStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                                // An empty or missing list is written as an empty
                                                // string instead of serialized JSON.
                                                if (_DbLocalStatus == null || _DbLocalStatus.Count == 0)
                                                    _UpdateModel.LocalStatus = "";
                                                else
                                                    _UpdateModel.LocalStatus = JsonHelper.SerializeObject(_DbLocalStatus);
                                                // Tag
                                                if (_UpdateModel.Tag == ETagType.Default)
                                                {
                                                    // Only Default becomes Update; any other tag value
                                                    // read from the row is written back unchanged.
                                                    _UpdateModel.Tag = ETagType.Update;
                                                }
                                                if (aData.NeedBackup)
                                                {
                                                    // 添加
                                                    m_Dal.SetParameter(_EditCommand, _UpdateModel);
                                                    // The insert command is filled from the model
                                                    // without a column list, unlike the update below,
                                                    // which binds only _UpdateColumns.
                                                    m_Dal.ExecuteNonQuery(_EditCommand);
                                                }
                                                else
                                                {
                                                    // 更新
                                                    m_Dal.SetParameter(_EditCommand, "UUID", _UpdateModel.UUID);
                                                    // UUID is bound as the key of the update; the
                                                    // model's values are bound only for _UpdateColumns,
                                                    // which always contain LocalStatus, Tag and
                                                    // LastUpdateTime.
                                                    m_Dal.SetParameter(_EditCommand, _UpdateModel, _UpdateColumns.ToArray());
                                                    m_Dal.ExecuteNonQuery(_EditCommand);
                                                    // 重复回退标识符
                                                    if (EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        // Runs the tag command for the same UUID right after
                                                        // the update, only when EditorConfig.IgnoreTagCheck
                                                        // is 0; the insert path never runs it.
                                                        m_Dal.SetParameter(_SetTagCommand, "UUID", _UpdateModel.UUID);
                                                        m_Dal.ExecuteNonQuery(_SetTagCommand);
                                                    }
                                                }
                                                // 表格数据变化
                                                if (aData.NeedBackup)
                                                {
                                                    // Only inserted rows are added to the grid index,
                                                    // keyed by group and row UUID; in-place updates are
                                                    // not added to it.
                                                    _GridAgent.Add(EDataType.SeniorSubChain, _UpdateModel.GroupUUID, _UpdateModel.UUID);
                                                }
                                                // 树状数据变化(按TreeTag&EditStatus)
                                                _TreeStatus.Add(EDataType.SeniorSubChain, _UpdateModel.GroupUUID);
                                                // 进度
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                // On this path progress and SuccessCount rise
                                                // together, so SuccessCount counts only rows that
                                                // were written.
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                // 执行数+1
                                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs through GipLogConfig, a different logger from the outer catch,
                            // then clears _TaskResult; the exception does not leave the callback.
                            GipLogConfig.GetLog().Print.Error(ex);
                            _TaskResult = false;
                        }
                    }, delegate (int index, int taskId, List<long> taskUuid)
                    {
                        // Writes the chunk index, task id, first UUID of the list and list size to
                        // the console when a chunk starts; it has no other effect.
                        Console.WriteLine("执行n开始:{0},任务编号:{1},UUID:{2},个数:{3}", index, taskId, taskUuid[0], taskUuid.Count);
                    }, delegate (int index, int taskId, List<long> taskUuid)
                    {
                        // Same console line for a chunk that succeeded.
                        Console.WriteLine("执行n成功:{0},任务编号:{1},UUID:{2},个数:{3}", index, taskId, taskUuid[0], taskUuid.Count);
                    }, delegate (int index, int taskId, List<long> taskUuid)
                    {
                        // Same console line for a chunk that was stopped.
                        Console.WriteLine("执行n停止:{0},任务编号:{1},UUID:{2},个数:{3}", index, taskId, taskUuid[0], taskUuid.Count);
                    }, delegate (int index, int taskId, List<long> taskUuid, Exception e)
                    {
                        // The fault callback receives the exception e but writes only the same
                        // four values, not the exception.
                        Console.WriteLine("执行n故障:{0},任务编号:{1},UUID:{2},个数:{3}", index, taskId, taskUuid[0], taskUuid.Count);
                    });
                    //
                    _EditResult.Result = _EditResult.Result && _TaskResult;
                    // Result stays true only if BatchUpdateMultiTaskLong reported success and no
                    // chunk cleared _TaskResult; returning here still runs the finally.
                    if (!_EditResult.Result)
                        return;
                }

            }
            catch (Exception ex)
            {
                // Catches failures outside the chunks, such as the Regex constructor throwing for
                // an invalid or null FindText, or exceptions from DBHelper.
                _EditResult.Result = false;
                // This logger differs from the GipLogConfig one used inside the chunks, so chunk
                // failures and outer failures are logged separately.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            finally
            {
                // Runs on every exit from the try block, including the early cancel return, so the
                // caller always gets an AdvEditResult once work has begun.
                aComm.ReportReturn(_EditResult);
            }
        }
        /// <summary>
        /// 批量编辑(插入)
        /// </summary>
        public static void BatchInsert(Domain.Common.TaskCommand aComm, Domain.Common.DBKey aKey, Domain.Common.WordInsertEditModel aData)
        {
            // Follows the same flow as BatchReplace, with InsertEditFun doing the in-memory edit;
            // no Regex is built here, so no pattern can fail before the batch starts.
            AdvEditResult _EditResult = new AdvEditResult();
            //
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            // Like the factories in BatchReplace, these are created outside the try block and fill
            // up only as rows are written.
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            //
            try
            {
                // Posts the status text before any work, so the caller shows it even if the run is
                // cancelled at once.
                aComm.ReportText(null, new int[] { 1 }, new string[] { "正在编辑网站情报的通知数据" });
                //
                List<string> _UpdateColumns = new List<string>();
                // Same filter as in BatchReplace. A chosen LocalStatus or Tag is kept and then
                // added again below, so chosen [LocalStatus] gives [LocalStatus, LocalStatus, Tag,
                // LastUpdateTime].
                foreach (string column in aData.Coloums)
                {
                    // 加载字段不是更新字段
                    if (m_QueryColumns.Contains(column))
                        continue;
                    // 自动编号,系统自动设置,不在此设置
                    if (column.Equals("UUID"))
                        continue;
                    // 最后修改日期最后设置
                    if (column.Equals("LastUpdateTime"))
                        continue;
                    //
                    _UpdateColumns.Add(column);
                }
                // LocalStatus and Tag are always in the SET list because the row loop recomputes
                // both for every written row.
                _UpdateColumns.AddRange(new string[] { "LocalStatus", "Tag" });
                // LastUpdateTime 最后设置
                _UpdateColumns.Add("LastUpdateTime");
                //
                bool _TaskResult = true;
                // Counts every row read, edited or not, for ReportValue.
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;
                // One timestamp for every in-place update in this run; backup inserts do not use
                // it.
                DateTime _UpdateTime = DateTime.Now;
                //
                using (DBHelper _DBHelper = new DBHelper(aKey))
                {
                    // 编辑数据
                    if (aComm.IsCancel)
                        return;
                    // Same callback contract as in BatchReplace: a shared _TaskResult, a command
                    // built per chunk, and one write per edited row.
                    _EditResult.Result = new BatchUpdateMultiTaskLong(300, delegate (List<long> taskUuid)
                    {
                        // The catch below keeps chunk exceptions inside the callback and turns
                        // them into _TaskResult false.
                        try
                        {
                            // After any chunk fails, later chunks return here without reading
                            // rows.
                            if (!_TaskResult)
                                return;
                            if (aComm.IsCancel)
                                return;
                            // 设置查询条件(更新数据)
                            List<SqlWhere> _SqlWhereList = new List<SqlWhere>();
                            // Selects only the rows whose UUID is in this call's list.
                            SqlWhere _SqlWhere = m_Dal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                            _SqlWhereList.Add(_SqlWhere);
                            // 备份:添加, 否则:更新
                            DbCommand _EditCommand;
                            // The choice between insert and update is made per chunk from
                            // NeedBackup and applies to every row of the chunk.
                            if (aData.NeedBackup)
                                _EditCommand = m_Dal.GetInsertCommand(_DBHelper.Conn);
                            else
                                _EditCommand = m_Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                            using (DbCommand _SelectCommand = m_Dal.GetSelectCommand(_DBHelper.Conn, _SqlWhereList, null, null, null))
                            {
                                // Executed only on the update path when
                                // EditorConfig.IgnoreTagCheck is 0.
                                using (DbCommand _SetTagCommand = m_Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader _TreeReader = m_Dal.ExecuteReader(_SelectCommand))
                                    {
                                        // A null reader leaves this chunk with nothing processed.
                                        if (_TreeReader != null)
                                        {
                                            while (_TreeReader.Read())
                                            {
                                                // A failure in another chunk also stops this row
                                                // loop before the next row is edited.
                                                if (!_TaskResult)
                                                    return;
                                                if (aComm.IsCancel)
                                                    return;
                                                // 更新数据
                                                MSeniorSubChain _UpdateModel = new MSeniorSubChain();
                                                // 从读取赋值
                                                ReaderToModel(_TreeReader, _UpdateModel, null);
                                                // 插入字符串内容(输入数据变化,退出插入)
                                                if (!InsertEditFun(_UpdateModel, aData))
                                                {
                                                    // Rows for which InsertEditFun returns false advance
                                                    // progress only; nothing is written or counted in
                                                    // SuccessCount for them.
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                    continue;
                                                }
                                                // Backup
                                                if (aData.NeedBackup)
                                                {
                                                    // The backup model is prepared before validation, so
                                                    // validation sees the prepared values.
                                                    SetAddDefault(aKey, _UpdateModel);
                                                    UpdateBak(_UpdateModel);
                                                }
                                                else
                                                {
                                                    // LastUpdateTime
                                                    _UpdateModel.LastUpdateTime = _UpdateTime;
                                                }

                                                // Thesaurus和速查数据                           
                                                List<ValidResult> _Valid = ToValid(aKey, _UpdateModel, aData.Coloums, true);
                                                // 本地状态
                                                List<LocalStatusModel> _LocalStatus = null;
                                                // Validation covers the chosen columns of the edited
                                                // model; each result keeps only its column name and
                                                // error code.
                                                if (_Valid != null && _Valid.Count > 0)
                                                {
                                                    _LocalStatus = new List<LocalStatusModel>();
                                                    foreach (ValidResult vr in _Valid)
                                                    {
                                                        LocalStatusModel ls = new LocalStatusModel();
                                                        ls.ColumnName = vr.ColumnName;
                                                        ls.ErrorCode = vr.ErrorCode;
                                                        _LocalStatus.Add(ls);
                                                    }
                                                }
                                                // LocalStatus
                                                List<LocalStatusModel> _DbLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_UpdateModel.LocalStatus);
                                                // Same merge as in BatchReplace: stored entries for
                                                // chosen columns are replaced by the fresh results,
                                                // and entries for other columns are kept.
                                                if (_LocalStatus != null && _LocalStatus.Count > 0)
                                                {
                                                    if (_DbLocalStatus == null)
                                                        _DbLocalStatus = new List<LocalStatusModel>();
                                                    else
                                                        _DbLocalStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                    _DbLocalStatus.AddRange(_LocalStatus);
                                                }
                                                else
                                                {
                                                    if (_DbLocalStatus != null)
                                                        _DbLocalStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                                // An empty or missing list is stored as an empty
                                                // string.
                                                if (_DbLocalStatus == null || _DbLocalStatus.Count == 0)
                                                    _UpdateModel.LocalStatus = "";
                                                else
                                                    _UpdateModel.LocalStatus = JsonHelper.SerializeObject(_DbLocalStatus);
                                                // Tag
                                                if (_UpdateModel.Tag == ETagType.Default)
                                                {
                                                    // A tag that is not Default keeps its value.
                                                    _UpdateModel.Tag = ETagType.Update;
                                                }
                                                if (aData.NeedBackup)
                                                {
                                                    // 添加
                                                    m_Dal.SetParameter(_EditCommand, _UpdateModel);
                                                    // Inserts the whole edited model as a new record.
                                                    m_Dal.ExecuteNonQuery(_EditCommand);
                                                }
                                                else
                                                {
                                                    // 更新
                                                    m_Dal.SetParameter(_EditCommand, "UUID", _UpdateModel.UUID);
                                                    // Binds only _UpdateColumns for the row keyed by
                                                    // UUID.
                                                    m_Dal.SetParameter(_EditCommand, _UpdateModel, _UpdateColumns.ToArray());
                                                    m_Dal.ExecuteNonQuery(_EditCommand);
                                                    // 重复回退标识符
                                                    if (EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        // Runs the tag command for the same UUID right after
                                                        // the update, only when IgnoreTagCheck is 0.
                                                        m_Dal.SetParameter(_SetTagCommand, "UUID", _UpdateModel.UUID);
                                                        m_Dal.ExecuteNonQuery(_SetTagCommand);
                                                    }
                                                }
                                                // 表格数据变化
                                                if (aData.NeedBackup)
                                                {
                                                    // Only inserted rows go into the grid index.
                                                    _GridAgent.Add(EDataType.SeniorSubChain, _UpdateModel.GroupUUID, _UpdateModel.UUID);
                                                }
                                                // 树状数据变化(按TreeTag&EditStatus)
                                                _TreeStatus.Add(EDataType.SeniorSubChain, _UpdateModel.GroupUUID);
                                                // 进度
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                // Reached only by written rows, so progress and
                                                // SuccessCount rise together here.
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                // 执行数+1
                                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs and clears _TaskResult so the remaining chunks stop and the
                            // final Result becomes false.
                            GipLogConfig.GetLog().Print.Error(ex);
                            _TaskResult = false;
                        }
                    }, delegate (int index, int taskId, List<long> taskUuid)
                    {
                        // Console output only: chunk index, task id, first UUID and list size at
                        // start.
                        Console.WriteLine("执行n开始:{0},任务编号:{1},UUID:{2},个数:{3}", index, taskId, taskUuid[0], taskUuid.Count);
                    }, delegate (int index, int taskId, List<long> taskUuid)
                    {
                        // Same console line on success.
                        Console.WriteLine("执行n成功:{0},任务编号:{1},UUID:{2},个数:{3}", index, taskId, taskUuid[0], taskUuid.Count);
                    }, delegate (int index, int taskId, List<long> taskUuid)
                    {
                        // Same console line on stop.
                        Console.WriteLine("执行n停止:{0},任务编号:{1},UUID:{2},个数:{3}", index, taskId, taskUuid[0], taskUuid.Count);
                    }, delegate (int index, int taskId, List<long> taskUuid, Exception e)
                    {
                        // Receives the exception but writes only the four values.
                        Console.WriteLine("执行n故障:{0},任务编号:{1},UUID:{2},个数:{3}", index, taskId, taskUuid[0], taskUuid.Count);
                    });
                    //
                    _EditResult.Result = _EditResult.Result && _TaskResult;
                    // Returning here still runs the finally, which reports the result.
                    if (!_EditResult.Result)
                        return;
                }

            }
            catch (Exception ex)
            {
                // Catches failures outside the chunks, including exceptions from DBHelper.
                _EditResult.Result = false;
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            finally
            {
                // Reports the result on every exit from the try block, including cancel.
                aComm.ReportReturn(_EditResult);
            }
        }
        /// <summary>
        /// 批量编辑(删除)
        /// </summary>
        public static void BatchDelete(Domain.Common.TaskCommand aComm, Domain.Common.DBKey aKey, Domain.Common.WordDeleteEditModel aData)
        {
            // For each row, runs the after-string step and then the before-string step, each
            // preceded by its backup call. It then re-validates the row, sets LocalStatus and Tag
            // on the model, and inserts or updates it as the other two methods do. Unlike them,
            // it has no catch inside the chunk callback and no _TaskResult flag.
            AdvEditResult _EditResult = new AdvEditResult();
            //
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            // Created outside the try block; they collect the groups and inserted rows written by
            // the loop.
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            //
            try
            {
                // Posts the status text before any work starts.
                aComm.ReportText(null, new int[] { 1 }, new string[] { "正在编辑网站情报的通知数据" });
                //
                List<string> _UpdateColumns = new List<string>();
                foreach (string column in aData.Coloums)
                {
                    // Same filter as the other two methods, written as one condition: query-only
                    // columns, UUID and LastUpdateTime are not taken from the chosen list.
                    if (m_QueryColumns.Contains(column) || column.Equals("UUID") || column.Equals("LastUpdateTime"))
                        continue;
                    _UpdateColumns.Add(column);
                }
                // LocalStatus and Tag are always bound because the loop recomputes both.
                _UpdateColumns.AddRange(new string[] { "LocalStatus", "Tag" });
                // LastUpdateTime is always the last SET column.
                _UpdateColumns.Add("LastUpdateTime");
                // Shared timestamp for every in-place update in this run.
                DateTime _UpdateTime = DateTime.Now;
                //
                using (DBHelper _DBHelper = new DBHelper(aKey))
                {
                    // 编辑数据
                    if (aComm.IsCancel)
                        return;
                    // Here Result is the batch's outcome alone, with no flag combined into it; an
                    // exception thrown in this callback goes straight to BatchUpdateMultiTaskLong,
                    // and its effect on Result depends on that class.
                    _EditResult.Result = new BatchUpdateMultiTaskLong(300, delegate (List<long> taskUuid)
                    {
                        // Cancel is checked per chunk and per row; rows written before it stay
                        // written.
                        if (aComm.IsCancel)
                            return;
                        // 设置查询条件(插入的编辑对象)
                        List<SqlWhere> _SqlWhereList = new List<SqlWhere>();
                        // Selects only the rows whose UUID is in this call's list.
                        SqlWhere _SqlWhere = m_Dal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                        _SqlWhereList.Add(_SqlWhere);
                        // 备份:添加, 否则:更新
                        DbCommand _EditCommand = aData.NeedBackup ? m_Dal.GetInsertCommand(_DBHelper.Conn)
                            : m_Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                        // Column为空:选择所有的列
                        using (DbCommand _SelectCommand = m_Dal.GetSelectCommand(_DBHelper.Conn, _SqlWhereList, null, null, null))
                        using (DbCommand _SetTagCommand = m_Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            // The select, tag command and reader are disposed when the chunk ends,
                            // including on an early return.
                            using (DbDataReader _TreeReader = m_Dal.ExecuteReader(_SelectCommand))
                            {
                                // A null reader leaves this chunk with nothing processed.
                                if (_TreeReader != null)
                                {
                                    while (_TreeReader.Read())
                                    {
                                        // There is no failure flag here, so only cancel stops the
                                        // row loop early.
                                        if (aComm.IsCancel)
                                            return;
                                        // 读取数据
                                        MSeniorSubChain _UpdateModel = new MSeniorSubChain();
                                        // 从读取赋值
                                        ReaderToModel(_TreeReader, _UpdateModel, null);

                                        // 删除后一字符串内容(输入数据变化,退出插入)
                                        if (!AfterStrBackup(_UpdateModel, aData))
                                            continue;
                                        // Any of the four steps can end the row with continue. A
                                        // row stopped at any step is not written, not counted in
                                        // SuccessCount, and its in-memory edits are dropped. This
                                        // method never calls ReportValue, so no progress is
                                        // reported for any row.
                                        if (!AfterStrEditFun(_UpdateModel, aData))
                                            continue;
                                        // 删除前一字符串内容(输入数据变化,退出插入)
                                        if (!BeforeStrBackup(_UpdateModel, aData))
                                            continue;
                                        // Reached only when both after-string steps returned true,
                                        // so both edits apply to the same model in that order.
                                        if (!BeforeStrEditFun(_UpdateModel, aData))
                                            continue;
                                        // Backup
                                        if (aData.NeedBackup)
                                        {
                                            // The backup model is prepared before validation;
                                            // otherwise the shared timestamp is applied.
                                            SetAddDefault(aKey, _UpdateModel);
                                            UpdateBak(_UpdateModel);
                                        }
                                        else
                                            _UpdateModel.LastUpdateTime = _UpdateTime;

                                        // Thesaurus和速查数据                           
                                        List<ValidResult> _Valid = ToValid(aKey, _UpdateModel, aData.Coloums, true);
                                        // 本地状态
                                        List<LocalStatusModel> _LocalStatus = null;
                                        // Validation results for the chosen columns become
                                        // LocalStatusModel entries carrying column name and error
                                        // code.
                                        if (_Valid != null && _Valid.Count > 0)
                                        {
                                            _LocalStatus = new List<LocalStatusModel>();
                                            foreach (ValidResult vr in _Valid)
                                            {
                                                LocalStatusModel ls = new LocalStatusModel();
                                                ls.ColumnName = vr.ColumnName;
                                                ls.ErrorCode = vr.ErrorCode;
                                                _LocalStatus.Add(ls);
                                            }
                                        }
                                        // LocalStatus
                                        List<LocalStatusModel> _DbLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_UpdateModel.LocalStatus);
                                        // Same merge as above: stored entries for chosen columns
                                        // are replaced by the fresh results, and other columns
                                        // keep theirs.
                                        if (_LocalStatus != null && _LocalStatus.Count > 0)
                                        {
                                            if (_DbLocalStatus == null)
                                                _DbLocalStatus = new List<LocalStatusModel>();
                                            else
                                                _DbLocalStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                            _DbLocalStatus.AddRange(_LocalStatus);
                                        }
                                        else
                                        {
                                            if (_DbLocalStatus != null)
                                                _DbLocalStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        // An empty or missing list is stored as an empty string.
                                        if (_DbLocalStatus == null || _DbLocalStatus.Count == 0)
                                            _UpdateModel.LocalStatus = "";
                                        else
                                            _UpdateModel.LocalStatus = JsonHelper.SerializeObject(_DbLocalStatus);
                                        // Tag
                                        if (_UpdateModel.Tag == ETagType.Default)
                                        {
                                            // Only a Default tag is changed.
                                            _UpdateModel.Tag = ETagType.Update;
                                        }
                                        if (aData.NeedBackup)
                                        {
                                            // 添加
                                            m_Dal.SetParameter(_EditCommand, _UpdateModel);
                                            // Inserts the whole edited model as a new record.
                                            m_Dal.ExecuteNonQuery(_EditCommand);
                                            // The grid add sits inside the insert branch here,
                                            // giving the same effect as the separate NeedBackup
                                            // check in the other two methods.
                                            _GridAgent.Add(EDataType.SeniorSubChain, _UpdateModel.GroupUUID, _UpdateModel.UUID);
                                        }
                                        else
                                        {
                                            // 更新
                                            m_Dal.SetParameter(_EditCommand, "UUID", _UpdateModel.UUID);
                                            // Binds only _UpdateColumns for the row keyed by UUID.
                                            m_Dal.SetParameter(_EditCommand, _UpdateModel, _UpdateColumns.ToArray());
                                            m_Dal.ExecuteNonQuery(_EditCommand);
                                            // 重复回退标识符
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                // Runs the tag command for the same UUID after the
                                                // update, only when IgnoreTagCheck is 0.
                                                m_Dal.SetParameter(_SetTagCommand, "UUID", _UpdateModel.UUID);
                                                m_Dal.ExecuteNonQuery(_SetTagCommand);
                                            }
                                        }

                                        // 树状数据变化(按TreeTag&EditStatus)
                                        _TreeStatus.Add(EDataType.SeniorSubChain, _UpdateModel.GroupUUID);

                                        // 执行数+1
                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }, delegate (int index, int taskId, List<long> taskUuid)
                    {
                        // Console output only: chunk index, task id, first UUID and list size at
                        // start.
                        Console.WriteLine("执行n开始:{0},任务编号:{1},UUID:{2},个数:{3}", index, taskId, taskUuid[0], taskUuid.Count);
                    }, delegate (int index, int taskId, List<long> taskUuid)
                    {
                        // Same console line on success.
                        Console.WriteLine("执行n成功:{0},任务编号:{1},UUID:{2},个数:{3}", index, taskId, taskUuid[0], taskUuid.Count);
                    }, delegate (int index, int taskId, List<long> taskUuid)
                    {
                        // Same console line on stop.
                        Console.WriteLine("执行n停止:{0},任务编号:{1},UUID:{2},个数:{3}", index, taskId, taskUuid[0], taskUuid.Count);
                    }, delegate (int index, int taskId, List<long> taskUuid, Exception e)
                    {
                        // Receives the exception but writes only the four values.
                        Console.WriteLine("执行n故障:{0},任务编号:{1},UUID:{2},个数:{3}", index, taskId, taskUuid[0], taskUuid.Count);
                    });
                    //
                    if (!_EditResult.Result)
                        return;
                }

            }
            catch (Exception ex)
            {
                // Catches exceptions from DBHelper, from building the column list, and anything
                // BatchUpdateMultiTaskLong passes on.
                _EditResult.Result = false;
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            finally
            {
                // Reports the result on every exit from the try block, including cancel.
                aComm.ReportReturn(_EditResult);
            }
        }
	}
}
