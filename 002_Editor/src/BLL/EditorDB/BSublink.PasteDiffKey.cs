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
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 子链: the copy of a group's Sublink rows into another account's group, which BGroup.TransResourceNewLogic_ParentIntoPlan runs for
    /// each kind: the entry around the first commit's worker ImportSublinksContext.ImportSublinks
    /// (BSublink.TaskContexts, which nothing else creates), fed the UUIDs of the old group's rows.
    /// </summary>
    public partial class BSublink
    {
        /// <summary>
        /// 跨库复制到父构件: the rows of aOldGroupUUID in aSourceKey's database become new rows of the new group in
        /// aTargetKey's database (ImportSublinks: SetAddDefaultBase, the target's validation, the grid index).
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
                CopyTaskState _State = new CopyTaskState { aComm = aComm, aKey = aTargetKey, _SourceDBHelper = new DBHelper(aSourceKey), _TargetDBHelper = new DBHelper(aTargetKey), _GridAgent = aGridAgent, _TaskResult = true };
                List<long> _UUIDs = new List<long>();
                List<SqlWhere> _Wheres = new List<SqlWhere> { sublinkDal.GetWhereEqual(ESqlConnectionSign.And, nameof(MSublink.GroupUUID), aOldGroupUUID) };
                using (DbCommand _SelectCommand = sublinkDal.GetSelectCommand(_State._SourceDBHelper.Conn, _Wheres, null, null, new SqlColumn[] { new SqlColumn { ColumnName = nameof(MSublink.UUID), TableName = JW_Sublink.TableName } }))
                using (DbDataReader _Reader = sublinkDal.ExecuteReader(_SelectCommand))
                {
                    while (_Reader != null && _Reader.Read())
                    {
                        _UUIDs.Add(MyConvert.ToLong(_Reader[0]));
                    }
                }
                if (_UUIDs.Count == 0)
                {
                    return true;
                }
                _State._TaskTotalCount = _UUIDs.Count;
                ImportSublinksContext _Context = new ImportSublinksContext { TaskState = _State, _ParentGroup = new MGroup { ID = aNewGroupID, UUID = aNewGroupUUID, PlanID = aNewPlanID, PlanUUID = aNewPlanUUID } };
                foreach (List<long> _Part in TaskSplitHelper<long>.SplitCollectionsByPer(_UUIDs, EditorConfig.TaskCount))
                {
                    _Context.ImportSublinks(_Part);
                }
                aTreeStatus.Add(EDataType.Sublink, aNewGroupUUID);
                return _State._TaskResult && !aComm.IsCancel;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
    }
}
