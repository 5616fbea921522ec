/*
 * Applies one batch edit to every row of the 速推安卓矩阵_at data selected by a task, in three variants:
 * insert, delete and common update. Each method gets the row UUIDs for taskUUID from
 * TTask.GetTaskBuild, splits them into chunks of 1000 and runs the chunks in parallel up to
 * MyTools.ThreadCount at a time. For each row it reads the model, applies the variant's edit,
 * revalidates the edited columns, merges the result into the row's LocalStatus JSON and writes the
 * row back. The write is either a full-row insert (NeedBackup) or a UUID-keyed update of listed
 * columns. The workers share a success flag, a progress counter, the cancel flag on aComm and the
 * result counters.
 */
using CsvHelper;
using CsvHelper.Configuration.Attributes;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.DalSQLite;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidMultiSupremacy
    {
        #region 批量插入数据
        /// <summary>
        /// 批量插入数据
        /// </summary>
        /// <param name="aData"></param>
        /// <param name="_EditResult"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="_GridAgent"></param>
        /// <returns></returns>
        public static bool Bat_UpdateInsert(string taskUUID, DBHelper _DBHelper, GridIndexFactory _GridAgent, WordInsertEditModel aData, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult, TaskCommand aComm, DBKey aKey)
        {
            // Shared by all parallel batches. Any batch that throws sets it to false, and the
            // other batches see that at their next check and stop early.
            bool _TaskResult = true;
            // Used both to build the update command and to choose which model properties fill its
            // parameters. On the non-backup path only LastUpdateTime is written by that command.
            List<string> _UpdateColumns = new List<string> { NameOf.Fld_LastUpdateTime };
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            // Read once so every row updated in this run gets the same LastUpdateTime.
            DateTime _UpdateTime = aKey.JyNow;

            try
            {
                // The delegate lets GetTaskBuild query this table's data layer over the shared
                // connection with its own top, filter and sort. The result is the full list of row
                // UUIDs the task covers.
                List<long> allUuid = TTask.GetTaskBuild(delegate (int top, string search, TaskBuildFilter filter, List<SqlSort> sort)
                {
                    return mDal.GetDataList(_DBHelper.Conn, top, filter, sort);
                }, taskUUID);

                // Progress is reported against this count. Rows skipped by the edit still advance
                // the current count, so progress can still reach the total.
                _TaskTotalCount = allUuid.Count;

                // Chunks of 1000 UUIDs. For example, 2500 UUIDs give i = 0, 1000 and 2000, which
                // make batches of 1000, 1000 and 500. With zero UUIDs there are no batches,
                // nothing runs and the method returns true.
                List<List<long>> batches = new List<List<long>>();
                for (int i = 0; i < _TaskTotalCount; i += 1000)
                {
                    batches.Add(allUuid.Skip(i).Take(1000).ToList());
                }

                // Each batch runs on its own worker and builds its own commands. This keeps
                // parameters set for one row in one worker from being overwritten by another
                // worker.
                Parallel.ForEach(batches, new ParallelOptions { MaxDegreeOfParallelism = MyTools.ThreadCount }, delegate (List<long> taskUuid)
                {
                    try
                    {
                        // Checked before any query is built, so batches that start after a failure
                        // do no work.
                        if (!_TaskResult)
                        {
                            return;
                        }

                        // Cancellation is checked here and again for every row. Either way the
                        // batch ends without error and _TaskResult stays true.
                        if (aComm.IsCancel)
                        {
                            return;
                        }

                        List<SqlWhere> where = new List<SqlWhere>();
                        // Restricts the select to rows whose UUID is among this batch's values.
                        SqlWhere field = mDal.GetWhereContain(ESqlConnectionSign.And, NameOf.Fld_UUID, taskUuid);
                        where.Add(field);

                        // Chosen once per batch from NeedBackup. The insert command takes the
                        // whole model as parameters, while the update command is keyed by UUID and
                        // writes only _UpdateColumns.
                        DbCommand updateCmd = null;

                        if (aData.NeedBackup)
                        {
                            updateCmd = mDal.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            updateCmd = mDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                        }

                        // Disposing the select command, the tag command and the reader at the end
                        // of the batch covers both the normal finish and the early returns inside
                        // the loop.
                        using (DbCommand cmdw = mDal.GetSelectCommand(_DBHelper.Conn, where))
                        {
                            // Used only on the non-backup path when EditorConfig.IgnoreTagCheck is
                            // 0, where it is run once per updated row with that row's UUID.
                            using (DbCommand cmdDefaultTag = mDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader rd = mDal.ExecuteReader(cmdw))
                                {
                                    // A null reader means the batch has nothing to read; it then
                                    // ends without touching progress or counters.
                                    if (rd != null)
                                    {
                                        while (rd.Read())
                                        {
                                            // A return here leaves the whole batch delegate, not
                                            // just this row. The remaining rows of the batch are
                                            // neither written nor counted.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }

                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            MSeniorAndroidMultiSupremacy model = new MSeniorAndroidMultiSupremacy();
                                            ReaderToModel(rd, model);

                                            // InsertDefault returns false for a row that is to
                                            // stay unchanged. Such a row is counted for progress
                                            // but not for SuccessCount, and nothing is written.
                                            if (!InsertDefault(model, aData))
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);

                                                continue;
                                            }

                                            // On the backup path the row is prepared by
                                            // SetAddDefault and UpdateBak before it goes through
                                            // the insert command. On the update path only the
                                            // shared timestamp is set.
                                            if (aData.NeedBackup)
                                            {
                                                SetAddDefault(aKey, model);
                                                UpdateBak(model);
                                            }
                                            else
                                            {
                                                model.LastUpdateTime = _UpdateTime;
                                            }

                                            #region 验证数据
                                            // Validates only the columns this edit touched
                                            // (aData.Coloums). Each returned item is turned into a
                                            // LocalStatusModel holding its column name and error
                                            // code.
                                            var checkResult = ToValid(aKey, model, aData.Coloums, true);
                                            List<LocalStatusModel> localStatusCheckResult = null;
                                            if (checkResult != null && checkResult.Count > 0)
                                            {
                                                localStatusCheckResult = new List<LocalStatusModel>();
                                                foreach (var valid in checkResult)
                                                {
                                                    LocalStatusModel status = new LocalStatusModel();
                                                    status.ColumnName = valid.ColumnName;
                                                    status.ErrorCode = valid.ErrorCode;
                                                    localStatusCheckResult.Add(status);
                                                }
                                            }
                                            #endregion

                                            //本地数据错误状态
                                            List<LocalStatusModel> localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);

                                            #region 本地数据错误状态
                                            // Only the edited columns' old entries are replaced,
                                            // and entries for other columns are kept. For example,
                                            // with stored errors for A and B, an edit of A and a
                                            // new error for A, the list becomes B plus the new A.
                                            if (localStatusCheckResult != null && localStatusCheckResult.Count > 0)
                                            {
                                                if (localStatus == null)
                                                {
                                                    localStatus = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    // Runs only when a stored list exists. A missing or
                                                    // empty LocalStatus that deserializes to null starts
                                                    // from a new empty list instead.
                                                    localStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }

                                                localStatus.AddRange(localStatusCheckResult);
                                            }
                                            else
                                            {
                                                //本地数据验证通过
                                                if (localStatus != null)
                                                {
                                                    // When the edited columns now pass, their old errors
                                                    // are dropped. In the example above the list becomes
                                                    // just B.
                                                    localStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                            }
                                            #endregion

                                            //最后更新本地状态
                                            if (localStatus == null || localStatus.Count == 0)
                                            {
                                                // An empty error list is stored as an empty string
                                                // rather than as serialized "[]". The null
                                                // deserialize above treats both the same on the next
                                                // run.
                                                model.LocalStatus = "";
                                            }
                                            else
                                            {
                                                model.LocalStatus = JsonHelper.SerializeObject(localStatus);
                                            }

                                            //检测标识默认为未检测
                                            if (model.Tag == ETagType.未检测)
                                            {
                                                // A row still marked ETagType.未检测 after editing is
                                                // moved to ETagType.验证未通过. Any other tag is left as
                                                // it is.
                                                model.Tag = ETagType.验证未通过;
                                            }

                                            // The backup path passes the whole model to the insert
                                            // command. The update path sets the UUID key, then the
                                            // listed columns.
                                            if (aData.NeedBackup)
                                            {
                                                mDal.SetParameter(updateCmd, model);
                                                mDal.ExecuteNonQuery(updateCmd);
                                            }
                                            else
                                            {
                                                // The UUID parameter must be set before
                                                // ExecuteNonQuery, because the command is reused for
                                                // every row in the batch and would otherwise target
                                                // the previous row.
                                                mDal.SetParameter(updateCmd, NameOf.Fld_UUID, model.UUID);
                                                mDal.SetParameter(updateCmd, model, _UpdateColumns.ToArray());
                                                mDal.ExecuteNonQuery(updateCmd);

                                                // Only the update path clears the tag rows, and only
                                                // when IgnoreTagCheck is 0; the backup path never
                                                // runs cmdDefaultTag.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    //将之前生成的验证要求删除
                                                    mDal.SetParameter(cmdDefaultTag, NameOf.Fld_UUID, model.UUID);
                                                    mDal.ExecuteNonQuery(cmdDefaultTag);
                                                }
                                            }

                                            // Only rows written through the insert command are
                                            // registered with the grid index. Every written row,
                                            // on either path, marks its group in the tree status.
                                            if (aData.NeedBackup)
                                            {
                                                _GridAgent.Add(EDataType.速推安卓矩阵_at, model.GroupUUID, model.UUID);
                                            }
                                            _TreeStatus.Add(EDataType.速推安卓矩阵_at, model.GroupUUID);

                                            // Progress and success counts go through
                                            // MyTools.CountIncrement by reference, so all workers
                                            // update the same counters.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);

                                            // SuccessCount lives on the caller's AdvEditResult and
                                            // so remains visible after this method returns, even
                                            // when it returns false.
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and swallowed here. Parallel.ForEach therefore
                        // never sees it, and the failure reaches the caller only through
                        // _TaskResult.
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                        _TaskResult = false;
                    }
                });

                // Returns false when any batch failed. A cancelled run with no failures returns
                // true.
                return _TaskResult;
            }
            catch (Exception ex)
            {
                // Reached for failures outside the batches, such as while building the UUID list
                // or the batches.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion

        #region 批量删除数据
        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="aData"></param>
        /// <param name="_EditResult"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="_GridAgent"></param>
        /// <returns></returns>
        public static bool Bat_UpdateDelete(string taskUUID, DBHelper _DBHelper, GridIndexFactory _GridAgent, WordDeleteEditModel aData, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult, TaskCommand aComm, DBKey aKey)
        {
            // Same shared failure flag as in the insert method: any batch that throws clears it,
            // and the other batches stop at their next check.
            bool _TaskResult = true;
            List<string> _UpdateColumns = new List<string> { NameOf.Fld_LastUpdateTime };
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            DateTime _UpdateTime = aKey.JyNow;

            try
            {
                // Gets the task's row UUIDs through the same data-layer delegate as the insert
                // method, so both methods cover the same rows for a given task.
                List<long> allUuid = TTask.GetTaskBuild(delegate (int top, string search, TaskBuildFilter filter, List<SqlSort> sort)
                {
                    return mDal.GetDataList(_DBHelper.Conn, top, filter, sort);
                }, taskUUID);

                // Total for progress reports. Rows that DeleteDefault leaves unchanged still
                // advance the current count.
                _TaskTotalCount = allUuid.Count;

                // Chunks of at most 1000 UUIDs. For example, 1000 UUIDs give one full batch, and
                // 1001 give batches of 1000 and 1.
                List<List<long>> batches = new List<List<long>>();
                for (int i = 0; i < _TaskTotalCount; i += 1000)
                {
                    batches.Add(allUuid.Skip(i).Take(1000).ToList());
                }

                // Each batch builds its own select, write and tag commands, so no command object
                // is shared between workers.
                Parallel.ForEach(batches, new ParallelOptions { MaxDegreeOfParallelism = MyTools.ThreadCount }, delegate (List<long> taskUuid)
                {
                    try
                    {
                        // Skips a batch that starts after another batch has failed.
                        if (!_TaskResult)
                        {
                            return;
                        }

                        if (aComm.IsCancel)
                        {
                            return;
                        }

                        List<SqlWhere> where = new List<SqlWhere>();
                        SqlWhere field = mDal.GetWhereContain(ESqlConnectionSign.And, NameOf.Fld_UUID, taskUuid);
                        where.Add(field);

                        DbCommand updateCmd = null;

                        if (aData.NeedBackup)
                        {
                            updateCmd = mDal.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            updateCmd = mDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                        }

                        using (DbCommand cmdw = mDal.GetSelectCommand(_DBHelper.Conn, where))
                        {
                            using (DbCommand cmdDefaultTag = mDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader rd = mDal.ExecuteReader(cmdw))
                                {
                                    if (rd != null)
                                    {
                                        while (rd.Read())
                                        {
                                            // Checked for every row. A return ends the whole
                                            // batch, and the using blocks then dispose the reader
                                            // and commands.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }

                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            MSeniorAndroidMultiSupremacy model = new MSeniorAndroidMultiSupremacy();
                                            ReaderToModel(rd, model);

                                            // DeleteDefault decides from aData whether this row
                                            // changes. Unchanged rows count for progress only and
                                            // are not written or validated.
                                            if (!DeleteDefault(model, aData))
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);

                                                continue;
                                            }

                                            // The backup path prepares the row for insertion,
                                            // while the update path only stamps the shared
                                            // LastUpdateTime.
                                            if (aData.NeedBackup)
                                            {
                                                SetAddDefault(aKey, model);
                                                UpdateBak(model);
                                            }
                                            else
                                            {
                                                model.LastUpdateTime = _UpdateTime;
                                            }

                                            #region 验证数据
                                            // Revalidates only aData.Coloums, so errors stored for
                                            // other columns survive the merge below.
                                            var checkResult = ToValid(aKey, model, aData.Coloums, true);
                                            List<LocalStatusModel> localStatusCheckResult = null;
                                            if (checkResult != null && checkResult.Count > 0)
                                            {
                                                localStatusCheckResult = new List<LocalStatusModel>();
                                                foreach (var valid in checkResult)
                                                {
                                                    LocalStatusModel status = new LocalStatusModel();
                                                    status.ColumnName = valid.ColumnName;
                                                    status.ErrorCode = valid.ErrorCode;
                                                    localStatusCheckResult.Add(status);
                                                }
                                            }
                                            #endregion

                                            //本地数据错误状态
                                            List<LocalStatusModel> localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);

                                            #region 本地数据错误状态
                                            // Same merge as in the insert method: old entries for
                                            // the edited columns are replaced by the new errors,
                                            // or simply removed when the row now passes.
                                            if (localStatusCheckResult != null && localStatusCheckResult.Count > 0)
                                            {
                                                if (localStatus == null)
                                                {
                                                    localStatus = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    localStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }

                                                localStatus.AddRange(localStatusCheckResult);
                                            }
                                            else
                                            {
                                                //本地数据验证通过
                                                if (localStatus != null)
                                                {
                                                    localStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                            }
                                            #endregion

                                            //最后更新本地状态
                                            if (localStatus == null || localStatus.Count == 0)
                                            {
                                                // Stored as an empty string when no error is left.
                                                model.LocalStatus = "";
                                            }
                                            else
                                            {
                                                model.LocalStatus = JsonHelper.SerializeObject(localStatus);
                                            }

                                            //检测标识默认为未检测
                                            if (model.Tag == ETagType.未检测)
                                            {
                                                // A row still marked ETagType.未检测 is stored as
                                                // ETagType.验证未通过.
                                                model.Tag = ETagType.验证未通过;
                                            }

                                            // The insert command takes every model value, while
                                            // the update command writes only LastUpdateTime for
                                            // the UUID set just before it runs.
                                            if (aData.NeedBackup)
                                            {
                                                mDal.SetParameter(updateCmd, model);
                                                mDal.ExecuteNonQuery(updateCmd);
                                            }
                                            else
                                            {
                                                mDal.SetParameter(updateCmd, NameOf.Fld_UUID, model.UUID);
                                                mDal.SetParameter(updateCmd, model, _UpdateColumns.ToArray());
                                                mDal.ExecuteNonQuery(updateCmd);

                                                // Clears the row's tag entries only on the update
                                                // path and only when EditorConfig.IgnoreTagCheck is
                                                // 0.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    //将之前生成的验证要求删除
                                                    mDal.SetParameter(cmdDefaultTag, NameOf.Fld_UUID, model.UUID);
                                                    mDal.ExecuteNonQuery(cmdDefaultTag);
                                                }
                                            }

                                            // The grid index receives only rows written as
                                            // inserts, while the tree status records the group of
                                            // every written row.
                                            if (aData.NeedBackup)
                                            {
                                                _GridAgent.Add(EDataType.速推安卓矩阵_at, model.GroupUUID, model.UUID);
                                            }
                                            _TreeStatus.Add(EDataType.速推安卓矩阵_at, model.GroupUUID);

                                            // The shared progress counter advances once per row
                                            // read, whether it was written or skipped.
                                            // SuccessCount advances only for written rows.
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
                        // Logs the exception and marks the whole run as failed. Batches already
                        // running stop at their next row check.
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                        _TaskResult = false;
                    }
                });

                // False if any batch failed. Otherwise true, even if cancellation ended batches
                // early.
                return _TaskResult;
            }
            catch (Exception ex)
            {
                // Covers failures before the parallel work starts, such as while building the UUID
                // list.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion

        #region 批量修改普通数据
        /// <summary>
        /// 批量更新数据
        /// </summary>
        /// <param name="aData"></param>
        /// <param name="_EditResult"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="_GridAgent"></param>
        /// <returns></returns>
        public static bool Bat_UpdateDefault(string taskUUID, DBHelper _DBHelper, GridIndexFactory _GridAgent, WordCommonEditModel aData, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult, TaskCommand aComm, DBKey aKey)
        {
            // Same shared failure flag and counters as in the other two methods.
            bool _TaskResult = true;
            // Unlike the other two methods, no column is listed here. The same empty array is used
            // both to build the update command and to choose the model values for its parameters.
            List<string> _UpdateColumns = new List<string> { };
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            // A single timestamp for all rows of this run.
            DateTime _UpdateTime = aKey.JyNow;

            try
            {
                // The full UUID list is kept, and each worker takes its own slice of it by index
                // instead of using prebuilt batches.
                List<long> taskUuid = TTask.GetTaskBuild(delegate (int top, string search, TaskBuildFilter filter, List<SqlSort> sort)
                {
                    return mDal.GetDataList(_DBHelper.Conn, top, filter, sort);
                }, taskUUID);

                _TaskTotalCount = taskUuid.Count;

                // Ceiling division gives the number of 1000-UUID slices. For example, (2500 + 999)
                // / 1000 = 3, so j runs 0, 1, 2. With zero UUIDs, (0 + 999) / 1000 = 0 and no
                // slice runs.
                MyTools.ParallelFor(0, (_TaskTotalCount + 999) / 1000, new ParallelOptions { MaxDegreeOfParallelism = MyTools.ThreadCount }, delegate (int j)
                {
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

                        List<SqlWhere> where = new List<SqlWhere>();
                        // Slice j covers positions j*1000 to j*1000+999. For 2500 UUIDs, j = 2
                        // gives Skip(2000).Take(1000), which is the last 500.
                        SqlWhere field = mDal.GetWhereContain(ESqlConnectionSign.And, NameOf.Fld_UUID, taskUuid.Skip(j * 1000).Take(1000).ToList());
                        where.Add(field);

                        DbCommand updateCmd = null;

                        // The write command is chosen per slice from NeedBackup, as in the other
                        // methods.
                        if (aData.NeedBackup)
                        {
                            updateCmd = mDal.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            updateCmd = mDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                        }

                        // This variant opens no tag command, so no tag rows are cleared after an
                        // update.
                        using (DbCommand cmdw = mDal.GetSelectCommand(_DBHelper.Conn, where))
                        {
                            using (DbDataReader rd = mDal.ExecuteReader(cmdw))
                            {
                                if (rd != null)
                                {
                                    // Failure and cancel are checked for every row. A return
                                    // leaves the whole slice, and the using blocks close the
                                    // reader.
                                    while (rd.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }

                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }

                                        MSeniorAndroidMultiSupremacy model = new MSeniorAndroidMultiSupremacy();
                                        ReaderToModel(rd, model);

                                        // UpdateDefault applies the common edit and also receives
                                        // aKey. A false result leaves the row unwritten, counted
                                        // for progress only.
                                        if (!UpdateDefault(aKey, model, aData))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);

                                            continue;
                                        }

                                        if (aData.NeedBackup)
                                        {
                                            SetAddDefault(aKey, model);
                                            UpdateBak(model);
                                        }
                                        else
                                        {
                                            model.LastUpdateTime = _UpdateTime;
                                        }

                                        // Only the columns in aData.Coloums are validated. Each
                                        // error becomes a LocalStatusModel with its column name
                                        // and code.
                                        var checkResult = ToValid(aKey, model, aData.Coloums, true);
                                        List<LocalStatusModel> localStatusCheckResult = null;
                                        if (checkResult != null && checkResult.Count > 0)
                                        {
                                            localStatusCheckResult = new List<LocalStatusModel>();
                                            foreach (var valid in checkResult)
                                            {
                                                LocalStatusModel status = new LocalStatusModel();
                                                status.ColumnName = valid.ColumnName;
                                                status.ErrorCode = valid.ErrorCode;
                                                localStatusCheckResult.Add(status);
                                            }
                                        }

                                        //本地数据错误状态
                                        List<LocalStatusModel> localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);

                                        // The new errors replace only the stored entries for the
                                        // edited columns. A null stored list starts from an empty
                                        // one.
                                        if (localStatusCheckResult != null && localStatusCheckResult.Count > 0)
                                        {
                                            if (localStatus == null)
                                            {
                                                localStatus = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                localStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                            }
                                            localStatus.AddRange(localStatusCheckResult);

                                        }
                                        else
                                        {
                                            //本地数据验证通过
                                            if (localStatus != null)
                                            {
                                                localStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                            }
                                        }

                                        //最后更新本地状态
                                        if (localStatus == null || localStatus.Count == 0)
                                        {
                                            // An empty error list is stored as an empty string.
                                            model.LocalStatus = "";
                                        }
                                        else
                                        {
                                            model.LocalStatus = JsonHelper.SerializeObject(localStatus);
                                        }

                                        //检测标识默认为未检测
                                        if (model.Tag == ETagType.未检测)
                                        {
                                            // An unchecked tag becomes ETagType.验证未通过 before the
                                            // write.
                                            model.Tag = ETagType.验证未通过;
                                        }

                                        // The backup path inserts the full model. The update path
                                        // sets the UUID key, then the values for _UpdateColumns.
                                        if (aData.NeedBackup)
                                        {
                                            mDal.SetParameter(updateCmd, model);
                                            mDal.ExecuteNonQuery(updateCmd);
                                        }
                                        else
                                        {
                                            // Must run before ExecuteNonQuery because the command
                                            // is reused for every row in the slice.
                                            mDal.SetParameter(updateCmd, NameOf.Fld_UUID, model.UUID);
                                            mDal.SetParameter(updateCmd, model, _UpdateColumns.ToArray());
                                            mDal.ExecuteNonQuery(updateCmd);
                                        }

                                        // Only inserted rows are added to the grid index. Every
                                        // written row's group is marked in the tree status.
                                        if (aData.NeedBackup)
                                        {
                                            _GridAgent.Add(EDataType.速推安卓矩阵_at, model.GroupUUID, model.UUID);
                                        }
                                        _TreeStatus.Add(EDataType.速推安卓矩阵_at, model.GroupUUID);

                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);

                                        // Counts only rows that were actually written.
                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // This variant logs through ThisAddIn.GlobalSet. It still swallows the
                        // exception and clears _TaskResult, so the caller sees a false return.
                        ThisAddIn.GlobalSet.Print.Error(ex);
                        _TaskResult = false;
                    }
                });

                // False if any slice failed. True after a cancel with no failures.
                return _TaskResult;
            }
            catch (Exception ex)
            {
                // Covers failures outside the slices, such as while building the UUID list.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion
    }
}
