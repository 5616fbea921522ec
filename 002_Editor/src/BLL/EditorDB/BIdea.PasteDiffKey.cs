using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 创意: the copy of a group's Idea rows into another account's group, which BGroup.TransResourceNewLogic_ParentIntoPlan runs for
    /// each kind: the name BGroup.TransResourceNewLogic_ParentIntoPlan calls, around BIdea.CopyTemplateWorkers's IdeaTransferTask (set up as BGuides.ParentPaste's
    /// ParentPaste_Copy_DiffKey sets up its copy: the target account's tracking parameters).
    /// </summary>
    public partial class BIdea
    {
        /// <summary>
        /// 跨库复制到父构件: the rows of aOldGroupUUID in aSourceKey's database become new rows of the new group in
        /// aTargetKey's database (IdeaTransferTask.TransferIdeas, in batches of EditorConfig.TaskCount).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste_Copy_DiffKey(TaskCommand aComm, DBKey aTargetKey, DBKey aSourceKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                IdeaCopyContext _Context = new IdeaCopyContext() { aComm = aComm, _SourceDBHelper = new DBHelper(aSourceKey), _TargetDBHelper = new DBHelper(aTargetKey), aKey = aTargetKey, _ValidColumns = new List<string>(), _GridAgent = aGridAgent, _TaskResult = true };
                _Context._PCPara = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key, 1);
                _Context._MPara = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key, 2);
                List<long> _UUIDs = new List<long>();
                List<SqlWhere> _Wheres = new List<SqlWhere>() { IdeaDal.GetWhereEqual(ESqlConnectionSign.And, MIdea.Column_GroupUUID, aOldGroupUUID) };
                using (DbCommand _SelectCommand = IdeaDal.GetSelectCommand(_Context._SourceDBHelper.Conn, _Wheres, null, null, new SqlColumn(MIdea.Column_UUID)))
                using (DbDataReader _Reader = IdeaDal.ExecuteReader(_SelectCommand))
                {
                    while (_Reader != null && _Reader.Read())
                    {
                        _UUIDs.Add(Convert.ToInt64(_Reader[0]));
                    }
                }
                _Context._TaskTotalCount = _UUIDs.Count;
                IdeaTransferTask _Task = new IdeaTransferTask() { _Context = _Context, _ParentGroup = new MGroup() { UUID = aNewGroupUUID, ID = aNewGroupID, PlanUUID = aNewPlanUUID, PlanID = aNewPlanID } };
                foreach (List<long> _Batch in TaskSplitHelper<long>.SplitCollectionsByPer(_UUIDs, EditorConfig.TaskCount))
                {
                    _Task.TransferIdeas(_Batch);
                }
                if (_UUIDs.Count > 0)
                {
                    aTreeStatus.Add(EDataType.Idea, aNewGroupUUID);
                }
                return _Context._TaskResult && !aComm.IsCancel;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
    }
}
