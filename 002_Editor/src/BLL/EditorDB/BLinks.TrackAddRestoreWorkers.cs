/*
 * Defines per-batch workers that rewrite link records for the tasks nested in BLinks. Each worker
 * receives a list of link or group UUIDs for one batch and selects the matching rows. It applies
 * one action per row through commands built once and re-parameterised on every pass: revalidation,
 * copying under groups, restoring, finalising, or re-adding. Workers share a _TaskResult flag, set
 * false on any exception, that makes later calls return at once, and they check aComm.IsCancel
 * before doing work. Every processed row bumps _TaskCurrentCount, reports progress, and records
 * its group UUID in the tree-status factory.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BLinks
    {
        #region 保存定稿前 验证规则
        private sealed partial class DelTrackParaScope
        {
            /// <summary>
            /// Revalidates each link in the batch and merges the result into its stored LocalStatus
            /// JSON. Entries for columns in _UpdateColumn are replaced by fresh errors, and entries
            /// for other columns are kept. Example: stored [{Name,E1},{Url,E2}], _UpdateColumn
            /// [Url], new errors [{Url,E3}] gives [{Name,E1},{Url,E3}]. With no new errors it gives
            /// [{Name,E1}].
            /// </summary>
            internal void SyncLocalStatus(List<Int64> taskUuid)
            {
                try
                {
                    // _TaskResult carries over from earlier batches, so one failed batch turns
                    // every later call into a no-op.
                    if (aCommand.IsCancel == true || _TaskResult == false)
                    {
                        return;
                    }
                    var tSqlWhere = new List<SqlWhere>();
                    tSqlWhere.Add(BLinks.linkDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLinks.UUID, taskUuid));
                    var tSelectComm = BLinks.linkDal.GetSelectCommand(_DBHelper.Conn, tSqlWhere, null, null);
                    // The update and default-tag commands are built once with placeholder key 0;
                    // the UUID parameter is overwritten for each row before execution.
                    var tUpdateComm = BLinks.linkDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumn);
                    var tDefaultTagComm = BLinks.linkDal.GetDefaultTagCommand(_DBHelper.Conn, 0L);
                    using (var _Reader = BLinks.linkDal.ExecuteReader(tSelectComm))
                    {
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                var tData = new MLinks();
                                BLinks.ReaderToModel(_Reader, tData);
                                // When ClearLinkUrls returns false the row is still counted, so
                                // progress reaches the total, but it is neither validated nor
                                // written back.
                                if (BLinks.ClearLinkUrls(tData, _ValidColumns) == false)
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    continue;
                                }
                                // Only the column name and error code of each validation error are
                                // kept in the stored status.
                                var tErrors = BLinks.ToValid(aKey, tData);
                                //存储验证结果
                                List<LocalStatusModel> tLocalStatusList = null;
                                if (tErrors != null && tErrors.Count > 0)
                                {
                                    tLocalStatusList = new List<LocalStatusModel>();
                                    foreach (var item in tErrors)
                                    {
                                        var tLocal = new LocalStatusModel();
                                        tLocal.ColumnName = item.ColumnName;
                                        tLocal.ErrorCode = item.ErrorCode;
                                        tLocalStatusList.Add(tLocal);
                                    }
                                }
                                // The stored status may deserialize to null when the column holds
                                // no list; both branches below allow for that.
                                var tLocalStatusList2 = JsonHelper.Deserialize<List<LocalStatusModel>>(tData.LocalStatus);
                                if (tLocalStatusList != null && tLocalStatusList.Count > 0)
                                {
                                    if (tLocalStatusList2 == null)
                                    {
                                        tLocalStatusList2 = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        // The delegate is cached in a field, so the method group
                                        // is converted once per scope rather than once per row.
                                        tLocalStatusList2.RemoveAll(CachedValidPredicate ?? (CachedValidPredicate = ContainsUpdateColumn));//如果这一列修改了 
                                    }
                                    tLocalStatusList2.AddRange(tLocalStatusList);
                                }
                                else if (tLocalStatusList2 != null)
                                {
                                    // No fresh errors: stale entries for the updated columns are
                                    // dropped because those columns now pass validation, and
                                    // entries for untouched columns remain.
                                    tLocalStatusList2.RemoveAll(CachedInvalidPredicate ?? (CachedInvalidPredicate = ContainsUpdateColumnForRemoval));//如果这一列修改了 
                                }
                                if (tLocalStatusList2 == null || tLocalStatusList2.Count == 0)
                                {
                                    // An empty list is stored as an empty string rather than as an
                                    // empty JSON array.
                                    tData.LocalStatus = "";
                                }
                                else
                                {
                                    tData.LocalStatus = JsonHelper.SerializeObject(tLocalStatusList2);
                                }

                                #region =====修改标志Tag=====
                                // Only Default becomes Update; rows already tagged Add or Delete
                                // keep their tag so later finalising still treats them
                                // accordingly.
                                if (tData.Tag == ETagType.Default)
                                {
                                    tData.Tag = ETagType.Update;
                                }
                                #endregion

                                tData.LastUpdateTime = _UpdateTime;

                                BLinks.linkDal.SetParameter(tUpdateComm, Editor.Domain.EditorDB.TableColumn.CLinks.UUID, tData.UUID);
                                // Only the columns listed in _UpdateColumn are bound from the
                                // model, so any other field changed above is not persisted unless
                                // listed.
                                BLinks.linkDal.SetParameter(tUpdateComm, tData, _UpdateColumn.ToArray());
                                BLinks.linkDal.ExecuteNonQuery(tUpdateComm);

                                // The second command runs only when the IgnoreTagCheck setting is
                                // 0, after the row update has executed.
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    BLinks.linkDal.SetParameter(tDefaultTagComm, Editor.Domain.EditorDB.TableColumn.CLinks.UUID, tData.UUID);
                                    BLinks.linkDal.ExecuteNonQuery(tDefaultTagComm);
                                }

                                // The group UUID is recorded so the tree can refresh the edit
                                // status of every group touched in this batch.
                                _TreeStatus.Add(EDataType.Links, tData.GroupUUID);

                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error("Link local status sync failed", ex);
                    _TaskResult = false;
                }
            }

            /// <summary>
            /// Predicate for RemoveAll: true when the entry's column is one of the columns being
            /// updated, which marks its stored error as outdated.
            /// </summary>
            internal bool ContainsUpdateColumn(LocalStatusModel e)
            {
                return _UpdateColumn.Contains<string>(e.ColumnName);
            }

            internal bool ContainsUpdateColumnForRemoval(LocalStatusModel e)
            {
                return _UpdateColumn.Contains<string>(e.ColumnName);
            }
        }
        #endregion

        #region 定稿 还原定稿子对象
        /// <summary>
        /// Holds the shared state for copying the template link aData under every group in a batch.
        /// The same instance is read and updated by LinkCopyRowHandler through its Parent
        /// reference.
        /// </summary>
        private sealed class AddLinkScope
        {
            /// <summary>
            /// Supplies cancellation checks and receives progress reports.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public MLinks aData;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Set to false on any failure; checked before and during each batch so work stops
            /// after the first error.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Rows processed so far, compared against _TaskTotalCount in every progress report.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// Columns read from the group rows; CopyLinkRow needs GroupID, UUID, PlanID and
            /// PlanUUID among them.
            /// </summary>
            public SqlColumn[] _ParentSelectColumns;

            /// <summary>
            /// Selects the group rows whose UUID is in the batch and streams them into
            /// LinkCopyRowHandler.CopyLinkRow through the reader callback. One insert command
            /// serves every row.
            /// </summary>
            internal void CopyLinksToGroups(List<Int64> taskUuid)
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (aComm.IsCancel == true)
                    {
                        return;
                    }
                    var tSqlWhere = new List<SqlWhere>();
                    tSqlWhere.Add(DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLinks.UUID, taskUuid));
                    var tHandler = new LinkCopyRowHandler();
                    tHandler.Parent = this;
                    tHandler._InsertComm = BLinks.linkDal.GetInsertCommand(_DBHelper.Conn);
                    // The insert command lives only for the duration of GetDataReader, which
                    // drives the callback over every selected row before returning.
                    using (tHandler._InsertComm)
                    {
                        BGroup.GetDataReader(_DBHelper.Conn, tSqlWhere, null, null, tHandler.CopyLinkRow, _ParentSelectColumns.ToArray());
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Callback object that turns each group row into a new link row, writing through the
        /// insert command and the state of its parent scope.
        /// </summary>
        private sealed class LinkCopyRowHandler
        {
            public DbCommand _InsertComm;
            public AddLinkScope Parent;

            /// <summary>
            /// Inserts one copy of the template link per group row read. Failures and cancellation
            /// are re-checked on every row, so a long stream can stop partway.
            /// </summary>
            internal void CopyLinkRow(DbDataReader _Reader)
            {
                if (_Reader != null)
                {
                    while (_Reader.Read())
                    {
                        if (Parent._TaskResult == false)
                        {
                            return;
                        }
                        if (Parent.aComm.IsCancel == true)
                        {
                            return;
                        }
                        var tData = new MLinks();
                        // Template fields are copied first; the parent identity fields and keys
                        // below are then overwritten for this group.
                        tData.BaseCopy(Parent.aData);

                        // The copy takes its group identity from the group row's own ID and UUID,
                        // and its plan identity from the same row.
                        tData.GroupID = MyConvert.ToLong(_Reader[Editor.Domain.EditorDB.TableColumn.CLinks.GroupID]);//父对象ID
                        tData.GroupUUID = MyConvert.ToLong(_Reader[Editor.Domain.EditorDB.TableColumn.CLinks.UUID]);//父对象UUID
                        tData.PlanID = MyConvert.ToLong(_Reader[Editor.Domain.EditorDB.TableColumn.CLinks.PlanID]);
                        tData.PlanUUID = MyConvert.ToLong(_Reader[Editor.Domain.EditorDB.TableColumn.CLinks.PlanUUID]);

                        // ID is reset to 0 and a fresh UUID is drawn from GuidFactory under aKey,
                        // so each copy is a distinct record.
                        tData.ID = 0;
                        tData.UUID = GuidFactory.GetGuid(Parent.aKey);

                        BLinks.linkDal.SetParameter(_InsertComm, tData);
                        BLinks.linkDal.ExecuteNonQuery(_InsertComm);

                        // The new link is registered in the grid index under its group so it
                        // appears alongside that group's other links.
                        Parent._GridAgent.Add(EDataType.Links, tData.GroupUUID, tData.UUID);
                        Parent._TreeStatus.Add(EDataType.Links, tData.GroupUUID);

                        MyTools.CountIncrement(ref Parent._TaskCurrentCount);
                        Parent.aComm.ReportValue(Parent._TaskCurrentCount, Parent._TaskTotalCount, null);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Worker that rolls back a batch of links, using the same shared flag, counters and
        /// group-tracking state as the other workers.
        /// </summary>
        private sealed class LinkRestoreTask
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            /// <summary>
            /// Columns read for each link; Tag, UUID and GroupUUID must be among them for the
            /// branching and tracking below.
            /// </summary>
            public SqlColumn[] _SelectColumns;
            /// <summary>
            /// Used as a set of touched group UUIDs (key equals value); a concurrent dictionary
            /// lets several workers add to it.
            /// </summary>
            public ConcurrentDictionary<Int64, Int64> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// Links tagged Delete are removed from the grid index and physically deleted. Every
            /// other link is passed to the restore command by UUID. Either way, the row's group is
            /// recorded as touched.
            /// </summary>
            internal void RestoreLinks(List<Int64> taskUuid)
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (aComm.IsCancel == true)
                    {
                        return;
                    }
                    var tSqlWhere = new List<SqlWhere>();
                    tSqlWhere.Add(BLinks.linkDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLinks.UUID, taskUuid));

                    // The select, restore and delete commands and the reader are all disposed when
                    // the loop ends or returns early.
                    using (var tSelectComm = BLinks.linkDal.GetSelectCommand(_DBHelper.Conn, tSqlWhere, null, null, _SelectColumns))
                    using (var tRestoreComm = BLinks.linkDal.GetRestoreCommand(_DBHelper.Conn, 0L))
                    using (var tDeleteComm = BLinks.linkDal.GetDeleteCommand(_DBHelper.Conn, 0L))
                    using (var _Reader = BLinks.linkDal.ExecuteReader(tSelectComm))
                    {
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                // Re-checked per row so a failure elsewhere or a cancellation
                                // stops this reader without finishing the batch.
                                if (_TaskResult == false)
                                {
                                    return;
                                }
                                if (aComm.IsCancel == true)
                                {
                                    return;
                                }
                                var tData = new MLinks();
                                BLinks.ReaderToModel(_Reader, tData, _SelectColumns);

                                // A link marked Delete is removed from the grid index before its
                                // row is deleted, so the index never keeps a UUID whose row is
                                // gone.
                                if (tData.Tag == ETagType.Delete)
                                {
                                    _GridAgent.Delete(EDataType.Links, tData.UUID);
                                    BLinks.linkDal.SetParameter(tDeleteComm, Editor.Domain.EditorDB.TableColumn.CLinks.UUID, tData.UUID);
                                    BLinks.linkDal.ExecuteNonQuery(tDeleteComm);
                                }
                                else
                                {
                                    BLinks.linkDal.SetParameter(tRestoreComm, Editor.Domain.EditorDB.TableColumn.CLinks.UUID, tData.UUID);
                                    BLinks.linkDal.ExecuteNonQuery(tRestoreComm);
                                }
                                // Assigning through the indexer overwrites existing keys, so many
                                // links in one group leave a single entry and never throw on
                                // duplicates.
                                _ParentDic[tData.GroupUUID] = tData.GroupUUID;
                                _TreeStatus.Add(EDataType.Links, tData.GroupUUID);

                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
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
        }

        #region ============ 保存定稿 ============
        /// <summary>
        /// Worker that finalises a batch of links: it deletes rows tagged Delete and marks all
        /// other rows as committed.
        /// </summary>
        private sealed class DeleteContext
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            /// <summary>
            /// Column names written by the update command; Tag and LastUpdateTime are persisted
            /// only if they appear here.
            /// </summary>
            public string[] _UpdateColumns;
            public ConcurrentDictionary<Int64, Int64> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// Delete-tagged links are removed from the grid index and the table. Every other link
            /// is retagged Add with the current time and written through the update command limited
            /// to _UpdateColumns. Example: rows tagged Update and Delete give one row now tagged
            /// Add and one row gone, and both groups land in _ParentDic.
            /// </summary>
            internal void UpdateOrDeleteLinks(List<Int64> taskUuid)
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (aComm.IsCancel == true)
                    {
                        return;
                    }

                    var tSqlWhere = new List<SqlWhere>();
                    tSqlWhere.Add(BLinks.linkDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLinks.UUID, taskUuid));

                    using (var tSelectComm = BLinks.linkDal.GetSelectCommand(_DBHelper.Conn, tSqlWhere, null, null, _SelectColumns))
                    using (var tUpdateComm = BLinks.linkDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                    using (var tDeleteComm = BLinks.linkDal.GetDeleteCommand(_DBHelper.Conn, 0L))
                    using (var _Reader = BLinks.linkDal.ExecuteReader(tSelectComm))
                    {
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                if (_TaskResult == false)
                                {
                                    return;
                                }
                                if (aComm.IsCancel == true)
                                {
                                    return;
                                }

                                var tData = new MLinks();
                                BLinks.ReaderToModel(_Reader, tData, _SelectColumns);

                                if (tData.Tag == ETagType.Delete)
                                {
                                    _GridAgent.Delete(EDataType.Links, tData.UUID);
                                    BLinks.linkDal.SetParameter(tDeleteComm, Editor.Domain.EditorDB.TableColumn.CLinks.UUID, tData.UUID);
                                    BLinks.linkDal.ExecuteNonQuery(tDeleteComm);
                                }
                                else
                                {
                                    // Whatever the earlier tag (Default, Update or Add), a
                                    // surviving link is stored as Add.
                                    tData.Tag = ETagType.Add;
                                    tData.LastUpdateTime = DateTime.Now;
                                    BLinks.linkDal.SetParameter(tUpdateComm, Editor.Domain.EditorDB.TableColumn.CLinks.UUID, tData.UUID);
                                    BLinks.linkDal.SetParameter(tUpdateComm, tData, _UpdateColumns);
                                    BLinks.linkDal.ExecuteNonQuery(tUpdateComm);
                                }
                                _ParentDic[tData.GroupUUID] = tData.GroupUUID;
                                _TreeStatus.Add(EDataType.Links, tData.GroupUUID);

                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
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
        }
        #endregion

        /// <summary>
        /// Worker that, for each link in a batch, inserts a copy under a new UUID and then deletes
        /// or finalises the original row.
        /// </summary>
        private sealed class DeleteReAddContext
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// For every selected link, the re-add command is built with the old UUID, the plan and
            /// group identity, and a fresh UUID, then executed. The original row is then handled
            /// like UpdateOrDeleteLinks does: deleted if tagged Delete, otherwise retagged Add.
            /// Unlike that worker, it does not track touched groups in a parent dictionary.
            /// </summary>
            internal void DeleteReAddLinks(List<Int64> taskUuid)
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (aComm.IsCancel == true)
                    {
                        return;
                    }
                    var tSqlWhere = new List<SqlWhere>();
                    tSqlWhere.Add(BLinks.linkDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLinks.UUID, taskUuid));

                    using (var tSelectComm = BLinks.linkDal.GetSelectCommand(_DBHelper.Conn, tSqlWhere, null, null, _SelectColumns))
                    using (var tUpdateComm = BLinks.linkDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                    using (var tDeleteComm = BLinks.linkDal.GetDeleteCommand(_DBHelper.Conn, 0L))
                    using (var _Reader = BLinks.linkDal.ExecuteReader(tSelectComm))
                    {
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                if (_TaskResult == false)
                                {
                                    return;
                                }
                                if (aComm.IsCancel == true)
                                {
                                    return;
                                }
                                var tData = new MLinks();
                                BLinks.ReaderToModel(_Reader, tData, _SelectColumns);

                                // A new UUID is drawn for every row, so each original receives its
                                // own distinct copy.
                                var tNewUuid = GuidFactory.GetGuid(aKey);
                                // Unlike the reused update and delete commands, the re-add command
                                // is created per row because its key values are passed at
                                // construction.
                                var tReAddComm = BLinks.linkDal.GetDeleteReAddCommand(_DBHelper.Conn, tData.UUID, tData.PlanUUID, tData.PlanID, tData.GroupUUID, tData.GroupID, tNewUuid);
                                BLinks.linkDal.ExecuteNonQuery(tReAddComm);
                                // The new copy is indexed under the original's group before the
                                // original is processed, including when the original is then
                                // deleted.
                                _GridAgent.Add(EDataType.Links, tData.GroupUUID, tNewUuid);

                                if (tData.Tag == ETagType.Delete)
                                {
                                    _GridAgent.Delete(EDataType.Links, tData.UUID);
                                    BLinks.linkDal.SetParameter(tDeleteComm, Editor.Domain.EditorDB.TableColumn.CLinks.UUID, tData.UUID);
                                    BLinks.linkDal.ExecuteNonQuery(tDeleteComm);
                                }
                                else
                                {
                                    tData.Tag = ETagType.Add;
                                    tData.LastUpdateTime = DateTime.Now;
                                    BLinks.linkDal.SetParameter(tUpdateComm, Editor.Domain.EditorDB.TableColumn.CLinks.UUID, tData.UUID);
                                    BLinks.linkDal.SetParameter(tUpdateComm, tData, _UpdateColumns);
                                    BLinks.linkDal.ExecuteNonQuery(tUpdateComm);
                                }
                                _TreeStatus.Add(EDataType.Links, tData.GroupUUID);

                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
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
        }

        /// <summary>
        /// Holds the same batch state as the other workers (command, connection, key, indexes,
        /// flag, columns, parent set and counters) and defines no methods of its own.
        /// </summary>
        private sealed class LinkBatchTask
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public ConcurrentDictionary<Int64, Int64> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }
    }
}
