/*
 * Nested helpers of BGuides carry a connection or task context into batch database work on guide
 * rows. GuideComparer orders guides by a UUID-to-position lookup. ConflictValidState and
 * DefaultTagState each run one guideDal command, logging and swallowing any exception.
 * PauseEditState selects guides by UUID, sets their pause state and update time, writes each row
 * back, can mark its tag, records its group for tree status and reports progress. Its _TaskResult
 * flag and the command's cancel state stop the work. DefaultEditState here only declares the
 * fields for a default-value edit.
 */
using App.Logging;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using Editor.BLL.Factory;

namespace Editor.BLL.EditorDB
{
    /// <summary> 殿堂表 操作类 </summary>
    public partial class BGuides
    {
        /// <summary>
        /// 按位置排序
        /// </summary>
        private sealed partial class GuideComparer
        {
            /// <summary>
            /// Orders two guides by their stored position in dicpost, keyed by UUID. Example: x at
            /// 3 and y missing gives 3 against -1, so the result is 1.
            /// </summary>
            internal int Compare(MGuides xm, MGuides ym)
            {
                // Both positions start at -1, so a guide with no entry sorts before any guide
                // stored at a larger position, and two missing guides compare equal.
                int aPost = -1;
                int xPost = aPost;
                int yPost = aPost;
                // A failed TryGetValue still overwrites aPost, so a value is copied only on
                // success and the -1 default survives.
                if (dicpost.TryGetValue(xm.UUID, out aPost)) { xPost = aPost; }
                if (dicpost.TryGetValue(ym.UUID, out aPost)) { yPost = aPost; }
                if (xPost > yPost) { return 1; }
                if (xPost < yPost) { return -1; }
                return 0;
            }
        }

        /// <summary>
        /// Holds the open connection that DeleteByParent runs its command on; aConn must be set
        /// before the call.
        /// </summary>
        private sealed class ConflictValidState
        {
            public DbConnection aConn;

            /// <summary>
            /// 更新 冲突值串
            /// </summary>
            /// <param name="ParentUuid"></param>
            internal void DeleteByParent(long ParentUuid)
            {
                try
                {
                    // Builds the command from index 0 and binds only ParentUuid, so every row
                    // matched by that parent is affected in one statement.
                    using (DbCommand aComm = guideDal.GetConflictValidCommand(aConn, 0))
                    {
                        guideDal.SetParameter(aComm, "ParentUuid", ParentUuid);
                        guideDal.ExecuteNonQuery(aComm);
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged and not rethrown, so the caller cannot tell from this
                    // method whether the statement ran.
                    LogContext.GetLogger().Print.Error(ex);
                }
            }
        }

        /// <summary>
        /// Both aConn and aIndexs must be set before ApplyDefaultTags runs, since the command is
        /// built from them.
        /// </summary>
        private sealed class DefaultTagState
        {
            public DbConnection aConn;
            public List<long> aIndexs;

            /// <summary>
            /// 更新 默认值
            /// </summary>
            /// <param name="taskUuid"></param>
            internal void ApplyDefaultTags(List<long> taskUuid)
            {
                try
                {
                    // The command is built from aIndexs, not from the taskUuid argument.
                    using (DbCommand aComm1 = guideDal.GetDefaultTagCommand(aConn, aIndexs))
                    {
                        guideDal.ExecuteNonQuery(aComm1);
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                }
            }
        }

        /// <summary>
        /// The counters and the result flag live on the instance, so progress keeps adding up if
        /// ApplyPauseAndUpdate runs on several UUID lists.
        /// </summary>
        private sealed class PauseEditState
        {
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
            /// 更新 暂停状态
            /// </summary>
            /// <param name="taskUuid">任务UUID,更新指定的GROUP</param>
            internal void ApplyPauseAndUpdate(List<long> taskUuid)
            {
                try
                {
                    // A failure in an earlier call clears _TaskResult, which skips all later work
                    // for the task.
                    if (_TaskResult == false) { return; }
                    if (aComm.IsCancel) { return; }
                    //查询
                    List<SqlWhere> aWhereList = new List<SqlWhere>();
                    SqlWhere aWhere = guideDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    aWhereList.Add(aWhere);

                    // The select, update and tag commands are each built once and reused for every
                    // row, with only their parameters reset.
                    using (DbCommand aSelectComm = guideDal.GetSelectCommand(_DBHelper.Conn, aWhereList, null, null, _SelectColumns))
                    {
                        using (DbCommand aUpdateComm = guideDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            using (DbCommand aTagComm = guideDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader aDataReader = guideDal.ExecuteReader(aSelectComm))
                                {
                                    // A null reader ends the call with no rows changed and
                                    // _TaskResult left as it was.
                                    if (aDataReader == null) { return; }
                                    while (aDataReader.Read())
                                    {
                                        // Checked on every row, so a failure or cancel stops
                                        // partway through the batch; rows written before that keep
                                        // their changes.
                                        if (_TaskResult == false) { return; }
                                        if (aComm.IsCancel) { return; }
                                        MGuides mod = new MGuides();
                                        ReaderToModel(aDataReader, mod, _SelectColumns);
                                        // A row still tagged Default is moved to Update in the
                                        // same update that sets the pause state, so the stored
                                        // tag changes along with it.
                                        if (mod.Tag == ETagType.Default) { mod.Tag = ETagType.Update; }
                                        mod.Pause = aData;
                                        mod.LastUpdateTime = _UpdateTime;
                                        guideDal.SetParameter(aUpdateComm, "UUID", mod.UUID);
                                        guideDal.SetParameter(aUpdateComm, mod, _UpdateColumns);
                                        guideDal.ExecuteNonQuery(aUpdateComm);
                                        // The tag command runs only when IgnoreTagCheck is 0. Any
                                        // other value skips the marking but still updates the row.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            //标记
                                            guideDal.SetParameter(aTagComm, "UUID", mod.UUID);
                                            guideDal.ExecuteNonQuery(aTagComm);
                                        }
                                        // The group UUID is recorded for each updated guide, so
                                        // the tree status reflects every group touched.
                                        _TreeStatus.Add(EDataType.Guides, mod.GroupUUID);
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    // Clearing the flag makes later calls and later rows on this state return at
                    // once.
                    _TaskResult = false;
                }
            }
        }

        private sealed partial class DefaultEditState
        {
            /// <summary>
            /// These fields mirror PauseEditState, but with a single column name and string value
            /// in place of a pause value.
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
