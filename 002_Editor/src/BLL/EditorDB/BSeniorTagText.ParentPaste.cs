using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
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
    /// The one-group forms of copy and cut that ParentPaste (BSeniorTagText.DeletePaste) calls on the caller's
    /// connection: the copy is the first commit's ParentPaste_Copy_In (BSeniorTagText.PasteAndEdits); the cut, which
    /// no piece holds (.PasteAndEdits's ParentPaste_Copy_Pro re-tags the source rows as new instead), copies every
    /// row of the old group under the new group, then the source goes (a new row) or is tagged Delete,
    /// in the form of the first commit's supreme goods ParentPasteCutCore (BSeniorSupremeGoods.PasteAndEdits).
    /// </summary>
    public partial class BSeniorTagText
    {
        private static bool CrossWorking(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            return ParentPaste_Copy_In(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
        }

        private static bool Cut(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            return PasteGroup(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, true);
        }

        private static bool PasteGroup(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID, bool aCut)
        {
            try
            {
                if (aComm.IsCancel) return false;
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = nameof(JW_SeniorTagText.UUID), TableName = JW_SeniorTagText.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorTagText.GroupUUID), TableName = JW_SeniorTagText.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorTagText.Tag), TableName = JW_SeniorTagText.TableName }
                };
                string[] _UpdateColumns = new string[] { nameof(JW_SeniorTagText.Tag), nameof(JW_SeniorTagText.LastUpdateTime) };
                var _ParentDic = new ConcurrentDictionary<long, long>();
                List<SqlWhere> _Wheres = new List<SqlWhere> { seniorTagTextDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorTagText.GroupUUID), aOldGroupUUID) };
                using (DbCommand selComm = seniorTagTextDal.GetSelectCommand(aConn, _Wheres, null, null, _SelectColumns))
                using (DbCommand updateComm = seniorTagTextDal.GetUpdateCommand(aConn, 0, _UpdateColumns))
                using (DbCommand delComm = seniorTagTextDal.GetDeleteCommand(aConn, 0))
                using (DbDataReader reader = seniorTagTextDal.ExecuteReader(selComm))
                {
                    while (reader != null && reader.Read())
                    {
                        if (aComm.IsCancel) return false;
                        MSeniorTagText model = new MSeniorTagText();
                        ReaderToModel(reader, model, _SelectColumns);
                        long newUuid = GuidFactory.GetGuid(aKey);
                        using (DbCommand copyComm = seniorTagTextDal.GetCopyCommand(aConn, model.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, newUuid))
                        {
                            seniorTagTextDal.ExecuteNonQuery(copyComm);
                        }
                        aGridAgent.Add(EDataType.SeniorTagText, aNewGroupUUID, newUuid);
                        aTreeStatus.Add(EDataType.SeniorTagText, aNewGroupUUID);
                        _ParentDic[aNewGroupUUID] = aNewGroupUUID;
                        if (!aCut) continue;
                        if (model.Tag == ETagType.Add)
                        {
                            aGridAgent.Delete(EDataType.SeniorTagText, model.UUID);
                            seniorTagTextDal.SetParameter(delComm, nameof(JW_SeniorTagText.UUID), model.UUID);
                            seniorTagTextDal.ExecuteNonQuery(delComm);
                        }
                        else
                        {
                            model.Tag = ETagType.Delete;
                            model.LastUpdateTime = DateTime.Now;
                            seniorTagTextDal.SetParameter(updateComm, nameof(JW_SeniorTagText.UUID), model.UUID);
                            seniorTagTextDal.SetParameter(updateComm, model, _UpdateColumns);
                            seniorTagTextDal.ExecuteNonQuery(updateComm);
                        }
                        aTreeStatus.Add(EDataType.SeniorTagText, model.GroupUUID);
                        _ParentDic[model.GroupUUID] = model.GroupUUID;
                    }
                }
                if (aComm.IsCancel) return false;
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
    }
}
