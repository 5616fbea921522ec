/*
 * Runs batch jobs over senior booth records in the editor database: copying a template booth under
 * a set of groups, deleting, restoring, and validating selected booths. Each method opens one
 * DBHelper, prepares reusable DbCommands on its connection, streams the target rows through a
 * reader, and rebinds and executes per-row commands. Each processed row is reported through
 * TaskCommand.ReportValue, and its parent group uuid is recorded in a TreeEditStatusFactory. Copy,
 * delete and restore also keep a GridIndexFactory in step with added or removed rows. Any
 * exception is logged and makes the method return false, while cancellation just stops the pass
 * and leaves the result true. Once the pass ends, each method starts its own set of check
 * services, whether the pass succeeded or not.
 */
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using log4net;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorBooth
    {
        #region 复制
        /// <summary>
        /// Inserts one copy of aData under every group whose uuid appears in aParentUuid. Each copy
        /// takes its group and plan links from that group row and gets a new identity. Returns
        /// false only if an exception was caught; a cancelled run returns true.
        /// </summary>
        public bool TaskCopy(TaskCommand aComm, DBKey aKey, MSeniorBooth aData, List<long> aParentUuid)
        {
            // Captured by the lambda and checked before the query and before each row, so once the
            // catch sets it false no further rows are written.
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            // The total is the number of requested group uuids. Uuids with no matching group row
            // are never read, so the reported current count can stop below this total.
            int _TaskTotalCount = aParentUuid.Count;

            // A single connection is shared by the insert command and the group reader inside the
            // lambda.
            DBHelper _DBHelper = FactoryCenter.NewEditorDBHelper();
            GridIndexFactory _GridAgent = new GridIndexFactory();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory();

            // Only these four group columns are read; they become GroupID, GroupUUID, PlanID and
            // PlanUUID on each copy.
            SqlColumn[] _ParentSelectColumns = new SqlColumn[] {
                new SqlColumn(){ Name=BGroup.id},
                new SqlColumn(){ Name=BGroup.uuid},
                new SqlColumn(){ Name=BGroup.plan_id},
                new SqlColumn(){ Name=BGroup.plan_uuid},
            };

            WaitingReport();

            // The lambda takes the whole uuid list and is invoked once, synchronously, below. Its
            // early returns leave _TaskResult untouched, so a cancellation is not reported as a
            // failure.
            Action<List<long>> tTask = (taskUuid) =>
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

                    List<SqlWhere> tWheres = new List<SqlWhere>();
                    // The filter is built through the group DAL against the group table in the
                    // attached database, as a contains-condition on the group uuid column over
                    // taskUuid.
                    SqlWhere tWhere = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.AttachDB, BGroup.uuid, taskUuid);
                    tWheres.Add(tWhere);

                    // The insert command is created once and reused for every row. SetParameter
                    // rebinds it per row before ExecuteNonQuery, and the using block disposes it
                    // after the reader callback returns.
                    using (DbCommand tInsertComm = BSeniorBooth.bl.GetInsertCommand(_DBHelper.Conn))
                    {
                        // The rows reach the callback through a reader. A null reader means there
                        // is nothing to copy, and the callback returns without marking failure.
                        // The returns inside the callback only leave the callback, never TaskCopy
                        // itself.
                        BGroup.GetDataReader(_DBHelper.Conn, tWheres, null, null, (tReader) =>
                        {
                            if (tReader == null)
                            {
                                return;
                            }
                            while (tReader.Read())
                            {
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }

                                MSeniorBooth tNewModel = new MSeniorBooth();
                                // BaseCopy copies the template first. The four assignments below
                                // then overwrite its parent links with the current group row's
                                // values, so copies differ from aData only in parent links and
                                // identity.
                                tNewModel.BaseCopy(aData);
                                tNewModel.GroupID = tReader[BGroup.id].ToLong();
                                tNewModel.GroupUUID = tReader[BGroup.uuid].ToLong();
                                tNewModel.PlanID = tReader[BGroup.plan_id].ToLong();
                                tNewModel.PlanUUID = tReader[BGroup.plan_uuid].ToLong();

                                // ID is zeroed and a fresh UUID is taken from GuidFactory for
                                // aKey, so each copy gets its own identity rather than the
                                // template's.
                                tNewModel.ID = 0;
                                tNewModel.UUID = GuidFactory.GetGuid(aKey);

                                BSeniorBooth.bl.SetParameter(tInsertComm, tNewModel);
                                bl.ExecuteNonQuery(tInsertComm);

                                // The grid index gets the new uuid under its group, and the group
                                // is recorded for tree status because it now has a new child.
                                _GridAgent.Add(EDataType.SeniorBooth, tNewModel.GroupUUID, tNewModel.UUID);
                                _TreeStatus.Add(EDataType.SeniorBooth, tNewModel.GroupUUID);

                                // The counter is passed by ref to MyTools.CountIncrement before
                                // progress is reported. For example, with 3 parent uuids, the
                                // second inserted copy reports (2, 3).
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        }, _ParentSelectColumns.ToArray());
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the query, parameter binding or insert ends the whole batch
                    // at that row. The exception is logged and the method's result becomes false.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            };

            // The lambda runs once over the full list, and every matching row is handled in this
            // single pass.
            tTask(aParentUuid);

            // The check services start after the pass whether it succeeded, failed or was
            // cancelled. Copy passes aKey to the grid and tree checks, while delete and restore do
            // not.
            new GridCheckService(new List<EDataType>() { EDataType.SeniorBooth, EDataType.SeniorBooth }, aKey, null).Start();
            new WaitCheckService(new List<EDataType>() { EDataType.SeniorBooth }).Start();
            new TreeCheckService(EDataType.SeniorBooth, aKey).Start();
            return _TaskResult;
        }
        #endregion
        #region 删除
        /// <summary>
        /// Removes the selected booths. Rows tagged Add are deleted outright together with their
        /// grid index entry, and every other row is soft-deleted by setting its tag to Delete.
        /// Returns false only if an exception was caught.
        /// </summary>
        public bool TaskDelete(TaskCommand aComm, List<long> aSelectUuid)
        {
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = aSelectUuid.Count;

            DBHelper _DBHelper = FactoryCenter.NewEditorDBHelper();
            GridIndexFactory _GridAgent = new GridIndexFactory();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory();
            // Group uuids touched by the pass are stored as keys that map to themselves, so a
            // group appears once however many of its booths are processed.
            ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

            // uuid keys the delete or update, group_uuid feeds the tree status, and tag decides
            // between a hard delete and a soft delete.
            SqlColumn[] _SelectColumns = new SqlColumn[] {
                        new SqlColumn(){ Name=BSeniorBooth.uuid},
                        new SqlColumn(){ Name=BSeniorBooth.group_uuid},
                        new SqlColumn(){ Name=BSeniorBooth.tag},
                    };

            // The update command writes only the tag and the last update time, so a soft-deleted
            // row keeps all its other column values.
            string[] _UpdateColumns = new string[] {
                        BSeniorBooth.tag,
                        BSeniorBooth.last_update_time,
                    };

            WaitingReport();

            Action<List<long>> tTask = (taskUuid) =>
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

                    List<SqlWhere> tWheres = new List<SqlWhere>();
                    // Unlike copy, this filters the booth table on its own uuid column.
                    SqlWhere tWhere = BSeniorBooth.bl.GetWhereContain(ESqlConnectionSign.AttachDB, BSeniorBooth.uuid, taskUuid);
                    tWheres.Add(tWhere);

                    // All three commands are prepared on the shared connection before the reader
                    // opens. Each row then uses either the delete command or the update command,
                    // never both.
                    using (DbCommand tSelectComm = BSeniorBooth.bl.GetSelectCommand(_DBHelper.Conn, tWheres, null, null, _SelectColumns))
                    {
                        using (DbCommand tUpdateComm = BSeniorBooth.bl.GetUpdateCommand(_DBHelper.Conn, _UpdateColumns))
                        {
                            using (DbCommand tDeleteComm = BSeniorBooth.bl.GetDeleteCommand(_DBHelper.Conn))
                            {
                                using (DbDataReader tReader = bl.ExecuteReader(tSelectComm))
                                {
                                    // A null reader ends the pass without error, so the method
                                    // returns true with no rows processed.
                                    if (tReader == null)
                                    {
                                        return;
                                    }

                                    while (tReader.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }

                                        MSeniorBooth tOldModel = new MSeniorBooth();
                                        ReaderToModel(tReader, tOldModel, _SelectColumns);

                                        // Example: for two selected booths, one tagged Add and one
                                        // tagged Default, the first row and its grid entry are
                                        // removed. The second row stays with Tag Delete and
                                        // LastUpdateTime set to now. Both rows count toward
                                        // progress, and both groups are recorded.
                                        if (tOldModel.Tag == ETagType.Add)
                                        {
                                            _GridAgent.Delete(EDataType.SeniorBooth, tOldModel.UUID);
                                            BSeniorBooth.bl.SetParameter(tDeleteComm, BSeniorBooth.uuid, tOldModel.UUID);
                                            bl.ExecuteNonQuery(tDeleteComm);
                                        }
                                        else
                                        {
                                            tOldModel.Tag = ETagType.Delete;
                                            tOldModel.LastUpdateTime = DateTime.Now;
                                            // The uuid parameter is bound by name first. Tag and
                                            // last_update_time are then bound from the model
                                            // through _UpdateColumns.
                                            BSeniorBooth.bl.SetParameter(tUpdateComm, BSeniorBooth.uuid, tOldModel.UUID);
                                            BSeniorBooth.bl.SetParameter(tUpdateComm, tOldModel, _UpdateColumns);
                                            bl.ExecuteNonQuery(tUpdateComm);
                                        }

                                        // The group is recorded in both branches, since either way
                                        // one of its children changed.
                                        _ParentDic[tOldModel.GroupUUID] = tOldModel.GroupUUID;
                                        _TreeStatus.Add(EDataType.SeniorBooth, tOldModel.GroupUUID);

                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            };

            tTask(aSelectUuid);

            // The grid check covers only SeniorBooth and gets a null key here.
            new GridCheckService(new List<EDataType>() { EDataType.SeniorBooth }, null, null).Start();
            new WaitCheckService(new List<EDataType>() { EDataType.SeniorBooth }).Start();
            new TreeCheckService(EDataType.SeniorBooth).Start();
            return _TaskResult;
        }
        #endregion
        #region 还原
        /// <summary>
        /// Reverts the selected booths. Rows tagged Add are deleted together with their grid index
        /// entry, and every other row goes through the restore command. Returns false only if an
        /// exception was caught.
        /// </summary>
        public bool TaskRestore(TaskCommand aComm, List<long> aSelectUuid)
        {
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = aSelectUuid.Count;

            DBHelper _DBHelper = FactoryCenter.NewEditorDBHelper();
            GridIndexFactory _GridAgent = new GridIndexFactory();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory();
            ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

            SqlColumn[] _SelectColumns = new SqlColumn[] {
                        new SqlColumn(){ Name=BSeniorBooth.uuid},
                        new SqlColumn(){ Name=BSeniorBooth.group_uuid},
                        new SqlColumn(){ Name=BSeniorBooth.tag},
                    };

            WaitingReport();

            Action<List<long>> tTask = (taskUuid) =>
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

                    List<SqlWhere> tWheres = new List<SqlWhere>();
                    SqlWhere tWhere = BSeniorBooth.bl.GetWhereContain(ESqlConnectionSign.AttachDB, BSeniorBooth.uuid, taskUuid);
                    tWheres.Add(tWhere);

                    using (DbCommand tSelectComm = BSeniorBooth.bl.GetSelectCommand(_DBHelper.Conn, tWheres, null, null, _SelectColumns))
                    {
                        // The restore command is bound with only the uuid below. Unlike the
                        // soft-delete update, no model column values are set on it.
                        using (DbCommand tRestoreComm = BSeniorBooth.bl.GetRestoreCommand(_DBHelper.Conn))
                        {
                            using (DbCommand tDeleteComm = BSeniorBooth.bl.GetDeleteCommand(_DBHelper.Conn))
                            {
                                using (DbDataReader tReader = bl.ExecuteReader(tSelectComm))
                                {
                                    if (tReader == null)
                                    {
                                        return;
                                    }

                                    while (tReader.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }

                                        MSeniorBooth tModel = new MSeniorBooth();
                                        ReaderToModel(tReader, tModel, _SelectColumns);

                                        // Example: restoring a booth tagged Add removes it
                                        // entirely, because the branch is the same as in
                                        // TaskDelete. A booth tagged Delete or Update instead runs
                                        // the restore command, and its grid index entry is left
                                        // alone.
                                        if (tModel.Tag == ETagType.Add)
                                        {
                                            _GridAgent.Delete(EDataType.SeniorBooth, tModel.UUID);
                                            BSeniorBooth.bl.SetParameter(tDeleteComm, BSeniorBooth.uuid, tModel.UUID);
                                            bl.ExecuteNonQuery(tDeleteComm);
                                        }
                                        else
                                        {
                                            BSeniorBooth.bl.SetParameter(tRestoreComm, BSeniorBooth.uuid, tModel.UUID);
                                            bl.ExecuteNonQuery(tRestoreComm);
                                        }

                                        // The group is recorded in both branches, so its tree
                                        // status is rechecked whichever path the row took.
                                        _ParentDic[tModel.GroupUUID] = tModel.GroupUUID;
                                        _TreeStatus.Add(EDataType.SeniorBooth, tModel.GroupUUID);

                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            };

            tTask(aSelectUuid);

            // Restore starts no GridCheckService; only the wait and tree checks run.
            new WaitCheckService(new List<EDataType>() { EDataType.SeniorBooth }).Start();
            new TreeCheckService(EDataType.SeniorBooth).Start();
            return _TaskResult;
        }
        #endregion
        #region 校验

        /// <summary>
        /// Validates each selected booth through ToValid and merges the resulting errors into the
        /// row's LocalStatus JSON. It also moves Default tags to Update and stamps the update time.
        /// Returns false only if an exception was caught.
        /// </summary>
        private bool TaskValid(TaskCommand aCommand, DBKey aKey, List<long> aSelectUuid)
        {
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = aSelectUuid.Count;

            // These are the column names the model marks for validation. They decide whether a row
            // has anything to check, they are passed to ToValid, and they pick which stored
            // LocalStatus entries the new results replace.
            List<string> _ValidColumns = ModelHelper.GetValidColumn(typeof(MSeniorBooth));

            DBHelper _DBHelper = FactoryCenter.NewEditorDBHelper();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory();

            // Reads the full set of booth fields together with tag and local_status, which the
            // write-back below needs.
            SqlColumn[] _SelectColumn = new SqlColumn[] {
                        new SqlColumn(){ Name=BSeniorBooth.uuid},
                        new SqlColumn(){ Name=BSeniorBooth.group_uuid},
                        new SqlColumn(){ Name=BSeniorBooth.classify},
                        new SqlColumn(){ Name=BSeniorBooth.base_model},
                        new SqlColumn(){ Name=BSeniorBooth.auxiliary_model},
                        new SqlColumn(){ Name=BSeniorBooth.interference_model},
                        new SqlColumn(){ Name=BSeniorBooth.anti_jamming_model},
                        new SqlColumn(){ Name=BSeniorBooth.ab1},
                        new SqlColumn(){ Name=BSeniorBooth.ab1_lat},
                        new SqlColumn(){ Name=BSeniorBooth.ab1_lon},
                        new SqlColumn(){ Name=BSeniorBooth.ab1_antenna_model},
                        new SqlColumn(){ Name=BSeniorBooth.ab1_antenna_height},
                        new SqlColumn(){ Name=BSeniorBooth.ab1_power},
                        new SqlColumn(){ Name=BSeniorBooth.ab1_azimuth},
                        new SqlColumn(){ Name=BSeniorBooth.ab2},
                        new SqlColumn(){ Name=BSeniorBooth.ab2_lat},
                        new SqlColumn(){ Name=BSeniorBooth.ab2_lon},
                        new SqlColumn(){ Name=BSeniorBooth.ab2_antenna_model},
                        new SqlColumn(){ Name=BSeniorBooth.ab2_antenna_height},
                        new SqlColumn(){ Name=BSeniorBooth.ab2_power},
                        new SqlColumn(){ Name=BSeniorBooth.ab2_azimuth},
                        new SqlColumn(){ Name=BSeniorBooth.c},
                        new SqlColumn(){ Name=BSeniorBooth.c_lat},
                        new SqlColumn(){ Name=BSeniorBooth.c_lon},
                        new SqlColumn(){ Name=BSeniorBooth.c_antenna_model},
                        new SqlColumn(){ Name=BSeniorBooth.c_antenna_height},
                        new SqlColumn(){ Name=BSeniorBooth.c_power},
                        new SqlColumn(){ Name=BSeniorBooth.c_azimuth},
                        new SqlColumn(){ Name=BSeniorBooth.d},
                        new SqlColumn(){ Name=BSeniorBooth.d_lat},
                        new SqlColumn(){ Name=BSeniorBooth.d_lon},
                        new SqlColumn(){ Name=BSeniorBooth.d_antenna_model},
                        new SqlColumn(){ Name=BSeniorBooth.d_antenna_height},
                        new SqlColumn(){ Name=BSeniorBooth.d_power},
                        new SqlColumn(){ Name=BSeniorBooth.d_azimuth},
                        new SqlColumn(){ Name=BSeniorBooth.e},
                        new SqlColumn(){ Name=BSeniorBooth.e_lat},
                        new SqlColumn(){ Name=BSeniorBooth.e_lon},
                        new SqlColumn(){ Name=BSeniorBooth.e_antenna_model},
                        new SqlColumn(){ Name=BSeniorBooth.e_antenna_height},
                        new SqlColumn(){ Name=BSeniorBooth.e_power},
                        new SqlColumn(){ Name=BSeniorBooth.e_azimuth},
                        new SqlColumn(){ Name=BSeniorBooth.at},
                        new SqlColumn(){ Name=BSeniorBooth.at_lat},
                        new SqlColumn(){ Name=BSeniorBooth.at_lon},
                        new SqlColumn(){ Name=BSeniorBooth.at_antenna_model},
                        new SqlColumn(){ Name=BSeniorBooth.at_antenna_height},
                        new SqlColumn(){ Name=BSeniorBooth.at_power},
                        new SqlColumn(){ Name=BSeniorBooth.at_azimuth},
                        new SqlColumn(){ Name=BSeniorBooth.be},
                        new SqlColumn(){ Name=BSeniorBooth.be_lat},
                        new SqlColumn(){ Name=BSeniorBooth.be_lon},
                        new SqlColumn(){ Name=BSeniorBooth.be_antenna_model},
                        new SqlColumn(){ Name=BSeniorBooth.be_antenna_height},
                        new SqlColumn(){ Name=BSeniorBooth.be_power},
                        new SqlColumn(){ Name=BSeniorBooth.be_azimuth},
                        new SqlColumn(){ Name=BSeniorBooth.ce},
                        new SqlColumn(){ Name=BSeniorBooth.ce_lat},
                        new SqlColumn(){ Name=BSeniorBooth.ce_lon},
                        new SqlColumn(){ Name=BSeniorBooth.ce_antenna_model},
                        new SqlColumn(){ Name=BSeniorBooth.ce_antenna_height},
                        new SqlColumn(){ Name=BSeniorBooth.ce_power},
                        new SqlColumn(){ Name=BSeniorBooth.ce_azimuth},
                        new SqlColumn(){ Name=BSeniorBooth.de},
                        new SqlColumn(){ Name=BSeniorBooth.de_lat},
                        new SqlColumn(){ Name=BSeniorBooth.de_lon},
                        new SqlColumn(){ Name=BSeniorBooth.de_antenna_model},
                        new SqlColumn(){ Name=BSeniorBooth.de_antenna_height},
                        new SqlColumn(){ Name=BSeniorBooth.de_power},
                        new SqlColumn(){ Name=BSeniorBooth.de_azimuth},
                        new SqlColumn(){ Name=BSeniorBooth.ee},
                        new SqlColumn(){ Name=BSeniorBooth.ee_lat},
                        new SqlColumn(){ Name=BSeniorBooth.ee_lon},
                        new SqlColumn(){ Name=BSeniorBooth.ee_antenna_model},
                        new SqlColumn(){ Name=BSeniorBooth.ee_antenna_height},
                        new SqlColumn(){ Name=BSeniorBooth.ee_power},
                        new SqlColumn(){ Name=BSeniorBooth.ee_azimuth},
                        new SqlColumn(){ Name=BSeniorBooth.fm},
                        new SqlColumn(){ Name=BSeniorBooth.fm_lat},
                        new SqlColumn(){ Name=BSeniorBooth.fm_lon},
                        new SqlColumn(){ Name=BSeniorBooth.fm_antenna_model},
                        new SqlColumn(){ Name=BSeniorBooth.fm_antenna_height},
                        new SqlColumn(){ Name=BSeniorBooth.fm_power},
                        new SqlColumn(){ Name=BSeniorBooth.fm_azimuth},
                        new SqlColumn(){ Name=BSeniorBooth.pp_radar},
                        new SqlColumn(){ Name=BSeniorBooth.pp_radar_lat},
                        new SqlColumn(){ Name=BSeniorBooth.pp_radar_lon},
                        new SqlColumn(){ Name=BSeniorBooth.pp_radar_antenna_model},
                        new SqlColumn(){ Name=BSeniorBooth.pp_radar_antenna_height},
                        new SqlColumn(){ Name=BSeniorBooth.pp_radar_power},
                        new SqlColumn(){ Name=BSeniorBooth.pp_radar_azimuth},
                        new SqlColumn(){ Name=BSeniorBooth.pd_radar},
                        new SqlColumn(){ Name=BSeniorBooth.pd_radar_lat},
                        new SqlColumn(){ Name=BSeniorBooth.pd_radar_lon},
                        new SqlColumn(){ Name=BSeniorBooth.pd_radar_antenna_model},
                        new SqlColumn(){ Name=BSeniorBooth.pd_radar_antenna_height},
                        new SqlColumn(){ Name=BSeniorBooth.pd_radar_power},
                        new SqlColumn(){ Name=BSeniorBooth.pd_radar_azimuth},
                        new SqlColumn(){ Name=BSeniorBooth.d_radar},
                        new SqlColumn(){ Name=BSeniorBooth.d_radar_lat},
                        new SqlColumn(){ Name=BSeniorBooth.d_radar_lon},
                        new SqlColumn(){ Name=BSeniorBooth.d_radar_antenna_model},
                        new SqlColumn(){ Name=BSeniorBooth.d_radar_antenna_height},
                        new SqlColumn(){ Name=BSeniorBooth.d_radar_power},
                        new SqlColumn(){ Name=BSeniorBooth.d_radar_azimuth},
                        new SqlColumn(){ Name=BSeniorBooth.jb_transfer},
                        new SqlColumn(){ Name=BSeniorBooth.jb_transfer_lat},
                        new SqlColumn(){ Name=BSeniorBooth.jb_transfer_lon},
                        new SqlColumn(){ Name=BSeniorBooth.jb_transfer_antenna_model},
                        new SqlColumn(){ Name=BSeniorBooth.jb_transfer_antenna_height},
                        new SqlColumn(){ Name=BSeniorBooth.jb_transfer_power},
                        new SqlColumn(){ Name=BSeniorBooth.jb_transfer_azimuth},
                        new SqlColumn(){ Name=BSeniorBooth.xm_differential},
                        new SqlColumn(){ Name=BSeniorBooth.xm_differential_lat},
                        new SqlColumn(){ Name=BSeniorBooth.xm_differential_lon},
                        new SqlColumn(){ Name=BSeniorBooth.xm_differential_antenna_model},
                        new SqlColumn(){ Name=BSeniorBooth.xm_differential_antenna_height},
                        new SqlColumn(){ Name=BSeniorBooth.xm_differential_power},
                        new SqlColumn(){ Name=BSeniorBooth.xm_differential_azimuth},
                        new SqlColumn(){ Name=BSeniorBooth.memo},
                        new SqlColumn(){ Name=BSeniorBooth.last_update_time},
                        new SqlColumn(){ Name=BSeniorBooth.tag},
                        new SqlColumn(){ Name=BSeniorBooth.local_status},
                    };

            // The write-back touches only these three columns, so the validated field values
            // themselves are never rewritten.
            string[] _UpdateColumn = new string[] {
                        BSeniorBooth.local_status,
                        BSeniorBooth.tag,
                        BSeniorBooth.last_update_time,
                    };

            // One timestamp is taken before the pass, so every row written in the same batch
            // shares the same LastUpdateTime.
            DateTime _UpdateTime = DateTime.Now;

            WaitingReport();

            Action<List<long>> tTask = (taskUuid) =>
            {
                try
                {
                    // Cancellation and earlier failure are checked only before the select. Once
                    // rows are being read, the loop runs to the end of the reader unless an
                    // exception is thrown.
                    if (aCommand.IsCancel || !_TaskResult)
                    {
                        return;
                    }

                    List<SqlWhere> tWheres = new List<SqlWhere>();
                    SqlWhere tWhere = BSeniorBooth.bl.GetWhereContain(ESqlConnectionSign.AttachDB, BSeniorBooth.uuid, taskUuid);
                    tWheres.Add(tWhere);

                    using (DbCommand tSelectComm = BSeniorBooth.bl.GetSelectCommand(_DBHelper.Conn, tWheres, null, null, _SelectColumn))
                    {
                        using (DbCommand tUpdateComm = BSeniorBooth.bl.GetUpdateCommand(_DBHelper.Conn, _UpdateColumn))
                        {
                            using (DbCommand tDefaultTagComm = BSeniorBooth.bl.GetDefaultTagCommand(_DBHelper.Conn))
                            {
                                using (DbDataReader tReader = bl.ExecuteReader(tSelectComm))
                                {
                                    if (tReader == null)
                                    {
                                        return;
                                    }

                                    while (tReader.Read())
                                    {
                                        MSeniorBooth tModel = new MSeniorBooth();
                                        ReaderToModel(tReader, tModel, _SelectColumn);

                                        // A row with no data in the valid columns still counts
                                        // toward progress, but it is left unchanged. Its
                                        // LocalStatus, tag and time are not written, and its group
                                        // is not recorded.
                                        if (!HaveValidData(tModel, _ValidColumns))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }

                                        // Each validation result is reduced to its column name and
                                        // error code. tErrorList stays null when ToValid returns
                                        // null or an empty list.
                                        List<ValidResult> tRes = ToValid(aKey, tModel, _ValidColumns, true);
                                        List<LocalStatusModel> tErrorList = null;
                                        List<LocalStatusModel> tLocalStatus;
                                        if (tRes != null && tRes.Count > 0)
                                        {
                                            tErrorList = new List<LocalStatusModel>();
                                            foreach (var item in tRes)
                                            {
                                                LocalStatusModel e = new LocalStatusModel();
                                                e.ColumnName = item.ColumnName;
                                                e.ErrorCode = item.ErrorCode;
                                                tErrorList.Add(e);
                                            }
                                        }
                                        // The stored JSON is parsed into a list, and both branches
                                        // below allow for the result being null.
                                        tLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(tModel.LocalStatus);

                                        // Example: the stored list is [{A,e1},{X,e2}], where A is
                                        // a valid column and X is not, and the new errors are
                                        // [{B,e3}]; the merge gives [{X,e2},{B,e3}]. With no new
                                        // errors, the same row ends with [{X,e2}].
                                        if (tErrorList != null && tErrorList.Count > 0)
                                        {
                                            if (tLocalStatus == null)
                                            {
                                                tLocalStatus = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                // Stored entries whose column name is one of
                                                // _ValidColumns are removed before the new errors
                                                // are appended. Entries for any other column are
                                                // carried over unchanged.
                                                tLocalStatus.RemoveAll(e => _ValidColumns.Contains(e.ColumnName));
                                            }
                                            tLocalStatus.AddRange(tErrorList);
                                        }
                                        else
                                        {
                                            if (tLocalStatus != null)
                                            {
                                                tLocalStatus.RemoveAll(e => _ValidColumns.Contains(e.ColumnName));
                                            }
                                        }

                                        // An empty or missing list is stored as an empty string
                                        // rather than an empty JSON array.
                                        if (tLocalStatus == null || tLocalStatus.Count == 0)
                                        {
                                            tModel.LocalStatus = "";
                                        }
                                        else
                                        {
                                            tModel.LocalStatus = JsonHelper.SerializeObject(tLocalStatus);
                                        }

                                        // Only Default becomes Update; rows already tagged Add,
                                        // Update or Delete keep their tag.
                                        if (tModel.Tag == ETagType.Default)
                                        {
                                            tModel.Tag = ETagType.Update;
                                        }

                                        tModel.LastUpdateTime = _UpdateTime;

                                        // The uuid is bound first as the row key, then the three
                                        // update columns are bound from the model.
                                        BSeniorBooth.bl.SetParameter(tUpdateComm, BSeniorBooth.uuid, tModel.UUID);
                                        BSeniorBooth.bl.SetParameter(tUpdateComm, tModel, _UpdateColumn.ToArray());
                                        bl.ExecuteNonQuery(tUpdateComm);

                                        // When EditorConfig.IgnoreTagCheck is 0, the default-tag
                                        // command runs for the same uuid right after the update,
                                        // so it operates on the tag just written.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            BSeniorBooth.bl.SetParameter(tDefaultTagComm, BSeniorBooth.uuid, tModel.UUID);
                                            bl.ExecuteNonQuery(tDefaultTagComm);
                                        }

                                        // Only rows that were actually written are recorded for
                                        // the tree status check.
                                        _TreeStatus.Add(EDataType.SeniorBooth, tModel.GroupUUID);

                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The message marks the log entry as coming from booth validation. The
                    // exception still ends the pass and makes the result false.
                    LogContext.GetLogger().Print.Error("SeniorBooth valid error", ex);
                    _TaskResult = false;
                }
            };

            tTask(aSelectUuid);

            // Validation starts only the tree check; no grid or wait check runs.
            new TreeCheckService(EDataType.SeniorBooth).Start();
            return _TaskResult;
        }
        #endregion
    }
}
