/*
 * Streams sublink and idea rows out of database readers and turns each row into a model. Each
 * model is either gathered into fixed-size batches for upload or has a recomputed online status
 * written straight back. The loader classes build a UUID-in filter from the task's UUID list, link
 * a batcher or writer to themselves, and pass its callback to the BLL reader methods, which call
 * it with an open DbDataReader. Batchers share the owning UploadWorkHelper's task command, queue,
 * exclusion map, success-ID map and progress counter. Every read loop checks the task's cancel and
 * complete flags before each row and stops reading when either is set.
 */
using System;
using Editor.Domain.EditorDB.TableColumn;
using System.Collections.Generic;
using Editor.Domain.EditorDB;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System.Data.Common;
using Pro.Common;
using Pro;
using System.Transactions;
using Editor.DalInterface.EditorDB;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain;
using Prilarix.Common;
using App.Logging;

namespace Editor.BLL.Online.Upload
{
    public partial class UploadWorkHelper
    {
        private sealed partial class SublinkQueueItemsContext
        {
            /// <summary>
            /// Reads each row into an MSublink with its PName and GName view columns, and queues a
            /// copy to SaveSublinkUpdates whenever the list reaches SublinkUpdateCount; rows left
            /// below that size stay in _DataList.
            /// </summary>
            internal void ReadUpdateBatch(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    // Checked once per row, so a cancel stops the loop before the next row becomes
                    // a model; rows already gathered remain in _DataList.
                    if (this.Owner.taskCommand.IsCancel || this.Owner.taskCommand.IsComplate)
                    {
                        return;
                    }
                    MSublink _Model = new MSublink();
                    BSublink.ReaderToModel(_Reader, _Model);//一条记录
                                                            //获取view
                    object View;
                    // PName and GName are read by column name here, apart from ReaderToModel; a
                    // DBNull value leaves the model's name as it was instead of storing a string.
                    View = _Reader["PName"];
                    if (View != DBNull.Value)
                    {
                        _Model.PName = View.ToString();
                    }
                    View = _Reader["GName"];
                    if (View != DBNull.Value)
                    {
                        _Model.GName = View.ToString();
                    }
                    //获取view

                    _DataList.Add(_Model);
                    // Equality works because the list is replaced right after each flush; with a
                    // count of 100, rows 100, 200 and so on each trigger a batch. A count of 0 or
                    // less never matches after an add, so nothing is sent from inside the loop.
                    if (_DataList.Count == OnlineConfig.Upload.SublinkUpdateCount)
                    {
                        // The queued list is a separate copy, so the asynchronous task never sees
                        // rows added later to the working list.
                        List<MSublink> _UploadList = new List<MSublink>();
                        _UploadList.AddRange(_DataList);
                        this.Owner.taskQueue.AsynAddTask(this.Owner.SaveSublinkUpdates, _UploadList);
                        _DataList = new List<Domain.EditorDB.MSublink>();
                    }
                }
            }
        }

        /// <summary>
        /// Holds the connection the status update command is built on and the helper whose task key
        /// and flags drive the read.
        /// </summary>
        private sealed class SublinkBatchRunner
        {
            public DbConnection aConn;
            public UploadWorkHelper Owner;

