using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 电话: the copy of a group's Phone rows into another account's group, which BGroup.TransResourceNewLogic_ParentIntoPlan runs for
    /// each kind and no piece of this class holds; as BGuides.ParentPaste's ParentPaste_Copy_DiffKey, plainest form.
    /// </summary>
    public partial class BPhone
    {
        /// <summary>
        /// 跨库复制到父构件: the rows of aOldGroupUUID in aSourceKey's database become new rows of the new group in
        /// aTargetKey's database (SetAddDefault gives each a new UUID and the Add tag), checked by the target's validation.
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
                DBHelper _SourceDBHelper = new DBHelper(aSourceKey);
                DBHelper _TargetDBHelper = new DBHelper(aTargetKey);
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                _Wheres.Add(DalFactory.EditorDB.Phone.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", aOldGroupUUID));
                List<MPhone> _Models = new List<MPhone>();
                using (DbCommand _SelectCommand = DalFactory.EditorDB.Phone.GetSelectCommand(_SourceDBHelper.Conn, _Wheres, null, null))
                using (DbDataReader _Reader = DalFactory.EditorDB.Phone.ExecuteReader(_SelectCommand))
                {
                    while (_Reader != null && _Reader.Read())
                    {
                        MPhone _Model = new MPhone();
                        ReaderToModel(_Reader, _Model);
                        _Models.Add(_Model);
                    }
                }
                using (DbCommand _InsertCommand = DalFactory.EditorDB.Phone.GetInsertCommand(_TargetDBHelper.Conn))
                {
                    foreach (MPhone _Model in _Models)
                    {
                        if (aComm.IsCancel)
                        {
                            return false;
                        }
                        _Model.PlanUUID = aNewPlanUUID;
                        _Model.PlanID = aNewPlanID;
                        _Model.GroupUUID = aNewGroupUUID;
                        _Model.GroupID = aNewGroupID;
                        SetAddDefault(aTargetKey, _Model);
                        List<LocalStatusModel> _LocalStatus = new List<LocalStatusModel>();
                        foreach (ValidResult _Result in ToValid(aTargetKey, _Model, null, true) ?? new List<ValidResult>())
                        {
                            _LocalStatus.Add(new LocalStatusModel() { ColumnName = _Result.ColumnName, ErrorCode = _Result.ErrorCode });
                        }
                        _Model.LocalStatus = _LocalStatus.Count == 0 ? "" : JsonHelper.SerializeObject(_LocalStatus);
                        DalFactory.EditorDB.Phone.SetParameter(_InsertCommand, _Model);
                        DalFactory.EditorDB.Phone.ExecuteNonQuery(_InsertCommand);
                        aGridAgent.Add(EDataType.Phone, aNewGroupUUID, _Model.UUID);
                        aTreeStatus.Add(EDataType.Phone, aNewGroupUUID);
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
    }
}
