using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;


using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.Config;
using log4net;


namespace Editor.BLL.EditorDB
{
    public partial class BPCShortSublinks
    {
        #region HadInsertPaste
        // HadInsertPaste and PasteGroupIndexesFromKey are written over another product's data layer: DBHelper.BatchExecute/
        // ExecuteReader, IPCShortSublinks.GetUpdateCommandBySelect/GetUpdateCommandByNameBySelect, DBKey.WorkpartIndex/
        // GoverLawType/GovDataVersion, an instance GuidFactory; the ParentPaste/ParentPaste_Copy_DiffKey below do this product's paste.
#if PCSHORTSUBLINKS_BATCH_EXECUTE

        /// <summary>
        /// 批量粘贴重复字段名
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool HadInsertPaste(TaskCommand aComm, DBKey aKey, List<long> aParentIndexs, CopyCutPasteModel aTargetInfo)
        {
            // Everything runs in one transaction on this key's connection; the grid index and tree
            // status factories are committed only after the database commit.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns = new SqlColumn[] { new SqlColumn { ColumnName = JW_PCShortSublinks.UUID, TableName = JW_PCShortSublinks.TableName }
            , new SqlColumn { ColumnName = JW_PCShortSublinks.Tag, TableName = JW_PCShortSublinks.TableName }
            , new SqlColumn { ColumnName = JW_PCShortSublinks.GroupUUID, TableName = JW_PCShortSublinks.TableName } };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                // Total work is targets times parent groups. For example, 40 targets pasted under
                // 3 groups gives 120.
                int _TaskTotalCount = aTargetInfo.Indexs.Count * aParentIndexs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                foreach (var parentindex in aParentIndexs)
                {
                    // Each parent group waits for all of its parallel batches to finish before the
                    // next group starts, so a cancel stops the paste at a group boundary as well
                    // as inside a batch.
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }
                    var _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, parentindex);
                    // Target UUIDs are split into chunks of EditorConfig.TaskCount and run up to
                    // eight at a time. For example, 250 targets with TaskCount 100 give three
                    // chunks of 100, 100 and 50.
                    var task = Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aTargetInfo.Indexs, EditorConfig.TaskCount), new ParallelOptions
                    {
                        MaxDegreeOfParallelism = 8
                    }, aTargets =>
                    {
                        // Every batch checks the shared flag and the cancel request at each step,
                        // so a cancel stops further commands and the final check below rolls back
                        // what has already run.
                        if (!_TaskResult || aComm.IsCancel)
                        {
                            return;
                        }
                        List<DbCommand> _UpdateGroupCommands = new List<DbCommand>();
                        DbCommand _SelectCommand = pcShortSublinksDal.GetSelectCommand(_DBHelper.Conn, pcShortSublinksDal.GetWhereEqual(ESqlConnectionSign.And, JW_PCShortSublinks.UUID, aTargets), null, null, _SelectColumns);

                        // The reader callback builds the group-update commands; they run only
                        // after the reader returns, so no write overlaps the open reader on the
                        // shared connection.
                        List<DbCommand> _ListCommand = _DBHelper.ExecuteReader(_SelectCommand,_DBHelper.Conn.ConnectionString, reader =>
                        {
                            #region 重复代码

                            int _counttimes = 0;
                            while (reader.Read())
                            {
                                if (aComm.IsCancel)
                                {
                                    break;
                                }
                                // The group UUID is read from each row, so the select must return
                                // that column; if it is not among the selected columns, the
                                // indexer throws and the catch below rolls back the whole paste.
                                long _uuid = Convert.ToInt64(reader[JW_PCShortSublinks.GroupUUID]);
                                // _ParentDic is shared by all parallel batches, so each group is
                                // queued for tree status and group update only once across the
                                // whole paste, not once per batch.
                                if (_ParentDic.ContainsKey(_uuid))
                                {
                                    continue;
                                }
                                _ParentDic[_uuid] = _uuid;
                                _TreeStatus.Add(EDataType.PCShortSublinks, _uuid);
                                // _counttimes is local to this reader callback, so at most one
                                // group-update command is produced per batch, and only when the
                                // batch holds a group not yet seen.
                                if (_counttimes == 0)
                                {
                                    _counttimes = 1;
                                    _UpdateGroupCommands.Add(pcShortSublinksDal.GetUpdateCommandByNameBySelect(_DBHelper.Conn.ConnectionString.Contains("; Password"), EDataType.Group, _SelectCommand.CommandText, _SelectCommand.Parameters, _ParentGroup, true, _ParentGroup.PlanUUID, _ParentGroup.PlanID));
                                }
                            }
                            return _UpdateGroupCommands;

                            #endregion
                        });

                        if (!_TaskResult || aComm.IsCancel)
                        {
                            return;
                        }

                        // The group update runs before the row update so each batch finishes its
                        // group changes before its own rows are rewritten under _ParentGroup.
                        _DBHelper.BatchExecute(_ListCommand);

                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                        List<DbCommand> _Commands = new List<DbCommand>();
                        // A password in the connection string selects the alternate form of the
                        // generated update SQL; this test must stay the same wherever these
                        // commands are built.
                        _Commands.Add(pcShortSublinksDal.GetUpdateCommandBySelect(_DBHelper.Conn.ConnectionString.Contains("; Password"), _SelectCommand.CommandText, aKey.WorkpartIndex, aKey.GoverLawType, aKey.GovDataVersion, aParentGroup: _ParentGroup));
                        _DBHelper.BatchExecute(_Commands);
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                    });
                }


                ///检查重复
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    // The database commit comes first; the grid index and tree status commits run
                    // only once the rows are stored, so in-memory state never points at rows that
                    // were rolled back.
                    _DBHelper.Commit();
                    _GridAgent.Commit();
                    _TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception rolls back the whole paste, so pasting under several groups
                // succeeds or fails as a single unit.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // The writer is released on every path, including the early return on cancel
                // before any work, so later edits to this key are never blocked.
                _DBHelper.ReleaseWriter();
            }
        }

