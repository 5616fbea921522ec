/*
 * Applies a word-delete edit to the selected uuids inside one database transaction. The uuids are
 * split into chunks that run in parallel. Each chunk reads the matching rows' uuid and parent
 * values, records each distinct parent in a shared concurrent dictionary, and queues an update
 * built by GetUpdateSql into batched SQL. Progress goes to the UI under a lock, and any failure or
 * cancellation clears a shared result flag. Afterwards the collected parents may be passed to
 * RepeatValid, then the transaction is committed or rolled back and the grid-index and tree-status
 * factories are committed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Editor.BLL;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Data.Common;
using System.Data;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BGuides
    {
        /// <summary>
        /// Result is true only after the transaction commits. Cancellation before or during the
        /// work, a failed batch, or an exception yields false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordDeleteEditModel aData)
        {
            ConcurrentDictionary<long, long> _ParentDic;
            List<string> _UpdateColumns;
            bool _NeedRepeat;
            DateTime _UpdateTime;
            int _TaskTotalCount;
            int _TaskCurrentCount;
            bool _TaskResult;
            // Serialises the progress counter and UI percent updates across the parallel chunk
            // workers.
            var _CurrentLock = new object();
            var _DBHelper = new DBHelper(aKey);
            // Every chunk shares this helper and its transaction, so all row updates commit or
            // roll back together.
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _UpdateColumns = new List<string> { StringTable.StringTable.dFpVGWpYY4(52808), StringTable.StringTable.dFpVGWpYY4(52818), StringTable.StringTable.dFpVGWpYY4(65744) };
                // Combined with NeedBackup, this decides whether the full RepeatValid pass runs
                // after the parallel loop.
                _NeedRepeat = NeedRepeat(aData.Coloums);
                if (_NeedRepeat || aData.NeedBackup)
                {
                    _UpdateColumns.Add(StringTable.StringTable.dFpVGWpYY4(85780));
                }
                _UpdateColumns.AddRange(aData.Coloums);
                // Used as a set: each distinct parent uuid is stored as both key and value.
                _ParentDic = new ConcurrentDictionary<long, long>();
                _UpdateTime = DateTime.Now;
                _TaskTotalCount = aSelectedUuid.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;
                // SplitCollectionsByPer chunks the selection by EditorConfig.TaskCount, and each
                // chunk becomes one parallel work item.
                Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount),
                    aUuid =>
                    {
                        if (aComm.IsCancel)
                        {
                            _TaskResult = false;
                            return;
                        }
                        try
                        {
                            var aParams = new List<DbParameter>();
                            var aCombinedSql = "";
                            var aIndex = 0;
                            var sb = new System.Text.StringBuilder();

                            var aNowTime = DateTime.Now;
                            // Only rows whose first filter column equals 0 are read and updated.
                            var aWhere = $" {StringTable.StringTable.dFpVGWpYY4(65744)} = 0 and {StringTable.StringTable.dFpVGWpYY4(52808)}";
                            // A chunk whose first and last uuids are equal uses "=". For example,
                            // [7] gives "=7" and [7,8,9] gives "in (7,8,9)". The uuids are long
                            // values written straight into the SQL text.
                            var aIn = aUuid[0] == aUuid[aUuid.Count - 1] ? "=" + aUuid[0] : "in (" + string.Join(",", aUuid) + ")";
                            string sql = $@"select {StringTable.StringTable.dFpVGWpYY4(52808)}, {StringTable.StringTable.dFpVGWpYY4(52818)} 
                                                               from {StringTable.StringTable.dFpVGWpYY4(65770)} 
                                                              where {aWhere} and {StringTable.StringTable.dFpVGWpYY4(52808)} {aIn}";
                            foreach (DataRow aRow in _DBHelper.GetDataTable(sql).Rows)
                            {
                                var aUuidStr = "";
                                if (aRow[StringTable.StringTable.dFpVGWpYY4(52808)] != null) aUuidStr = aRow[StringTable.StringTable.dFpVGWpYY4(52808)].ToString();
                                var aParentUuid = 0L;
                                // A null or DBNull parent becomes 0, so rows without a parent are
                                // grouped under key 0.
                                if (aRow[StringTable.StringTable.dFpVGWpYY4(52818)] != null && aRow[StringTable.StringTable.dFpVGWpYY4(52818)] != DBNull.Value)
                                {
                                    aParentUuid = long.Parse(aRow[StringTable.StringTable.dFpVGWpYY4(52818)].ToString());
                                }
                                if (!_ParentDic.ContainsKey(aParentUuid))
                                {
                                    _ParentDic.TryAdd(aParentUuid, aParentUuid);
                                }
                                // Statements and parameters build up in sb and aParams up to
                                // EditorConfig.BatchSize. aIndex is passed by ref so GetUpdateSql
                                // can advance it across the rows of this chunk.
                                _DBHelper.AddCombinedSql(sb, ref aCombinedSql, aParams, GetUpdateSql(aNowTime, aUuidStr, ref aData, ref aIndex), EditorConfig.BatchSize);
                            }
                            // Flushes the remaining partial batch. A false return marks the whole
                            // edit as failed.
                            if (!(_DBHelper.CheckCombindSql(sb, ref aCombinedSql, aParams)))
                            {
                                _TaskResult = false;
                            }

                        }
                        catch (Exception ex)
                        {

                            _TaskResult = false;
                            LogContext.GetLogger().Print.Error(ex);
                        }
                        finally
                        {

                            // Runs even when a chunk fails, so the counter still covers every
                            // processed uuid.
                            lock (_CurrentLock)
                            {
                                _TaskCurrentCount = _TaskCurrentCount + aUuid.Count;
                                // Progress is in per-mille. For example, 250 of 1000 uuids gives
                                // 250, and 1000 of 1000 gives 1000, which is then capped at 999.
                                var _UpdatePer = Convert.ToInt32(Convert.ToDouble(_TaskCurrentCount) / Convert.ToDouble(_TaskTotalCount) * 1000);
                                if (_UpdatePer >= 1000)
                                {
                                    _UpdatePer = 999;
                                }
                                aComm.UiSyn.Send(DealUI.SetPercent, _UpdatePer);
                            }
                        }
                    });
                // The full check runs only when it is needed, not disabled by IgnoreRepeatCheck,
                // and at least one parent was collected. It uses the same connection before
                // commit, so it sees the uncommitted updates.
                if (_NeedRepeat || aData.NeedBackup)
                {
                    if (EditorConfig.IgnoreRepeatCheck == 0)
                    {
                        if (_ParentDic.Count > 0)
                        {
                            //增加一次全量校验
                            RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                        }
                    }
                }
                // Cancellation noticed after the loop still discards every batched update.
                if (aComm.IsCancel || !_TaskResult)//如果用户取消或者处理过程有报错
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _DBHelper.Commit();
                // The grid index commits only for backup edits. Tree status always commits, after
                // the database commit succeeds.
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                // Catches failures outside the chunk workers, such as in RepeatValid or Commit.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // Runs on every return path, including the early cancellation exit.
                _DBHelper.ReleaseWriter();
            }
        }
    }
}
