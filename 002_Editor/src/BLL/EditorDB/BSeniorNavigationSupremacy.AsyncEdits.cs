using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Linq;
using Editor.Domain.EditorDB;
using Pro.Common;
using Editor.Domain.Config;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.CommEnum;
using Editor.Domain.Error;
using Editor.Domain.Common;
using Editor.BLL.Factory;
using System.Windows;
using System.Security.Cryptography.X509Certificates;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorNavigationSupremacy
    {
#if NAVIGATIONSUPREMACY_ASYNC_WORKERS // URLEditAsync, PutRecycleBinAsync, WordReplaceEditAsync, WordInsertEditAsync: instance workers over BasicAsync, RecycleBinFactory, TaskCommand.WorkMax/StatusLabel, TreeEditStatusFactory.RemoveAll, column names on ISeniorNavigationSupremacy and parameterless DBHelpers, which no part holds; nothing calls them
        #region 高级编辑

        #region URL编辑

        /// <summary>
        /// URL编辑异步
        /// </summary>
        /// <param name="_Operator">操作人</param>
        /// <param name="_GridData">模型</param>
        /// <param name="aComm">取消、异常</param>
        /// <param name="aData">编辑模型</param>
        /// <param name="_EditResult">编辑结果</param>
        /// <returns></returns>
        public bool URLEditAsync(string _Operator, List<MSeniorNavigationSupremacy> _GridData, TaskCommand aComm, URLEditModel aData, AdvEditResult _EditResult)
        {
            // Missing input or an empty operator returns false before any connection is opened or
            // progress is reported.
            if (_Operator == null || _Operator == "" || _GridData == null || aData == null) return false;
            var _DBHelper = new DBHelper();
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = _GridData.Count;
            // One timestamp is shared by every row the job writes.
            DateTime _UpdateTime = DateTime.Now;
            // Columns written back by the update command, keyed by UUID.
            List<string> _UpdateColumns = new List<string>() { SeniorNavigationSupremacy.LastUpdateTime, SeniorNavigationSupremacy.Tag, SeniorNavigationSupremacy.LocalStatus };
            DBKey aKey = new DBKey();
            try
            {
                var _TreeStatus = new TreeEditStatusFactory(_DBHelper.Conn);
                // An empty list returns false rather than true, after the connection and tree
                // factory already exist.
                if (_GridData.Count == 0) return false;
                if (aComm.IsCancel) return false;
                aComm.StatusLabel = "URL编辑中";
                aComm.WorkMax = _GridData.Count;
                aComm.ReportValue(0, _GridData.Count, null);
                // The callback receives one batch of UUIDs at a time. Each batch is re-read from
                // the database, so the edit starts from the stored row and not from the grid copy.
                BasicAsync.GetListTaskUUID(_GridData, (List<long> taskUuid) =>
                {
                    try
                    {
                        // A failure in an earlier batch sets _TaskResult to false, and every later
                        // batch returns here at once.
                        if (!_TaskResult) return;
                        if (aComm.IsCancel) return;

                        var aSql = new List<SqlWhere>();
                        var aSqlWhereOne = SeniorNavigationSupremacy.GetWhereContain(ESqlConnectionSign.And, SeniorNavigationSupremacy.UUID, taskUuid);
                        aSql.Add(aSqlWhereOne);

                        // Commands are built once per batch and reused for every row; only their
                        // parameters are rebound.
                        using (var aCmd = SeniorNavigationSupremacy.GetSelectCommand(_DBHelper.Conn, aSql))
                        using (var aUpdateCmd = SeniorNavigationSupremacy.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        using (var aDefaultUpdateCmd = SeniorNavigationSupremacy.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        using (var reader = SeniorNavigationSupremacy.ExecuteReader(aCmd))
                        {
                            // A null reader is treated as an empty batch, and its rows never
                            // advance progress.
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    // Checked per row, so a cancel stops mid-batch. Rows already
                                    // written stay written.
                                    if (!_TaskResult) return;
                                    if (aComm.IsCancel) return;

                                    MSeniorNavigationSupremacy aOldModel = new MSeniorNavigationSupremacy();
                                    ReaderToModel(reader, aOldModel);

                                    // 媒介URL编辑
                                    if (!URLEditFun(aOldModel, aData))
                                    {
                                        // A row the edit leaves unchanged still advances progress,
                                        // so the bar can reach the total, but it does not add to
                                        // SuccessCount.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        continue;
                                    }

                                    // Only the edited columns are validated, and the error merge
                                    // below touches only those columns.
                                    List<ValidResult> aValidResult = ToValid(aKey, aOldModel, aData.Coloums, true);

                                    var aLocal = new List<LocalStatusModel>();
                                    if (aValidResult != null && aValidResult.Count > 0)
                                    {
                                        foreach (var item in aValidResult)
                                        {
                                            var aTempValid = new LocalStatusModel();
                                            aTempValid.ColumnName = item.ColumnName;
                                            aTempValid.ErrorCode = item.ErrorCode;
                                            aLocal.Add(aTempValid);
                                        }
                                    }
                                    // LocalStatus holds a JSON list of per-column error entries.
                                    // Only entries for the columns this edit validated
                                    // (aData.Coloums) are replaced; entries for other columns are
                                    // kept. Example: old [{Name,e1},{Url,e2}], Coloums [Url], no
                                    // new errors gives [{Name,e1}].
                                    var aLocalOld = JsonHelper.Deserialize<List<LocalStatusModel>>(aOldModel.LocalStatus);
                                    if (aLocal != null && aLocal.Count > 0)
                                    {
                                        if (aLocalOld == null)
                                            aLocalOld = new List<LocalStatusModel>();
                                        else
                                            aLocalOld.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        aLocalOld.AddRange(aLocal);
                                    }
                                    else
                                    {
                                        if (aLocalOld != null)
                                            aLocalOld.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }

                                    // An empty error list is stored as "" rather than as a
                                    // serialised empty array.
                                    if (aLocalOld == null || aLocalOld.Count == 0)
                                        aOldModel.LocalStatus = "";
                                    else
                                        aOldModel.LocalStatus = JsonHelper.SerializeObject(aLocalOld);

                                    // Only a row with no pending tag becomes Update; a row already
                                    // carrying another tag keeps it.
                                    if (aOldModel.Tag == ETagType.Default)
                                        aOldModel.Tag = ETagType.Update;

                                    aOldModel.LastUpdateTime = _UpdateTime;

                                    SeniorNavigationSupremacy.SetParameter(aUpdateCmd, SeniorNavigationSupremacy.UUID, aOldModel.UUID);
                                    // The same column array is used to build the command and to
                                    // bind it, so the placeholders and the values stay in step.
                                    SeniorNavigationSupremacy.SetParameter(aUpdateCmd, aOldModel, _UpdateColumns.ToArray());
                                    SeniorNavigationSupremacy.ExecuteNonQuery(aUpdateCmd);
                                    // When IgnoreTagCheck is 0, the default tag command also runs
                                    // for the row after the main update.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        SeniorNavigationSupremacy.SetParameter(aDefaultUpdateCmd, SeniorNavigationSupremacy.UUID, aOldModel.UUID);
                                        SeniorNavigationSupremacy.ExecuteNonQuery(aDefaultUpdateCmd);
                                    }
                                    _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, aOldModel.GroupUUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // This catch sits inside the batch callback, so the outer catch never sees
                        // the error. The failure is carried out only through _TaskResult.
                        Log.Print.Error(ex);
                        _TaskResult = false;
                    }
                });
                _TreeStatus.RemoveAll();
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper = null;
            }
            return _TaskResult;
        }
        #endregion

        #region 放回收站    
        /// <summary>
        /// 根据指定条件放回收站
        /// </summary>
        /// <param name="_GridData"></param>
        /// <param name="aComm"></param>
        /// <param name="_SuccessNum">成功数量</param>
        /// <param name="_ErrNum">失败数量</param>
        /// <returns></returns>
        public bool PutRecycleBinAsync(List<MSeniorNavigationSupremacy> _GridData, TaskCommand aComm, out int _SuccessNum, out int _ErrNum)
        {
            _SuccessNum = 0;
            _ErrNum = 0;
            if (_GridData == null) return false;
            var _DBHelper = new DBHelper();
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = _GridData.Count;

            try
            {
                // 先从内存中查询，再更新到数据库中
                var _TreeStatus = new TreeEditStatusFactory(_DBHelper.Conn);
                if (_GridData.Count == 0) return false;
                if (aComm.IsCancel) return false;
                aComm.StatusLabel = "移入回收站中";
                aComm.WorkMax = _GridData.Count;
                aComm.ReportValue(0, _GridData.Count, null);
                var aReCycleBin = new RecycleBinFactory(_DBHelper.Conn);
                // Recycle-bin copies are written inside BackupTran before any row is moved out of
                // its group. If AddBatch fails, the method returns at the next check, so no row
                // leaves its group without a recycle-bin copy.
                aReCycleBin.BackupTran(
                    () =>
                    {
                        var _List = new List<MRecycleBin>();
                        foreach (var _GridModel in _GridData)
                        {
                            // Cancelling here skips AddBatch. The move loop below checks the same
                            // flag and returns false before changing any row.
                            if (!_TaskResult) return;
                            if (aComm.IsCancel) return;

                            MRecycleBin _RecyclBin = new MRecycleBin();
                            _RecyclBin.Parse(_GridModel);
                            // Expiry is counted in days from now. Example: RecyclBinExpireDate 30
                            // gives an entry that expires 30 days after this call.
                            _RecyclBin.ExpireDate = DateTime.Now.AddDays(EditorConfig.RecyclBinExpireDate);
                            SetDefault(new DBKey(), _RecyclBin);
                            _List.Add(_RecyclBin);
                        }
                        _TaskResult = aReCycleBin.AddBatch(_List);
                    });
                if (!_TaskResult) return false;
                // Counts are set to the full list before the move loop runs. A later cancel or
                // exception returns false but leaves these counts as set.
                _SuccessNum = _GridData.Count;
                _ErrNum = 0;
                var aSql = new List<SqlWhere>();
                // Tree status and progress advance for every row before any row is updated, so
                // progress reaches the total ahead of the move loop.
                foreach (var _GridModel in _GridData)
                {
                    _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, _GridModel.GroupUUID);
                    MyTools.CountIncrement(ref _TaskCurrentCount);
                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                }
                // The update built from these two zero-valued GroupID and GroupUUID entries is
                // prepared once and run per row, with only the row's UUID rebound.
                aSql.Add(SeniorNavigationSupremacy.PrepareParameterEqual(ESqlConnectionSign.And, SeniorNavigationSupremacy.GroupID, 0));
                aSql.Add(SeniorNavigationSupremacy.PrepareParameterEqual(ESqlConnectionSign.And, SeniorNavigationSupremacy.GroupUUID, 0));
                using (var aCmd = SeniorNavigationSupremacy.GetUpdateCommand(_DBHelper.Conn, 0, aSql))
                {
                    foreach (var _GridModel in _GridData)
                    {
                        if (!_TaskResult) return false;
                        if (aComm.IsCancel) return false;

                        if (Pro.Sql.DB.DBHelper.DEFAULT_TRANSACTION) _DBHelper.Conn.Transaction = true;
                        SeniorNavigationSupremacy.SetParameter(aCmd, _GridModel.UUID);
                        SeniorNavigationSupremacy.ExecuteNonQuery(aCmd);
                    }
                }
                _TreeStatus.RemoveAll();
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
 _DBHelper = null;
            }
            return _TaskResult;
        }

        #endregion
        #region 查找并替换

        /// <summary>
        /// 文本替换异步
        /// </summary>
        /// <param name="_Operator">操作人</param>
        /// <param name="_GridData">模型</param>
        /// <param name="aComm">取消、异常</param>
        /// <param name="aData">编辑模型</param>
        /// <param name="_EditResult">编辑结果</param>
        /// <returns></returns>
        public bool WordReplaceEditAsync(string _Operator, List<MSeniorNavigationSupremacy> _GridData, TaskCommand aComm, WordReplaceEditModel aData, AdvEditResult _EditResult)
        {
            if (_Operator == null || _Operator == "" || _GridData == null || aData == null) return false;
            var _DBHelper = new DBHelper();
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = _GridData.Count;
            DateTime _UpdateTime = DateTime.Now;
            List<string> _UpdateColumns = new List<string>();
            // Find and Replace each add the Name column.
            if (aData.ColoumType.HasFlag(WordReplaceEditType.Find))
                _UpdateColumns.Add(SeniorNavigationSupremacy.Name);
            if (aData.ColoumType.HasFlag(WordReplaceEditType.Replace))
            {
                _UpdateColumns.Add(SeniorNavigationSupremacy.Name);
            }

            _UpdateColumns.Add(SeniorNavigationSupremacy.LastUpdateTime);
            _UpdateColumns.Add(SeniorNavigationSupremacy.Tag);
            _UpdateColumns.Add(SeniorNavigationSupremacy.LocalStatus);

            DBKey aKey = new DBKey();

            // 处理there的数据
            try
            {
                var _GridAgent = new GridIndexFactory(_DBHelper.Conn);
                var _TreeStatus = new TreeEditStatusFactory(_DBHelper.Conn);
                Regex _Regex;
                // In regex mode the pattern is used as typed and IgnoreCase is not applied. In
                // plain mode the text is escaped, so characters such as "." or "(" match
                // literally. An invalid pattern throws here, before any row is touched, and the
                // outer catch returns false.
                if (aData.IsRegex)
                {
                    _Regex = new Regex(aData.Find);
                }
                else
                {
                    _Regex = new Regex(Regex.Escape(aData.Find), aData.IgnoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
                }
                if (_GridData.Count == 0) return false;
                if (aComm.IsCancel) return false;
                aComm.StatusLabel = "文本替换中";
                aComm.WorkMax = _GridData.Count;
                aComm.ReportValue(0, _GridData.Count, null);

                BasicAsync.GetListTaskUUID(_GridData, (List<long> taskUuid) =>
                {
                    try
                    {
                        if (!_TaskResult) return;
                        if (aComm.IsCancel) return;

                        var aSql = new List<SqlWhere>();
                        var aSqlWhereOne = SeniorNavigationSupremacy.GetWhereContain(ESqlConnectionSign.And, SeniorNavigationSupremacy.UUID, taskUuid);
                        aSql.Add(aSqlWhereOne);

                        DbCommand aCmd;
                        // With NeedBackup the edited row goes through the insert command after
                        // SetAddDefault and UpdateBak; otherwise the stored row is updated in
                        // place by UUID. Only the insert path adds the row to the grid index.
                        if (aData.NeedBackup)
                            aCmd = SeniorNavigationSupremacy.GetInsertCommand(_DBHelper.Conn);
                        else
                            aCmd = SeniorNavigationSupremacy.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                        // aCmd is assigned outside the using header but is still disposed with the
                        // other commands when the batch ends.
                        using (aCmd)
                        using (var aGetCmd = SeniorNavigationSupremacy.GetSelectCommand(_DBHelper.Conn, aSql))
                        using (var aUpdateCmd = SeniorNavigationSupremacy.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        using (var reader = SeniorNavigationSupremacy.ExecuteReader(aGetCmd))
                        {
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    if (!_TaskResult) return;
                                    if (aComm.IsCancel) return;

                                    MSeniorNavigationSupremacy aOldModel = new MSeniorNavigationSupremacy();
                                    ReaderToModel(reader, aOldModel);

                                    // 进行GridModel的字符替换
                                    if (!WordReplaceFun(aOldModel, _Regex, aData))
                                    {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        continue;
                                    }
                                    if (aData.NeedBackup)
                                    {
                                        SetAddDefault(aKey, aOldModel);
                                        UpdateBak(aOldModel);
                                    }
                                    else
                                    {
                                        // Only the in-place path stamps LastUpdateTime here; the
                                        // backup path leaves it to SetAddDefault and UpdateBak.
                                        aOldModel.LastUpdateTime = _UpdateTime;
                                    }
                                    List<ValidResult> aValidResult = ToValid(aKey, aOldModel, aData.Coloums, true);

                                    var aLocal = new List<LocalStatusModel>();
                                    if (aValidResult != null && aValidResult.Count > 0)
                                    {
                                        foreach (var item in aValidResult)
                                        {
                                            var aTempValid = new LocalStatusModel();
                                            aTempValid.ColumnName = item.ColumnName;
                                            aTempValid.ErrorCode = item.ErrorCode;
                                            aLocal.Add(aTempValid);
                                        }
                                    }
                                    var aLocalOld = JsonHelper.Deserialize<List<LocalStatusModel>>(aOldModel.LocalStatus);
                                    if (aLocal != null && aLocal.Count > 0)
                                    {
                                        if (aLocalOld == null)
                                            aLocalOld = new List<LocalStatusModel>();
                                        else
                                            aLocalOld.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        aLocalOld.AddRange(aLocal);
                                    }
                                    else
                                    {
                                        if (aLocalOld != null)
                                            aLocalOld.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    if (aLocalOld == null || aLocalOld.Count == 0)
                                        aOldModel.LocalStatus = "";
                                    else
                                        aOldModel.LocalStatus = JsonHelper.SerializeObject(aLocalOld);

                                    if (aOldModel.Tag == ETagType.Default)
                                        aOldModel.Tag = ETagType.Update;

                                    if (aData.NeedBackup)
                                    {
                                        SeniorNavigationSupremacy.SetParameter(aCmd, aOldModel);
                                        SeniorNavigationSupremacy.ExecuteNonQuery(aCmd);
                                    }
                                    else
                                    {
                                        SeniorNavigationSupremacy.SetParameter(aCmd, SeniorNavigationSupremacy.UUID, aOldModel.UUID);
                                        SeniorNavigationSupremacy.SetParameter(aCmd, aOldModel, _UpdateColumns.ToArray());
                                        SeniorNavigationSupremacy.ExecuteNonQuery(aCmd);
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            SeniorNavigationSupremacy.SetParameter(aUpdateCmd, SeniorNavigationSupremacy.UUID, aOldModel.UUID);
                                            SeniorNavigationSupremacy.ExecuteNonQuery(aUpdateCmd);
                                        }
                                    }

                                    // Only inserted copies are added to the grid index; in-place
                                    // updates are recorded in tree status alone.
                                    if (aData.NeedBackup)
                                        _GridAgent.Add(EDataType.SeniorNavigationSupremacy, aOldModel.GroupUUID, aOldModel.UUID);
                                    _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, aOldModel.GroupUUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Print.Error(ex);
                        _TaskResult = false;
                    }
                });
                _TreeStatus.RemoveAll();
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper = null;
            }
            return _TaskResult;
        }

        #endregion
        #endregion
        #region 插入操作

        /// <summary>
        /// 插入异步
        /// </summary>
        /// <param name="_Operator">操作人</param>
        /// <param name="_GridData">模型</param>
        /// <param name="aComm">取消、异常</param>
        /// <param name="aData">编辑模型</param>
        /// <param name="_EditResult">编辑结果</param>
        /// <returns></returns>
        public bool WordInsertEditAsync(string _Operator, List<MSeniorNavigationSupremacy> _GridData, TaskCommand aComm, WordInsertEditModel aData, AdvEditResult _EditResult)
        {
            if (_Operator == null || _Operator == "" || _GridData == null || aData == null) return false;
            var _DBHelper = new DBHelper();
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = _GridData.Count;
            List<string> _UpdateColumns = new List<string>();
            if (aData.ColoumType.HasFlag(WordInsertEditType.Find))
                _UpdateColumns.Add(SeniorNavigationSupremacy.Name);
            if (aData.ColoumType.HasFlag(WordInsertEditType.Replace))
            {
                _UpdateColumns.Add(SeniorNavigationSupremacy.Name);
            }

            _UpdateColumns.Add(SeniorNavigationSupremacy.LastUpdateTime);
            _UpdateColumns.Add(SeniorNavigationSupremacy.Tag);
            _UpdateColumns.Add(SeniorNavigationSupremacy.LocalStatus);

            DBKey aKey = new DBKey();

            // 处理there的数据
            try
            {
                var _GridAgent = new GridIndexFactory(_DBHelper.Conn);
                var _TreeStatus = new TreeEditStatusFactory(_DBHelper.Conn);

                if (_GridData.Count == 0) return false;
                if (aComm.IsCancel) return false;
                aComm.StatusLabel = "文本替换中";
                aComm.WorkMax = _GridData.Count;
                aComm.ReportValue(0, _GridData.Count, null);

                BasicAsync.GetListTaskUUID(_GridData, (List<long> taskUuid) =>
                {
                    try
                    {
                        if (!_TaskResult) return;
                        if (aComm.IsCancel) return;

                        var aSql = new List<SqlWhere>();
                        var aSqlWhereOne = SeniorNavigationSupremacy.GetWhereContain(ESqlConnectionSign.And, SeniorNavigationSupremacy.UUID, taskUuid);
                        aSql.Add(aSqlWhereOne);

                        DbCommand aCmd;
                        if (aData.NeedBackup)
                            aCmd = SeniorNavigationSupremacy.GetInsertCommand(_DBHelper.Conn);
                        else
                            aCmd = SeniorNavigationSupremacy.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());

                        using (aCmd)
                        using (var aGetCmd = SeniorNavigationSupremacy.GetSelectCommand(_DBHelper.Conn, aSql))
                        using (var aUpdateCmd = SeniorNavigationSupremacy.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        using (var reader = SeniorNavigationSupremacy.ExecuteReader(aGetCmd))
                        {
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    if (!_TaskResult) return;
                                    if (aComm.IsCancel) return;

                                    MSeniorNavigationSupremacy aOldModel = new MSeniorNavigationSupremacy();
                                    ReaderToModel(reader, aOldModel);

                                    //进行在指定位置插入文本
                                    if (!aOldModel.Name.Contains(""))
                                    {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        continue;
                                    }
                                    // String.Insert throws when Index is below 0 or above
                                    // Name.Length, and a null Name throws as well. That exception
                                    // reaches the batch catch and fails the whole job. Example:
                                    // Name "abc", Index 1, Insert "X" gives "aXbc".
                                    aOldModel.Name = aOldModel.Name.Insert(aData.Index, aData.Insert);

                                    if (aData.NeedBackup)
                                    {
                                        SetAddDefault(aKey, aOldModel);
                                        UpdateBak(aOldModel);
                                    }
                                    else
                                    {
                                        // Each row gets its own DateTime.Now here, whereas the
                                        // replace job stamps every row with one shared time.
                                        aOldModel.LastUpdateTime = DateTime.Now;
                                    }
                                    List<ValidResult> aValidResult = ToValid(aKey, aOldModel, aData.Coloums, true);

                                    var aLocal = new List<LocalStatusModel>();
                                    if (aValidResult != null && aValidResult.Count > 0)
                                    {
                                        foreach (var item in aValidResult)
                                        {
                                            var aTempValid = new LocalStatusModel();
                                            aTempValid.ColumnName = item.ColumnName;
                                            aTempValid.ErrorCode = item.ErrorCode;
                                            aLocal.Add(aTempValid);
                                        }
                                    }
                                    var aLocalOld = JsonHelper.Deserialize<List<LocalStatusModel>>(aOldModel.LocalStatus);
                                    if (aLocal != null && aLocal.Count > 0)
                                    {
                                        if (aLocalOld == null)
                                            aLocalOld = new List<LocalStatusModel>();
                                        else
                                            aLocalOld.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        aLocalOld.AddRange(aLocal);
                                    }
                                    else
                                    {
                                        if (aLocalOld != null)
                                            aLocalOld.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    if (aLocalOld == null || aLocalOld.Count == 0)
                                        aOldModel.LocalStatus = "";
                                    else
                                        aOldModel.LocalStatus = JsonHelper.SerializeObject(aLocalOld);

                                    if (aOldModel.Tag == ETagType.Default)
                                        aOldModel.Tag = ETagType.Update;

                                    if (aData.NeedBackup)
                                    {
                                        SeniorNavigationSupremacy.SetParameter(aCmd, aOldModel);
                                        SeniorNavigationSupremacy.ExecuteNonQuery(aCmd);
                                    }
                                    else
                                    {
                                        SeniorNavigationSupremacy.SetParameter(aCmd, SeniorNavigationSupremacy.UUID, aOldModel.UUID);
                                        SeniorNavigationSupremacy.SetParameter(aCmd, aOldModel, _UpdateColumns.ToArray());
                                        SeniorNavigationSupremacy.ExecuteNonQuery(aCmd);
                                        SeniorNavigationSupremacy.SetParameter(aUpdateCmd, aOldModel.UUID);
                                        SeniorNavigationSupremacy.ExecuteNonQuery(aUpdateCmd);
                                    }

                                    // SetDefault runs after the row has been written, so nothing
                                    // it sets reaches the database in this call.
                                    SetDefault(aKey, aOldModel);
                                    if (aData.NeedBackup)
                                        _GridAgent.Add(EDataType.SeniorNavigationSupremacy, aOldModel.GroupUUID, aOldModel.UUID);

                                    _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, aOldModel.GroupUUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                            // Unlike the other jobs, this runs at the end of each batch rather
                            // than once after all batches.
                            _TreeStatus.RemoveAll();
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Print.Error(ex);
                        _TaskResult = false;
                    }
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper = null;
            }
            return _TaskResult;
        }
        #endregion

#endif
        #region 复制到分组

        /// <summary>
        /// 将一批数据复制到指定分组
        /// </summary>
        /// <param name="taskUuid">本批UUID</param>
        /// <param name="_ParentGroup">目标分组</param>
        /// <param name="_SourceDBHelper">源库</param>
        /// <param name="_TargetDBHelper">目标库</param>
        /// <param name="aComm">取消、异常</param>
        /// <param name="aKey">主键</param>
        /// <param name="_GridAgent">表格索引</param>
        /// <param name="_CheckColumns">需要校验的列</param>
        /// <param name="_TaskResult">任务结果</param>
        /// <param name="_TaskCurrentCount">当前进度</param>
        /// <param name="_TaskTotalCount">总数</param>
        private static void CopyBatchToGroup(List<long> taskUuid, MGroup _ParentGroup, DBHelper _SourceDBHelper, DBHelper _TargetDBHelper, TaskCommand aComm, DBKey aKey, GridIndexFactory _GridAgent, List<string> _CheckColumns, ref bool _TaskResult, ref int _TaskCurrentCount, int _TaskTotalCount)
        {
            // Reads one UUID batch from the source connection and inserts copies through the
            // target connection; the source is only read. _TaskResult and _TaskCurrentCount are
            // passed by ref so a failure or progress in one batch carries into the caller's later
            // batches.
            try
            {
                if (!_TaskResult) return;
                if (aComm.IsCancel) return;

                var aSql = new List<SqlWhere>();
                var aSqlWhereOne = SeniorNavigationSupremacy.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorNavigationSupremacy.UUID), taskUuid);
                aSql.Add(aSqlWhereOne);

                using (var aGetCmd = SeniorNavigationSupremacy.GetSelectCommand(_SourceDBHelper.Conn, aSql, null, null))
                using (var aInsertCmd = SeniorNavigationSupremacy.GetInsertCommand(_TargetDBHelper.Conn))
                using (var reader = SeniorNavigationSupremacy.ExecuteReader(aGetCmd))
                {
                    // A null reader ends the batch without an error, and its rows never advance
                    // progress.
                    if (reader == null) return;
                    while (reader.Read())
                    {
                        // Checked per row, so a cancel or an earlier failure stops the copy
                        // mid-batch. Rows already inserted stay in the target.
                        if (!_TaskResult) return;
                        if (aComm.IsCancel) return;

                        MSeniorNavigationSupremacy aNewModel = new MSeniorNavigationSupremacy();
                        ReaderToModel(reader, aNewModel);
                        // The copy is attached to the target group and its plan before
                        // SetAddDefault, validation and insert, so all three see the new parent.
                        aNewModel.GroupID = _ParentGroup.ID;
                        aNewModel.GroupUUID = _ParentGroup.UUID;
                        aNewModel.PlanID = _ParentGroup.PlanID;
                        aNewModel.PlanUUID = _ParentGroup.PlanUUID;
                        SetAddDefault(aKey, aNewModel);

                        List<ValidResult> aValidResult = ToValid(aKey, aNewModel, _CheckColumns, true);

                        var aLocal = new List<LocalStatusModel>();
                        if (aValidResult != null && aValidResult.Count > 0)
                        {
                            foreach (var item in aValidResult)
                            {
                                var aTempValid = new LocalStatusModel();
                                aTempValid.ColumnName = item.ColumnName;
                                aTempValid.ErrorCode = item.ErrorCode;
                                aLocal.Add(aTempValid);
                            }
                        }
                        var aLocalOld = JsonHelper.Deserialize<List<LocalStatusModel>>(aNewModel.LocalStatus);
                        // aLocal is always constructed above, so no null check is needed here.
                        if (aLocal.Count > 0)
                        {
                            if (aLocalOld == null)
                                aLocalOld = new List<LocalStatusModel>();
                            else
                                aLocalOld.RemoveAll(e => _CheckColumns.Contains(e.ColumnName));
                            aLocalOld.AddRange(aLocal);
                        }
                        else
                        {
                            if (aLocalOld != null)
                                aLocalOld.RemoveAll(e => _CheckColumns.Contains(e.ColumnName));
                        }
                        if (aLocalOld == null || aLocalOld.Count == 0)
                            aNewModel.LocalStatus = "";
                        else
                            aNewModel.LocalStatus = JsonHelper.SerializeObject(aLocalOld);

                        SeniorNavigationSupremacy.SetParameter(aInsertCmd, aNewModel);
                        SeniorNavigationSupremacy.ExecuteNonQuery(aInsertCmd);
                        // The grid index records the copy under the target GroupUUID set above.
                        _GridAgent.Add(EDataType.SeniorNavigationSupremacy, aNewModel.GroupUUID, aNewModel.UUID);
                        MyTools.CountIncrement(ref _TaskCurrentCount);
                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // An error stops this batch and, through the ref flag, every later batch as well.
                _TaskResult = false;
            }
        }
        #endregion
    }
}
