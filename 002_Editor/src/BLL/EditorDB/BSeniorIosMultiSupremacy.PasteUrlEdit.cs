namespace Editor.BLL.EditorDB
{
    using Editor.BLL.Factory;
    using Editor.DalInterface.EditorDB;
    using Editor.Domain.Common;
    using Editor.Domain.CommEnum;
    using Editor.Domain.Config;
    using Editor.Domain.EditorDB;
    using Editor.Domain.Error;
    using Editor.Domain.SQL.Enum;
    using Editor.Domain.SQL.Model;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;

    public partial class BSeniorIosMultiSupremacy
    {
#if IOSMULTISUPREMACY_GROUP_PATH // ParentPasteToGroups: the target group's Complete (progress) and Path (written to the rows' path column), which no group model or table holds; nothing calls it
        /// <summary>
        /// 父表数据的父子级复制
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParentPasteToGroups(TaskCommand aComm, DBKey aKey, List<long> aSelectGroupUUIDList, CopyCutPasteModel aData)
        {
            DBHelper b_SourceDBHelper = new DBHelper(aData.Key);
            DBHelper dBHelper = new DBHelper(aKey);
            // The transaction starts before the try block, so ReleaseWriter in finally runs only
            // once a transaction has been opened.
            dBHelper.BeginTransaction();
            GridIndexFactory agent = new GridIndexFactory(aKey);
            TreeEditStatusFactory treeEditStatusFactory = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                ConcurrentDictionary<long, long> concurrentDictionary = new ConcurrentDictionary<long, long>();
                // Progress denominator: each source index is visited once per selected group, so 3
                // indexes pasted into 4 groups gives 12 steps.
                int num_TaskTotalCount = aData.Indexs.Count * aSelectGroupUUIDList.Count;
                int num_TaskCurrentCount = 0;
                // Shared stop flag read by every worker. Nothing in this method sets it to false,
                // so the loops stop early only through aComm.IsCancel.
                bool flag = true;
                using (List<long>.Enumerator enumerator = aSelectGroupUUIDList.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        long groupUUID = enumerator.Current;
                        // Checked before each group so that a cancel stops the next group from
                        // starting; rows already written stay pending until the rollback below.
                        if (!flag || aComm.IsCancel)
                        {
                            break;
                        }
                        MGroup b_ParentGroup = BGroup.GetByIndex(dBHelper.Conn, groupUUID, new SqlColumn[0]);
                        // The source indexes are split into chunks of EditorConfig.TaskCount, and
                        // at most 8 chunks run at once, all on the same connection and
                        // transaction.
                        Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions
                        {
                            MaxDegreeOfParallelism = 8
                        }, delegate (List<long> a)
                        {
                            // Each chunk checks for cancel before it builds its own update
                            // command, so a cancelled run skips the setup work.
                            if (!flag || aComm.IsCancel)
                            {
                                return;
                            }
                            // One update command per chunk; it is reused for every row that chunk
                            // handles by resetting its parameters.
                            DbCommand updateCommand = _Dal.GetUpdateCommand(dBHelper.Conn, 0L);
                            foreach (long current in a)
                            {
                                if (!flag || aComm.IsCancel)
                                {
                                    return;
                                }
                                // Only these six columns are read from the source database; they
                                // are enough to find the group's rows and to set the Tag and time
                                // columns on update.
                                SqlColumn[] orgColumn = new SqlColumn[]
                            {
                            new SqlColumn
                            {
                                ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344),
                                TableName = JW_SeniorIosMultiSupremacy.TableName
                            },
                            new SqlColumn
                            {
                                ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122762),
                                TableName = JW_SeniorIosMultiSupremacy.TableName
                            },
                            new SqlColumn
                            {
                                ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928),
                                TableName = JW_SeniorIosMultiSupremacy.TableName
                            },
                            new SqlColumn
                            {
                                ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782),
                                TableName = JW_SeniorIosMultiSupremacy.TableName
                            },
                            new SqlColumn
                            {
                                ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910),
                                TableName = JW_SeniorIosMultiSupremacy.TableName
                            },
                            new SqlColumn
                            {
                                ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804),
                                TableName = JW_SeniorIosMultiSupremacy.TableName
                            }
                                };
                                List<SqlWhere> list = new List<SqlWhere>();
                                // A source row whose group key equals the current index is found
                                // by this filter, so each entry in aData.Indexs is a group key,
                                // not a record key.
                                SqlWhere whereEqual = _Dal.GetWhereEqual(ESqlConnectionSign.OR, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782), current);
                                list.Add(whereEqual);
                                DbCommand selectCommand = _Dal.GetSelectCommand(b_SourceDBHelper.Conn, list, null, null, orgColumn);
                                using (DbDataReader dbDataReader = _Dal.ExecuteReader(selectCommand))
                                {
                                    if (dbDataReader != null)
                                    {
                                        // The stop flag and cancel are checked on every row, so a
                                        // cancel in the middle of a group ends the reading loop
                                        // without throwing.
                                        while (dbDataReader.Read() && flag && !aComm.IsCancel)
                                        {
                                            // The counter is shared by all workers without
                                            // locking, so the percentage in Complete is only
                                            // approximate when chunks run in parallel. Example: 6
                                            // steps of 12 give 50.
                                            num_TaskCurrentCount++;
                                            b_ParentGroup.Complete = num_TaskCurrentCount * 100 / num_TaskTotalCount;
                                            MSeniorIosMultiSupremacy mSeniorIosMultiSupremacy = new MSeniorIosMultiSupremacy();
                                            BSeniorIosMultiSupremacy.ReaderToModel(dbDataReader, mSeniorIosMultiSupremacy, orgColumn);
                                            string[] colList = new string[]
                                            {
                                                lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804),
                                                lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762)
                                            };
                                            List<SqlWhere> list2 = new List<SqlWhere>();
                                            // This looks up the rows in the target database that
                                            // share the source row's group key, and each match is
                                            // copied under the selected group.
                                            SqlWhere whereEqual2 = _Dal.GetWhereEqual(ESqlConnectionSign.OR, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782), mSeniorIosMultiSupremacy.GroupUUID);
                                            list2.Add(whereEqual2);
                                            DbCommand selectCommand2 = _Dal.GetSelectCommand(dBHelper.Conn, list2, null, null, new SqlColumn[0]);
                                            using (DbDataReader dbDataReader2 = _Dal.ExecuteReader(selectCommand2))
                                            {
                                                if (dbDataReader2 != null)
                                                {
                                                    while (dbDataReader2.Read() && flag && !aComm.IsCancel)
                                                    {
                                                        MSeniorIosMultiSupremacy model = new MSeniorIosMultiSupremacy();
                                                        BSeniorIosMultiSupremacy.ReaderToModel(dbDataReader2, model, null);
                                                        // Each copy gets a fresh id from aKey's generator,
                                                        // so a record copied twice never shares its key.
                                                        long guid = GuidFactory.GetGuid(aKey);
                                                        DbCommand copyCommand = _Dal.GetCopyCommand(dBHelper.Conn, mSeniorIosMultiSupremacy.UUID, ((JW_SeniorIosMultiSupremacy)model).UUID, ((JW_SeniorIosMultiSupremacy)model).GroupUUID, ((JW_SeniorIosMultiSupremacy)model).GroupID, ((JW_SeniorIosMultiSupremacy)model).PlanUUID, guid);
                                                        _Dal.ExecuteNonQuery(copyCommand);
                                                        agent.Add(EDataType.SeniorIosMultiSupremacy, ((JW_SeniorIosMultiSupremacy)model).GroupUUID, guid);
                                                        treeEditStatusFactory.Add(EDataType.SeniorIosMultiSupremacy, ((JW_SeniorIosMultiSupremacy)model).GroupUUID);
                                                        // The key set collects every touched group exactly
                                                        // once; the values are not used.
                                                        concurrentDictionary[((JW_SeniorIosMultiSupremacy)model).GroupUUID] = ((JW_SeniorIosMultiSupremacy)model).GroupUUID;
                                                        // A row that was only added locally and never
                                                        // committed elsewhere has its grid entry removed,
                                                        // and its group path and plan are rewritten from the
                                                        // target group instead of being marked deleted.
                                                        if (((JW_SeniorIosMultiSupremacy)model).Tag == ETagType.Add)
                                                        {
                                                            agent.Delete(EDataType.SeniorIosMultiSupremacy, ((JW_SeniorIosMultiSupremacy)model).UUID);
                                                            _Dal.SetParameter(updateCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), ((JW_SeniorIosMultiSupremacy)model).UUID);
                                                            _Dal.SetParameter(updateCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928), b_ParentGroup.Path);
                                                            _Dal.SetParameter(updateCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122762), b_ParentGroup.PlanUUID);
                                                            _Dal.ExecuteNonQuery(updateCommand);
                                                            // Skips the delete marking below, which applies only
                                                            // to rows that already existed.
                                                            continue;
                                                        }
                                                        ((JW_SeniorIosMultiSupremacy)model).Tag = ETagType.Delete;
                                                        ((JW_SeniorIosMultiSupremacy)model).LastUpdateTime = DateTime.Now;
                                                        _Dal.SetParameter(updateCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), ((JW_SeniorIosMultiSupremacy)model).UUID);
                                                        _Dal.SetParameter(updateCommand, model, colList);
                                                        _Dal.ExecuteNonQuery(updateCommand);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        });
                        // The target group is marked as changed even when no rows were pasted into
                        // it.
                        treeEditStatusFactory.Add(EDataType.SeniorIosMultiSupremacy, ((JW_Group)b_ParentGroup).UUID);
                        concurrentDictionary[((JW_Group)b_ParentGroup).UUID] = ((JW_Group)b_ParentGroup).UUID;
                    }
                }
                // A duplicate check over all touched groups runs only when
                // EditorConfig.IgnoreRepeatCheck is 0, and it runs before the commit so its writes
                // are part of the same transaction.
                if (EditorConfig.IgnoreRepeatCheck == 0 && concurrentDictionary.Count > 0)
                {
                    BSeniorIosMultiSupremacy.RepeatValid(dBHelper.Conn, concurrentDictionary.Keys.ToList());
                }
                // A cancel that arrives during the duplicate check still discards everything.
                if (aComm.IsCancel || !flag)
                {
                    dBHelper.Rollback();
                    return false;
                }
                // The database commits first; the grid index and tree status commit only after
                // that, so they never record rows that were rolled back.
                dBHelper.Commit();
                agent.Commit();
                treeEditStatusFactory.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception rolls back all groups. The index and status factories are not
                // committed, so their pending changes are dropped as well.
                dBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // The writer is released whether the run committed, rolled back or threw.
                dBHelper.ReleaseWriter();
            }
        }

