/*
 * Nested helper objects for the link table. They filter local status rows by column name, order
 * links through a UUID-to-position map, and run database jobs on a connection or command stored in
 * their public fields. Callers must fill those fields before calling a method, because the methods
 * read them without checks. The pause job selects the given links, rewrites their tag, pause and
 * time columns row by row, and records each link's group for tree refresh. It reports progress on
 * shared counters, and a failure clears a success flag that stops every later call on the same
 * object.
 */
using Pro.Common;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using App.Logging;
using System;
using System.Collections.Concurrent;
using System.Data.Common;
using System.Collections.Generic;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 关联项表
    /// </summary>
    public partial class BLinks
    {
        /// <summary>
        /// 按列名筛选本地状态
        /// </summary>
        private sealed partial class ColumnPredicates
        {
            /// <summary>
            /// Each of these eleven predicates returns true only when the row's ColumnName exactly
            /// equals string table entry 60096. The comparison is an ordinal, case-sensitive string
            /// equality.
            /// </summary>
            internal bool MatchesStatusColumn1(LocalStatusModel e)
            {
                return e.ColumnName == StringTable.StringTable.GetString(60096);
            }

            internal bool MatchesStatusColumn2(LocalStatusModel e)
            {
                return e.ColumnName == StringTable.StringTable.GetString(60096);
            }

            internal bool MatchesStatusColumn3(LocalStatusModel e)
            {
                return e.ColumnName == StringTable.StringTable.GetString(60096);
            }

            internal bool MatchesStatusColumn4(LocalStatusModel e)
            {
                return e.ColumnName == StringTable.StringTable.GetString(60096);
            }

            internal bool MatchesStatusColumn5(LocalStatusModel e)
            {
                return e.ColumnName == StringTable.StringTable.GetString(60096);
            }

            internal bool MatchesStatusColumn6(LocalStatusModel e)
            {
                return e.ColumnName == StringTable.StringTable.GetString(60096);
            }

            internal bool MatchesStatusColumn7(LocalStatusModel e)
            {
                return e.ColumnName == StringTable.StringTable.GetString(60096);
            }

            internal bool MatchesStatusColumn8(LocalStatusModel e)
            {
                return e.ColumnName == StringTable.StringTable.GetString(60096);
            }

            internal bool MatchesStatusColumn9(LocalStatusModel e)
            {
                return e.ColumnName == StringTable.StringTable.GetString(60096);
            }

            internal bool MatchesStatusColumn10(LocalStatusModel e)
            {
                return e.ColumnName == StringTable.StringTable.GetString(60096);
            }

            internal bool MatchesStatusColumn11(LocalStatusModel e)
            {
                return e.ColumnName == StringTable.StringTable.GetString(60096);
            }
        }

        /// <summary>
        /// 按排列位置比较关联项
        /// </summary>
        private sealed class LinkPostOrderComparer
        {
            /// <summary>
            /// Maps a link UUID to its position. It must be set before CompareByPostOrder runs, or
            /// the lookups throw on a null map.
            /// </summary>
            public ConcurrentDictionary<long, int> dicpost;

            internal int CompareByPostOrder(MLinks xm, MLinks ym)
            {
                // A link that is absent from the map keeps position -1, so it sorts before every
                // mapped link with a position of zero or more. For example, x at position 3 and an
                // unmapped y give 3 > -1, so the method returns 1.
                int _Post = -1;
                int _XPost = _Post;
                int _YPost = _Post;

                // _Post is only a scratch out variable. The -1 default was already copied into
                // _XPost and _YPost, so a failed lookup that resets _Post to 0 does not change
                // either of them.
                if (dicpost.TryGetValue(xm.UUID, out _Post))
                {
                    _XPost = _Post;
                }
                if (dicpost.TryGetValue(ym.UUID, out _Post))
                {
                    _YPost = _Post;
                }

                // The result follows the IComparison sign convention: positive means x goes after
                // y, and equal positions (including two unmapped links) return 0.
                if (_XPost > _YPost)
                {
                    return 1;
                }
                if (_XPost < _YPost)
                {
                    return -1;
                }
                return 0;
            }
        }

        /// <summary>
        /// 设置父项树更新状态
        /// </summary>
        private sealed class ConflictValidState
        {
            /// <summary>
            /// This connection must already be assigned and usable; ValidateConflicts does not open
            /// it.
            /// </summary>
            public DbConnection aConn;

            internal void ValidateConflicts(long ParentUuid)
            {
                try
                {
                    // The command is built with 0 and then bound to the parent UUID, so one
                    // statement runs per call for one parent.
                    using (DbCommand aComm = linkDal.GetConflictValidCommand(aConn, 0))
                    {
                        linkDal.SetParameter(aComm, JW_UUID, ParentUuid);
                        linkDal.ExecuteNonQuery(aComm);
                    }
                }
                catch (Exception exce)
                {
                    // Errors are logged and swallowed, so the caller gets no sign that the
                    // validation statement failed.
                    LogContext.GetLogger().Print.Error(exce);
                }
            }
        }

        /// <summary>
        /// 设置默认标签
        /// </summary>
        private sealed class DefaultTagResetJob
        {
            /// <summary>
            /// Connection and index list that the command is built from. Both must be set before
            /// ResetDefaultTags is called.
            /// </summary>
            public DbConnection aConn;
            public List<long> aIndexs;

            internal void ResetDefaultTags(List<long> taskUuid)
            {
                try
                {
                    // The statement is built from aIndexs, not from the method argument, and runs
                    // once per call.
                    using (DbCommand aComm = linkDal.GetDefaultTagCommand(aConn, aIndexs))
                    {
                        linkDal.ExecuteNonQuery(aComm);
                    }
                }
                catch (Exception exce)
                {
                    LogContext.GetLogger().Print.Error(exce);
                }
            }
        }

        /// <summary>
        /// 设置当前任务所有项为暂停
        /// </summary>
        private sealed class LinksEditContext
        {
            /// <summary>
            /// Progress and cancellation come from this command object. The fields below are shared
            /// across calls, so the counters and the success flag carry over from one batch to the
            /// next.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public EPause aData;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public DateTime _UpdateTime;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// Processes one batch of link UUIDs. Returns at once if an earlier batch failed or the
            /// task was cancelled.
            /// </summary>
            internal void ApplyPauseToLinks(List<long> taskUuid)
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

                    // 条件
                    List<SqlWhere> _Wheres = new List<SqlWhere>();

                    // 只取出UUID字段
                    SqlWhere mWhere = linkDal.GetWhereContain(
                        ESqlConnectionSign.And
                        , JW_UUID
                        , taskUuid);

                    // 添加条件
                    _Wheres.Add(mWhere);

                    // 查询语句
                    using (DbCommand SelectComm = linkDal.GetSelectCommand(
                        _DBHelper.Conn
                        , _Wheres
                        , null
                        , null
                        , _SelectColumns))
                    {
                        // 更新语句
                        using (DbCommand UpdateComm = linkDal.GetUpdateCommand(
                            _DBHelper.Conn
                            , 0
                            , _UpdateColumns))
                        {
                            // 默认标签
                            using (DbCommand DefTagComm = linkDal.GetDefaultTagCommand(
                                _DBHelper.Conn
                                , 0))
                            {
                                // The three commands are prepared once and reused for every row,
                                // with only their parameters rebound. A null reader means nothing
                                // is processed.
                                using (DbDataReader DR = linkDal.ExecuteReader(SelectComm))
                                {
                                    if (DR != null)
                                    {
                                        while (DR.Read())
                                        {
                                            // Both checks run again on each row, so a cancellation
                                            // stops work partway through a batch. Returning inside
                                            // the using blocks still disposes the reader and the
                                            // commands.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            MLinks _Model = new MLinks();
                                            // Only _SelectColumns are filled, so the model fields
                                            // used below depend on that column list.
                                            ReaderToModel(DR, _Model, _SelectColumns);

                                            // A row tagged Default is promoted to Update so it is
                                            // seen as changed. Rows with other tags keep their
                                            // tag.
                                            if (_Model.Tag == ETagType.Default)
                                            {
                                                _Model.Tag = ETagType.Update;
                                            }
                                            _Model.Pause = aData;
                                            _Model.LastUpdateTime = _UpdateTime;

                                            // The UUID is bound as the key first, then the
                                            // _UpdateColumns values from the model. The order of
                                            // the values follows that array.
                                            linkDal.SetParameter(
                                                UpdateComm
                                                , JW_UUID
                                                , _Model.UUID);
                                            linkDal.SetParameter(
                                                UpdateComm
                                                , _Model
                                                , _UpdateColumns);
                                            linkDal.ExecuteNonQuery(UpdateComm);

                                            // The default-tag statement runs per row only while
                                            // IgnoreTagCheck is 0. Any other value skips it.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                linkDal.SetParameter(
                                                    DefTagComm
                                                    , JW_UUID
                                                    , _Model.UUID);
                                                linkDal.ExecuteNonQuery(DefTagComm);
                                            }

                                            // Records the link's group so its tree can be marked
                                            // for refresh.
                                            _TreeStatus.Add(EDataType.Links, _Model.GroupUUID);

                                            // The counter is passed by reference and keeps growing
                                            // across batches. For example, 40 rows in a first
                                            // batch and 10 in a second report 50 out of
                                            // _TaskTotalCount.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception exce)
                {
                    // A failure marks the whole task as failed. Every later call on this object
                    // then returns at its first check, and rows already updated in this batch stay
                    // updated.
                    LogContext.GetLogger().Print.Error(exce);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// 设置父项刷新
        /// </summary>
        private sealed partial class ColumnUpdateTask
        {
            /// <summary>
            /// State for a column update job run under a task command: the target column name and
            /// its value, a key, the connection helper, tree status collection, the success flag
            /// and progress counters. The fields follow the same pattern as LinksEditContext.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public string aColumn;
            public string aData;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public DateTime _UpdateTime;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }
    }
}
