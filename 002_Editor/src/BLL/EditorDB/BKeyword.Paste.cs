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

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 关键词-粘贴到父级: the keywords of a copied or cut group go with it to its new group, as
    /// the other group children's ParentPaste (BGroup.ParentPaste calls these for each group).
    /// </summary>
    public partial class BKeyword
    {
        /// <summary>
        /// 复制到父构件: the keywords of aOldGroupUUID are copied (Copy) or moved (Cut) under the new
        /// group, in the same database. Returns false on cancel or error (logged).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, CopyCutPasteType aEditType, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                SqlColumn[] _Columns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = "UUID", TableName = JW_Keyword.TableName },
                    new SqlColumn() { ColumnName = "GroupUUID", TableName = JW_Keyword.TableName },
                    new SqlColumn() { ColumnName = "Tag", TableName = JW_Keyword.TableName }
                };
                string[] _UpdateColumns = new string[] { "Tag", "LastUpdateTime" };

                List<SqlWhere> _Wheres = new List<SqlWhere>();
                _Wheres.Add(keywordDal.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", aOldGroupUUID));

                // The rows are read first, so the copies written below are never read back.
                List<MKeyword> _Models = GetList(aConn, _Wheres, null, null, _Columns);
                if (_Models == null)
                {
                    return false;
                }
                foreach (MKeyword _Model in _Models)
                {
                    if (aComm.IsCancel)
                    {
                        return false;
                    }
                    long _NewUUID = GuidFactory.GetGuid(aKey);
                    // The database copies the row itself under the new UUID, plan and group.
                    using (DbCommand _CopyCommand = keywordDal.GetCopyCommand(aConn, _Model.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, _NewUUID))
                    {
                        keywordDal.ExecuteNonQuery(_CopyCommand);
                    }
                    aGridAgent.Add(EDataType.Keyword, aNewGroupUUID, _NewUUID);
                    aTreeStatus.Add(EDataType.Keyword, aNewGroupUUID);

                    if (aEditType == CopyCutPasteType.Cut)
                    {
                        // As a cut plan: a keyword never uploaded (Add) is removed, any other is
                        // kept as a Deleted row so that the deletion can still be sent.
                        if (_Model.Tag == ETagType.Add)
                        {
                            aGridAgent.Delete(EDataType.Keyword, _Model.UUID);
                            using (DbCommand _DeleteCommand = keywordDal.GetDeleteCommand(aConn, _Model.UUID))
                            {
                                keywordDal.ExecuteNonQuery(_DeleteCommand);
                            }
                        }
                        else
                        {
                            _Model.Tag = ETagType.Delete;
                            _Model.LastUpdateTime = DateTime.Now;
                            using (DbCommand _UpdateCommand = keywordDal.GetUpdateCommand(aConn, _Model.UUID, _UpdateColumns))
                            {
                                keywordDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                                keywordDal.ExecuteNonQuery(_UpdateCommand);
                            }
                        }
                        aTreeStatus.Add(EDataType.Keyword, _Model.GroupUUID);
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
        /// 跨库复制到父构件: the keywords of aOldGroupUUID in aSourceKey's database are copied under
        /// the new group of aTargetKey's database, each as a new keyword of the target account,
        /// checked by its validation (the errors are kept in LocalStatus).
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
                DBHelper _SourceHelper = new DBHelper(aSourceKey);
                DBHelper _TargetHelper = new DBHelper(aTargetKey);

                List<SqlWhere> _Wheres = new List<SqlWhere>();
                _Wheres.Add(keywordDal.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", aOldGroupUUID));
                List<MKeyword> _Models = GetList(_SourceHelper.Conn, _Wheres, null, null);
                if (_Models == null)
                {
                    return false;
                }
                using (DbCommand _InsertCommand = keywordDal.GetInsertCommand(_TargetHelper.Conn))
                {
                    foreach (MKeyword _Model in _Models)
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

                        // the source row's errors go; the target account's check gives the new ones
                        _Model.LocalStatus = MergeLocalStatus(null, ToValid(aTargetKey, _Model, null, true), new string[0]);

                        keywordDal.SetParameter(_InsertCommand, _Model);
                        keywordDal.ExecuteNonQuery(_InsertCommand);
                        aGridAgent.Add(EDataType.Keyword, aNewGroupUUID, _Model.UUID);
                        aTreeStatus.Add(EDataType.Keyword, aNewGroupUUID);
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
