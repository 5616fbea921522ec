/*
 * Pastes mobile short sublink rows from a source group into one or more target groups, within one
 * database key or from another key. The two parallel methods open a writer transaction on the
 * target key and walk the selected groups in order. For each group they hand chunks of the
 * selected indexes to a per-group context, up to 8 chunks at a time. They then run a repeat check
 * on the touched parent groups and commit or roll back the database, grid index and tree status
 * together. ParentPaste (cut or copy) and ParentPaste_Copy_DiffKey handle a single source group
 * row by row. Every method returns false on cancellation or on a logged exception.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BMobileShortSublinks
    {
        /// <summary>
        /// Copies selected rows into each group in aSelectGroups under one transaction on aKey, so
        /// every group commits or rolls back as a unit. One CopyContext is shared by all group
        /// contexts, and through it by every parallel chunk. It carries the connection helper, the
        /// grid and tree factories, the progress counters, the result flag and the parent set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParallelCopyPaste(TaskCommand aComm,
            DBKey aKey,
            List<long> aSelectGroups,
           CopyCutPasteModel aModel)
        {
            CopyContext mContext = new CopyContext();
            mContext.aComm = aComm;
            mContext.aKey = aKey;
            mContext._DBHelper = new DBHelper(mContext.aKey);
            // The transaction is begun before any group is touched, so all later reads and writes
            // on this helper fall inside it.
            mContext._DBHelper.BeginTransaction();
            mContext._GridAgent = new GridIndexFactory(mContext.aKey);
            mContext._TreeStatus = new TreeEditStatusFactory(mContext.aKey);
            try
            {
                // Returning here still runs the finally block, so the writer is released even
                // though nothing is committed.
                if (aComm.IsCancel)
                {
                    return false;
                }
                // Only UUID and Tag are listed; the array sits on the shared context rather than
                // being built once per chunk.
                mContext._SelectColumns = new SqlColumn[] { new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.UUID, TableName = JW_MobileShortSublinks.TableName }, new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Tag, TableName = JW_MobileShortSublinks.TableName } };
                mContext._ParentDic = new ConcurrentDictionary<long, long>();
                // Progress total is rows times groups, for example 50 selected rows pasted into 3
                // groups gives 150 steps, counted up from 0.
                mContext._TaskTotalCount = aModel.Indexs.Count * aSelectGroups.Count;
                mContext._TaskCurrentCount = 0;
                // Starts true; because the flag is shared, a false value set during any group
                // stops the loop and forces a rollback below.
                mContext._TaskResult = true;
                foreach (long mParentGroupUUID in aSelectGroups)
                {
                    CopyGroupContext mGroupContext = new CopyGroupContext();
                    mGroupContext.SharedContext = mContext;
                    // Checked only between groups, so a failure or cancel inside a group lets that
                    // group's Parallel.ForEach finish before the loop stops.
                    if (!mContext._TaskResult || aComm.IsCancel)
                    {
                        break;
                    }
                    // The target group is loaded on the shared transactional connection before its
                    // chunks start, so every chunk of this group sees the same _ParentGroup.
                    mGroupContext._ParentGroup = BGroup.GetByIndex(mContext._DBHelper.Conn, mParentGroupUUID);
                    // Indexs is split into lists by SplitCollectionsByPer using
                    // EditorConfig.TaskCount, and each list goes to CopyEntries. ForEach blocks
                    // until every list for this group is done, so groups never overlap.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aModel.Indexs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, new Action<List<long>>(mGroupContext.CopyEntries));
                }
                // The repeat check is skipped when IgnoreRepeatCheck is non-zero or no parent was
                // recorded in _ParentDic. It runs before the commit decision, on the same
                // connection.
                if (EditorConfig.IgnoreRepeatCheck == 0 && mContext._ParentDic.Count > 0)
                {
                    RepeatValid(mContext._DBHelper.Conn, mContext._ParentDic.Keys.ToList());
                }
                // Cancellation and failure are checked again after the repeat check, so a cancel
                // that arrives during it still rolls back everything.
                if (aComm.IsCancel || !mContext._TaskResult)
                {
                    mContext._DBHelper.Rollback();
                    return false;
                }
                // The database commits first. The grid and tree factories commit only after it
                // succeeds; if it throws, the catch rolls back and neither factory is committed.
                mContext._DBHelper.Commit();
                mContext._GridAgent.Commit();
                mContext._TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one raised inside a parallel chunk and surfaced by
                // ForEach, undoes the whole paste.
                mContext._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // The writer is released on every path: early cancel, rollback, commit and
                // exception.
                mContext._DBHelper.ReleaseWriter();
            }
        }
        /// <summary>
        /// Pastes rows from the key in aModel.Key into groups of aKey. A source helper reads and a
        /// target helper holds the only transaction. Unlike ParallelCopyPaste, tree status and the
        /// parent set are updated here, once per group after its chunks finish, rather than through
        /// the shared context.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParallelPasteAcrossKeys(TaskCommand aComm,
            DBKey aKey,
            List<long> aSelectGroups,
            CopyCutPasteModel aModel)
        {
            CopyTaskContext mContext = new CopyTaskContext();
            mContext.aComm = aComm;
            mContext.aKey = aKey;
            mContext._SourceDBHelper = new DBHelper(aModel.Key);
            mContext._TargetDBHelper = new DBHelper(mContext.aKey);
            mContext._TargetDBHelper.BeginTransaction();
            mContext._GridAgent = new GridIndexFactory(mContext.aKey);
            TreeEditStatusFactory mTreeStatus = new TreeEditStatusFactory(mContext.aKey);

            // Both strings come from DefaultXLPara with the target key and the values 1 and 2.
            // They are the same pair ParentPaste_Copy_DiffKey passes to UpdateTrackPara.
            mContext._PCPara = string.Format(DafaultValueConfig.DefaultXLPara, mContext.aKey.Key, 1);
            mContext._MPara = string.Format(DafaultValueConfig.DefaultXLPara, mContext.aKey.Key, 2);
            // Url1 to Url10 are the columns whose local status entries are replaced when a row is
            // re-validated for the target key.
            mContext._ValidColumns = new List<string> { Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Url1, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Url2, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Url3, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Url4, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Url5, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Url6, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Url7, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Url8, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Url9, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Url10 };
            try
            {

                if (aComm.IsCancel)
                {
                    return false;
                }
                ConcurrentDictionary<long, long> mParentDic = new ConcurrentDictionary<long, long>();
                // Progress total is selected rows times target groups, with the counter and the
                // shared result flag reset before any chunk runs.
                mContext._TaskTotalCount = aModel.Indexs.Count * aSelectGroups.Count;
                mContext._TaskCurrentCount = 0;
                mContext._TaskResult = true;
                foreach (long mParentGroupUUID in aSelectGroups)
                {
                    CrossKeyGroupContext mGroupContext = new CrossKeyGroupContext();
                    mGroupContext.Context = mContext;
                    // As in ParallelCopyPaste, this is checked only between groups, never inside a
                    // running group.
                    if (!mContext._TaskResult || aComm.IsCancel)
                    {
                        break;
                    }
                    mGroupContext._ParentGroup = BGroup.GetByIndex(mContext._TargetDBHelper.Conn, mParentGroupUUID);
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aModel.Indexs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, new Action<List<long>>(mGroupContext.CopySublinks));
                    // Recorded once per group after its chunks finish, even when no row was copied
                    // into it.
                    mTreeStatus.Add(EDataType.MobileShortSublinks, mGroupContext._ParentGroup.UUID);
                    // The dictionary is used as a set with key equal to value, so a group UUID
                    // listed twice in aSelectGroups is checked once.
                    mParentDic[mGroupContext._ParentGroup.UUID] = mGroupContext._ParentGroup.UUID;
                }
                if (EditorConfig.IgnoreRepeatCheck == 0 && mParentDic.Count > 0)
                {
                    RepeatValid(mContext._TargetDBHelper.Conn, mParentDic.Keys.ToList());
                }
                // Cancellation or a false result from any chunk rolls back every group pasted so
                // far on the target key.
                if (aComm.IsCancel || !mContext._TaskResult)
                {
                    mContext._TargetDBHelper.Rollback();
                    return false;
                }
                // The target database commits before the grid and the local tree status, so a
                // failed database commit leaves both factories uncommitted.
                mContext._TargetDBHelper.Commit();
                mContext._GridAgent.Commit();
                mTreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Only the target helper has a transaction, so only it is rolled back.
                mContext._TargetDBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                mContext._TargetDBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Dispatches one source group to ParentCutPaste or ParentCopyPaste. It runs on the
        /// caller's connection and factories and does no commit or rollback itself. Any other edit
        /// type returns true without doing anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste(TaskCommand aComm,
           DbConnection aConn,
            DBKey aKey,
            GridIndexFactory aGridAgent,
            TreeEditStatusFactory aTreeStatus,
           CopyCutPasteType aEditType,
           long aOldGroupUUID,
           long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                switch (aEditType)
                {
                    case CopyCutPasteType.Cut:
                        return ParentCutPaste(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    case CopyCutPasteType.Copy:
                        return ParentCopyPaste(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Copies every row of aOldGroupUUID into the new group and then removes it from the old
        /// group. Rows tagged Add are deleted outright and dropped from the grid; all other rows
        /// are kept but tagged Delete with a fresh LastUpdateTime. Both the new and the old group
        /// are marked in tree status and checked for repeats.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParentCutPaste(TaskCommand aComm,
           DbConnection aConn,
            DBKey aKey,
            GridIndexFactory aGridAgent,
            TreeEditStatusFactory aTreeStatus,
            long aOldGroupUUID,
            long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {

                if (aComm.IsCancel)
                {
                    return false;
                }
                // The Tag column is read so the per-row choice between delete and soft delete can
                // be made; the plan and group columns give the old GroupUUID.
                SqlColumn[] mSqlColumns = new SqlColumn[] { new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.UUID, TableName = JW_MobileShortSublinks.TableName }, new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.PlanUUID, TableName = JW_MobileShortSublinks.TableName }, new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.PlanID, TableName = JW_MobileShortSublinks.TableName }, new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.GroupUUID, TableName = JW_MobileShortSublinks.TableName }, new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.GroupID, TableName = JW_MobileShortSublinks.TableName }, new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Tag, TableName = JW_MobileShortSublinks.TableName } };
                // The update writes only Tag and LastUpdateTime, keyed on the UUID parameter set
                // per row.
                string[] mUpdateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Tag, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.LastUpdateTime };
                ConcurrentDictionary<long, long> mParentDic = new ConcurrentDictionary<long, long>();

                List<SqlWhere> mWheres = new List<SqlWhere>();
                SqlWhere mWhereEqual = mobileShortSublinksDal.GetWhereEqual(ESqlConnectionSign.None, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.GroupUUID, aOldGroupUUID);
                mWheres.Add(mWhereEqual);
                // The select, update and delete commands are built once and reused for every row,
                // with parameters reset each time; only the copy command is built per row.
                using (DbCommand mSelectCommand = mobileShortSublinksDal.GetSelectCommand(aConn, mWheres, null, null, mSqlColumns))
                {
                    using (DbCommand mUpdateCommand = mobileShortSublinksDal.GetUpdateCommand(aConn, 0, mUpdateColumns))
                    {
                        using (DbCommand mDeleteCommand = mobileShortSublinksDal.GetDeleteCommand(aConn, 0))
                        {
                            using (DbDataReader mReader = mobileShortSublinksDal.ExecuteReader(mSelectCommand))
                            {
                                // A null reader means no rows are processed, and the method still
                                // returns true.
                                if (mReader != null)
                                {
                                    while (mReader.Read())
                                    {

                                        // Cancel mid-loop returns false and leaves rows already
                                        // copied on aConn for the caller's transaction to handle.
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }
                                        MMobileShortSublinks mModel = new MMobileShortSublinks();
                                        ReaderToModel(mReader, mModel, mSqlColumns);
                                        // Each copy gets a new UUID from GuidFactory for this key;
                                        // the old UUID is passed to GetCopyCommand as the source
                                        // row.
                                        long mNewUUID = GuidFactory.GetGuid(aKey);
                                        DbCommand mCommand = mobileShortSublinksDal.GetCopyCommand(aConn, mModel.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, mNewUUID);
                                        mobileShortSublinksDal.ExecuteNonQuery(mCommand);
                                        aGridAgent.Add(EDataType.MobileShortSublinks, aNewGroupUUID, mNewUUID);
                                        aTreeStatus.Add(EDataType.MobileShortSublinks, aNewGroupUUID);
                                        // The new group is written on every row, but the
                                        // dictionary keeps one entry.
                                        mParentDic[aNewGroupUUID] = aNewGroupUUID;
                                        // A row still tagged Add is removed from both the grid and
                                        // the table.
                                        if (mModel.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.MobileShortSublinks, mModel.UUID);
                                            mobileShortSublinksDal.SetParameter(mDeleteCommand, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.UUID, mModel.UUID);
                                            mobileShortSublinksDal.ExecuteNonQuery(mDeleteCommand);

                                        }
                                        else
                                        {
                                            // Any other tag becomes Delete, so the row stays in
                                            // the table marked for deletion.
                                            mModel.Tag = ETagType.Delete;
                                            mModel.LastUpdateTime = DateTime.Now;
                                            mobileShortSublinksDal.SetParameter(mUpdateCommand, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.UUID, mModel.UUID);
                                            mobileShortSublinksDal.SetParameter(mUpdateCommand, mModel, mUpdateColumns);
                                            mobileShortSublinksDal.ExecuteNonQuery(mUpdateCommand);
                                        }
                                        // The old group is also recorded. For example, cutting 3
                                        // rows from group 10 to group 20 leaves the parent set as
                                        // {20, 10}, and both get tree status and the repeat check.
                                        aTreeStatus.Add(EDataType.MobileShortSublinks, mModel.GroupUUID);
                                        mParentDic[mModel.GroupUUID] = mModel.GroupUUID;


                                    }
                                }
                            }
                        }
                    }
                }
                if (aComm.IsCancel)
                {
                    return false;
                }
                // The repeat check covers both source and target groups, unless IgnoreRepeatCheck
                // is non-zero or nothing was read.
                if (EditorConfig.IgnoreRepeatCheck == 0 && mParentDic.Count > 0)
                {
                    RepeatValid(aConn, mParentDic.Keys.ToList());
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Copies every row of aOldGroupUUID into the new group with fresh UUIDs, leaving the
        /// source rows untouched. Only the new group is marked in tree status and checked for
        /// repeats.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParentCopyPaste(TaskCommand aComm,
            DbConnection aConn,
            DBKey aKey,
             GridIndexFactory aGridAgent,
           TreeEditStatusFactory aTreeStatus,
           long aOldGroupUUID,
           long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {

            try
            {


                if (aComm.IsCancel)
                {
                    return false;
                }
                // Only UUID is needed, because GetCopyCommand takes the source row by its UUID
                // together with the new plan and group values.
                SqlColumn[] mSqlColumns = new SqlColumn[] { new SqlColumn() { ColumnName = Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.UUID, TableName = JW_MobileShortSublinks.TableName } };
                ConcurrentDictionary<long, long> mParentDic = new ConcurrentDictionary<long, long>();
                List<SqlWhere> mWheres = new List<SqlWhere>();
                SqlWhere mWhereEqual = mobileShortSublinksDal.GetWhereEqual(ESqlConnectionSign.None, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.GroupUUID, aOldGroupUUID);
                mWheres.Add(mWhereEqual);
                using (DbCommand mSelectCommand = mobileShortSublinksDal.GetSelectCommand(aConn, mWheres, null, null, mSqlColumns))
                {
                    using (DbDataReader mReader = mobileShortSublinksDal.ExecuteReader(mSelectCommand))
                    {
                        if (mReader != null)
                        {
                            while (mReader.Read())
                            {
                                // Cancel inside the loop returns false after some rows may already
                                // be copied on aConn.
                                if (aComm.IsCancel)
                                {
                                    return false;
                                }
                                MMobileShortSublinks mModel = new MMobileShortSublinks();
                                ReaderToModel(mReader, mModel, mSqlColumns);
                                long mNewUUID = GuidFactory.GetGuid(aKey);
                                DbCommand mCommand = mobileShortSublinksDal.GetCopyCommand(aConn, mModel.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, mNewUUID);
                                mobileShortSublinksDal.ExecuteNonQuery(mCommand);
                                aGridAgent.Add(EDataType.MobileShortSublinks, aNewGroupUUID, mNewUUID);
                                aTreeStatus.Add(EDataType.MobileShortSublinks, aNewGroupUUID);
                                // Recorded per row but kept once; an empty source group leaves the
                                // set empty, so RepeatValid is skipped and true is returned.
                                mParentDic[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }

                if (aComm.IsCancel)
                {
                    return false;
                }
                if (EditorConfig.IgnoreRepeatCheck == 0 && mParentDic.Count > 0)
                {
                    RepeatValid(aConn, mParentDic.Keys.ToList());
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Reads full rows of aOldGroupUUID from aSourceKey and inserts them into aTargetKey.
        /// Before each insert it rewrites the plan and group, applies add defaults and re-validates
        /// the row for the target key. It then merges the errors into LocalStatus and updates the
        /// tracking parameters. It opens its own helpers, begins no transaction and commits
        /// nothing, leaving the grid and tree factories to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste_Copy_DiffKey(TaskCommand aComm,
            DBKey aTargetKey,
            DBKey aSourceKey,
            GridIndexFactory aGridAgent,
            TreeEditStatusFactory aTreeStatus,
            long aOldGroupUUID,
            long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {

            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                string mPcPara = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key, 1);
                string mMPara = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key, 2);
                List<string> mValidColumns = new List<string> { Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Url1, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Url2, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Url3, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Url4, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Url5, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Url6, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Url7, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Url8, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Url9, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.Url10 };
                DBHelper mSourceDBHelper = new DBHelper(aSourceKey);
                DBHelper mTargetDBHelper = new DBHelper(aTargetKey);
                ConcurrentDictionary<long, long> mParentDic = new ConcurrentDictionary<long, long>();
                // The insert command on the target connection is built once and refilled from each
                // model.
                DbCommand mInsertCommand = mobileShortSublinksDal.GetInsertCommand(mTargetDBHelper.Conn);
                List<SqlWhere> mWheres = new List<SqlWhere>();
                SqlWhere mWhereEqual = mobileShortSublinksDal.GetWhereEqual(ESqlConnectionSign.None, Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks.GroupUUID, aOldGroupUUID);
                mWheres.Add(mWhereEqual);
                // No column list is passed, so the reader yields whole rows and ReaderToModel
                // fills the full model.
                using (DbCommand mSelectCommand = mobileShortSublinksDal.GetSelectCommand(mSourceDBHelper.Conn, mWheres, null, null))
                {
                    using (DbDataReader mReader = mobileShortSublinksDal.ExecuteReader(mSelectCommand))
                    {
                        if (mReader != null)
                        {
                            while (mReader.Read())
                            {
                                if (aComm.IsCancel)
                                {
                                    return false;
                                }
                                MMobileShortSublinks mModel = new MMobileShortSublinks();
                                ReaderToModel(mReader, mModel);
                                // The model's plan and group are replaced with the target values
                                // before defaults and validation run on it.
                                mModel.GroupID = aNewGroupID;
                                mModel.GroupUUID = aNewGroupUUID;
                                mModel.PlanID = aNewPlanID;
                                mModel.PlanUUID = aNewPlanUUID;

                                string mNewLocalStatus = mModel.LocalStatus;
                                SetAddDefault(aTargetKey, mModel);
                                // Validation runs against the target key; each error becomes a
                                // LocalStatusModel with its column name and error code.
                                List<ValidResult> mNewErrors = ToValid(aTargetKey, mModel);
                                List<LocalStatusModel> mNewStatus = new List<LocalStatusModel>();
                                if (mNewErrors != null && mNewErrors.Count > 0)
                                {
                                    foreach (ValidResult mError in mNewErrors)
                                    {
                                        LocalStatusModel mStatus = new LocalStatusModel();
                                        mStatus.ColumnName = mError.ColumnName;
                                        mStatus.ErrorCode = mError.ErrorCode;
                                        mNewStatus.Add(mStatus);
                                    }
                                }
                                // Merge example: the stored status holds entries for Url1 and some
                                // other column, and validation reports Url3. The Url1 entry is
                                // removed, the other column's entry stays and Url3 is added. With
                                // no new errors, only the URL entries are removed.
                                List<LocalStatusModel> mStatus2 = JsonHelper.Deserialize<List<LocalStatusModel>>(mModel.LocalStatus);
                                if (mNewStatus != null && mNewStatus.Count > 0)
                                {
                                    if (mStatus2 == null)
                                    {
                                        mStatus2 = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        mStatus2.RemoveAll(_ => mValidColumns.Contains(_.ColumnName));
                                    }
                                    mStatus2.AddRange(mNewStatus);
                                }
                                else if (mStatus2 != null)
                                {
                                    mStatus2.RemoveAll(_ => mValidColumns.Contains(_.ColumnName));
                                }
                                // A null or empty status list is stored as an empty string rather
                                // than serialized.
                                if (mStatus2 == null || mStatus2.Count == 0)
                                {
                                    mNewLocalStatus = "";
                                }
                                else
                                {
                                    mNewLocalStatus = JsonHelper.SerializeObject(mStatus2);
                                }
                                mModel.LocalStatus = mNewLocalStatus;
                                // The tracking parameters are updated after LocalStatus is set and
                                // before the insert, using the two formatted strings and the URL
                                // column list.
                                UpdateTrackPara(aTargetKey, mModel, mValidColumns, mPcPara, mMPara);
                                mobileShortSublinksDal.SetParameter(mInsertCommand, mModel);
                                mobileShortSublinksDal.ExecuteNonQuery(mInsertCommand);
                                // The grid receives mModel.UUID as it stands after SetAddDefault
                                // and UpdateTrackPara, which is also the UUID inserted.
                                aGridAgent.Add(EDataType.MobileShortSublinks, aNewGroupUUID, mModel.UUID);
                                aTreeStatus.Add(EDataType.MobileShortSublinks, aNewGroupUUID);
                                mParentDic[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }

                if (aComm.IsCancel)
                {
                    return false;
                }
                // The repeat check runs on the target connection and covers only the new group.
                if (EditorConfig.IgnoreRepeatCheck == 0 && mParentDic.Count > 0)
                {
                    RepeatValid(mTargetDBHelper.Conn, mParentDic.Keys.ToList());
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
    }
}
