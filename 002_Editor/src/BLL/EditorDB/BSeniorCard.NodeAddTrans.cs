/*
 * Re-homes certificate rows picked by the keys of a dictionary. NodeAdd re-adds each matching row
 * with a new identifier in its own group, NodeAdd2 and NodeAdd3 copy rows under a parent group,
 * and NodeTrans reads rows from one database and inserts them into another after validating them
 * and merging their status. Every method follows the same path. It starts the task command, checks
 * the connection, pending updates and the editor database, then runs ExecuteInBatches over the
 * dictionary keys with a callback that shares a result flag and a progress counter. It then
 * commits, refreshes group coordinates and closes its helpers in a finally block. An exception
 * inside a callback is logged and clears the shared flag, and later rows and callbacks return at
 * their next check.
 */
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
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
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 给排水专业甲级-特级-增项证书
    /// </summary>
    public partial class BSeniorCard
    {
        #region 添加节点
        /// <summary>
        /// 添加节点
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aComm"></param>
        /// <param name="aDBType"></param>
        /// <param name="aParent"></param>
        /// <param name="aDic"></param>
        /// <param name="aUuids"></param>
        /// <returns></returns>
        public bool NodeAdd(Editor.Domain.Common.DBKey aKey, Editor.Domain.Common.TaskCommand aComm, EDBType aDBType, MGroup aParent, IDictionary<long, long> aDic, out List<long> aUuids)
        {
            // The out list is assigned before anything else, so the caller receives a non-null
            // list even when the method returns false early.
            aUuids = new List<long>();
            // The helper is created before the try so that the finally block can close it on every
            // exit, including the three early false returns below.
            DBHelper _DBHelper = new DBHelper(aKey, aDBType);
            try
            {
                // _TaskResult is shared by every callback invocation. Once any callback catches an
                // exception it becomes false, and every later callback and row loop returns at its
                // check. _TaskCurrentCount counts processed rows, while _TaskTotalCount is the
                // number of dictionary entries.
                bool _TaskResult = true;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = aDic.Count;
                // The command is started before the checks below, so a false return from any of
                // them still leaves the command started.
                if (aComm != null)
                {
                    aComm.Start();
                }
                // If no connection can be created for this key and database type, the method
                // returns false without reading or writing any row.
                var _Result = AppService.GetInstance().Factory.CreateConnection(aKey, aDBType);
                if (!_Result.Success)
                {
                    return false;
                }
                // A pending update on the parent group blocks the whole operation before any batch
                // runs.
                if (_DBHelper.IsHasUpdateNode(aParent.UUID))
                {
                    return false;
                }
                if (!_DBHelper.HasEditorDB())
                {
                    return false;
                }
                // These columns are read into each model. _UpdateColumns is the subset written
                // back when an existing row is retagged instead of deleted.
                List<SqlColumn> _SelectColumns = new List<SqlColumn>() { DataID.ProjectID, 
                    DataID.OID , DataID.PlanUUID, DataID.PlanID, DataID.GroupUUID, DataID.GroupID, DataID.Tag , DataID.LastUpdateTime};
                List<string> _UpdateColumns = new List<string>() {DataID.OID , DataID.Tag , DataID.LastUpdateTime, };
                // The grid index and tree status factories are shared by all callbacks. They
                // record the new row identifiers under a group and the groups that were edited.
                GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey, aDBType);
                // Each key of aDic is passed to the callback as taskUuid. The values of aDic are
                // used only after the batches, for the coordinate refresh.
                ExecuteInBatches(0, aDic.Select(group => group.Key).ToList(), (taskUuid) =>
                {
                    try
                    {
                        // Checked at entry and again for every row, so a failure in another
                        // callback or a cancel stops work before more readers are opened.
                        if (!_TaskResult)
                        {
                            return;
                        }
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                        // Rows are selected whose ProjectID column matches taskUuid through
                        // GetWhereContain, combined with And.
                        SqlWhere _Where = Dal.GetWhereContain(ESqlConnectionSign.And, DataID.ProjectID, taskUuid);
                        _SqlWhere.Add(_Where);
                        // The update and delete commands are built once per callback and
                        // re-parameterised for each row through SetParameter, so all rows read by
                        // one reader reuse them.
                        using (DbCommand aReaderCmd = Dal.GetSelectCommand(_DBHelper.Conn, _SqlWhere, null, null, _SelectColumns.ToArray()))
                        {
                            using (DbCommand aUpdateCmd = Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                            {
                                using (DbCommand aDeleteCmd = Dal.GetDeleteCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader _Reader = Dal.ExecuteReader(aReaderCmd))
                                    {
                                        if (_Reader != null)
                                        {
                                            while (_Reader.Read())
                                            {
                                                if (!_TaskResult)
                                                {
                                                    return;
                                                }
                                                if (aComm.IsCancel)
                                                {
                                                    return;
                                                }
                                                MSeniorCard _Model = new MSeniorCard();
                                                ReaderToModel(_Reader, _Model, _SelectColumns.ToArray());
                                                // Each row gets a fresh identifier from GuidFactory.
                                                // GetDeleteReAddCommand receives the row's
                                                // identifier, its own plan and group fields and the
                                                // new identifier, and is executed at once, one
                                                // command per row.
                                                long _NewUuid = GuidFactory.GetGuid(aKey);
                                                DbCommand aTmpCmd = Dal.GetDeleteReAddCommand(_DBHelper.Conn, _Model.UUID, _Model.PlanUUID, _Model.PlanID, _Model.GroupUUID, _Model.GroupID, _NewUuid);
                                                Dal.ExecuteNonQuery(aTmpCmd);
                                                // The new identifier is registered under the row's
                                                // own GroupUUID, not under aParent, so this method
                                                // keeps rows in the group they came from.
                                                _GridAgent.Add(EDataType.SeniorCard, _Model.GroupUUID, _NewUuid);
                                                // Rows tagged NEW are removed outright: the old
                                                // identifier leaves the grid index and its row is
                                                // deleted by ProjectID. Any other tag is changed to
                                                // ADD with the current time, and the update writes
                                                // OID, Tag and LastUpdateTime, with OID as read.
                                                if (_Model.Tag == ETagType.NEW)
                                                {
                                                    _GridAgent.Delete(EDataType.SeniorCard, _Model.UUID);
                                                    Dal.SetParameter(aDeleteCmd, DataID.ProjectID, _Model.UUID);
                                                    Dal.ExecuteNonQuery(aDeleteCmd);
                                                }
                                                else
                                                {
                                                    _Model.Tag = ETagType.ADD;
                                                    _Model.LastUpdateTime = DateTime.Now;
                                                    Dal.SetParameter(aUpdateCmd, DataID.ProjectID, _Model.UUID);
                                                    Dal.SetParameter(aUpdateCmd, _Model, _UpdateColumns.ToArray());
                                                    Dal.ExecuteNonQuery(aUpdateCmd);
                                                }
                                                // The source group is marked as edited whichever
                                                // branch ran.
                                                _TreeStatus.Add(EDataType.SeniorCard, _Model.GroupUUID);
                                                // Progress is reported after every row, with the
                                                // dictionary entry count as the total.
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and not rethrown. ExecuteInBatches carries on,
                        // and other callbacks return as soon as they see the cleared flag.
                        AppService.GetInstance().Print.Error(ex);
                        _TaskResult = false;
                    }
                });
                // Commit runs after all batches whether or not the flag was cleared or the task
                // was cancelled, so only the return value tells the caller about a failure.
                _DBHelper.Commit();
                GroupCoordinateEditFactory _GroupCoordinate = new GroupCoordinateEditFactory(aKey, aDBType);
                // Both the key and the value of every pair are refreshed after the commit. A group
                // that appears in several pairs is refreshed once per appearance.
                foreach (KeyValuePair<long, long> item in aDic)
                {
                    _GroupCoordinate.RefreshData(item.Key);
                    _GroupCoordinate.RefreshData(item.Value);
                }

                return _TaskResult;
            }
            finally
            {
                // Close runs on every exit path, including the early returns and exceptions thrown
                // outside the callback.
                _DBHelper.Close();
            }
        }
        #endregion

        #region 添加节点(使用复制功能，加速节点添加）
        /// <summary>
        /// 添加节点(使用复制功能，加速节点添加）
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aComm"></param>
        /// <param name="aDBType"></param>
        /// <param name="aParent"></param>
        /// <param name="aDic"></param>
        /// <returns></returns>
        public bool NodeAdd2(Editor.Domain.Common.DBKey aKey, Editor.Domain.Common.TaskCommand aComm, EDBType aDBType, MGroup aParent, IDictionary<long, long> aDic)
        {
            // Same setup and early checks as NodeAdd. This overload has no out list and copies
            // rows into aParent instead of re-adding them in place.
            DBHelper _DBHelper = new DBHelper(aKey, aDBType);
            try
            {
                bool _TaskResult = true;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = aDic.Count;
                if (aComm != null)
                {
                    aComm.Start();
                }
                var _Result = AppService.GetInstance().Factory.CreateConnection(aKey, aDBType);
                if (!_Result.Success)
                {
                    return false;
                }
                if (_DBHelper.IsHasUpdateNode(aParent.UUID))
                {
                    return false;
                }
                if (!_DBHelper.HasEditorDB())
                {
                    return false;
                }
                // Plan and group fields for the copy come from aParent, so of the row's own group
                // data only GroupUUID is read.
                List<SqlColumn> _SelectColumns = new List<SqlColumn>() { DataID.ProjectID, 
                    DataID.OID , DataID.GroupUUID, DataID.Tag , DataID.LastUpdateTime};
                List<string> _UpdateColumns = new List<string>() {DataID.OID , DataID.Tag , DataID.LastUpdateTime, };

                GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey, aDBType);
                GroupCoordinateEditFactory _GroupCoordinate = new GroupCoordinateEditFactory(aKey, aDBType);
                // _ParentDic gathers source group identifiers touched by a copy. Only its keys are
                // tested later, so the values written into it do not affect which pairs are
                // skipped.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                ExecuteInBatches(0, aDic.Select(group => group.Key).ToList(), (taskUuid) =>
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
                        List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                        SqlWhere _Where = Dal.GetWhereContain(ESqlConnectionSign.And, DataID.ProjectID, taskUuid);
                        _SqlWhere.Add(_Where);
                        using (DbCommand aReaderCmd = Dal.GetSelectCommand(_DBHelper.Conn, _SqlWhere, null, null, _SelectColumns.ToArray()))
                        {
                            using (DbCommand aUpdateCmd = Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                            {
                                using (DbCommand aDeleteCmd = Dal.GetDeleteCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader _Reader = Dal.ExecuteReader(aReaderCmd))
                                    {
                                        if (_Reader != null)
                                        {
                                            while (_Reader.Read())
                                            {
                                                if (!_TaskResult)
                                                {
                                                    return;
                                                }
                                                if (aComm.IsCancel)
                                                {
                                                    return;
                                                }
                                                MSeniorCard _Model = new MSeniorCard();
                                                ReaderToModel(_Reader, _Model, _SelectColumns.ToArray());
                                                long _NewUuid = GuidFactory.GetGuid(aKey);
                                                // GetCopyCommand receives the row identifier, the
                                                // parent's plan and group fields and a new
                                                // identifier. The grid index and tree status are
                                                // then updated for aParent rather than for the
                                                // source group.
                                                DbCommand aCopyCmd = Dal.GetCopyCommand(_DBHelper.Conn, _Model.UUID, aParent.PlanUUID, aParent.PlanID, aParent.UUID, aParent.ID, _NewUuid);
                                                Dal.ExecuteNonQuery(aCopyCmd);
                                                _GridAgent.Add(EDataType.SeniorCard, aParent.UUID, _NewUuid);
                                                _TreeStatus.Add(EDataType.SeniorCard, aParent.UUID);
                                                // The source group is recorded right after the copy,
                                                // before the original row is deleted or retagged.
                                                _ParentDic[_Model.GroupUUID] = aParent.UUID;
                                                // The original row is then handled as in NodeAdd:
                                                // deleted when tagged NEW, otherwise retagged ADD
                                                // and updated.
                                                if (_Model.Tag == ETagType.NEW)
                                                {
                                                    _GridAgent.Delete(EDataType.SeniorCard, _Model.UUID);
                                                    Dal.SetParameter(aDeleteCmd, DataID.ProjectID, _Model.UUID);
                                                    Dal.ExecuteNonQuery(aDeleteCmd);
                                                }
                                                else
                                                {
                                                    _Model.Tag = ETagType.ADD;
                                                    _Model.LastUpdateTime = DateTime.Now;
                                                    Dal.SetParameter(aUpdateCmd, DataID.ProjectID, _Model.UUID);
                                                    Dal.SetParameter(aUpdateCmd, _Model, _UpdateColumns.ToArray());
                                                    Dal.ExecuteNonQuery(aUpdateCmd);
                                                }
                                                // The source group is also marked as edited, so both
                                                // the parent and the origin group carry tree status.
                                                _TreeStatus.Add(EDataType.SeniorCard, _Model.GroupUUID);
                                                // This overwrites the value set above with the group
                                                // itself. The key stays the same, so the containment
                                                // tests after the batches give the same result.
                                                _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        AppService.GetInstance().Print.Error(ex);
                        _TaskResult = false;
                    }
                });
                _DBHelper.Commit();
                // Pairs are skipped when either side is a recorded source group. Example: with
                // aDic {A→B, C→D} and key A recorded, A→B is skipped and only C and D are
                // refreshed.
                foreach (KeyValuePair<long, long> item in aDic)
                {
                    //如果已经加过坐标，就不用再加坐标了
                    if (_ParentDic.ContainsKey(item.Key) || _ParentDic.ContainsKey(item.Value))
                    {
                        continue;
                    }
                    _GroupCoordinate.RefreshData(item.Key);
                    _GroupCoordinate.RefreshData(item.Value);
                }
                return _TaskResult;
            }
            finally
            {
                _DBHelper.Close();
            }
        }
        #endregion


        #region 添加节点(快速添加方式)
        /// <summary>
        /// 添加节点(快速添加方式）
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aComm"></param>
        /// <param name="aDBType"></param>
        /// <param name="aParent"></param>
        /// <param name="aDic"></param>
        /// <returns></returns>
        public bool NodeAdd3(Editor.Domain.Common.DBKey aKey, Editor.Domain.Common.TaskCommand aComm, EDBType aDBType, MGroup aParent, IDictionary<long, long> aDic)
        {
            // Same setup and checks as the other add methods, but this method only copies rows. It
            // never deletes or retags the originals and builds no update or delete commands.
            DBHelper _DBHelper = new DBHelper(aKey, aDBType);
            try
            {
                bool _TaskResult = true;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = aDic.Count;
                if (aComm != null)
                {
                    aComm.Start();
                }
                var _Result = AppService.GetInstance().Factory.CreateConnection(aKey, aDBType);
                if (!_Result.Success)
                {
                    return false;
                }
                if (_DBHelper.IsHasUpdateNode(aParent.UUID))
                {
                    return false;
                }
                if (!_DBHelper.HasEditorDB())
                {
                    return false;
                }
                // The full column list is read into each model. The copy command is given only the
                // row identifier, the parent's plan and group fields and a new identifier.
                List<SqlColumn> _SelectColumns = new List<SqlColumn>(){ DataID.ProjectID, DataID.OID, DataID.PlanUUID, DataID.PlanID, 
                    DataID.GroupID, DataID.GroupUUID, DataID.ID, 
                    DataID.UnitID,DataID.UnitName
                    ,DataID.UnitCode, DataID.OrganizeCode, DataID.ShortName

                    ,DataID.ProvincialNo,DataID.ProjectNo,DataID.ProjectName

                    ,DataID.Industry,DataID.EngCategory,DataID.BuildCategory
                    ,DataID.Stage,DataID.NatureConstruction, DataID.SpecialtyType,DataID.BigClass,DataID.SmallClass,DataID.QualiCategory,DataID.QualificationRequirement

                    ,DataID.ContentOfProject,DataID.ProjectAddress,DataID.ContractAmount

                    ,DataID.SurveyDate,DataID.DecisionNo,DataID.CompletionDate,DataID.ExamPassDate,DataID.SubmissionDate

                    ,DataID.CorporationName,DataID.PersonName,DataID.RegistrationNumber,DataID.NonRegistrationNumber
                    ,DataID.RegistrationProvinces,DataID.NonRegistrationProvinces,DataID.ReviewConclude
                    ,DataID.Isindependent,DataID.ContactPerson,DataID.PhoneNumber

                    ,DataID.Tag , DataID.LastUpdateTime
                    ,DataID.LocalStatus,DataID.FromApp,DataID.MatchStatus
                    ,DataID.FailureReason,DataID.ExtendObj,DataID.SatisfySpecReq

                };

                GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey, aDBType);
                GroupCoordinateEditFactory _GroupCoordinate = new GroupCoordinateEditFactory(aKey, aDBType);
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                ExecuteInBatches(0, aDic.Select(group => group.Key).ToList(), (taskUuid) =>
                {
                    try
                    {
                        // The flag and cancel checks are made only inside the read loop here, so
                        // every callback still runs its query before it can stop.
                        List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                        SqlWhere _Where = Dal.GetWhereContain(ESqlConnectionSign.And, DataID.ProjectID, taskUuid);
                        _SqlWhere.Add(_Where);
                        using (DbCommand aReaderCmd = Dal.GetSelectCommand(_DBHelper.Conn, _SqlWhere, null, null, _SelectColumns.ToArray()))
                        {
                            using (DbDataReader _Reader = Dal.ExecuteReader(aReaderCmd))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }

                                        MSeniorCard _Model = new MSeniorCard();
                                        ReaderToModel(_Reader, _Model, _SelectColumns.ToArray());
                                        long _NewUuid = GuidFactory.GetGuid(aKey);
                                        // Each matching row is copied under aParent with a fresh
                                        // identifier and registered in the grid index and tree
                                        // status for aParent.
                                        DbCommand aCopyCmd = Dal.GetCopyCommand(_DBHelper.Conn, _Model.UUID, aParent.PlanUUID, aParent.PlanID, aParent.UUID, aParent.ID, _NewUuid);
                                        Dal.ExecuteNonQuery(aCopyCmd);
                                        _GridAgent.Add(EDataType.SeniorCard, aParent.UUID, _NewUuid);
                                        _TreeStatus.Add(EDataType.SeniorCard, aParent.UUID);
                                        // Only aParent.UUID is ever stored as a key. When no row
                                        // was copied, the dictionary stays empty and every pair is
                                        // refreshed after the commit.
                                        _ParentDic[aParent.UUID] = aParent.UUID;
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);

                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        AppService.GetInstance().Print.Error(ex);
                        _TaskResult = false;
                    }
                });
                _DBHelper.Commit();
                // Example: with parent P and aDic {P→X, Y→Z}, once any row has been copied, P→X is
                // skipped and only Y and Z are refreshed.
                foreach (KeyValuePair<long, long> item in aDic)
                {
                    //如果已经加过坐标，就不用再加坐标了
                    if (_ParentDic.ContainsKey(item.Key) || _ParentDic.ContainsKey(item.Value))
                    {
                        continue;
                    }
                    _GroupCoordinate.RefreshData(item.Key);
                    _GroupCoordinate.RefreshData(item.Value);
                }
                return _TaskResult;
            }
            finally
            {
                _DBHelper.Close();
            }
        }
        #endregion

        #region 执行数据传输
        /// <summary>
        /// 执行数据传输
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aSourceDBType"></param>
        /// <param name="aTargetDBType"></param>
        /// <param name="aDic"></param>
        /// <returns></returns>
        public bool NodeTrans(Editor.Domain.Common.DBKey aKey, Editor.Domain.Common.TaskCommand aComm, EDBType aSourceDBType, EDBType aTargetDBType, MGroup aParentGroup, IDictionary<long, long> aDic)
        {
            // Reads go through the source helper and inserts through the target helper. Both are
            // closed in the finally block.
            DBHelper _SourceDBHelper = new DBHelper(aKey, aSourceDBType);
            DBHelper _TargetDBHelper = new DBHelper(aKey, aTargetDBType);
            try
            {
                bool _TaskResult = true;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = aDic.Count;
                if (aComm != null)
                {
                    aComm.Start();
                }
                // Only a transfer from Source into Source is refused here. Any other pair passes
                // this check, including two equal types that are not Source.
                if (aSourceDBType == aTargetDBType && aSourceDBType == EDBType.Source)
                {
                    return false;
                }
                // The pending-update check uses the source database, while the editor database and
                // connection checks use the target.
                if (_SourceDBHelper.IsHasUpdateNode(aParentGroup.UUID))
                {
                    return false;
                }
                if (!_TargetDBHelper.HasEditorDB())
                {
                    return false;
                }
                var _Result = AppService.GetInstance().Factory.CreateConnection(aKey, aTargetDBType);
                if (!_Result.Success)
                {
                    return false;
                }
                // _ValidColumns and _Para are passed to UpdateTrackPara for every row. _Para is
                // read once for the target database, before the batches start.
                List<string> _ValidColumns = new List<string>() { DataID.ProvincialNo, DataID.ProjectNo, DataID.ProjectName,
                    DataID.ContractAmount,DataID.CompletionDate,DataID.CorporationName,
                    DataID.RegistrationNumber, DataID.RegistrationProvinces };
                string _Para = AppService.GetInstance().Cert.GetTrackParameter(aKey, aTargetDBType);
                GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
                ExecuteInBatches(0, aDic.Select(group => group.Key).ToList(), (taskUuid) =>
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
                        List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                        SqlWhere _Where = Dal.GetWhereContain(ESqlConnectionSign.And, DataID.ProjectID, taskUuid);
                        _SqlWhere.Add(_Where);
                        // A null column list selects every column, and ReaderToModel with null
                        // fills the model from all of them, so the insert carries the whole
                        // record.
                        using (DbCommand aReaderCmd = Dal.GetSelectCommand(_SourceDBHelper.Conn, _SqlWhere, null, null, null))
                        {
                            // One insert command is built per callback and bound again from the
                            // model for each row.
                            using (DbCommand aTargetCmd = Dal.GetInsertCommand(_TargetDBHelper.Conn))
                            {
                                using (DbDataReader _Reader = Dal.ExecuteReader(aReaderCmd))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            MSeniorCard _Model = new MSeniorCard();
                                            ReaderToModel(_Reader, _Model, null);
                                            // Plan and group fields are replaced with the parent
                                            // group's, so the inserted row belongs to aParentGroup
                                            // whatever group it came from. This method assigns no
                                            // new UUID.
                                            _Model.GroupID = aParentGroup.ID;
                                            _Model.GroupUUID = aParentGroup.UUID;
                                            _Model.PlanID = aParentGroup.PlanID;
                                            _Model.PlanUUID = aParentGroup.PlanUUID;
                                            string _OldStatus = _Model.LocalStatus;
                                            // Defaults are applied before validation, so the
                                            // validated values and the LocalStatus read below are
                                            // those left by SetAddDefault.
                                            SetAddDefault(aKey, _Model);
                                            // Only these four columns are validated, and their
                                            // names also decide which stored status entries get
                                            // replaced.
                                            List<string> _Cols = new List<string>() { DataID.BigClass, DataID.SpecialtyType,
                                                DataID.ProvincialNo,DataID.ProjectNo};
                                            List<ValidResult> _ValidResult = ToValid(aKey, _Model, _Cols, true);
                                            // Each validation error becomes a status entry holding
                                            // only the column name and the error code.
                                            List<LocalStatusModel> _LocalStatusList1 = new List<LocalStatusModel>();
                                            if (_ValidResult != null && _ValidResult.Count > 0)
                                            {
                                                foreach (ValidResult item in _ValidResult)
                                                {
                                                    LocalStatusModel _LocalStatusItem = new LocalStatusModel();
                                                    _LocalStatusItem.ColumnName = item.ColumnName;
                                                    _LocalStatusItem.ErrorCode = item.ErrorCode;
                                                    _LocalStatusList1.Add(_LocalStatusItem);
                                                }
                                            }
                                            // Stored entries for the four validated columns are
                                            // always dropped, new validation entries are appended
                                            // if there are any, and entries for other columns are
                                            // kept. Example: stored [ProjectNo:e1, ProjectName:e2]
                                            // with a new BigClass:e3 gives [ProjectName:e2,
                                            // BigClass:e3]; with no new errors it gives
                                            // [ProjectName:e2].
                                            List<LocalStatusModel> _LocalStatusList2 = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                            if (_LocalStatusList1 != null && _LocalStatusList1.Count > 0)
                                            {
                                                if (_LocalStatusList2 == null)
                                                {
                                                    _LocalStatusList2 = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    _LocalStatusList2.RemoveAll(e => _Cols.Contains(e.ColumnName));
                                                }
                                                _LocalStatusList2.AddRange(_LocalStatusList1);
                                            }
                                            else
                                            {
                                                if (_LocalStatusList2 != null)
                                                {
                                                    _LocalStatusList2.RemoveAll(e => _Cols.Contains(e.ColumnName));
                                                }
                                            }
                                            // A null or empty list is stored as an empty string
                                            // instead of serialised JSON.
                                            string _Status = "";
                                            if (_LocalStatusList2 == null || _LocalStatusList2.Count == 0)
                                            {
                                                _Status = "";
                                            }
                                            else
                                            {
                                                _Status = JsonHelper.SerializeObject(_LocalStatusList2);
                                            }
                                            _Model.LocalStatus = _Status;

                                            // Track parameters are applied after the status merge
                                            // and just before the row is bound for insertion.
                                            UpdateTrackPara(aKey, _Model, _ValidColumns, _Para);

                                            // Every model property is bound to the insert command
                                            // and the row is written to the target immediately,
                                            // one insert per source row.
                                            Dal.SetParameter(aTargetCmd, _Model);
                                            Dal.ExecuteNonQuery(aTargetCmd);
                                            // The grid index entry uses the model's UUID under the
                                            // parent group, matching the row just inserted.
                                            _GridAgent.Add(EDataType.SeniorCard, _Model.GroupUUID, _Model.UUID);
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        AppService.GetInstance().Print.Error(ex);
                        _TaskResult = false;
                    }
                });
                // Only the target helper is committed, since nothing in this method writes through
                // the source helper.
                _TargetDBHelper.Commit();
                // Coordinates are refreshed once, for the parent group in the target database,
                // instead of for each dictionary pair as in the add methods.
                GroupCoordinateEditFactory _GroupCoordinate = new GroupCoordinateEditFactory(aKey, aTargetDBType);
                _GroupCoordinate.RefreshData(aParentGroup.UUID);
                return _TaskResult;
            }
            finally
            {
                _SourceDBHelper.Close();
                _TargetDBHelper.Close();
            }
        }
        #endregion
    }

}
