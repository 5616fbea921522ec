using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The task state that BSeniorAndroidMultiSupremacy.CopyEditReplace's batch workers (CopyExec, EditExecSingle,
    /// ReplaceExec) read through the instance, declared once here as their uses read it, and the word
    /// replace step WordReplaceFun that ReplaceExec calls and no piece holds; the one-row restore, delete and
    /// delete-and-re-add steps that .RestoreDeletePaste's Restore/Delete/DeleteReAdd run for each selected UUID, and the batch
    /// copy step that .ParentPaste's BatchCopy runs, which no piece holds either.
    /// </summary>
    public partial class BSeniorAndroidMultiSupremacy
    {
        private bool _TaskResult = true;
        private int _TaskCurrentCount;
        private int _TaskTotalCount;

        /// <summary>
        /// Replaces the matches of aRegex with the replace text in each named column among the
        /// component's text and address columns (ValidColumns), as BSeniorHotspotGuide.ImageWordReplace's
        /// WordReplaceFun; an address column through the URL-aware replace. True when a column changed.
        /// </summary>
        private static bool WordReplaceFun(MSeniorAndroidMultiSupremacy aSource, Regex aRegex, WordReplaceEditModel aModel)
        {
            bool _Result = false;
            foreach (string _Column in aModel.Coloums)
            {
                PropertyInfo _Property = typeof(MSeniorAndroidMultiSupremacy).GetProperty(_Column);
                if (!ValidColumns.Contains(_Column) || _Property == null)
                {
                    continue;
                }
                string _Old = (string)_Property.GetValue(aSource);
                WordEditResult _Edit = _Column.EndsWith("Url")
                    ? Editor.Domain.Common.WordEditHelper.WordEditReplaceHttp(_Old, aModel.ReplaceString, aRegex)
                    : Editor.Domain.Common.WordEditHelper.WordEditReplace(_Old, aModel.ReplaceString, aRegex);
                if (_Edit.Result)
                {
                    _Property.SetValue(aSource, _Edit.NewValue);
                    _Result = true;
                }
            }
            return _Result;
        }
        private static readonly SqlColumn[] RowColumns = new SqlColumn[] {
            new SqlColumn() { ColumnName = nameof(JW_SeniorAndroidMultiSupremacy.UUID), TableName = JW_SeniorAndroidMultiSupremacy.TableName },
            new SqlColumn() { ColumnName = nameof(JW_SeniorAndroidMultiSupremacy.PlanUUID), TableName = JW_SeniorAndroidMultiSupremacy.TableName },
            new SqlColumn() { ColumnName = nameof(JW_SeniorAndroidMultiSupremacy.PlanID), TableName = JW_SeniorAndroidMultiSupremacy.TableName },
            new SqlColumn() { ColumnName = nameof(JW_SeniorAndroidMultiSupremacy.GroupUUID), TableName = JW_SeniorAndroidMultiSupremacy.TableName },
            new SqlColumn() { ColumnName = nameof(JW_SeniorAndroidMultiSupremacy.GroupID), TableName = JW_SeniorAndroidMultiSupremacy.TableName },
            new SqlColumn() { ColumnName = nameof(JW_SeniorAndroidMultiSupremacy.Tag), TableName = JW_SeniorAndroidMultiSupremacy.TableName } };

        /// <summary>
        /// Restores one row, as ParentRestore (.RestoreDeletePaste) does each row of a group: a row only added locally is
        /// removed, any other takes its backup values. False on cancel or error.
        /// </summary>
        private static bool TaskRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            return ForRow(aComm, aConn, aUUID, aTreeStatus, _Model =>
            {
                if (_Model.Tag == ETagType.Add)
                {
                    RemoveRow(aConn, aGridAgent, _Model.UUID);
                    return;
                }
                using (DbCommand _RestoreCmd = mDal.GetRestoreCommand(aConn, 0L))
                {
                    mDal.SetParameter(_RestoreCmd, nameof(JW_SeniorAndroidMultiSupremacy.UUID), _Model.UUID);
                    mDal.ExecuteNonQuery(_RestoreCmd);
                }
            });
        }

        /// <summary>
        /// Deletes one row, as ParentDelete (.RestoreDeletePaste) does each row of a group: a row only added locally is
        /// removed, any other is tagged Delete. False on cancel or error.
        /// </summary>
        private static bool TaskDelete(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            return ForRow(aComm, aConn, aUUID, aTreeStatus, _Model => DeleteRow(aConn, aGridAgent, _Model));
        }

        /// <summary>
        /// Deletes one row and adds it again under a new UUID in the same group, as ParentDeleteReAdd (.RestoreDeletePaste)
        /// does each row of a group. False on cancel or error.
        /// </summary>
        private static bool TaskDeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            return ForRow(aComm, aConn, aUUID, aTreeStatus, _Model =>
            {
                long _NewUUID = GuidFactory.GetGuid(aKey);
                using (DbCommand _ReAddCmd = mDal.GetDeleteReAddCommand(aConn, _Model.UUID, _Model.PlanUUID, _Model.PlanID, _Model.GroupUUID, _Model.GroupID, _NewUUID))
                {
                    mDal.ExecuteNonQuery(_ReAddCmd);
                }
                aGridAgent.Add(EDataType.SeniorAndroidMultiSupremacy, _Model.GroupUUID, _NewUUID);
                DeleteRow(aConn, aGridAgent, _Model);
            });
        }

        /// <summary>
        /// Copies one batch of rows from the source account into the group aGroupUUID, through .CopyEditReplace's CopyExec
        /// (new UUIDs, the group's plan, defaults and checks), and marks the group.
        /// </summary>
        private static bool ParentBatchCopy(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, List<long> aUuids, CopyCutPasteType aEditType, long aGroupUUID, long aGroupID, DBKey aSourceKey)
        {
            BSeniorAndroidMultiSupremacy _Task = new BSeniorAndroidMultiSupremacy();
            _Task._TaskTotalCount = aUuids.Count;
            _Task.CopyExec(aComm, new DBHelper(aSourceKey), new DBHelper(aKey), aKey, aGridAgent, BGroup.GetByIndex(aConn, aGroupUUID), aUuids);
            aTreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, aGroupUUID);
            return _Task._TaskResult;
        }

        private static bool ForRow(TaskCommand aComm, DbConnection aConn, long aUUID, TreeEditStatusFactory aTreeStatus, Action<MSeniorAndroidMultiSupremacy> aStep)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                MSeniorAndroidMultiSupremacy _Model = GetByIndex(aConn, aUUID, RowColumns);
                if (_Model != null)
                {
                    aStep(_Model);
                    aTreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, _Model.GroupUUID);
                }
                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        private static void DeleteRow(DbConnection aConn, GridIndexFactory aGridAgent, MSeniorAndroidMultiSupremacy aModel)
        {
            if (aModel.Tag == ETagType.Add)
            {
                RemoveRow(aConn, aGridAgent, aModel.UUID);
                return;
            }
            string[] _UpdateColumns = new string[] { nameof(JW_SeniorAndroidMultiSupremacy.Tag), nameof(JW_SeniorAndroidMultiSupremacy.LastUpdateTime) };
            aModel.Tag = ETagType.Delete;
            aModel.LastUpdateTime = DateTime.Now;
            using (DbCommand _UpdateCmd = mDal.GetUpdateCommand(aConn, 0L, _UpdateColumns))
            {
                mDal.SetParameter(_UpdateCmd, nameof(JW_SeniorAndroidMultiSupremacy.UUID), aModel.UUID);
                mDal.SetParameter(_UpdateCmd, aModel, _UpdateColumns);
                mDal.ExecuteNonQuery(_UpdateCmd);
            }
        }

        private static void RemoveRow(DbConnection aConn, GridIndexFactory aGridAgent, long aUUID)
        {
            aGridAgent.Delete(EDataType.SeniorAndroidMultiSupremacy, aUUID);
            using (DbCommand _DeleteCmd = mDal.GetDeleteCommand(aConn, 0L))
            {
                mDal.SetParameter(_DeleteCmd, nameof(JW_SeniorAndroidMultiSupremacy.UUID), aUUID);
                mDal.ExecuteNonQuery(_DeleteCmd);
            }
        }
        /// <summary>
        /// The queue .RelevanceApp's RelevanceApp hands its work to (no piece holds it): the UUIDs in batches of
        /// EditorConfig.TaskCount, each batch to aWork in turn, until the task is cancelled.
        /// </summary>
        private static void ExecAsyncQueue(List<long> aUUIDs, TaskCommand aComm, Action<List<long>> aWork)
        {
            foreach (List<long> _Batch in TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs ?? new List<long>(), Editor.Domain.Config.EditorConfig.TaskCount))
            {
                if (aComm.IsCancel)
                {
                    break;
                }
                aWork(_Batch);
            }
        }
    }
}