#endif
        #endregion

        #region PasteGroupIndexesFromKey
#if PCSHORTSUBLINKS_BATCH_EXECUTE

        /// <summary>
        /// 批量粘贴重复字段名(拷贝不同Key)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool PasteGroupIndexesFromKey(TaskCommand aComm, DBKey aTargetKey, List<long> aParentIndexs, CopyCutPasteModel aTargetInfo)
        {
            // Only the target database holds a transaction; the source helper opens none and
            // only reads, so every write is inside the rollback below.
            DBHelper _TargetDBHelper = new DBHelper(aTargetKey);
            _TargetDBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aTargetKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aTargetKey);

            string _PCPara = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key, (int)ETagType.PC);
            string _MPara = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key, (int)ETagType.M);
            List<string> _ValidColumns = new List<string>() {
                JW_PCShortSublinks.LinkTelSide,
                JW_PCShortSublinks.LineLevel,
                JW_PCShortSublinks.AdjoinInfo,
                JW_PCShortSublinks.ConnectionTime,
                JW_PCShortSublinks.TaskCode,
                JW_PCShortSublinks.AdjustmentFlag,
                JW_PCShortSublinks.Builder,
                JW_PCShortSublinks.TaskCode,
                JW_PCShortSublinks.TaskCodeNo,
                JW_PCShortSublinks.TaskCodeNoExtend,
            };
            DBHelper _SourceDBHelper = new DBHelper(aTargetInfo.Key);

            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                int _TaskTotalCount = aTargetInfo.Indexs.Count * aParentIndexs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                foreach (var parentindex in aParentIndexs)
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }
                    var _ParentGroup = BGroup.GetByIndex(_TargetDBHelper.Conn, parentindex);

                    var task = Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aTargetInfo.Indexs, EditorConfig.TaskCount), new ParallelOptions
                    {
                        MaxDegreeOfParallelism = 8
                    }, aTargets =>
                    {
                        if (!_TaskResult || aComm.IsCancel)
                        {
                            return;
                        }
                        #region 重复代码
                        GuidFactory _GuidAgent = new GuidFactory(aTargetKey);
                        List<DbCommand> _InsertCommands = new List<DbCommand>();
                        List<DbDataReader> _SourceDataReaders = new List<DbDataReader>();
                        DbCommand _SelectCommand = pcShortSublinksDal.GetSelectCommand(_SourceDBHelper.Conn, pcShortSublinksDal.GetWhereEqual(ESqlConnectionSign.And, JW_PCShortSublinks.UUID, aTargets), null, null);

                        // The source reader is opened on a worker task but waited on at once, so
                        // each batch still reads its source rows one after another.
                        var task1 = Task.Factory.StartNew(() =>
                            _SourceDataReaders.Add(pcShortSublinksDal.ExecuteReader(_SelectCommand)));
                        task1.Wait();
                        foreach (var reader in _SourceDataReaders)
                        {
                            if (null == reader || reader.IsClosed)
                            {
                                continue;
                            }
                            while (reader.Read())
                            {
                                if (aComm.IsCancel)
                                {
                                    break;
                                }
                                // _counttimes is reset on every row here, so one group-update
                                // command is added for each source row read.
                                int _counttimes = 0;
                                long _uuid = Convert.ToInt64(reader[JW_PCShortSublinks.GroupUUID]);
                                if (_counttimes == 0)
                                {
                                    _counttimes = 1;
                                    _InsertCommands.Add(pcShortSublinksDal.GetUpdateCommandByNameBySelect(_TargetDBHelper.Conn.ConnectionString.Contains("; Password"), EDataType.Group, _SelectCommand.CommandText, _SelectCommand.Parameters, _ParentGroup, true, _ParentGroup.PlanUUID, _ParentGroup.PlanID));
                                }
                            }
                            reader.Close();
                        }

                        if (!_TaskResult || aComm.IsCancel)
                        {
                            return;
                        }

                        _TargetDBHelper.BatchExecute(_InsertCommands);

                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                        List<DbCommand> _Commands = new List<DbCommand>();
                        _Commands.Add(pcShortSublinksDal.GetUpdateCommandBySelect(_TargetDBHelper.Conn.ConnectionString.Contains("; Password"), _SelectCommand.CommandText, aTargetKey.WorkpartIndex, aTargetKey.GoverLawType, aTargetKey.GovDataVersion, aParentGroup: _ParentGroup));
                        _TargetDBHelper.BatchExecute(_Commands);
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                        #endregion
                    });
                    // Tree status and the duplicate-check set are recorded per target parent
                    // group, once its batches finish, not per row as in the same-key paste.
                    _TreeStatus.Add(EDataType.PCShortSublinks, _ParentGroup.UUID);
                    _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                }

                ///检查重复
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_TargetDBHelper.Conn, _ParentDic.Keys.ToList());
                }

                // On cancel the target transaction is rolled back, which undoes every update of
                // this paste.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _TargetDBHelper.Rollback();
                    return false;
                }
                else
                {
                    _TargetDBHelper.Commit();
                    _GridAgent.Commit();
                    _TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                _TargetDBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _TargetDBHelper.ReleaseWriter();
            }
        }
