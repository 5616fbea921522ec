using System;
using System.Collections.Generic;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System.Text.RegularExpressions;
using System.Data.Common;
using System.Collections.Concurrent;
using Pro.Common;
using Editor.Domain.Config;
using App.Logging;

using EditorTableColumnName = Editor.Domain.EditorDB.TableColumn.CLinks;

namespace Editor.BLL.EditorDB
{
    public partial class BLinks
    {
        /// <summary>
        /// Worker for one page of link UUIDs. It moves links into _ParentGroup: each source row is
        /// copied under the group with a new UUID, then the source row is removed or marked
        /// deleted. Several pages share one Context and run in parallel, so all shared counters and
        /// flags sit in Context.
        /// </summary>
        private sealed class LinkGroupItemContext
        {
            public MGroup _ParentGroup;
            public LinkBatchTask Context;

            internal void CopyLinksToGroup(List<long> taskUuid)
            {
                try
                {
                    // Another page may already have failed or the user may have cancelled.
                    // Checking here avoids building commands and opening a reader for a page whose
                    // work would be thrown away.
                    if (!Context._TaskResult)
                    {
                        return;
                    }
                    if (Context.aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = linkDal.GetWhereContain(ESqlConnectionSign.And, EditorTableColumnName.UUID, taskUuid);
                    wheres.Add(where);
                    // The update and delete commands are built once per page with UUID 0 as a
                    // placeholder. Only the UUID parameter is reset for each row, so one statement
                    // is reused across the whole page.
                    using (DbCommand queryCmd = linkDal.GetSelectCommand(Context._DBHelper.Conn, wheres, null, null, Context._SelectColumns))
                    {
                        using (DbCommand updateCmd = linkDal.GetUpdateCommand(Context._DBHelper.Conn, 0, Context._UpdateColumns))
                        {
                            using (DbCommand deleteCmd = linkDal.GetDeleteCommand(Context._DBHelper.Conn, 0))
                            {
                                using (DbDataReader reader = linkDal.ExecuteReader(queryCmd))
                                {
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            // These checks repeat for every row so that a failure
                                            // in a parallel page, or a cancel, stops this page in
                                            // the middle rather than after it finishes.
                                            if (!Context._TaskResult)
                                            {
                                                return;
                                            }
                                            if (Context.aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            MLinks model = new MLinks();
                                            ReaderToModel(reader, model, Context._SelectColumns);
                                            // The new UUID comes from the target database key. The
                                            // copy therefore never reuses the source UUID, and the
                                            // source row can still be deleted or tagged by its old
                                            // UUID afterwards.
                                            long newUUID = Editor.BLL.Factory.GuidFactory.GetGuid(Context.aKey);
                                            DbCommand com = linkDal.GetCopyCommand(Context._DBHelper.Conn, model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, newUUID);
                                            linkDal.ExecuteNonQuery(com);
                                            // The grid index and tree status are updated only
                                            // after the copy command has run. A thrown error
                                            // therefore leaves the indexes without an entry for a
                                            // row that was never written.
                                            Context._GridAgent.Add(EDataType.Links, _ParentGroup.UUID, newUUID);
                                            Context._TreeStatus.Add(EDataType.Links, _ParentGroup.UUID);
                                            Context._ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                                            // A row tagged Add has no baseline version, so it is
                                            // deleted outright and dropped from the grid index.
                                            // Any other row is kept and tagged Delete, which
                                            // leaves its removal visible as a change.
                                            if (model.Tag == ETagType.Add)
                                            {
                                                Context._GridAgent.Delete(EDataType.Links, model.UUID);
                                                linkDal.SetParameter(deleteCmd, EditorTableColumnName.UUID, model.UUID);
                                                linkDal.ExecuteNonQuery(deleteCmd);
                                            }
                                            else
                                            {
                                                model.Tag = ETagType.Delete;
                                                // LastUpdateTime is set per row here. Rows moved in
                                                // one run therefore carry slightly different times,
                                                // unlike the shared _UpdateTime used by
                                                // LinkUpdateWorker.
                                                model.LastUpdateTime = DateTime.Now;
                                                linkDal.SetParameter(updateCmd, EditorTableColumnName.UUID, model.UUID);
                                                linkDal.SetParameter(updateCmd, model, Context._UpdateColumns);
                                                linkDal.ExecuteNonQuery(updateCmd);
                                            }
                                            // The source group is also marked, because it lost a
                                            // link and its tree node must refresh too.
                                            Context._TreeStatus.Add(EDataType.Links, model.GroupUUID);
                                            Context._ParentDic[model.GroupUUID] = model.GroupUUID;
                                            // CountIncrement takes the shared counter by ref
                                            // because parallel pages all add to the same
                                            // _TaskCurrentCount.
                                            MyTools.CountIncrement(ref Context._TaskCurrentCount);
                                            Context.aComm.ReportValue(Context._TaskCurrentCount, Context._TaskTotalCount, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are not rethrown. Clearing the shared _TaskResult is the only
                    // signal to the caller and to the other pages, which stop at their next check.
                    LogContext.GetLogger().Print.Error(ex);
                    Context._TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Shared state for LinkCopyWorker pages. It has no update columns because a plain copy
        /// never touches the source rows.
        /// </summary>
        private sealed class LinkCopyContext
        {
            public DBHelper _DBHelper;
            public TaskCommand aComm;
            public Domain.Common.DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _SelectColumns;
            public bool _TaskResult;
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// Worker for one page of a copy. It differs from CopyLinksToGroup in that source rows are
        /// left untouched and only the new copies are indexed.
        /// </summary>
        private sealed class LinkCopyWorker
        {
            public MGroup _ParentGroup;
            public LinkCopyContext Context;

            internal void CopyLinksOnly(List<long> taskUuid)
            {
                try
                {
                    // No result or cancel check comes before the query. On a failed or cancelled
                    // run, the page still opens its reader, and stops at the first row.
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = linkDal.GetWhereContain(ESqlConnectionSign.And, EditorTableColumnName.UUID, taskUuid);
                    wheres.Add(where);
                    using (DbCommand queryCmd = linkDal.GetSelectCommand(Context._DBHelper.Conn, wheres, null, null, Context._SelectColumns))
                    {
                        using (DbDataReader reader = linkDal.ExecuteReader(queryCmd))
                        {
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    if (!Context._TaskResult)
                                    {
                                        return;
                                    }
                                    if (Context.aComm.IsCancel)
                                    {
                                        return;
                                    }
                                    MLinks model = new MLinks();
                                    ReaderToModel(reader, model, Context._SelectColumns);
                                    long newUUID = Editor.BLL.Factory.GuidFactory.GetGuid(Context.aKey);
                                    DbCommand com = linkDal.GetCopyCommand(Context._DBHelper.Conn, model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, newUUID);
                                    linkDal.ExecuteNonQuery(com);
                                    Context._GridAgent.Add(EDataType.Links, _ParentGroup.UUID, newUUID);
                                    Context._TreeStatus.Add(EDataType.Links, _ParentGroup.UUID);
                                    // Only the target group is recorded, since no source group
                                    // changes in a plain copy.
                                    Context._ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                                    MyTools.CountIncrement(ref Context._TaskCurrentCount);
                                    Context.aComm.ReportValue(Context._TaskCurrentCount, Context._TaskTotalCount, null);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    Context._TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Shared state for importing links from _SourceDBHelper into _TargetDBHelper.
        /// _ValidColumns, _PCPara and _MPara are passed straight to UpdateTrackPara for every row.
        /// </summary>
        private sealed class CrossDbLinkPasteContext
        {
            public TaskCommand aComm;
            public DBHelper _SourceDBHelper;
            public DBHelper _TargetDBHelper;
            public Domain.Common.DBKey aKey;
            public List<string> _ValidColumns;
            public string _PCPara;
            public string _MPara;
            public GridIndexFactory _GridAgent;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// Worker for one page of a cross-database import. Each source row is re-parented to
        /// _ParentGroup, given add defaults and revalidated, then inserted into the target.
        /// </summary>
        private sealed class CrossDbLinkGroupItemContext
        {
            public MGroup _ParentGroup;
            public CrossDbLinkPasteContext Context;

            internal void ImportLinks(List<long> taskUuid)
            {
                try
                {
                    if (!Context._TaskResult)
                    {
                        return;
                    }
                    if (Context.aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = linkDal.GetWhereContain(ESqlConnectionSign.And, EditorTableColumnName.UUID, taskUuid);
                    wheres.Add(where);
                    // A null column list selects every column. The full row is needed because it
                    // is inserted as a new record, not partially updated.
                    using (DbCommand queryCmd = linkDal.GetSelectCommand(Context._SourceDBHelper.Conn, wheres, null, null, null))
                    {
                        // One insert command serves the whole page. Its parameters are overwritten
                        // from each model before every execution.
                        using (DbCommand transCmd = linkDal.GetInsertCommand(Context._TargetDBHelper.Conn))
                        {
                            using (DbDataReader reader = linkDal.ExecuteReader(queryCmd))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        // A new filter is made for each row. Its column list is
                                        // assigned further down, before any RemoveAll uses it.
                                        LocalStatusFilter filter = new LocalStatusFilter();
                                        if (!Context._TaskResult)
                                        {
                                            return;
                                        }
                                        if (Context.aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MLinks model = new MLinks();
                                        ReaderToModel(reader, model, null);
                                        // Group and plan fields are replaced before SetAddDefault
                                        // and ToValid run. Defaults and validation therefore see
                                        // the row as it will sit in the target.
                                        model.GroupID = _ParentGroup.ID;
                                        model.GroupUUID = _ParentGroup.UUID;
                                        model.PlanID = _ParentGroup.PlanID;
                                        model.PlanUUID = _ParentGroup.PlanUUID;
                                        string localStatus = model.LocalStatus;
                                        SetAddDefault(Context.aKey, model);
                                        // These are the columns whose old LocalStatus entries are
                                        // replaced or cleared on import. Entries for any other
                                        // column carry over from the source row unchanged.
                                        filter._Cols = new List<string>() {
#if LINKS_OTHER_COLUMNS // Color/StokeWeight/Describe/F4/AreaCode: another product's columns, no table holds them
                                            EditorTableColumnName.Color,
                                            EditorTableColumnName.StokeWeight,
                                            EditorTableColumnName.Describe,
                                            EditorTableColumnName.F4,
#endif
                                            EditorTableColumnName.LocalStatus,
                                            EditorTableColumnName.Tag ,
#if LINKS_OTHER_COLUMNS
                                            EditorTableColumnName.AreaCode ,
#endif
                                            EditorTableColumnName.GroupID ,
                                            EditorTableColumnName.GroupUUID ,
                                            EditorTableColumnName.LastUpdateTime
                                        };
                                        // Each ValidResult becomes one LocalStatusModel that holds
                                        // only the column name and error code.
                                        List<ValidResult> valids = ToValid(Context.aKey, model);
                                        List<LocalStatusModel> adds = new List<LocalStatusModel>();
                                        List<LocalStatusModel> localStatus2;
                                        if (valids != null && valids.Count > 0)
                                        {
                                            foreach (ValidResult item in valids)
                                            {
                                                LocalStatusModel local = new LocalStatusModel();
                                                local.ColumnName = item.ColumnName;
                                                local.ErrorCode = item.ErrorCode;
                                                adds.Add(local);
                                            }
                                        }
                                        // LocalStatus is read after SetAddDefault. The merge
                                        // therefore starts from whatever status SetAddDefault left
                                        // on the model.
                                        localStatus2 = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                        if (adds != null && adds.Count > 0)
                                        {
                                            if (localStatus2 == null)
                                            {
                                                localStatus2 = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                // Old entries for the listed columns are removed
                                                // before the new ones are appended. Without this, a
                                                // column validated again would carry both its stale
                                                // and its current error.
                                                localStatus2.RemoveAll(filter.ContainsColumnName);
                                            }
                                            localStatus2.AddRange(adds);
                                        }
                                        else if (localStatus2 != null)
                                        {
                                            // When validation returns no errors, old entries for
                                            // the listed columns are cleared. Entries for other
                                            // columns are kept.
                                            localStatus2.RemoveAll(filter.ContainsColumnNameForRemoval);
                                        }
                                        // An empty or missing list is stored as an empty string,
                                        // not as an empty JSON array. For example, a row whose
                                        // only error was on Color and now passes ends with
                                        // LocalStatus "".
                                        if (localStatus2 == null || localStatus2.Count == 0)
                                        {
                                            localStatus = "";
                                        }
                                        else
                                        {
                                            localStatus = JsonHelper.SerializeObject(localStatus2);
                                        }
                                        model.LocalStatus = localStatus;
                                        // Track fields are set after LocalStatus is final and
                                        // before the parameters are bound, so the inserted row
                                        // carries both.
                                        UpdateTrackPara(Context.aKey, model, Context._ValidColumns, Context._PCPara, Context._MPara);
                                        linkDal.SetParameter(transCmd, model);
                                        linkDal.ExecuteNonQuery(transCmd);
                                        // The grid entry is keyed by the re-parented GroupUUID,
                                        // which is the target group.
                                        Context._GridAgent.Add(EDataType.Links, model.GroupUUID, model.UUID);
                                        MyTools.CountIncrement(ref Context._TaskCurrentCount);
                                        Context.aComm.ReportValue(Context._TaskCurrentCount, Context._TaskTotalCount, null);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    Context._TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Predicates over a fixed column list for List.RemoveAll. _Cols must be assigned before
        /// either method is used.
        /// </summary>
        private sealed class LocalStatusFilter
        {
            public List<string> _Cols;

            internal bool ContainsColumnName(LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }

            internal bool ContainsColumnNameForRemoval(LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// Holder for a column list. Both predicates test whether an entry's ColumnName appears in
        /// _Cols.
        /// </summary>
        private sealed class ColumnsHolder
        {
            public List<string> _Cols;

            internal bool IsUpdateColumn(LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }

            internal bool IsUpdateColumnForRemoval(LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// Worker for one page of a field edit. It applies aData to each link, revalidates the row,
        /// merges LocalStatus and writes back only _UpdateColumns.
        /// </summary>
        private sealed class LinkUpdateWorker
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public URLEditModel aData;
            public Domain.Common.DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;

            internal void UpdateLinks(List<long> taskUuid)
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
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = linkDal.GetWhereContain(ESqlConnectionSign.And, EditorTableColumnName.UUID, taskUuid);
                    wheres.Add(where);
                    using (DbCommand queryCmd = linkDal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, null))
                    {
                        // _UpdateColumns is turned into an array for each call. Builder and binder
                        // must receive the same list, or the parameters will not line up with the
                        // statement.
                        using (DbCommand upCmd = linkDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand upCmdDefaultTag = linkDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader reader = linkDal.ExecuteReader(queryCmd))
                                {
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            MLinks model = new MLinks();
                                            ReaderToModel(reader, model, null);
                                            // When URLEditFun returns false, the row still
                                            // advances progress so the bar reaches the total. It
                                            // is not written and does not count toward
                                            // SuccessCount.
                                            if (!URLEditFun(model, aData))
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            }
                                            else
                                            {
                                                List<ValidResult> valids = ToValid(aKey, model);
                                                // adds stays null when validation passes, which
                                                // sends the merge to the clearing branch below.
                                                List<LocalStatusModel> adds = null;
                                                List<LocalStatusModel> localStatus;
                                                if (valids != null && valids.Count > 0)
                                                {
                                                    adds = new List<LocalStatusModel>();
                                                    foreach (ValidResult item in valids)
                                                    {
                                                        LocalStatusModel local = new LocalStatusModel();
                                                        local.ColumnName = item.ColumnName;
                                                        local.ErrorCode = item.ErrorCode;
                                                        adds.Add(local);
                                                    }
                                                }
                                                localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                                if (adds != null && adds.Count > 0)
                                                {
                                                    if (localStatus == null)
                                                    {
                                                        localStatus = new List<LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        // Stale entries are dropped before the new errors
                                                        // are appended, so each column keeps at most its
                                                        // current errors.
                                                        localStatus.RemoveAll(ColumnPredicates.Instance.MatchesStatusColumn1);
                                                    }
                                                    localStatus.AddRange(adds);
                                                }
                                                else if (localStatus != null)
                                                {
                                                    localStatus.RemoveAll(ColumnPredicates.Instance.MatchesStatusColumn1);
                                                }
                                                if (localStatus == null || localStatus.Count == 0)
                                                {
                                                    // An empty status is stored as "" rather than "[]",
                                                    // in line with the import path.
                                                    model.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    model.LocalStatus = JsonHelper.SerializeObject(localStatus);
                                                }
                                                // Only an unchanged (Default) row becomes Update. Rows
                                                // tagged Add keep their tag so that later moves can
                                                // still delete them physically.
                                                if (model.Tag == ETagType.Default)
                                                {
                                                    model.Tag = ETagType.Update;
                                                }
                                                // A single _UpdateTime is shared by all pages, so
                                                // every row edited in one run gets the same
                                                // timestamp.
                                                model.LastUpdateTime = _UpdateTime;
                                                linkDal.SetParameter(upCmd, EditorTableColumnName.UUID, model.UUID);
                                                linkDal.SetParameter(upCmd, model, _UpdateColumns.ToArray());
                                                linkDal.ExecuteNonQuery(upCmd);
                                                // The default-tag command runs after the main update
                                                // and only when IgnoreTagCheck is 0. It sees the row
                                                // as just written.
                                                if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    linkDal.SetParameter(upCmdDefaultTag, EditorTableColumnName.UUID, model.UUID);
                                                    linkDal.ExecuteNonQuery(upCmdDefaultTag);
                                                }
                                                _TreeStatus.Add(EDataType.Links, model.GroupUUID);
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                // SuccessCount counts only rows actually written.
                                                // For example, 100 selected rows with 30 rejected by
                                                // URLEditFun give progress 100/100 and SuccessCount
                                                // 70.
                                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Clearing _TaskResult stops every other page that shares this worker at its
                    // next row check.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        private sealed partial class WordReplaceContext
        {
            public TaskCommand aComm;
            public WordReplaceEditModel aData;
            public DBHelper _DBHelper;
            public Domain.Common.DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public Regex _Regex;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public bool _NeedRepeat;
            public DateTime _UpdateTime;
            public ConcurrentDictionary<long, long> _ParentDic;
        }
    }
}
