/*
 * Supplies the per-type work units and helpers used by UploadCheckData's upload check. Each
 * RunType method of CheckTypeRunner hands its group id and a fixed data type to the owner's
 * ProcessGroupBatchesByType, then bumps the owner's shared completed counter and reports progress
 * against the owner's total. The three batch-state classes each pair an owner with a data type, so
 * a method given only a list of task ids can forward it to one of the owner's tag-check methods.
 * TagPlanCollector queries the Add tags of a list of tasks for one data type and gathers their
 * distinct plan and group ids into dictionaries shared with the caller.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.BLL.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;


namespace Editor.BLL.Online.Upload
{

    public partial class UploadCheckData
    {

        private sealed partial class CheckTypeRunner
        {
            /// <summary>
            /// The RunType methods differ only in the data type they pass, and some numbers map to
            /// the same type: 6 and 7 both use Sublink, and 13 and 14 both use Phone.
            /// </summary>
            internal void RunType6()
            {
                Owner.ProcessGroupBatchesByType(aGroupUuid, EDataType.Sublink);
                // The counter is passed by ref, so the owner's own field changes and every runner
                // sees it. It is incremented only after processing returns, so the report counts
                // finished types only. With totalCount 9, the third runner to finish reports 3 of
                // 9.
                MyTools.CountIncrement(ref Owner.completedCount);
                Owner.taskCommand.ReportValue(Owner.completedCount, Owner.totalCount, null);
            }

            internal void RunType7()
            {
                Owner.ProcessGroupBatchesByType(aGroupUuid, EDataType.Sublink);
                MyTools.CountIncrement(ref Owner.completedCount);
                Owner.taskCommand.ReportValue(Owner.completedCount, Owner.totalCount, null);
            }

            internal void RunType10()
            {
                Owner.ProcessGroupBatchesByType(aGroupUuid, EDataType.PCShortSublinks);
                MyTools.CountIncrement(ref Owner.completedCount);
                Owner.taskCommand.ReportValue(Owner.completedCount, Owner.totalCount, null);
            }

            internal void RunType12()
            {
                Owner.ProcessGroupBatchesByType(aGroupUuid, EDataType.ShortGuides);
                MyTools.CountIncrement(ref Owner.completedCount);
                Owner.taskCommand.ReportValue(Owner.completedCount, Owner.totalCount, null);
            }

            internal void RunType13()
            {
                Owner.ProcessGroupBatchesByType(aGroupUuid, EDataType.Phone);
                MyTools.CountIncrement(ref Owner.completedCount);
                Owner.taskCommand.ReportValue(Owner.completedCount, Owner.totalCount, null);
            }

            internal void RunType15()
            {
                Owner.ProcessGroupBatchesByType(aGroupUuid, EDataType.Android);
                MyTools.CountIncrement(ref Owner.completedCount);
                Owner.taskCommand.ReportValue(Owner.completedCount, Owner.totalCount, null);
            }

            internal void RunType14()
            {
                Owner.ProcessGroupBatchesByType(aGroupUuid, EDataType.Phone);
                MyTools.CountIncrement(ref Owner.completedCount);
                Owner.taskCommand.ReportValue(Owner.completedCount, Owner.totalCount, null);
            }

            internal void RunType16()
            {
                Owner.ProcessGroupBatchesByType(aGroupUuid, EDataType.Ios);
                MyTools.CountIncrement(ref Owner.completedCount);
                Owner.taskCommand.ReportValue(Owner.completedCount, Owner.totalCount, null);
            }

            internal void RunType11()
            {
                Owner.ProcessGroupBatchesByType(aGroupUuid, EDataType.MobileShortSublinks);
                MyTools.CountIncrement(ref Owner.completedCount);
                Owner.taskCommand.ReportValue(Owner.completedCount, Owner.totalCount, null);
            }
        }

        /// <summary>
        /// Binds an owner and a data type, so the task-id list is the only argument needed to run
        /// the owner's plain tag-upload check for that type.
        /// </summary>
        private sealed class PlanBatchState
        {
            public UploadCheckData Owner;
            public EDataType aType;

            internal void SyncTasks(List<long> taskUuid)
            {
                Owner.CheckTagUploads(taskUuid, aType);
            }
        }

        /// <summary>
        /// Same pairing as PlanBatchState, but it forwards to the owner's variant that skips
        /// excluded entries.
        /// </summary>
        private sealed class GroupBatchState
        {
            public UploadCheckData Owner;
            public EDataType aType;

            internal void PurgeTasks(List<long> taskUuid)
            {
                Owner.CheckTagUploadsUnlessExcluded(taskUuid, aType);
            }
        }

        /// <summary>
        /// Same pairing again, forwarding to the owner's variant that applies a threshold.
        /// </summary>
        private sealed class TagBatchState
        {
            public UploadCheckData Owner;
            public EDataType aType;

            internal void RefreshTasks(List<long> taskUuid)
            {
                Owner.CheckTagUploadsAfterThreshold(taskUuid, aType);
            }
        }

        private sealed class TagPlanCollector
        {
            public EDataType aType;
            public DBHelper _Helper;
            public SqlColumn[] _SqlColumn;
            /// <summary>
            /// Both maps are supplied from outside and used as sets, with key and value always the
            /// same id. Being concurrent dictionaries, they accept writes from other threads.
            /// </summary>
            public ConcurrentDictionary<long, long> _PlanUUID;
            public ConcurrentDictionary<long, long> _GroupUUID;
            /// <summary>
            /// Holds the reader delegate, which is filled with CollectTagIds on the first load if
            /// no other callback was set.
            /// </summary>
            public IDbDataReaderCallBack ReaderCallback;

            /// <summary>
            /// Loads only tags of the given tasks whose tag is Add and whose data type
            /// matches aType; all three conditions must hold.
            /// </summary>
            internal void LoadTagsByTask(List<long> taskUuid)
            {
                List<SqlWhere> whereList = new List<SqlWhere>();
                SqlWhere taskWhere = DalFactory.EditorDB.Tag.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.Get(27442), taskUuid);
                whereList.Add(taskWhere);
                SqlWhere tagTypeWhere = DalFactory.EditorDB.Tag.GetWhereEqual(ESqlConnectionSign.And, StringTable.StringTable.Get(52808), ETagType.Add);
                whereList.Add(tagTypeWhere);
                SqlWhere dataTypeWhere = DalFactory.EditorDB.Tag.GetWhereEqual(ESqlConnectionSign.And, StringTable.StringTable.Get(53250), aType);
                whereList.Add(dataTypeWhere);
                try
                {
                    // The ?? assigns the delegate once and reuses it on later calls. _SqlColumn is
                    // passed both here and to the row mapping, so the mapping reads the same
                    // columns the query selected.
                    BTag.GetDataReader(_Helper.Conn, whereList, null, null, ReaderCallback ?? (ReaderCallback = CollectTagIds), _SqlColumn);
                }
                catch (Exception ex)
                {
                    // The error is logged and not rethrown, so the caller goes on with whatever
                    // ids were added before the failure.
                    LogContext.GetLogger().Print.Error(ex);
                }
            }

            internal void CollectTagIds(DbDataReader _Reader)
            {
                // Each row is mapped into a fresh MTag, so no values carry over between rows.
                while (_Reader.Read())
                {
                    MTag model = new MTag();
                    BTag.ReaderToModel(_Reader, model, _SqlColumn);
                    // Indexer assignment overwrites instead of throwing on a repeated key. Ten
                    // tags that share plan 5 leave a single entry, 5 to 5, and group ids collapse
                    // the same way.
                    _PlanUUID[model.PlanUUID] = model.PlanUUID;
                    _GroupUUID[model.GroupUUID] = model.GroupUUID;
                }
            }
        }
    }
}
