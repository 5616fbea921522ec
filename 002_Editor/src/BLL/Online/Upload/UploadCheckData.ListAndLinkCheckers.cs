/*
 * Checks pending upload rows of lists, links, normal and mobile work items, and collects the group
 * and plan UUIDs of added rows for links, normal and mobile work items and guides. Each loader
 * builds a filter of UUID in a list plus Tag equal to 1, passes its collector method as the reader
 * callback, and fills two concurrent dictionaries that serve as key sets. Each checker is itself a
 * reader callback. It counts rows, applies one permission flag, skips rows whose group or plan
 * UUID is already in Owner.tagErrorMessages, and validates added and updated rows before
 * reporting. A failed added row writes its own UUID into tagErrorMessages, so rows read after it
 * that name it as group or plan are skipped instead of validated.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data.Common;
using System.Text;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.Upload;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Editor.BLL.EditorDB;
using SqlWhere = Editor.Domain.SQL.Model.SqlWhere;

namespace Editor.BLL.Online.Upload
{
    public partial class UploadCheckData
    {
        #region 检查点要素

        /// <summary>
        /// 检查点数据
        /// </summary>
        private sealed partial class ListCheckState
        {
            /// <summary>
            /// Reader callback for list rows that walks the whole result set. Each row gets one
            /// Owner report: no-permission, progress or error. The exception is a row whose Tag is
            /// not Add, Update or Delete, which drops out of the switch with no report.
            /// </summary>
            internal void ProcessListRows(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    // Counting happens before the permission test, so rows without permission
                    // still add to webDataCount when Lists is the selected type.
                    if (this.Owner.SelectResult.DataType == EDataType.Lists)
                    {
                        // The counter is passed by ref, so the increment lands on the Owner field
                        // itself and not on a copy.
                        MyTools.CountIncrement(ref this.Owner.webDataCount);
                    }

                    // Permission is one flag for the whole reader. When it is false, each row of
                    // this kind is reported as no-permission and none is mapped or validated.
                    if (!_HasPermission)
                    {
                        this.Owner.ReportNoPermission(_DataType);
                        continue;
                    }

                    var Model = new MLists();
                    BLists.ReaderToModel(_Reader, Model, _SqlColumn);

                    // A row whose group or plan is already keyed in tagErrorMessages is not
                    // validated, only counted as progress, so a failed parent does not raise a
                    // further error for each child. Example: if an added row with UUID 42 failed
                    // earlier, a later row with GroupUUID 42 ends here.
                    if (this.Owner.tagErrorMessages.ContainsKey(Model.GroupUUID) || this.Owner.tagErrorMessages.ContainsKey(Model.PlanUUID))
                    {
                        this.Owner.ReportDataTypeProgress(_DataType);
                        continue;
                    }

                    // Tag chooses the check. Add and Update are validated, Delete passes without
                    // validation, and any other value leaves the row unreported.
                    switch (Model.Tag)
                    {
                        case ETagType.Add:
                            {
                                // On false, the reason comes back in _Error and is handed to
                                // ReportErrorItem.
                                if (!this.Owner.ValidateListRow(_DataType, Model, out var _Error))
                                {
                                    // Only a failed Add is recorded, under its own UUID, which
                                    // feeds the parent check above for rows read afterwards. The
                                    // message joins the attach-binder data of _DataType, string
                                    // 1218 and that of Lists. The indexer overwrites any earlier
                                    // entry for the same UUID instead of throwing.
                                    this.Owner.tagErrorMessages[Model.UUID] = _DataType.GetAttachBinderData() + StringTable.StringTable.GetString(1218) + EUploadDataType.Lists.GetAttachBinderData();
                                    this.Owner.ReportErrorItem(_DataType, _Error);
                                    // continue jumps past the progress report, so a failed row is
                                    // reported once, as an error.
                                    continue;
                                }

                                // A valid added row is reported with its own UUID and those of its
                                // group and plan.
                                this.Owner.ReportTagProgress(_DataType, ETagType.Add, Model.UUID, Model.GroupUUID, Model.PlanUUID);
                            }
                            break;
                        case ETagType.Update:
                            {
                                // A failed Update is reported but not recorded in
                                // tagErrorMessages, so rows that reference it are still validated
                                // on their own.
                                if (!this.Owner.ValidateListRow(_DataType, Model, out var _Error))
                                {
                                    this.Owner.ReportErrorItem(_DataType, _Error);
                                    continue;
                                }

                                this.Owner.ReportTagProgress(_DataType, ETagType.Update, Model.UUID, Model.GroupUUID, Model.PlanUUID);
                            }
                            break;
                        case ETagType.Delete:
                            {
                                // Deleted rows skip validation and go straight to progress with
                                // the same three UUIDs.
                                this.Owner.ReportTagProgress(_DataType, ETagType.Delete, Model.UUID, Model.GroupUUID, Model.PlanUUID);
                            }
                            break;
                    }
                }
            }
        }

        #endregion 检查点要素

        #region 检查线要素

        /// <summary>
        /// 获取线数据父项目ID
        /// </summary>
        private sealed class ListParentLoader
        {
            /// <summary>
            /// Supplies taskCommand.Key for the reader call.
            /// </summary>
            public UploadCheckData Owner;
            /// <summary>
            /// Column set passed both to the query and to row mapping, so the two stay in step.
            /// </summary>
            public SqlColumn[] _SqlColumn;
            /// <summary>
            /// Used as a set: key and value are both the GroupUUID, so a repeated group collapses
            /// to one entry. Being concurrent, it can take writes from several collectors at once.
            /// </summary>
            public ConcurrentDictionary<long, long> _DicParentGroup;
            /// <summary>
            /// Same set pattern, holding PlanUUID values.
            /// </summary>
            public ConcurrentDictionary<long, long> _DicParentPlan;
            /// <summary>
            /// Cached callback delegate, built on the first load.
            /// </summary>
            public IDbDataReaderCallBack ParentCallback;

            /// <summary>
            /// Collects the group and plan UUIDs of lines that belong to the given tasks and have
            /// Tag equal to 1 (added). The filters are joined with And.
            /// </summary>
            internal void LoadParentLinks(List<long> taskUuid)
            {
                var sqlWhereList = new List<SqlWhere>();
                // Matches Links rows whose UUID column is one of the values in taskUuid. An empty
                // list gives a Contain condition with no values.
                var sqlWhere1 = DalFactory.EditorDB.Links.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                var sqlWhere2 = DalFactory.EditorDB.Links.GetWhereEqual(ESqlConnectionSign.And, "Tag", 1);
                sqlWhereList.Add(sqlWhere1);
                sqlWhereList.Add(sqlWhere2);

                try
                {
                    // The ?? assignment creates the delegate on the first call and reuses it on
                    // later calls. The reader hands its rows to CollectParentKeys.
                    BLinks.GetDataReader(this.Owner.taskCommand.Key, sqlWhereList, null, null, ParentCallback ?? (ParentCallback = new IDbDataReaderCallBack(CollectParentKeys)), _SqlColumn);
                }
                catch (Exception exp)
                {
                    // Errors are logged and swallowed, so the caller gets no signal. The
                    // dictionaries keep any keys collected before the failure, because nothing
                    // clears them.
                    LogContext.GetLogger().Print.Error(exp);
                }
            }

            internal void CollectParentKeys(DbDataReader _Reader)
            {
                // Reads to the end of the result set. An empty result leaves both dictionaries
                // unchanged.
                while (_Reader.Read())
                {
                    var model = new MLinks();
                    BLinks.ReaderToModel(_Reader, model, _SqlColumn);
                    // A group already present is rewritten with the same value, so duplicates do
                    // no harm.
                    _DicParentGroup[model.GroupUUID] = model.GroupUUID;
                    _DicParentPlan[model.PlanUUID] = model.PlanUUID;
                }
            }
        }

        /// <summary>
        /// 检查线数据
        /// </summary>
        private sealed class LinkCheckState
        {
            /// <summary>
            /// Shared state these rows touch: SelectResult, webDataCount, tagErrorMessages and
            /// taskCommand.
            /// </summary>
            public UploadCheckData Owner;
            /// <summary>
            /// Permission for this data type, fixed for the whole reader pass.
            /// </summary>
            public bool _HasPermission;
            /// <summary>
            /// Passed with every report and used as the start of error messages.
            /// </summary>
            public EUploadDataType _DataType;
            /// <summary>
            /// Column set used to map each reader row into MLinks.
            /// </summary>
            public SqlColumn[] _SqlColumn;

            /// <summary>
            /// Follows the same sequence as ProcessListRows: count, permission gate, parent-error
            /// skip, then a Tag switch that validates through ValidateLinkRow.
            /// </summary>
            internal void ProcessLinkRows(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    // Counted only when Links is the selected type, before permission is tested.
                    if (this.Owner.SelectResult.DataType == EDataType.Links)
                    {
                        MyTools.CountIncrement(ref this.Owner.webDataCount);
                    }

                    if (!_HasPermission)
                    {
                        this.Owner.ReportNoPermission(_DataType);
                        continue;
                    }

                    var Model = new MLinks();
                    BLinks.ReaderToModel(_Reader, Model, _SqlColumn);

                    // Rows whose group or plan already failed are reported only as progress.
                    if (this.Owner.tagErrorMessages.ContainsKey(Model.GroupUUID) || this.Owner.tagErrorMessages.ContainsKey(Model.PlanUUID))
                    {
                        this.Owner.ReportDataTypeProgress(_DataType);
                        continue;
                    }

                    switch (Model.Tag)
                    {
                        case ETagType.Add:
                            {
                                if (!this.Owner.ValidateLinkRow(_DataType, Model, out var _Error))
                                {
                                    // Recording the failed link's UUID makes later rows that name
                                    // it as group or plan skip validation. The message ends with
                                    // the Links attach-binder data.
                                    this.Owner.tagErrorMessages[Model.UUID] = _DataType.GetAttachBinderData() + StringTable.StringTable.GetString(1218) + EUploadDataType.Links.GetAttachBinderData();
                                    this.Owner.ReportErrorItem(_DataType, _Error);
                                    continue;
                                }

                                this.Owner.ReportTagProgress(_DataType, ETagType.Add, Model.UUID, Model.GroupUUID, Model.PlanUUID);
                            }
                            break;
                        case ETagType.Update:
                            {
                                // As for lists, a failed Update is reported but not recorded.
                                if (!this.Owner.ValidateLinkRow(_DataType, Model, out var _Error))
                                {
                                    this.Owner.ReportErrorItem(_DataType, _Error);
                                    continue;
                                }

                                this.Owner.ReportTagProgress(_DataType, ETagType.Update, Model.UUID, Model.GroupUUID, Model.PlanUUID);
                            }
                            break;
                        case ETagType.Delete:
                            {
                                // Deletes are reported without validation.
                                this.Owner.ReportTagProgress(_DataType, ETagType.Delete, Model.UUID, Model.GroupUUID, Model.PlanUUID);
                            }
                            break;
                    }
                }
            }
        }

        #endregion 检查线要素

        #region 检查普通作业量要素

        /// <summary>
        /// 获取普通作业量要素父项目ID
        /// </summary>
        private sealed class LinkParentState
        {
            /// <summary>
            /// Supplies taskCommand.Key for the query.
            /// </summary>
            public UploadCheckData Owner;
            /// <summary>
            /// Used for both the query and mapping into MPCShortSublinks.
            /// </summary>
            public SqlColumn[] _SqlColumn;
            /// <summary>
            /// Group UUIDs stored as both key and value, so duplicates collapse.
            /// </summary>
            public ConcurrentDictionary<long, long> _DicParentGroup;
            /// <summary>
            /// Plan UUIDs in the same set form.
            /// </summary>
            public ConcurrentDictionary<long, long> _DicParentPlan;
            /// <summary>
            /// Delegate cached after the first load.
            /// </summary>
            public IDbDataReaderCallBack ParentCallback;

            /// <summary>
            /// Collects group and plan UUIDs of normal work-item rows for the given tasks where
            /// Tag equals 1 (added).
            /// </summary>
            internal void LoadPcShortSublinkParents(List<long> taskUuid)
            {
                var sqlWhereList = new List<SqlWhere>();
                // Selects PCShortSublinks rows whose UUID is in taskUuid.
                var sqlWhere1 = DalFactory.EditorDB.PCShortSublinks.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                var sqlWhere2 = DalFactory.EditorDB.PCShortSublinks.GetWhereEqual(ESqlConnectionSign.And, "Tag", 1);
                sqlWhereList.Add(sqlWhere1);
                sqlWhereList.Add(sqlWhere2);

                try
                {
                    // Builds the callback on the first call only. CollectPcShortSublinkKeys
                    // receives the rows.
                    BPCShortSublinks.GetDataReader(this.Owner.taskCommand.Key, sqlWhereList, null, null, ParentCallback ?? (ParentCallback = new IDbDataReaderCallBack(CollectPcShortSublinkKeys)), _SqlColumn);
                }
                catch (Exception exp)
                {
                    // Failure is logged and swallowed, leaving any keys already added.
                    LogContext.GetLogger().Print.Error(exp);
                }
            }

            internal void CollectPcShortSublinkKeys(DbDataReader _Reader)
            {
                // An empty result leaves both sets as they were.
                while (_Reader.Read())
                {
                    var model = new MPCShortSublinks();
                    BPCShortSublinks.ReaderToModel(_Reader, model, _SqlColumn);
                    // Overwriting an existing key with the same value keeps each group once.
                    _DicParentGroup[model.GroupUUID] = model.GroupUUID;
                    _DicParentPlan[model.PlanUUID] = model.PlanUUID;
                }
            }
        }

        /// <summary>
        /// 检查普通作业量要素
        /// </summary>
        private sealed class PCShortSublinkCheckState
        {
            /// <summary>
            /// Shared state for counting, error lookup and reporting.
            /// </summary>
            public UploadCheckData Owner;
            /// <summary>
            /// Single permission flag for the whole pass.
            /// </summary>
            public bool _HasPermission;
            /// <summary>
            /// Data type passed with every report.
            /// </summary>
            public EUploadDataType _DataType;
            /// <summary>
            /// Column set for mapping into MPCShortSublinks.
            /// </summary>
            public SqlColumn[] _SqlColumn;

            /// <summary>
            /// Same flow as the list and link checkers, with ValidatePCShortSublinkRow as the
            /// validator.
            /// </summary>
            internal void ProcessPcShortSublinkRows(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    // Counts toward webDataCount only when PCShortSublinks is selected.
                    if (this.Owner.SelectResult.DataType == EDataType.PCShortSublinks)
                    {
                        MyTools.CountIncrement(ref this.Owner.webDataCount);
                    }

                    if (!_HasPermission)
                    {
                        this.Owner.ReportNoPermission(_DataType);
                        continue;
                    }

                    var Model = new MPCShortSublinks();
                    BPCShortSublinks.ReaderToModel(_Reader, Model, _SqlColumn);

                    // Rows under a failed group or plan skip validation and count as progress.
                    if (this.Owner.tagErrorMessages.ContainsKey(Model.GroupUUID) || this.Owner.tagErrorMessages.ContainsKey(Model.PlanUUID))
                    {
                        this.Owner.ReportDataTypeProgress(_DataType);
                        continue;
                    }

                    switch (Model.Tag)
                    {
                        case ETagType.Add:
                            {
                                if (!this.Owner.ValidatePCShortSublinkRow(_DataType, Model, out var _Error))
                                {
                                    // A failed added row becomes a parent-error key for rows read
                                    // later. Its message ends with the PCShortSublinks
                                    // attach-binder data.
                                    this.Owner.tagErrorMessages[Model.UUID] = _DataType.GetAttachBinderData() + StringTable.StringTable.GetString(1218) + EUploadDataType.PCShortSublinks.GetAttachBinderData();
                                    this.Owner.ReportErrorItem(_DataType, _Error);
                                    continue;
                                }

                                this.Owner.ReportTagProgress(_DataType, ETagType.Add, Model.UUID, Model.GroupUUID, Model.PlanUUID);
                            }
                            break;
                        case ETagType.Update:
                            {
                                // Failed updates are reported only, never recorded as parent
                                // errors.
                                if (!this.Owner.ValidatePCShortSublinkRow(_DataType, Model, out var _Error))
                                {
                                    this.Owner.ReportErrorItem(_DataType, _Error);
                                    continue;
                                }

                                this.Owner.ReportTagProgress(_DataType, ETagType.Update, Model.UUID, Model.GroupUUID, Model.PlanUUID);
                            }
                            break;
                        case ETagType.Delete:
                            {
                                // Delete needs no validation.
                                this.Owner.ReportTagProgress(_DataType, ETagType.Delete, Model.UUID, Model.GroupUUID, Model.PlanUUID);
                            }
                            break;
                    }
                }
            }
        }

        #endregion 检查普通作业量要素

        #region 检查移动作业量要素

        /// <summary>
        /// 获取移动作业量要素父项目ID
        /// </summary>
        private sealed class MobileShortSublinkParentLoader
        {
            /// <summary>
            /// Supplies taskCommand.Key for the query.
            /// </summary>
            public UploadCheckData Owner;
            /// <summary>
            /// Column set for the query and for mapping into MMobileShortSublinks.
            /// </summary>
            public SqlColumn[] _SqlColumn;
            /// <summary>
            /// Group UUID set, keyed and valued by the same number.
            /// </summary>
            public ConcurrentDictionary<long, long> _DicParentGroup;
            /// <summary>
            /// Plan UUID set in the same form.
            /// </summary>
            public ConcurrentDictionary<long, long> _DicParentPlan;
            /// <summary>
            /// Delegate cached after the first load.
            /// </summary>
            public IDbDataReaderCallBack ParentCallback;

            /// <summary>
            /// Collects group and plan UUIDs of mobile work-item rows for the given tasks where
            /// Tag equals 1 (added).
            /// </summary>
            internal void LoadMobileShortSublinkParents(List<long> taskUuid)
            {
                var sqlWhereList = new List<SqlWhere>();
                // Selects MobileShortSublinks rows whose UUID is in taskUuid.
                var sqlWhere1 = DalFactory.EditorDB.MobileShortSublinks.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                var sqlWhere2 = DalFactory.EditorDB.MobileShortSublinks.GetWhereEqual(ESqlConnectionSign.And, "Tag", 1);
                sqlWhereList.Add(sqlWhere1);
                sqlWhereList.Add(sqlWhere2);

                try
                {
                    // The ?? assignment reuses the delegate that points at
                    // CollectMobileShortSublinkKeys.
                    BMobileShortSublinks.GetDataReader(this.Owner.taskCommand.Key, sqlWhereList, null, null, ParentCallback ?? (ParentCallback = new IDbDataReaderCallBack(CollectMobileShortSublinkKeys)), _SqlColumn);
                }
                catch (Exception exp)
                {
                    // Logged and swallowed, so partly filled sets are kept.
                    LogContext.GetLogger().Print.Error(exp);
                }
            }

            internal void CollectMobileShortSublinkKeys(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    var model = new MMobileShortSublinks();
                    BMobileShortSublinks.ReaderToModel(_Reader, model, _SqlColumn);
                    // Re-adding a known group just rewrites the same value.
                    _DicParentGroup[model.GroupUUID] = model.GroupUUID;
                    _DicParentPlan[model.PlanUUID] = model.PlanUUID;
                }
            }
        }

        /// <summary>
        /// 检查移动作业量要素
        /// </summary>
        private sealed class MobileShortSublinkLoadContext
        {
            /// <summary>
            /// Shared state for counting, error lookup and reporting.
            /// </summary>
            public UploadCheckData Owner;
            /// <summary>
            /// Permission for the whole reader pass.
            /// </summary>
            public bool _HasPermission;
            /// <summary>
            /// Data type passed with each report.
            /// </summary>
            public EUploadDataType _DataType;
            /// <summary>
            /// Column set for mapping into MMobileShortSublinks.
            /// </summary>
            public SqlColumn[] _SqlColumn;

            /// <summary>
            /// Same flow as the other checkers. Both Add and Update go through
            /// ValidateShortSublink.
            /// </summary>
            internal void ProcessMobileShortSublinkRows(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    // Counts only when MobileShortSublinks is the selected type.
                    if (this.Owner.SelectResult.DataType == EDataType.MobileShortSublinks)
                    {
                        MyTools.CountIncrement(ref this.Owner.webDataCount);
                    }

                    if (!_HasPermission)
                    {
                        this.Owner.ReportNoPermission(_DataType);
                        continue;
                    }

                    var Model = new MMobileShortSublinks();
                    BMobileShortSublinks.ReaderToModel(_Reader, Model, _SqlColumn);

                    // Rows whose parent already failed count as progress and skip validation.
                    if (this.Owner.tagErrorMessages.ContainsKey(Model.GroupUUID) || this.Owner.tagErrorMessages.ContainsKey(Model.PlanUUID))
                    {
                        this.Owner.ReportDataTypeProgress(_DataType);
                        continue;
                    }

                    switch (Model.Tag)
                    {
                        case ETagType.Add:
                            {
                                if (!this.Owner.ValidateShortSublink(_DataType, Model, out var _Error))
                                {
                                    // The failed UUID is recorded so later children are skipped.
                                    // The message ends with the MobileShortSublinks attach-binder
                                    // data.
                                    this.Owner.tagErrorMessages[Model.UUID] = _DataType.GetAttachBinderData() + StringTable.StringTable.GetString(1218) + EUploadDataType.MobileShortSublinks.GetAttachBinderData();
                                    this.Owner.ReportErrorItem(_DataType, _Error);
                                    continue;
                                }

                                this.Owner.ReportTagProgress(_DataType, ETagType.Add, Model.UUID, Model.GroupUUID, Model.PlanUUID);
                            }
                            break;
                        case ETagType.Update:
                            {
                                // Failed updates are reported but not recorded.
                                if (!this.Owner.ValidateShortSublink(_DataType, Model, out var _Error))
                                {
                                    this.Owner.ReportErrorItem(_DataType, _Error);
                                    continue;
                                }

                                this.Owner.ReportTagProgress(_DataType, ETagType.Update, Model.UUID, Model.GroupUUID, Model.PlanUUID);
                            }
                            break;
                        case ETagType.Delete:
                            {
                                // Deletes pass straight to progress.
                                this.Owner.ReportTagProgress(_DataType, ETagType.Delete, Model.UUID, Model.GroupUUID, Model.PlanUUID);
                            }
                            break;
                    }
                }
            }
        }

        #endregion 检查移动作业量要素

        #region 开发指南要素

        /// <summary>
        /// 获取开发指南要素父项目ID
        /// </summary>
        private sealed class MobileShortSublinkParentContext
        {
            /// <summary>
            /// Supplies taskCommand.Key for the query.
            /// </summary>
            public UploadCheckData Owner;
            /// <summary>
            /// Column set for the query and for mapping into MShortGuides.
            /// </summary>
            public SqlColumn[] _SqlColumn;
            /// <summary>
            /// Group UUID set filled from ShortGuides rows.
            /// </summary>
            public ConcurrentDictionary<long, long> _DicParentGroup;
            /// <summary>
            /// Plan UUID set filled from ShortGuides rows.
            /// </summary>
            public ConcurrentDictionary<long, long> _DicParentPlan;
            /// <summary>
            /// Delegate cached after the first load.
            /// </summary>
            public IDbDataReaderCallBack ParentCallback;

            /// <summary>
            /// Collects group and plan UUIDs of guide rows for the given tasks where Tag
            /// equals 1.
            /// </summary>
            internal void LoadShortGuideParents(List<long> taskUuid)
            {
                var sqlWhereList = new List<SqlWhere>();
                // Selects ShortGuides rows whose UUID is in taskUuid.
                var sqlWhere1 = DalFactory.EditorDB.ShortGuides.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                var sqlWhere2 = DalFactory.EditorDB.ShortGuides.GetWhereEqual(ESqlConnectionSign.And, "Tag", 1);
                sqlWhereList.Add(sqlWhere1);
                sqlWhereList.Add(sqlWhere2);

                try
                {
                    // Builds the delegate on first use. CollectShortGuideKeys receives the rows.
                    BShortGuides.GetDataReader(this.Owner.taskCommand.Key, sqlWhereList, null, null, ParentCallback ?? (ParentCallback = new IDbDataReaderCallBack(CollectShortGuideKeys)), _SqlColumn);
                }
                catch (Exception exp)
                {
                    // Errors are logged only, and the sets keep what was already added.
                    LogContext.GetLogger().Print.Error(exp);
                }
            }

            internal void CollectShortGuideKeys(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    var model = new MShortGuides();
                    BShortGuides.ReaderToModel(_Reader, model, _SqlColumn);
                    // Duplicate groups and plans collapse to one key each.
                    _DicParentGroup[model.GroupUUID] = model.GroupUUID;
                    _DicParentPlan[model.PlanUUID] = model.PlanUUID;
                }
            }
        }

        /// <summary>
        /// 检查开发指南要素
        /// </summary>
        private sealed partial class ShortGuideChecker
        {
            /// <summary>
            /// Back-reference to the running check, shared with the other checkers.
            /// </summary>
            public UploadCheckData Owner;
            /// <summary>
            /// Permission flag for guide rows.
            /// </summary>
            public bool _HasPermission;
            /// <summary>
            /// Data type for guide reports.
            /// </summary>
            public EUploadDataType _DataType;
            /// <summary>
            /// Column set for mapping guide rows.
            /// </summary>
            public SqlColumn[] _SqlColumn;
        }

        #endregion 开发指南要素
    }
}
