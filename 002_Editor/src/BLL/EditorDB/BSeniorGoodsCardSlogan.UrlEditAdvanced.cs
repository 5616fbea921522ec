/*
 * Applies a URL edit to one chunk of slogan rows chosen by UUID. It reads the rows with one select
 * and lets URLEditFun change each model in memory. It then revalidates the edited columns, merges
 * the results into the row's stored per-column status, and writes the row back through an update
 * command that is built once and reused. Progress, the success count and the shared result flag
 * are passed by reference, so several chunk calls can share them. Exceptions are logged and set
 * the flag false instead of propagating, so the caller must check the flag.
 */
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
using System.Linq.Expressions;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSlogan
    {   
        #region 批量操作       

        #region URL编辑
        #region 分块
        /// <summary>
        /// URL编辑分块
        /// </summary>
        /// <param name="taskUuid"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="aKey"></param>
        /// <param name="aComm"></param>
        /// <param name="_CopyData"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_EditResult"></param>
        /// <param name="_UpdateTime"></param>
        /// <param name="_UpdateColumns"></param>
        /// <param name="_TaskCurrentCount"></param>
        /// <param name="_TaskTotalCount"></param>
        /// <param name="_TaskResult"></param>
        private void URLEdit_Advanced(
            List<Int64> taskUuid, 
            DBHelper _DBHelper,
            DBKey aKey,
            TaskCommand aComm,
            URLEditModel _CopyData,  
            TreeEditStatusFactory _TreeStatus,
            AdvEditResult _EditResult,
            DateTime _UpdateTime,
            List<String> _UpdateColumns,
            ref Int32 _TaskCurrentCount,
            Int32 _TaskTotalCount,
            ref Boolean _TaskResult)
        {
            // Any exception while reading or writing is caught below, logged, and sets _TaskResult
            // false. That makes later chunks sharing the flag return without doing any work.
            try
            {
                //退出执行
                if (_TaskResult == false)
                {
                    // A false flag means an earlier chunk has already failed, so this chunk reads
                    // nothing.
                    return;
                }

                //取消状态下退出执行
                if (aComm.IsCancel == true)
                {
                    return;
                }

                // The single condition limits the select to the UUIDs in taskUuid, so an empty
                // chunk list yields no rows to edit.
                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere _Where = _Basic.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, taskUuid);
                wheres.Add(_Where);

                using (DbCommand selectCmd = _Basic.GetSelectCommand(_DBHelper.Conn, wheres, null, null, null))
                {  
                    // Only the columns in _UpdateColumns are written back. A field changed on the
                    // model but missing from this list is not saved.
                    using (DbCommand updateCmd = _Basic.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    {   
                        // Built once here and then run per row after the update, unless
                        // EditorConfig.IgnoreTagCheck is nonzero.
                        using (DbCommand dftagCmd = _Basic.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        { 
                            using (DbDataReader dr = _Basic.ExecuteReader(selectCmd))
                            {
                                // A null reader ends the chunk quietly: no rows are counted and no
                                // error is raised.
                                if (dr != null)
                                { 
                                    // The checks are repeated per row so a cancel, or a failure in
                                    // another chunk, stops mid-chunk; rows already updated stay
                                    // written.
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
                                        // A row that URLEditFun rejects is not written, but it
                                        // still counts as progress and not as a success. For a
                                        // chunk of 10 with 3 rejected, the current count rises by
                                        // 10 and SuccessCount by 7.
                                        if (URLEditFun(seniorGoodsCardSlogan, _CopyData) == false) {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            continue;
                                        }

                                        #region 状态更新
                                        // Only the edited columns (_CopyData.Coloums) are
                                        // revalidated; any resulting error is turned into a
                                        // column-name and error-code pair.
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
                                        // Stored status entries for the edited columns are
                                        // replaced, and entries for other columns are kept. With
                                        // stored {A:e1, B:e2}, edited [A] and a new error e3 on A,
                                        // the result is {B:e2, A:e3}; if A now passes, it becomes
                                        // {B:e2}.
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

                                        // An empty or missing status list is stored as an empty
                                        // string rather than as serialized JSON.
                                        if (_source == null || _source.Count == 0)
                                        {
                                            seniorGoodsCardSlogan.LocalStatus = "";
                                        }
                                        else
                                        {
                                            seniorGoodsCardSlogan.LocalStatus = JsonHelper.SerializeObject(_source);
                                        }
                                        // Only a Default-tagged row is promoted to Update; any
                                        // other tag is left as it was.
                                        if (seniorGoodsCardSlogan.Tag == ETagType.Default) { seniorGoodsCardSlogan.Tag = ETagType.Update; }

                                        #endregion
                                        seniorGoodsCardSlogan.LastUpdateTime = _UpdateTime; 

                                        // The key parameter and the column values are reset on the
                                        // same command for every row before it runs.
                                        _Basic.SetParameter(updateCmd, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, seniorGoodsCardSlogan.UUID);
                                        _Basic.SetParameter(updateCmd, seniorGoodsCardSlogan, _UpdateColumns.ToArray());
                                        _Basic.ExecuteNonQuery(updateCmd);
                                        if(EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            _Basic.SetParameter(dftagCmd, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, seniorGoodsCardSlogan.UUID);  
                                            _Basic.ExecuteNonQuery(dftagCmd);
                                        }

                                        // Records the row's group so the tree's edit status can be
                                        // refreshed for it.
                                        _TreeStatus.Add(EDataType.SeniorGoodsCardSlogan, seniorGoodsCardSlogan.GroupUUID);
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        // SuccessCount only counts rows that reached the update.
                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown; the false flag is the only failure signal to the
                // caller.
                LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