            /// <summary>
            /// Selects only UUID, Pause and OnlineStatus for the given UUIDs and lets
            /// SublinkStatusWriter rewrite OnlineStatus row by row through one prepared command;
            /// any exception is logged and not rethrown, so callers get no signal of failure.
            /// </summary>
            internal void LoadSublinkStatuses(List<long> taskUuid)
            {
                try
                {
                    SublinkStatusWriter _Writer = new SublinkStatusWriter();
                    _Writer.Loader = this;
                    List<SqlWhere> _WhereList = new List<SqlWhere>();
                    // One IN condition on UUID limits the read to the sublinks in the task's list.
                    SqlWhere In = DalFactory.EditorDB.Sublink.GetWhereContain(ESqlConnectionSign.And, CSublink.UUID, taskUuid);
                    _WhereList.Add(In);
                    // The same column array drives the SELECT and the writer's ReaderToModel call,
                    // so the model only receives these three fields.
                    _Writer._SelectColumns = new SqlColumn[] {new SqlColumn() { ColumnName = CSublink.UUID, TableName = JW_Sublink.TableName },
                                                new SqlColumn() { ColumnName = CSublink.Pause, TableName = JW_Sublink.TableName },
                                                new SqlColumn() { ColumnName = CSublink.OnlineStatus, TableName = JW_Sublink.TableName },
                                            };
                    _Writer._UpdateColumns = new string[] { CSublink.OnlineStatus };
                    // The command is created once on aConn and reused for every row; only
                    // OnlineStatus is in its update column list.
                    _Writer.Commm = BLL.Factory.DalFactory.EditorDB.Sublink.GetUpdateCommand(aConn, 0, _Writer._UpdateColumns);
                    BSublink.GetDataReader(this.Owner.taskCommand.Key, _WhereList, null, null, _Writer.ApplySublinkStatus, _Writer._SelectColumns);

                }
                catch (Exception exp)
                {
                    LogContext.GetLogger().Print.Error(exp);
                }
            }
        }

        /// <summary>
        /// Per-row callback state: the selected columns, the reusable update command and the loader
        /// that links back to the helper.
        /// </summary>
        private sealed class SublinkStatusWriter
        {
            public SqlColumn[] _SelectColumns;
            public DbCommand Commm;
            public string[] _UpdateColumns;
            public SublinkBatchRunner Loader;

