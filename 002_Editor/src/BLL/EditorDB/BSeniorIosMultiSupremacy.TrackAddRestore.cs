using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Editor.Domain.CommEnum;
using Pro.Common;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.BLL.Factory;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosMultiSupremacy
    {
#if IOSMULTISUPREMACY_EDITSTATUS_STMTS // AddTrackPara, DelTrackPara and their row steps, Add, Restore: EditStatus/UpdateUserName/UpdateFieldName/OrderID/ParentUUID columns, which no iOS multi-supremacy table holds, through another statement batcher (GetSelectStmts, GetStmtDelete/GetStmtRestore, ESqlAddStmtSign/ESqlEqualSign, ActionConfig, DBHelper.BatchExecute) and URLTrackingHelper, which no part holds; the written AddTrackPara/DelTrackPara (BSeniorIosMultiSupremacy.TrackPara) stand in, nothing calls Add/Restore
        /// <summary>
        /// 添加追踪链接的参数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            var _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aCommand.IsCancel) return false;

                SqlColumn[] _SelectColumn = new SqlColumn[]
                {
                    new SqlColumn()
                    {
                        ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.TargetUrl,
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    },
                    new SqlColumn()
                    {
                        ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID,
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    },
                    new SqlColumn()
                    {
                        ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.EditStatus,
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    },
                    new SqlColumn()
                    {
                        ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.GroupUUID,
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    },
                    new SqlColumn()
                    {
                        ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.Tag,
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    },
                    new SqlColumn()
                    {
                        ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UpdateUserName,
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    },
                    new SqlColumn()
                    {
                        ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.AppLibRelations,
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    }
                };

                string[] _UpdateColumn = new string[]
                {
                    Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.TargetUrl,
                    Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.Tag,
                    Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UpdateUserName,
                    Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UpdateFieldName
                };

                List<string> _ValidColumns = new List<string>()
                {
                    Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.TargetUrl,
                };

                string _DefaultUrl = AllowDomainFactory.GetPCAllowDomain(aKey)[0];
                // The tracking parameter is built from the configured template and the account
                // key, so it differs for each account.
                string _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);

                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // Chunks of EditorConfig.TaskCount UUIDs run up to 8 at a time, and all of them
                // write through the one shared _DBHelper transaction. _TaskResult is the shared
                // outcome flag: once any chunk clears it, the other chunks stop at their next
                // check.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 }, longs =>
                {
                    // Checked first in each chunk so that chunks not yet started are skipped after
                    // a cancel or a failed batch.
                    if (aCommand.IsCancel || !_TaskResult) return;

                    if (!longs.Any()) return;

                    int addCount = 0;

                    // Loads only the UUIDs in this chunk, filtered against
                    // ActionConfig.BaseActionUUID with the Equal and IsNull signs, and reads just
                    // the columns the update needs.
                    var stmts = _Dal.GetSelectStmts(aKey, _SelectColumn, new Domain.SQL.Enum.ESqlConnectionSign[] { Domain.SQL.Enum.ESqlConnectionSign.And }, longs.ToArray(), new long[] { ActionConfig.BaseActionUUID }, new Domain.SQL.Enum.ESqlAddStmtSign[] { Domain.SQL.Enum.ESqlAddStmtSign.IsNull }, new Domain.SQL.Enum.ESqlEqualSign[] { Domain.SQL.Enum.ESqlEqualSign.Equal });

                    foreach (var stmt in stmts)
                    {
                        var data = stmt.DalResult as List<MSeniorIosMultiSupremacy>;
                        foreach (var item in data)
                        {
                            // A row whose TargetUrl already equals the parameter string is left
                            // alone.
                            if (_Para.Equals(item.TargetUrl)) continue;

                            // Changes the model in place, only in the columns listed in
                            // _ValidColumns, which here is TargetUrl alone. It returns true only
                            // if at least one column actually changed.
                            bool _UpdateData = TrackParaModify(item, _ValidColumns, _Para);

                            if (_UpdateData)
                            {
                                // Only rows that changed are queued. AddUpdate returns how many
                                // entries it queued, and that count decides when to flush.
                                addCount += stmt.Advance.AddUpdate(_UpdateColumn, item);
                            }

                            // Flushes when the pending count goes past DBCommitCount, which keeps
                            // each batch bounded. The test is strict, so with DBCommitCount = 500
                            // the flush comes at 501 queued rows.
                            if (addCount > EditorConfig.DBCommitCount)
                            {
                                // The flag is combined with &, so once one batch fails it stays
                                // false for every chunk.
                                _TaskResult = _TaskResult & _DBHelper.BatchExecute(stmt.Advance);
                                if (aCommand.IsCancel || !_TaskResult)
                                {
                                    // Rolls back the whole shared transaction, not only this
                                    // chunk, so the work of every chunk is undone.
                                    _DBHelper.Rollback();
                                    return;
                                }

                                addCount = 0;
                            }
                        }
                    }

                    // Writes the rest that is still queued below DBCommitCount and held on the
                    // last statement.
                    if (stmts.Any())
                    {
                        _TaskResult = _TaskResult & _DBHelper.BatchExecute(stmts.Last().Advance);
                        if (aCommand.IsCancel || !_TaskResult)
                        {
                            _DBHelper.Rollback();
                            return;
                        }
                    }
                });

                // Final gate after all chunks have ended. The commit happens only if nothing was
                // cancelled and every batch succeeded.
                if (aCommand.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();

                // The tree edit status is committed after the database commit, so the tree never
                // shows edits that were rolled back.
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception e)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("触发的关键词语追踪参数追加异常：", e);
                return false;
            }
            finally
            {
                // The writer is released on every exit path, including the early return on cancel
                // before any work is done.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 修改Url匹配追踪参数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool TrackParaModify(MSeniorIosMultiSupremacy model, List<string> aValidColumn, string aPara)
        {
            try
            {
                bool result = false;
                if (model == null) return false;

                // AppLibRelations is parsed once for each row. A download link whose escaped form
                // matches an app-library ActionUrl is left unchanged.
                var appLib = Pro.Common.MyJson.Deserialize<List<AppLibRelation>>(model.AppLibRelations);

                foreach (var filed in aValidColumn)
                {
                    switch (filed)
                    {
                        case Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.TargetUrl:
                            {
                                URLEditResult url = URLTrackingHelper.TrackingParaModify(model.TargetUrl, aPara);
                                // Inside the switch, continue moves on to the next column of the
                                // foreach. A URL the helper did not change does not set result.
                                if (url.Result == false) continue;

                                model.TargetUrl = url.NewValue;
                                // Result becomes true if any column changed, and the caller writes
                                // the row only in that case.
                                result = true;
                            }
                            break;
                        case Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.App1DownloadUrl:
                            {
                                if (appLib != null && appLib.Find(p => p.ActionUrl == Prilarix.Common.UrlConvert.AppilyEscap(model.App1DownloadUrl)) != null) continue;

                                URLEditResult url = URLTrackingHelper.TrackingParaModify(model.App1DownloadUrl, aPara);
                                if (url.Result == false) continue;

                                model.App1DownloadUrl = url.NewValue;
                                result = true;
                            }
                            break;
                        case Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.App2DownloadUrl:
                            {
                                if (appLib != null && appLib.Find(p => p.ActionUrl == Prilarix.Common.UrlConvert.AppilyEscap(model.App2DownloadUrl)) != null) continue;

                                URLEditResult url = URLTrackingHelper.TrackingParaModify(model.App2DownloadUrl, aPara);
                                if (url.Result == false) continue;

                                model.App2DownloadUrl = url.NewValue;
                                result = true;
                            }
                            break;
                        case Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.App3DownloadUrl:
                            {
                                if (appLib != null && appLib.Find(p => p.ActionUrl == Prilarix.Common.UrlConvert.AppilyEscap(model.App3DownloadUrl)) != null) continue;

                                URLEditResult url = URLTrackingHelper.TrackingParaModify(model.App3DownloadUrl, aPara);
                                if (url.Result == false) continue;

                                model.App3DownloadUrl = url.NewValue;
                                result = true;
                            }
                            break;
                    }
                }

                return result;
            }
            catch (Exception e)
            {
                // An exception is logged and reported as "no change", so one bad row does not
                // abort the whole batch.
                App.Logging.LogContext.GetLogger().Print.Error("修改Url匹配追踪参数异常：", e);
                return false;
            }
        }

        /// <summary>
        /// 删除追踪链接的参数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                // Returns before any work. The finally block still releases the writer, but no
                // rollback is issued here.
                if (aCommand.IsCancel) return false;

                SqlColumn[] _SelectColumn = new SqlColumn[]
                {
                    new SqlColumn()
                    {
                        ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.TargetUrl,
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    },
                    new SqlColumn()
                    {
                        ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.App1DownloadUrl,
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    },
                    new SqlColumn()
                    {
                        ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.App2DownloadUrl,
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    },
                    new SqlColumn()
                    {
                        ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.App3DownloadUrl,
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    },
                    new SqlColumn()
                    {
                        ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID,
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    },
                    new SqlColumn()
                    {
                        ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.GroupUUID,
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    },
                    new SqlColumn()
                    {
                        ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.Tag,
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    },
                    new SqlColumn()
                    {
                        ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UpdateUserName,
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    }
                };

                // Every link column is written back, so changes to any of the four links are
                // persisted together with the tag and the updater.
                string[] _UpdateColumn = new string[]
                {
                    Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.TargetUrl,
                    Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.App1DownloadUrl,
                    Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.App2DownloadUrl,
                    Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.App3DownloadUrl,
                    Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.Tag,
                    Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UpdateUserName,
                    Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UpdateFieldName,
                };

                List<string> _ValidColumns = new List<string>()
                {
                    Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.TargetUrl,
                    Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.App1DownloadUrl,
                    Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.App2DownloadUrl,
                    Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.App3DownloadUrl,
                };

                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 }, longs =>
                {
                    if (aCommand.IsCancel || !_TaskResult) return;

                    if (!longs.Any()) return;

                    int addCount = 0;

                    var stmts = _Dal.GetSelectStmts(aKey, _SelectColumn, new Domain.SQL.Enum.ESqlConnectionSign[] { Domain.SQL.Enum.ESqlConnectionSign.And }, longs.ToArray(), new long[] { ActionConfig.BaseActionUUID }, new Domain.SQL.Enum.ESqlAddStmtSign[] { Domain.SQL.Enum.ESqlAddStmtSign.IsNull }, new Domain.SQL.Enum.ESqlEqualSign[] { Domain.SQL.Enum.ESqlEqualSign.Equal });

                    foreach (var stmt in stmts)
                    {
                        var data = stmt.DalResult as List<MSeniorIosMultiSupremacy>;
                        foreach (var item in data)
                        {
                            // Removal is tried on TargetUrl and all three app download links. The
                            // app-library exclusion used when adding does not apply here.
                            bool _UpdateData = TrackParaDelModify(item, _ValidColumns);

                            if (_UpdateData)
                            {
                                addCount += stmt.Advance.AddUpdate(_UpdateColumn, item);
                            }

                            // The flush rule is the same as when adding: strictly more than
                            // DBCommitCount queued entries.
                            if (addCount > EditorConfig.DBCommitCount)
                            {
                                _TaskResult = _TaskResult & _DBHelper.BatchExecute(stmt.Advance);
                                if (aCommand.IsCancel || !_TaskResult)
                                {
                                    _DBHelper.Rollback();
                                    return;
                                }

                                addCount = 0;
                            }
                        }
                    }

                    if (stmts.Any())
                    {
                        // Writes whatever is left after the last full batch.
                        _TaskResult = _TaskResult & _DBHelper.BatchExecute(stmts.Last().Advance);
                        if (aCommand.IsCancel || !_TaskResult)
                        {
                            _DBHelper.Rollback();
                            return;
                        }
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
            catch (Exception e)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("批量删除触发关键词语的追踪参数异常：", e);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 删除Url匹配追踪参数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool TrackParaDelModify(MSeniorIosMultiSupremacy model, List<string> aValidColumn)
        {
            try
            {
                bool result = false;
                if (model == null) return false;

                // A row with an empty TargetUrl is skipped entirely, and its download links are
                // not touched either.
                if (string.IsNullOrEmpty(model.TargetUrl)) return false;

                foreach (var filed in aValidColumn)
                {
                    switch (filed)
                    {
                        case Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.TargetUrl:
                            {
                                URLEditResult url = URLTrackingHelper.TrackingParaDel(model.TargetUrl);
                                // A link the helper reports as unchanged is skipped, and the loop
                                // goes on to the next column.
                                if (url.Result == false) continue;

                                model.TargetUrl = url.NewValue;
                                result = true;
                            }
                            break;
                        case Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.App1DownloadUrl:
                            {
                                URLEditResult url = URLTrackingHelper.TrackingParaDel(model.App1DownloadUrl);
                                if (url.Result == false) continue;

                                model.App1DownloadUrl = url.NewValue;
                                result = true;
                            }
                            break;
                        case Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.App2DownloadUrl:
                            {
                                URLEditResult url = URLTrackingHelper.TrackingParaDel(model.App2DownloadUrl);
                                if (url.Result == false) continue;

                                model.App2DownloadUrl = url.NewValue;
                                result = true;
                            }
                            break;
                        case Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.App3DownloadUrl:
                            {
                                URLEditResult url = URLTrackingHelper.TrackingParaDel(model.App3DownloadUrl);
                                if (url.Result == false) continue;

                                model.App3DownloadUrl = url.NewValue;
                                result = true;
                            }
                            break;
                    }
                }

                // True when at least one of the four links had its parameter removed.
                return result;
            }
            catch (Exception e)
            {
                // The error is logged and the row is treated as unchanged, so the remaining rows
                // still go through.
                App.Logging.LogContext.GetLogger().Print.Error("修改Url匹配追踪参数异常：", e);
                return false;
            }
        }

        /// <summary>
        /// 增加
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Add(TaskCommand aComm, DBKey aKey, List<long> aParents, MSeniorIosMultiSupremacy aData)
        {
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel) return false;

                SqlColumn[] _ParentSelectColumns = new SqlColumn[]
                {
                new SqlColumn()
                {
                    ColumnName = JW_Group.TableColumn.UUID,
                    TableName = JW_Group.TableName
                },
                new SqlColumn()
                {
                    ColumnName = JW_Group.TableColumn.EditStatus,
                    TableName = JW_Group.TableName
                },
                new SqlColumn()
                {
                    ColumnName = JW_Group.TableColumn.Tag,
                    TableName = JW_Group.TableName
                },
                new SqlColumn()
                {
                    ColumnName = JW_Group.TableColumn.SubAction,
                    TableName = JW_Group.TableName
                }
                };

                int _TaskTotalCount = aParents.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                
                #region 批量添加

                // Parent UUIDs are split into chunks. No degree limit is set here, and all chunks
                // share the same transaction and the _TaskResult flag.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount), longs =>
                {
                    foreach (var parentUUID in longs)
                    {
                        // Checked for each parent, so a cancel or a failure in another chunk stops
                        // this one at the next parent.
                        if (aComm.IsCancel || !_TaskResult) return;

                        // Each parent gets its own copy, so concurrent chunks never change the
                        // shared aData.
                        MSeniorIosMultiSupremacy itemCopy = BJw_SeniorIosMultiSupremacy.ToModel(aData);
                        // The copy is attached under this parent before the insert statement is
                        // built.
                        itemCopy.ParentUUID = parentUUID;

                            var stmt = _Dal.GetInsertStmt(aKey, itemCopy);

                            var data = stmt.DalResult as MSeniorIosMultiSupremacy;
                            // The order index is computed for each inserted creative, placing it
                            // after the existing siblings.
                            data.OrderID = ModelOrderIDHelper<MSeniorIosMultiSupremacy>.GetNewOrderIndex(TableHandle, aKey, data);

                            var groupModels = aKey.GetModels<MGroup>(_ParentSelectColumns, new List<SqlWhere>() { new SqlWhere(ESqlConnectionSign.And, null, JW_Group.TableColumn.UUID, longs.ToArray()) });
                            // No matching group means the target node is gone. The shared flag is
                            // cleared so every chunk stops and the transaction is rolled back.
                            if (!groupModels.Any())
                            {
                                App.Logging.LogContext.GetLogger().Print.Error("添加失败,未找到该节点！");
                                _TaskResult = false;
                                return;
                            }
                            var group = new MGroup();
                            //取第0个,数据不可能为空
                            Editor.DalSQLite.BaseDAL.ReaderToModel(groupModels[0], group);
                            // The group's SubAction is marked only when it is not already Add, to
                            // avoid redundant updates.
                            if ((ESubAction)group.SubAction != ESubAction.Add) stmt.Advance.AddUpdate(JW_Group.TableColumn.SubAction, longs.ToArray());
                            // Likewise, the group's EditStatus is marked only when it is not
                            // already Added.
                            if ((EEditStatus)group.EditStatus != EEditStatus.Added) stmt.Advance.AddUpdate(JW_Group.TableColumn.EditStatus, longs.ToArray());

                            // Each parent's statement is its own, so its insert and group marks are
                            // written here, before its result is registered.
                            _TaskResult = _TaskResult & _DBHelper.BatchExecute(stmt.Advance);
                            if (aComm.IsCancel || !_TaskResult)
                            {
                                _DBHelper.Rollback();
                                return;
                            }

                            // Grid and tree registrations are only staged here. They take effect
                            // in the commits after the database commit.
                            _GridAgent.Add(EDataType.SeniorIosMultiSupremacy, (long)stmt.DalResult);
                            _TreeStatus.Add(EDataType.SeniorIosMultiSupremacy, (long)stmt.DalResult);
                    }

                    // At the end of each chunk, a cancel or failure rolls back the shared
                    // transaction.
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        _DBHelper.Rollback();
                        return;
                    }
                });

                #endregion

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // Order matters: the database commits first, then the grid index and the tree
                // status, so the views never show rows that were rolled back.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception e)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 还原子
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel) return false;

                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                new SqlColumn()
                {
                    ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID,
                    TableName = JW_SeniorIosMultiSupremacy.TableName
                },
                new SqlColumn()
                {
                    ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.GroupUUID,
                    TableName = JW_SeniorIosMultiSupremacy.TableName
                },
                new SqlColumn()
                {
                    ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.Tag,
                    TableName = JW_SeniorIosMultiSupremacy.TableName
                },
                };
                // Used as a thread-safe set of the group UUIDs touched. Key and value are the
                // same.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), uuids =>
                {
                    if (aComm.IsCancel || !_TaskResult) return;

                    // The selection is the same as for the tracking edits, but the rows are read
                    // through a raw data reader.
                    var stmts = _Dal.GetSelectStmts(aKey, _SelectColumns, new ESqlConnectionSign[] { ESqlConnectionSign.And }, uuids.ToArray(), new long[] { ActionConfig.BaseActionUUID }, new ESqlAddStmtSign[] { ESqlAddStmtSign.IsNull }, new ESqlEqualSign[] { ESqlEqualSign.Equal });

                    foreach (var stmt in stmts)
                    {
                        // Disposing the reader on every path, including the early return, frees it
                        // before the next statement runs.
                        using (DbDataReader reader = stmt.Value as DbDataReader)
                        {
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    // Returns from the whole chunk, not just this row. Rows
                                    // already processed stay in the transaction until the final
                                    // rollback.
                                    if (aComm.IsCancel || !_TaskResult) return;

                                    MSeniorIosMultiSupremacy data = new MSeniorIosMultiSupremacy();
                                    ReaderToModel(reader, data, _SelectColumns);

                                    // Rows tagged Remove are deleted outright and taken out of the
                                    // grid index. All other rows are restored in place.
                                    if (data.Tag == ETagType.Delete)
                                    {
                                        _GridAgent.Delete(EDataType.SeniorIosMultiSupremacy, data.UUID);
                                        // The shared flag keeps track of whether any delete or
                                        // restore failed.
                                        _TaskResult = _TaskResult & _DBHelper.ExecuteNonQuery(_Dal.GetStmtDelete(aKey, Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID, new object[] { data.UUID }));
                                    }
                                    else
                                    {
                                        _TaskResult = _TaskResult & _DBHelper.ExecuteNonQuery(_Dal.GetStmtRestore(aKey, Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID, new object[] { data.UUID }));
                                    }

                                    // Each group is recorded once, however many of its creatives
                                    // are restored.
                                    _ParentDic[data.GroupUUID] = data.GroupUUID;

                                    // The tree is marked at group level, because the restored
                                    // items change what the parent shows.
                                    _TreeStatus.Add(EDataType.SeniorIosMultiSupremacy, data.GroupUUID);
                                }
                            }
                        }
                    }
                });

                // The repeat check runs once, after all chunks have finished, on the open
                // transaction and before the commit. It is skipped when IgnoreRepeatCheck is not 0
                // or when no rows matched.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                // A cancel or failure at any point discards all deletes and restores.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // Same order as in Add: the database first, then the grid index, then the tree
                // status.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception e)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

