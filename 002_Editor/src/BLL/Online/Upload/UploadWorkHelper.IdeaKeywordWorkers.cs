/*
 * Streams idea, keyword and group rows out of the local editor database through reader callbacks
 * and turns them into upload work. Starter classes build a where clause over a list of UUIDs and
 * run the query, and reader classes consume the rows: each row becomes a model, plan and group
 * names are filled from extra columns, and models are gathered into batches sized by
 * OnlineConfig.Upload. Full batches either go straight to a delete method on the shared
 * UploadWorkHelper or are queued on its task queue. Status loaders instead rewrite the online
 * status column row by row. Every read loop stops once the helper's task command is cancelled or
 * complete.
 */
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Config;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using App.Logging;
using System;
using System.Collections.Generic;
using System.Data.Common;

using Pro.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.CommEnum;

namespace Editor.BLL.Online.Upload
{
    /// <summary>
    /// 上传辅助工作
    /// </summary>
    public partial class UploadWorkHelper
    {
        /// <summary>
        /// 读取待删除的创意，按批提交删除
        /// </summary>
        private sealed partial class IdeaBatchHolder
        {
            /// <summary>
            /// Reader callback. Each row is added to _DataList, and each time the list reaches
            /// IdeaDeleteCount items that batch is deleted. Rows that do not fill a last batch stay
            /// in _DataList when the reader ends. A configured count of zero or less never equals
            /// the list size after an add, so in that case nothing is sent from this loop.
            /// </summary>
            internal void ReadIdeasForDelete(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    // Checked before every row, so a cancel takes effect mid-stream. Any partial
                    // batch is left in _DataList.
                    if (Helper.taskCommand.IsCancel || Helper.taskCommand.IsComplate)
                        return;

                    MIdea model = new MIdea();
                    BIdea.ReaderToModel(_Reader, model);

                    // The plan and group names come from extra joined columns. A NULL value leaves
                    // the model's name unset instead of writing an empty string.
                    object value = _Reader[StringTable.StringTable.GetString(50430)];
                    if (value != DBNull.Value)
                        model.PName = value.ToString();
                    value = _Reader[StringTable.StringTable.GetString(50416)];
                    if (value != DBNull.Value)
                        model.GName = value.ToString();

                    _DataList.Add(model);
                    if (_DataList.Count == OnlineConfig.Upload.IdeaDeleteCount)
                    {
                        // The full batch is copied and _DataList is replaced by a new list, so
                        // later adds cannot change the list already handed off.
                        List<MIdea> batch = new List<MIdea>();
                        batch.AddRange(_DataList);
                        // Unlike the update path, deletes run inline on the thread that holds the
                        // open reader. The next row is read only after this call returns.
                        Helper.UploadIdeaDeletes(batch);
                        _DataList = new List<MIdea>();
                    }
                }
            }
        }

        /// <summary>
        /// 读取待更新的创意，按批加入队列
        /// </summary>
        private sealed class IdeaQueueContext
        {
            public List<MIdea> _DataList;
            public UploadWorkHelper Helper;