            /// <summary>
            /// For each row, recomputes OnlineStatus from Pause and executes the shared command;
            /// statuses other than Sublink_Effective and Sublink_Pause are written back as read.
            /// </summary>
            internal void ApplySublinkStatus(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    if (this.Loader.Owner.taskCommand.IsCancel || this.Loader.Owner.taskCommand.IsComplate)
                    {
                        return;
                    }
                    MSublink _Model = new MSublink();
                    BSublink.ReaderToModel(_Reader, _Model, _SelectColumns);//一条记录
                    // Only sublinks already in one of these two states are switched; for example a
                    // row with Sublink_Pause and Pause enable becomes Sublink_Effective, and one
                    // with Sublink_Effective and any other Pause value becomes Sublink_Pause.
                    if (_Model.OnlineStatus == EOnlineStatus.Sublink_Effective || _Model.OnlineStatus == EOnlineStatus.Sublink_Pause)
                    {
                        if (_Model.Pause == EPause.enable)
                        {
                            _Model.OnlineStatus = EOnlineStatus.Sublink_Effective;
                        }
                        else
                        {
                            _Model.OnlineStatus = EOnlineStatus.Sublink_Pause;
                        }
                    }
                    // Parameters are set again on every row, so the reused command targets this
                    // row's UUID with this row's status before it runs.
                    BLL.Factory.DalFactory.EditorDB.Sublink.SetParameter(Commm, CSublink.UUID, _Model.UUID);//更新条件
                    BLL.Factory.DalFactory.EditorDB.Sublink.SetParameter(Commm, _Model, _UpdateColumns);//需要更新的字段
                    BLL.Factory.DalFactory.EditorDB.Sublink.ExecuteNonQuery(Commm);
                }
            }
        }

        /// <summary>
        /// Starts the upload of new sublinks for a UUID list; _UploadDataType is passed through to
        /// progress reports for skipped rows.
        /// </summary>
        private sealed class SublinkAddLoader
        {
            public UploadWorkHelper Owner;
            public EUploadDataType _UploadDataType;

            /// <summary>
            /// Builds the batcher, reads through GetDataReaderUnion, then queues whatever is left
            /// in the batcher's list to UploadNewSublinks; errors are logged and swallowed.
            /// </summary>
            internal void LoadSublinkAdds(List<long> taskUuid)
            {
                try
                {
                    SublinkAddBatcher _Batcher = new SublinkAddBatcher();
                    _Batcher.Loader = this;
                    // Returns before any query runs when the task is already cancelled or
                    // complete.
                    if (this.Owner.taskCommand.IsCancel || this.Owner.taskCommand.IsComplate)
                    {
                        return;
                    }
                    List<SqlWhere> _WhereList = new List<SqlWhere>();
                    SqlWhere _WhereType = DalFactory.EditorDB.Sublink.GetWhereContain(ESqlConnectionSign.And, CSublink.UUID, taskUuid);
                    _WhereList.Add(_WhereType);
                    // The batcher needs a list before the read starts, because its callback adds
                    // to it without a null check.
                    _Batcher._DataList = new List<Domain.EditorDB.MSublink>();
                    BSublink.GetDataReaderUnion(this.Owner.taskCommand.Key, _WhereList, null, null, _Batcher.ProcessSublinkAdds);
                    // Reads the batcher's field rather than a saved reference, because the
                    // callback swaps in a new list after each full batch; with SublinkAddCount 50
                    // and 120 rows, two batches of 50 go from the callback and the last 20 are
                    // queued here.
                    if (_Batcher._DataList != null && _Batcher._DataList.Count > 0)
                    {
                        this.Owner.taskQueue.AsynAddTask(this.Owner.UploadNewSublinks, _Batcher._DataList);
                    }
                }
                catch (Exception exp)
                {
                    LogContext.GetLogger().Print.Error(exp);
                }
            }
        }

        /// <summary>
        /// Collects new sublinks into batches, skipping rows tied to excluded plans or groups and
        /// filling in plan and group IDs found in successIds.
        /// </summary>
        private sealed class SublinkAddBatcher
        {
            public List<MSublink> _DataList;
            public SublinkAddLoader Loader;

            internal void ProcessSublinkAdds(DbDataReader _Reader)
            {
                UploadWorkHelper _Helper = this.Loader.Owner;
                while (_Reader.Read())
                {
                    if (_Helper.taskCommand.IsCancel || _Helper.taskCommand.IsComplate)
                    {
                        return;
                    }
                    MSublink _Model = new MSublink();
                    BSublink.ReaderToModel(_Reader, _Model);//一条记录
                                                            //获取view
                    object View;
                    View = _Reader["PName"];
                    if (View != DBNull.Value)
                    {
                        _Model.PName = View.ToString();
                    }
                    View = _Reader["GName"];
                    if (View != DBNull.Value)
                    {
                        _Model.GName = View.ToString();
                    }
                    //获取view

                    if (_Helper.excludedUuids.ContainsKey(_Model.PlanUUID) || _Helper.excludedUuids.ContainsKey(_Model.GroupUUID))
                    {
                        MyTools.CountIncrement(ref _Helper.completedCount);
                        _Helper.ReportProgress(this.Loader._UploadDataType);
                        continue;
                    }
                    // successIds is keyed by plan or group UUID; when no entry exists the model
                    // keeps the PlanID or GroupID read from the database.
                    if (_Helper.successIds.ContainsKey(_Model.PlanUUID))
                    {
                        _Model.PlanID = _Helper.successIds[_Model.PlanUUID];
                    }
                    if (_Helper.successIds.ContainsKey(_Model.GroupUUID))
                    {
                        _Model.GroupID = _Helper.successIds[_Model.GroupUUID];
                    }
                    _DataList.Add(_Model);
                    if (_DataList.Count == OnlineConfig.Upload.SublinkAddCount)
                    {
                        List<MSublink> _UploadList = new List<MSublink>();
                        _UploadList.AddRange(_DataList);
                        _Helper.taskQueue.AsynAddTask(_Helper.UploadNewSublinks, _UploadList);
                        _DataList = new List<Domain.EditorDB.MSublink>();
                    }
                }
            }
        }

        /// <summary>
        /// Gathers sublinks to delete; unlike the other batchers it calls UploadSublinkDeletes
        /// directly, so reading waits until each full batch has been sent.
        /// </summary>
        private sealed class SublinkDeleteBatcher
        {
            public List<MSublink> _DataList;
            public UploadWorkHelper Owner;

            /// <summary>
            /// Rows left below SublinkDeleteCount at the end stay in _DataList for the caller to
            /// send.
            /// </summary>
            internal void ProcessSublinkDeletes(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    if (this.Owner.taskCommand.IsCancel || this.Owner.taskCommand.IsComplate)
                    {
                        return;
                    }
                    MSublink _Model = new MSublink();
                    BSublink.ReaderToModel(_Reader, _Model);//一条记录
                                                            //获取view
                    object View;
                    View = _Reader["PName"];
                    if (View != DBNull.Value)
                    {
                        _Model.PName = View.ToString();
                    }
                    View = _Reader["GName"];
                    if (View != DBNull.Value)
                    {
                        _Model.GName = View.ToString();
                    }
                    //获取view

                    _DataList.Add(_Model);
                    if (_DataList.Count == OnlineConfig.Upload.SublinkDeleteCount)
                    {
                        List<MSublink> _UploadList = new List<MSublink>();
                        _UploadList.AddRange(_DataList);
                        // Runs on the reader's thread, so the next row is not read until this
                        // upload returns.
                        this.Owner.UploadSublinkDeletes(_UploadList);
                        _DataList = new List<Domain.EditorDB.MSublink>();
                    }
                }
            }
        }

        /// <summary>
        /// Batches rows the same way as ReadUpdateBatch, but full batches go to
        /// UploadSublinkUpdates instead of SaveSublinkUpdates.
        /// </summary>
        private sealed class SublinkQueueRecordsContext
        {
            public List<MSublink> _DataList;
            public UploadWorkHelper Owner;

            /// <summary>
            /// Maps each row with its view names and queues a copy of each SublinkUpdateCount-sized
            /// batch; leftover rows remain in _DataList.
            /// </summary>
            internal void ProcessSublinkUpdates(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    if (this.Owner.taskCommand.IsCancel || this.Owner.taskCommand.IsComplate)
                    {
                        return;
                    }
                    MSublink _Model = new MSublink();
                    BSublink.ReaderToModel(_Reader, _Model);//一条记录
                                                            //获取view
                    object View;
                    View = _Reader["PName"];
                    if (View != DBNull.Value)
                    {
                        _Model.PName = View.ToString();
                    }
                    View = _Reader["GName"];
                    if (View != DBNull.Value)
                    {
                        _Model.GName = View.ToString();
                    }
                    //获取view

                    _DataList.Add(_Model);
                    if (_DataList.Count == OnlineConfig.Upload.SublinkUpdateCount)
                    {
                        List<MSublink> _UploadList = new List<MSublink>();
                        _UploadList.AddRange(_DataList);
                        this.Owner.taskQueue.AsynAddTask(this.Owner.UploadSublinkUpdates, _UploadList);
                        _DataList = new List<Domain.EditorDB.MSublink>();
                    }
                }
            }
        }

        /// <summary>
        /// Plays the same role as SublinkBatchRunner, paired with SublinkUpdateWriter.
        /// </summary>
        private sealed class SublinkBatchContext
        {
            public DbConnection aConn;
            public UploadWorkHelper Owner;

            /// <summary>
            /// Reads UUID, Pause and OnlineStatus for the UUIDs and has SublinkUpdateWriter write
            /// back the recomputed status with one reused command; exceptions are logged only.
            /// </summary>
            internal void LoadSublinkUpdates(List<long> taskUuid)
            {
                try
                {
                    SublinkUpdateWriter _Writer = new SublinkUpdateWriter();
                    _Writer.Loader = this;
                    List<SqlWhere> _WhereList = new List<SqlWhere>();
                    SqlWhere In = DalFactory.EditorDB.Sublink.GetWhereContain(ESqlConnectionSign.And, CSublink.UUID, taskUuid);
                    _WhereList.Add(In);
                    _Writer._SelectColumns = new SqlColumn[] {new SqlColumn() { ColumnName = CSublink.UUID, TableName = JW_Sublink.TableName },
                                                new SqlColumn() { ColumnName = CSublink.Pause, TableName = JW_Sublink.TableName },
                                                new SqlColumn() { ColumnName = CSublink.OnlineStatus, TableName = JW_Sublink.TableName },
                                            };
                    _Writer._UpdateColumns = new string[] { CSublink.OnlineStatus };
                    _Writer.Commm = BLL.Factory.DalFactory.EditorDB.Sublink.GetUpdateCommand(aConn, 0, _Writer._UpdateColumns);
                    // The writer's callback runs for the whole read, so the command built from
                    // aConn has to stay usable until this call returns.
                    BSublink.GetDataReader(this.Owner.taskCommand.Key, _WhereList, null, null, _Writer.ApplySublinkUpdate, _Writer._SelectColumns);

                }
                catch (Exception exp)
                {
                    LogContext.GetLogger().Print.Error(exp);
                }
            }
        }

        /// <summary>
        /// Per-row state for LoadSublinkUpdates: the columns to map, the reused update command and
        /// the owning context.
        /// </summary>
        private sealed class SublinkUpdateWriter
        {
            public SqlColumn[] _SelectColumns;
            public DbCommand Commm;
            public string[] _UpdateColumns;
            public SublinkBatchContext Loader;

            /// <summary>
            /// Uses the same rule as ApplySublinkStatus: effective or paused sublinks take their
            /// state from Pause, others keep their status, and one update runs per row.
            /// </summary>
            internal void ApplySublinkUpdate(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    if (this.Loader.Owner.taskCommand.IsCancel || this.Loader.Owner.taskCommand.IsComplate)
                    {
                        return;
                    }
                    MSublink _Model = new MSublink();
                    BSublink.ReaderToModel(_Reader, _Model, _SelectColumns);//一条记录
                    // With Pause enable the row ends as Sublink_Effective, otherwise as
                    // Sublink_Pause.
                    if (_Model.OnlineStatus == EOnlineStatus.Sublink_Effective || _Model.OnlineStatus == EOnlineStatus.Sublink_Pause)
                    {
                        if (_Model.Pause == EPause.enable)
                        {
                            _Model.OnlineStatus = EOnlineStatus.Sublink_Effective;
                        }
                        else
                        {
                            _Model.OnlineStatus = EOnlineStatus.Sublink_Pause;
                        }
                    }
                    BLL.Factory.DalFactory.EditorDB.Sublink.SetParameter(Commm, CSublink.UUID, _Model.UUID);//更新条件
                    BLL.Factory.DalFactory.EditorDB.Sublink.SetParameter(Commm, _Model, _UpdateColumns);//需要更新的字段
                    BLL.Factory.DalFactory.EditorDB.Sublink.ExecuteNonQuery(Commm);
                }
            }
        }

        /// <summary>
        /// Starts the upload of new ideas; _UploadDataType is used when reporting progress for
        /// skipped ideas.
        /// </summary>
        private sealed class IdeaAddLoader
        {
            public UploadWorkHelper Owner;
            public EUploadDataType _UploadDataType;

            /// <summary>
            /// Mirrors LoadSublinkAdds for ideas: checks the task flags, filters by the UUID list,
            /// lets IdeaAddBatcher fill and flush batches, then queues the remainder to
            /// UploadIdeaAdds; errors are logged and swallowed.
            /// </summary>
            internal void LoadIdeaAdds(List<long> taskUuid)
            {
                try
                {
                    IdeaAddBatcher _Batcher = new IdeaAddBatcher();
                    _Batcher.Loader = this;
                    if (this.Owner.taskCommand.IsCancel || this.Owner.taskCommand.IsComplate)
                    {
                        return;
                    }
                    List<SqlWhere> _WhereList = new List<SqlWhere>();
                    SqlWhere _WhereType = DalFactory.EditorDB.Idea.GetWhereContain(ESqlConnectionSign.And, CSublink.UUID, taskUuid);
                    _WhereList.Add(_WhereType);
                    _Batcher._DataList = new List<Domain.EditorDB.MIdea>();
                    BIdea.GetDataReaderUnion(this.Owner.taskCommand.Key, _WhereList, null, null, _Batcher.ProcessIdeaAdds);
                    // Only the final partial batch is queued here, because full IdeaAddCount
                    // batches were already sent from the callback.
                    if (_Batcher._DataList != null && _Batcher._DataList.Count > 0)
                    {
                        this.Owner.taskQueue.AsynAddTask(this.Owner.UploadIdeaAdds, _Batcher._DataList);
                    }
                }
                catch (Exception exp)
                {
                    LogContext.GetLogger().Print.Error(exp);
                }
            }
        }

        /// <summary>
        /// Collects new ideas in batches, skipping those under excluded plans or groups and filling
        /// plan and group IDs from successIds.
        /// </summary>
        private sealed class IdeaAddBatcher
        {
            public List<MIdea> _DataList;
            public IdeaAddLoader Loader;

            internal void ProcessIdeaAdds(DbDataReader _Reader)
            {
                UploadWorkHelper _Helper = this.Loader.Owner;
                while (_Reader.Read())
                {
                    if (_Helper.taskCommand.IsCancel || _Helper.taskCommand.IsComplate)
                    {
                        return;
                    }
                    MIdea _Model = new MIdea();
                    BIdea.ReaderToModel(_Reader, _Model);//一条记录
                                                         //获取view
                    object View;
                    View = _Reader["PName"];
                    if (View != DBNull.Value)
                    {
                        _Model.PName = View.ToString();
                    }
                    View = _Reader["GName"];
                    if (View != DBNull.Value)
                    {
                        _Model.GName = View.ToString();
                    }
                    //获取view

                    if (_Helper.excludedUuids.ContainsKey(_Model.PlanUUID) || _Helper.excludedUuids.ContainsKey(_Model.GroupUUID))
                    {
                        MyTools.CountIncrement(ref _Helper.completedCount);
                        _Helper.ReportProgress(this.Loader._UploadDataType);
                        continue;
                    }
                    // Plan and group IDs are replaced only when successIds has an entry for the
                    // UUID; otherwise the value read from the database stays.
                    if (_Helper.successIds.ContainsKey(_Model.PlanUUID))
                    {
                        _Model.PlanID = _Helper.successIds[_Model.PlanUUID];
                    }
                    if (_Helper.successIds.ContainsKey(_Model.GroupUUID))
                    {
                        _Model.GroupID = _Helper.successIds[_Model.GroupUUID];
                    }
                    _DataList.Add(_Model);
                    // Flushes on exact equality and then replaces _DataList, so IdeaAddLoader sees
                    // only the remainder afterwards.
                    if (_DataList.Count == OnlineConfig.Upload.IdeaAddCount)
                    {
                        List<MIdea> _UploadList = new List<MIdea>();
                        _UploadList.AddRange(_DataList);
                        _Helper.taskQueue.AsynAddTask(_Helper.UploadIdeaAdds, _UploadList);
                        _DataList = new List<Domain.EditorDB.MIdea>();
                    }
                }
            }
        }

        private sealed partial class IdeaBatchHolder
        {
            /// <summary>
            /// Working list of ideas, next to the helper that owns the queue and task state.
            /// </summary>
            public List<MIdea> _DataList;
            public UploadWorkHelper Helper;
        }
    }
}