#endif
        #endregion

        #region ParentPaste

        /// <summary>
        /// 批量粘贴
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, CopyCutPasteType aEditType, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            // This runs inside a transaction owned by the caller; it never commits or rolls back,
            // and false tells the caller to roll back.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                switch (aEditType)
                {
                    case CopyCutPasteType.Copy:
                        return CopyParentRows(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    case CopyCutPasteType.Cut:
                        return CutParentRows(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        #region CutParentRows
        /// <summary>
        /// 批量粘贴(剪切)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CutParentRows(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _Columns = new SqlColumn[] { new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, TableName = JW_PCShortSublinks.TableName },new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.GroupUUID, TableName = JW_PCShortSublinks.TableName },new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.PlanUUID, TableName = JW_PCShortSublinks.TableName }
                    ,new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.PlanID, TableName = JW_PCShortSublinks.TableName },new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.GroupID, TableName = JW_PCShortSublinks.TableName },new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Tag, TableName = JW_PCShortSublinks.TableName } };
                string[] _SourceColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Tag, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.LocalStatus };

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                //查询数据
                List<SqlWhere> _Where = new List<SqlWhere>();
                SqlWhere _SqlWhereGroupUUID = pcShortSublinksDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.GroupUUID, aOldGroupUUID);
                _Where.Add(_SqlWhereGroupUUID);
                // The update and delete commands are prepared once and reused for each row, with
                // only the parameters changed.
                using (DbCommand _SelectCommand = pcShortSublinksDal.GetSelectCommand(aConn, _Where, null, null, _Columns))
                using (DbCommand _UpdateCommandPC = pcShortSublinksDal.GetUpdateCommand(aConn, 0, _SourceColumns))//修改
                using (DbCommand _DeleteCommand = pcShortSublinksDal.GetDeleteCommand(aConn, 0))//删除
                using (DbDataReader reader = pcShortSublinksDal.ExecuteReader(_SelectCommand))
                {
                    if (null != reader)
                    {
                        while (reader.Read())
                        {
                            if (aComm.IsCancel)
                            {
                                return false;
                            }
                            MPCShortSublinks _modelPC = new MPCShortSublinks();

                            ReaderToModel(reader, _modelPC, _Columns);
                            //复制
                            long _newpcuuid = GuidFactory.GetGuid(aKey);
                            // The copy is made on the database side from the source row UUID, with
                            // new plan and group keys and a fresh UUID, so only the key columns
                            // need to be read here.
                            DbCommand _CopyCommand = pcShortSublinksDal.GetCopyCommand(aConn, _modelPC.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, _newpcuuid);
                            pcShortSublinksDal.ExecuteNonQuery(_CopyCommand);
                            aGridAgent.Add(EDataType.PCShortSublinks, aNewGroupUUID, _newpcuuid);
                            aTreeStatus.Add(EDataType.PCShortSublinks, aNewGroupUUID);
                            _ParentDic[aNewGroupUUID] = aNewGroupUUID;
                            // Rows tagged Add are removed from the grid index as well as the
                            // table; rows tagged Delete stay in the table and keep their index
                            // entry.
                            if (_modelPC.Tag == ETagType.Add)
                            {
                                //删除
                                aGridAgent.Delete(EDataType.PCShortSublinks, _modelPC.UUID);
                                pcShortSublinksDal.SetParameter(_DeleteCommand, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, _modelPC.UUID);
                                pcShortSublinksDal.ExecuteNonQuery(_DeleteCommand);
                            }
                            else
                            {
                                //修改
                                _modelPC.Tag = ETagType.Delete;
                                _modelPC.LastUpdateTime = DateTime.Now;
                                pcShortSublinksDal.SetParameter(_UpdateCommandPC, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, _modelPC.UUID);
                                pcShortSublinksDal.SetParameter(_UpdateCommandPC, _modelPC, _SourceColumns);
                                pcShortSublinksDal.ExecuteNonQuery(_UpdateCommandPC);
                            }
                            // Both the old and the new group are marked, so the duplicate check
                            // and tree refresh cover the group losing rows and the group gaining
                            // them.
                            aTreeStatus.Add(EDataType.PCShortSublinks, _modelPC.GroupUUID);
                            _ParentDic[_modelPC.GroupUUID] = _modelPC.GroupUUID;
                        }
                    }
                }
                // A cancel after the loop skips the duplicate check; the caller must roll back
                // rows already copied.
                if (aComm.IsCancel)
                {
                    return false;
                }
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        #endregion

        #region CopyParentRows
        /// <summary>
        /// 批量粘贴（复制）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CopyParentRows(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _Columns = new SqlColumn[] { new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, TableName = JW_PCShortSublinks.TableName } };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                //查询数据
                List<SqlWhere> _Where = new List<SqlWhere>();
                SqlWhere _SqlWhereGroupUUID = pcShortSublinksDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.GroupUUID, aOldGroupUUID);
                _Where.Add(_SqlWhereGroupUUID);
                using (DbCommand _SelectCommand = pcShortSublinksDal.GetSelectCommand(aConn, _Where, null, null, _Columns))
                using (DbDataReader reader = pcShortSublinksDal.ExecuteReader(_SelectCommand))
                {
                    if (null != reader)
                    {
                        while (reader.Read())
                        {
                            if (aComm.IsCancel)
                            {
                                return false;
                            }
                            MPCShortSublinks _modelPC = new MPCShortSublinks();

                            ReaderToModel(reader, _modelPC, _Columns);
                            //复制
                            long _newpcuuid = GuidFactory.GetGuid(aKey);
                            DbCommand _CopyCommand = pcShortSublinksDal.GetCopyCommand(aConn, _modelPC.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, _newpcuuid);
                            pcShortSublinksDal.ExecuteNonQuery(_CopyCommand);
                            aGridAgent.Add(EDataType.PCShortSublinks, aNewGroupUUID, _newpcuuid);
                            aTreeStatus.Add(EDataType.PCShortSublinks, aNewGroupUUID);
                            _ParentDic[aNewGroupUUID] = aNewGroupUUID;
                        }
                    }
                }
                if (aComm.IsCancel)
                {
                    return false;
                }
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion

        #endregion

        #region ParentPaste_Copy_DiffKey

        /// <summary>
        /// 批量粘贴(拷贝不同Key)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste_Copy_DiffKey(TaskCommand aComm, DBKey aTargetKey, DBKey aSourceKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                string _PCPara = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key, 1);
                string _MPara = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key, 2);
                List<string> _ValidColumns = new List<string>() {
                    Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url1,
                Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url2,
                Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url3,
                Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url4,
                Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url5,
                Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url6,
                Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url7,
                Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url8,
                Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url9,
                Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url10,
                };


                DBHelper _SourceDBHelper = new DBHelper(aSourceKey);
                DBHelper _TargetDBHelper = new DBHelper(aTargetKey);
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                DbCommand _InsertCommand = pcShortSublinksDal.GetInsertCommand(_TargetDBHelper.Conn);
                //查询数据
                List<SqlWhere> _Where = new List<SqlWhere>();
                SqlWhere _SqlWhereGroupUUID = pcShortSublinksDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.GroupUUID, aOldGroupUUID);
                _Where.Add(_SqlWhereGroupUUID);
                using (DbCommand _SelectCommand = pcShortSublinksDal.GetSelectCommand(_SourceDBHelper.Conn, _Where, null, null))
                using (DbDataReader reader = pcShortSublinksDal.ExecuteReader(_SelectCommand))
                {
                    if (null != reader)
                    {
                        while (reader.Read())
                        {
                            if (aComm.IsCancel)
                            {
                                return false;
                            }
                            MPCShortSublinks _modelPC = new MPCShortSublinks();
                            ReaderToModel(reader, _modelPC);
                            _modelPC.GroupID = aNewGroupID;
                            _modelPC.GroupUUID = aNewGroupUUID;
                            _modelPC.PlanID = aNewPlanID;
                            _modelPC.PlanUUID = aNewPlanUUID;

                            // Defaults are applied after the new keys are set, so the defaults
                            // cannot overwrite the new group and plan.
                            SetAddDefault(aTargetKey, _modelPC);

                            //验证列表
                            List<string> _Cols = new List<string>() {
                        Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url1,
                Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url2,
                Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url3,
                Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url4,
                Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url5,
                Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url6,
                Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url7,
                Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url8,
                Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url9,
                Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Url10,
                };

                            // Validation runs against the target key, because the source row's
                            // stored status may not apply in the target database.
                            List<ValidResult> _ValidResultList = ToValid(aTargetKey, _modelPC);

                            List<LocalStatusModel> _LocalStatusModelList = new List<LocalStatusModel>();
                            if (null != _ValidResultList && _ValidResultList.Count > 0)
                            {
                                foreach (ValidResult _result in _ValidResultList)
                                {
                                    LocalStatusModel _localstatusmodel = new LocalStatusModel();
                                    _localstatusmodel.ColumnName = _result.ColumnName;
                                    _localstatusmodel.ErrorCode = _result.ErrorCode;
                                    _LocalStatusModelList.Add(_localstatusmodel);
                                }
                            }

                            List<LocalStatusModel> _OldLocalStatusModelList = JsonHelper.Deserialize<List<LocalStatusModel>>(_modelPC.LocalStatus);
                            if (null != _LocalStatusModelList && _LocalStatusModelList.Count > 0)
                            {
                                if (null == _OldLocalStatusModelList)
                                {
                                    _OldLocalStatusModelList = new List<LocalStatusModel>();
                                }
                                else
                                {
                                    // Old errors for the revalidated columns are dropped before
                                    // the new results are added, so each column keeps only its
                                    // current errors; errors on other columns are left in place.
                                    _OldLocalStatusModelList.RemoveAll(m => _Cols.Contains(m.ColumnName));
                                }
                                _OldLocalStatusModelList.AddRange(_LocalStatusModelList);
                            }
                            else if (null != _OldLocalStatusModelList)
                            {
                                // With no new errors, stale errors on the revalidated columns are
                                // cleared and errors on other columns are kept.
                                _OldLocalStatusModelList.RemoveAll(m => _Cols.Contains(m.ColumnName));
                            }

                            // An empty status list is stored as an empty string, not as an empty
                            // JSON array.
                            if (null == _OldLocalStatusModelList || _OldLocalStatusModelList.Count == 0)
                            {
                                _modelPC.LocalStatus = "";
                            }
                            else
                            {
                                _modelPC.LocalStatus = JsonHelper.SerializeObject(_OldLocalStatusModelList);
                            }




                            //修改质量问题SQL
                            UpdateTrackPara(aTargetKey, _modelPC, _ValidColumns , _PCPara , _MPara);


                //插入
                pcShortSublinksDal.SetParameter(_InsertCommand, _modelPC);
                            pcShortSublinksDal.ExecuteNonQuery(_InsertCommand);

                            // The grid index and tree status are updated only in memory; the
                            // caller's commit decides whether they are kept.
                            aGridAgent.Add(EDataType.PCShortSublinks, aNewGroupUUID, _modelPC.UUID);
                            aTreeStatus.Add(EDataType.PCShortSublinks, aNewGroupUUID);

                            _ParentDic[aNewGroupUUID] = aNewGroupUUID;

                        }
                    }
                }
                if (aComm.IsCancel)
                {
                    return false;
                }
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_TargetDBHelper.Conn, _ParentDic.Keys.ToList());
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        #endregion

    }
}