            /// <summary>
            /// The same batching pattern as the delete reader, except that full batches of
            /// IdeaUpdateCount items are queued for Status_OfWork rather than run inline. Leftover
            /// rows below a full batch remain in _DataList.
            /// </summary>
            internal void ReadIdeasForUpdate(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    if (Helper.taskCommand.IsCancel || Helper.taskCommand.IsComplate)
                        return;

                    MIdea model = new MIdea();
                    BIdea.ReaderToModel(_Reader, model);

                    object value = _Reader[StringTable.StringTable.GetString(50430)];
                    if (value != DBNull.Value)
                        model.PName = value.ToString();
                    value = _Reader[StringTable.StringTable.GetString(50416)];
                    if (value != DBNull.Value)
                        model.GName = value.ToString();

                    _DataList.Add(model);
                    if (_DataList.Count == OnlineConfig.Upload.IdeaUpdateCount)
                    {
                        List<MIdea> batch = new List<MIdea>();
                        batch.AddRange(_DataList);
                        // The batch is handed over as the task's object argument. The copy made
                        // just above keeps it stable after the queueing call returns, even if the
                        // task runs later.
                        Helper.taskQueue.AsynAddTask(new Action<object>(Helper.Status_OfWork), batch);
                        _DataList = new List<MIdea>();
                    }
                }
            }
        }

        /// <summary>
        /// 按UUID加载创意，恢复本地的上线状态
        /// </summary>
        private sealed class IdeaBatchState
        {
            public DbConnection aConn;
            public UploadWorkHelper Helper;

            /// <summary>
            /// Reads the UUID, pause and online-status columns of the given ideas and writes back a
            /// status derived from the pause flag. One update command is prepared before the query
            /// and reused for every row. Exceptions are logged and swallowed, so a caller cannot
            /// tell a failed load from one that simply found no rows.
            /// </summary>
            internal void StartIdeaStatusLoad(List<long> taskUuid)
            {
                try
                {
                    IdeaStatusUpdater updater = new IdeaStatusUpdater();
                    updater.Task = this;

                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = DalFactory.EditorDB.Idea.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(27442), taskUuid);
                    wheres.Add(where);

                    // Only these three columns are selected. The reader mapping uses the same
                    // array, so the model has just these fields set.
                    updater._SelectColumns = new SqlColumn[]
                    {
                        new SqlColumn { ColumnName = StringTable.StringTable.GetString(27442), TableName = JW_Idea.TableName },
                        new SqlColumn { ColumnName = StringTable.StringTable.GetString(58544), TableName = JW_Idea.TableName },
                        new SqlColumn { ColumnName = StringTable.StringTable.GetString(57326), TableName = JW_Idea.TableName }
                    };
                    updater._UpdateColumns = new string[] { StringTable.StringTable.GetString(57326) };
                    // Prepared once with id 0L. The per-row key is bound later by SetParameter in
                    // ApplyIdeaStatus before each execution.
                    updater.Commm = DalFactory.EditorDB.Idea.GetUpdateCommand(aConn, 0L, updater._UpdateColumns);

                    BIdea.GetDataReader(aConn, wheres, (List<SqlSort>)null, (List<SqlGroup>)null, new IDbDataReaderCallBack(updater.ApplyIdeaStatus), updater._SelectColumns);
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                }
            }
        }

        private sealed class IdeaStatusUpdater
        {
            public SqlColumn[] _SelectColumns;
            public DbCommand Commm;
            public string[] _UpdateColumns;
            public IdeaBatchState Task;

            /// <summary>
            /// Runs on the open connection of IdeaBatchState, issuing one UPDATE per row read.
            /// </summary>
            internal void ApplyIdeaStatus(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    if (Task.Helper.taskCommand.IsCancel || Task.Helper.taskCommand.IsComplate)
                        return;

                    MIdea model = new MIdea();
                    BIdea.ReaderToModel(_Reader, model, _SelectColumns);

                    // Only the two online states are recomputed. For example, Idea_Pause with
                    // Pause == enable becomes Idea_Effective, and any other Pause value gives
                    // Idea_Pause. Other statuses keep their value.
                    if (model.OnlineStatus == EOnlineStatus.Idea_Effective || model.OnlineStatus == EOnlineStatus.Idea_Pause)
                    {
                        model.OnlineStatus = model.Pause == EPause.enable ? EOnlineStatus.Idea_Effective : EOnlineStatus.Idea_Pause;
                    }

                    // This sits outside the if, so every row read is written back, including rows
                    // whose status was not changed above.
                    DalFactory.EditorDB.Idea.SetParameter(Commm, StringTable.StringTable.GetString(27442), model.UUID);
                    DalFactory.EditorDB.Idea.SetParameter(Commm, model, _UpdateColumns);
                    DalFactory.EditorDB.Idea.ExecuteNonQuery(Commm);
                }
            }
        }

        /// <summary>
        /// 按UUID加载待新增的关键词
        /// </summary>
        private sealed class KeywordBatchState
        {
            public UploadWorkHelper Helper;
            public EUploadDataType _UploadDataType;

            /// <summary>
            /// Loads the given keywords through the union reader keyed by the task command,
            /// batching them for UploadKeywordAdds. After the reader returns, any remainder below
            /// KeywordAddCount is queued as one last batch. That final step also runs after a
            /// cancel stops the loop early, since the list is not cleared on return.
            /// </summary>
            internal void StartKeywordLoad(List<long> taskUuid)
            {
                try
                {
                    KeywordAddLoader loader = new KeywordAddLoader();
                    loader.Task = this;
                    // Checked before the query, so a cancelled or completed task issues no read at
                    // all.
                    if (Helper.taskCommand.IsCancel || Helper.taskCommand.IsComplate)
                        return;

                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = DalFactory.EditorDB.Keyword.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(27442), taskUuid);
                    wheres.Add(where);

                    loader._DataList = new List<MKeyword>();
                    // Blocks until the callback has consumed the reader. Only after that is
                    // loader._DataList the real leftover.
                    BKeyword.GetDataReaderUnion(Helper.taskCommand.Key, wheres, null, null, new IDbDataReaderCallBack(loader.ReadKeywordsForAdd));

                    // 剩余不足一批的也要提交
                    if (loader._DataList != null && loader._DataList.Count > 0)
                        Helper.taskQueue.AsynAddTask(new Action<object>(Helper.UploadKeywordAdds), loader._DataList);
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                }
            }
        }

        private sealed class KeywordAddLoader
        {
            public List<MKeyword> _DataList;
            public KeywordBatchState Task;

            /// <summary>
            /// Besides batching, this reader applies results of earlier steps held on the helper.
            /// Rows under an excluded plan or group are counted as finished and never uploaded. For
            /// the rest, plan and group IDs are taken from successIds when the parent's UUID is
            /// there.
            /// </summary>
            internal void ReadKeywordsForAdd(DbDataReader _Reader)
            {
                UploadWorkHelper helper = Task.Helper;
                while (_Reader.Read())
                {
                    if (helper.taskCommand.IsCancel || helper.taskCommand.IsComplate)
                        return;

                    MKeyword model = new MKeyword();
                    BKeyword.ReaderToModel(_Reader, model);

                    object value = _Reader[StringTable.StringTable.GetString(50430)];
                    if (value != DBNull.Value)
                        model.PName = value.ToString();
                    value = _Reader[StringTable.StringTable.GetString(50416)];
                    if (value != DBNull.Value)
                        model.GName = value.ToString();

                    // 所属计划或单元已被排除，直接计数跳过
                    if (helper.excludedUuids.ContainsKey(model.PlanUUID) || helper.excludedUuids.ContainsKey(model.GroupUUID))
                    {
                        // Skipped keywords still advance the completed count and report progress,
                        // so the progress total can be reached without them being uploaded.
                        MyTools.CountIncrement(ref helper.completedCount);
                        helper.ReportProgress(Task._UploadDataType);
                        continue;
                    }

                    // If a parent UUID is missing from successIds, the model keeps the PlanID or
                    // GroupID read from the row.
                    if (helper.successIds.ContainsKey(model.PlanUUID))
                        model.PlanID = helper.successIds[model.PlanUUID];
                    if (helper.successIds.ContainsKey(model.GroupUUID))
                        model.GroupID = helper.successIds[model.GroupUUID];

                    _DataList.Add(model);
                    if (_DataList.Count == OnlineConfig.Upload.KeywordAddCount)
                    {
                        List<MKeyword> batch = new List<MKeyword>();
                        batch.AddRange(_DataList);
                        helper.taskQueue.AsynAddTask(new Action<object>(helper.UploadKeywordAdds), batch);
                        _DataList = new List<MKeyword>();
                    }
                }
            }
        }

        /// <summary>
        /// 读取待删除的关键词，按批提交删除
        /// </summary>
        private sealed class KeywordDeleteLoader
        {
            public List<MKeyword> _DataList;
            public UploadWorkHelper Helper;

            /// <summary>
            /// Same as the idea delete reader. Each full KeywordDeleteCount batch is deleted
            /// synchronously while the reader is open, and a short remainder stays in _DataList.
            /// </summary>
            internal void ReadKeywordsForDelete(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    if (Helper.taskCommand.IsCancel || Helper.taskCommand.IsComplate)
                        return;

                    MKeyword model = new MKeyword();
                    BKeyword.ReaderToModel(_Reader, model);

                    object value = _Reader[StringTable.StringTable.GetString(50430)];
                    if (value != DBNull.Value)
                        model.PName = value.ToString();
                    value = _Reader[StringTable.StringTable.GetString(50416)];
                    if (value != DBNull.Value)
                        model.GName = value.ToString();

                    _DataList.Add(model);
                    if (_DataList.Count == OnlineConfig.Upload.KeywordDeleteCount)
                    {
                        List<MKeyword> batch = new List<MKeyword>();
                        batch.AddRange(_DataList);
                        Helper.UploadKeywordDeletes(batch);
                        _DataList = new List<MKeyword>();
                    }
                }
            }
        }

        /// <summary>
        /// 读取待更新的关键词，按批加入队列
        /// </summary>
        private sealed class KeywordQueueContext
        {
            public List<MKeyword> _DataList;
            public UploadWorkHelper Helper;

            /// <summary>
            /// Batches keywords for UploadKeywordUpdates and also maps one extra joined column to
            /// the plan device type. Full KeywordUpdateCount batches are queued asynchronously, and
            /// a short remainder stays in _DataList.
            /// </summary>
            internal void ReadKeywordsForUpdate(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    if (Helper.taskCommand.IsCancel || Helper.taskCommand.IsComplate)
                        return;

                    MKeyword model = new MKeyword();
                    BKeyword.ReaderToModel(_Reader, model);

                    object value = _Reader[StringTable.StringTable.GetString(50430)];
                    if (value != DBNull.Value)
                        model.PName = value.ToString();
                    value = _Reader[StringTable.StringTable.GetString(50416)];
                    if (value != DBNull.Value)
                        model.GName = value.ToString();
                    value = _Reader[StringTable.StringTable.GetString(171808)];
                    if (value != DBNull.Value)
                        model.PDeviceType = MyConvert.ToInt(value) == 0 ? EPlanDeviceType.All : EPlanDeviceType.Mobile;

                    _DataList.Add(model);
                    if (_DataList.Count == OnlineConfig.Upload.KeywordUpdateCount)
                    {
                        List<MKeyword> batch = new List<MKeyword>();
                        batch.AddRange(_DataList);
                        Helper.taskQueue.AsynAddTask(new Action<object>(Helper.UploadKeywordUpdates), batch);
                        _DataList = new List<MKeyword>();
                    }
                }
            }
        }

        /// <summary>
        /// 按UUID加载关键词，恢复本地的上线状态
        /// </summary>
        private sealed class BatchContext
        {
            public DbConnection aConn;
            public UploadWorkHelper Helper;

            /// <summary>
            /// The keyword counterpart of StartIdeaStatusLoad. It uses the same three selected
            /// columns, a single prepared update of the status column, and log-and-swallow error
            /// handling.
            /// </summary>
            internal void StartKeywordStatusLoad(List<long> taskUuid)
            {
                try
                {
                    KeywordStatusUpdater updater = new KeywordStatusUpdater();
                    updater.Task = this;

                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = DalFactory.EditorDB.Keyword.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(27442), taskUuid);
                    wheres.Add(where);

                    updater._SelectColumns = new SqlColumn[]
                    {
                        new SqlColumn { ColumnName = StringTable.StringTable.GetString(27442), TableName = JW_Keyword.TableName },
                        new SqlColumn { ColumnName = StringTable.StringTable.GetString(58544), TableName = JW_Keyword.TableName },
                        new SqlColumn { ColumnName = StringTable.StringTable.GetString(57326), TableName = JW_Keyword.TableName }
                    };
                    updater._UpdateColumns = new string[] { StringTable.StringTable.GetString(57326) };
                    updater.Commm = DalFactory.EditorDB.Keyword.GetUpdateCommand(aConn, 0L, updater._UpdateColumns);

                    BKeyword.GetDataReader(aConn, wheres, (List<SqlSort>)null, (List<SqlGroup>)null, new IDbDataReaderCallBack(updater.ApplyKeywordStatus), updater._SelectColumns);
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                }
            }
        }

        private sealed class KeywordStatusUpdater
        {
            public SqlColumn[] _SelectColumns;
            public DbCommand Commm;
            public string[] _UpdateColumns;
            public BatchContext Task;

            /// <summary>
            /// Only keywords whose status is Keyword_Effective or Keyword_Pause are recomputed and
            /// written. Rows in any other state are read and skipped, without issuing an update.
            /// </summary>
            internal void ApplyKeywordStatus(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    if (Task.Helper.taskCommand.IsCancel || Task.Helper.taskCommand.IsComplate)
                        return;

                    MKeyword model = new MKeyword();
                    BKeyword.ReaderToModel(_Reader, model, _SelectColumns);

                    if (model.OnlineStatus == EOnlineStatus.Keyword_Effective || model.OnlineStatus == EOnlineStatus.Keyword_Pause)
                    {
                        // For example, Keyword_Effective with a Pause value other than enable
                        // becomes Keyword_Pause.
                        model.OnlineStatus = model.Pause == EPause.enable ? EOnlineStatus.Keyword_Effective : EOnlineStatus.Keyword_Pause;

                        DalFactory.EditorDB.Keyword.SetParameter(Commm, StringTable.StringTable.GetString(27442), model.UUID);
                        DalFactory.EditorDB.Keyword.SetParameter(Commm, model, _UpdateColumns);
                        DalFactory.EditorDB.Keyword.ExecuteNonQuery(Commm);
                    }
                }
            }
        }

        /// <summary>
        /// 按UUID加载单元，逐个加入队列
        /// </summary>
        private sealed class GroupTask
        {
            public UploadWorkHelper Helper;
            public EUploadDataType _UploadDataType;
            public IDbDataReaderCallBack ReaderCallback;

            /// <summary>
            /// Queries the given groups through the union reader. Each group read is queued as its
            /// own UploadSingleGroupTag1 task rather than in batches.
            /// </summary>
            internal void StartGroupLoad(List<long> taskUuid)
            {
                try
                {
                    if (Helper.taskCommand.IsCancel || Helper.taskCommand.IsComplate)
                        return;

                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(27442), taskUuid);
                    wheres.Add(where);

                    // A callback set by the caller is kept. Otherwise ReadGroups is created once
                    // and reused on later calls.
                    if (ReaderCallback == null)
                        ReaderCallback = new IDbDataReaderCallBack(ReadGroups);
                    BGroup.GetDataReaderUnion(Helper.taskCommand.Key, wheres, null, null, ReaderCallback);
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                }
            }

            /// <summary>
            /// Applies plan exclusion and plan IDs from successIds. AddTask is used here, not the
            /// AsynAddTask used for the batch queues.
            /// </summary>
            internal void ReadGroups(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    if (Helper.taskCommand.IsCancel || Helper.taskCommand.IsComplate)
                        return;

                    MGroup model = new MGroup();
                    BGroup.ReaderToModel(_Reader, model);

                    object value = _Reader[StringTable.StringTable.GetString(50430)];
                    if (value != DBNull.Value)
                        model.PName = value.ToString();

                    // 所属计划已被排除，单元也一并排除
                    if (Helper.excludedUuids.ContainsKey(model.PlanUUID))
                    {
                        MyTools.CountIncrement(ref Helper.completedCount);
                        Helper.ReportProgress(_UploadDataType);
                        // Recording the skipped group's own UUID, mapped to its ID, lets
                        // KeywordAddLoader later skip keywords that belong to this group.
                        Helper.excludedUuids[model.UUID] = model.ID;
                        continue;
                    }

                    // When the plan's UUID is not in successIds, the group keeps the PlanID read
                    // from its row.
                    if (Helper.successIds.ContainsKey(model.PlanUUID))
                        model.PlanID = Helper.successIds[model.PlanUUID];
                    Helper.taskQueue.AddTask(new Action<object>(Helper.UploadSingleGroupTag1), model);
                }
            }
        }

        private sealed partial class DeletedCheckContext
        {
            /// <summary>
            /// Only these two fields are declared in this part of the class.
            /// </summary>
            public UploadWorkHelper Helper;
            public EUploadDataType _UploadDataType;
        }
    }
}
