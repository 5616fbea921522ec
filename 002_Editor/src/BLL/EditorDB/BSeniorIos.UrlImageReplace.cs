/*
 * Runs three batch edits over iOS records chosen by a task filter: field defaults and review
 * timing, image relations, and regex text replacement. Each public method passes a callback to
 * AdvEditProcHelper.IosRelateProc. That callback counts rows, trims the requested columns to an
 * allowed set, and starts TaskService.Go, whose _TaskDo receives lists of record UUIDs. For each
 * row it loads an MSeniorIos and applies the matching private edit function. It then merges check
 * results into LocalStatus, stamps the tag and update time, and writes the columns back. A row the
 * edit function rejects is counted for progress but not written.
 */
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Privonex.MainSDK;
using Privonex.MainSDK.V2;
using log4net;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Text.RegularExpressions;


namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// IOS
    /// </summary>
    public partial class BSeniorIos
    {
        #region 高级编辑

        /// <summary>
        /// URL编辑
        /// </summary>
        /// <param name="aComm">任务接口</param>
        /// <param name="aKey">数据库key</param>
        /// <param name="aData">URL编辑内容</param>
        /// <param name="aResultMsg">结果信息</param>
        /// <returns>是否成功</returns>
        public static bool URLEdit(TaskCommand aComm, DBKey aKey, URLEditModel aData, out String aResultMsg)
        {
            // The boolean result and aResultMsg come from IosRelateProc; the callback only
            // prepares and launches the batch work. The local functions below capture the
            // callback's parameters. As a result, _TaskResult, _TreeStatus and _EditResult are the
            // same variables in every call of _TaskDo, and a change made in one batch is seen by
            // the next.
            return AdvEditProcHelper.IosRelateProc(aKey, true, SdkCommDefine.GetReportModuleIos(), aComm, aData.TaskFilter, out aResultMsg, (_DBHelper, _TaskResult, _TreeStatus, _Search, _TableIosAccess, _EditResult) =>
            {
                //获取总数
                var _TaskTotalCount = 0;
                // The count comes back as text and is parsed as a double, then truncated to int.
                // For example, "1500" gives 1500, while an empty or non-numeric result gives 0. A
                // count of 0 or less ends the edit before any column is checked or any row is
                // read.
                _TaskTotalCount = double.TryParse(IBLL.GetCountCommand(_DBHelper.Conn).ExecuteScalar2String(), out double _taskTotalCount) ? (int)_taskTotalCount : 0;
                if (_TaskTotalCount <= 0)
                {
                    return;
                }
                //选中列
                aData.Coloums.RemoveAll(e => !EditorConst.URLEditColumns.Contains(e));
                // The RemoveAll above filters the caller's own list in place, keeping only names
                // found in EditorConst.URLEditColumns. If nothing allowed is left, the edit stops
                // here. URLEditFun, ToValid and the LocalStatus merge all work from this trimmed
                // list, so the order matters: trim first, then build the update columns.
                if (aData.Coloums.Count <= 0)
                {
                    return;
                }
                //初始值
                var _TaskCurrentCount = 0;
                // Taken once before any batch starts, so every row written in this run gets the
                // same LastUpdateTime, however long the run takes.
                var _UpdateTime = DateTime.Now;
                // Builds the UPDATE column list from the trimmed columns plus the update-time
                // column. It is computed once and reused, both to build the update command and to
                // fill its parameters for every row. Those two uses must name the same columns.
                var _UpdateColumns = IBLL.SetDataNoStatusNoRev(e =>
                {
                    return e.Coloums.Concat(new String[] { IBLL.UpdateTime() });
                }, aData);
                //加载数据块
                Task _TaskPack(List<Int64> taskUuid) { return null; }
                //新的任务进程处理
                void _TaskDo(List<Int64> taskUuid)
                {
                    // Called by TaskService.Go with one list of record UUIDs per call. The whole
                    // body sits in one try block, so an exception on any row ends the current
                    // batch. Rows already written in that batch stay written.
                    try
                    {
                        // Checked before any query, so a batch that starts after an earlier
                        // failure or a cancel request returns at once without reading rows.
                        if (!_TaskResult)
                        {
                            return;
                        }
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        //执行SQL步骤
                        var _Sqls = new List<SqlWhere>();
                        // Restricts the SELECT to rows whose UUID is in this call's list, so each
                        // batch reads only its own slice of the filtered records.
                        var _Sql1 = IBLL.GetWhereContain(ESqlConnectionSign.And, ColN.UUID, taskUuid);
                        _Sqls.Add(_Sql1);

                        //获取操作对象
                        using (var _Command1 = IBLL.GetSelectCommand(_DBHelper.Conn, _Sqls))
                        using (var _Command2 = IBLL.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        using (var _Command3 = IBLL.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        using (var _Reader = IBLL.ExecuteReader(_Command1))
                        {
                            // The update and tag commands are created once per batch, and only
                            // their parameters change per row. A null reader means the batch ends
                            // without counting or writing anything.
                            if (_Reader != null)
                            {
                                //遍历SQL语句
                                while (_Reader.Read())
                                {
                                    // Rechecked for every row, so a failure in another batch or a
                                    // cancel during a long batch stops this loop midway. Rows
                                    // updated before the stop are not rolled back here.
                                    if (!_TaskResult)
                                    {
                                        return;
                                    }
                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }
                                    //实例化一个
                                    var _Model = new MSeniorIos();
                                    //填充对象
                                    ReaderToModel(_Reader, _Model);
                                    //URL编辑
                                    var _Success = URLEditFun(_Model, aData);
                                    // A false result leaves the row unwritten. It still advances
                                    // _TaskCurrentCount so the reported progress can reach the
                                    // total, but the success counter is not raised. As shown,
                                    // URLEditFun returns true on every path.
                                    if (!_Success)
                                    {
                                        //计算总数
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        continue;
                                    }
                                    //获取检查结果
                                    var _ValidList = ToValid(aKey, _Model, aData.Coloums);
                                    // ToValid is given only the edited columns. Each result is
                                    // copied into a LocalStatusModel that keeps just the column
                                    // name and error code. An empty or null result leaves
                                    // _LocalValid null.
                                    var _LocalValid = default(List<LocalStatusModel>);
                                    if (_ValidList != null && _ValidList.Count > 0)
                                    {
                                        _LocalValid = new List<LocalStatusModel>();
                                        foreach (var _valid in _ValidList)
                                        {
                                            var _local = new LocalStatusModel();
                                            _local.ColumnName = _valid.ColumnName;
                                            _local.ErrorCode = _valid.ErrorCode;
                                            _LocalValid.Add(_local);
                                        }
                                    }
                                    //重置检查结果
                                    var _ResetValid = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                    // LocalStatus holds a JSON list. Entries for the edited
                                    // columns are replaced by the new check results, and entries
                                    // for other columns are kept. For example, stored
                                    // [{A,1},{B,2}] with edited columns [A] and a new result {A,5}
                                    // gives [{B,2},{A,5}]; with no new result it gives [{B,2}].
                                    if (_LocalValid != null && _LocalValid.Count > 0)
                                    {
                                        if (_ResetValid == null)
                                        {
                                            _ResetValid = new List<LocalStatusModel>();
                                        }
                                        else { _ResetValid.RemoveAll(e => aData.Coloums.Contains(e.ColumnName)); }
                                        _ResetValid.AddRange(_LocalValid);
                                    }
                                    else
                                    {
                                        if (_ResetValid != null)
                                        { _ResetValid.RemoveAll(e => aData.Coloums.Contains(e.ColumnName)); }
                                    }
                                    // An empty or missing merged list is saved as an empty string,
                                    // not as "[]". A row with no outstanding errors on any column
                                    // therefore ends with a blank LocalStatus.
                                    if (_ResetValid == null || _ResetValid.Count == 0)
                                    {
                                        _Model.LocalStatus = "";
                                    }
                                    else
                                    {
                                        _Model.LocalStatus = JsonHelper.SerializeObject(_ResetValid);
                                    }
                                    //update_user
                                    if (_Model.Tag == ETagType.Default)
                                    {
                                        // Only a Default tag is changed, to OTHER_TASK; any other
                                        // tag already on the row is kept.
                                        _Model.Tag = ETagType.OTHER_TASK;
                                    }
                                    //update_time
                                    _Model.LastUpdateTime = _UpdateTime;
                                    //UPDATE
                                    IBLL.SetParameter(_Command2, ColN.UUID, _Model.UUID);
                                    // The UUID parameter set just above selects the row. This call
                                    // fills the value parameters from the model for the same
                                    // column array used to build _Command2.
                                    IBLL.SetParameter(_Command2, _Model, _UpdateColumns.ToArray());
                                    IBLL.ExecuteNonQuery(_Command2);
                                    //Tag
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        // Runs only when EditorConfig.IgnoreTagCheck is 0, after
                                        // the UPDATE and for the same UUID. Any other setting
                                        // skips this second statement for every row.
                                        IBLL.SetParameter(_Command3, ColN.UUID, _Model.UUID);
                                        IBLL.ExecuteNonQuery(_Command3);
                                    }
                                    //处理树状接口
                                    _TreeStatus.Add(EDataType.SeniorIos, _Model.GroupUUID);
                                    //计算总数
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    // _TaskCurrentCount counts every row handled, including rows
                                    // the edit function rejected, while _EditResult.SuccessCount
                                    // counts only rows that were written. Both are raised through
                                    // MyTools.CountIncrement by reference.
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // The exception is logged and the captured _TaskResult is set to false.
                        // The checks at the start of _TaskDo and in the row loop then stop later
                        // batches.
                        MainLog.I.Print.Error(e);
                        _TaskResult = false;
                    }
                }
                //停止任务进程处理
                void _TaskDone() { }

                //任务执行命令
                TaskService.Go(e =>
                {
                    // All reading and writing for this edit happens in _TaskDo; the other
                    // delegates given to TaskService.Go here do no row work themselves.
                    return default(TaskPackV2);
                }, _TaskPack, _TaskDo, _TaskDone);
            });
        }

        /// <summary>
        /// 应用库关系编辑
        /// </summary>
        /// <param name="aComm">任务接口</param>
        /// <param name="aKey">数据库key</param>
        /// <param name="aData">图片编辑内容</param>
        /// <param name="aResultMsg">结果信息</param>
        /// <returns>是否成功</returns>
        public static bool ImageEdit(TaskCommand aComm, DBKey aKey, ImageEditModel aData, out String aResultMsg)
        {
            // Follows the same batch pipeline as URLEdit, but the columns are trimmed to
            // EditorConst.IosImageEditColumns and each row is edited by ImageEditFun. There is
            // also an extra per-row condition on AppLibRelations.
            return AdvEditProcHelper.IosRelateProc(aKey, true, SdkCommDefine.GetReportModuleIos(), aComm, aData.TaskFilter, out aResultMsg, (_DBHelper, _TaskResult, _TreeStatus, _Search, _TableIosAccess, _EditResult) =>
            {
                //获取总数
                var _TaskTotalCount = 0;
                // Parsed like the count in URLEdit. A zero, negative or unparsable count ends the
                // edit before the columns are trimmed.
                _TaskTotalCount = double.TryParse(IBLL.GetCountCommand(_DBHelper.Conn).ExecuteScalar2String(), out double _taskTotalCount) ? (int)_taskTotalCount : 0;
                if (_TaskTotalCount <= 0)
                {
                    return;
                }
                //选中列
                aData.Coloums.RemoveAll(e => !EditorConst.IosImageEditColumns.Contains(e));
                // Names not in EditorConst.IosImageEditColumns are removed from the caller's list
                // in place. An empty result stops the edit before any batch is launched.
                if (aData.Coloums.Count <= 0)
                {
                    return;
                }
                //初始值
                var _TaskCurrentCount = 0;
                // Computed once, so all rows written by this image edit share one update time.
                var _UpdateTime = DateTime.Now;
                var _UpdateColumns = IBLL.SetDataNoStatusNoRev(e =>
                {
                    return e.Coloums.Concat(new String[] { IBLL.UpdateTime() });
                }, aData);
                //加载数据块
                Task _TaskPack(List<Int64> taskUuid) { return null; }
                //新的任务进程处理
                void _TaskDo(List<Int64> taskUuid)
                {
                    // Receives one UUID list per call. Failures are caught below for the whole
                    // batch and recorded in the captured _TaskResult.
                    try
                    {
                        if (!_TaskResult)
                        {
                            return;
                        }
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        //执行SQL步骤
                        var _Sqls = new List<SqlWhere>();
                        // Only rows whose UUID is in this batch's list are selected.
                        var _Sql1 = IBLL.GetWhereContain(ESqlConnectionSign.And, ColN.UUID, taskUuid);
                        _Sqls.Add(_Sql1);

                        //获取操作对象
                        using (var _Command1 = IBLL.GetSelectCommand(_DBHelper.Conn, _Sqls))
                        using (var _Command2 = IBLL.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        using (var _Command3 = IBLL.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        using (var _Reader = IBLL.ExecuteReader(_Command1))
                        {
                            // The update and default-tag commands are prepared once here and
                            // reused for every row of the batch. A null reader skips the batch.
                            if (_Reader != null)
                            {
                                //遍历SQL语句
                                while (_Reader.Read())
                                {
                                    // Checked per row so a cancel or an earlier failure stops the
                                    // batch between rows.
                                    if (!_TaskResult)
                                    {
                                        return;
                                    }
                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }
                                    //实例化一个
                                    var _Model = new MSeniorIos();
                                    //填充对象
                                    ReaderToModel(_Reader, _Model);
                                    //应用库关系编辑模式下，EditorConst.ImageEditColums的都必须没有应用库
                                    if (String.IsNullOrEmpty(_Model.AppLibRelations) || _Model.AppLibRelations.Equals("[]"))
                                    {
                                        //图片高级编辑
                                        var _Success = ImageEditFun(_Model, aData);
                                        // Only rows whose AppLibRelations is null, empty or
                                        // exactly "[]" reach this point. A row with relations is
                                        // passed over without advancing _TaskCurrentCount or the
                                        // success count. ImageEditFun returns false when a regex
                                        // stage empties a selected field; such a row counts toward
                                        // progress and is not written.
                                        if (!_Success)
                                        {
                                            //计算总数
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }
                                        //获取检查结果
                                        var _ValidList = ToValid(aKey, _Model, aData.Coloums);
                                        // Only the edited image columns are checked, and each
                                        // result is reduced to its column name and error code.
                                        var _LocalValid = default(List<LocalStatusModel>);
                                        if (_ValidList != null && _ValidList.Count > 0)
                                        {
                                            _LocalValid = new List<LocalStatusModel>();
                                            foreach (var _valid in _ValidList)
                                            {
                                                var _local = new LocalStatusModel();
                                                _local.ColumnName = _valid.ColumnName;
                                                _local.ErrorCode = _valid.ErrorCode;
                                                _LocalValid.Add(_local);
                                            }
                                        }
                                        //重置检查结果
                                        var _ResetValid = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                        // Replaces stored entries for the edited columns with the
                                        // new results and keeps entries for other columns. When
                                        // there are no new results, entries for the edited columns
                                        // are simply removed.
                                        if (_LocalValid != null && _LocalValid.Count > 0)
                                        {
                                            if (_ResetValid == null)
                                            {
                                                _ResetValid = new List<LocalStatusModel>();
                                            }
                                            else { _ResetValid.RemoveAll(e => aData.Coloums.Contains(e.ColumnName)); }
                                            _ResetValid.AddRange(_LocalValid);
                                        }
                                        else
                                        {
                                            if (_ResetValid != null)
                                            { _ResetValid.RemoveAll(e => aData.Coloums.Contains(e.ColumnName)); }
                                        }
                                        // An empty merged list is stored as "" rather than
                                        // serialised.
                                        if (_ResetValid == null || _ResetValid.Count == 0)
                                        {
                                            _Model.LocalStatus = "";
                                        }
                                        else
                                        {
                                            _Model.LocalStatus = JsonHelper.SerializeObject(_ResetValid);
                                        }
                                        //update_user
                                        if (_Model.Tag == ETagType.Default)
                                        {
                                            // A Default tag becomes OTHER_TASK; other tags stay as
                                            // they are.
                                            _Model.Tag = ETagType.OTHER_TASK;
                                        }
                                        //update_time
                                        _Model.LastUpdateTime = _UpdateTime;
                                        //UPDATE
                                        IBLL.SetParameter(_Command2, ColN.UUID, _Model.UUID);
                                        // The value parameters come from the model after
                                        // ImageEditFun changed it, using the same column array the
                                        // command was built with.
                                        IBLL.SetParameter(_Command2, _Model, _UpdateColumns.ToArray());
                                        IBLL.ExecuteNonQuery(_Command2);
                                        //Tag
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            // The second statement runs only when
                                            // EditorConfig.IgnoreTagCheck is 0.
                                            IBLL.SetParameter(_Command3, ColN.UUID, _Model.UUID);
                                            IBLL.ExecuteNonQuery(_Command3);
                                        }
                                        //处理树状接口
                                        _TreeStatus.Add(EDataType.SeniorIos, _Model.GroupUUID);
                                        //计算总数
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        // The success count is raised only after the UPDATE and
                                        // optional tag statement ran without an exception.
                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Logging and clearing the captured _TaskResult stops later batches and
                        // later rows.
                        MainLog.I.Print.Error(e);
                        _TaskResult = false;
                    }
                }
                //停止任务进程处理
                void _TaskDone() { }

                //任务执行命令
                TaskService.Go(e =>
                {
                    // The row work for this edit is all in _TaskDo.
                    return default(TaskPackV2);
                }, _TaskPack, _TaskDo, _TaskDone);
            });
        }

        /// <summary>
        /// 正文替换编辑
        /// </summary>
        /// <param name="aComm">任务接口</param>
        /// <param name="aKey">数据库key</param>
        /// <param name="aData">正文替换内容</param>
        /// <param name="aResultMsg">结果信息</param>
        /// <returns>是否成功</returns>
        public static bool WordReplaceEdit(TaskCommand aComm, DBKey aKey, WordReplaceEditModel aData, out String aResultMsg)
        {
            // Same batch pipeline again, with the columns trimmed to
            // EditorConst.WordReplaceColumns and each row edited by WordReplaceEditFun. One Regex
            // built from the rules is used for all rows.
            return AdvEditProcHelper.IosRelateProc(aKey, true, SdkCommDefine.GetReportModuleIos(), aComm, aData.TaskFilter, out aResultMsg, (_DBHelper, _TaskResult, _TreeStatus, _Search, _TableIosAccess, _EditResult) =>
            {
                //获取总数
                var _TaskTotalCount = 0;
                // Parsed as in the other edits. A count of 0 or less returns before the rules are
                // turned into a Regex.
                _TaskTotalCount = double.TryParse(IBLL.GetCountCommand(_DBHelper.Conn).ExecuteScalar2String(), out double _taskTotalCount) ? (int)_taskTotalCount : 0;
                if (_TaskTotalCount <= 0)
                {
                    return;
                }
                //是否替换
                var _Regex = aData.Rules.ToRegex();
                // The replacement rules become one Regex before the columns are trimmed. If
                // ToRegex gives null, the edit ends without reading rows and the caller's column
                // list is left untouched.
                if (_Regex == null) { return; }
                //选中列
                aData.Coloums.RemoveAll(e => !EditorConst.WordReplaceColumns.Contains(e));
                // The trim changes the caller's list in place. With no allowed column left,
                // nothing is read or written.
                if (aData.Coloums.Count <= 0)
                {
                    return;
                }
                //初始值
                var _TaskCurrentCount = 0;
                // One timestamp for every row changed by this replacement run.
                var _UpdateTime = DateTime.Now;
                var _UpdateColumns = IBLL.SetDataNoStatusNoRev(e =>
                {
                    return e.Coloums.Concat(new String[] { IBLL.UpdateTime() });
                }, aData);
                //加载数据块
                Task _TaskPack(List<Int64> taskUuid) { return null; }
                //新的任务进程处理
                void _TaskDo(List<Int64> taskUuid)
                {
                    // One UUID list per call; an exception ends this batch and, through
                    // _TaskResult, the later ones.
                    try
                    {
                        if (!_TaskResult)
                        {
                            return;
                        }
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        //执行SQL步骤
                        var _Sqls = new List<SqlWhere>();
                        // The SELECT is limited to this batch's UUIDs.
                        var _Sql1 = IBLL.GetWhereContain(ESqlConnectionSign.And, ColN.UUID, taskUuid);
                        _Sqls.Add(_Sql1);

                        //获取操作对象
                        using (var _Command1 = IBLL.GetSelectCommand(_DBHelper.Conn, _Sqls))
                        using (var _Command2 = IBLL.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        using (var _Command3 = IBLL.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        using (var _Reader = IBLL.ExecuteReader(_Command1))
                        {
                            // The update command and the tag command are reused across the rows of
                            // this reader. A null reader ends the batch.
                            if (_Reader != null)
                            {
                                //遍历SQL语句
                                while (_Reader.Read())
                                {
                                    // Per-row stop checks, as in the other edits.
                                    if (!_TaskResult)
                                    {
                                        return;
                                    }
                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }
                                    //实例化一个
                                    var _Model = new MSeniorIos();
                                    //填充对象
                                    ReaderToModel(_Reader, _Model);
                                    //正文替换编辑
                                    var _Success = WordReplaceEditFun(_Model, aData, _Regex);
                                    // As shown, WordReplaceEditFun returns true on every path.
                                    // Every row read here is therefore written, even when the
                                    // Regex matched nothing in it, and the same Regex instance
                                    // serves every row of every batch.
                                    if (!_Success)
                                    {
                                        //计算总数
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        continue;
                                    }
                                    //获取检查结果
                                    var _ValidList = ToValid(aKey, _Model, aData.Coloums);
                                    // Check results for the replaced text columns are reduced to
                                    // column name and error code.
                                    var _LocalValid = default(List<LocalStatusModel>);
                                    if (_ValidList != null && _ValidList.Count > 0)
                                    {
                                        _LocalValid = new List<LocalStatusModel>();
                                        foreach (var _valid in _ValidList)
                                        {
                                            var _local = new LocalStatusModel();
                                            _local.ColumnName = _valid.ColumnName;
                                            _local.ErrorCode = _valid.ErrorCode;
                                            _LocalValid.Add(_local);
                                        }
                                    }
                                    //重置检查结果
                                    var _ResetValid = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                    // The merge keeps stored entries for columns outside the
                                    // replacement and swaps in the fresh results for the replaced
                                    // ones.
                                    if (_LocalValid != null && _LocalValid.Count > 0)
                                    {
                                        if (_ResetValid == null)
                                        {
                                            _ResetValid = new List<LocalStatusModel>();
                                        }
                                        else { _ResetValid.RemoveAll(e => aData.Coloums.Contains(e.ColumnName)); }
                                        _ResetValid.AddRange(_LocalValid);
                                    }
                                    else
                                    {
                                        if (_ResetValid != null)
                                        { _ResetValid.RemoveAll(e => aData.Coloums.Contains(e.ColumnName)); }
                                    }
                                    // With nothing left after the merge, LocalStatus is written as
                                    // an empty string.
                                    if (_ResetValid == null || _ResetValid.Count == 0)
                                    {
                                        _Model.LocalStatus = "";
                                    }
                                    else
                                    {
                                        _Model.LocalStatus = JsonHelper.SerializeObject(_ResetValid);
                                    }
                                    //update_user
                                    if (_Model.Tag == ETagType.Default)
                                    {
                                        // Only the Default tag is replaced.
                                        _Model.Tag = ETagType.OTHER_TASK;
                                    }
                                    //update_time
                                    _Model.LastUpdateTime = _UpdateTime;
                                    //UPDATE
                                    IBLL.SetParameter(_Command2, ColN.UUID, _Model.UUID);
                                    // Parameters are filled from the model holding the replaced
                                    // text, for the column array the command was built with.
                                    IBLL.SetParameter(_Command2, _Model, _UpdateColumns.ToArray());
                                    IBLL.ExecuteNonQuery(_Command2);
                                    //Tag
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        // Skipped entirely unless EditorConfig.IgnoreTagCheck is
                                        // 0.
                                        IBLL.SetParameter(_Command3, ColN.UUID, _Model.UUID);
                                        IBLL.ExecuteNonQuery(_Command3);
                                    }
                                    //处理树状接口
                                    _TreeStatus.Add(EDataType.SeniorIos, _Model.GroupUUID);
                                    //计算总数
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    // Reached only for rows whose UPDATE ran, so SuccessCount
                                    // counts written rows.
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // The failure is logged and recorded in the captured _TaskResult so the
                        // remaining rows and batches return early.
                        MainLog.I.Print.Error(e);
                        _TaskResult = false;
                    }
                }
                //停止任务进程处理
                void _TaskDone() { }

                //任务执行命令
                TaskService.Go(e =>
                {
                    // The replacement work for each batch happens in _TaskDo above.
                    return default(TaskPackV2);
                }, _TaskPack, _TaskDo, _TaskDone);
            });
        }
        #endregion
        #region Private  功能函数

        /// <summary>
        /// 导入 (高级编辑 URL编辑 功能函数)
        /// </summary>
        /// <param name="aModel"></param>
        /// <param name="aAdvEditUrl"></param>
        /// <returns></returns>
        private static bool URLEditFun(
            MSeniorIos aModel,
            URLEditModel aAdvEditUrl)
        {
            // Copies the selected columns so that removals here never change the caller's list,
            // which is reused for the next row. The model is edited in place and written by the
            // caller. When UseIfEmpty equals EChoice.TRUE, selected columns that are empty on this
            // row are only dropped from the copy and no value changes. Otherwise, empty values get
            // defaults and the review fields are recomputed.
            var _UpdateColumns = new List<string>(aAdvEditUrl.Coloums);
            #region 值处理
            //当该字段为空时，将跳过编辑处理
            if (aAdvEditUrl.UseIfEmpty == (Int32)EChoice.TRUE)
            {
                // A text field counts as empty when it is null or "", and a nullable field when it
                // has no value. Each check looks at a selected column only.
                if (_UpdateColumns.Contains(ColN.Platform) && String.IsNullOrEmpty(aModel.Platform))
                { _UpdateColumns.Remove(ColN.Platform); }

                if (_UpdateColumns.Contains(ColN.Urlchecktime) && !aModel.Urlchecktime.HasValue)
                { _UpdateColumns.Remove(ColN.Urlchecktime); }

                if (_UpdateColumns.Contains(ColN.AndroidAccelerate) && String.IsNullOrEmpty(aModel.AndroidAccelerate))
                { _UpdateColumns.Remove(ColN.AndroidAccelerate); }

                if (_UpdateColumns.Contains(ColN.AndroidAppName) && String.IsNullOrEmpty(aModel.AndroidAppName))
                { _UpdateColumns.Remove(ColN.AndroidAppName); }

                if (_UpdateColumns.Contains(ColN.AndroidAppsize) && !aModel.AndroidAppsize.HasValue)
                { _UpdateColumns.Remove(ColN.AndroidAppsize); }

                if (_UpdateColumns.Contains(ColN.AndroidApptype) && !aModel.AndroidApptype.HasValue)
                { _UpdateColumns.Remove(ColN.AndroidApptype); }

                if (_UpdateColumns.Contains(ColN.AndroidAtiAndroid) && String.IsNullOrEmpty(aModel.AndroidAtiAndroid))
                { _UpdateColumns.Remove(ColN.AndroidAtiAndroid); }

                if (_UpdateColumns.Contains(ColN.AndroidCateName) && String.IsNullOrEmpty(aModel.AndroidCateName))
                { _UpdateColumns.Remove(ColN.AndroidCateName); }

                if (_UpdateColumns.Contains(ColN.AndroidCrackType) && String.IsNullOrEmpty(aModel.AndroidCrackType))
                { _UpdateColumns.Remove(ColN.AndroidCrackType); }

                if (_UpdateColumns.Contains(ColN.AndroidDevelopLanguage) && String.IsNullOrEmpty(aModel.AndroidDevelopLanguage))
                { _UpdateColumns.Remove(ColN.AndroidDevelopLanguage); }

                if (_UpdateColumns.Contains(ColN.AndroidGameengine) && String.IsNullOrEmpty(aModel.AndroidGameengine))
                { _UpdateColumns.Remove(ColN.AndroidGameengine); }

                if (_UpdateColumns.Contains(ColN.IosAppFeatures) && String.IsNullOrEmpty(aModel.IosAppFeatures))
                { _UpdateColumns.Remove(ColN.IosAppFeatures); }

                if (_UpdateColumns.Contains(ColN.IosObbData) && String.IsNullOrEmpty(aModel.IosObbData))
                { _UpdateColumns.Remove(ColN.IosObbData); }

                if (_UpdateColumns.Contains(ColN.AppPaymentType) && !aModel.AppPaymentType.HasValue)
                { _UpdateColumns.Remove(ColN.AppPaymentType); }

                if (_UpdateColumns.Contains(ColN.RecDate) && !aModel.RecDate.HasValue)
                { _UpdateColumns.Remove(ColN.RecDate); }

                if (_UpdateColumns.Contains(ColN.ReviewDate) && !aModel.ReviewDate.HasValue)
                { _UpdateColumns.Remove(ColN.ReviewDate); }

                if (_UpdateColumns.Contains(ColN.OnlineService) && String.IsNullOrEmpty(aModel.OnlineService))
                { _UpdateColumns.Remove(ColN.OnlineService); }

                if (_UpdateColumns.Contains(ColN.Status) && String.IsNullOrEmpty(aModel.Status))
                { _UpdateColumns.Remove(ColN.Status); }

                if (_UpdateColumns.Contains(ColN.DelState) && !aModel.DelState.HasValue)
                { _UpdateColumns.Remove(ColN.DelState); }

                if (_UpdateColumns.Contains(ColN.AndroidVersion) && String.IsNullOrEmpty(aModel.AndroidVersion))
                { _UpdateColumns.Remove(ColN.AndroidVersion); }

                if (_UpdateColumns.Contains(ColN.AndroidAttViewSize) && String.IsNullOrEmpty(aModel.AndroidAttViewSize))
                { _UpdateColumns.Remove(ColN.AndroidAttViewSize); }

                if (_UpdateColumns.Contains(ColN.AndroidRemovableMedia) && String.IsNullOrEmpty(aModel.AndroidRemovableMedia))
                { _UpdateColumns.Remove(ColN.AndroidRemovableMedia); }

                if (_UpdateColumns.Contains(ColN.AndroidLabelSystem) && String.IsNullOrEmpty(aModel.AndroidLabelSystem))
                { _UpdateColumns.Remove(ColN.AndroidLabelSystem); }


                //新增字段（2018年4月18日）
                if (_UpdateColumns.Contains(ColN.AndroidSeStatus) && String.IsNullOrEmpty(aModel.AndroidSeStatus))
                { _UpdateColumns.Remove(ColN.AndroidSeStatus); }


                if (_UpdateColumns.Contains(ColN.AndroidSeId) && String.IsNullOrEmpty(aModel.AndroidSeId))
                { _UpdateColumns.Remove(ColN.AndroidSeId); }


                if (_UpdateColumns.Contains(ColN.AndroidSeCheckDate) && !aModel.AndroidSeCheckDate.HasValue)
                { _UpdateColumns.Remove(ColN.AndroidSeCheckDate); }


                if (_UpdateColumns.Contains(ColN.ReviewCycle) && !aModel.ReviewCycle.HasValue)
                { _UpdateColumns.Remove(ColN.ReviewCycle); }


                if (_UpdateColumns.Contains(ColN.ReviewDateInterval) && String.IsNullOrEmpty(aModel.ReviewDateInterval))
                { _UpdateColumns.Remove(ColN.ReviewDateInterval); }
            }
            else
            {
                // Starting values: review cycle 3, review interval 90 and a zero time span. A
                // payment type or date below can change them before they are written into the
                // model.
                var _VReviewCycle = 3;
                var _VDefaultReviewDate = new TimeSpan(0);
                var _VReviewInterval = 90;

                //根据类型，设置评审间隔、初始审评时限
                if (_UpdateColumns.Contains(ColN.AppPaymentType) && aModel.AppPaymentType.HasValue)
                {
                    // Payment types 5 and 6 give interval 90, and types 1 to 4 and 7 to 11 give
                    // 180. Any other value sets both the interval and the cycle to 0. For example,
                    // type 7 gives interval 180 with cycle 3, and type 12 gives 0 and 0. An
                    // unselected or null payment type keeps the defaults.
                    var _Type90 = new List<int>(new int[] { 5, 6 });
                    var _Type180 = new List<int>(new int[] { 1, 2, 3, 4, 7, 8, 9, 10, 11 });
                    if (_Type180.IndexOf(aModel.AppPaymentType.Value) >= 0)
                    {
                        _VReviewInterval = 180;
                    }
                    else if (_Type90.IndexOf(aModel.AppPaymentType.Value) >= 0)
                    {
                        _VReviewInterval = 90;
                    }
                    else { _VReviewInterval = 0; _VReviewCycle = 0; }
                }

                //计算审查时限
                if (_UpdateColumns.Contains(ColN.RecDate) && aModel.RecDate.HasValue)
                {
                    // The span from RecDate to now takes precedence. ReviewDate is used only when
                    // RecDate is unselected or has no value, and with neither the span stays zero.
                    // A RecDate exactly ten days ago gives a span of 864000 seconds.
                    _VDefaultReviewDate = DateTime.Now - aModel.RecDate.Value;
                }
                else if (_UpdateColumns.Contains(ColN.ReviewDate) && aModel.ReviewDate.HasValue)
                {
                    _VDefaultReviewDate = DateTime.Now - aModel.ReviewDate.Value;
                }

                //app访问url
                if (_UpdateColumns.Contains(ColN.Urlchecktime))
                {
                    // When Urlchecktime is selected, Platform is added to the local columns and
                    // follows it. No Urlchecktime value clears Platform to "". Otherwise Platform
                    // becomes the description of the EPlatformType member whose value equals
                    // Urlchecktime.
                    if (!aModel.Urlchecktime.HasValue)
                    {
                        aModel.Urlchecktime = null;
                        if (!_UpdateColumns.Contains(ColN.Platform)) { _UpdateColumns.Add(ColN.Platform); }
                        aModel.Platform = "";
                    }
                    else
                    {
                        if (!_UpdateColumns.Contains(ColN.Platform)) { _UpdateColumns.Add(ColN.Platform); }
                        aModel.Platform = EnumHelper.GetEnumDescriptionByValue<EPlatformType>(aModel.Urlchecktime);
                    }
                }
                //应用推荐
                if (_UpdateColumns.Contains(ColN.AndroidAccelerate))
                {
                    // Missing text becomes "", so the model carries an empty string instead of
                    // null into the write.
                    if (String.IsNullOrEmpty(aModel.AndroidAccelerate)) { aModel.AndroidAccelerate = ""; }
                }
                //应用名称
                if (_UpdateColumns.Contains(ColN.AndroidAppName))
                {
                    if (String.IsNullOrEmpty(aModel.AndroidAppName)) { aModel.AndroidAppName = ""; }
                }
                //软件大小
                if (_UpdateColumns.Contains(ColN.AndroidAppsize))
                {
                    // A missing app size becomes 0.
                    if (!aModel.AndroidAppsize.HasValue) { aModel.AndroidAppsize = 0; }
                }
                if (_UpdateColumns.Contains(ColN.AndroidApptype))
                {
                    // A missing Android app type is copied from IosAppType when that column is
                    // also selected, and is 0 otherwise.
                    if (!aModel.AndroidApptype.HasValue)
                    {
                        if (_UpdateColumns.Contains(ColN.IosAppType))
                        { aModel.AndroidApptype = aModel.IosAppType; }
                        else { aModel.AndroidApptype = 0; }
                    }
                }
                if (_UpdateColumns.Contains(ColN.AndroidAtiAndroid))
                {
                    if (String.IsNullOrEmpty(aModel.AndroidAtiAndroid)) { aModel.AndroidAtiAndroid = ""; }
                }
                if (_UpdateColumns.Contains(ColN.AndroidCateName))
                {
                    // A missing category name takes IosAppType as text when that column is
                    // selected, so IosAppType 3 gives "3". Otherwise it becomes "".
                    if (String.IsNullOrEmpty(aModel.AndroidCateName))
                    {
                        if (_UpdateColumns.Contains(ColN.IosAppType))
                        { aModel.AndroidCateName = aModel.IosAppType.ToString(); }
                        else { aModel.AndroidCateName = ""; }
                    }
                }
                if (_UpdateColumns.Contains(ColN.AndroidCrackType))
                {
                    // When Urlchecktime itself is not selected, AndroidCrackType follows the
                    // stored Urlchecktime: no value drops AndroidCrackType from the local list,
                    // and a value of 2 gives "2".
                    if (!_UpdateColumns.Contains(ColN.Urlchecktime))
                    {
                        if (!aModel.Urlchecktime.HasValue)
                        {
                            if (_UpdateColumns.Contains(ColN.AndroidCrackType)) { _UpdateColumns.Remove(ColN.AndroidCrackType); }
                        }
                        else { aModel.AndroidCrackType = aModel.Urlchecktime.ToString(); }
                    }
                    // An empty value or "-1" becomes "0". This runs even if the column was just
                    // dropped above, because the block was already entered.
                    if (String.IsNullOrEmpty(aModel.AndroidCrackType) || aModel.AndroidCrackType.Equals("-1"))
                    { aModel.AndroidCrackType = "0"; }
                }
                if (_UpdateColumns.Contains(ColN.AndroidDevelopLanguage))
                {
                    // Missing development language text becomes "".
                    if (String.IsNullOrEmpty(aModel.AndroidDevelopLanguage)) { aModel.AndroidDevelopLanguage = ""; }
                }
                if (_UpdateColumns.Contains(ColN.AndroidGameengine))
                {
                    if (String.IsNullOrEmpty(aModel.AndroidGameengine)) { aModel.AndroidGameengine = ""; }
                }
                if (_UpdateColumns.Contains(ColN.IosAppFeatures))
                {
                    if (String.IsNullOrEmpty(aModel.IosAppFeatures)) { aModel.IosAppFeatures = ""; }
                }
                if (_UpdateColumns.Contains(ColN.IosObbData))
                {
                    if (String.IsNullOrEmpty(aModel.IosObbData)) { aModel.IosObbData = ""; }
                }
                if (_UpdateColumns.Contains(ColN.AppPaymentType))
                {
                    // A selected payment type with no value is dropped from the local list instead
                    // of receiving a default. RecDate and ReviewDate below follow the same rule.
                    if (!aModel.AppPaymentType.HasValue)
                    {
                        if (_UpdateColumns.Contains(ColN.AppPaymentType)) { _UpdateColumns.Remove(ColN.AppPaymentType); }
                    }
                }
                if (_UpdateColumns.Contains(ColN.RecDate))
                {
                    if (!aModel.RecDate.HasValue)
                    {
                        if (_UpdateColumns.Contains(ColN.RecDate)) { _UpdateColumns.Remove(ColN.RecDate); }
                    }
                    else
                    {
                        // With a RecDate value, the cycle, interval and default review seconds are
                        // all set from the values computed above. Both branches reach the same
                        // result, because each differing comparison leads to the same assignment.
                        // For example, payment type 5 and a RecDate ten days ago give cycle 3,
                        // interval "90" and 864000.
                        if (_UpdateColumns.Contains(ColN.ReviewCycle))
                        {
                            aModel.ReviewCycle = _VReviewCycle;
                            aModel.ReviewDateInterval = _VReviewInterval.ToString();
                            // The cast keeps only whole seconds of the span.
                            aModel.DefaultReviewDate = (Int32)_VDefaultReviewDate.TotalSeconds;
                        }
                        else
                        {
                            if (String.IsNullOrEmpty(aModel.ReviewDateInterval))
                            { aModel.ReviewDateInterval = _VReviewInterval.ToString(); }
                            else if (!aModel.ReviewDateInterval.Equals(_VReviewInterval.ToString()))
                            { aModel.ReviewDateInterval = _VReviewInterval.ToString(); }
                            if (!aModel.ReviewCycle.HasValue)
                            { aModel.ReviewCycle = _VReviewCycle; }
                            else if (!aModel.ReviewCycle.Value.Equals(_VReviewCycle))
                            { aModel.ReviewCycle = _VReviewCycle; }
                            aModel.DefaultReviewDate = (Int32)_VDefaultReviewDate.TotalSeconds;
                        }
                    }
                }
                if (_UpdateColumns.Contains(ColN.ReviewDate))
                {
                    if (!aModel.ReviewDate.HasValue)
                    {
                        if (_UpdateColumns.Contains(ColN.ReviewDate)) { _UpdateColumns.Remove(ColN.ReviewDate); }
                    }
                    else
                    {
                        // The same recomputation runs for ReviewDate. Because it reuses the span
                        // computed earlier, it agrees with the RecDate block when both dates are
                        // selected.
                        if (_UpdateColumns.Contains(ColN.ReviewCycle))
                        {
                            aModel.ReviewCycle = _VReviewCycle;
                            aModel.ReviewDateInterval = _VReviewInterval.ToString();
                            aModel.DefaultReviewDate = (Int32)_VDefaultReviewDate.TotalSeconds;
                        }
                        else
                        {
                            if (String.IsNullOrEmpty(aModel.ReviewDateInterval))
                            { aModel.ReviewDateInterval = _VReviewInterval.ToString(); }
                            else if (!aModel.ReviewDateInterval.Equals(_VReviewInterval.ToString()))
                            { aModel.ReviewDateInterval = _VReviewInterval.ToString(); }
                            if (!aModel.ReviewCycle.HasValue)
                            { aModel.ReviewCycle = _VReviewCycle; }
                            else if (!aModel.ReviewCycle.Value.Equals(_VReviewCycle))
                            { aModel.ReviewCycle = _VReviewCycle; }
                            aModel.DefaultReviewDate = (Int32)_VDefaultReviewDate.TotalSeconds;
                        }
                    }
                }
                if (_UpdateColumns.Contains(ColN.OnlineService))
                {
                    // Missing online service text becomes "".
                    if (String.IsNullOrEmpty(aModel.OnlineService)) { aModel.OnlineService = ""; }
                }
                if (_UpdateColumns.Contains(ColN.Status))
                {
                    if (String.IsNullOrEmpty(aModel.Status)) { aModel.Status = ""; }
                }
                if (_UpdateColumns.Contains(ColN.DelState))
                {
                    // A missing DelState becomes 0.
                    if (!aModel.DelState.HasValue)
                    { aModel.DelState = 0; }
                }
                if (_UpdateColumns.Contains(ColN.AndroidVersion))
                {
                    if (String.IsNullOrEmpty(aModel.AndroidVersion)) { aModel.AndroidVersion = ""; }
                }
                if (_UpdateColumns.Contains(ColN.AndroidAttViewSize))
                {
                    if (String.IsNullOrEmpty(aModel.AndroidAttViewSize)) { aModel.AndroidAttViewSize = ""; }
                }
                if (_UpdateColumns.Contains(ColN.AndroidRemovableMedia))
                {
                    if (String.IsNullOrEmpty(aModel.AndroidRemovableMedia)) { aModel.AndroidRemovableMedia = ""; }
                }
                if (_UpdateColumns.Contains(ColN.AndroidLabelSystem))
                {
                    if (String.IsNullOrEmpty(aModel.AndroidLabelSystem)) { aModel.AndroidLabelSystem = ""; }
                }


                //新增字段（2018年4月18日）
                if (_UpdateColumns.Contains(ColN.AndroidSeStatus))
                {
                    // Missing text in this field becomes "".
                    if (String.IsNullOrEmpty(aModel.AndroidSeStatus)) { aModel.AndroidSeStatus = ""; }
                }

                if (_UpdateColumns.Contains(ColN.AndroidSeId))
                {
                    if (String.IsNullOrEmpty(aModel.AndroidSeId)) { aModel.AndroidSeId = ""; }
                }

                if (_UpdateColumns.Contains(ColN.AndroidSeCheckDate))
                {
                    // A selected AndroidSeCheckDate with no value is dropped from the local list
                    // rather than defaulted.
                    if (!aModel.AndroidSeCheckDate.HasValue) { _UpdateColumns.Remove(ColN.AndroidSeCheckDate); }
                }

                if (_UpdateColumns.Contains(ColN.ReviewCycle))
                {
                    // A selected cycle always ends as the computed cycle, whether it was null,
                    // different or already equal.
                    if (!aModel.ReviewCycle.HasValue)
                    { aModel.ReviewCycle = _VReviewCycle; }
                    else if (!aModel.ReviewCycle.Value.Equals(_VReviewCycle))
                    { aModel.ReviewCycle = _VReviewCycle; }
                }

                if (_UpdateColumns.Contains(ColN.ReviewDateInterval))
                {
                    // A selected interval always ends as the computed interval in text form, for
                    // example "180" for payment type 7.
                    if (String.IsNullOrEmpty(aModel.ReviewDateInterval))
                    { aModel.ReviewDateInterval = _VReviewInterval.ToString(); }
                    else if (!aModel.ReviewDateInterval.Equals(_VReviewInterval.ToString()))
                    { aModel.ReviewDateInterval = _VReviewInterval.ToString(); }
                }

            }
            #endregion
            // Returns true on every path, so the caller writes each row that reaches this
            // function.
            return true;
        }

        /// <summary>
        /// 导入 (高级编辑 应用图片编辑 功能函数)
        /// </summary>
        /// <param name="aModel"></param>
        /// <param name="aAdvEditUrl"></param>
        /// <returns></returns>
        private static bool ImageEditFun(
            MSeniorIos aModel,
            ImageEditModel aAdvEditUrl)
        {
            // Edits one row's image fields in place, working on a copy of the selected columns.
            // With UseIfEmpty equal to EChoice.TRUE, it only drops empty selected fields from the
            // copy. Otherwise it runs four stages in order: fill empty fields from a configured
            // location, keep regex matches, apply per-field number lists, and merge the four
            // fields into AttDiskSeqNo.
            var _UpdateColumns = new List<string>(aAdvEditUrl.Coloums);
            #region 值处理
            //当该字段为空时，将跳过编辑处理
            if (aAdvEditUrl.UseIfEmpty == (Int32)EChoice.TRUE)
            {
                // An image field counts as empty when it is null or "". In this mode no model
                // value changes and the result is always true.
                if (_UpdateColumns.Contains(ColN.AttDiskSeqNo) && String.IsNullOrEmpty(aModel.AttDiskSeqNo))
                { _UpdateColumns.Remove(ColN.AttDiskSeqNo); }

                if (_UpdateColumns.Contains(ColN.AttAppIcon) && String.IsNullOrEmpty(aModel.AttAppIcon))
                { _UpdateColumns.Remove(ColN.AttAppIcon); }

                if (_UpdateColumns.Contains(ColN.AttMaxImg) && String.IsNullOrEmpty(aModel.AttMaxImg))
                { _UpdateColumns.Remove(ColN.AttMaxImg); }

                if (_UpdateColumns.Contains(ColN.AttMinImg) && String.IsNullOrEmpty(aModel.AttMinImg))
                { _UpdateColumns.Remove(ColN.AttMinImg); }
            }
            else
            {
                //指定位置取指定文件
                if (_UpdateColumns.Contains(ColN.AttDiskSeqNo)) if (String.IsNullOrEmpty(aModel.AttDiskSeqNo)) { aModel.AttDiskSeqNo = aAdvEditUrl.RelationsItem.AttDiskSeqNo.Location.FindRowValue(aModel.AttDiskSeqNo); }
                // Like the line above, these fill a selected field only when it is empty, asking
                // that field's configured Location through FindRowValue. A field that already has
                // text keeps it.
                if (_UpdateColumns.Contains(ColN.AttAppIcon)) if (String.IsNullOrEmpty(aModel.AttAppIcon)) { aModel.AttAppIcon = aAdvEditUrl.RelationsItem.AttAppIcon.Location.FindRowValue(aModel.AttAppIcon); }
                if (_UpdateColumns.Contains(ColN.AttMaxImg)) if (String.IsNullOrEmpty(aModel.AttMaxImg)) { aModel.AttMaxImg = aAdvEditUrl.RelationsItem.AttMaxImg.Location.FindRowValue(aModel.AttMaxImg); }
                if (_UpdateColumns.Contains(ColN.AttMinImg)) if (String.IsNullOrEmpty(aModel.AttMinImg)) { aModel.AttMinImg = aAdvEditUrl.RelationsItem.AttMinImg.Location.FindRowValue(aModel.AttMinImg); }

                //正则筛选指定文件
                if (_UpdateColumns.Contains(ColN.AttDiskSeqNo))
                {
                    // Each selected field is replaced by its regex matches joined with
                    // EditorConst.Comma. An empty join returns false at once, so the row is not
                    // written and later fields are left unprocessed.
                    aModel.AttDiskSeqNo = aAdvEditUrl.RelationsItem.AttDiskSeqNo.Regex.RegexMatchResutlJoin(EditorConst.Comma, aModel.AttDiskSeqNo);
                    if (String.IsNullOrEmpty(aModel.AttDiskSeqNo)) { return false; }
                }
                if (_UpdateColumns.Contains(ColN.AttAppIcon))
                {
                    aModel.AttAppIcon = aAdvEditUrl.RelationsItem.AttAppIcon.Regex.RegexMatchResutlJoin(EditorConst.Comma, aModel.AttAppIcon);
                    if (String.IsNullOrEmpty(aModel.AttAppIcon)) { return false; }
                }
                if (_UpdateColumns.Contains(ColN.AttMaxImg))
                {
                    aModel.AttMaxImg = aAdvEditUrl.RelationsItem.AttMaxImg.Regex.RegexMatchResutlJoin(EditorConst.Comma, aModel.AttMaxImg);
                    if (String.IsNullOrEmpty(aModel.AttMaxImg)) { return false; }
                }
                if (_UpdateColumns.Contains(ColN.AttMinImg))
                {
                    aModel.AttMinImg = aAdvEditUrl.RelationsItem.AttMinImg.Regex.RegexMatchResutlJoin(EditorConst.Comma, aModel.AttMinImg);
                    if (String.IsNullOrEmpty(aModel.AttMinImg)) { return false; }
                }

                //编号方阵
                if (_UpdateColumns.Contains(ColN.AttDiskSeqNo)) { aModel.AttDiskSeqNo = aModel.AttDiskSeqNo.ToOneFile(aAdvEditUrl.DiskNumbers, EditorConst.Comma); }
                // Like the line above, each selected field is passed through ToOneFile with its
                // own number list and the comma separator. This stage runs after the regex stage,
                // so it sees the filtered text.
                if (_UpdateColumns.Contains(ColN.AttAppIcon)) { aModel.AttAppIcon = aModel.AttAppIcon.ToOneFile(aAdvEditUrl.IconNumbers, EditorConst.Comma); }
                if (_UpdateColumns.Contains(ColN.AttMaxImg)) { aModel.AttMaxImg = aModel.AttMaxImg.ToOneFile(aAdvEditUrl.MaxNumbers, EditorConst.Comma); }
                if (_UpdateColumns.Contains(ColN.AttMinImg)) { aModel.AttMinImg = aModel.AttMinImg.ToOneFile(aAdvEditUrl.MinNumbers, EditorConst.Comma); }

                //关系合并
                if (_UpdateColumns.Contains(ColN.AttDiskSeqNo))
                {
                    // The merge reads the current values of all four fields, selected or not, and
                    // combines them using MergeNumbers. It runs only when AttDiskSeqNo is
                    // selected.
                    aModel.AttDiskSeqNo = new String[] { aModel.AttDiskSeqNo, aModel.AttAppIcon, aModel.AttMaxImg, aModel.AttMinImg }.ToOneFile(aAdvEditUrl.MergeNumbers, EditorConst.Comma);
                    // A merged value of exactly "0,0,0,0" is replaced by the four-character text
                    // "null".
                    if (aModel.AttDiskSeqNo.Equals("0,0,0,0"))
                    {
                        aModel.AttDiskSeqNo = "null";
                    }
                }
            }
            #endregion
            // Returns true unless a regex stage left a selected field empty.
            return true;
        }

        /// <summary>
        /// 导入 (高级编辑 正文替换 功能函数)
        /// </summary>
        /// <param name="aModel"></param>
        /// <param name="aAdvEditUrl"></param>
        /// <returns></returns>
        private static bool WordReplaceEditFun(
            MSeniorIos aModel,
            WordReplaceEditModel aAdvEditUrl,
            Regex aRegex)
        {
            // Applies the shared Regex to each selected text column on its own. Null or "" becomes
            // "", and any other text becomes the first item of RegexReplace's result. The columns
            // do not depend on each other, so their order here does not matter.
            var _UpdateColumns = new List<string>(aAdvEditUrl.Coloums);
            #region 值处理
            //IOS更新日志
            if (_UpdateColumns.Contains(ColN.LastRestore))
            {
                // A null update log is written back as "", and non-empty text is replaced with the
                // rewritten string.
                if (String.IsNullOrEmpty(aModel.LastRestore)) { aModel.LastRestore = ""; }
                else { aModel.LastRestore = aModel.LastRestore.RegexReplace(aRegex).Item1; }
            }
            //IOS应用介绍
            if (_UpdateColumns.Contains(ColN.AppSummary))
            {
                // The same rule for the app summary: empty becomes "", text goes through the
                // Regex.
                if (String.IsNullOrEmpty(aModel.AppSummary)) { aModel.AppSummary = ""; }
                else { aModel.AppSummary = aModel.AppSummary.RegexReplace(aRegex).Item1; }
            }
            //应用简介(市场)
            if (_UpdateColumns.Contains(ColN.IosContactShop))
            {
                // The same rule for the market summary field.
                if (String.IsNullOrEmpty(aModel.IosContactShop)) { aModel.IosContactShop = ""; }
                else { aModel.IosContactShop = aModel.IosContactShop.RegexReplace(aRegex).Item1; }
            }
            //市场简况
            if (_UpdateColumns.Contains(ColN.AndroidShopInfo))
            {
                // The same rule for the market information text.
                if (String.IsNullOrEmpty(aModel.AndroidShopInfo)) { aModel.AndroidShopInfo = ""; }
                else { aModel.AndroidShopInfo = aModel.AndroidShopInfo.RegexReplace(aRegex).Item1; }
            }
            //应用介绍
            if (_UpdateColumns.Contains(ColN.ReviewIntro))
            {
                // The same rule for the review introduction.
                if (String.IsNullOrEmpty(aModel.ReviewIntro)) { aModel.ReviewIntro = ""; }
                else { aModel.ReviewIntro = aModel.ReviewIntro.RegexReplace(aRegex).Item1; }
            }
            //软件功能简要文字说明
            if (_UpdateColumns.Contains(ColN.DevSupportExpand01))
            {
                // The same rule for the first developer support text.
                if (String.IsNullOrEmpty(aModel.DevSupportExpand01)) { aModel.DevSupportExpand01 = ""; }
                else { aModel.DevSupportExpand01 = aModel.DevSupportExpand01.RegexReplace(aRegex).Item1; }
            }
            //实测简介
            if (_UpdateColumns.Contains(ColN.DevSupportExpand02))
            {
                // The same rule for the second developer support text.
                if (String.IsNullOrEmpty(aModel.DevSupportExpand02)) { aModel.DevSupportExpand02 = ""; }
                else { aModel.DevSupportExpand02 = aModel.DevSupportExpand02.RegexReplace(aRegex).Item1; }
            }
            //备注
            if (_UpdateColumns.Contains(ColN.ReviewRemark))
            {
                // The same rule for the review remark.
                if (String.IsNullOrEmpty(aModel.ReviewRemark)) { aModel.ReviewRemark = ""; }
                else { aModel.ReviewRemark = aModel.ReviewRemark.RegexReplace(aRegex).Item1; }
            }
            //测试备注说明
            if (_UpdateColumns.Contains(ColN.DevSupportRemark))
            {
                // The same rule for the developer support remark.
                if (String.IsNullOrEmpty(aModel.DevSupportRemark)) { aModel.DevSupportRemark = ""; }
                else { aModel.DevSupportRemark = aModel.DevSupportRemark.RegexReplace(aRegex).Item1; }
            }
            //应用介绍及功能说明
            if (_UpdateColumns.Contains(ColN.FeatureIntro))
            {
                // The same rule for the feature introduction.
                if (String.IsNullOrEmpty(aModel.FeatureIntro)) { aModel.FeatureIntro = ""; }
                else { aModel.FeatureIntro = aModel.FeatureIntro.RegexReplace(aRegex).Item1; }
            }
            #endregion
            // Always true, so WordReplaceEdit writes every row it reads.
            return true;
        }
        #endregion 功能函数
    }
}
