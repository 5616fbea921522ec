/*
 * Checks uploaded short guide, phone, sublink and idea rows, and gathers the parent group and plan
 * UUIDs of tagged phones, sublinks, ideas and keywords. Each checker is a reader callback that
 * walks every row. For each row it bumps the owner's checked count when that type is the selected
 * one, skips the row if its group or plan UUID already has an entry in the owner's
 * tagErrorMessages, and otherwise validates adds and updates and passes deletes straight through.
 * A failed add stores a message under the row's own UUID in that same dictionary, so later rows
 * whose group or plan is that UUID get skipped. The collectors query one table for rows whose UUID
 * is in a given list and whose Tag is 1, and record parents in two shared dictionaries; query
 * errors are logged and not rethrown.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common.Upload;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Editor.Domain.CommEnum;
using OBJ = System.Collections.Generic.Dictionary<string, object>;
using LST = System.Collections.Generic.List<object>;

namespace Editor.BLL.Online.Upload
{
    public partial class UploadCheckData
    {
        #region   

        private sealed partial class ShortGuideChecker
        {
            /// <summary>
            /// Reader callback for short guides. Unlike the phone, sublink and idea checkers, it
            /// tests _HasPermission on each row. That test comes after counting, so a row without
            /// permission is still counted and reported through ReportNoPermission, but it is never
            /// validated.
            /// </summary>
            internal void CheckShortGuideRows(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    if (Owner.SelectResult.DataType == EDataType.ShortGuides)
                    {
                        // The count grows only while short guides are the selected type. It is
                        // taken before the permission and parent checks, so rows skipped by those
                        // checks are included too.
                        MyTools.CountIncrement(ref Owner.checkedCount);
                    }

                    if (!_HasPermission)
                    {
                        Owner.ReportNoPermission(_DataType);
                        continue;
                    }

                    var _Model = new MShortGuides();
                    BShortGuides.ReaderToModel(_Reader, _Model, _SqlColumn);
                    // A flagged parent makes the row report only type progress, with no validation
                    // and no tag progress. An example: if a group's add failed earlier and its
                    // UUID was stored, every guide whose GroupUUID is that UUID lands here.
                    if (Owner.tagErrorMessages.ContainsKey(_Model.GroupUUID) ||
                        Owner.tagErrorMessages.ContainsKey(_Model.PlanUUID))
                    {
                        Owner.ReportDataTypeProgress(_DataType);
                        continue;
                    }

                    var _Tag = _Model.Tag;
                    // Tags other than Add, Update and Delete match no case, so such a row is read
                    // but reports nothing at all.
                    switch (_Tag)
                    {
                        case ETagType.Add:
                            if (!Owner.ValidateShortGuide(_DataType, _Model, out var _ErrorItemAdd))
                            {
                                // Keying the message by this row's UUID is what lets the parent
                                // check above skip rows that name this row as their group or plan.
                                // The tail here is the binder data of EUploadDataType.ShortGuides,
                                // where the other checkers append a field of the row.
                                Owner.tagErrorMessages[_Model.UUID] = EnumExtensions.GetAttachBinderData(_DataType) +
                                                                      UploadCheckErrorMessage.HasDuplicateItem +
                                                                      EnumExtensions.GetAttachBinderData(EUploadDataType.ShortGuides);
                                Owner.ReportErrorItem(_DataType, _ErrorItemAdd);
                                continue;
                            }

                            Owner.ReportTagProgress(_DataType, ETagType.Add, _Model.UUID, _Model.GroupUUID, _Model.PlanUUID);
                            continue;
                        case ETagType.Update:

                            // A failed update reports the error item but adds no tagErrorMessages
                            // entry, so rows beneath this one are still checked.
                            if (!Owner.ValidateShortGuide(_DataType, _Model, out var _ErrorItemUpdate))
                            {
                                Owner.ReportErrorItem(_DataType, _ErrorItemUpdate);
                                continue;
                            }

                            Owner.ReportTagProgress(_DataType, ETagType.Update, _Model.UUID, _Model.GroupUUID, _Model.PlanUUID);
                            continue;
                        case ETagType.Delete:
                            // Deletes are not validated; the UUID and both parents go straight to
                            // tag progress.
                            Owner.ReportTagProgress(_DataType, ETagType.Delete, _Model.UUID, _Model.GroupUUID, _Model.PlanUUID);
                            continue;
                    }
                }
            }
        }

        /// <summary>
        /// Collects the group and plan UUIDs of tagged phones. Owner, _SqlColumn and both
        /// dictionaries must be assigned before LoadPhones runs, and results are written only into
        /// those two dictionaries.
        /// </summary>
        private sealed class PhoneParentCollector
        {
            public UploadCheckData Owner;
            public SqlColumn[] _SqlColumn;
            /// <summary>
            /// Used as a set: key and value are both the GroupUUID, so a group shared by many
            /// phones is held once.
            /// </summary>
            public ConcurrentDictionary<long, long> _DicParentGroup;
            public ConcurrentDictionary<long, long> _DicParentPlan;
            /// <summary>
            /// Filled with CollectParents on first use, so later LoadPhones calls reuse the same
            /// callback.
            /// </summary>
            public IDbDataReaderCallBack ReaderCallback;

            internal void LoadPhones(List<long> taskUuid)
            {
                var _ListWhere = new List<SqlWhere>();
                // The two conditions are joined with And: the phone's own UUID must be in
                // taskUuid, and Tag must equal 1. An empty taskUuid list is passed on to
                // GetWhereContain as is.
                var _WhereTask = DalFactory.EditorDB.Phone.GetWhereContain(ESqlConnectionSign.And,
                    nameof(JW_Phone.UUID), taskUuid);
                var _WhereTag = DalFactory.EditorDB.Phone.GetWhereEqual(ESqlConnectionSign.And,
                    nameof(JW_Phone.Tag), 1);
                _ListWhere.Add(_WhereTask);
                _ListWhere.Add(_WhereTag);
                try
                {
                    // The connection comes from a DBHelper built on the owner's taskCommand key,
                    // and each row goes to CollectParents through the cached callback.
                    BPhone.GetDataReader(new DBHelper(Owner.taskCommand.Key).Conn, _ListWhere, null, null,
                        ReaderCallback ?? (ReaderCallback = CollectParents), _SqlColumn);
                }
                catch (Exception ex)
                {
                    // Errors are only logged, so a failed query leaves the dictionaries holding
                    // whatever was read before the failure, and no result tells the caller.
                    LogContext.GetLogger().Print.Error(ex);
                }
            }

            internal void CollectParents(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    var _Model = new MPhone();
                    BPhone.ReaderToModel(_Reader, _Model, _SqlColumn);
                    // Setting through the indexer adds or overwrites and never throws on a
                    // repeated key, so many phones under one group or plan are harmless.
                    _DicParentGroup[_Model.GroupUUID] = _Model.GroupUUID;
                    _DicParentPlan[_Model.PlanUUID] = _Model.PlanUUID;
                }
            }
        }

        /// <summary>
        /// Reader callback state for phone rows. Here _DataType is whatever was assigned to it,
        /// whereas SublinkChecker rewrites the field for each row.
        /// </summary>
        private sealed class PhoneChecker
        {
            public UploadCheckData Owner;
            public SqlColumn[] _SqlColumn;
            public EUploadDataType _DataType;

            /// <summary>
            /// Follows the short guide flow without the permission step, so each phone row is
            /// decided by its parents and its tag alone.
            /// </summary>
            internal void CheckPhoneRows(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    if (Owner.SelectResult.DataType == EDataType.Phone)
                    {
                        // Only counted while phones are the selected type; rows skipped below are
                        // counted as well.
                        MyTools.CountIncrement(ref Owner.checkedCount);
                    }

                    var _Model = new MPhone();
                    BPhone.ReaderToModel(_Reader, _Model, _SqlColumn);
                    // The row is skipped if either parent UUID appears as a key, for example one
                    // stored by a failed add of a group or plan.
                    if (Owner.tagErrorMessages.ContainsKey(_Model.GroupUUID) ||
                        Owner.tagErrorMessages.ContainsKey(_Model.PlanUUID))
                    {
                        Owner.ReportDataTypeProgress(_DataType);
                        continue;
                    }

                    var _Tag = _Model.Tag;
                    switch (_Tag)
                    {
                        case ETagType.Add:
                            if (!Owner.ValidatePhone(_DataType, _Model, out var _ErrorItemAdd))
                            {
                                // The message ends with the phone's Num, naming the number whose
                                // add failed. Storing it under the phone's UUID flags that UUID
                                // for any later row that uses it as a parent.
                                Owner.tagErrorMessages[_Model.UUID] = EnumExtensions.GetAttachBinderData(_DataType) +
                                                                      UploadCheckErrorMessage.HasDuplicateItem +
                                                                      _Model.Num;
                                Owner.ReportErrorItem(_DataType, _ErrorItemAdd);
                                continue;
                            }

                            Owner.ReportTagProgress(_DataType, ETagType.Add, _Model.UUID, _Model.GroupUUID, _Model.PlanUUID);
                            continue;
                        case ETagType.Update:

                            // A failed update leaves tagErrorMessages unchanged and only reports
                            // the error item.
                            if (!Owner.ValidatePhone(_DataType, _Model, out var _ErrorItemUpdate))
                            {
                                Owner.ReportErrorItem(_DataType, _ErrorItemUpdate);
                                continue;
                            }

                            Owner.ReportTagProgress(_DataType, ETagType.Update, _Model.UUID, _Model.GroupUUID, _Model.PlanUUID);
                            continue;
                        case ETagType.Delete:
                            // Deletes skip validation and report tag progress with the phone's
                            // UUID and parents.
                            Owner.ReportTagProgress(_DataType, ETagType.Delete, _Model.UUID, _Model.GroupUUID, _Model.PlanUUID);
                            continue;
                    }
                }
            }
        }

        /// <summary>
        /// Collects the group and plan UUIDs of tagged sublinks. It uses the same field contract as
        /// PhoneParentCollector: assign Owner, _SqlColumn and both dictionaries before calling
        /// LoadSublinks.
        /// </summary>
        private sealed class PhoneParentContext
        {
            public UploadCheckData Owner;
            public SqlColumn[] _SqlColumn;
            public ConcurrentDictionary<long, long> _DicParentGroup;
            public ConcurrentDictionary<long, long> _DicParentPlan;
            public IDbDataReaderCallBack ReaderCallback;

            internal void LoadSublinks(List<long> taskUuid)
            {
                var _ListWhere = new List<SqlWhere>();
                // The sublink's own UUID must be in taskUuid and Tag must equal 1, with both
                // conditions joined by And.
                var _WhereTask = DalFactory.EditorDB.Sublink.GetWhereContain(ESqlConnectionSign.And,
                    nameof(JW_Sublink.UUID), taskUuid);
                var _WhereTag = DalFactory.EditorDB.Sublink.GetWhereEqual(ESqlConnectionSign.And,
                    nameof(JW_Sublink.Tag), 1);
                _ListWhere.Add(_WhereTask);
                _ListWhere.Add(_WhereTag);
                try
                {
                    // This overload takes the taskCommand key itself, where the phone, idea and
                    // keyword loaders pass a DBHelper connection built from it.
                    BSublink.GetDataReader(Owner.taskCommand.Key, _ListWhere, null, null,
                        ReaderCallback ?? (ReaderCallback = CollectParents), _SqlColumn);
                }
                catch (Exception ex)
                {
                    // Swallowed after logging, as in the other loaders, so parents read before a
                    // failure stay in the dictionaries.
                    LogContext.GetLogger().Print.Error(ex);
                }
            }

            internal void CollectParents(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    var _Model = new MSublink();
                    BSublink.ReaderToModel(_Reader, _Model, _SqlColumn);
                    // Duplicate parents overwrite the same key, so each group and plan appears
                    // once however many sublinks share it.
                    _DicParentGroup[_Model.GroupUUID] = _Model.GroupUUID;
                    _DicParentPlan[_Model.PlanUUID] = _Model.PlanUUID;
                }
            }
        }

        /// <summary>
        /// Reader callback state for sublink rows; _DataType is set per row inside
        /// CheckSublinkRows.
        /// </summary>
        private sealed class SublinkChecker
        {
            public UploadCheckData Owner;
            public SqlColumn[] _SqlColumn;
            public EUploadDataType _DataType;

            /// <summary>
            /// Same skip, validate and report flow as the phone check, with sublink validation and
            /// Desc in the error message.
            /// </summary>
            internal void CheckSublinkRows(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    if (Owner.SelectResult.DataType == EDataType.Sublink)
                    {
                        // Only counted while sublinks are the selected type.
                        MyTools.CountIncrement(ref Owner.checkedCount);
                    }

                    var _Model = new MSublink();
                    BSublink.ReaderToModel(_Reader, _Model, _SqlColumn);
                    // PC and mobile rows both report under Sublink, the upload's one sublink type (the
                    // sublink table holds both devices). The field is overwritten for each row, so after the loop it
                    // holds the type of the last row read.
                    if (_Model.DeviceType == EDeviceType.PC)
                    {
                        _DataType = EUploadDataType.Sublink;
                    }
                    else
                    {
                        _DataType = EUploadDataType.Sublink;
                    }

                    if (Owner.tagErrorMessages.ContainsKey(_Model.GroupUUID) ||
                        Owner.tagErrorMessages.ContainsKey(_Model.PlanUUID))
                    {
                        Owner.ReportDataTypeProgress(_DataType);
                        continue;
                    }

                    var _Tag = _Model.Tag;
                    switch (_Tag)
                    {
                        case ETagType.Add:
                            if (!Owner.ValidateSublink(_DataType, _Model, out var _ErrorItemAdd))
                            {
                                // Desc ends the message, naming the sublink whose add failed; the
                                // UUID key flags it as a parent for later rows.
                                Owner.tagErrorMessages[_Model.UUID] = EnumExtensions.GetAttachBinderData(_DataType) +
                                                                      UploadCheckErrorMessage.HasDuplicateItem +
                                                                      _Model.Desc;
                                Owner.ReportErrorItem(_DataType, _ErrorItemAdd);
                                continue;
                            }

                            Owner.ReportTagProgress(_DataType, ETagType.Add, _Model.UUID, _Model.GroupUUID, _Model.PlanUUID);
                            continue;
                        case ETagType.Update:

                            // Update failures report the item without flagging the row's UUID.
                            if (!Owner.ValidateSublink(_DataType, _Model, out var _ErrorItemUpdate))
                            {
                                Owner.ReportErrorItem(_DataType, _ErrorItemUpdate);
                                continue;
                            }

                            Owner.ReportTagProgress(_DataType, ETagType.Update, _Model.UUID, _Model.GroupUUID, _Model.PlanUUID);
                            continue;
                        case ETagType.Delete:
                            // Deletes are passed through to tag progress without validation.
                            Owner.ReportTagProgress(_DataType, ETagType.Delete, _Model.UUID, _Model.GroupUUID, _Model.PlanUUID);
                            continue;
                    }
                }
            }
        }

        /// <summary>
        /// Collects the group and plan UUIDs of tagged ideas into the two shared dictionaries, with
        /// the same setup rules as the other collectors.
        /// </summary>
        private sealed class IdeaParentCollector
        {
            public UploadCheckData Owner;
            public SqlColumn[] _SqlColumn;
            public ConcurrentDictionary<long, long> _DicParentGroup;
            public ConcurrentDictionary<long, long> _DicParentPlan;
            public IDbDataReaderCallBack ReaderCallback;

            internal void LoadIdeas(List<long> taskUuid)
            {
                var _ListWhere = new List<SqlWhere>();
                // Matches the idea's own UUID against taskUuid and requires Tag equal to 1.
                var _WhereTask = DalFactory.EditorDB.Idea.GetWhereContain(ESqlConnectionSign.And,
                    nameof(JW_Idea.UUID), taskUuid);
                var _WhereTag = DalFactory.EditorDB.Idea.GetWhereEqual(ESqlConnectionSign.And,
                    nameof(JW_Idea.Tag), 1);
                _ListWhere.Add(_WhereTask);
                _ListWhere.Add(_WhereTag);
                try
                {
                    // Builds a fresh DBHelper connection from the owner's taskCommand key and
                    // reuses the cached CollectParents callback.
                    BIdea.GetDataReader(new DBHelper(Owner.taskCommand.Key).Conn, _ListWhere, null, null,
                        ReaderCallback ?? (ReaderCallback = CollectParents), _SqlColumn);
                }
                catch (Exception ex)
                {
                    // Logged and not rethrown, so LoadIdeas never reports failure to its caller.
                    LogContext.GetLogger().Print.Error(ex);
                }
            }

            internal void CollectParents(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    var _Model = new MIdea();
                    BIdea.ReaderToModel(_Reader, _Model, _SqlColumn);
                    // Plan UUIDs are gathered the same way as groups, one key per distinct value.
                    _DicParentGroup[_Model.GroupUUID] = _Model.GroupUUID;
                    _DicParentPlan[_Model.PlanUUID] = _Model.PlanUUID;
                }
            }
        }

        /// <summary>
        /// Reader callback state for idea rows. _DataType must be set before the reader runs, since
        /// every report uses it.
        /// </summary>
        private sealed class IdeaChecker
        {
            public UploadCheckData Owner;
            public SqlColumn[] _SqlColumn;
            public EUploadDataType _DataType;

            /// <summary>
            /// Same flow as the phone check, with idea validation and the idea's Title in the error
            /// message.
            /// </summary>
            internal void CheckIdeaRows(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    if (Owner.SelectResult.DataType == EDataType.Idea)
                    {
                        // Only counted while ideas are the selected type; rows skipped for flagged
                        // parents are counted too.
                        MyTools.CountIncrement(ref Owner.checkedCount);
                    }

                    var _Model = new MIdea();
                    BIdea.ReaderToModel(_Reader, _Model, _SqlColumn);
                    if (Owner.tagErrorMessages.ContainsKey(_Model.GroupUUID) ||
                        Owner.tagErrorMessages.ContainsKey(_Model.PlanUUID))
                    {
                        Owner.ReportDataTypeProgress(_DataType);
                        continue;
                    }

                    var _Tag = _Model.Tag;
                    switch (_Tag)
                    {
                        case ETagType.Add:
                            if (!Owner.ValidateIdea(_DataType, _Model, out var _ErrorItemAdd))
                            {
                                // Title ends the message so the failed add is named by its title.
                                // The UUID key makes later rows with this idea as group or plan
                                // skip validation.
                                Owner.tagErrorMessages[_Model.UUID] = EnumExtensions.GetAttachBinderData(_DataType) +
                                                                      UploadCheckErrorMessage.HasDuplicateItem +
                                                                      _Model.Title;
                                Owner.ReportErrorItem(_DataType, _ErrorItemAdd);
                                continue;
                            }

                            Owner.ReportTagProgress(_DataType, ETagType.Add, _Model.UUID, _Model.GroupUUID, _Model.PlanUUID);
                            continue;
                        case ETagType.Update:

                            // A failed update reports the error item but flags nothing, so
                            // dependent rows are still checked.
                            if (!Owner.ValidateIdea(_DataType, _Model, out var _ErrorItemUpdate))
                            {
                                Owner.ReportErrorItem(_DataType, _ErrorItemUpdate);
                                continue;
                            }

                            Owner.ReportTagProgress(_DataType, ETagType.Update, _Model.UUID, _Model.GroupUUID, _Model.PlanUUID);
                            continue;
                        case ETagType.Delete:
                            // Deletes go to tag progress without validation.
                            Owner.ReportTagProgress(_DataType, ETagType.Delete, _Model.UUID, _Model.GroupUUID, _Model.PlanUUID);
                            continue;
                    }
                }
            }
        }

        /// <summary>
        /// Collects the group and plan UUIDs of tagged keywords, with the same field contract and
        /// cached callback as the other collectors.
        /// </summary>
        private sealed class IdeaParentCollector2
        {
            public UploadCheckData Owner;
            public SqlColumn[] _SqlColumn;
            public ConcurrentDictionary<long, long> _DicParentGroup;
            public ConcurrentDictionary<long, long> _DicParentPlan;
            public IDbDataReaderCallBack ReaderCallback;

            internal void LoadKeywords(List<long> taskUuid)
            {
                var _ListWhere = new List<SqlWhere>();
                // The keyword's own UUID must be in taskUuid and Tag must equal 1.
                var _WhereTask = DalFactory.EditorDB.Keyword.GetWhereContain(ESqlConnectionSign.And,
                    nameof(JW_Keyword.UUID), taskUuid);
                var _WhereTag = DalFactory.EditorDB.Keyword.GetWhereEqual(ESqlConnectionSign.And,
                    nameof(JW_Keyword.Tag), 1);
                _ListWhere.Add(_WhereTask);
                _ListWhere.Add(_WhereTag);
                try
                {
                    // The query opens on a DBHelper connection built from the taskCommand key, and
                    // its rows go to CollectParents.
                    BKeyword.GetDataReader(new DBHelper(Owner.taskCommand.Key).Conn, _ListWhere, null, null,
                        ReaderCallback ?? (ReaderCallback = CollectParents), _SqlColumn);
                }
                catch (Exception ex)
                {
                    // Failures are logged only, so the dictionaries keep any parents gathered
                    // before the error.
                    LogContext.GetLogger().Print.Error(ex);
                }
            }

            internal void CollectParents(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    var _Model = new MKeyword();
                    BKeyword.ReaderToModel(_Reader, _Model, _SqlColumn);
                    // Group and plan UUIDs of all matching keywords end up as unique keys in the
                    // shared dictionaries.
                    _DicParentGroup[_Model.GroupUUID] = _Model.GroupUUID;
                    _DicParentPlan[_Model.PlanUUID] = _Model.PlanUUID;
                }
            }
        }

        private sealed partial class DataTypeCheckContext
        {
            /// <summary>
            /// Holds the same owner, column list and upload type fields that the row checkers
            /// carry.
            /// </summary>
            public UploadCheckData Owner;
            public SqlColumn[] _SqlColumn;
            public EUploadDataType _DataType;
        }
        #endregion
    }
}
