using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Web;
using System.Windows;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Editor.Domain;
using Editor.DalInterface.EditorDB;
using System.Data.SQLite;
using Editor.DalSQLite.EditorDB;
using System.Text.RegularExpressions;
using System.Linq.Expressions;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSlogan
    {
        #region 高级功能 
        #region 批量操作 

        #region 批量替换.分块
        #region 多序列
        #region 根据UUID替换
        /// <summary>
        /// 多序列替换操作
        /// </summary>
        /// <param name="taskUuid"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="aKey"></param>
        /// <param name="aComm"></param>
        /// <param name="_CopyData"></param>
        /// <param name="_GridAgent"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_EditResult"></param>
        /// <param name="_UpdateTime"></param>
        /// <param name="_UpdateColumns"></param>
        /// <param name="_Regex"></param>
        /// <param name="_TaskCurrentCount"></param>
        /// <param name="_TaskTotalCount"></param>
        /// <param name="_TaskResult"></param>
        private void MultiReplace_Advanced(
            List<Int64> taskUuid, 
            DBHelper _DBHelper,
            DBKey aKey,
            TaskCommand aComm,
            WordReplaceEditModel _CopyData,  
            GridIndexFactory _GridAgent,
            TreeEditStatusFactory _TreeStatus,
            AdvEditResult _EditResult,
            DateTime _UpdateTime,
            List<String> _UpdateColumns,
            System.Text.RegularExpressions.Regex _Regex,
            ref Int32 _TaskCurrentCount,
            Int32 _TaskTotalCount,
            ref Boolean _TaskResult)
        {
            // Applies the regex replacement to one block of rows. With NeedBackup, the edited row
            // goes through an insert command and is registered in the grid index. Otherwise the
            // existing row is updated in place. An exception is logged and clears the shared
            // _TaskResult flag.
            try
            {
                #region S001.初始化数据
                //退出执行
                if (_TaskResult == false)
                {
                    // A false _TaskResult means an earlier block or row failed, so this block
                    // touches no rows.
                    return;
                }

                //取消状态下退出执行
                if (aComm.IsCancel == true)
                {
                    return;
                }
                #endregion

                #region S002.初始化SQL 
                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere _Where = _Basic.GetWhereContain(ESqlConnectionSign.And, JW_RootColumns.UUID, taskUuid);
                wheres.Add(_Where);
                // _UpdateCmd is an insert or an update command, depending on NeedBackup. Every
                // later branch on NeedBackup must match this choice, because the two commands take
                // different parameters.
                DbCommand _UpdateCmd = null;
                if (_CopyData.NeedBackup) {
                    _UpdateCmd = _Basic.GetInsertCommand(_DBHelper.Conn); 
                }
                else {
                    _UpdateCmd = _Basic.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                }
                #endregion
                using (DbCommand selectCmd = _Basic.GetSelectCommand(_DBHelper.Conn, wheres, null, null, null))
                {
                    using (DbCommand dftagCmd = _Basic.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    {
                        using (DbDataReader dr = _Basic.ExecuteReader(selectCmd))
                        {
                            if (dr != null)
                            {
                                while (dr.Read())
                                {
                                    //退出执行
                                    if (_TaskResult == false)
                                    {
                                        return;
                                    }

                                    //取消状态下退出执行
                                    if (aComm.IsCancel == true)
                                    {
                                        return;
                                    }

                                    ///////////////////////////////////////////////修改操作/////////////////////////////////////////////
                                    MSeniorGoodsCardSlogan seniorGoodsCardSlogan = new MSeniorGoodsCardSlogan();
                                    ReaderToModel(dr, seniorGoodsCardSlogan, null);
                                    // A row that SetReplace_Interior rejects is not written, but
                                    // it still advances progress so the current count can reach
                                    // the total.
                                    if (SetReplace_Interior(seniorGoodsCardSlogan, _Regex, _CopyData) == false) {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        continue;
                                    }
                                    
                                    // In backup mode, SetAddDefault and UpdateBak run before
                                    // validation, so the status and tag below are computed on the
                                    // row as it will be inserted. LastUpdateTime is set to
                                    // _UpdateTime only in update mode.
                                    if (_CopyData.NeedBackup) {
                                        SetAddDefault(aKey, seniorGoodsCardSlogan);  
                                        UpdateBak(seniorGoodsCardSlogan); 
                                    }
                                    else {
                                        seniorGoodsCardSlogan.LastUpdateTime = _UpdateTime; 
                                    }
                                    #region 状态更新
                                    // Only the columns in _CopyData.Coloums are re-validated. Old
                                    // status entries for those columns are replaced and entries
                                    // for other columns are kept. Example: stored entries for A
                                    // and B, a replacement on A and a new error on A give B plus
                                    // the new A. With no error on A, only B remains, and with only
                                    // A stored the status becomes empty.
                                    List<ValidResult> validrs = ToValid(aKey, seniorGoodsCardSlogan, _CopyData.Coloums, true);
                                    List<LocalStatusModel> localstatus = null;
                                    if (validrs != null && validrs.Count > 0)
                                    {
                                        localstatus = new List<LocalStatusModel>();
                                        foreach (ValidResult v in validrs)
                                        {
                                            LocalStatusModel _LocalStatus = new LocalStatusModel();
                                            _LocalStatus.ColumnName = v.ColumnName;
                                            _LocalStatus.ErrorCode = v.ErrorCode;
                                            localstatus.Add(_LocalStatus);
                                        }
                                    } 
                                    var _source = JsonHelper.Deserialize<List<LocalStatusModel>>(seniorGoodsCardSlogan.LocalStatus);
                                    if (localstatus != null && localstatus.Count > 0)
                                    {
                                        if (_source == null)
                                        {
                                            _source = new List<LocalStatusModel>();
                                        }
                                        else { _source.RemoveAll(e => _CopyData.Coloums.Contains(e.ColumnName)); }
                                        _source.AddRange(localstatus);
                                    }
                                    else if (_source != null) {
                                        _source.RemoveAll(e => _CopyData.Coloums.Contains(e.ColumnName));
                                    }

                                    // An empty status list is stored as an empty string, not as
                                    // serialized JSON.
                                    if (_source == null || _source.Count == 0)
                                    {
                                        seniorGoodsCardSlogan.LocalStatus = "";
                                    }
                                    else
                                    {
                                        seniorGoodsCardSlogan.LocalStatus = JsonHelper.SerializeObject(_source);
                                    }
                                    // Rows that already carry a tag keep it, and only untagged
                                    // rows become Edit.
                                    if (seniorGoodsCardSlogan.Tag == ETagType.Default) { seniorGoodsCardSlogan.Tag = ETagType.Edit; }

                                    #endregion
                                    
                                    // Insert mode binds the whole model. Update mode binds UUID
                                    // and then only the listed columns.
                                    if (_CopyData.NeedBackup) {
                                        _Basic.SetParameter(_UpdateCmd, seniorGoodsCardSlogan); 
                                        _Basic.ExecuteNonQuery(_UpdateCmd);
                                    }
                                    else {
                                        _Basic.SetParameter(_UpdateCmd, JW_RootColumns.UUID, seniorGoodsCardSlogan.UUID);
                                        _Basic.SetParameter(_UpdateCmd, seniorGoodsCardSlogan, _UpdateColumns.ToArray());
                                        _Basic.ExecuteNonQuery(_UpdateCmd);
                                        // The default-tag command runs only for in-place updates,
                                        // and only when IgnoreTagCheck is 0.
                                        if(EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            _Basic.SetParameter(dftagCmd, JW_RootColumns.UUID, seniorGoodsCardSlogan.UUID);  
                                            _Basic.ExecuteNonQuery(dftagCmd);
                                        }    
                                    }

                                    // Only inserted rows go into the grid index, keyed by group
                                    // and UUID. Tree status is recorded in both modes.
                                    if (_CopyData.NeedBackup) {
                                        _GridAgent.Add(EDataType.SeniorGoodsCardSlogan, seniorGoodsCardSlogan.GroupUUID, seniorGoodsCardSlogan.UUID);
                                    }
                                    _TreeStatus.Add(EDataType.SeniorGoodsCardSlogan, seniorGoodsCardSlogan.GroupUUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    // SuccessCount grows only for rows actually written.
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Leaving the flag false makes every later call sharing it return at its first
                // check.
                _TaskResult = false;
            }
        }
        #endregion
        #endregion
        #endregion

        #region 批量插入.分块
        #region 单序列
        #region 根据UUID插入
        /// <summary>
        /// 单序列插入操作
        /// </summary>
        /// <param name="taskUuid"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="aKey"></param>
        /// <param name="aComm"></param>
        /// <param name="_CopyData"></param>
        /// <param name="_GridAgent"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_EditResult"></param>
        /// <param name="_UpdateTime"></param>
        /// <param name="_UpdateColumns"></param>
        /// <param name="_TaskCurrentCount"></param>
        /// <param name="_TaskTotalCount"></param>
        /// <param name="_TaskResult"></param>
        private void SingleInsert_Advanced(
            List<Int64> taskUuid, 
            DBHelper _DBHelper,
            DBKey aKey,
            TaskCommand aComm,
            WordInsertEditModel _CopyData,  
            GridIndexFactory _GridAgent,
            TreeEditStatusFactory _TreeStatus,
            AdvEditResult _EditResult,
            DateTime _UpdateTime,
            List<String> _UpdateColumns,
            ref Int32 _TaskCurrentCount,
            Int32 _TaskTotalCount,
            ref Boolean _TaskResult)
        {
            // Inserts words into one block of rows. It follows the same two modes as
            // MultiReplace_Advanced: a new record plus a grid index entry with NeedBackup, or an
            // in-place update without it. An exception is logged and clears the shared _TaskResult
            // flag.
            try
            {
                #region S001.初始化数据
                //退出执行
                if (_TaskResult == false)
                {
                    // A false _TaskResult means an earlier block or row failed, so this block
                    // touches no rows.
                    return;
                }

                //取消状态下退出执行
                if (aComm.IsCancel == true)
                {
                    return;
                }
                #endregion

                #region S002.初始化SQL 
                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere _Where = _Basic.GetWhereContain(ESqlConnectionSign.And, JW_RootColumns.UUID, taskUuid);
                wheres.Add(_Where);
                // The command type chosen here must match every later NeedBackup branch, because
                // insert and update take different parameters.
                DbCommand _UpdateCmd = null;
                if (_CopyData.NeedBackup) {
                    _UpdateCmd = _Basic.GetInsertCommand(_DBHelper.Conn); 
                }
                else {
                    _UpdateCmd = _Basic.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                }
                #endregion
                using (DbCommand selectCmd = _Basic.GetSelectCommand(_DBHelper.Conn, wheres, null, null, null))
                {
                    using (DbCommand dftagCmd = _Basic.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    {
                        using (DbDataReader dr = _Basic.ExecuteReader(selectCmd))
                        {
                            if (dr != null)
                            {
                                while (dr.Read())
                                {
                                    //退出执行
                                    if (_TaskResult == false)
                                    {
                                        return;
                                    }

                                    //取消状态下退出执行
                                    if (aComm.IsCancel == true)
                                    {
                                        return;
                                    }

                                    ///////////////////////////////////////////////修改操作/////////////////////////////////////////////
                                    MSeniorGoodsCardSlogan seniorGoodsCardSlogan = new MSeniorGoodsCardSlogan();
                                    ReaderToModel(dr, seniorGoodsCardSlogan, null);
                                    // A row that SetInsert_Interior rejects is not written, but it
                                    // still advances progress.
                                    if (SetInsert_Interior(seniorGoodsCardSlogan, _CopyData) == false) {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        continue;
                                    }
                                    
                                    // Backup defaults are applied before validation, so status and
                                    // tag reflect the row to be inserted. _UpdateTime is stamped
                                    // only in update mode.
                                    if (_CopyData.NeedBackup) {
                                        SetAddDefault(aKey, seniorGoodsCardSlogan);  
                                        UpdateBak(seniorGoodsCardSlogan); 
                                    }
                                    else {
                                        seniorGoodsCardSlogan.LastUpdateTime = _UpdateTime; 
                                    }
                                    #region 状态更新
                                    // Status entries for the edited columns are replaced by the
                                    // new validation results, and entries for other columns are
                                    // kept. If nothing is left, the column is stored as an empty
                                    // string.
                                    List<ValidResult> validrs = ToValid(aKey, seniorGoodsCardSlogan, _CopyData.Coloums, true);
                                    List<LocalStatusModel> localstatus = null;
                                    if (validrs != null && validrs.Count > 0)
                                    {
                                        localstatus = new List<LocalStatusModel>();
                                        foreach (ValidResult v in validrs)
                                        {
                                            LocalStatusModel _LocalStatus = new LocalStatusModel();
                                            _LocalStatus.ColumnName = v.ColumnName;
                                            _LocalStatus.ErrorCode = v.ErrorCode;
                                            localstatus.Add(_LocalStatus);
                                        }
                                    } 
                                    var _source = JsonHelper.Deserialize<List<LocalStatusModel>>(seniorGoodsCardSlogan.LocalStatus);
                                    if (localstatus != null && localstatus.Count > 0)
                                    {
                                        if (_source == null)
                                        {
                                            _source = new List<LocalStatusModel>();
                                        }
                                        else { _source.RemoveAll(e => _CopyData.Coloums.Contains(e.ColumnName)); }
                                        _source.AddRange(localstatus);
                                    }
                                    else if (_source != null) {
                                        _source.RemoveAll(e => _CopyData.Coloums.Contains(e.ColumnName));
                                    }

                                    if (_source == null || _source.Count == 0)
                                    {
                                        seniorGoodsCardSlogan.LocalStatus = "";
                                    }
                                    else
                                    {
                                        seniorGoodsCardSlogan.LocalStatus = JsonHelper.SerializeObject(_source);
                                    }
                                    // Existing tags are kept, and only untagged rows become Edit.
                                    if (seniorGoodsCardSlogan.Tag == ETagType.Default) { seniorGoodsCardSlogan.Tag = ETagType.Edit; }

                                    #endregion
                                    
                                    if (_CopyData.NeedBackup) {
                                        _Basic.SetParameter(_UpdateCmd, seniorGoodsCardSlogan); 
                                        _Basic.ExecuteNonQuery(_UpdateCmd);
                                    }
                                    else {
                                        _Basic.SetParameter(_UpdateCmd, JW_RootColumns.UUID, seniorGoodsCardSlogan.UUID);
                                        _Basic.SetParameter(_UpdateCmd, seniorGoodsCardSlogan, _UpdateColumns.ToArray());
                                        _Basic.ExecuteNonQuery(_UpdateCmd);
                                        // The default-tag command runs only for in-place updates,
                                        // and only when IgnoreTagCheck is 0.
                                        if(EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            _Basic.SetParameter(dftagCmd, JW_RootColumns.UUID, seniorGoodsCardSlogan.UUID);  
                                            _Basic.ExecuteNonQuery(dftagCmd);
                                        }    
                                    }

                                    // Only inserted rows are added to the grid index.
                                    if (_CopyData.NeedBackup) {
                                        _GridAgent.Add(EDataType.SeniorGoodsCardSlogan, seniorGoodsCardSlogan.GroupUUID, seniorGoodsCardSlogan.UUID);
                                    }
                                    _TreeStatus.Add(EDataType.SeniorGoodsCardSlogan, seniorGoodsCardSlogan.GroupUUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Leaving the flag false makes every later call sharing it return at its first
                // check.
                _TaskResult = false;
            }
        }
        #endregion
        #endregion
        #endregion

        #endregion
        #endregion
    }
}
