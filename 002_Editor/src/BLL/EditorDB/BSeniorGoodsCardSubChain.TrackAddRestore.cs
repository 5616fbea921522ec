using System;
using System.Collections.Generic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System.Data.Common;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using Editor.Domain.Config;
using System.Linq;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSubChain
    {
#if GOODSCARDSUBCHAIN_DATASTATE
        // AddTrackPara/DelTrackPara (and their row steps) and Add read and write DataState, DataExtend and SynID columns
        // (JW_SeniorGoodsCardSubChain, and JW_Group's DataState/DataType/DataExtend) that no table or model holds, through
        // ModelHelper.AddTraceStateToDataExtend, URLEditor and the DAL's SetAddTrackPara/SetDelTrackPara/RecordUpdate/
        // AddWithReturn, which no part holds. The written AddTrackPara/DelTrackPara (TrackPara.cs) stay the entries.
        #region 追踪链接处理

        /// <summary>
        /// 追踪链接批量回填
        /// </summary>
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                // If the task is already cancelled, the method returns before anything is written.
                // The finally block still releases the writer, and that rolls back the
                // transaction that was begun.
                if (aCommand.IsCancel)
                    return false;

                SqlColumn[] _SelectColumn = new SqlColumn[]
                {
                    new SqlColumn{ ColumnName = nameof(JW_SeniorGoodsCardSubChain.TargetUrl), TableName = JW_SeniorGoodsCardSubChain.TableName},
                    new SqlColumn{ ColumnName = nameof(JW_SeniorGoodsCardSubChain.ProUrl1), TableName = JW_SeniorGoodsCardSubChain.TableName},
                    new SqlColumn{ ColumnName = nameof(JW_SeniorGoodsCardSubChain.ProUrl2), TableName = JW_SeniorGoodsCardSubChain.TableName},
                    new SqlColumn{ ColumnName = nameof(JW_SeniorGoodsCardSubChain.UUID), TableName = JW_SeniorGoodsCardSubChain.TableName},
                    new SqlColumn{ ColumnName = nameof(JW_SeniorGoodsCardSubChain.SynID), TableName = JW_SeniorGoodsCardSubChain.TableName},
                    new SqlColumn{ ColumnName = nameof(JW_SeniorGoodsCardSubChain.GroupUUID), TableName = JW_SeniorGoodsCardSubChain.TableName},
                    new SqlColumn{ ColumnName = nameof(JW_SeniorGoodsCardSubChain.Tag), TableName = JW_SeniorGoodsCardSubChain.TableName},
                    new SqlColumn{ ColumnName = nameof(JW_SeniorGoodsCardSubChain.DataState), TableName = JW_SeniorGoodsCardSubChain.TableName},
                };
                var _UpdateColumn = new string[]
                {
                    nameof(JW_SeniorGoodsCardSubChain.TargetUrl),
                    nameof(JW_SeniorGoodsCardSubChain.ProUrl1),
                    nameof(JW_SeniorGoodsCardSubChain.ProUrl2),
                    nameof(JW_SeniorGoodsCardSubChain.Tag),
                    nameof(JW_SeniorGoodsCardSubChain.DataState),
                    nameof(JW_SeniorGoodsCardSubChain.DataExtend)
                };
                var _ValidColumns = new List<string> { nameof(JW_SeniorGoodsCardSubChain.TargetUrl), nameof(JW_SeniorGoodsCardSubChain.ProUrl1), nameof(JW_SeniorGoodsCardSubChain.ProUrl2) };
                var _DefaultUrl = AllowDomainFactory.GetPCAllowDomain(aKey)[0];
                // The tracking parameter text is built from the format in the config, filled in
                // with the database key.
                var _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                System.DateTime _UpdateTime = System.DateTime.Now;
                int _TaskTotalCount = aUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // The UUIDs are split into chunks of EditorConfig.TaskCount. At most 8 chunks run
                // at the same time, all on the one connection and transaction, and each chunk has
                // a model of its own.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount),
                new ParallelOptions { MaxDegreeOfParallelism = 8 }, (aItems) =>
                {
                    MSeniorGoodsCardSubChain CurrSeniorGoodsCardSubChainModel = new MSeniorGoodsCardSubChain();
                    // Once any chunk has failed or been cancelled, chunks that have not started
                    // yet return straight away without touching the database.
                    if (!_TaskResult)
                        return;
                    foreach (var aUUID in aItems)
                    {
                        if (aCommand.IsCancel)
                        {
                            _TaskResult = false;
                            break;
                        }

                        bool loadfield = false;
                        // Each worker reuses one model for every UUID in its chunk, so the load
                        // must fill every field used below; a field left unset would carry over
                        // from the previous row. The three out strings hold the URLs as loaded,
                        // before any edit, for the trace state written later.
                        var Results = iDal.SetAddTrackPara(_DBHelper.Conn, _SelectColumn,
                            iDal.GetWhereEqual(ESqlConnectionSign.SqlFW, nameof(JW_SeniorGoodsCardSubChain.UUID), aUUID), CurrSeniorGoodsCardSubChainModel, ref loadfield, out string TargetURL, out string ProURL1, out string ProURL2);
                        // Both a failed query and a row that could not be loaded end the whole
                        // batch. Setting the shared flag makes the other workers skip any chunk
                        // they have not started yet, and the outer check then rolls back
                        // everything.
                        if ((!loadfield) || (!Results.Result))
                        {
                            _TaskResult = false;
                            break;
                        }
                        // The domain is looked up again for each row's own group, so the first
                        // allowed domain read before the loop is only a starting value. It is
                        // overwritten by every worker without a lock.
                        _DefaultUrl = AllowDomainFactory.GetPCAllowDomainByUUID(aKey, _TreeStatus, CurrSeniorGoodsCardSubChainModel.GroupUUID)[0];
                        // The tracking parameter is added to TargetUrl, ProUrl1 and ProUrl2 in
                        // memory. Only when at least one of them changed is the row written and
                        // its group marked as edited; rows left unchanged still count toward
                        // progress.
                        bool ReplaceStatus = AddTrackPara(CurrSeniorGoodsCardSubChainModel, _ValidColumns, _Para);
                        if (ReplaceStatus)
                        {
                            // This must run after the URLs were edited and before the update
                            // parameters are built, because DataExtend is one of the update
                            // columns and gets its value from the model here.
                            ModelHelper.AddTraceStateToDataExtend(CurrSeniorGoodsCardSubChainModel, TargetURL, ProURL1, ProURL2);
                            SqlParameter[] _Parameters = iDal.GetUpdateParameter(_UpdateColumn, CurrSeniorGoodsCardSubChainModel, _UpdateTime);
                            if (iDal.RecordUpdate(_DBHelper.Conn, _Parameters,
                             iDal.GetWhereEqual(ESqlConnectionSign.SqlFW, nameof(JW_SeniorGoodsCardSubChain.UUID), aUUID)))
                            {
                                _TreeStatus.Update(EDataType.SeniorGoodsCardSubChain, CurrSeniorGoodsCardSubChainModel.GroupUUID);
                            }
                            else
                            {
                                _TaskResult = false;
                                break;
                            }
                        }
                        // Progress counts rows, not chunks. Rows that were not changed are counted
                        // too, so a batch that finishes normally reaches the full UUID count.
                        aCommand.Current = Interlocked.Increment(ref _TaskCurrentCount);
                    }
                });

                // The outcome is checked only after every worker has stopped. One cancelled or
                // failed row discards the whole batch, and the tree status is committed only when
                // the database commit has happened.
                if (aCommand.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("【高价商品卡父链接追踪链接回填】", ex);
                return false;
            }
            finally
            {
                // The writer is released on every path, including the early return for
                // cancellation and the catch block.
                _DBHelper.ReleaseWriter();
            }
        }
        
        /// <summary>
        /// 回填数据模型中的追踪链接 有链接被修改返回true
        /// </summary>
        private static bool AddTrackPara(MSeniorGoodsCardSubChain aSeniorGoodsCardSubChain, List<string> aColumns, string aPara)
        {
            try
            {
                bool IsReplace = false;
                if (aSeniorGoodsCardSubChain == null)
                    return false;

                foreach (string aColumn in aColumns)
                {
                    switch (aColumn)
                    {
                        case nameof(aSeniorGoodsCardSubChain.TargetUrl):
                            {
                                var resulturl = URLEditor.URLRecorderData(aSeniorGoodsCardSubChain.TargetUrl, aPara);
                                if (resulturl.Result)
                                {
                                    aSeniorGoodsCardSubChain.TargetUrl = resulturl.NewValue;
                                    IsReplace = true;
                                }
                                break;
                            }
                        case nameof(aSeniorGoodsCardSubChain.ProUrl1):
                            {
                                var resulturl = URLEditor.URLRecorderData(aSeniorGoodsCardSubChain.ProUrl1, aPara);
                                if (resulturl.Result)
                                {
                                    aSeniorGoodsCardSubChain.ProUrl1 = resulturl.NewValue;
                                    IsReplace = true;
                                }
                                break;
                            }
                        case nameof(aSeniorGoodsCardSubChain.ProUrl2):
                            {
                                var resulturl = URLEditor.URLRecorderData(aSeniorGoodsCardSubChain.ProUrl2, aPara);
                                if (resulturl.Result)
                                {
                                    aSeniorGoodsCardSubChain.ProUrl2 = resulturl.NewValue;
                                    IsReplace = true;
                                }
                                break;
                            }
                    }
                }

                return IsReplace;
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("【高价商品卡父链接追踪链接回填】", ex);
                return false;
            }
        }

        
        /// <summary>
        /// 追踪链接批量删除
        /// </summary>
        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aCommand.IsCancel)
                    return false;

                SqlColumn[] _SelectColumn = new SqlColumn[]
                {
                    new SqlColumn{ ColumnName = nameof(JW_SeniorGoodsCardSubChain.TargetUrl), TableName = JW_SeniorGoodsCardSubChain.TableName},
                    new SqlColumn{ ColumnName = nameof(JW_SeniorGoodsCardSubChain.ProUrl1), TableName = JW_SeniorGoodsCardSubChain.TableName},
                    new SqlColumn{ ColumnName = nameof(JW_SeniorGoodsCardSubChain.ProUrl2), TableName = JW_SeniorGoodsCardSubChain.TableName},
                    new SqlColumn{ ColumnName = nameof(JW_SeniorGoodsCardSubChain.UUID), TableName = JW_SeniorGoodsCardSubChain.TableName},
                    new SqlColumn{ ColumnName = nameof(JW_SeniorGoodsCardSubChain.GroupUUID), TableName = JW_SeniorGoodsCardSubChain.TableName},
                    new SqlColumn{ ColumnName = nameof(JW_SeniorGoodsCardSubChain.Tag), TableName = JW_SeniorGoodsCardSubChain.TableName},
                    new SqlColumn{ ColumnName = nameof(JW_SeniorGoodsCardSubChain.DataState), TableName = JW_SeniorGoodsCardSubChain.TableName},
                };
                var _UpdateColumn = new string[]
                {
                    nameof(JW_SeniorGoodsCardSubChain.TargetUrl),
                    nameof(JW_SeniorGoodsCardSubChain.ProUrl1),
                    nameof(JW_SeniorGoodsCardSubChain.ProUrl2),
                    nameof(JW_SeniorGoodsCardSubChain.Tag),
                    nameof(JW_SeniorGoodsCardSubChain.DataState),
                    nameof(JW_SeniorGoodsCardSubChain.DataExtend)
                };
                var _ValidColumns = new List<string> { nameof(JW_SeniorGoodsCardSubChain.TargetUrl), nameof(JW_SeniorGoodsCardSubChain.ProUrl1), nameof(JW_SeniorGoodsCardSubChain.ProUrl2) };
                System.DateTime _UpdateTime = System.DateTime.Now;
                int _TaskTotalCount = aUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount),
                new ParallelOptions { MaxDegreeOfParallelism = 8 }, (aItems) =>
                {
                    MSeniorGoodsCardSubChain CurrSeniorGoodsCardSubChainModel = new MSeniorGoodsCardSubChain();
                    if (!_TaskResult)
                        return;
                    foreach (var aUUID in aItems)
                    {
                        if (aCommand.IsCancel)
                        {
                            _TaskResult = false;
                            break;
                        }

                        bool loadfield = false;
                        // The select list here has no SynID, and the load does not return the
                        // original URLs, because removing the trace state from DataExtend does not
                        // need them.
                        var Results = iDal.SetDelTrackPara(_DBHelper.Conn, _SelectColumn,
                            iDal.GetWhereEqual(ESqlConnectionSign.SqlFW, nameof(JW_SeniorGoodsCardSubChain.UUID), aUUID), CurrSeniorGoodsCardSubChainModel, ref loadfield);

                        if ((!loadfield) || (!Results.Result))
                        {
                            _TaskResult = false;
                            break;
                        }
                        // Only rows where at least one URL actually lost its tracking parameter
                        // are written back and have their group marked as edited.
                        bool DelStatus = DelTrackPara(CurrSeniorGoodsCardSubChainModel, _ValidColumns);
                        if (DelStatus)
                        {
                            // The trace state has to be cleared from DataExtend before the update
                            // parameters are built, so that the cleared value is the one that gets
                            // saved.
                            ModelHelper.RemoveTraceStateFromDataExtend(CurrSeniorGoodsCardSubChainModel);
                            SqlParameter[] _Parameters = iDal.GetUpdateParameter(_UpdateColumn, CurrSeniorGoodsCardSubChainModel, _UpdateTime);
                            if (iDal.RecordUpdate(_DBHelper.Conn, _Parameters, iDal.GetWhereEqual(ESqlConnectionSign.SqlFW, nameof(JW_SeniorGoodsCardSubChain.UUID), aUUID)))
                            {
                                _TreeStatus.Update(EDataType.SeniorGoodsCardSubChain, CurrSeniorGoodsCardSubChainModel.GroupUUID);
                            }
                            else
                            {
                                _TaskResult = false;
                                break;
                            }
                        }
                        aCommand.Current = Interlocked.Increment(ref _TaskCurrentCount);
                    }
                });

                if (aCommand.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("【高价商品卡父链接追踪链接删除】", ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
        
        /// <summary>
        /// 删除数据模型中的追踪链接 有链接被修改返回true
        /// </summary>
        private static bool DelTrackPara(MSeniorGoodsCardSubChain aSeniorGoodsCardSubChain, List<string> aColumns)
        {
            try
            {
                bool IsReplace = false;
                if (aSeniorGoodsCardSubChain == null)
                    return false;

                foreach (string aColumn in aColumns)
                {
                    switch (aColumn)
                    {
                        case nameof(aSeniorGoodsCardSubChain.TargetUrl):
                            {
                                var resulturl = URLEditor.URLDelTrackPara(aSeniorGoodsCardSubChain.TargetUrl);
                                if (resulturl.Result)
                                {
                                    aSeniorGoodsCardSubChain.TargetUrl = resulturl.NewValue;
                                    IsReplace = true;
                                }
                                break;
                            }
                        case nameof(aSeniorGoodsCardSubChain.ProUrl1):
                            {
                                var resulturl = URLEditor.URLDelTrackPara(aSeniorGoodsCardSubChain.ProUrl1);
                                if (resulturl.Result)
                                {
                                    aSeniorGoodsCardSubChain.ProUrl1 = resulturl.NewValue;
                                    IsReplace = true;
                                }
                                break;
                            }
                        case nameof(aSeniorGoodsCardSubChain.ProUrl2):
                            {
                                var resulturl = URLEditor.URLDelTrackPara(aSeniorGoodsCardSubChain.ProUrl2);
                                if (resulturl.Result)
                                {
                                    aSeniorGoodsCardSubChain.ProUrl2 = resulturl.NewValue;
                                    IsReplace = true;
                                }
                                break;
                            }
                    }
                }

                return IsReplace;
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("【高价商品卡父链接追踪链接删除】", ex);
                return false;
            }
        }

        #endregion

        #region 通过游标写入数据库

        /// <summary>
        /// 通过游标写入数据库
        /// </summary>
        public static bool Add(TaskCommand aComm, DBKey aKey, List<long> aParents, MSeniorGoodsCardSubChain aData)
        {
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                    return false;

                var _ParentSelectColumns = new SqlColumn[]
                {
                    new SqlColumn{ ColumnName = nameof(JW_Group.UUID), TableName = JW_Group.TableName},
                    new SqlColumn{ ColumnName = nameof(JW_Group.DataState), TableName = JW_Group.TableName},
                    new SqlColumn{ ColumnName = nameof(JW_Group.DataType), TableName = JW_Group.TableName},
                    new SqlColumn{ ColumnName = nameof(JW_Group.DataExtend), TableName = JW_Group.TableName},
                };

                int _TaskTotalCount = aParents.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // No parallel limit is given here, so the default scheduler decides how many
                // chunks run at once. Each chunk prepares its own parent select command once and
                // reuses it with a new UUID for every row.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount),
                (aItems) =>
                {
                    using DbCommand _ParentSelectCommand = BGroup.dalActive.GetSelectCommand(_DBHelper.Conn, BGroup.dalActive.GetWhereEqual(ESqlConnectionSign.SqlFW, nameof(JW_Group.UUID), 0), _ParentSelectColumns);
                    foreach (var aParent in aItems)
                    {
                        if (aComm.IsCancel)
                        {
                            _TaskResult = false;
                            break;
                        }

                        // The command gets the parent UUID and returns the value of the named
                        // column for that row. A DataType that cannot be parsed, a parent that is
                        // not a Group, or a group whose state is not Completed is skipped quietly,
                        // and skipped parents do not advance progress.
                        var aDataState = (int)BGroup.dalActive.SetParameter(_ParentSelectCommand, nameof(JW_Group.DataState), aParent);
                        EDataType aDataType;
                        if (!Enum.TryParse(BGroup.dalActive.SetParameter(_ParentSelectCommand, nameof(JW_Group.DataType), aParent).ToString(), out aDataType))
                            continue;
                        if (aDataType != EDataType.Group || aDataState != (int)EDataState.Completed)
                            continue;

                        // Columns whose name contains "##" are left out of the insert, and the
                        // value list is built to line up with this filtered list for the given
                        // parent.
                        var aColumns = SeniorGoodsCardSubChain.GetNoPrimaryWithNoConstraintNoAppendColumns().Where(c => !c.Contains("##")).ToArray();
                        string aValues = BuildValueInsta(aColumns, aData, aParent);

                        var aRow = iDal.AddWithReturn(_DBHelper.Conn, aColumns, aValues);
                        if (aRow.Result)
                        {
                            // The new row's grid entry keeps the template row's UUID as its
                            // source. The tree marks the new row's UUID, while the update and
                            // restore paths mark the group UUID.
                            _GridAgent.AddWithSource(EDataType.SeniorGoodsCardSubChain, aRow.UUID, aData.UUID, EDataType.SeniorGoodsCardSubChain);
                            _TreeStatus.Add(EDataType.SeniorGoodsCardSubChain, aRow.UUID);
                        }
                        else
                        {
                            _TaskResult = false;
                            break;
                        }
                        aComm.Current = Interlocked.Increment(ref _TaskCurrentCount);
                    }
                });

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }


        #endregion
#endif

        #region 通过回收站恢复

        /// <summary>
        /// 通过回收站恢复数据到数据库
        /// </summary>
        public static bool Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                    return false;

                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn{ ColumnName = nameof(JW_SeniorGoodsCardSubChain.UUID), TableName = JW_SeniorGoodsCardSubChain.TableName},
                    new SqlColumn{ ColumnName = nameof(JW_SeniorGoodsCardSubChain.GroupUUID), TableName = JW_SeniorGoodsCardSubChain.TableName},
                    new SqlColumn{ ColumnName = nameof(JW_SeniorGoodsCardSubChain.Tag), TableName = JW_SeniorGoodsCardSubChain.TableName},
                };

                var _ParentDic = new ConcurrentDictionary<long, long>();
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount),
                (aItems) =>
                {
                    using (DbCommand _SelectCommand = iDal.GetSelectCommand(_DBHelper.Conn, new List<SqlWhere> { iDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorGoodsCardSubChain.UUID), 0) }, null, null, _SelectColumns))
                    using (DbCommand _RestoreCommand = iDal.GetRestoreCommand(_DBHelper.Conn, 0))
                    using (DbCommand _DeleteCommand = iDal.GetDeleteCommand(_DBHelper.Conn, 0))
                        foreach (var aUUID in aItems)
                        {
                            if (aComm.IsCancel)
                            {
                                _TaskResult = false;
                                break;
                            }

                            // The select command reads the row's Tag and GroupUUID. A row still
                            // tagged Add is deleted for good and dropped from the grid index; any
                            // other row is brought back from the recycle bin.
                            iDal.SetParameter(_SelectCommand, nameof(JW_SeniorGoodsCardSubChain.UUID), aUUID);
                            MSeniorGoodsCardSubChain aRow = new MSeniorGoodsCardSubChain();
                            using (DbDataReader _Reader = iDal.ExecuteReader(_SelectCommand))
                                if (_Reader == null || !_Reader.Read()) continue; else ReaderToModel(_Reader, aRow, _SelectColumns);
                            if (aRow.Tag == ETagType.Add)
                            {
                                _GridAgent.Delete(EDataType.SeniorGoodsCardSubChain, aUUID);
                                iDal.SetParameter(_DeleteCommand, nameof(JW_SeniorGoodsCardSubChain.UUID), aUUID);
                                iDal.ExecuteNonQuery(_DeleteCommand);
                            }
                            else
                            {
                                iDal.SetParameter(_RestoreCommand, nameof(JW_SeniorGoodsCardSubChain.UUID), aUUID);
                                iDal.ExecuteNonQuery(_RestoreCommand);
                            }

                            long aParentUUID = aRow.GroupUUID;
                            // The dictionary works as a concurrent set, so each parent group is
                            // checked for repeats only once, however many of its sub-links were
                            // restored.
                            _ParentDic[aParentUUID] = aParentUUID;
                            _TreeStatus.Add(EDataType.SeniorGoodsCardSubChain, aParentUUID);

                            aComm.ReportValue(Interlocked.Increment(ref _TaskCurrentCount), _TaskTotalCount);
                        }
                });

                // The repeat check runs before the cancel and failure check, so it also runs on a
                // batch that is about to be rolled back. Setting IgnoreRepeatCheck to any value
                // other than 0 turns it off.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 通过父级回收站恢复子级数据到数据库
        /// </summary>
        public static bool ParentRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey,
            GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            try
            {
                if (aComm.IsCancel)
                    return false;

                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn{ ColumnName = nameof(JW_SeniorGoodsCardSubChain.UUID), TableName = JW_SeniorGoodsCardSubChain.TableName},
                    new SqlColumn{ ColumnName = nameof(JW_SeniorGoodsCardSubChain.GroupUUID), TableName = JW_SeniorGoodsCardSubChain.TableName},
                    new SqlColumn{ ColumnName = nameof(JW_SeniorGoodsCardSubChain.Tag), TableName = JW_SeniorGoodsCardSubChain.TableName},
                };

                var _ParentDic = new ConcurrentDictionary<long, long>();
                List<SqlWhere> _WhereList = new List<SqlWhere>();
                SqlWhere _Where = iDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorGoodsCardSubChain.GroupUUID), aUUID);
                _WhereList.Add(_Where);
                using (DbCommand _SelectCommand = iDal.GetSelectCommand(aConn, _WhereList, null, null, _SelectColumns))
                using (DbCommand _RestoreCommand = iDal.GetRestoreCommand(aConn, 0))
                using (DbCommand _DeleteCommand = iDal.GetDeleteCommand(aConn, 0))
                using (DbDataReader _Reader = iDal.ExecuteReader(_SelectCommand))
                {
                    // A null reader means there are no child rows to process, and the method
                    // returns true.
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            // If cancellation stops the loop partway, the rows handled so far stay
                            // changed inside the caller's transaction, and the repeat check is
                            // skipped.
                            if (aComm.IsCancel)
                                return false;

                            MSeniorGoodsCardSubChain aModel = new MSeniorGoodsCardSubChain();
                            ReaderToModel(_Reader, aModel, _SelectColumns);
                            if (aModel.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.SeniorGoodsCardSubChain, aModel.UUID);
                                iDal.SetParameter(_DeleteCommand, nameof(JW_SeniorGoodsCardSubChain.UUID), aModel.UUID);
                                iDal.ExecuteNonQuery(_DeleteCommand);
                            }
                            else
                            {
                                iDal.SetParameter(_RestoreCommand, nameof(JW_SeniorGoodsCardSubChain.UUID), aModel.UUID);
                                iDal.ExecuteNonQuery(_RestoreCommand);
                            }

                            _ParentDic[aModel.GroupUUID] = aModel.GroupUUID;
                            aTreeStatus.Add(EDataType.SeniorGoodsCardSubChain, aModel.GroupUUID);
                        }
                    }
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }

                return true;
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        #endregion

    }



}
