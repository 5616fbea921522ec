/*
 * Applies a batch edit to senior goods window rows under chosen groups, with one overload for a
 * WordDeleteEditModel and one for a WordCommonEditModel that run the same steps. Each overload
 * gathers the JW_UUIDs under aData.OperGroupUUIDs and hands them to EachSublist with a size of
 * 900. For each sublist it selects the rows, and for every row IsGoods accepts it either inserts a
 * backup copy or updates only the edited columns. Validation results are merged into the row's
 * JSON LocalStatus dirty marks before the write, and touched groups are reported to the tree
 * status and grid index factories. A shared _TaskResult flag and aComm.IsCancel stop the remaining
 * work, and progress is reported through aComm as rows are read.
 */
using Editor.BLL.Factory;
using Editor.BLL.Validate;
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

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsWindow
    {
        /// <summary>
        /// aData supplies the target groups, the edited columns (Coloums) and NeedBackup. aComm
        /// carries cancellation, progress and the overall Result. Exceptions are caught and logged,
        /// and Result is set to false; nothing is rethrown to the caller.
        /// </summary>
        public static void TaskBatchEdit(WordDeleteEditModel aData, TaskCommand aComm)
        {
            // These start as null before the try so the finally block disposes only the helpers
            // that were created before any failure.
            DBHelper _DBHelper = null;
            TreeEditStatusFactory _TreeStatus = null;
            GridIndexFactory _GridAgent = null;
            AdvEditResult _EditResult = null;
            // One key, built from aData, feeds the time adapter, the DB helper, both status
            // factories and validation.
            DBKey aKey = DBKeyFactory.GetKeyData(aData);
            try
            {
                // Read once before any row is touched, so every row updated in this run gets the
                // same LastUpdateTime.
                DateTime _UpdateTime = ((IMyTime)MySQLiteHelper.GetAdapter(aKey, EDbType.SQLite_EditorDb)).Now();

                _DBHelper = DBHelperFactory.Generated(aKey, aComm);
                _TreeStatus = new TreeEditStatusFactory(aKey);
                _GridAgent = new GridIndexFactory(aKey, aComm);
                _EditResult = new AdvEditResult();

                //获取当前操作表中所有相关的jwUUID
                List<long> JwUUIDS = ((IWindows)iDal).GetDataUUIDs(aKey.ComOpts, aKey.Catalogue, aData.OperGroupUUIDs);

                // Goes false when any sublist throws. Every later sublist, and every remaining row
                // of the current one, then returns at once, so one failure ends the whole edit.
                bool _TaskResult = true;
                // This one list decides the UPDATE's column set, the parameters bound per row, the
                // columns passed to validation, and which existing dirty marks are replaced.
                List<string> _UpdateColumns = aData.Coloums;
                int _TaskCurrentCount = 0;
                // The total is the number of UUIDs found. _TaskCurrentCount advances once per row
                // read, whether that row is edited or skipped.
                int _TaskTotalCount = JwUUIDS.Count;

                // EachSublist receives the UUIDs, the size 900 and aComm. Each call of the lambda
                // handles one taskUuids list with its own select and commands.
                BaseTools.EachSublist(JwUUIDS, 900, (taskUuids) =>
                {
                    try
                    {
                        //参数不合法 跳过当前执行
                        if (!_TaskResult)
                        {
                            // This return only leaves the current lambda call. The outer loop
                            // keeps calling it, and each call exits here.
                            return;
                        }

                        //任务是否已经取消
                        if (aComm.IsCancel)
                        {
                            return;
                        }

                        //构建筛选条件
                        List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                        // Limits the select to the UUIDs of the current sublist, so each query's
                        // filter grows with the sublist, not the full UUID list.
                        SqlWhere JwUUIDSqlWhere = iDal.GetWhereContain(ESqlConnectionSign.And, Windows.JW_UUID, taskUuids);
                        _SqlWheres.Add(JwUUIDSqlWhere);


                        //更新命令
                        DbCommand cmdUpdate;
                        // With NeedBackup, the row is written through an insert command built from
                        // the whole model. Otherwise an update command covers only _UpdateColumns,
                        // and JW_UUID is bound per row below.
                        if (aData.NeedBackup)
                        {
                            cmdUpdate = iDal.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            cmdUpdate = iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                        }

                        //查询需要修改的数据
                        using (DbCommand cmdSelect = iDal.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null))
                        using (DbCommand cmdTag = iDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        using (DbDataReader reader = ((IBasic)iDal).ExecuteReader(cmdSelect))
                        {
                            // A null reader is treated like an empty result: the sublist is
                            // skipped without error.
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    //参数不合法 跳过当前执行
                                    if (!_TaskResult)
                                    {
                                        // Checked per row as well, so a cancel or a failure in
                                        // another sublist takes effect in the middle of the
                                        // current one.
                                        return;
                                    }

                                    //任务是否已经取消
                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }

                                    //转换
                                    MSeniorGoodsWindow nData = new MSeniorGoodsWindow();
                                    // Fills the model from the reader's current row, which is then
                                    // checked by IsGoods to decide whether it is edited at all.
                                    ReaderToModel(reader, nData, null);

                                    //满足条件进行修改
                                    if (IsGoods(nData, aData))
                                    {
                                        if (aData.NeedBackup)
                                        {
                                            // LocalStatus is saved before SetAddDefault and
                                            // UpdateBak and restored after them. The dirty-mark
                                            // merge below therefore starts from the row's stored
                                            // marks, whatever those calls set.
                                            string nLocalStatus = nData.LocalStatus;
                                            SetAddDefault(aKey, nData);
                                            UpdateBak(nData);
                                            nData.LocalStatus = nLocalStatus;
                                        }
                                        else
                                        {
                                            // Only the in-place update path stamps the shared run
                                            // time; the backup path relies on SetAddDefault and
                                            // UpdateBak.
                                            nData.LastUpdateTime = _UpdateTime;
                                        }

                                        //验证数据合法性
                                        List<ValidResult> _ValidStatus = ToValid(aKey, nData, aData.Coloums, true);
                                        // Stays null when validation returns nothing, which the
                                        // merge below treats the same as a pass.
                                        List<LocalStatusModel> _ValidList = null;
                                        if (_ValidStatus != null && _ValidStatus.Count > 0)
                                        {
                                            _ValidList = new List<LocalStatusModel>();
                                            foreach (var item in _ValidStatus)
                                            {
                                                LocalStatusModel _ValidItem = new LocalStatusModel();
                                                _ValidItem.ColumnName = item.ColumnName;
                                                _ValidItem.ErrorCode = item.ErrorCode;
                                                _ValidList.Add(_ValidItem);
                                            }
                                        }
                                        //先进行数据的脏标记问题
                                        List<LocalStatusModel> _LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(nData.LocalStatus);
                                        // Example: stored marks for columns A and C, edited
                                        // columns [A, B], and validation fails on B. A is removed
                                        // because it was edited, C stays, and B is added, giving
                                        // [C, B]. If validation passes instead, only A is removed,
                                        // giving [C].
                                        if (_ValidList != null && _ValidList.Count > 0)
                                        {
                                            if (_LocalStatus == null)
                                            {
                                                _LocalStatus = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                // Old marks for the edited columns are dropped
                                                // before the new ones are added, so a re-validated
                                                // column never carries two marks.
                                                _LocalStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                            }
                                            _LocalStatus.AddRange(_ValidList);
                                        }
                                        else if (_LocalStatus != null)
                                        {
                                            //有脏标记数据，但是验证又通过了
                                            _LocalStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }

                                        // With no marks left, an empty string is stored rather
                                        // than a serialized empty list.
                                        if (_LocalStatus == null || _LocalStatus.Count == 0)
                                        {
                                            nData.LocalStatus = "";
                                        }
                                        else
                                        {
                                            nData.LocalStatus = JsonHelper.SerializeObject(_LocalStatus);
                                        }

                                        // Only a Default tag is raised to Update. Any other tag
                                        // the row already carries is left as it is.
                                        if (nData.Tag == ETagType.Default)
                                        {
                                            nData.Tag = ETagType.Update;
                                        }

                                        if (aData.NeedBackup)
                                        {
                                            // The insert binds every field of the model, including
                                            // the restored LocalStatus and the tag set above.
                                            iDal.SetParameter(cmdUpdate, nData);
                                            ((IBasic)iDal).ExecuteNonQuery(cmdUpdate);
                                        }
                                        else
                                        {
                                            ((IBasic)iDal).SetParameter(cmdUpdate, Windows.JW_UUID, nData.UUID);
                                            // JW_UUID is bound first as the key, then only the
                                            // edited columns. Fields outside _UpdateColumns,
                                            // LocalStatus among them, reach the database only if
                                            // they are in that list.
                                            iDal.SetParameter(cmdUpdate, nData, _UpdateColumns.ToArray());
                                            ((IBasic)iDal).ExecuteNonQuery(cmdUpdate);

                                            // The tag command runs for the same UUID only when
                                            // IgnoreTagCheck is 0. The backup path never runs it.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                ((IBasic)iDal).SetParameter(cmdTag, Windows.JW_UUID, nData.UUID);
                                                ((IBasic)iDal).ExecuteNonQuery(cmdTag);
                                            }
                                        }

                                        if (aData.NeedBackup)
                                        {
                                            // The grid index receives only backed-up rows, by
                                            // group and UUID. The tree status below receives the
                                            // group of every edited row.
                                            _GridAgent.Add(EDataType.BSeniorGoodsWindow, nData.GroupUUID, nData.UUID);
                                        }
                                        _TreeStatus.Add(EDataType.BSeniorGoodsWindow, nData.GroupUUID);

                                        // Progress and SuccessCount both advance for edited rows.
                                        // Only progress advances for skipped ones.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                    else
                                    {
                                        // Example: 1000 rows read and 300 accepted by IsGoods
                                        // gives progress of 1000/1000 and a SuccessCount of 300.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex) { BLog.Print.Error(ex); _TaskResult = false; aComm.Result = false; return; }
                }, aComm);
            }
            catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); aComm.Result = false; return; }
            finally
            {
                // Runs after success, failure or cancel, so the connection helper and both status
                // factories are disposed on every exit path.
                if (_DBHelper != null)
                {
                    _DBHelper.Dispose();
                }
                if (_TreeStatus != null)
                {
                    _TreeStatus.Dispose();
                }
                if (_GridAgent != null)
                {
                    _GridAgent.Dispose();
                }

                // Clears the success tally kept during the run once the helpers are disposed.
                _EditResult.Clear();
            }
        }
        /// <summary>
        /// Runs the same steps as the WordDeleteEditModel overload. The only difference is the
        /// input type, which selects the IsGoods overload that takes a WordCommonEditModel.
        /// </summary>
        public static void TaskBatchEdit(WordCommonEditModel aData, TaskCommand aComm)
        {
            DBHelper _DBHelper = null;
            TreeEditStatusFactory _TreeStatus = null;
            GridIndexFactory _GridAgent = null;
            AdvEditResult _EditResult = null;
            DBKey aKey = DBKeyFactory.GetKeyData(aData);
            try
            {
                // Taken once, so all rows updated in place by this overload share one
                // LastUpdateTime.
                DateTime _UpdateTime = ((IMyTime)MySQLiteHelper.GetAdapter(aKey, EDbType.SQLite_EditorDb)).Now();

                _DBHelper = DBHelperFactory.Generated(aKey, aComm);
                _TreeStatus = new TreeEditStatusFactory(aKey);
                _GridAgent = new GridIndexFactory(aKey, aComm);
                _EditResult = new AdvEditResult();

                //获取当前操作表中所有相关的jwUUID
                List<long> JwUUIDS = ((IWindows)iDal).GetDataUUIDs(aKey.ComOpts, aKey.Catalogue, aData.OperGroupUUIDs);

                bool _TaskResult = true;
                List<string> _UpdateColumns = aData.Coloums;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = JwUUIDS.Count;

                // Each call of the lambda handles one UUID sublist. Once _TaskResult is false, the
                // remaining calls return without querying.
                BaseTools.EachSublist(JwUUIDS, 900, (taskUuids) =>
                {
                    try
                    {
                        //参数不合法 跳过当前执行
                        if (!_TaskResult)
                        {
                            return;
                        }

                        //任务是否已经取消
                        if (aComm.IsCancel)
                        {
                            return;
                        }

                        //构建筛选条件
                        List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                        SqlWhere JwUUIDSqlWhere = iDal.GetWhereContain(ESqlConnectionSign.And, Windows.JW_UUID, taskUuids);
                        _SqlWheres.Add(JwUUIDSqlWhere);


                        //更新命令
                        DbCommand cmdUpdate;
                        // The insert command is used for backups and the column-limited update
                        // otherwise. This choice is made per sublist but depends only on aData.
                        if (aData.NeedBackup)
                        {
                            cmdUpdate = iDal.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            cmdUpdate = iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                        }

                        //查询需要修改的数据
                        using (DbCommand cmdSelect = iDal.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null))
                        using (DbCommand cmdTag = iDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        using (DbDataReader reader = ((IBasic)iDal).ExecuteReader(cmdSelect))
                        {
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    //参数不合法 跳过当前执行
                                    if (!_TaskResult)
                                    {
                                        return;
                                    }

                                    //任务是否已经取消
                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }

                                    //转换
                                    MSeniorGoodsWindow nData = new MSeniorGoodsWindow();
                                    ReaderToModel(reader, nData, null);

                                    //满足条件进行修改
                                    if (IsGoods(nData, aData))
                                    {
                                        // The LocalStatus read from the row is kept across
                                        // SetAddDefault and UpdateBak, so the marks merged below
                                        // come from storage.
                                        if (aData.NeedBackup)
                                        {
                                            string nLocalStatus = nData.LocalStatus;
                                            SetAddDefault(aKey, nData);
                                            UpdateBak(nData);
                                            nData.LocalStatus = nLocalStatus;
                                        }
                                        else
                                        {
                                            nData.LastUpdateTime = _UpdateTime;
                                        }

                                        //验证数据合法性
                                        List<ValidResult> _ValidStatus = ToValid(aKey, nData, aData.Coloums, true);
                                        List<LocalStatusModel> _ValidList = null;
                                        if (_ValidStatus != null && _ValidStatus.Count > 0)
                                        {
                                            _ValidList = new List<LocalStatusModel>();
                                            foreach (var item in _ValidStatus)
                                            {
                                                LocalStatusModel _ValidItem = new LocalStatusModel();
                                                _ValidItem.ColumnName = item.ColumnName;
                                                _ValidItem.ErrorCode = item.ErrorCode;
                                                _ValidList.Add(_ValidItem);
                                            }
                                        }
                                        //先进行数据的脏标记问题
                                        List<LocalStatusModel> _LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(nData.LocalStatus);
                                        // New failures replace the marks of the edited columns and
                                        // keep marks on other columns. A full pass only clears the
                                        // edited columns' marks.
                                        if (_ValidList != null && _ValidList.Count > 0)
                                        {
                                            if (_LocalStatus == null)
                                            {
                                                _LocalStatus = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                _LocalStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                            }
                                            _LocalStatus.AddRange(_ValidList);
                                        }
                                        else if (_LocalStatus != null)
                                        {
                                            //有脏标记数据，但是验证又通过了
                                            _LocalStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }

                                        if (_LocalStatus == null || _LocalStatus.Count == 0)
                                        {
                                            nData.LocalStatus = "";
                                        }
                                        else
                                        {
                                            nData.LocalStatus = JsonHelper.SerializeObject(_LocalStatus);
                                        }

                                        if (nData.Tag == ETagType.Default)
                                        {
                                            nData.Tag = ETagType.Update;
                                        }

                                        if (aData.NeedBackup)
                                        {
                                            iDal.SetParameter(cmdUpdate, nData);
                                            ((IBasic)iDal).ExecuteNonQuery(cmdUpdate);
                                        }
                                        else
                                        {
                                            ((IBasic)iDal).SetParameter(cmdUpdate, Windows.JW_UUID, nData.UUID);
                                            iDal.SetParameter(cmdUpdate, nData, _UpdateColumns.ToArray());
                                            ((IBasic)iDal).ExecuteNonQuery(cmdUpdate);

                                            // As in the other overload, this extra per-row command
                                            // is skipped when IgnoreTagCheck is non-zero.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                ((IBasic)iDal).SetParameter(cmdTag, Windows.JW_UUID, nData.UUID);
                                                ((IBasic)iDal).ExecuteNonQuery(cmdTag);
                                            }
                                        }

                                        if (aData.NeedBackup)
                                        {
                                            _GridAgent.Add(EDataType.BSeniorGoodsWindow, nData.GroupUUID, nData.UUID);
                                        }
                                        _TreeStatus.Add(EDataType.BSeniorGoodsWindow, nData.GroupUUID);

                                        // The counters are shared by every sublist, so progress
                                        // keeps rising across the whole run instead of restarting
                                        // at each sublist.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                    else
                                    {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex) { BLog.Print.Error(ex); _TaskResult = false; aComm.Result = false; return; }
                }, aComm);
            }
            catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); aComm.Result = false; return; }
            finally
            {
                // Every helper created before a failure is disposed here, even when aComm.Result
                // was set to false by either catch block.
                if (_DBHelper != null)
                {
                    _DBHelper.Dispose();
                }
                if (_TreeStatus != null)
                {
                    _TreeStatus.Dispose();
                }
                if (_GridAgent != null)
                {
                    _GridAgent.Dispose();
                }

                _EditResult.Clear();
            }
        }
    }
}