#endif

        /// <summary>
        /// Copies or cuts every record of aOldGroupUUID into the new group on the caller's
        /// connection. The caller owns the transaction and commits aGridAgent and aTreeStatus. Any
        /// other edit type does nothing and returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, CopyCutPasteType aEditType, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                switch (aEditType)
                {
                    case CopyCutPasteType.Copy:
                        return ParentPaste_Copy(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    case CopyCutPasteType.Cut:
                        return ParentPaste_Cut(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Cut: each row is copied under the new group, then the original is removed. A row tagged
        /// Add is deleted outright, and any other row is soft-deleted with Tag set to Delete. Both
        /// the old group and the new group are recorded as changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParentPaste_Cut(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] orgColumn = new SqlColumn[]
                {
                    new SqlColumn
                    {
                        ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344),
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    },
                    new SqlColumn
                    {
                        ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122762),
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    },
                    new SqlColumn
                    {
                        ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928),
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    },
                    new SqlColumn
                    {
                        ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782),
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    },
                    new SqlColumn
                    {
                        ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910),
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    },
                    new SqlColumn
                    {
                        ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804),
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    }
                };
                string[] colList = new string[]
                {
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804),
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762)
                };
                ConcurrentDictionary<long, long> concurrentDictionary = new ConcurrentDictionary<long, long>();
                List<SqlWhere> list = new List<SqlWhere>();
                SqlWhere whereEqual = _Dal.GetWhereEqual(ESqlConnectionSign.OR, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782), aOldGroupUUID);
                list.Add(whereEqual);
                using (DbCommand selectCommand = _Dal.GetSelectCommand(aConn, list, null, null, orgColumn))
                {
                    using (DbCommand updateCommand = _Dal.GetUpdateCommand(aConn, 0L, colList))
                    {
                        using (DbCommand deleteCommand = _Dal.GetDeleteCommand(aConn, 0L))
                        {
                            using (DbDataReader dbDataReader = _Dal.ExecuteReader(selectCommand))
                            {
                                if (dbDataReader != null)
                                {
                                    while (dbDataReader.Read())
                                    {
                                        if (aComm.IsCancel)
                                        {
                                            // Returns from inside the using blocks; the caller's
                                            // transaction still holds the rows copied so far, so
                                            // the caller has to roll back.
                                            return false;
                                        }
                                        MSeniorIosMultiSupremacy mSeniorIosMultiSupremacy = new MSeniorIosMultiSupremacy();
                                        ReaderToModel(dbDataReader, mSeniorIosMultiSupremacy, orgColumn);
                                        long guid = GuidFactory.GetGuid(aKey);
                                        // The new copy takes plan and group keys from the
                                        // arguments and uses a fresh id.
                                        DbCommand copyCommand = _Dal.GetCopyCommand(aConn, ((JW_SeniorIosMultiSupremacy)mSeniorIosMultiSupremacy).UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, guid);
                                        _Dal.ExecuteNonQuery(copyCommand);
                                        aGridAgent.Add(EDataType.SeniorIosMultiSupremacy, aNewGroupUUID, guid);
                                        aTreeStatus.Add(EDataType.SeniorIosMultiSupremacy, aNewGroupUUID);
                                        concurrentDictionary[aNewGroupUUID] = aNewGroupUUID;
                                        // Add-tagged rows exist only locally, so they are
                                        // hard-deleted and their grid entry is dropped instead of
                                        // being kept as a delete marker.
                                        if (((JW_SeniorIosMultiSupremacy)mSeniorIosMultiSupremacy).Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.SeniorIosMultiSupremacy, ((JW_SeniorIosMultiSupremacy)mSeniorIosMultiSupremacy).UUID);
                                            _Dal.SetParameter(deleteCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), ((JW_SeniorIosMultiSupremacy)mSeniorIosMultiSupremacy).UUID);
                                            _Dal.ExecuteNonQuery(deleteCommand);
                                        }
                                        else
                                        {
                                            ((JW_SeniorIosMultiSupremacy)mSeniorIosMultiSupremacy).Tag = ETagType.Delete;
                                            ((JW_SeniorIosMultiSupremacy)mSeniorIosMultiSupremacy).LastUpdateTime = DateTime.Now;
                                            _Dal.SetParameter(updateCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), ((JW_SeniorIosMultiSupremacy)mSeniorIosMultiSupremacy).UUID);
                                            _Dal.SetParameter(updateCommand, mSeniorIosMultiSupremacy, colList);
                                            _Dal.ExecuteNonQuery(updateCommand);
                                        }
                                        aTreeStatus.Add(EDataType.SeniorIosMultiSupremacy, ((JW_SeniorIosMultiSupremacy)mSeniorIosMultiSupremacy).GroupUUID);
                                        // The source group is added to the duplicate-check set as
                                        // well, because its remaining rows changed.
                                        concurrentDictionary[((JW_SeniorIosMultiSupremacy)mSeniorIosMultiSupremacy).GroupUUID] = ((JW_SeniorIosMultiSupremacy)mSeniorIosMultiSupremacy).GroupUUID;
                                    }
                                }
                            }
                        }
                    }
                }
                if (aComm.IsCancel)
                {
                    return false;
                }
                if (EditorConfig.IgnoreRepeatCheck == 0 && concurrentDictionary.Count > 0)
                {
                    BSeniorIosMultiSupremacy.RepeatValid(aConn, concurrentDictionary.Keys.ToList());
                }
                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Copy within one database: only the key column is read, since the copy command duplicates
        /// the row server-side under the new plan and group with a fresh id. The source rows are
        /// left as they are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParentPaste_Copy(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] orgColumn = new SqlColumn[]
                {
                    new SqlColumn
                    {
                        ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344),
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    }
                };
                ConcurrentDictionary<long, long> concurrentDictionary = new ConcurrentDictionary<long, long>();
                List<SqlWhere> list = new List<SqlWhere>();
                SqlWhere whereEqual = _Dal.GetWhereEqual(ESqlConnectionSign.OR, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782), aOldGroupUUID);
                list.Add(whereEqual);
                using (DbCommand selectCommand = _Dal.GetSelectCommand(aConn, list, null, null, orgColumn))
                {
                    using (DbDataReader dbDataReader = _Dal.ExecuteReader(selectCommand))
                    {
                        if (dbDataReader != null)
                        {
                            while (dbDataReader.Read())
                            {
                                if (aComm.IsCancel)
                                {
                                    return false;
                                }
                                MSeniorIosMultiSupremacy mSeniorIosMultiSupremacy = new MSeniorIosMultiSupremacy();
                                ReaderToModel(dbDataReader, mSeniorIosMultiSupremacy, orgColumn);
                                long guid = GuidFactory.GetGuid(aKey);
                                DbCommand copyCommand = _Dal.GetCopyCommand(aConn, ((JW_SeniorIosMultiSupremacy)mSeniorIosMultiSupremacy).UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, guid);
                                _Dal.ExecuteNonQuery(copyCommand);
                                aGridAgent.Add(EDataType.SeniorIosMultiSupremacy, aNewGroupUUID, guid);
                                aTreeStatus.Add(EDataType.SeniorIosMultiSupremacy, aNewGroupUUID);
                                concurrentDictionary[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }
                if (aComm.IsCancel)
                {
                    return false;
                }
                if (EditorConfig.IgnoreRepeatCheck == 0 && concurrentDictionary.Count > 0)
                {
                    BSeniorIosMultiSupremacy.RepeatValid(aConn, concurrentDictionary.Keys.ToList());
                }
                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Copy between databases: full rows are read from aSourceKey and inserted into aTargetKey
        /// with the UUID from the source. The target rows get the new plan and group keys, defaults
        /// for the target and freshly validated LocalStatus entries.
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
                DBHelper dBHelper = new DBHelper(aSourceKey);
                DBHelper dBHelper2 = new DBHelper(aTargetKey);
                ConcurrentDictionary<long, long> concurrentDictionary = new ConcurrentDictionary<long, long>();
                // The insert command runs on the target connection, and only the caller's
                // transaction covers it, if there is one.
                DbCommand insertCommand = _Dal.GetInsertCommand(dBHelper2.Conn);
                List<SqlWhere> list = new List<SqlWhere>();
                SqlWhere whereEqual = _Dal.GetWhereEqual(ESqlConnectionSign.OR, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782), aOldGroupUUID);
                list.Add(whereEqual);
                using (DbCommand selectCommand = _Dal.GetSelectCommand(dBHelper.Conn, list, null, null, new SqlColumn[0]))
                {
                    using (DbDataReader dbDataReader = _Dal.ExecuteReader(selectCommand))
                    {
                        if (dbDataReader != null)
                        {
                            while (dbDataReader.Read())
                            {
                                if (aComm.IsCancel)
                                {
                                    return false;
                                }
                                MSeniorIosMultiSupremacy mSeniorIosMultiSupremacy = new MSeniorIosMultiSupremacy();
                                ReaderToModel(dbDataReader, mSeniorIosMultiSupremacy, null);
                                ((JW_SeniorIosMultiSupremacy)mSeniorIosMultiSupremacy).GroupID = aNewGroupID;
                                ((JW_SeniorIosMultiSupremacy)mSeniorIosMultiSupremacy).GroupUUID = aNewGroupUUID;
                                ((JW_SeniorIosMultiSupremacy)mSeniorIosMultiSupremacy).PlanID = aNewPlanID;
                                ((JW_SeniorIosMultiSupremacy)mSeniorIosMultiSupremacy).PlanUUID = aNewPlanUUID;
                                // These columns are validated again on the target. Entries for
                                // them in LocalStatus are replaced, while entries for other
                                // columns are kept. One name appears twice, which does not change
                                // the result of Contains.
                                List<string> array = new List<string>
                                {
                                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258),
                                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(240),
                                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(6324),
                                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(6324),
                                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(6392)
                                };
                                string localStatus = ((JW_SeniorIosMultiSupremacy)mSeniorIosMultiSupremacy).LocalStatus;
                                // Defaults are applied before validation, so that validation sees
                                // the values the inserted row will have.
                                SetAddDefault(aTargetKey, mSeniorIosMultiSupremacy);
                                List<ValidResult> list2 = ToValid(aTargetKey, mSeniorIosMultiSupremacy, array, true);
                                List<LocalStatusModel> list3 = new List<LocalStatusModel>();
                                if (list2 != null && list2.Count > 0)
                                {
                                    using (List<ValidResult>.Enumerator enumerator = list2.GetEnumerator())
                                    {
                                        while (enumerator.MoveNext())
                                        {
                                            ValidResult current = enumerator.Current;
                                            LocalStatusModel item = new LocalStatusModel
                                            {
                                                ColumnName = current.ColumnName,
                                                ErrorCode = current.ErrorCode
                                            };
                                            list3.Add(item);
                                        }
                                    }
                                }
                                // Stored statuses are merged with the new validation results:
                                // stale entries for the revalidated columns are dropped and the
                                // new errors are appended. An empty result is stored as an empty
                                // string rather than "[]".
                                List<LocalStatusModel> list4 = JsonHelper.Deserialize<List<LocalStatusModel>>(((JW_SeniorIosMultiSupremacy)mSeniorIosMultiSupremacy).LocalStatus);
                                if (list3 != null && list3.Count > 0)
                                {
                                    if (list4 == null)
                                    {
                                        list4 = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        list4.RemoveAll((LocalStatusModel a) => array.Contains(a.ColumnName));
                                    }
                                    list4.AddRange(list3);
                                }
                                else if (list4 != null)
                                {
                                    list4.RemoveAll((LocalStatusModel a) => array.Contains(a.ColumnName));
                                }
                                if (list4 == null || list4.Count == 0)
                                {
                                    localStatus = "";
                                }
                                else
                                {
                                    localStatus = JsonHelper.SerializeObject(list4);
                                }
                                ((JW_SeniorIosMultiSupremacy)mSeniorIosMultiSupremacy).LocalStatus = localStatus;
                                _Dal.SetParameter(insertCommand, mSeniorIosMultiSupremacy);
                                _Dal.ExecuteNonQuery(insertCommand);
                                // The grid index is keyed by the source UUID, which the inserted
                                // row keeps.
                                aGridAgent.Add(EDataType.SeniorIosMultiSupremacy, aNewGroupUUID, ((JW_SeniorIosMultiSupremacy)mSeniorIosMultiSupremacy).UUID);
                                aTreeStatus.Add(EDataType.SeniorIosMultiSupremacy, aNewGroupUUID);
                                concurrentDictionary[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }
                if (aComm.IsCancel)
                {
                    return false;
                }
                // The duplicate check runs against the target database, where the new rows now
                // exist.
                if (EditorConfig.IgnoreRepeatCheck == 0 && concurrentDictionary.Count > 0)
                {
                    BSeniorIosMultiSupremacy.RepeatValid(dBHelper2.Conn, concurrentDictionary.Keys.ToList());
                }
                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

#if IOSMULTISUPREMACY_URLEDIT_OPS // URLEdit: per-column operations (URLEditModel.Ops: EEditTarget/EChangeMethod/EChangeFormat, ChangeColtAdvService), ISeniorIosMultiSupremacy.ExecCmd over DBKey.ConnectionString and LocalEditStatus, which no part holds; nothing calls it
        /// <summary>
        /// Bulk-edits the chosen columns of the records in aSelectedUuid inside one transaction, in
        /// parallel chunks. The result reports progress, and Result is true only after a commit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult URLEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, URLEditModel aData)
        {
            DBHelper dBHelper = new DBHelper(aKey);
            dBHelper.BeginTransaction();
            TreeEditStatusFactory treeEditStatusFactory = new TreeEditStatusFactory(aKey);
            AdvEditResult advEditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    advEditResult.Result = false;
                    return advEditResult;
                }
                // Three fixed columns are always written along with the edited ones, so the row's
                // status and update time stay current.
                List<string> updateColumns = new List<string>
                {
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804),
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142736),
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762)
                };
                // aData.Coloums and aData.Ops are read with the same index, so both lists must
                // have the same length and order.
                updateColumns.AddRange(aData.Coloums);
                // One timestamp for the whole run, so every group marked below carries the same
                // edit time.
                DateTime updateTime = DateTime.Now;
                int num_TaskTotalCount = aSelectedUuid.Count;
                int num_TaskCurrentCount = 0;
                bool flag = true;
                // MaxDegreeOfParallelism is 1, so the chunks run one at a time on the shared
                // connection.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 1 }, delegate (List<long> taskUuid)
                {
                    using (DbCommand updateCommand = _Dal.GetUpdateCommand(dBHelper.Conn, 0L, updateColumns.ToArray()))
                    {
                        foreach (long current in taskUuid)
                        {
                            if (!flag || aComm.IsCancel)
                            {
                                return;
                            }
                            // Only the key column is read. The edit helpers fill the model fields,
                            // and only the columns in updateColumns are written.
                            SqlColumn[] orgColumn = new SqlColumn[]
                            {
                                new SqlColumn
                                {
                                    ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344),
                                    TableName = JW_SeniorIosMultiSupremacy.TableName
                                }
                            };
                            List<SqlWhere> list = new List<SqlWhere>();
                            SqlWhere whereEqual = _Dal.GetWhereEqual(ESqlConnectionSign.OR, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), current);
                            list.Add(whereEqual);
                            DbCommand selectCommand = _Dal.GetSelectCommand(dBHelper.Conn, list, null, null, orgColumn);
                            using (DbDataReader dbDataReader = _Dal.ExecuteReader(selectCommand))
                            {
                                if (dbDataReader != null)
                                {
                                    while (dbDataReader.Read())
                                    {
                                        if (!flag || aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        num_TaskCurrentCount++;
                                        // The shared counter is not synchronised; with 200 ids and
                                        // 50 done, Progress reads 25. An empty selection starts no
                                        // chunks, so there is never a division by zero.
                                        advEditResult.Progress = num_TaskCurrentCount * 100 / num_TaskTotalCount;
                                        MSeniorIosMultiSupremacy mSeniorIosMultiSupremacy = new MSeniorIosMultiSupremacy();
                                        BSeniorIosMultiSupremacy.ReaderToModel(dbDataReader, mSeniorIosMultiSupremacy, orgColumn);
                                        for (int i = 0; i < aData.Coloums.Count; i++)
                                        {
                                            EEditTarget eEditTarget = aData.Ops[i].EEditTarget;
                                            EChangeMethod eChangeMethod = aData.Ops[i].EChangeMethod;
                                            EChangeFormat eChangeFormat = aData.Ops[i].EChangeFormat;
                                            string op_Text = aData.Ops[i].Text;
                                            string colName = aData.Coloums[i];
                                            string colCN = aData.Ops[i].ColCN;
                                            int? limitT = aData.Ops[i].LimitT;
                                            int? limitL = aData.Ops[i].LimitL;
                                            int[] value_Range = aData.Ops[i].Value_Range;
                                            int[] len_Range = aData.Ops[i].Len_Range;
                                            // Applies the i-th operation to the i-th column of the
                                            // model in memory; nothing is written until the update
                                            // below.
                                            ChangeColtAdvService.ChangeColumnValue_INT(JW_SeniorIosMultiSupremacy.TableName, colName, colCN, mSeniorIosMultiSupremacy, value_Range, len_Range, eChangeFormat, eChangeMethod, eEditTarget, op_Text, limitT, limitL);
                                        }
                                        // updateColumns always holds the three fixed names, so
                                        // this break is never taken.
                                        if (updateColumns.Count == 0)
                                        {
                                            break;
                                        }
                                        ((JW_SeniorIosMultiSupremacy)mSeniorIosMultiSupremacy).LastUpdateTime = DateTime.Now;
                                        _Dal.SetParameter(updateCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), ((JW_SeniorIosMultiSupremacy)mSeniorIosMultiSupremacy).UUID);
                                        _Dal.SetParameter(updateCommand, mSeniorIosMultiSupremacy, updateColumns.ToArray());
                                        _Dal.ExecuteNonQuery(updateCommand);
                                        // This opens its own connection from aKey.ConnectionString
                                        // outside the transaction, so the group edit mark is kept
                                        // even when the edit is rolled back.
                                        _Dal.ExecCmd(aKey.ConnectionString, string.Format(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122758), ((JW_SeniorIosMultiSupremacy)mSeniorIosMultiSupremacy).GroupUUID, updateTime, LocalEditStatus.Edit));
                                    }
                                }
                            }
                        }
                    }
                });
                // A cancel rolls back all edited rows, but leaves the group marks written above.
                if (aComm.IsCancel || !flag)
                {
                    dBHelper.Rollback();
                    advEditResult.Result = false;
                    return advEditResult;
                }
                dBHelper.Commit();
                // treeEditStatusFactory receives no entries in this method, so its commit
                // publishes nothing from this run.
                treeEditStatusFactory.Commit();
                advEditResult.Result = true;
                return advEditResult;
            }
            catch (Exception ex)
            {
                dBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                advEditResult.Result = false;
                return advEditResult;
            }
            finally
            {
                dBHelper.ReleaseWriter();
            }
        }
#endif
    }
}
