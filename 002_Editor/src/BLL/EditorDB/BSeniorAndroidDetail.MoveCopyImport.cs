/*
 * Moves, copies, re-adds, imports and batch-edits rows of the JW_SeniorAndroidDetail table, and
 * keeps the grid index (GridIndexFactory) and the feature-tree edit status (TreeEditStatusFactory)
 * in step with each written row. The filter-driven methods share one pattern: count the matching
 * rows to size the progress bar, let QueryByPageAction hand over pages of UUIDs, re-select each
 * page's full rows, and write them row by row with commands reused across rows. A local
 * _TaskResult flag, captured by the page delegates, and TaskCommand.IsCancel are checked before
 * each page and each row, so one failed page or a cancel stops the remaining work. Rows leave
 * their source group by a physical delete when their Tag is Add, and by a Delete tag otherwise.
 * Import opens a SQLite file, reassigns each row to a target group, rewrites its LocalStatus
 * validation entries and inserts it. Connections are closed in finally blocks, and exceptions are
 * logged rather than rethrown.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using Editor.DalInterface.Basic;
using Editor.DalInterface;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.Error;
using Editor.Domain.EditorDB;
using Editor.DalSQLite.EditorDB;
using Pro.Common;


namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// MSeniorAndroidDetail 业务类
    /// <para>通过此类可以实现对数据表JW_SeniorAndroidDetail的增删改操作</para>
    /// 注意:不能对此类使用方法自定义特性
    /// </summary>
    public partial class BSeniorAndroidDetail
    {
        /// <summary>
        /// 根据过滤条件删除并重新添加数据
        /// </summary>
        /// <param name="aKey">数据库联接标识</param>
        /// <param name="aWhereLogic">过滤逻辑</param>
        /// <param name="aComm">任务执行配置信息对象</param>
        public static bool DeleteReAdd(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWhereLogic, TaskCommand aComm = null)
        {
            // The connection helper is created outside the try so that the finally block can close
            // its connection on every path, including when a page fails or an exception escapes
            // paging.
            DBHelper _DBHelper = new DBHelper(aKey);
            // Declared outside the try because the page delegate clears it and the method returns
            // it after the finally block. It starts true, so a run whose filter matches zero rows
            // reports success.
            bool _TaskResult = true;
            try
            {
                GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
                // The selected columns are the row's identity, plan and group keys, followed by
                // every data column. ReaderToModel is given this same array, so the model fields
                // are filled from exactly these columns, and a column added here must also be one
                // ReaderToModel can map.
                SqlColumn[] _SelectColumns = new SqlColumn[]{ SqlColumn.JW_SeniorAndroidDetailUUID, SqlColumn.JW_SeniorAndroidDetailPlanUUID, SqlColumn.JW_SeniorAndroidDetailPlanID, SqlColumn.JW_SeniorAndroidDetailGroupUUID, SqlColumn.JW_SeniorAndroidDetailGroupID, SqlColumn.JW_SeniorAndroidDetailCustom1, SqlColumn.JW_SeniorAndroidDetailCustom2, SqlColumn.JW_SeniorAndroidDetailCustom3, SqlColumn.JW_SeniorAndroidDetailCustom4, SqlColumn.JW_SeniorAndroidDetailCustom5, SqlColumn.JW_SeniorAndroidDetailCustom6, SqlColumn.JW_SeniorAndroidDetailCustom7, SqlColumn.JW_SeniorAndroidDetailCustom8, SqlColumn.JW_SeniorAndroidDetailCustom9, SqlColumn.JW_SeniorAndroidDetailCustom10, SqlColumn.JW_SeniorAndroidDetailSX, SqlColumn.JW_SeniorAndroidDetailSY, SqlColumn.JW_SeniorAndroidDetailCH, SqlColumn.JW_SeniorAndroidDetailCH2, SqlColumn.JW_SeniorAndroidDetailCW, SqlColumn.JW_SeniorAndroidDetailCZYX, SqlColumn.JW_SeniorAndroidDetailBZ, SqlColumn.JW_SeniorAndroidDetailFBFX, SqlColumn.JW_SeniorAndroidDetailFBFY, SqlColumn.JW_SeniorAndroidDetailJG, SqlColumn.JW_SeniorAndroidDetailLZBZX, SqlColumn.JW_SeniorAndroidDetailLZBZY, SqlColumn.JW_SeniorAndroidDetailZZJX, SqlColumn.JW_SeniorAndroidDetailZZJY, SqlColumn.JW_SeniorAndroidDetailCurrentX, SqlColumn.JW_SeniorAndroidDetailCurrentY, SqlColumn.JW_SeniorAndroidDetailSE, SqlColumn.JW_SeniorAndroidDetailSNUMBER, SqlColumn.JW_SeniorAndroidDetailSSBH, SqlColumn.JW_SeniorAndroidDetailSSJCXH, SqlColumn.JW_SeniorAndroidDetailLength, SqlColumn.JW_SeniorAndroidDetailArea, SqlColumn.JW_SeniorAndroidDetailPERIMETER, SqlColumn.JW_SeniorAndroidDetailTag, SqlColumn.JW_SeniorAndroidDetailLastUpdateTime, SqlColumn.JW_SeniorAndroidDetailLocalStatus, SqlColumn.JW_SeniorAndroidDetailBZ1, SqlColumn.JW_SeniorAndroidDetailBZ5, SqlColumn.JW_SeniorAndroidDetailBZ6, SqlColumn.JW_SeniorAndroidDetailBZ7, SqlColumn.JW_SeniorAndroidDetailBZ9, SqlColumn.JW_SeniorAndroidDetailBZ2, SqlColumn.JW_SeniorAndroidDetailBZ3, SqlColumn.JW_SeniorAndroidDetailBZ4, SqlColumn.JW_SeniorAndroidDetailBZ10, SqlColumn.JW_SeniorAndroidDetailBZ11, SqlColumn.JW_SeniorAndroidDetailBZ12, SqlColumn.JW_SeniorAndroidDetailBZ13, SqlColumn.JW_SeniorAndroidDetailBZ14, SqlColumn.JW_SeniorAndroidDetailBZ15, SqlColumn.JW_SeniorAndroidDetailBZ16, SqlColumn.JW_SeniorAndroidDetailBZ17, SqlColumn.JW_SeniorAndroidDetailBZ18, SqlColumn.JW_SeniorAndroidDetailBZ19, SqlColumn.JW_SeniorAndroidDetailBZ20, SqlColumn.JW_SeniorAndroidDetailBZ21, SqlColumn.JW_SeniorAndroidDetailBZ22, SqlColumn.JW_SeniorAndroidDetailBZ23, SqlColumn.JW_SeniorAndroidDetailBZ24, SqlColumn.JW_SeniorAndroidDetailBZ25, SqlColumn.JW_SeniorAndroidDetailBZ26, SqlColumn.JW_SeniorAndroidDetailBZ27, SqlColumn.JW_SeniorAndroidDetailBZ28, SqlColumn.JW_SeniorAndroidDetailBZ29, SqlColumn.JW_SeniorAndroidDetailBZ30, SqlColumn.JW_SeniorAndroidDetailBZ31, SqlColumn.JW_SeniorAndroidDetailBZ32, SqlColumn.JW_SeniorAndroidDetailBZ33, SqlColumn.JW_SeniorAndroidDetailBZ34, SqlColumn.JW_SeniorAndroidDetailBZ35, SqlColumn.JW_SeniorAndroidDetailBZ36, SqlColumn.JW_SeniorAndroidDetailBZ37, SqlColumn.JW_SeniorAndroidDetailBZ38, SqlColumn.JW_SeniorAndroidDetailBZ39, SqlColumn.JW_SeniorAndroidDetailBZ40, SqlColumn.JW_SeniorAndroidDetailBZ41, SqlColumn.JW_SeniorAndroidDetailBZ42, SqlColumn.JW_SeniorAndroidDetailBZ43, SqlColumn.JW_SeniorAndroidDetailBZ44, SqlColumn.JW_SeniorAndroidDetailBZ45, SqlColumn.JW_SeniorAndroidDetailBZ46, SqlColumn.JW_SeniorAndroidDetailBZ47, SqlColumn.JW_SeniorAndroidDetailBZ48, SqlColumn.JW_SeniorAndroidDetailBZ49, SqlColumn.JW_SeniorAndroidDetailBZ50, SqlColumn.JW_SeniorAndroidDetailBZ51, SqlColumn.JW_SeniorAndroidDetailBZ52, SqlColumn.JW_SeniorAndroidDetailBZ53, SqlColumn.JW_SeniorAndroidDetailBZ54, SqlColumn.JW_SeniorAndroidDetailBZ55, SqlColumn.JW_SeniorAndroidDetailBZ56, SqlColumn.JW_SeniorAndroidDetailBZ57, SqlColumn.JW_SeniorAndroidDetailBZ58, SqlColumn.JW_SeniorAndroidDetailBZ59, SqlColumn.JW_SeniorAndroidDetailBZ60, SqlColumn.JW_SeniorAndroidDetailBZ61, SqlColumn.JW_SeniorAndroidDetailBZ62, SqlColumn.JW_SeniorAndroidDetailBZ63, SqlColumn.JW_SeniorAndroidDetailBZ64, SqlColumn.JW_SeniorAndroidDetailBZ65, SqlColumn.JW_SeniorAndroidDetailBZ66, SqlColumn.JW_SeniorAndroidDetailBZ67, SqlColumn.JW_SeniorAndroidDetailBZ68, SqlColumn.JW_SeniorAndroidDetailBZ69, SqlColumn.JW_SeniorAndroidDetailBZ70, SqlColumn.JW_SeniorAndroidDetailBZ71, SqlColumn.JW_SeniorAndroidDetailBZ72, SqlColumn.JW_SeniorAndroidDetailBZ73, SqlColumn.JW_SeniorAndroidDetailBZ74, SqlColumn.JW_SeniorAndroidDetailBZ75, SqlColumn.JW_SeniorAndroidDetailBZ76, SqlColumn.JW_SeniorAndroidDetailBZ77, SqlColumn.JW_SeniorAndroidDetailBZ78, SqlColumn.JW_SeniorAndroidDetailBZ79, SqlColumn.JW_SeniorAndroidDetailBZ80, SqlColumn.JW_SeniorAndroidDetailBZ81, SqlColumn.JW_SeniorAndroidDetailBZ82, SqlColumn.JW_SeniorAndroidDetailBZ83, SqlColumn.JW_SeniorAndroidDetailBZ84, SqlColumn.JW_SeniorAndroidDetailBZ85, SqlColumn.JW_SeniorAndroidDetailBZ86, SqlColumn.JW_SeniorAndroidDetailBZ87, SqlColumn.JW_SeniorAndroidDetailBZ88 };
                // Holds every selected column except UUID, PlanUUID, PlanID, GroupUUID and
                // GroupID. The soft-delete update writes all of these back from the model just
                // read, so on the old row only Tag and LastUpdateTime actually change.
                string[] _UpdateColumns = new string[]{ SqlColumn.JW_SeniorAndroidDetailCustom1.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom2.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom3.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom4.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom5.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom6.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom7.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom8.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom9.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom10.ToString(), SqlColumn.JW_SeniorAndroidDetailSX.ToString(), SqlColumn.JW_SeniorAndroidDetailSY.ToString(), SqlColumn.JW_SeniorAndroidDetailCH.ToString(), SqlColumn.JW_SeniorAndroidDetailCH2.ToString(), SqlColumn.JW_SeniorAndroidDetailCW.ToString(), SqlColumn.JW_SeniorAndroidDetailCZYX.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ.ToString(), SqlColumn.JW_SeniorAndroidDetailFBFX.ToString(), SqlColumn.JW_SeniorAndroidDetailFBFY.ToString(), SqlColumn.JW_SeniorAndroidDetailJG.ToString(), SqlColumn.JW_SeniorAndroidDetailLZBZX.ToString(), SqlColumn.JW_SeniorAndroidDetailLZBZY.ToString(), SqlColumn.JW_SeniorAndroidDetailZZJX.ToString(), SqlColumn.JW_SeniorAndroidDetailZZJY.ToString(), SqlColumn.JW_SeniorAndroidDetailCurrentX.ToString(), SqlColumn.JW_SeniorAndroidDetailCurrentY.ToString(), SqlColumn.JW_SeniorAndroidDetailSE.ToString(), SqlColumn.JW_SeniorAndroidDetailSNUMBER.ToString(), SqlColumn.JW_SeniorAndroidDetailSSBH.ToString(), SqlColumn.JW_SeniorAndroidDetailSSJCXH.ToString(), SqlColumn.JW_SeniorAndroidDetailLength.ToString(), SqlColumn.JW_SeniorAndroidDetailArea.ToString(), SqlColumn.JW_SeniorAndroidDetailPERIMETER.ToString(), SqlColumn.JW_SeniorAndroidDetailTag.ToString(), SqlColumn.JW_SeniorAndroidDetailLastUpdateTime.ToString(), SqlColumn.JW_SeniorAndroidDetailLocalStatus.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ1.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ5.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ6.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ7.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ9.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ2.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ3.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ4.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ10.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ11.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ12.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ13.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ14.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ15.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ16.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ17.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ18.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ19.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ20.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ21.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ22.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ23.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ24.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ25.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ26.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ27.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ28.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ29.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ30.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ31.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ32.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ33.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ34.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ35.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ36.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ37.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ38.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ39.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ40.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ41.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ42.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ43.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ44.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ45.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ46.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ47.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ48.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ49.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ50.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ51.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ52.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ53.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ54.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ55.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ56.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ57.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ58.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ59.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ60.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ61.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ62.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ63.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ64.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ65.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ66.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ67.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ68.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ69.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ70.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ71.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ72.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ73.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ74.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ75.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ76.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ77.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ78.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ79.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ80.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ81.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ82.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ83.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ84.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ85.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ86.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ87.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ88.ToString() };
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;
                // The total comes from the same aWhereLogic that is used for paging, and it is
                // taken before any row changes, so progress is measured against the row count at
                // the start of the task.
                GetMultiDataTotalCountOperation(_DBHelper.Conn, aWhereLogic, ref _TaskTotalCount);
                if (aComm != null)
                {
                    // Sets the progress maximum once. Each processed row later reports its running
                    // count against it, for example 1 of 250, then 2 of 250, and so on.
                    aComm.MaximumValue = _TaskTotalCount;
                }
                // QueryByPageAction is given the filter and the column list, and it calls the
                // delegate with a list of UUIDs for each page. The delegate re-reads those rows in
                // full, so all writes for a page happen inside that one callback.
                BSeniorAndroidDetail.QueryByPageAction(_DBHelper.Conn, aWhereLogic, null, null, _SelectColumns, delegate(List<long> taskUuid)
                {
                    try
                    {
                        // After a failure in an earlier page the flag is false, and every later
                        // page returns here without opening a reader.
                        if (!_TaskResult)
                        {
                            return;
                        }
                        // Cancel is checked before any work on the page. A cancelled task keeps
                        // the changes already made in earlier pages.
                        if (aComm != null && aComm.IsCancel)
                        {
                            return;
                        }
                        // Restricts the select to this page's UUIDs only, so the re-read sees
                        // exactly the rows the pager handed over.
                        var whereLogic = new List<SqlWhere>();
                        SqlWhere insertWhere = dal.GetWhereContain(ESqlConnectionSign.And, SqlColumn.JW_SeniorAndroidDetailUUID.ToString(), taskUuid);
                        whereLogic.Add(insertWhere);
                        // The update and delete commands are built once per page with 0 as a
                        // placeholder UUID. Before each run the UUID parameter is set to the
                        // current row, so the same command serves every row of the page.
                        using (DbCommand selectCommand = dal.GetSelectCommand(_DBHelper.Conn, whereLogic, null, null, _SelectColumns))
                        using (DbCommand updateCommand = dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        using (DbCommand deleteCommand = dal.GetDeleteCommand(_DBHelper.Conn, 0))
                        using (DbDataReader _Reader = dal.ExecuteReader(selectCommand))
                        {
                            // A null reader skips the page. No progress is counted and the flag is
                            // not cleared.
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    // The checks run for each row as well as for each page, so a
                                    // cancel or failure can stop the work in the middle of a page.
                                    // Rows already handled stay written.
                                    if (!_TaskResult)
                                    {
                                        break;
                                    }
                                    if (aComm != null && aComm.IsCancel)
                                    {
                                        break;
                                    }
                                    MSeniorAndroidDetail _Model = new MSeniorAndroidDetail();
                                    BSeniorAndroidDetail.ReaderToModel(_Reader, _Model, _SelectColumns);
                                    // Each row gets a fresh UUID from GuidFactory for the database
                                    // behind aKey. The new record takes this UUID, and the old
                                    // record keeps its own.
                                    long _NewUUID = GuidFactory.GetGuid(aKey);

                                    // The command is built from the old row's UUID, its own plan
                                    // and group keys, and the new UUID. The new record therefore
                                    // stays in the same group and plan as the row it replaces.
                                    DbCommand reAddCommand = dal.GetDeleteReAddCommand(_DBHelper.Conn, _Model.UUID, _Model.PlanUUID, _Model.PlanID, _Model.GroupUUID, _Model.GroupID, _NewUUID);
                                    dal.ExecuteNonQuery(reAddCommand);

                                    // The new UUID is indexed under the unchanged group before the
                                    // old row is dealt with. The group thus holds the new record
                                    // in the grid index even when the old one is then physically
                                    // removed.
                                    _GridAgent.Add(EDataType.SeniorAndroidDetail, _Model.GroupUUID, _NewUUID);
                                    // Rows tagged Add are removed from the table and from the grid
                                    // index. Every other tag leads to a Delete tag instead, and
                                    // the old row stays in the table with its grid entry
                                    // untouched.
                                    if (_Model.Tag == ETagType.Add)
                                    {
                                        _GridAgent.Delete(EDataType.SeniorAndroidDetail, _Model.UUID);
                                        dal.SetParameter(deleteCommand, SqlColumn.JW_SeniorAndroidDetailUUID.ToString(), _Model.UUID);
                                        dal.ExecuteNonQuery(deleteCommand);
                                    }
                                    else
                                    {
                                        // The tag and the time change on the in-memory model. The
                                        // update then writes every column in _UpdateColumns from
                                        // that model, so the other data columns are rewritten with
                                        // their current values.
                                        _Model.Tag = ETagType.Delete;
                                        _Model.LastUpdateTime = System.DateTime.Now;
                                        dal.SetParameter(updateCommand, SqlColumn.JW_SeniorAndroidDetailUUID.ToString(), _Model.UUID);
                                        dal.SetParameter(updateCommand, _Model, _UpdateColumns);
                                        dal.ExecuteNonQuery(updateCommand);
                                    }
                                    // The group is marked as edited once per row. With three rows
                                    // in one group, it is added three times.
                                    _TreeStatus.Add(EDataType.SeniorAndroidDetail, _Model.GroupUUID);
                                    // CountIncrement takes the counter by ref, and the incremented
                                    // value is the one the following ReportValue sends.
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    if (aComm != null)
                                    {
                                        // Progress is reported per row, not per page. For example,
                                        // after the 40th row of 250 it sends 40 and 250.
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // The page's error is logged and the shared flag is cleared. The exception
                        // is not rethrown; the caller sees the failure through the returned flag.
                        Editor.Domain.Message.LogCenter.CurrentLog.Print.Error(ex);
                        _TaskResult = false;
                    }
                });
            }
            catch (Exception ex)
            {
                // An exception thrown outside a page delegate, such as while counting or building
                // the grid and tree helpers, lands here. Any rows written before it remain
                // written.
                Editor.Domain.Message.LogCenter.CurrentLog.Print.Error(ex);
            }
            finally
            {
                // The connection held by _DBHelper is handed to DBFactory.Close after success,
                // failure or exception alike.
                DBFactory.Close(_DBHelper.Conn);
            }
            // The result is false when a page failed. Other failures can be seen only in the
            // log.
            return _TaskResult;
        }

        /// <summary>
        /// 移动数据
        /// </summary>
        /// <param name="aKey">数据库联接标识</param>
        /// <param name="models">移动的数据</param>
        /// <param name="aTargetGroup">目标图幅</param>
        /// <param name="aComm">任务执行配置信息对象</param>
        public static bool DeleteMove(Editor.Domain.Common.DBKey aKey, List<MSeniorAndroidDetail> models, MGroup aTargetGroup, TaskCommand aComm = null)
        {
            return true;
        }

        /// <summary>
        /// 根据Models移动数据
        /// </summary>
        /// <param name="aKey">数据库联接标识</param>
        /// <param name="models">移动的数据</param>
        /// <param name="aTargetGroup">目标图幅</param>
        /// <param name="aComm">任务执行配置信息对象</param>
        public static bool DeleteMove(Editor.Domain.Common.DBKey aKey, List<MSeniorAndroidDetail> models, List<MGroup> aTargetGroups, TaskCommand aComm = null)
        {
            return true;
        }

        /// <summary>
        /// 根据过滤条件移动数据
        /// </summary>
        /// <param name="aKey">数据库联接标识</param>
        /// <param name="aWhereLogic">过滤逻辑</param>
        /// <param name="aReplace">替代参数</param>
        /// <param name="aTargetGroup">目标图幅</param>
        /// <param name="aComm">任务执行配置信息对象</param>
        public static bool DeleteMove(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWhereLogic, Dictionary<string, string> aReplace, MGroup aTargetGroup, TaskCommand aComm = null)
        {
            return true;
        }

        /// <summary>
        /// 根据过滤条件移动数据
        /// </summary>
        /// <param name="aKey">数据库联接标识</param>
        /// <param name="aWhereLogic">过滤逻辑</param>
        /// <param name="aReplace">替代参数</param>
        /// <param name="aTargetGroup">目标图幅</param>
        /// <param name="aComm">任务执行配置信息对象</param>
        public static bool DeleteMove(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWhereLogic, Dictionary<string, string> aReplace, List<MGroup> aTargetGroups, TaskCommand aComm = null)
        {
            // Created before the try so that the finally block can close its connection whatever
            // happens inside.
            DBHelper _DBHelper = new DBHelper(aKey);
            try
            {
                // Unlike in DeleteReAdd, the flag lives inside the try and is not returned. It
                // only steers the page delegates and the loops of this method.
                bool _TaskResult = true;
                GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
                SqlColumn[] _SelectColumns = new SqlColumn[]{ SqlColumn.JW_SeniorAndroidDetailUUID, SqlColumn.JW_SeniorAndroidDetailPlanUUID, SqlColumn.JW_SeniorAndroidDetailPlanID, SqlColumn.JW_SeniorAndroidDetailGroupUUID, SqlColumn.JW_SeniorAndroidDetailGroupID, SqlColumn.JW_SeniorAndroidDetailCustom1, SqlColumn.JW_SeniorAndroidDetailCustom2, SqlColumn.JW_SeniorAndroidDetailCustom3, SqlColumn.JW_SeniorAndroidDetailCustom4, SqlColumn.JW_SeniorAndroidDetailCustom5, SqlColumn.JW_SeniorAndroidDetailCustom6, SqlColumn.JW_SeniorAndroidDetailCustom7, SqlColumn.JW_SeniorAndroidDetailCustom8, SqlColumn.JW_SeniorAndroidDetailCustom9, SqlColumn.JW_SeniorAndroidDetailCustom10, SqlColumn.JW_SeniorAndroidDetailSX, SqlColumn.JW_SeniorAndroidDetailSY, SqlColumn.JW_SeniorAndroidDetailCH, SqlColumn.JW_SeniorAndroidDetailCH2, SqlColumn.JW_SeniorAndroidDetailCW, SqlColumn.JW_SeniorAndroidDetailCZYX, SqlColumn.JW_SeniorAndroidDetailBZ, SqlColumn.JW_SeniorAndroidDetailFBFX, SqlColumn.JW_SeniorAndroidDetailFBFY, SqlColumn.JW_SeniorAndroidDetailJG, SqlColumn.JW_SeniorAndroidDetailLZBZX, SqlColumn.JW_SeniorAndroidDetailLZBZY, SqlColumn.JW_SeniorAndroidDetailZZJX, SqlColumn.JW_SeniorAndroidDetailZZJY, SqlColumn.JW_SeniorAndroidDetailCurrentX, SqlColumn.JW_SeniorAndroidDetailCurrentY, SqlColumn.JW_SeniorAndroidDetailSE, SqlColumn.JW_SeniorAndroidDetailSNUMBER, SqlColumn.JW_SeniorAndroidDetailSSBH, SqlColumn.JW_SeniorAndroidDetailSSJCXH, SqlColumn.JW_SeniorAndroidDetailLength, SqlColumn.JW_SeniorAndroidDetailArea, SqlColumn.JW_SeniorAndroidDetailPERIMETER, SqlColumn.JW_SeniorAndroidDetailTag, SqlColumn.JW_SeniorAndroidDetailLastUpdateTime, SqlColumn.JW_SeniorAndroidDetailLocalStatus, SqlColumn.JW_SeniorAndroidDetailBZ1, SqlColumn.JW_SeniorAndroidDetailBZ5, SqlColumn.JW_SeniorAndroidDetailBZ6, SqlColumn.JW_SeniorAndroidDetailBZ7, SqlColumn.JW_SeniorAndroidDetailBZ9, SqlColumn.JW_SeniorAndroidDetailBZ2, SqlColumn.JW_SeniorAndroidDetailBZ3, SqlColumn.JW_SeniorAndroidDetailBZ4, SqlColumn.JW_SeniorAndroidDetailBZ10, SqlColumn.JW_SeniorAndroidDetailBZ11, SqlColumn.JW_SeniorAndroidDetailBZ12, SqlColumn.JW_SeniorAndroidDetailBZ13, SqlColumn.JW_SeniorAndroidDetailBZ14, SqlColumn.JW_SeniorAndroidDetailBZ15, SqlColumn.JW_SeniorAndroidDetailBZ16, SqlColumn.JW_SeniorAndroidDetailBZ17, SqlColumn.JW_SeniorAndroidDetailBZ18, SqlColumn.JW_SeniorAndroidDetailBZ19, SqlColumn.JW_SeniorAndroidDetailBZ20, SqlColumn.JW_SeniorAndroidDetailBZ21, SqlColumn.JW_SeniorAndroidDetailBZ22, SqlColumn.JW_SeniorAndroidDetailBZ23, SqlColumn.JW_SeniorAndroidDetailBZ24, SqlColumn.JW_SeniorAndroidDetailBZ25, SqlColumn.JW_SeniorAndroidDetailBZ26, SqlColumn.JW_SeniorAndroidDetailBZ27, SqlColumn.JW_SeniorAndroidDetailBZ28, SqlColumn.JW_SeniorAndroidDetailBZ29, SqlColumn.JW_SeniorAndroidDetailBZ30, SqlColumn.JW_SeniorAndroidDetailBZ31, SqlColumn.JW_SeniorAndroidDetailBZ32, SqlColumn.JW_SeniorAndroidDetailBZ33, SqlColumn.JW_SeniorAndroidDetailBZ34, SqlColumn.JW_SeniorAndroidDetailBZ35, SqlColumn.JW_SeniorAndroidDetailBZ36, SqlColumn.JW_SeniorAndroidDetailBZ37, SqlColumn.JW_SeniorAndroidDetailBZ38, SqlColumn.JW_SeniorAndroidDetailBZ39, SqlColumn.JW_SeniorAndroidDetailBZ40, SqlColumn.JW_SeniorAndroidDetailBZ41, SqlColumn.JW_SeniorAndroidDetailBZ42, SqlColumn.JW_SeniorAndroidDetailBZ43, SqlColumn.JW_SeniorAndroidDetailBZ44, SqlColumn.JW_SeniorAndroidDetailBZ45, SqlColumn.JW_SeniorAndroidDetailBZ46, SqlColumn.JW_SeniorAndroidDetailBZ47, SqlColumn.JW_SeniorAndroidDetailBZ48, SqlColumn.JW_SeniorAndroidDetailBZ49, SqlColumn.JW_SeniorAndroidDetailBZ50, SqlColumn.JW_SeniorAndroidDetailBZ51, SqlColumn.JW_SeniorAndroidDetailBZ52, SqlColumn.JW_SeniorAndroidDetailBZ53, SqlColumn.JW_SeniorAndroidDetailBZ54, SqlColumn.JW_SeniorAndroidDetailBZ55, SqlColumn.JW_SeniorAndroidDetailBZ56, SqlColumn.JW_SeniorAndroidDetailBZ57, SqlColumn.JW_SeniorAndroidDetailBZ58, SqlColumn.JW_SeniorAndroidDetailBZ59, SqlColumn.JW_SeniorAndroidDetailBZ60, SqlColumn.JW_SeniorAndroidDetailBZ61, SqlColumn.JW_SeniorAndroidDetailBZ62, SqlColumn.JW_SeniorAndroidDetailBZ63, SqlColumn.JW_SeniorAndroidDetailBZ64, SqlColumn.JW_SeniorAndroidDetailBZ65, SqlColumn.JW_SeniorAndroidDetailBZ66, SqlColumn.JW_SeniorAndroidDetailBZ67, SqlColumn.JW_SeniorAndroidDetailBZ68, SqlColumn.JW_SeniorAndroidDetailBZ69, SqlColumn.JW_SeniorAndroidDetailBZ70, SqlColumn.JW_SeniorAndroidDetailBZ71, SqlColumn.JW_SeniorAndroidDetailBZ72, SqlColumn.JW_SeniorAndroidDetailBZ73, SqlColumn.JW_SeniorAndroidDetailBZ74, SqlColumn.JW_SeniorAndroidDetailBZ75, SqlColumn.JW_SeniorAndroidDetailBZ76, SqlColumn.JW_SeniorAndroidDetailBZ77, SqlColumn.JW_SeniorAndroidDetailBZ78, SqlColumn.JW_SeniorAndroidDetailBZ79, SqlColumn.JW_SeniorAndroidDetailBZ80, SqlColumn.JW_SeniorAndroidDetailBZ81, SqlColumn.JW_SeniorAndroidDetailBZ82, SqlColumn.JW_SeniorAndroidDetailBZ83, SqlColumn.JW_SeniorAndroidDetailBZ84, SqlColumn.JW_SeniorAndroidDetailBZ85, SqlColumn.JW_SeniorAndroidDetailBZ86, SqlColumn.JW_SeniorAndroidDetailBZ87, SqlColumn.JW_SeniorAndroidDetailBZ88 };
                string[] _UpdateColumns = new string[]{ SqlColumn.JW_SeniorAndroidDetailCustom1.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom2.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom3.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom4.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom5.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom6.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom7.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom8.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom9.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom10.ToString(), SqlColumn.JW_SeniorAndroidDetailSX.ToString(), SqlColumn.JW_SeniorAndroidDetailSY.ToString(), SqlColumn.JW_SeniorAndroidDetailCH.ToString(), SqlColumn.JW_SeniorAndroidDetailCH2.ToString(), SqlColumn.JW_SeniorAndroidDetailCW.ToString(), SqlColumn.JW_SeniorAndroidDetailCZYX.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ.ToString(), SqlColumn.JW_SeniorAndroidDetailFBFX.ToString(), SqlColumn.JW_SeniorAndroidDetailFBFY.ToString(), SqlColumn.JW_SeniorAndroidDetailJG.ToString(), SqlColumn.JW_SeniorAndroidDetailLZBZX.ToString(), SqlColumn.JW_SeniorAndroidDetailLZBZY.ToString(), SqlColumn.JW_SeniorAndroidDetailZZJX.ToString(), SqlColumn.JW_SeniorAndroidDetailZZJY.ToString(), SqlColumn.JW_SeniorAndroidDetailCurrentX.ToString(), SqlColumn.JW_SeniorAndroidDetailCurrentY.ToString(), SqlColumn.JW_SeniorAndroidDetailSE.ToString(), SqlColumn.JW_SeniorAndroidDetailSNUMBER.ToString(), SqlColumn.JW_SeniorAndroidDetailSSBH.ToString(), SqlColumn.JW_SeniorAndroidDetailSSJCXH.ToString(), SqlColumn.JW_SeniorAndroidDetailLength.ToString(), SqlColumn.JW_SeniorAndroidDetailArea.ToString(), SqlColumn.JW_SeniorAndroidDetailPERIMETER.ToString(), SqlColumn.JW_SeniorAndroidDetailTag.ToString(), SqlColumn.JW_SeniorAndroidDetailLastUpdateTime.ToString(), SqlColumn.JW_SeniorAndroidDetailLocalStatus.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ1.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ5.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ6.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ7.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ9.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ2.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ3.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ4.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ10.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ11.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ12.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ13.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ14.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ15.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ16.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ17.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ18.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ19.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ20.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ21.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ22.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ23.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ24.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ25.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ26.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ27.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ28.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ29.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ30.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ31.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ32.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ33.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ34.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ35.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ36.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ37.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ38.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ39.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ40.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ41.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ42.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ43.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ44.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ45.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ46.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ47.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ48.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ49.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ50.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ51.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ52.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ53.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ54.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ55.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ56.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ57.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ58.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ59.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ60.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ61.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ62.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ63.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ64.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ65.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ66.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ67.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ68.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ69.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ70.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ71.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ72.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ73.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ74.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ75.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ76.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ77.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ78.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ79.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ80.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ81.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ82.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ83.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ84.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ85.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ86.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ87.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ88.ToString() };
                // Maps each source group UUID to the target group its rows were moved into. A
                // later write for the same source group replaces the earlier one, so when one
                // source group feeds several targets, only the last target reaches the error step
                // below.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;
                // Counted once, before the target-group loop, from the same filter the pages use.
                GetMultiDataTotalCountOperation(_DBHelper.Conn, aWhereLogic, ref _TaskTotalCount);
                if (aComm != null)
                {
                    aComm.MaximumValue = _TaskTotalCount;
                }
                // Helper for the aKey database. It is used both to check for group tables and to
                // load MGroup records for the error step.
                BTableHelpEx bhelp = new BTableHelpEx(aKey);
                // Each target group gets its own pass over the filtered rows. The flag and cancel
                // checks let a failure in one group's pass stop the passes for the remaining
                // groups.
                foreach (MGroup _ParentGroup in aTargetGroups)
                {
                    if (!_TaskResult)
                    {
                        break;
                    }
                    if (aComm != null && aComm.IsCancel)
                    {
                        break;
                    }  
                    // A target group whose table name is not found in the database is skipped
                    // silently and receives no rows.
                    if (!bhelp.TableIsExist(_ParentGroup.TableName))
                    {
                        continue;
                    }
                    // Paging re-runs aWhereLogic for each target group rather than reusing pages
                    // from an earlier group's pass.
                    BSeniorAndroidDetail.QueryByPageAction(_DBHelper.Conn, aWhereLogic, null, null, _SelectColumns, delegate(List<long> taskUuid)
                    {
                        try
                        {
                            // A failure in any earlier page, in this group's pass or in an earlier
                            // group's pass, makes every remaining page return here.
                            if (!_TaskResult)
                            {
                                return;
                            }
                            if (aComm != null && aComm.IsCancel)
                            {
                                return;
                            }
                            var whereLogic = new List<SqlWhere>();
                            SqlWhere insertWhere = dal.GetWhereContain(ESqlConnectionSign.And, SqlColumn.JW_SeniorAndroidDetailUUID.ToString(), taskUuid);
                            whereLogic.Add(insertWhere);
                            using (DbCommand selectCommand = dal.GetSelectCommand(_DBHelper.Conn, whereLogic, null, null, _SelectColumns))
                            using (DbCommand updateCommand = dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                            using (DbCommand deleteCommand = dal.GetDeleteCommand(_DBHelper.Conn, 0))
                            using (DbDataReader _Reader = dal.ExecuteReader(selectCommand))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            break;
                                        }
                                        if (aComm != null && aComm.IsCancel)
                                        {
                                            break;
                                        }
                                        MSeniorAndroidDetail _Model = new MSeniorAndroidDetail();
                                        BSeniorAndroidDetail.ReaderToModel(_Reader, _Model, _SelectColumns);
                                        long _NewUUID = GuidFactory.GetGuid(aKey);

                                        // The copy command takes the old row's UUID, the target
                                        // group's plan and group keys, and a fresh UUID. The new
                                        // record belongs to the target group and its plan, not to
                                        // the row's own group.
                                        DbCommand copyCommand = dal.GetCopyCommand(_DBHelper.Conn, _Model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, _NewUUID);
                                        dal.ExecuteNonQuery(copyCommand);

                                        // The new record is indexed, and the target group is
                                        // marked edited, before the old row is touched. Together
                                        // with the later marking of the source group, both groups
                                        // appear as changed in the tree status.
                                        _GridAgent.Add(EDataType.SeniorAndroidDetail, _ParentGroup.UUID, _NewUUID);
                                        _TreeStatus.Add(EDataType.SeniorAndroidDetail, _ParentGroup.UUID);
                                        _ParentDic[_Model.GroupUUID] = _ParentGroup.UUID;
                                        // Same rule as in DeleteReAdd: Add-tagged rows are deleted
                                        // outright and removed from the grid index, and any other
                                        // row is kept with a Delete tag and a new LastUpdateTime.
                                        if (_Model.Tag == ETagType.Add)
                                        {
                                            _GridAgent.Delete(EDataType.SeniorAndroidDetail, _Model.UUID);
                                            dal.SetParameter(deleteCommand, SqlColumn.JW_SeniorAndroidDetailUUID.ToString(), _Model.UUID);
                                            dal.ExecuteNonQuery(deleteCommand);
                                        }
                                        else
                                        {
                                            _Model.Tag = ETagType.Delete;
                                            _Model.LastUpdateTime = System.DateTime.Now;
                                            dal.SetParameter(updateCommand, SqlColumn.JW_SeniorAndroidDetailUUID.ToString(), _Model.UUID);
                                            dal.SetParameter(updateCommand, _Model, _UpdateColumns);
                                            dal.ExecuteNonQuery(updateCommand);
                                        }
                                        // Marks the source group as edited as well, since the row
                                        // has left it.
                                        _TreeStatus.Add(EDataType.SeniorAndroidDetail, _Model.GroupUUID);
                                        _ParentDic[_Model.GroupUUID] = _ParentGroup.UUID;
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        if (aComm != null)
                                        {
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // As in DeleteReAdd, a page failure is logged and clears the flag.
                            // Here the flag stops later pages and groups and skips the error step,
                            // but it does not change the returned value.
                            Editor.Domain.Message.LogCenter.CurrentLog.Print.Error(ex);
                            _TaskResult = false;
                        }

                    });
                }
                // The number of source groups recorded, used as the total in each
                // ErrorFactory.Move call.
                int _ParentGroupCount = _ParentDic.Count;
                int i = 0;
                var _ErrorList = new List<MErrors>();
                // Runs only after every target pass has finished, once per recorded source group.
                // The counter i starts at 1, so with two source groups the calls receive total 2
                // with position 1, then total 2 with position 2.
                foreach (var item in _ParentDic)
                {
                    if (!_TaskResult)
                    {
                        break;
                    }
                    if (aComm != null && aComm.IsCancel)
                    {
                        break;
                    }
                    i++;
                    // Both groups are loaded fresh by UUID through the same helper. item.Key is
                    // the source group, and item.Value is the target it was mapped to.
                    MGroup _OldGroup = bhelp.QueryModel<MGroup>(item.Key);
                    MGroup _NewGroup = bhelp.QueryModel<MGroup>(item.Value);
                    // ErrorFactory.Move appends to the shared _ErrorList, which is written out in
                    // a single call after the loop.
                    ErrorFactory.Move(aKey, EDataType.JW_Group, _OldGroup, _NewGroup, _ParentGroupCount, i, _ErrorList);
                }
                // Nothing is written when no entries were collected.
                if (_ErrorList.Count > 0)
                {
                    PErrorsWrite.write2(aKey, _ErrorList);
                }
            }
            catch (Exception ex)
            {
                // Any exception outside a page, including one from the error step, is logged, and
                // the method still goes on to return true.
                Editor.Domain.Message.LogCenter.CurrentLog.Print.Error(ex);
            }
            finally
            {
                DBFactory.Close(_DBHelper.Conn);
            }
            // Returns true in every case, including failed pages and cancellation. Callers can
            // learn of failures only from the log.
            return true;
        }

        /// <summary>
        /// 根据Models复制数据
        /// </summary>
        /// <param name="aKey">数据库联接标识</param>
        /// <param name="models">复制的数据</param>
        /// <param name="aTargetGroup">目标图幅</param>
        /// <param name="aComm">任务执行配置信息对象</param>
        public static bool DeleteCopy(Editor.Domain.Common.DBKey aKey, List<MSeniorAndroidDetail> models, MGroup aTargetGroup, TaskCommand aComm = null)
        {
            // Only the UUIDs are taken from the models, so the other field values in the list play
            // no part. An empty list passes an empty UUID list on, and a null list makes Select
            // throw ArgumentNullException.
            var taskUuid = models.Select(x => x.UUID).ToList();
            return DeleteCopyByUUID(aKey, taskUuid, aTargetGroup, aComm);
        }

        /// <summary>
        /// 根据Models复制数据
        /// </summary>
        /// <param name="aKey">数据库联接标识</param>
        /// <param name="models">复制的数据</param>
        /// <param name="aTargetGroup">目标图幅</param>
        /// <param name="aComm">任务执行配置信息对象</param>
        public static bool DeleteCopy(Editor.Domain.Common.DBKey aKey, List<MSeniorAndroidDetail> models, List<MGroup> aTargetGroups, TaskCommand aComm = null)
        {
            // Same as the single-group overload: only the UUIDs are passed on, together with the
            // list of target groups.
            var taskUuid = models.Select(x => x.UUID).ToList();
            return DeleteCopyByUUID(aKey, taskUuid, aTargetGroups, aComm);
        }

        /// <summary>
        /// 根据过滤条件复制数据
        /// </summary>
        /// <param name="aKey">数据库联接标识</param>
        /// <param name="aWhereLogic">过滤逻辑</param>
        /// <param name="aReplace">替代参数</param>
        /// <param name="aTargetGroup">目标图幅</param>
        /// <param name="aComm">任务执行配置信息对象</param>
        public static bool DeleteCopy(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWhereLogic, Dictionary<string, string> aReplace, MGroup aTargetGroup, TaskCommand aComm = null)
        {
            return true;
        }

        /// <summary>
        /// 根据过滤条件复制数据
        /// </summary>
        /// <param name="aKey">数据库联接标识</param>
        /// <param name="aWhereLogic">过滤逻辑</param>
        /// <param name="aReplace">替代参数</param>
        /// <param name="aTargetGroup">目标图幅</param>
        /// <param name="aComm">任务执行配置信息对象</param>
        public static bool DeleteCopy(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWhereLogic, Dictionary<string, string> aReplace, List<MGroup> aTargetGroups, TaskCommand aComm = null)
        {      
            // Created before the try so that the finally block can close its connection on every
            // path.
            DBHelper _DBHelper = new DBHelper(aKey);
            try
            {
                // The flag is local to the try. Its value decides only whether the remaining rows,
                // groups and the error step run.
                bool _TaskResult = true;
                GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
                // Only a select column list is needed here, because the source rows are neither
                // updated nor deleted by a copy.
                SqlColumn[] _SelectColumns = new SqlColumn[]{ SqlColumn.JW_SeniorAndroidDetailUUID, SqlColumn.JW_SeniorAndroidDetailPlanUUID, SqlColumn.JW_SeniorAndroidDetailPlanID, SqlColumn.JW_SeniorAndroidDetailGroupUUID, SqlColumn.JW_SeniorAndroidDetailGroupID, SqlColumn.JW_SeniorAndroidDetailCustom1, SqlColumn.JW_SeniorAndroidDetailCustom2, SqlColumn.JW_SeniorAndroidDetailCustom3, SqlColumn.JW_SeniorAndroidDetailCustom4, SqlColumn.JW_SeniorAndroidDetailCustom5, SqlColumn.JW_SeniorAndroidDetailCustom6, SqlColumn.JW_SeniorAndroidDetailCustom7, SqlColumn.JW_SeniorAndroidDetailCustom8, SqlColumn.JW_SeniorAndroidDetailCustom9, SqlColumn.JW_SeniorAndroidDetailCustom10, SqlColumn.JW_SeniorAndroidDetailSX, SqlColumn.JW_SeniorAndroidDetailSY, SqlColumn.JW_SeniorAndroidDetailCH, SqlColumn.JW_SeniorAndroidDetailCH2, SqlColumn.JW_SeniorAndroidDetailCW, SqlColumn.JW_SeniorAndroidDetailCZYX, SqlColumn.JW_SeniorAndroidDetailBZ, SqlColumn.JW_SeniorAndroidDetailFBFX, SqlColumn.JW_SeniorAndroidDetailFBFY, SqlColumn.JW_SeniorAndroidDetailJG, SqlColumn.JW_SeniorAndroidDetailLZBZX, SqlColumn.JW_SeniorAndroidDetailLZBZY, SqlColumn.JW_SeniorAndroidDetailZZJX, SqlColumn.JW_SeniorAndroidDetailZZJY, SqlColumn.JW_SeniorAndroidDetailCurrentX, SqlColumn.JW_SeniorAndroidDetailCurrentY, SqlColumn.JW_SeniorAndroidDetailSE, SqlColumn.JW_SeniorAndroidDetailSNUMBER, SqlColumn.JW_SeniorAndroidDetailSSBH, SqlColumn.JW_SeniorAndroidDetailSSJCXH, SqlColumn.JW_SeniorAndroidDetailLength, SqlColumn.JW_SeniorAndroidDetailArea, SqlColumn.JW_SeniorAndroidDetailPERIMETER, SqlColumn.JW_SeniorAndroidDetailTag, SqlColumn.JW_SeniorAndroidDetailLastUpdateTime, SqlColumn.JW_SeniorAndroidDetailLocalStatus, SqlColumn.JW_SeniorAndroidDetailBZ1, SqlColumn.JW_SeniorAndroidDetailBZ5, SqlColumn.JW_SeniorAndroidDetailBZ6, SqlColumn.JW_SeniorAndroidDetailBZ7, SqlColumn.JW_SeniorAndroidDetailBZ9, SqlColumn.JW_SeniorAndroidDetailBZ2, SqlColumn.JW_SeniorAndroidDetailBZ3, SqlColumn.JW_SeniorAndroidDetailBZ4, SqlColumn.JW_SeniorAndroidDetailBZ10, SqlColumn.JW_SeniorAndroidDetailBZ11, SqlColumn.JW_SeniorAndroidDetailBZ12, SqlColumn.JW_SeniorAndroidDetailBZ13, SqlColumn.JW_SeniorAndroidDetailBZ14, SqlColumn.JW_SeniorAndroidDetailBZ15, SqlColumn.JW_SeniorAndroidDetailBZ16, SqlColumn.JW_SeniorAndroidDetailBZ17, SqlColumn.JW_SeniorAndroidDetailBZ18, SqlColumn.JW_SeniorAndroidDetailBZ19, SqlColumn.JW_SeniorAndroidDetailBZ20, SqlColumn.JW_SeniorAndroidDetailBZ21, SqlColumn.JW_SeniorAndroidDetailBZ22, SqlColumn.JW_SeniorAndroidDetailBZ23, SqlColumn.JW_SeniorAndroidDetailBZ24, SqlColumn.JW_SeniorAndroidDetailBZ25, SqlColumn.JW_SeniorAndroidDetailBZ26, SqlColumn.JW_SeniorAndroidDetailBZ27, SqlColumn.JW_SeniorAndroidDetailBZ28, SqlColumn.JW_SeniorAndroidDetailBZ29, SqlColumn.JW_SeniorAndroidDetailBZ30, SqlColumn.JW_SeniorAndroidDetailBZ31, SqlColumn.JW_SeniorAndroidDetailBZ32, SqlColumn.JW_SeniorAndroidDetailBZ33, SqlColumn.JW_SeniorAndroidDetailBZ34, SqlColumn.JW_SeniorAndroidDetailBZ35, SqlColumn.JW_SeniorAndroidDetailBZ36, SqlColumn.JW_SeniorAndroidDetailBZ37, SqlColumn.JW_SeniorAndroidDetailBZ38, SqlColumn.JW_SeniorAndroidDetailBZ39, SqlColumn.JW_SeniorAndroidDetailBZ40, SqlColumn.JW_SeniorAndroidDetailBZ41, SqlColumn.JW_SeniorAndroidDetailBZ42, SqlColumn.JW_SeniorAndroidDetailBZ43, SqlColumn.JW_SeniorAndroidDetailBZ44, SqlColumn.JW_SeniorAndroidDetailBZ45, SqlColumn.JW_SeniorAndroidDetailBZ46, SqlColumn.JW_SeniorAndroidDetailBZ47, SqlColumn.JW_SeniorAndroidDetailBZ48, SqlColumn.JW_SeniorAndroidDetailBZ49, SqlColumn.JW_SeniorAndroidDetailBZ50, SqlColumn.JW_SeniorAndroidDetailBZ51, SqlColumn.JW_SeniorAndroidDetailBZ52, SqlColumn.JW_SeniorAndroidDetailBZ53, SqlColumn.JW_SeniorAndroidDetailBZ54, SqlColumn.JW_SeniorAndroidDetailBZ55, SqlColumn.JW_SeniorAndroidDetailBZ56, SqlColumn.JW_SeniorAndroidDetailBZ57, SqlColumn.JW_SeniorAndroidDetailBZ58, SqlColumn.JW_SeniorAndroidDetailBZ59, SqlColumn.JW_SeniorAndroidDetailBZ60, SqlColumn.JW_SeniorAndroidDetailBZ61, SqlColumn.JW_SeniorAndroidDetailBZ62, SqlColumn.JW_SeniorAndroidDetailBZ63, SqlColumn.JW_SeniorAndroidDetailBZ64, SqlColumn.JW_SeniorAndroidDetailBZ65, SqlColumn.JW_SeniorAndroidDetailBZ66, SqlColumn.JW_SeniorAndroidDetailBZ67, SqlColumn.JW_SeniorAndroidDetailBZ68, SqlColumn.JW_SeniorAndroidDetailBZ69, SqlColumn.JW_SeniorAndroidDetailBZ70, SqlColumn.JW_SeniorAndroidDetailBZ71, SqlColumn.JW_SeniorAndroidDetailBZ72, SqlColumn.JW_SeniorAndroidDetailBZ73, SqlColumn.JW_SeniorAndroidDetailBZ74, SqlColumn.JW_SeniorAndroidDetailBZ75, SqlColumn.JW_SeniorAndroidDetailBZ76, SqlColumn.JW_SeniorAndroidDetailBZ77, SqlColumn.JW_SeniorAndroidDetailBZ78, SqlColumn.JW_SeniorAndroidDetailBZ79, SqlColumn.JW_SeniorAndroidDetailBZ80, SqlColumn.JW_SeniorAndroidDetailBZ81, SqlColumn.JW_SeniorAndroidDetailBZ82, SqlColumn.JW_SeniorAndroidDetailBZ83, SqlColumn.JW_SeniorAndroidDetailBZ84, SqlColumn.JW_SeniorAndroidDetailBZ85, SqlColumn.JW_SeniorAndroidDetailBZ86, SqlColumn.JW_SeniorAndroidDetailBZ87, SqlColumn.JW_SeniorAndroidDetailBZ88 };
                // Both the key and the value are the target group's UUID. The dictionary therefore
                // ends up as the set of target groups that received at least one row.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;
                GetMultiDataTotalCountOperation(_DBHelper.Conn, aWhereLogic, ref _TaskTotalCount);
                if (aComm != null)
                {
                    aComm.MaximumValue = _TaskTotalCount;
                }
                BTableHelpEx bhelp = new BTableHelpEx(aKey);
                // One pass per target group, so each filtered row is copied once into every target
                // group whose table exists.
                foreach (MGroup _ParentGroup in aTargetGroups)
                {
                    if (!_TaskResult)
                    {
                        break;
                    }
                    if (aComm != null && aComm.IsCancel)
                    {
                        break;
                    }  
                    // A target group whose table is not found is skipped and gets no copies.
                    if (!bhelp.TableIsExist(_ParentGroup.TableName))
                    {
                        continue;
                    }
                    // This delegate has no flag or cancel check at its start. After a failure,
                    // each remaining page still opens its reader and stops at the first row check.
                    BSeniorAndroidDetail.QueryByPageAction(_DBHelper.Conn, aWhereLogic, null, null, _SelectColumns, delegate(List<long> taskUuid)
                    {
                        try
                        {
                            var whereLogic = new List<SqlWhere>();
                            SqlWhere insertWhere = dal.GetWhereContain(ESqlConnectionSign.And, SqlColumn.JW_SeniorAndroidDetailUUID.ToString(), taskUuid);
                            whereLogic.Add(insertWhere);
                            using (DbCommand selectCommand = dal.GetSelectCommand(_DBHelper.Conn, whereLogic, null, null, _SelectColumns))
                            using (DbDataReader _Reader = dal.ExecuteReader(selectCommand))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            break;
                                        }
                                        if (aComm != null && aComm.IsCancel)
                                        {
                                            break;
                                        }
                                        MSeniorAndroidDetail _Model = new MSeniorAndroidDetail();
                                        BSeniorAndroidDetail.ReaderToModel(_Reader, _Model, _SelectColumns);
                                        long _NewUUID = GuidFactory.GetGuid(aKey);

                                        // The new record gets the target group's plan and group
                                        // keys and a fresh UUID. The source row is neither deleted
                                        // nor retagged.
                                        DbCommand copyCommand = dal.GetCopyCommand(_DBHelper.Conn, _Model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, _NewUUID);
                                        dal.ExecuteNonQuery(copyCommand);

                                        // Only the target group is indexed and marked edited,
                                        // because the source group keeps its row.
                                        _GridAgent.Add(EDataType.SeniorAndroidDetail, _ParentGroup.UUID, _NewUUID);
                                        _TreeStatus.Add(EDataType.SeniorAndroidDetail, _ParentGroup.UUID);
                                        // Records the target group. Further rows copied into the
                                        // same group overwrite the same entry.
                                        _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        if (aComm != null)
                                        {
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // A failing page is logged and clears the flag, which stops the later
                            // pages, the later groups and the error step. The return value is
                            // unaffected.
                            Editor.Domain.Message.LogCenter.CurrentLog.Print.Error(ex);
                            _TaskResult = false;
                        }

                    });
                }
                // The number of distinct target groups that received rows.
                int _ParentGroupCount = _ParentDic.Count;
                int i = 0;
                var _ErrorList = new List<MErrors>();
                foreach (var item in _ParentDic)
                {
                    if (!_TaskResult)
                    {
                        break;
                    }
                    if (aComm != null && aComm.IsCancel)
                    {
                        break;
                    }
                    i++;
                    // Key and Value are the same UUID, so both lookups load the same target group,
                    // and ErrorFactory.Move receives that group as both the old and the new one.
                    MGroup _OldGroup = bhelp.QueryModel<MGroup>(item.Key);
                    MGroup _NewGroup = bhelp.QueryModel<MGroup>(item.Value);
                    // For three target groups, the calls receive total 3 with positions 1, 2 and 3
                    // in turn.
                    ErrorFactory.Move(aKey, EDataType.JW_Group, _OldGroup, _NewGroup, _ParentGroupCount, i, _ErrorList);
                }
                if (_ErrorList.Count > 0)
                {
                    // The collected entries are written in one call, and only when there is at
                    // least one.
                    PErrorsWrite.write2(aKey, _ErrorList);
                }
            }
            catch (Exception ex)
            {
                Editor.Domain.Message.LogCenter.CurrentLog.Print.Error(ex);
            }
            finally
            {
                DBFactory.Close(_DBHelper.Conn);
            }
            // As with the filtered move, true is returned whatever happened inside the try.
            return true;
        }

        /// <summary>
        /// 删除导入
        /// </summary>
        /// <param name="aKey">数据库联接标识</param>
        /// <param name="aSourceFile">源文件路径</param>
        /// <param name="aPara">导入参数</param>
        /// <param name="aComm">任务执行配置信息对象</param>
        public static bool DeleteCopyImport(Editor.Domain.Common.DBKey aKey, string aSourceFile, string aPara, TaskCommand aComm = null)
        {
            // The source path is always opened as a SQLite database, whatever the file's name or
            // extension.
            DBKey _SourceKey = new DBKey(aSourceFile, Editor.Domain.CommEnum.EDBType.Sqlite);
            // Passing true for aDelete makes ImportCore clear this data type's grid index before
            // any row is inserted.
            bool result = ImportCore(_SourceKey, aKey, aPara, true, aComm);
            // EditorFinished runs after ImportCore whether the import succeeded or not, and before
            // the result is returned.
            PImportHelper.EditorFinished(aKey, aComm);
            return result;
        }

        /// <summary>
        /// 追加导入
        /// </summary>
        /// <param name="aKey">数据库联接标识</param>
        /// <param name="aSourceFile">源文件路径</param>
        /// <param name="aPara">导入参数</param>
        /// <param name="aComm">任务执行配置信息对象</param>
        public static bool AppendCopyImport(Editor.Domain.Common.DBKey aKey, string aSourceFile, string aPara, TaskCommand aComm = null)
        {
            DBKey _SourceKey = new DBKey(aSourceFile, Editor.Domain.CommEnum.EDBType.Sqlite);
            // Same import as the deleting variant but without clearing the grid index first. The
            // EditorFinished call that the deleting variant makes afterwards is not made here.
            return ImportCore(_SourceKey, aKey, aPara, false, aComm);
        }

        /// <summary>
        /// 导入数据
        /// </summary>
        /// <param name="aSourceKey">数据库联接标识</param>
        /// <param name="aTargetKey">数据库联接标识</param>
        /// <param name="aPara">自定义参数</param>
        /// <param name="aDelete">是否删除操作</param>
        /// <param name="aComm">任务执行配置信息对象</param>
        public static bool ImportCore(DBKey aSourceKey, DBKey aTargetKey, string aPara, bool aDelete, TaskCommand aComm = null)
        {  
            // One helper per database: _SourceDBHelper re-reads source pages, and _TargetDBHelper
            // receives the inserts. Both are closed in the finally block.
            DBHelper _SourceDBHelper = new DBHelper(aSourceKey);
            DBHelper _TargetDBHelper = new DBHelper(aTargetKey);
            // Starts true, so an import with no target groups, or with no matching tables, returns
            // true.
            bool _TaskResult = true;
            try
            {
                // The data columns handed to UpdateTrackPara. They are the same set as the move
                // methods' update columns minus Tag, LastUpdateTime and LocalStatus; LocalStatus
                // is set earlier from the validation results.
                var _ValidColumns = new List<string>();
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailCustom1.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailCustom2.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailCustom3.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailCustom4.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailCustom5.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailCustom6.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailCustom7.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailCustom8.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailCustom9.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailCustom10.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailSX.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailSY.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailCH.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailCH2.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailCW.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailCZYX.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailFBFX.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailFBFY.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailJG.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailLZBZX.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailLZBZY.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailZZJX.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailZZJY.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailCurrentX.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailCurrentY.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailSE.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailSNUMBER.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailSSBH.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailSSJCXH.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailLength.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailArea.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailPERIMETER.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ1.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ5.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ6.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ7.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ9.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ2.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ3.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ4.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ10.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ11.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ12.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ13.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ14.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ15.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ16.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ17.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ18.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ19.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ20.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ21.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ22.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ23.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ24.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ25.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ26.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ27.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ28.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ29.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ30.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ31.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ32.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ33.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ34.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ35.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ36.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ37.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ38.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ39.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ40.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ41.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ42.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ43.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ44.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ45.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ46.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ47.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ48.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ49.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ50.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ51.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ52.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ53.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ54.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ55.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ56.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ57.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ58.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ59.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ60.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ61.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ62.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ63.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ64.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ65.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ66.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ67.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ68.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ69.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ70.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ71.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ72.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ73.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ74.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ75.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ76.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ77.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ78.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ79.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ80.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ81.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ82.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ83.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ84.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ85.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ86.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ87.ToString());
                _ValidColumns.Add(SqlColumn.JW_SeniorAndroidDetailBZ88.ToString());
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;
                // bTable reads the source database. Its connection is used for the count and for
                // paging, while each page's rows are re-read through _SourceDBHelper's connection.
                BTableHelpEx bTable = new BTableHelpEx(aSourceKey);
                // No filter is used here, matching the unfiltered paging below, so the total is
                // the number of rows in the source table.
                GetDataTotalCountOperation(bTable.Conn, ref _TaskTotalCount);
                if (aComm != null)
                {
                    aComm.MaximumValue = _TaskTotalCount;
                }
                // The target connection is opened explicitly and then shared with targetHelp. The
                // group query and the later inserts use this one connection, and it is closed in
                // the finally block.
                _TargetDBHelper.Conn.Open();
                BTableHelpEx targetHelp = new BTableHelpEx(_TargetDBHelper);
                // All groups of the target database. Source rows are distributed over these target
                // groups, not over any group recorded in the source rows themselves.
                Dictionary<string, MGroup> groupDic = targetHelp.QueryModels<MGroup>();
                // Grid index of the target database. Every inserted row is added to it.
                GridIndexFactory gridAgent = new GridIndexFactory(aTargetKey);

                // A second helper on the source database, used only to check whether a group's
                // table exists there.
                BTableHelpEx bhelp = new BTableHelpEx(aSourceKey); 

                // Clear is called once, before any group is processed and before any insert.
                if (aDelete)
                {
                    gridAgent.Clear(EDataType.SeniorAndroidDetail);
                }

                // For each target group whose table name exists in the source, all source rows are
                // paged through and inserted under that group. With two such groups, each source
                // row is inserted twice, once per group.
                foreach (MGroup _ParentGroup in groupDic.Values)
                {
                    if (!_TaskResult)
                    {
                        break;
                    }
                    if (aComm != null && aComm.IsCancel)
                    {
                        break;
                    }

                    // Groups without a matching table in the source database are skipped and
                    // receive no rows.
                    if (!bhelp.TableIsExist(_ParentGroup.TableName))
                    {
                        continue;
                    }

                    // Null filter and null column list: the pager walks every row of the source
                    // table, once for each qualifying group.
                    BSeniorAndroidDetail.QueryByPageAction(bTable.Conn, null, null, null, null, delegate(List<long> taskUuid)
                    {
                        try
                        {
                            if (!_TaskResult)
                            {
                                return;
                            }
                            if (aComm != null && aComm.IsCancel)
                            {
                                return;
                            }
                            var whereLogic = new List<SqlWhere>();
                            SqlWhere insertWhere = dal.GetWhereContain(ESqlConnectionSign.And, SqlColumn.JW_SeniorAndroidDetailUUID.ToString(), taskUuid);
                            whereLogic.Add(insertWhere);
                            // A null column list selects all columns, which matches the
                            // ReaderToModel call below that takes no column array.
                            using (DbCommand selectCommand = dal.GetSelectCommand(_SourceDBHelper.Conn, whereLogic, null, null, null))
                            using (DbCommand insertCommand = dal.GetInsertCommand(_TargetDBHelper.Conn))
                            using (DbDataReader _Reader = dal.ExecuteReader(selectCommand))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            break;
                                        }
                                        if (aComm != null && aComm.IsCancel)
                                        {
                                            break;
                                        }

                                        MSeniorAndroidDetail _Model = new MSeniorAndroidDetail();

                                        // Fills every field the reader provides, including the
                                        // source row's own group and plan keys, which are
                                        // overwritten next.
                                        BSeniorAndroidDetail.ReaderToModel(_Reader, _Model);

                                        // The row is reassigned to the current target group and
                                        // that group's plan, whatever group it had in the source.
                                        _Model.GroupID = _ParentGroup.ID;
                                        _Model.GroupUUID = _ParentGroup.UUID;
                                        _Model.PlanID = _ParentGroup.PlanID;
                                        _Model.PlanUUID = _ParentGroup.PlanUUID;

                                        string str1 = _Model.LocalStatus;

                                        // Called after the group and plan keys are set, so
                                        // SetAddDefault sees the target-group values. The grid
                                        // entry below uses the model's UUID as it stands after
                                        // this call.
                                        BSeniorAndroidDetail.SetAddDefault(aTargetKey, _Model);

                                        // Validation covers Custom1 to Custom10 and the
                                        // measurement columns from SX through PERIMETER. The BZ1
                                        // to BZ88 columns are not validated here.
                                        List<string> _Cols = new List<string> { SqlColumn.JW_SeniorAndroidDetailCustom1.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom2.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom3.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom4.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom5.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom6.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom7.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom8.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom9.ToString(), SqlColumn.JW_SeniorAndroidDetailCustom10.ToString(), SqlColumn.JW_SeniorAndroidDetailSX.ToString(), SqlColumn.JW_SeniorAndroidDetailSY.ToString(), SqlColumn.JW_SeniorAndroidDetailCH.ToString(), SqlColumn.JW_SeniorAndroidDetailCH2.ToString(), SqlColumn.JW_SeniorAndroidDetailCW.ToString(), SqlColumn.JW_SeniorAndroidDetailCZYX.ToString(), SqlColumn.JW_SeniorAndroidDetailBZ.ToString(), SqlColumn.JW_SeniorAndroidDetailFBFX.ToString(), SqlColumn.JW_SeniorAndroidDetailFBFY.ToString(), SqlColumn.JW_SeniorAndroidDetailJG.ToString(), SqlColumn.JW_SeniorAndroidDetailLZBZX.ToString(), SqlColumn.JW_SeniorAndroidDetailLZBZY.ToString(), SqlColumn.JW_SeniorAndroidDetailZZJX.ToString(), SqlColumn.JW_SeniorAndroidDetailZZJY.ToString(), SqlColumn.JW_SeniorAndroidDetailCurrentX.ToString(), SqlColumn.JW_SeniorAndroidDetailCurrentY.ToString(), SqlColumn.JW_SeniorAndroidDetailSE.ToString(), SqlColumn.JW_SeniorAndroidDetailSNUMBER.ToString(), SqlColumn.JW_SeniorAndroidDetailSSBH.ToString(), SqlColumn.JW_SeniorAndroidDetailSSJCXH.ToString(), SqlColumn.JW_SeniorAndroidDetailLength.ToString(), SqlColumn.JW_SeniorAndroidDetailArea.ToString(), SqlColumn.JW_SeniorAndroidDetailPERIMETER.ToString() };
                                        // Each returned ValidResult becomes a LocalStatusModel
                                        // that carries its column name and error code.
                                        List<ValidResult> errors = BSeniorAndroidDetail.ToValid(aTargetKey, _Model, _Cols, true);
                                        List<LocalStatusModel> localStatuslist = new List<LocalStatusModel>();
                                        if (errors != null && errors.Count > 0)
                                        {
                                            foreach (var item in errors)
                                            {
                                                LocalStatusModel localStatusModel = new LocalStatusModel();
                                                localStatusModel.ColumnName = item.ColumnName;
                                                localStatusModel.ErrorCode = item.ErrorCode;
                                                localStatuslist.Add(localStatusModel);
                                            }
                                        }
                                        // The row's existing LocalStatus JSON is parsed so that
                                        // entries for columns outside _Cols can be kept. A null
                                        // result is treated as having no earlier entries.
                                        var lslist = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                        // When there are new errors, the earlier entries for the
                                        // validated columns are dropped and replaced by the new
                                        // ones, and entries for other columns stay. For example,
                                        // existing entries for SX and BZ5 plus a new error on SY
                                        // give BZ5 and SY.
                                        if (localStatuslist != null && localStatuslist.Count > 0)
                                        {
                                            if (lslist == null)
                                            {
                                                lslist = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                lslist.RemoveAll(e => _Cols.Contains(e.ColumnName));
                                            }
                                            lslist.AddRange(localStatuslist);
                                        }
                                        else if (lslist != null)
                                        {
                                            // With no new errors, only the earlier entries for
                                            // validated columns are removed. A row that now passes
                                            // keeps just its entries for other columns.
                                            lslist.RemoveAll(e => _Cols.Contains(e.ColumnName));
                                        }
                                        // An empty or missing list is stored as an empty string
                                        // rather than as an empty JSON array.
                                        if (lslist == null || lslist.Count == 0)
                                        {
                                            str1 = "";
                                        }
                                        else
                                        {
                                            str1 = JsonHelper.SerializeObject(lslist);
                                        }

                                        _Model.LocalStatus = str1;

                                        // Called as the last change before binding, after
                                        // LocalStatus is set, with the data column list and the
                                        // caller's aPara.
                                        BSeniorAndroidDetail.UpdateTrackPara(aTargetKey, _Model, _ValidColumns, aPara);
                                        // Binds the model's fields to the insert command,
                                        // replacing the previous row's values.
                                        dal.SetParameter(insertCommand, _Model);

                                        dal.ExecuteNonQuery(insertCommand);
                                        // Indexed under the target group with the model's current
                                        // UUID, so the grid index matches the inserted row.
                                        gridAgent.Add(EDataType.SeniorAndroidDetail, _Model.GroupUUID, _Model.UUID);
                                        // The count rises once per insert, across all qualifying
                                        // groups.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        if (aComm != null)
                                        {
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // A failing row ends its page. The cleared flag stops the remaining
                            // pages and groups, and ImportCore then returns false.
                            Editor.Domain.Message.LogCenter.CurrentLog.Print.Error(ex);
                            _TaskResult = false;
                        }
                    });
                }

                // A cancelled task counts as not imported.
                if (aComm != null && aComm.IsCancel)
                {
                    _TaskResult = false;
                }
                // Commit is reported only when the loop finishes without an exception escaping it,
                // no page failed and the task was not cancelled.
                if (aComm != null && _TaskResult)
                {
                    aComm.ReportStatus(EDBProStatus.Commit, null);
                }
            }
            catch (Exception ex)
            {
                // Exceptions outside the page delegates, such as while opening the target
                // connection or loading groups, are logged here and leave _TaskResult as it was.
                Editor.Domain.Message.LogCenter.CurrentLog.Print.Error(ex);
            }
            finally
            {
                // The source connection is closed first, then the target, on every path.
                DBFactory.Close(_SourceDBHelper.Conn);
                DBFactory.Close(_TargetDBHelper.Conn);
            }
            // The result is false when a page failed or the task was cancelled. Other failures
            // can be seen only in the log.
            return _TaskResult;
        }

        /// <summary>
        /// 保存修改后数据
        /// </summary>
        /// <param name="aKey">数据库联接标识</param>
        /// <param name="models">修改的数据</param>
        /// <param name="aData">修改数据</param>
        /// <param name="aComm">任务执行配置信息对象</param>
        /// <param name="aUpdateTime">修改日期，不指定则使用系统时间</param>
        /// <param name="aGridAgent">格网代理,不指定则不更新格网索引</param>
        /// <param name="aTreeStatus">要素树状态管理，不指定则不更新要素树状态</param>
        /// <returns>保存是否成功</returns>
        public static AdvEditResult BatchEditCore(Editor.Domain.Common.DBKey aKey, List<MSeniorAndroidDetail> models, URLEditModel aData, TaskCommand aComm, DateTime? aUpdateTime = null, GridIndexFactory _GridAgent = null, TreeEditStatusFactory _TreeStatus = null)
        {
            // Returned on every path, so after an exception the caller receives whatever counts
            // and columns were gathered before it.
            AdvEditResult _EditResult = new AdvEditResult();
            // Created before the try so that the finally block can close its connection.
            DBHelper _DBHelper = new DBHelper(aKey);
            try
            {
                bool _TaskResult = true;
                // When the caller passes no grid or tree helper, fresh helpers for aKey are
                // created. When it passes them, the index and status changes accumulate in the
                // caller's objects.
                if (_GridAgent == null)
                {
                    _GridAgent = new GridIndexFactory(aKey);
                }
                if (_TreeStatus == null)
                {
                    _TreeStatus = new TreeEditStatusFactory(aKey);
                }
                int _TaskCurrentCount = 0;
                // The total is the list length, so the progress maximum equals models.Count.
                int _TaskTotalCount = models.Count;
                if (aComm != null)
                {
                    aComm.MaximumValue = _TaskTotalCount;
                }
                // The update covers the columns in aData.Coloums, which must not be null, plus
                // LastUpdateTime. The same command is reused for every model, with only its
                // parameters reset.
                string _LastUpdateColumn = SqlColumn.JW_SeniorAndroidDetailLastUpdateTime.ToString();
                // Example: Coloums [A, B] becomes [A, B, LastUpdateTime column], while [A,
                // LastUpdateTime column] is taken as it is, so that column is never listed twice.
                string[] _UpdateColumns = aData.Coloums.Contains(_LastUpdateColumn) ? aData.Coloums.ToArray() : aData.Coloums.Concat(new string[] { _LastUpdateColumn }).ToArray();
                using (DbCommand updateCommand = dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                {
                    var deletes = aData.Coloums.Where(e => e.StartsWith(SqlColumn.StartTag)).ToArray();
                    using (DbCommand deleteCommand = BBreak.GetDeleteCommand(_DBHelper.Conn, 0, deletes))
                    {
                        // One timestamp serves the whole batch. When aUpdateTime is null,
                        // DateTime.Now is read once here and every model gets the same
                        // LastUpdateTime.
                        DateTime _UpdateTime = aUpdateTime == null ? System.DateTime.Now : (DateTime)aUpdateTime;
                        foreach (MSeniorAndroidDetail _Model in models)
                        {
                            if (!_TaskResult)
                            {
                                break;
                            }
                            if (aComm != null && aComm.IsCancel)
                            {
                                break;
                            }

                            // The UUID parameter selects the row, and the update writes the
                            // model's current values for the chosen columns. Columns not in
                            // _UpdateColumns keep their stored values.
                            dal.SetParameter(updateCommand, SqlColumn.JW_SeniorAndroidDetailUUID.ToString(), _Model.UUID);
                            // Set on the model before binding, so the new time is the value
                            // written and also the value later copied into EditColumn.
                            _Model.LastUpdateTime = _UpdateTime;
                            dal.SetParameter(updateCommand, _Model, _UpdateColumns);
                            dal.ExecuteNonQuery(updateCommand);

                            // The row keeps its UUID and group, and it is added to the grid index
                            // again under its current GroupUUID.
                            _GridAgent.Add(EDataType.SeniorAndroidDetail, _Model.GroupUUID, _Model.UUID);
                            _TreeStatus.Add(EDataType.SeniorAndroidDetail, _Model.GroupUUID);
                            {
                                // Tracks the lowest and highest UUID edited. Example: UUIDs 50, 20
                                // and 80 give min and max of 50 after the first, MinUUID 20 after
                                // the second, MaxUUID 80 after the third, and an EditCount of 3.
                                if (_EditResult.EditCount == 0)
                                {
                                    _EditResult.MinUUID = _Model.UUID;
                                    _EditResult.MaxUUID = _Model.UUID;
                                    _EditResult.EditCount += 1;
                                }
                                else
                                {
                                    if (_Model.UUID > _EditResult.MaxUUID)
                                    {
                                        _EditResult.MaxUUID = _Model.UUID;
                                    }
                                    if (_Model.UUID < _EditResult.MinUUID)
                                    {
                                        _EditResult.MinUUID = _Model.UUID;
                                    }
                                    _EditResult.EditCount += 1;
                                }
                                // The FID column entry is added once, from the first model
                                // processed. EditGeoCount is incremented only when that entry is
                                // first added.
                                var old = _EditResult.EditColumn.Where(e => e.SourceColumn == BSeniorAndroidDetail.FID).FirstOrDefault();
                                if (old == null)
                                {
                                    _EditResult.EditGeoCount += 1;
                                    var edit_column = new AdvEditColumn();
                                    edit_column.SourceColumn = BSeniorAndroidDetail.FID;
                                    edit_column.SourceValue = _Model.GetValue(BSeniorAndroidDetail.FID);
                                    edit_column.TargetValue = _Model.GetValue(BSeniorAndroidDetail.FID);
                                    _EditResult.EditColumn.Add(edit_column);
                                }
                            }
                            // Each edited column gets one entry, taken from the first model, with
                            // SourceValue and TargetValue holding the same value read after the
                            // update. Columns already recorded, such as the FID column, are not
                            // added again.
                            foreach (string _Coloum in aData.Coloums)
                            {
                                var old = _EditResult.EditColumn.Where(e => e.SourceColumn == _Coloum).FirstOrDefault();
                                if (old == null)
                                {
                                    var edit_column = new AdvEditColumn();
                                    edit_column.SourceColumn = _Coloum;
                                    edit_column.SourceValue = _Model.GetValue(_Coloum);
                                    edit_column.TargetValue = _Model.GetValue(_Coloum);
                                    _EditResult.EditColumn.Add(edit_column);
                                }
                            }
                            {
                                // LastUpdateTime is recorded the same way even when aData.Coloums
                                // does not list it, matching the extra column added to the update.
                                var old = _EditResult.EditColumn.Where(e => e.SourceColumn == SqlColumn.JW_SeniorAndroidDetailLastUpdateTime.ToString()).FirstOrDefault();
                                if (old == null)
                                {
                                    var edit_column = new AdvEditColumn();
                                    edit_column.SourceColumn = SqlColumn.JW_SeniorAndroidDetailLastUpdateTime.ToString();
                                    edit_column.SourceValue = _Model.GetValue(SqlColumn.JW_SeniorAndroidDetailLastUpdateTime.ToString());
                                    edit_column.TargetValue = _Model.GetValue(SqlColumn.JW_SeniorAndroidDetailLastUpdateTime.ToString());
                                    _EditResult.EditColumn.Add(edit_column);
                                }
                            }

                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            if (aComm != null)
                            {
                                // Progress carries the model's ID as a third value, alongside the
                                // running count and the total.
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, _Model.ID);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed update ends the batch here. Rows updated before it stay updated and
                // stay counted in the result.
                Editor.Domain.Message.LogCenter.CurrentLog.Print.Error(ex);
            }
            finally
            {
                // The connection is closed whether the loop finished, broke on cancel, or threw.
                DBFactory.Close(_DBHelper.Conn);
            }
            return _EditResult;
        }

        /// <summary>
        /// 业务数据合并
        /// </summary>
        /// <param name="aCombine"></param>
        /// <param name="aComm"></param>
        /// <returns></returns>
        public static AdvEditResult BusinessCombine(AdvCombine aCombine, TaskCommand aComm = null)
        {
            // Builds an edit result from aCombine alone; no database is opened or written.
            AdvEditResult _EditResult = new AdvEditResult();
            {
                // Records the first combined model's Model value as the edited UUID bounds. Models
                // must not be empty, since index 0 is read here.
                if (_EditResult.EditCount == 0)
                {
                    _EditResult.MinUUID = aCombine.Models[0].Model;
                    _EditResult.MaxUUID = aCombine.Models[0].Model;
                    _EditResult.EditCount += 1;
                }
                else
                {
                    if (aCombine.Models[0].Model > _EditResult.MaxUUID)
                    {
                        _EditResult.MaxUUID = aCombine.Models[0].Model;
                    }
                    if (aCombine.Models[0].Model < _EditResult.MinUUID)
                    {
                        _EditResult.MinUUID = aCombine.Models[0].Model;
                    }
                    _EditResult.EditCount += 1;
                }
                // For each OrColumn, the chosen value is Values[ChooseIndex], used as both source
                // and target. For example, Values ["x", "y"] with ChooseIndex 1 gives "y".
                _EditResult.EditColumn = aCombine.Or.OrColumns.Select(e => new AdvEditColumn { SourceColumn = e.Column, SourceValue = e.Values[e.ChooseIndex], TargetValue = e.Values[e.ChooseIndex] }).ToList();
                _EditResult.TaskData = new URLEditModel();
                // The task's column list follows EditColumn order, so the rows built below line up
                // with it.
                _EditResult.TaskData.Coloums = _EditResult.EditColumn.Select(e => e.SourceColumn).ToList();
                var len = aCombine.Models.Count;
                // Builds one row per model per chosen column, in model order and then column
                // order. Two models and three columns give six rows, each tagged with that model's
                // Model value as ID.
                for (int i = 0; i < len; i++)
                {
                    var item = aCombine.Models[i];
                    var p = item.Model;
                    for (int j = 0; j < _EditResult.EditColumn.Count; j++)
                    {
                        var q = _EditResult.EditColumn[j];
                        // Each row's value is read from that model's own Values by column name,
                        // not from the chosen value held in EditColumn.
                        var value = item.Values[q.SourceColumn];
                        _EditResult.TaskData.Models.Add(new URLEditRowModel { ID = p, Value = value });
                    }
                }
            }
            // The result carries both the chosen column values and the per-model TaskData rows.
            return _EditResult;
        }

        /// <summary>
        /// 保存修改后数据
        /// </summary>
        /// <param name="aKey">数据库联接标识</param>
        /// <param name="models">修改的数据</param>
        /// <param name="aData">修改数据</param>
        /// <param name="aComm">任务执行配置信息对象</param>
        /// <param name="aUpdateTime">修改日期，不指定则使用系统时间</param>
        /// <returns>保存是否成功</returns>
        public static AdvEditResult BatchEdit(Editor.Domain.Common.DBKey aKey, List<MSeniorAndroidDetail> models, URLEditModel aData, TaskCommand aComm, DateTime? aUpdateTime = null)
        {
            // Passes no grid or tree helpers, so BatchEditCore creates its own for aKey.
            return BatchEditCore(aKey, models, aData, aComm, aUpdateTime);
        }

        /// <summary>
        /// 检查字段符合规则输入
        /// </summary>
        /// <param name="aColumName">字段名</param>
        /// <param name="aValue">字段内容</param>
        /// <returns>符合规则输入结果对象</returns>
        public static AdvVerifyResult VerifyValue(Editor.Domain.Common.DBKey aKey, string aColumName, string aValue)
        {
            // The default DB type is set on a new DBKey built from aKey, so SetDefaultDBType is
            // not called on the caller's key object.
            var key = new DBKey(aKey);
            key.SetDefaultDBType();
            return _VerifyValue(key, aColumName, aValue);
        }

        /// <summary>
        /// 追加业务数据
        /// </summary>
        /// <param name="aKey">数据库联接标识</param>
        /// <param name="aSourceFile">源文件路径</param>
        /// <param name="aPara">导入参数</param>
        /// <param name="aComm">任务执行配置信息对象</param>
        /// <returns>获取是否追加业务数据成功</returns>
        public static bool AppendBussinessImport(Editor.Domain.Common.DBKey aKey, string aSourceFile, string aPara, TaskCommand aComm = null)
        {
            return true;
        }
    }
}