#endif

        /// <summary>
        /// 还原 根据父级UUID
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ParentRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            // This method runs inside the caller's connection and transaction, and it neither
            // commits nor rolls back. The caller owns aGridAgent and aTreeStatus and must commit
            // them.
            try
            {
                if (aComm.IsCancel) return false;

                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn()
                    {
                        ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID,
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    },
                    new SqlColumn()
                    {
                        ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.GroupUUID,
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    },
                    new SqlColumn()
                    {
                        ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.Tag,
                        TableName = JW_SeniorIosMultiSupremacy.TableName
                    },
                };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                List<SqlWhere> _Where = new List<SqlWhere>();
                // Selects every creative under the given group, whatever its tag.
                SqlWhere _WhereAdvance = _Dal.GetWhereEqual(ESqlConnectionSign.And, Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.GroupUUID, aUUID);
                _Where.Add(_WhereAdvance);

                // The restore and delete commands are prepared once and reused for every row, with
                // only the UUID parameter reset each time.
                using (var selectCmd = _Dal.GetSelectCommand(aConn, _Where, null, null, _SelectColumns))
                using (var restoreCmd = _Dal.GetRestoreCommand(aConn, 0))
                using (var deleteCmd = _Dal.GetDeleteCommand(aConn, 0))
                using (var reader = _Dal.ExecuteReader(selectCmd))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            // A cancel returns false part-way through. Rows handled before it are
                            // already changed in the caller's transaction, so the caller must roll
                            // back.
                            if (aComm.IsCancel) return false;

                            MSeniorIosMultiSupremacy data = new MSeniorIosMultiSupremacy();
                            ReaderToModel(reader, data, _SelectColumns);

                            // Same rule as in Restore: Remove-tagged rows are deleted and taken
                            // out of the grid index, and the rest are restored.
                            if (data.Tag == ETagType.Delete)
                            {
                                aGridAgent.Delete(EDataType.SeniorIosMultiSupremacy, data.UUID);
                                _Dal.SetParameter(deleteCmd, Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID, data.UUID);
                                _Dal.ExecuteNonQuery(deleteCmd);
                            }
                            else
                            {
                                _Dal.SetParameter(restoreCmd, Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID, data.UUID);
                                _Dal.ExecuteNonQuery(restoreCmd);
                            }

                            _ParentDic[data.GroupUUID] = data.GroupUUID;

                            aTreeStatus.Add(EDataType.SeniorIosMultiSupremacy, data.GroupUUID);
                        }
                    }
                }

                // The repeat check runs on the caller's connection, so its effects belong to the
                // caller's transaction.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }

                return true;
            }
            catch (Exception e)
            {
                // Errors are only logged here. The false return tells the caller to roll back.
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }
    }
}
