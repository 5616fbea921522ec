/*
 * Performs bulk re-add, cut and copy-paste on SeniorTagText rows by storing per-run settings in
 * class-level static members and then running worker methods over uuid chunks. Those members are
 * _SelectColumns, _UpdateColumns, the task counters and result flag, _ParentDic, _ParentGroup,
 * _ValidColumns and _Para. Each entry point assigns them first and then calls Parallel.ForEach
 * with delReadd, cutdelReadd, crossdelReadd or ProjectPaste, so the values must stay fixed until
 * that call returns. Every call of these methods writes the same static members. After the
 * workers, touched groups may be re-validated; the database is committed before the grid index and
 * tree status, or rolled back on cancel or a false flag. Errors are logged through MainSDK.
 */
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.BLL.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorTagText
    {
        /// <summary>
        /// 项目审查重新添加一条
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectUuids"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DeleteReAdd(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            // The transaction begins before the try block, so the finally block releases the
            // writer even on the early cancel return.
            Editor.BLL.Factory.DBHelper _DBHelper = new Editor.BLL.Factory.DBHelper(aKey);
            _DBHelper.BeginTransaction();

            Editor.BLL.Factory.GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            Editor.BLL.Factory.TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel) return false;

                // Assigned to a static member shared by every call; delReadd reads it, so it has
                // to be set before the parallel loop starts.
                _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn{ColumnName = JW_SeniorTagText.UUID,TableName = JW_SeniorTagText.TableName},
                    new SqlColumn{ColumnName = JW_SeniorTagText.PlanUUID,TableName = JW_SeniorTagText.TableName},
                    new SqlColumn{ColumnName = JW_SeniorTagText.PlanID ,TableName = JW_SeniorTagText.TableName},
                    new SqlColumn{ColumnName = JW_SeniorTagText.GroupUUID ,TableName = JW_SeniorTagText.TableName},
                    new SqlColumn{ColumnName = JW_SeniorTagText.GroupID ,TableName = JW_SeniorTagText.TableName},
                    new SqlColumn{ColumnName = JW_SeniorTagText.Tag ,TableName = JW_SeniorTagText.TableName}
                };

                // The update column list is static as well and is read by delReadd for its writes.
                _UpdateColumns = new string[] { JW_SeniorTagText.Tag, JW_SeniorTagText.LastUpdateTime };

                // The counters and result flag are static too and are reset on each call: 120
                // selected uuids set the total to 120, the count to 0 and the flag to true.
                _TaskTotalCount = aSelectUuids.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;
                // Parallel.ForEach returns only after delReadd has handled every chunk, so the
                // flag checked next is final for this run.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), delReadd);
                // Cancel and failure are checked together after the run; either one rolls back
                // everything the workers wrote.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // The grid index and tree status commit only after the database commit has
                // returned.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // Errors from setup, workers or commits roll back, are logged through MainSDK, and
                // return false.
                _DBHelper.Rollback();
                MainSDK.GetInstance().Print.Error(ex);
                return false;
            }
            finally
            {
                // Runs on every exit path, after commit or rollback.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 工程审查重新添加一条
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aConn"></param>
        /// <param name="aKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aOldGroupUUID"></param>
        /// <param name="aNewPlanUUID"></param>
        /// <param name="aNewGroupUUID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentDeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewGroupUUID)
        {
            // Uses the caller's connection and factories and never commits or rolls back; the
            // caller's transaction decides what is kept.
            try
            {
                if (aComm.IsCancel) return false;
                // These locals shadow the static _SelectColumns and _UpdateColumns inside this
                // method, so the shared static values are left unchanged.
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn{ColumnName = JW_SeniorTagText.UUID,TableName = JW_SeniorTagText.TableName},
                    new SqlColumn{ColumnName = JW_SeniorTagText.GroupUUID,TableName = JW_SeniorTagText.TableName},
                    new SqlColumn{ColumnName = JW_SeniorTagText.Tag ,TableName = JW_SeniorTagText.TableName}
                };

                string[] _UpdateColumns = new string[] { JW_SeniorTagText.Tag, JW_SeniorTagText.LastUpdateTime };

                // Also a local that shadows the static member. Since every selected row belongs to
                // aOldGroupUUID, it ends with at most one key.
                var _ParentDic = new ConcurrentDictionary<long, long>();

                List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                // Rows are selected by old group only, so every tag is included.
                SqlWhere _SqlWhere = seniorTagTextDal.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorTagText.GroupUUID, aOldGroupUUID);
                _SqlWheres.Add(_SqlWhere);
                using (DbCommand selComm = seniorTagTextDal.GetSelectCommand(aConn, _SqlWheres, null, null, _SelectColumns))
                {
                    // The update and delete commands are built once with uuid 0 and reused; each
                    // row sets its own UUID parameter before running them.
                    using (DbCommand updateComm = seniorTagTextDal.GetUpdateCommand(aConn, 0, _UpdateColumns))
                    {
                        using (DbCommand delaComm = seniorTagTextDal.GetDeleteCommand(aConn, 0))
                        {
                            using (DbDataReader reader = ((Editor.DalInterface.Basic.IBasic)seniorTagTextDal).ExecuteReader(selComm))
                            {
                                // A null reader leaves the loop unrun, and the method still
                                // returns true.
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        // Rows handled before a cancel remain written on aConn.
                                        if (aComm.IsCancel) return false;
                                        MSeniorTagText model = new MSeniorTagText();
                                        ReaderToModel(reader, model, _SelectColumns);

                                        ///生成新UUID
                                        long groupUuid = Editor.BLL.Factory.GuidFactory.GetGuid(aKey);

                                        // Passes the new plan and group uuids, with 0 after each,
                                        // plus the fresh uuid that is indexed under the new group
                                        // just below.
                                        DbCommand comm = seniorTagTextDal.GetDeleteReAddCommand(aConn, model.UUID, aNewPlanUUID, 0, aNewGroupUUID, 0, groupUuid);
                                        ((DalInterface.Basic.IBasic)seniorTagTextDal).ExecuteNonQuery(comm);

                                        aGridAgent.Add(EDataType.SeniorTagText, aNewGroupUUID, groupUuid);
                                        // A source row tagged Add is removed from the grid index
                                        // and deleted from the table. Any other row is updated
                                        // with Tag set to Add and LastUpdateTime set to now.
                                        if (model.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.SeniorTagText, model.UUID);

                                            ((DalInterface.Basic.IBasic)seniorTagTextDal).SetParameter(delaComm, JW_SeniorTagText.UUID, model.UUID);
                                            ((DalInterface.Basic.IBasic)seniorTagTextDal).ExecuteNonQuery(delaComm);
                                        }
                                        else
                                        {
                                            model.Tag = ETagType.Add;
                                            model.LastUpdateTime = DateTime.Now;
                                            ((DalInterface.Basic.IBasic)seniorTagTextDal).SetParameter(updateComm, JW_SeniorTagText.UUID, model.UUID);
                                            // Fills the update's Tag and LastUpdateTime parameters
                                            // from the model, matching _UpdateColumns.
                                            seniorTagTextDal.SetParameter(updateComm, model, _UpdateColumns);
                                            ((DalInterface.Basic.IBasic)seniorTagTextDal).ExecuteNonQuery(updateComm);
                                        }

                                        // Rewritten for each row with the same group uuid, while
                                        // tree status gets an Add per row.
                                        _ParentDic[model.GroupUUID] = model.GroupUUID;
                                        aTreeStatus.Add(EDataType.SeniorTagText, model.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }

                // Validation is skipped when the config flag is non-zero or when the old group had
                // no rows.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                    RepeatValid(aConn, _ParentDic.Keys.ToList());

                return true;
            }
            catch (Exception ex)
            {
                MainSDK.GetInstance().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aNewGroupUUIDList"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Paste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            // Dispatches only; each branch owns its own transaction.
            try
            {
                if (aComm.IsCancel) return false;

                switch (aData.EditType)
                {
                    case CopyCutPasteType.Copy:
                        {
                            // The same key means an in-project copy; a different key means reading
                            // from the clipboard's project and writing into aKey.
                            if (aData.Key.Key == aKey.Key)
                                return CrossWorking(aComm, aKey, aNewGroupUUIDList, aData);

                            return CrossProject(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                    case CopyCutPasteType.Cut:
                        return Cut(aComm, aKey, aNewGroupUUIDList, aData);
                }
                // Any other edit type reports success without changing data.
                return true;
            }
            catch (Exception ex)
            {
                MainSDK.GetInstance().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 剪切
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aNewGroupUUIDList"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool Cut(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            // The transaction is begun before the try block and released in finally.
            Editor.BLL.Factory.DBHelper _DBHelper = new Editor.BLL.Factory.DBHelper(aKey);
            _DBHelper.BeginTransaction();

            Editor.BLL.Factory.GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            Editor.BLL.Factory.TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel) return false;

                // Set in the shared static member before any cutdelReadd worker starts.
                _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn{ColumnName = JW_SeniorTagText.UUID,TableName = JW_SeniorTagText.TableName},
                    new SqlColumn{ColumnName = JW_SeniorTagText.PlanUUID,TableName = JW_SeniorTagText.TableName},
                    new SqlColumn{ColumnName = JW_SeniorTagText.PlanID ,TableName = JW_SeniorTagText.TableName},
                    new SqlColumn{ColumnName = JW_SeniorTagText.GroupUUID ,TableName = JW_SeniorTagText.TableName},
                    new SqlColumn{ColumnName = JW_SeniorTagText.GroupID ,TableName = JW_SeniorTagText.TableName},
                    new SqlColumn{ColumnName = JW_SeniorTagText.Tag ,TableName = JW_SeniorTagText.TableName}
                };

                _UpdateColumns = new string[] { JW_SeniorTagText.Tag, JW_SeniorTagText.LastUpdateTime };

                // The static dictionary is reset on each call, so only groups from this run are
                // re-validated afterwards.
                _ParentDic = new ConcurrentDictionary<long, long>();

                // Counts every pair of index and target group: 3 indexes into 2 groups give 6.
                _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;

                foreach (long item in aNewGroupUUIDList)
                {
                    if (!_TaskResult || aComm.IsCancel) break;
                    // _ParentGroup is one static member: each target group overwrites it before
                    // its chunks run and the workers read it, so groups must run one after
                    // another, never in parallel.
                    _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, item);
                    // Up to 8 cutdelReadd workers run at once; the call returns before
                    // _ParentGroup is replaced.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, cutdelReadd);
                }

                // Runs inside the open transaction and before the cancel and flag check.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // The database is committed first, then the grid index, then tree status.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();


                return true;
            }
            catch (Exception ex)
            {
                // Rolls back every group written so far.
                _DBHelper.Rollback();
                MainSDK.GetInstance().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 项目内部复制粘贴
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aNewGroupUUIDList"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CrossWorking(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            Editor.BLL.Factory.DBHelper _DBHelper = new Editor.BLL.Factory.DBHelper(aKey);
            _DBHelper.BeginTransaction();

            Editor.BLL.Factory.GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            Editor.BLL.Factory.TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel) return false;

                // Only UUID and Tag are placed in the static select list for crossdelReadd.
                _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn{ColumnName = JW_SeniorTagText.UUID,TableName = JW_SeniorTagText.TableName},
                    new SqlColumn{ColumnName = JW_SeniorTagText.Tag ,TableName = JW_SeniorTagText.TableName}
                };

                // Reset on each call before the group loop begins.
                _ParentDic = new ConcurrentDictionary<long, long>();


                // 4 indexes into 3 groups give a total of 12.
                _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;

                foreach (long item in aNewGroupUUIDList)
                {
                    if (!_TaskResult || aComm.IsCancel) break;
                    // Overwrites the shared _ParentGroup for the workers of the next ForEach; that
                    // ForEach must finish before the next group is assigned.
                    _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, item);
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, crossdelReadd);

                }

                // Re-validation happens only if the config flag is 0 and some group was recorded.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // The commit order is the same as Cut.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // Any error discards the whole copy and returns false.
                _DBHelper.Rollback();
                MainSDK.GetInstance().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 项目之间的复制粘贴
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aNewGroupUUIDList"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CrossProject(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            // Reads from the clipboard's key without a transaction; only the target helper
            // commits, rolls back and releases.
            Editor.BLL.Factory.DBHelper _SourceDBHelper = new Editor.BLL.Factory.DBHelper(aData.Key);

            Editor.BLL.Factory.DBHelper _TargetDBHelper = new Editor.BLL.Factory.DBHelper(aKey);
            _TargetDBHelper.BeginTransaction();

            Editor.BLL.Factory.GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            Editor.BLL.Factory.TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel) return false;

                // Static list read by the ProjectPaste workers; it is assigned before the first
                // group's chunks start.
                _ValidColumns = new List<string>
                {
                    JW_SeniorTagText.CNName,
                    JW_SeniorTagText.ENName,
                    JW_SeniorTagText.Source,
                    JW_SeniorTagText.X_L_Para
                };

                // Formatted with the target key and kept in a static member that ProjectPaste
                // reads.
                _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                // A local that shadows the static _ParentDic; only this loop adds to it, one entry
                // per target group.
                var _ParentDic = new ConcurrentDictionary<long, long>();

                // 5 indexes into 2 groups give a total of 10.
                _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;

                foreach (long item in aNewGroupUUIDList)
                {
                    if (!_TaskResult || aComm.IsCancel) break;
                    // Looked up on the target connection and stored in the shared _ParentGroup
                    // that ProjectPaste reads.
                    _ParentGroup = BGroup.GetByIndex(_TargetDBHelper.Conn, item);
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, ProjectPaste);

                    // Marked once per target group after its chunks return, even if no rows were
                    // imported into it.
                    _TreeStatus.Add(EDataType.SeniorTagText, _ParentGroup.UUID);

                    _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                }


                // Validates the target groups inside the target transaction.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                    RepeatValid(_TargetDBHelper.Conn, _ParentDic.Keys.ToList());

                // Only the target database is rolled back; the source is only read.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _TargetDBHelper.Rollback();
                    return false;
                }

                // The target is committed before the grid index and tree status.
                _TargetDBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // Any error undoes every group imported so far.
                _TargetDBHelper.Rollback();
                MainSDK.GetInstance().Print.Error(ex);
                return false;
            }
            finally
            {
                // Releases the target writer only.
                _TargetDBHelper.ReleaseWriter();
            }
        }




        /// <summary>
        /// 复制工程审查粘贴
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aKey"></param>
        /// <param name="aNewPlanUUID"></param>
        /// <param name="aNewPlanID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, CopyCutPasteType aEditType, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                // Passes the caller's connection and factories on to the CrossWorking or Cut
                // overload, so no transaction is opened here.
                if (aComm.IsCancel) return false;
                switch (aEditType)
                {
                    case CopyCutPasteType.Copy:
                        return CrossWorking(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    case CopyCutPasteType.Cut:
                        return Cut(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                }
                // Any other edit type returns true without doing any work.
                return true;
            }
            catch (Exception ex)
            {
                MainSDK.GetInstance().Print.Error(ex);
                return false;
            }
        }
    }
}
