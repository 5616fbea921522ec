/*
 * Moves, copies and pastes senior sub-chain records for a task, one row at a time, reading every
 * row whose column named by oqqFtsfPOW0(42344) is in taskUuid. ReAdd and Copy write a new record
 * under a fresh id from GuidFactory, then either delete the source row when its tag is Add or keep
 * it marked Update. CopyToGroup only writes the copy, and PasteToGroup inserts regrouped,
 * revalidated rows from a source database into a target database. All four share the caller's
 * state through ref parameters. _TaskResult and aComm.IsCancel are checked before each row,
 * _TaskCurrentCount is advanced and reported after each row, and the grid factory is kept in step
 * with each written row. A thrown exception is logged and sets _TaskResult false, which stops any
 * later call sharing that flag at its first check.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级属性 - 子链对象表
    /// </summary>
    public partial class BSeniorSubChain
    {
        #region 迁移
        /// <summary>
        /// Re-adds each selected record in its own group and plan under a new id, then deletes the
        /// source row or marks it updated, so every processed row ends up with a counterpart under
        /// the new id.
        /// </summary>
        private void ReAdd(DBKey aKey, List<long> taskUuid, ref bool _TaskResult, ref int _TaskCurrentCount, ref TaskCommand aComm, ref GridIndexFactory _GridAgent, ref TreeEditStatusFactory _TreeStatus, ref int _TaskTotalCount, ref DBHelper _DBHelper, ref SqlColumn[] _SelectColumns, ref string[] _UpdateColumns)
        {
            try
            {
                // Returning here leaves _TaskResult unchanged, so a cancel is not reported as a
                // failure; the flag only turns false in the catch block.
                if (!_TaskResult || aComm.IsCancel)
                {
                    return;
                }
                var aSqlWhereList = new List<SqlWhere>();
                // The same column name is later used as the parameter that receives aData.UUID on
                // the per-row delete and update commands, so filter and row targeting use one
                // column.
                aSqlWhereList.Add(mData.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid));

                using (var aCommand = mData.GetSelectCommand(_DBHelper.Conn, aSqlWhereList, null, null, _SelectColumns))
                {
                    // The update and delete commands are built once with 0L and reused for every
                    // row, and only their parameters change per row. They must stay open for the
                    // whole reader loop.
                    using (var aUpdateCommand = mData.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                    {
                        using (var aDeleteCommand = mData.GetDeleteCommand(_DBHelper.Conn, 0L))
                        {
                            using (var aReader = mData.ExecuteReader(aCommand))
                            {
                                // A null reader means nothing is written, counted or reported, and
                                // the method still ends without marking failure.
                                if (aReader != null)
                                {
                                    while (aReader.Read())
                                    {
                                        // A stop mid-loop keeps the rows already written. The
                                        // using blocks dispose the reader and commands on the way
                                        // out.
                                        if (!_TaskResult || aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        var aData = new Editor.Domain.EditorDB.MSeniorSubChain();
                                        ReaderToModel(aReader, aData, _SelectColumns);
                                        // Each row draws its own id from aKey, so N selected rows
                                        // consume N new ids.
                                        long aNewUUID = GuidFactory.GetGuid(aKey);

                                        // The re-add keeps the source row's plan and group values
                                        // and only swaps in aNewUUID.
                                        var aReAddCommand = mData.GetDeleteReAddCommand(_DBHelper.Conn, aData.UUID, aData.PlanUUID, aData.PlanID, aData.GroupUUID, aData.GroupID, aNewUUID);
                                        mData.ExecuteNonQuery(aReAddCommand);
                                        _GridAgent.Add(EDataType.SeniorSubChain, aData.GroupUUID, aNewUUID);

                                        // A source row tagged Add is removed from the grid and
                                        // deleted outright. Any other tag keeps the row, restamped
                                        // as Update with the current time, so the change is
                                        // tracked rather than lost.
                                        if (aData.Tag == ETagType.Add)
                                        {
                                            _GridAgent.Delete(EDataType.SeniorSubChain, aData.UUID);
                                            mData.SetParameter(aDeleteCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), aData.UUID);
                                            mData.ExecuteNonQuery(aDeleteCommand);
                                        }
                                        else
                                        {
                                            aData.Tag = ETagType.Update;
                                            aData.LastUpdateTime = DateTime.Now;
                                            mData.SetParameter(aUpdateCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), aData.UUID);
                                            // Only the columns in _UpdateColumns are written from
                                            // aData, with the row chosen by the UUID parameter set
                                            // just above.
                                            mData.SetParameter(aUpdateCommand, aData, _UpdateColumns);
                                            mData.ExecuteNonQuery(aUpdateCommand);
                                        }

                                        //设置编辑状态.
                                        _TreeStatus.Add(EDataType.SeniorSubChain, aData.GroupUUID);

                                        // With _TaskTotalCount at 10, the third processed row
                                        // reports (3, 10). Rows skipped by an early return are
                                        // never counted.
                                        Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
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
        }

        /// <summary>
        /// Works like ReAdd, but the new record is placed under _ParentGroup's plan and group, and
        /// both the target and source groups are written into _ParentDic.
        /// </summary>
        private void Copy(DBKey aKey, List<long> taskUuid, MGroup _ParentGroup, ConcurrentDictionary<long, long> _ParentDic, ref bool _TaskResult, ref int _TaskCurrentCount, ref TaskCommand aComm, ref GridIndexFactory _GridAgent, ref TreeEditStatusFactory _TreeStatus, ref int _TaskTotalCount, ref DBHelper _DBHelper, ref SqlColumn[] _SelectColumns, ref string[] _UpdateColumns)
        {
            try
            {
                if (!_TaskResult || aComm.IsCancel)
                {
                    return;
                }
                var aSqlWhereList = new List<SqlWhere>();
                aSqlWhereList.Add(mData.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid));

                using (var aCommand = mData.GetSelectCommand(_DBHelper.Conn, aSqlWhereList, null, null, _SelectColumns))
                {
                    using (var aUpdateCommand = mData.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                    {
                        using (var aDeleteCommand = mData.GetDeleteCommand(_DBHelper.Conn, 0L))
                        {
                            using (var aReader = mData.ExecuteReader(aCommand))
                            {
                                if (aReader != null)
                                {
                                    while (aReader.Read())
                                    {
                                        if (!_TaskResult || aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        var aData = new Editor.Domain.EditorDB.MSeniorSubChain();
                                        ReaderToModel(aReader, aData, _SelectColumns);
                                        long aNewUUID = GuidFactory.GetGuid(aKey);
                                        {
                                            // The copy takes the plan and group values from
                                            // _ParentGroup, not from the source row, so the new id
                                            // is listed in the grid under the target group.
                                            var aCopyCommand = mData.GetCopyCommand(_DBHelper.Conn, aData.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, aNewUUID);
                                            mData.ExecuteNonQuery(aCopyCommand);
                                            _GridAgent.Add(EDataType.SeniorSubChain, _ParentGroup.UUID, aNewUUID);
                                            _TreeStatus.Add(EDataType.SeniorSubChain, _ParentGroup.UUID);

                                            // The key and value are the same group id, so repeated
                                            // rows just overwrite one entry and the dictionary
                                            // acts as a set of touched groups.
                                            _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                                        }
                                        {
                                            // The source side is handled exactly as in ReAdd. An
                                            // Add-tagged original is deleted, and any other
                                            // original is kept as Update, so the operation leaves
                                            // a copy plus a deleted or updated source.
                                            if (aData.Tag == ETagType.Add)
                                            {
                                                _GridAgent.Delete(EDataType.SeniorSubChain, aData.UUID);
                                                mData.SetParameter(aDeleteCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), aData.UUID);
                                                mData.ExecuteNonQuery(aDeleteCommand);
                                            }
                                            else
                                            {
                                                aData.Tag = ETagType.Update;
                                                aData.LastUpdateTime = DateTime.Now;
                                                mData.SetParameter(aUpdateCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), aData.UUID);
                                                mData.SetParameter(aUpdateCommand, aData, _UpdateColumns);
                                                mData.ExecuteNonQuery(aUpdateCommand);
                                            }

                                            //设置编辑状态.
                                            _TreeStatus.Add(EDataType.SeniorSubChain, aData.GroupUUID);

                                            // The source group is recorded as well, so after each
                                            // record the source group maps to itself.
                                            _ParentDic[aData.GroupUUID] = aData.GroupUUID;
                                        }
                                        Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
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
        }

        /// <summary>
        /// Copies each selected record into _ParentGroup without touching the source rows. For that
        /// reason no update or delete command is built and no update column list is taken.
        /// </summary>
        private void CopyToGroup(DBKey aKey, List<long> taskUuid, MGroup _ParentGroup, ConcurrentDictionary<long, long> _ParentDic, ref bool _TaskResult, ref int _TaskCurrentCount, ref TaskCommand aComm, ref GridIndexFactory _GridAgent, ref TreeEditStatusFactory _TreeStatus, ref int _TaskTotalCount, ref DBHelper _DBHelper, ref SqlColumn[] _SelectColumns)
        {
            try
            {
                // There is no check of _TaskResult or cancel before the query here. The first
                // check happens inside the loop, before any row is written.
                var aSqlWhereList = new List<SqlWhere>();
                aSqlWhereList.Add(mData.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid));

                using (var aCommand = mData.GetSelectCommand(_DBHelper.Conn, aSqlWhereList, null, null, _SelectColumns))
                {
                    using (var aReader = mData.ExecuteReader(aCommand))
                    {
                        if (aReader != null)
                        {
                            while (aReader.Read())
                            {
                                if (!_TaskResult || aComm.IsCancel)
                                {
                                    return;
                                }
                                var aData = new Editor.Domain.EditorDB.MSeniorSubChain();
                                ReaderToModel(aReader, aData, _SelectColumns);
                                long aNewUUID = GuidFactory.GetGuid(aKey);

                                var aCopyCommand = mData.GetCopyCommand(_DBHelper.Conn, aData.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, aNewUUID);
                                mData.ExecuteNonQuery(aCopyCommand);
                                _GridAgent.Add(EDataType.SeniorSubChain, _ParentGroup.UUID, aNewUUID);
                                _TreeStatus.Add(EDataType.SeniorSubChain, _ParentGroup.UUID);

                                // Only the target group is recorded, since source groups are not
                                // changed by this method.
                                _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

                                Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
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
        }

        /// <summary>
        /// Reads full source rows over _SourceDBHelper and inserts them through _TargetDBHelper,
        /// reassigning each row to _ParentGroup and rebuilding part of its LocalStatus before the
        /// insert.
        /// </summary>
        private void PasteToGroup(DBKey aKey, List<long> taskUuid, MGroup _ParentGroup, List<string> _ValidColumns, string _Para, ref bool _TaskResult, ref int _TaskCurrentCount, ref TaskCommand aComm, ref GridIndexFactory _GridAgent, ref int _TaskTotalCount, ref DBHelper _SourceDBHelper, ref DBHelper _TargetDBHelper)
        {
            try
            {
                if (!_TaskResult || aComm.IsCancel)
                {
                    return;
                }
                var aSqlWhereList = new List<SqlWhere>();
                aSqlWhereList.Add(mData.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid));

                // No column list is passed here or to ReaderToModel below, unlike the other
                // methods, which pass _SelectColumns.
                using (var aCommand = mData.GetSelectCommand(_SourceDBHelper.Conn, aSqlWhereList, null, null, null))
                {
                    // One insert command on the target connection is reused, with its parameters
                    // refilled from aData for each row.
                    using (var aInsertCommand = mData.GetInsertCommand(_TargetDBHelper.Conn))
                    {
                        using (var aReader = mData.ExecuteReader(aCommand))
                        {
                            if (aReader != null)
                            {
                                while (aReader.Read())
                                {
                                    if (!_TaskResult || aComm.IsCancel)
                                    {
                                        return;
                                    }
                                    var aData = new Editor.Domain.EditorDB.MSeniorSubChain();
                                    ReaderToModel(aReader, aData, null);
                                    // Group and plan values are overwritten from _ParentGroup
                                    // before SetAddDefault and validation run, so both see the row
                                    // as it will be inserted.
                                    aData.GroupID = _ParentGroup.ID;
                                    aData.GroupUUID = _ParentGroup.UUID;
                                    aData.PlanID = _ParentGroup.PlanID;
                                    aData.PlanUUID = _ParentGroup.PlanUUID;
                                    SetAddDefault(aKey, aData);

                                    // Only the two columns in _Cols are revalidated. Status
                                    // entries for other columns are carried over from the source
                                    // row unchanged.
                                    var _Cols = new List<string>() { lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258), lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(240) };
                                    var aValidResultList = ToValid(aKey, aData, _Cols, true);
                                    var aNewStatusList = new List<LocalStatusModel>();
                                    if (aValidResultList != null && aValidResultList.Count > 0)
                                    {
                                        foreach (var aValidResult in aValidResultList)
                                        {
                                            var aStatus = new LocalStatusModel();
                                            aStatus.ColumnName = aValidResult.ColumnName;
                                            aStatus.ErrorCode = aValidResult.ErrorCode;
                                            aNewStatusList.Add(aStatus);
                                        }
                                    }

                                    // Merge example: the stored status has entries for one _Cols
                                    // column and a column C, and validation reports an error on
                                    // the other _Cols column. The result holds C plus the new
                                    // error. With no new errors, only C remains.
                                    var aStatusList = JsonHelper.Deserialize<List<LocalStatusModel>>(aData.LocalStatus);
                                    if (aNewStatusList.Count > 0)
                                    {
                                        // A null deserialized list with new errors starts empty.
                                        // With no errors and a null list, nothing needs removing.
                                        if (aStatusList == null)
                                        {
                                            aStatusList = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            aStatusList.RemoveAll(m => _Cols.Contains(m.ColumnName));
                                        }
                                        aStatusList.AddRange(aNewStatusList);
                                    }
                                    else if (aStatusList != null)
                                    {
                                        aStatusList.RemoveAll(m => _Cols.Contains(m.ColumnName));
                                    }

                                    string aLocalStatus;
                                    // An empty or absent list is stored as an empty string rather
                                    // than as a serialized empty array.
                                    if (aStatusList == null || aStatusList.Count == 0)
                                    {
                                        aLocalStatus = "";
                                    }
                                    else
                                    {
                                        aLocalStatus = JsonHelper.SerializeObject(aStatusList);
                                    }
                                    aData.LocalStatus = aLocalStatus;

                                    // Tracking values are set from _ValidColumns and _Para after
                                    // LocalStatus is final and before the row is bound to the
                                    // insert.
                                    UpdateTrackPara(aKey, aData, _ValidColumns, _Para);
                                    mData.SetParameter(aInsertCommand, aData);
                                    mData.ExecuteNonQuery(aInsertCommand);
                                    // The grid entry uses aData.UUID as it stands after
                                    // SetAddDefault, under the target group.
                                    _GridAgent.Add(EDataType.SeniorSubChain, aData.GroupUUID, aData.UUID);

                                    Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure on any row sets the shared flag false. Rows already inserted into the
                // target stay in place.
                LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }
        #endregion
    }
}
