using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 推广组-复制/剪切/粘贴: copied or cut groups go under other plans with their keywords, as
    /// the group children's Paste and ParentPaste; BPlan's copy and cut tasks call ParentPaste and
    /// ParentPaste_Copy_DiffKey for the groups of each plan.
    /// </summary>
    public partial class BGroup
    {
        /// <summary>
        /// 推广组-复制/剪切: the groups of aData (aData.Indexs, of aData.Key's database) are pasted
        /// under each plan of aNewPlanUUIDList in aKey's database, in one transaction.
        /// </summary>
        /// <param name="aComm">任务</param>
        /// <param name="aKey">目标数据库</param>
        /// <param name="aNewPlanUUIDList">目标计划UUID表</param>
        /// <param name="aData">Model</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Paste(TaskCommand aComm, DBKey aKey, List<long> aNewPlanUUIDList, CopyCutPasteModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeNodeFactory _TreeAgent = new TreeNodeFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                bool _TaskResult = true;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = aNewPlanUUIDList.Count;
                foreach (long _PlanUUID in aNewPlanUUIDList)
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }
                    MPlan _ParentPlan = BPlan.GetByIndex(_DBHelper.Conn, _PlanUUID);
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    _Wheres.Add(GroupDal.GetWhereContain(ESqlConnectionSign.And, "UUID", aData.Indexs));
                    // Within one database a copy or cut is done in place; from another database
                    // the groups are copied in as new groups of this account, and a cut leaves
                    // the source database as it is.
                    if (aData.Key.Key == aKey.Key)
                    {
                        _TaskResult = PasteWhere(aComm, _DBHelper.Conn, aKey, _GridAgent, _TreeAgent, _TreeStatus, aData.EditType, _Wheres, _ParentPlan.UUID, _ParentPlan.ID);
                    }
                    else
                    {
                        _TaskResult = CopyWhereAcrossKeys(aComm, aKey, aData.Key, _GridAgent, _TreeAgent, _TreeStatus, _Wheres, _ParentPlan.UUID, _ParentPlan.ID);
                    }
                    MyTools.CountIncrement(ref _TaskCurrentCount);
                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                }
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 粘贴到父级: the groups of plan aOldPlanUUID are copied (Copy) or moved (Cut) under the
        /// new plan in the same database, each with its keywords.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeNodeFactory aTreeAgent, TreeEditStatusFactory aTreeStatus, CopyCutPasteType aEditType, long aOldPlanUUID, long aNewPlanUUID, long aNewPlanID)
        {
            List<SqlWhere> _Wheres = new List<SqlWhere>();
            _Wheres.Add(GroupDal.GetWhereEqual(ESqlConnectionSign.And, "PlanUUID", aOldPlanUUID));
            return PasteWhere(aComm, aConn, aKey, aGridAgent, aTreeAgent, aTreeStatus, aEditType, _Wheres, aNewPlanUUID, aNewPlanID);
        }

        /// <summary>
        /// 跨库复制到父级: the groups of plan aOldPlanUUID in aSourceKey's database are copied under
        /// the new plan of aTargetKey's database, each with its children.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste_Copy_DiffKey(TaskCommand aComm, DBKey aTargetKey, DBKey aSourceKey, GridIndexFactory aGridAgent, TreeNodeFactory aTreeAgent, TreeEditStatusFactory aTreeStatus, long aOldPlanUUID, long aNewPlanUUID, long aNewPlanID)
        {
            List<SqlWhere> _Wheres = new List<SqlWhere>();
            _Wheres.Add(GroupDal.GetWhereEqual(ESqlConnectionSign.And, "PlanUUID", aOldPlanUUID));
            return CopyWhereAcrossKeys(aComm, aTargetKey, aSourceKey, aGridAgent, aTreeAgent, aTreeStatus, _Wheres, aNewPlanUUID, aNewPlanID);
        }

        /// <summary>
        /// The groups that aWheres selects become new groups of the new plan (InsertUnderPlan); their
        /// keywords follow. A cut then removes a source group never uploaded (Add) and keeps any
        /// other as a Deleted row, as a cut plan.
        /// </summary>
        private static bool PasteWhere(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeNodeFactory aTreeAgent, TreeEditStatusFactory aTreeStatus, CopyCutPasteType aEditType, List<SqlWhere> aWheres, long aNewPlanUUID, long aNewPlanID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                string[] _UpdateColumns = new string[] { "Tag", "LastUpdateTime" };
                // The rows are read first, so the copies written below are never read back.
                List<MGroup> _Models = GetList(aConn, aWheres, null, null);
                if (_Models == null)
                {
                    return false;
                }
                using (DbCommand _InsertCommand = GroupDal.GetInsertCommand(aConn))
                {
                    foreach (MGroup _Model in _Models)
                    {
                        if (aComm.IsCancel)
                        {
                            return false;
                        }
                        long _OldUUID = _Model.UUID;
                        long _OldPlanUUID = _Model.PlanUUID;
                        ETagType _OldTag = _Model.Tag;

                        InsertUnderPlan(_InsertCommand, aKey, _Model, aGridAgent, aTreeAgent, aTreeStatus, aNewPlanUUID, aNewPlanID);

                        if (!BKeyword.ParentPaste(aComm, aConn, aKey, aGridAgent, aTreeStatus, aEditType, _OldUUID, aNewPlanUUID, aNewPlanID, _Model.UUID, _Model.ID))
                        {
                            return false;
                        }

                        if (aEditType == CopyCutPasteType.Cut)
                        {
                            if (_OldTag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.Group, _OldUUID);
                                aTreeAgent.Remove(_OldUUID);
                                using (DbCommand _DeleteCommand = GroupDal.GetDeleteCommand(aConn, _OldUUID))
                                {
                                    GroupDal.ExecuteNonQuery(_DeleteCommand);
                                }
                            }
                            else
                            {
                                MGroup _Source = new MGroup() { UUID = _OldUUID, Tag = ETagType.Delete, LastUpdateTime = DateTime.Now };
                                using (DbCommand _UpdateCommand = GroupDal.GetUpdateCommand(aConn, _OldUUID, _UpdateColumns))
                                {
                                    GroupDal.SetParameter(_UpdateCommand, _Source, _UpdateColumns);
                                    GroupDal.ExecuteNonQuery(_UpdateCommand);
                                }
                            }
                            aTreeStatus.Add(EDataType.Group, _OldPlanUUID);
                        }
                    }
                }
                return !aComm.IsCancel;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// The groups that aWheres selects in aSourceKey's database become new groups of aTargetKey's
        /// account under the new plan; their children follow (BGroup.TransResourceNewLogic_ParentIntoPlan's TransResourceNewLogic_ParentIntoPlan).
        /// </summary>
        private static bool CopyWhereAcrossKeys(TaskCommand aComm, DBKey aTargetKey, DBKey aSourceKey, GridIndexFactory aGridAgent, TreeNodeFactory aTreeAgent, TreeEditStatusFactory aTreeStatus, List<SqlWhere> aWheres, long aNewPlanUUID, long aNewPlanID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                DBHelper _SourceHelper = new DBHelper(aSourceKey);
                DBHelper _TargetHelper = new DBHelper(aTargetKey);
                List<MGroup> _Models = GetList(_SourceHelper.Conn, aWheres, null, null);
                if (_Models == null)
                {
                    return false;
                }
                using (DbCommand _InsertCommand = GroupDal.GetInsertCommand(_TargetHelper.Conn))
                {
                    foreach (MGroup _Model in _Models)
                    {
                        if (aComm.IsCancel)
                        {
                            return false;
                        }
                        long _OldUUID = _Model.UUID;
                        InsertUnderPlan(_InsertCommand, aTargetKey, _Model, aGridAgent, aTreeAgent, aTreeStatus, aNewPlanUUID, aNewPlanID);
                        _Model.ParentUUID = _OldUUID;

                        if (!TransResourceNewLogic_ParentIntoPlan(new List<MGroup>() { _Model }, aComm, aTargetKey, aSourceKey, aGridAgent, aTreeStatus, aNewPlanID, aNewPlanUUID))
                        {
                            return false;
                        }
                    }
                }
                return !aComm.IsCancel;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// aModel is written as a new group of aKey's account under the new plan (SetAddDefault,
        /// UpdateRepeat, UpdateBak, as the backup path of ReadEditAdv1By writes a copy) and recorded
        /// in the grid index, the tree and the tree status.
        /// </summary>
        private static void InsertUnderPlan(DbCommand aInsertCommand, DBKey aKey, MGroup aModel, GridIndexFactory aGridAgent, TreeNodeFactory aTreeAgent, TreeEditStatusFactory aTreeStatus, long aNewPlanUUID, long aNewPlanID)
        {
            SetAddDefault(aKey, aModel);
            aModel.PlanUUID = aNewPlanUUID;
            aModel.PlanID = aNewPlanID;
            UpdateRepeat(aModel);
            UpdateBak(aModel);
            GroupDal.SetParameter(aInsertCommand, aModel);
            GroupDal.ExecuteNonQuery(aInsertCommand);

            aGridAgent.Add(EDataType.Group, aNewPlanUUID, aModel.UUID);
            aTreeAgent.Add(EDataType.Group, aNewPlanUUID, aModel.UUID, aModel.ID, aModel.Name, aModel.Pause);
            aTreeStatus.Add(EDataType.Group, aNewPlanUUID);
        }
    }
}
